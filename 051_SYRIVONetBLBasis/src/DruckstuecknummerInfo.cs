/*
 * Picks a print-document main number for a life-insurance product and manages the
 * intermediary-information document requests on a TAA. BT_DruckstuecknummerInfo classifies the
 * product's main insurance through an ordered chain of checks. BT_VermittlerinformationenInfo
 * holds a fixed catalogue of five entries and picks at most one of them for a disability main
 * insurance on a non-bAV product. SetzeVermittlerinformationen first deletes the TAA's existing
 * P003 requests that carry a catalogue number for the product. It then builds new requests from
 * the chosen entries and adds them to, or removes them from, the TAA's Dokumentanforderung list.
 * PruefeObVermittlerinformationenAktuell runs that sequence again with printing on, but only when
 * matching requests already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Basis
{
    public class BT_DruckstuecknummerInfo
    {
        /// <summary>
        /// Sub-number that the footer lookups return when the ID has no catalogue entry or the
        /// number is not in the expected nine-character form.
        /// </summary>
        public static readonly string DruckstueckunternummerNichtDefiniert = String.Empty;

        /// <summary>
        /// GetDruckstuecknummerHaupt turns these member names into text with ToString, so renaming
        /// a member changes the number that is produced.
        /// </summary>
        public enum DruckstueckHauptnummer
        {
            LV000,
            LV001,
            LV002,
            LV003,
            LV004,
            LV005,
            LV006,
            LV007,
            LV008,
            LV009,
            LV010,
            LV304,
            ALZ,
            BIKAG,
            BUZ,
            GU,
            PVG_TG1,
            PVG_TG2,
            PVG_TG3,
            PVG_TG4,
            RIESTER,
            Sonstige,
        }

        /// <summary>
        /// Appends an underscore to the enum name, so LV005 becomes "LV005_". This matches the
        /// prefix of catalogue numbers such as "LV005_603".
        /// </summary>
        public static string GetDruckstuecknummerHaupt(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            return GetDruckstueckHauptnummer(_taa, _lebenProdukt) + "_";
        }

        /// <summary>
        /// Starts from LV000 and returns it unchanged for a null TAA, the liability or pet-owner
        /// module, a null product, or a product with no main insurance. Otherwise the first check
        /// that matches decides the result, so the order of the checks matters: a Zulagenrente gets
        /// LV001 even if a later check would also match. A main insurance that matches no check
        /// keeps LV000.
        /// </summary>
        public static DruckstueckHauptnummer GetDruckstueckHauptnummer(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            DruckstueckHauptnummer druckstuecknummerHaupt = DruckstueckHauptnummer.LV000;

            if (_taa == null)
            {
                return druckstuecknummerHaupt;
            }
            
            // The module name is stored as a string, so it is compared with the ToString text of
            // the Modul values.
            if (_taa.Modulname == Modul.ProduktHafpflicht.ToString() ||
                _taa.Modulname == Modul.ProduktTierHalter.ToString())
            {
                return druckstuecknummerHaupt;
            }

            if (_lebenProdukt == null)
            {
                return druckstuecknummerHaupt;
            }

            BT_Elementarprodukt hauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptversicherung == null)
            {
                return druckstuecknummerHaupt;
            }

            if (hauptversicherung.IstZulagenRente())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV001;
            }
            else if (hauptversicherung.IstBasisRente())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV002;
            }
            else if (hauptversicherung.IstPrivateRente())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV003;
            }
            else if (hauptversicherung.IstRisikoKapitalOderVwltarif())
            {
                // Risk, capital and VWL tariffs all start as LV004; VWL tariffs are then narrowed
                // to LV008.
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV004;

                if (hauptversicherung.IstVWL())
                {
                    druckstuecknummerHaupt = DruckstueckHauptnummer.LV008;
                }
            }
            else if (!hauptversicherung.IstBieneMaja() && (hauptversicherung.IstBerufsunfaehigkeit() || hauptversicherung.IstSgu()))
            {
                // BieneMaja main insurances are excluded here so that a BieneMaja with BU or SGU
                // falls through to LV007 further down instead of getting LV005.
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV005;
            }
            else if(hauptversicherung.IstPflegeRente())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV006;
            }
            else if (hauptversicherung.IstBieneMaja())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV007;
            }
            else if (hauptversicherung.IstBestattungsversorgung() || hauptversicherung.IstSterbegeld())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV009;
            }
            else if (hauptversicherung.IstKapitalisierungstarif())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV010;
            }
            else if (hauptversicherung.IstNES())
            {
                druckstuecknummerHaupt = DruckstueckHauptnummer.LV304;
            }
            return druckstuecknummerHaupt;
        }
    
    }

    /// <summary>
    /// Describes one intermediary-information document: its print number, its display text and the
    /// document source that requests for it must carry.
    /// </summary>
    public class BT_VermittlerinformationenInfo
    {
        public string DruckstueckNummer { get; set; }

        public string Text { get; set; }

        public bool SollZurVollstaendigenAusgabeZusteuertWerden { get; set; }

        /// <summary>
        /// Gegebenenfalls weitere relevante Properties wie Dokumentenquelle etc.
        /// </summary>
        public SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle Dokumentenquelle { get; set; }

        public BT_VermittlerinformationenInfo() { }

        /// <summary>
        /// Leaves Dokumentenquelle at its default value; the catalogue properties below set the
        /// source explicitly.
        /// </summary>
        public BT_VermittlerinformationenInfo(string _druckStueck, string _text)
        {
            this.DruckstueckNummer = _druckStueck;
            this.Text = _text;
        }
        
        /// <summary>
        /// Each getter builds a new instance on every read, so changing a returned object never
        /// changes the catalogue. All five entries use the LOCAL_EXTERNAL source and nine-character
        /// numbers, which DruckstueckUnternummerExtrahieren relies on.
        /// </summary>
        public static BT_VermittlerinformationenInfo LV005_603 { get { return new BT_VermittlerinformationenInfo() { DruckstueckNummer = "LV005_603", Text = "Premium-SBU", Dokumentenquelle = SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle.LOCAL_EXTERNAL }; } }
        public static BT_VermittlerinformationenInfo LV005_604 { get { return new BT_VermittlerinformationenInfo() { DruckstueckNummer = "LV005_604", Text = "SBU-Comfort", Dokumentenquelle = SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle.LOCAL_EXTERNAL }; } }
        public static BT_VermittlerinformationenInfo LV005_605 { get { return new BT_VermittlerinformationenInfo() { DruckstueckNummer = "LV005_605", Text = "IBU-Comfort", Dokumentenquelle = SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle.LOCAL_EXTERNAL }; } }
        public static BT_VermittlerinformationenInfo LV005_606 { get { return new BT_VermittlerinformationenInfo() { DruckstueckNummer = "LV005_606", Text = "Handwerkerschutz", Dokumentenquelle = SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle.LOCAL_EXTERNAL }; } }
        public static BT_VermittlerinformationenInfo LV005_607 { get { return new BT_VermittlerinformationenInfo() { DruckstueckNummer = "LV005_607", Text = "Schüler-BU", Dokumentenquelle = SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle.LOCAL_EXTERNAL }; } }


        /// <summary>
        /// Lazy sequence over the catalogue that builds new instances on each enumeration. Lookup,
        /// matching and deletion all go through it, so an entry missing here is never found or
        /// deleted.
        /// </summary>
        public static IEnumerable<BT_VermittlerinformationenInfo> Alle()
        {
            yield return BT_VermittlerinformationenInfo.LV005_603;
            yield return BT_VermittlerinformationenInfo.LV005_604;
            yield return BT_VermittlerinformationenInfo.LV005_605;
            yield return BT_VermittlerinformationenInfo.LV005_606;
            yield return BT_VermittlerinformationenInfo.LV005_607;
        }

        /// <summary>
        /// Returns an empty list for a null product, a missing main insurance or a bAV product.
        /// Only a non-BieneMaja BU main insurance gets an entry, and the first match wins:
        /// Premium-BU, SBUC, IBU with Comfort, SGU, then SBU-S or IBU-S. Each of the later product
        /// checks returns the list as the BU block left it.
        /// </summary>
        public static List<BT_VermittlerinformationenInfo> GetVermittlerinformationenListe(BT_Produkt _lebenProdukt)
        {
            List<BT_VermittlerinformationenInfo> returnList = new List<BT_VermittlerinformationenInfo>();

            if (_lebenProdukt == null)
            {
                return returnList;
            }

            BT_Elementarprodukt hauptvers = _lebenProdukt.GetHauptVersicherung();
            if (hauptvers == null)
            {
                return returnList;
            }

            if (_lebenProdukt.IstBav() )
            {
                return returnList;
            }

            if (!_lebenProdukt.IstBav() && hauptvers.IstBerufsunfaehigkeit() && !hauptvers.IstBieneMaja())
            {
                if (hauptvers.IstPremiumBU())
                {
                    returnList.Add(LV005_603);
                }

                else if (hauptvers.IstSbuc(_lebenProdukt))
                {
                    // Unlike the checks around it, IstSbuc also needs the whole product as an
                    // argument.
                    returnList.Add(LV005_604);
                }

                else if (hauptvers.IstIbu() && hauptvers.IstComfortBU())
                {
                    returnList.Add(LV005_605);
                }

                else if (hauptvers.IstSgu())
                {
                    returnList.Add(LV005_606);
                }

                else if (hauptvers.IstSbuS() || hauptvers.IstIbuS())
                {
                    returnList.Add(LV005_607);
                }
            }

            if (_lebenProdukt.IstZulagenRente())
            {
                return returnList;
            }

            if (_lebenProdukt.IstBasisRente())
            {
                return returnList;
            }

            if (_lebenProdukt.IstPrivateRente())
            {
                return returnList;
            }

            if (hauptvers is BT_KapitalbildendeVersicherung)
            {
                return returnList;
            }

            if (_lebenProdukt.IstRisikoLebensversicherung())
            {
                return returnList;
            }

            if (hauptvers.IstPflegeRente())
            {
                return returnList;
            }

            if (_lebenProdukt.IstBieneMaja())
            {
                return returnList;
            }

            if (_lebenProdukt.IstVWL())
            {
                return returnList;
            }

            if (hauptvers.IstBestattungsvorsorge())
            {
                return returnList;
            }

            return returnList;
        }

        /// <summary>
        /// Zugriff auf die gesamten Doukumentationsinformationen anhand der Dokument-ID
        /// </summary>
        /// <param name="_dokumentID"></param>
        /// <returns></returns>
        public static BT_VermittlerinformationenInfo GetVermittlerinformationenInfo(string _dokumentID)
        {
            // Matches on exact equality of the number. An ID that is unknown or null gives null.
            return Alle().FirstOrDefault(x => x.DruckstueckNummer == _dokumentID);
        }
        /// <summary>
        /// Gibt nur die nummer (als Bsp. "001") auf Basis der Dokumentennummer zurück
        /// </summary>
        /// <param name="_dokumentID"></param>
        /// <returns></returns>
        public static string GetDruckstückNummerFuerFusszeile(string _dokumentID)
        {
            // For example, "LV005_604" gives "604_". An ID with no catalogue entry gives
            // DruckstueckunternummerNichtDefiniert.
            BT_VermittlerinformationenInfo info = GetVermittlerinformationenInfo(_dokumentID);
            if(info != null)
            {
                return DruckstueckUnternummerExtrahieren(info);
            }
            return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
        }

        private static string DruckstueckUnternummerExtrahieren(BT_VermittlerinformationenInfo _info)
        {
            // Only numbers of exactly nine characters are accepted. In "LV005_603" the underscore
            // is at index 5, so Substring(6, 3) gives "603", which becomes "603_". The check index
            // > 0 also rejects a leading underscore.
            if (!String.IsNullOrWhiteSpace(_info.DruckstueckNummer) && _info.DruckstueckNummer.Length == 9)
            {
                int index = _info.DruckstueckNummer.IndexOf("_");
                if (index > 0)
                {
                    return _info.DruckstueckNummer.Substring(index + 1, 3) + "_";
                }
            }
            return BT_DruckstuecknummerInfo.DruckstueckunternummerNichtDefiniert;
        }

        /// <summary>
        /// Collects requests whose DokumentID list has any entry containing a catalogue number as a
        /// substring, whose source equals the entry's source, and whose ProduktID equals the
        /// building block's ID. If either argument is null, the result is an empty list.
        /// </summary>
        public static List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung> AlleDokumentanforderungen(BT_TAA _taa, BT_Produktbaustein _produktBaustein)
        {
            List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung> returnList = new List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung>();
            if (_taa != null && _produktBaustein != null)
	        {
                foreach (BT_VermittlerinformationenInfo info in Alle())
                {
                    returnList.AddRange(_taa.Dokumentanforderung.Where(_dokanf => _dokanf.DokumentID.Any(x => x.Contains(info.DruckstueckNummer))
                                                                              && _dokanf.Dokumentquelle == info.Dokumentenquelle
                                                                              && _dokanf.ProduktID.Equals(_produktBaustein.ID)));
                }
	        }
            return returnList;
        }

        /// <summary>
        /// Deletes P003 requests whose first DokumentID exactly equals a catalogue number and whose
        /// ProduktID matches. Unlike AlleDokumentanforderungen, the source is not compared, so this
        /// removes such requests whatever their source.
        /// </summary>
        public static void AlleDokumentanforderungenLoeschen(BT_TAA _taa, BT_Produktbaustein _produktBaustein)
        {
            foreach (BT_VermittlerinformationenInfo info in Alle())
            {
               _taa.Dokumentanforderung.RemoveAll(_doc => _doc.DokumentID.FirstOrDefault() == info.DruckstueckNummer 
                                                          && _doc.ArtID.First() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.P003 
                                                          && _doc.ProduktID == _produktBaustein.ID);
            }
        }

        /// <summary>
        /// A null product returns without touching the TAA. Old requests are deleted first, then
        /// new ones are built from the current selection, then added or removed. With _drucken
        /// false, the removal only hits requests that were already deleted, so the TAA ends up with
        /// no catalogue P003 requests for this product.
        /// </summary>
        public static void SetzeVermittlerinformationen(BT_TAA _taa, bool _drucken, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung> dokAnfListe = new List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung>();
            
            // alte Vermittlerinformationen zunächst löschen
            AlleDokumentanforderungenLoeschen(_taa, _lebenProdukt);

            List<BT_VermittlerinformationenInfo> vermittlerinformationenList = GetVermittlerinformationenListe(_lebenProdukt);
            if (vermittlerinformationenList != null)
            {
                foreach (BT_VermittlerinformationenInfo info in vermittlerinformationenList)
                {
                    // The product is passed as the building block, so ProduktID is the product's
                    // ID, which is the same key the delete step matched on.
                    dokAnfListe.Add(ErzeugeDokAnfFuerProdukt(info.DruckstueckNummer, _lebenProdukt, info.Dokumentenquelle));
                }
            }

            DokAnfListeDruckenOderLoeschen(_taa, dokAnfListe, _drucken);
        }

        /// <summary>
        /// Acts only when the TAA already holds matching requests. It then rebuilds them with
        /// printing on, so a product that no longer qualifies loses its old entry and a changed
        /// product gets its new one. Products that have no such requests are left as they are.
        /// </summary>
        public static void PruefeObVermittlerinformationenAktuell(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung> vorhandeneVermInfos = AlleDokumentanforderungen(_taa, _lebenProdukt);
            if (vorhandeneVermInfos != null && vorhandeneVermInfos.Count() > 0)
            {
                SetzeVermittlerinformationen(_taa, true, _lebenProdukt);
            }
        }

        /// <summary>
        /// Erzeugt eine Dokumentanforderung für ein Produkt
        /// </summary>
        /// <param name="_dokumentId"></param>
        /// <param name="_produkt"></param>
        /// <param name="_andereDokumentquelle"></param>
        /// <returns></returns>
        public static SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung ErzeugeDokAnfFuerProdukt(string _dokumentId, BT_Produktbaustein _produkt, SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Dokumentquelle? _andereDokumentquelle = null)
        {
            // ArtID is always a single P003, which is the value the delete and duplicate checks
            // compare against. _dokumentId must not be null because its Length is read. An empty
            // ID leaves DokumentID as the constructor set it.
            SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung dokAnf = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung()
            {
                ArtID = new BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID>() { SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID.P003 }
            };

            // Dokument-ID angeben, falls vorhanden, ansonsten vorbelegt lassen.
            if (_dokumentId.Length > 0)
            {
                dokAnf.DokumentID = new BT_List<string>() { _dokumentId };
            }

            // Dokumentquelle angeben, falls unterstützt ansonsten vorbelegt lassen.
            if (_andereDokumentquelle != null)
            {
                dokAnf.Dokumentquelle = _andereDokumentquelle.Value;
            }

            // ID des assoziierten Produktbausteins aktualisieren
            if (_produkt != null)
            {
                dokAnf.ProduktID = _produkt.ID;
            }

            return dokAnf;
        }

        /// <summary>
        /// With true, each request is added unless one already exists with the same first ArtID,
        /// first DokumentID and ProduktID, so repeated calls do not create duplicates. With false,
        /// every request matching those three keys is removed. The removal uses First, so every
        /// request it compares needs non-empty DokumentID and ArtID lists.
        /// </summary>
        public static void DokAnfListeDruckenOderLoeschen(BT_TAA _taa, IEnumerable<SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung> _dokAnfListe, bool _druckenOderLoeschen)
        {
            if (_druckenOderLoeschen)
            {
                foreach (SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung dokAnf in _dokAnfListe)
                {
                    if (!_taa.Dokumentanforderung.Any(_dA => _dA.ArtID.FirstOrDefault() == dokAnf.ArtID.FirstOrDefault()
                                                            && _dA.DokumentID.FirstOrDefault() == dokAnf.DokumentID.FirstOrDefault()
                                                            && _dA.ProduktID == dokAnf.ProduktID))
                    {
                        _taa.Dokumentanforderung.Add(dokAnf);
                    }
                }
            }
            else
            {
                // in Schleife wird gelöscht
                foreach (SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung dokAnf in _dokAnfListe)
                {
                    _taa.Dokumentanforderung.RemoveAll(_doc => _doc.DokumentID.First() == dokAnf.DokumentID.First() &&
                                                               _doc.ArtID.First() == dokAnf.ArtID.First() &&
                                                               _doc.ProduktID == dokAnf.ProduktID);
                }
            }
        }
    }
}
