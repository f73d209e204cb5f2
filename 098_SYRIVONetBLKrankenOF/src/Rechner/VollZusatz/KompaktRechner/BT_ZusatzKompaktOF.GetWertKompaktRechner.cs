/*
 * Connects the entry-field tree of the compact supplementary health calculator with each insured
 * person's health product, and supplies that calculator's workflow pages, entry check and video
 * links. SetWert first records which birth dates changed and passes the fields to the base
 * calculator. It then walks the GruppeTarif branch for the customer, the partner and each child,
 * and hands every tariff field to SetWertKompaktRechner together with that person's product.
 * GetWertKompaktRechner does the reverse: it reads a field's value from the product, or returns
 * null when the tariff is not set for the person. The "tariff wanted" ticks come from
 * TechnischeDaten, under keys built by GetTechnischeDatenSchluesselTarifGewuenscht.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner {

    /// <summary>
    /// Das vom Vollzusatz-Rechner geerbte Produktobject mit all seinen Daten. Dient als Datencontainer für Vollzusatz-Rechner.
    /// Die Namen der BT_ErfassungsfeldInfos müssen mit denen der Felder im XML-Dokument übereinstimmen.
    /// </summary>
    public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF {

        #region Überschriebene Funktionen

        /// <summary>
        /// Die Werte der Eingabe-/Auswahlfelder werden dem Rechner übergeben.
        /// </summary>
        /// <param name="_erfassungInfos">List mit Eingabe-/Auswahlfelder.</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos) {
            // A null or empty list does nothing at all: no change flags are set and the base
            // calculator is not called.
            if (_erfassungInfos != null && _erfassungInfos.Count >= 1) {

                // When a module-heading field exists, its children are the working list for the
                // rest of the method; otherwise the given list is used as it stands.
                BT_ErfassungsfeldInfo expanderModulueberschriftEFI = _erfassungInfos.FirstOrDefault(ki => ki.Schluessel == BT_KrankenOF.BT_Efi.ExpanderModulUeberschrift.ToString());

                List<BT_ErfassungsfeldInfo> _kindInfos = (expanderModulueberschriftEFI != null) ? expanderModulueberschriftEFI.KindInfos : _erfassungInfos;

                // A non-null search result for a birth-date key sets the matching changed flag.
                // Here the flags are only ever set to true and never reset, so a flag set by an
                // earlier call stays set.
                if (_kindInfos.SucheEfiMitAktualisiertenKindInfos(BT_KrankenOF.BT_Efi.Geburtsdatum.ToString(), true) != null) {
                    gebDatVNGeaendert = true;
                }
                if (_kindInfos.SucheEfiMitAktualisiertenKindInfos(BT_KrankenOF.BT_Efi.GebDatPartner.ToString(), true) != null) {
                    gebDatPartnerGeaendert = true;
                }
                if (_kindInfos.SucheEfiMitAktualisiertenKindInfos(BT_KrankenOF.BT_Efi.GeburtsdatumKind0.ToString(), true) != null) {
                    gebDatK1Geaendert = true;
                }
                if (_kindInfos.SucheEfiMitAktualisiertenKindInfos(BT_KrankenOF.BT_Efi.GeburtsdatumKind1.ToString(), true) != null) {
                    gebDatK2Geaendert = true;
                }

                // The base calculator receives the values before the tariff groups are handled, so
                // the customer, partner and their products exist when getKunde, getPartner and
                // KrankenProdukt are called below. The birth dates stand in GruppeTarif below the
                // module heading, which the base calculator's persons step does not reach.
                SetPersonenErfassungsfelder(_kindInfos);
                base.SetWert(_kindInfos);

                // Customer and partner are fetched once, after base.SetWert, and are reused for
                // every tariff group in the loop below.
                BT_Person kunde = base.getKunde();
                BT_Person partner = base.getPartner();

                #region Loop: globaler Loop. Nur bekannte Elemente werden gesetzt.

                // Only the top-level key GruppeTarif is handled. Every other key matches no case
                // in the switch and is skipped after its parent-child link has been set.
                foreach (var efi in _kindInfos) {

                    // Runs for every top-level field, not only for GruppeTarif.
                    efi.SetElternKindBeziehung();

                    switch (efi.Schluessel) {

                        #region Kunde

                        case "GruppeTarif":
                            #region
                            // Each child of GruppeTarif is a person group. GruppeTarifKunde and
                            // GruppeTarifKundeA go to the customer's product, GruppeTarifPartner
                            // and GruppeTarifPartnerA go to the partner's product, and keys
                            // containing "kind" are resolved to a child further below.
                            foreach (var efi1 in efi.KindInfos) {
                                switch (efi1.Schluessel) {
                                    case "GruppeTarifKunde":
                                    case "GruppeTarifKundeA":
                                        foreach (var efiKind1 in efi1.KindInfos) {
                                            // The product is fetched for every child group,
                                            // including groups that the following switch then
                                            // ignores.
                                            var krankenProdukt = base.KrankenProdukt(kunde);
                                            switch (efiKind1.Schluessel) {
                                                // Only these five groups pass their fields on, one
                                                // field at a time. Fields in any other group are
                                                // ignored.
                                                case "GruppeAmbulant":
                                                case "GruppeStationaer":
                                                case "GruppeZahnZusatz":
                                                case "GruppePflegeversicherung":
                                                case "GruppeKrankenTagegeld":
                                                    foreach (var efiKindKind1 in efiKind1.KindInfos) {
                                                        SetWertKompaktRechner(efiKindKind1, krankenProdukt);
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        break;

                                    #endregion

                                    #region Partner

                                    case "GruppeTarifPartner":
                                    case "GruppeTarifPartnerA":
                                        foreach (var efiKind1 in efi1.KindInfos) {
                                            // Same routing as for the customer, but every field
                                            // goes into the partner's product.
                                            var krankenProdukt = base.KrankenProdukt(partner);
                                            switch (efiKind1.Schluessel) {
                                                case "GruppeAmbulant":
                                                case "GruppeStationaer":
                                                case "GruppeZahnZusatz":
                                                case "GruppePflegeversicherung":
                                                case "GruppeKrankenTagegeld":
                                                    foreach (var efiKindKind1 in efiKind1.KindInfos) {
                                                        SetWertKompaktRechner(efiKindKind1, krankenProdukt);
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        break;

                                    #endregion

                                    default:
                                        break;
                                }

                                // Runs after the switch for every person group. The check is
                                // ordinal and case-sensitive, so for example "GruppeTarifKunde"
                                // does not contain lowercase "kind" and is not handled a second
                                // time here.
                                if (efi1.Schluessel.Contains("kind")) {
                                    // The child is identified by the PartnerID data pair of its
                                    // group. A missing or empty ID throws, which ends SetWert at
                                    // this point; base.SetWert has already run and earlier groups
                                    // have already been written.
                                    string kindID = efi1.GetDatenPaarWertZuSchluessel(BT_KrankenOF.BT_DatenPaarEnum.PartnerID.ToString());
                                    if (string.IsNullOrEmpty(kindID))
                                        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(
                                                               BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Logisch,
                                                               "Fehler in SetWert: PartnerID des Kindes konnte nicht ermittlet werden."));


                                    // The first person in PersonenListe with a matching PartnerID
                                    // is used. If there is no match, an exception is thrown.
                                    var kind = this.PersonenListe.FirstOrDefault(_kind => _kind.PartnerID == kindID);

                                    if (kind == null)
                                        throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(
                                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Logisch,
                                            "Fehler in SetWert: Kind mit ID " + kindID));

                                    foreach (var efiKind1 in efi1.KindInfos) {
                                        // The five groups are routed to the child's product in the
                                        // same way as for the customer and the partner.
                                        var krankenProdukt = base.KrankenProdukt(kind);
                                        switch (efiKind1.Schluessel) {
                                            case "GruppeAmbulant":
                                            case "GruppeStationaer":
                                            case "GruppeZahnZusatz":
                                            case "GruppePflegeversicherung":
                                            case "GruppeKrankenTagegeld":
                                                foreach (var efiKindKind1 in efiKind1.KindInfos) {
                                                    SetWertKompaktRechner(efiKindKind1, krankenProdukt);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            break;
                        #endregion

                    }
                }
                #endregion

            }
        }

        #endregion

        #region PRIVATE Funktionen

        /// <summary>
        /// Übergibt das EFI mit einem als object vorliegenden Krankenprodukt an SetWertKompaktRechner.
        /// </summary>
        /// <param name="_erfassungInfo">Aktuell geändertes EFI</param>
        /// <param name="_krankenProdukt">Krankenprodukt als object.</param>
        private void SetWertKompaktRechnerObj(BT_ErfassungsfeldInfo _erfassungInfo, object _krankenProdukt) {
            // The `as` cast yields null for an object that is not a BT_KrankenProdukt, and that
            // null is passed on unchanged.
            var krankenProdukt = _krankenProdukt as BT_KrankenProdukt;
            SetWertKompaktRechner(_erfassungInfo, krankenProdukt);
        }

        /// <summary>
        /// Liefert für das übergebene EFI den aktuellen Wert aus dem Produkt.
        /// </summary>
        /// <param name="_erfassungInfo">EFI, dessen Wert ermittelt wird.</param>
        /// <param name="_produkt">BT_KrankenProdukt, aus dem gelesen wird.</param>
        private object GetWertKompaktRechner(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt) {
            // The insured person is taken from PartnerListe. It is used both for the tariff-set
            // checks and for the wanted-tick lookups below.
            var partner = _produkt.GetVersichertePerson(this.PartnerListe);
            // Most tariff checkboxes follow one rule: return null when the tariff is not set for
            // this person, otherwise return the product's matching Hat value.
            switch (_erfassungInfo.Schluessel) {

                // Tarif SuH
                case "SUHCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.SUH, partner))
                        return null;
                    return _produkt.HatSUH();

                // Check - Hat Inform
                case "INFORMCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.INFORM, partner))
                        return null;
                    return _produkt.HatInform();

                // Tarif AMED
                case "AMEDCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.AMED, partner))
                        return null;
                    return _produkt.HatAMED();

                // Tarif Vorsorge
                case "VORSCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.VORS, partner))
                        return null;
                    return _produkt.HatVORS();

                // Tarif PEG
                case "PEGCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.PEG, partner))
                        return null;
                    return _produkt.HatPEG();

                // Tarif SZU
                case "SZUCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.SZU, partner))
                        return null;
                    return _produkt.HatSZU();

                // Tarif SG1
                case "SG1CheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.SG1, partner))
                        return null;
                    return _produkt.HatSG1();

                // Tarif SG2
                case "SG2CheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.SG2, partner))
                        return null;
                    return _produkt.HatSG2();

                // Check - Hat Krankenhaustagegeld
                case "KHTJNCheckBox":
                    // Returns the stored wanted tick without any tariff-set check. The result can
                    // be true, false or null.
                    return GetKhtJN(partner);

                // Tarif KHT - Krankenhaustagegeld
                case "KrankenhausTagesatz":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.KHT, partner))
                        return null;
                    // Only an explicit false gives the field's standard value. A null tick,
                    // meaning no entry or an unparseable entry, falls through to the product's
                    // daily allowance. Example: tariff set and stored "false" gives the standard
                    // value; tariff set and no entry gives HoleTagegeld(KHT).
                    if (GetKhtJN(partner) == false)
                        return _erfassungInfo.GetStandardWert();
                    return _produkt.HoleTagegeld(KV_TARIFE.KHT);

                // Check - Hat Zahn
                case "ZVCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.ZV, partner))
                        return null;
                    return _produkt.HatZV();

                // Tarif ZEP80
                case "ZEP80CheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.ZEP80, partner))
                        return null;
                    return _produkt.HatZEP80();

                // Tarif ZE
                case "ZRCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.ZR, partner))
                        return null;
                    return _produkt.HatZR();

                // Tarif NPV - Pflegjalvenex (OF)
                case "NPVCheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.NPV, partner))
                        return null;
                    return _produkt.HatNPV();

                // Check - Hat PTS
                case "PtsJNCheckBox":
                    return GetPtsJN(partner);

                // Tarif PTS - Pflegetagegeld Stationär
                case "PflegeTagegeldPTSWert":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.PTS, partner))
                        return null;
                    if (GetPtsJN(partner) == false)
                        return _erfassungInfo.GetStandardWert();
                    // Unlike KHT, a missing PTS daily allowance is returned as 0 rather than null.
                    return _produkt.HoleTagegeld(KV_TARIFE.PTS) ?? 0;

                // Check - Hat PTF
                case "PtfJNCheckBox":
                    return GetPtfJN(partner); // Kann null, true oder false sein

                // Tarif PTF - Pflegetagegeld Ambulant
                case "PflegeTagegeldPTFWert1":
                    // The three PTF rates are computed directly from the product. They have no
                    // tariff-set check and no dependence on a wanted tick.
                    return _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF1);

                // Tarif PTF - Pflegetagegeld Ambulant
                case "PflegeTagegeldPTFWert2":
                    return _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF2);

                // Tarif PTF - Pflegetagegeld Ambulant
                case "PflegeTagegeldPTFWert3":
                    return _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF3);


                // PTF Gesamtbeitrag in Euro
                case "PflegeGesamtbeitragPTF":
                    // Wunschbeitrag
                    var _beitrag = _produkt.Beitrag.FirstOrDefault(
                        _beitrag3 => _beitrag3.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                    // Returns the amount of the first entry of kind Wunschbeitrag. Null is
                    // returned when there is no such entry or when its amount is null.
                    if (_beitrag != null && _beitrag.Betrag != null)
                        return _beitrag.Betrag;
                    return null;

                case "PflegeGesamtTagessatzPTF":
                    if (_produkt.VersicherungssummeOderLeistung == null ||
                        _produkt.VersicherungssummeOderLeistung.Count == 0)
                        return null;
                    // Only the first entry of VersicherungssummeOderLeistung is read, and its
                    // value is converted to an int.
                    return Convert.ToInt32(_produkt.VersicherungssummeOderLeistung[0].Wert);

                case "PflegeVorgabe":
                    if (_produkt.VorgabeArt == null)
                        return null;
                    // Any non-null VorgabeArt other than Tagessaetze is reported as "Beitrag".
                    if (_produkt.VorgabeArt == BT_EnumVorgabeBerechnungErweitert.Tagessaetze)
                        return "Tagessatz";
                    return "Beitrag";

                // Tarif TA6 - Tagegeld ambulante OP Kosten
                case "TA6CheckBox":
                    if (!base.GetTarifGesetztFuerPerson(KV_TARIFE.TA6, partner))
                        return null;
                    return _produkt.HatTA6();

                // Keys not listed here give null.
                default:
                    return null;
            } // end switch
        }

        /// <summary>
        /// Gibt Wert zurück, ob dieser Partner KHT versichert haben möchte.
        /// </summary>
        private bool? GetKhtJN(BT_Partner _person) {

            // Returns null when no entry exists for this tariff and person. bool.TryParse ignores
            // letter case and surrounding whitespace, so a stored "True" gives true, while a value
            // such as "ja" also gives null.
            if (!TechnischeDaten.HatEintragMitSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.KHT.ToString(), _person.PartnerID))) return null;

            bool wert;

            if (!bool.TryParse(TechnischeDaten.GetWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.KHT.ToString(), _person.PartnerID)), out wert)) return null;
            return wert;

        }

        /// <summary>
        /// Gibt Wert zurück, ob dieser Partner PTS versichert haben möchte.
        /// </summary>
        private bool? GetPtsJN(BT_Partner _person) {
            // Same two-step lookup as GetKhtJN, keyed with the PTS tariff name.
            if (!TechnischeDaten.HatEintragMitSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTS.ToString(), _person.PartnerID))) return null;

            bool wert;

            if (!bool.TryParse(TechnischeDaten.GetWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTS.ToString(), _person.PartnerID)), out wert)) return null;
            return wert;


        }

        /// <summary>
        /// Gibt Wert zurück, ob dieser Partner PTF versichert haben möchte.
        /// </summary>
        private bool? GetPtfJN(BT_Partner _person) {
            // Uses the literal "PTF" rather than one of PTF1, PTF2 or PTF3, so a single tick per
            // person covers all three PTF rates.
            if (!TechnischeDaten.HatEintragMitSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", _person.PartnerID))) return null;
            bool wert;
            if (!bool.TryParse(TechnischeDaten.GetWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", _person.PartnerID)), out wert)) return null;
            return wert;
        }

        /// <summary>
        /// Gibt den Schlüssel für die TechnischeDaten zurück, der für die Speicherung des Haken, Tarif gewünscht, verwendet werden soll.
        /// </summary>
        /// <param name="_tarif">Als string vorliegender Tarif.</param>
        /// <param name="_partnerID">Partner ID.</param>
        private static string GetTechnischeDatenSchluesselTarifGewuenscht(string _tarif, string _partnerID) {
            // The enum value is concatenated by its name. Example: tariff "KHT" and partner ID
            // "42" give "TarifGewuenscht_KHT_42". The same tariff for a different partner
            // therefore gets its own key.
            return BT_KrankenBasis.BT_TechnischeDatenEnum.TarifGewuenscht + "_" + _tarif + "_" + _partnerID;
        }

        #endregion

        #region HoleVideoURL

        /// <summary>
        /// Liefert die Video-URL und den ToolTip zum übergebenen EFI.
        /// </summary>
        /// <param name="_efiSchluessel">Schlüssel des EFI</param>
        /// <param name="_url">Video URL</param>
        /// <param name="_toolTip">Beschreibung für ToolTip</param>
        /// <returns>Sollte ein EFI nicht gefunden werden wird eine Liste mit einer Fehlerbeschreibung zurückgegeben.</returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> HoleVideoURL(string _efiSchluessel, out string _url, out string _toolTip) {
            // Both SuH keys share one link and tooltip. A recognised key fills the out values and
            // returns null; an unrecognised key sets both out values to empty strings and returns
            // a one-element list that describes the error.
            switch (_efiSchluessel) {
                // SuH
                case "SUHCheckBox":
                case "SUHCheckBox_mitSUHBedingung":
                    _url = "https://youtu.be/JZHYyCS34Z8";
                    _toolTip = "Produktvideo SuH";
                    break;
                // NPV
                case "NPVCheckBox":
                    _url = "https://www.youtube.com/watch?v=DCRDVs_rXEY&list=PLyf36qndG9ruEzuwsM55evhYisFZJ7nqO&index=4";
                    _toolTip = "Produktvideo NPV";
                    break;
                // default, wenn _efiSchluessel nicht gefunden wird.
                default:
                    _url = string.Empty;
                    _toolTip = string.Empty;
                    return new List<BT_ErfassungsfeldInfo> {
                        new BT_ErfassungsfeldInfo("Fehler", "Video-Link für dieses Eingabefeld nicht gefunden.")
                    };
            }

            // A null return means a link was found.
            return null;
        }

        #endregion

        #region Tarife

        /// <summary>
        /// Liste mit erlaubten Tarifen.
        /// </summary>
        private IEnumerable<KV_TARIFE> TarifListeZusatzKompakt {
            get {
                // A new list is built on every access, so callers may modify it without changing
                // later results. It holds 18 tariffs.
                return new List<KV_TARIFE> {
                    KV_TARIFE.INFORM,
                    KV_TARIFE.AMED,
                    KV_TARIFE.SUH,
                    KV_TARIFE.VORS,
                    KV_TARIFE.PEG,
                    KV_TARIFE.ZEP80,
                    KV_TARIFE.ZR,
                    KV_TARIFE.ZV,

                    // Tarife für Ambulant etc.
                    KV_TARIFE.SG1,
                    KV_TARIFE.SG2,
                    KV_TARIFE.SZU,
                    // Tarife für Stationär
                    KV_TARIFE.KHT,
                    // Tarife für TG am Arbeitsplatz
                    KV_TARIFE.TA6,

                    // Tarife für Pflege
                    KV_TARIFE.NPV, //NPV OF

                    // Tagegeld nach Pflegegrad
                    KV_TARIFE.PTF1,
                    KV_TARIFE.PTF2,
                    KV_TARIFE.PTF3,
                    // Pflegestufen (OF)
                    KV_TARIFE.PTS
                };
            }
        }

        #endregion Tarife

        #region Konstruktoren

        /// <summary>
        /// Neues Angebot.
        /// </summary>
        public BT_ZusatzKompaktOF()
            : base(new BT_Antrag()) {
            // Module name, version and logger name are set on the new offer's data before the
            // customer is read. The customer created by the base constructor is then marked as to
            // be insured.
            Initialisiere(base.Daten);

            var kunde = base.getKunde();

            base.SetPersonVersichernJN(true, kunde);
            // Initialisierung der PflegerechnerDaten für Kunde + Partner
            Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
            Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten()); // Beim Kuden dürfte es den Index 1 noch nicht geben.
        }

        /// <summary>
        /// Vorhandenes Angebot
        /// </summary>
        /// <param name="_taa">TAA</param>
        public BT_ZusatzKompaktOF(BT_TAA _taa)
            : base(_taa) {
            // An existing offer gets the same module initialisation as a new one. It does not mark
            // a person as insured and does not add any PflegerechnerDaten.
            Initialisiere(_taa);

            m_voreinstellungBL = null;
        }

        /// <summary>
        /// Alle Konstruktoren enthalten die gleichen Zuweisungen.
        /// </summary>
        /// <param name="_gevo">Geschäftsvorgang</param>
        private void Initialisiere(BT_Geschaeftsvorgang _gevo) {
            // The version is read for the fixed module ZusatzKompakt. The logger's application
            // name is copied from the module name, so it must be set after the name is assigned.
            Erfassungsversion = BT_Version.GetModulVersion(Modul.ZusatzKompakt);
            _gevo.Modulname = Modul.ZusatzKompakt.ToString();
            Log4BT.Applikation = _gevo.Modulname;
        }

        #endregion Konstruktoren

        #region AngebotOeffnen

        /// <summary>
        /// Öffnet Angebotsdatei.
        /// </summary>
        /// <param name="_fs">Stream des Angebotes, was geöffnet werden soll.</param>
        /// <returns>bool, ob alles geklappt hat.</returns>
        public override bool AngebotOeffnen(Stream _fs) {
            // When the base open fails, false is returned and the module name is left untouched.
            // On success, any module name stored in the opened file is replaced with
            // ZusatzKompakt.
            if (!base.AngebotOeffnen(_fs)) return false;

            Daten.Modulname = Modul.ZusatzKompakt.ToString();

            return true;
        }

        #endregion AngebotOeffnen

        #region Überschriebene Funktionen

        /// <summary>
        /// Prüft ob die eingegebenen Daten unter Berücksichtigung der Rechnereigenschaften korrekt sind.
        /// 
        /// Diese Funktion ist für unterschiedliche Rechner unterschiedlich.
        /// Deshalb überschreiben die Rechner diese Funktion.
        /// </summary>
        /// <param name="ohnePruefungTarifKombi">Bestimmt, ob die Tarifkombiprüfung durchgeführt wird.</param>
        /// <returns>bool ob die Prüfung bestanden wurde.</returns>
        public override bool PruefeErfassung(bool ohnePruefungTarifKombi = false) {
            // At least one person must want PflegeKomplett cover, have a birth date and have a
            // health product in TAA. Otherwise an error message is added and false is returned
            // without running the base checks, so ohnePruefungTarifKombi only matters once this
            // passes.
            if (!PersonenListe.Any(_person => _person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.PflegeKomplett) && _person.Geburtsdatum_DateTime != null && _person.HatKrankenProdukt(this.TAA))) {
                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Logisch, SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerVPErfassen));
                return false;
            }

            return base.PruefeErfassung(ohnePruefungTarifKombi);
        }

        /// <summary>
        /// Liefert Workflowschritte
        /// </summary>
        /// <returns></returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow() {

            // Building the workflow has a side effect: when the advice form is mandatory for the
            // current intermediary and user, it is switched on here. This method never switches it
            // off.
            if (BT_Basis.IstBeratungsbogenVerpflichtend(AktuellerVermittler, AktuellerBenutzer)) SetBeratungsbogenJN(true);


            // Every step below uses the default value of BT_WorkFlowSchritt. Steps are told apart
            // only by their display name and field name.
            List<WorkFlowSchrittDaten> workFlowListe = new List<WorkFlowSchrittDaten>();

            // load voreinstellungen ...
            var vorEinstellung = new WorkFlowSchrittDaten();
            vorEinstellung.DisplayName = "Einstellungen";
            vorEinstellung.EfiName = TabGruppenVoreinstellungKrankenAllgemein.Allgemein.ToString();
            vorEinstellung.IstVoreinstellungsSeite = true;
            vorEinstellung.WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt);

            // load Kompakt ...
            var kompakt = new WorkFlowSchrittDaten();
            kompakt.DisplayName = "Kompakt";
            kompakt.EfiName = "Kompakt";
            kompakt.IstVoreinstellungsSeite = false;
            kompakt.WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt);

            // load Ausgabe ...
            var ausgabe = new WorkFlowSchrittDaten();

            ausgabe.DisplayName = "Ausgabe";
            ausgabe.EfiName = TabGruppenAntragKranken.Ausgabe.ToString();
            ausgabe.IstVoreinstellungsSeite = false;
            ausgabe.WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt);

            // load Gesundheit ...
            var gesundheit = new WorkFlowSchrittDaten();
            gesundheit.DisplayName = "Prüfung";  // Modulbedingt
            gesundheit.EfiName = TabGruppenVoreinstellungKrankenAllgemein.Gesundheit.ToString();
            gesundheit.IstVoreinstellungsSeite = false;
            gesundheit.WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt);

            // load Antrag ...
            var antrag = new WorkFlowSchrittDaten();
            antrag.DisplayName = "Antrag";
            antrag.EfiName = "Antrag";
            antrag.IstVoreinstellungsSeite = false;
            antrag.WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt);

            // load Abschluss ...
            var abschluss = new WorkFlowSchrittDaten();
            abschluss.DisplayName = "Abschluss";
            abschluss.EfiName = "Abschluss";
            abschluss.IstVoreinstellungsSeite = false;
            abschluss.WorkFlowSchritt = default(BT_Enumerationen.BT_WorkFlowSchritt);


            #region Aufbau der Modulübersicht

            // Nicht anzeigen, wenn Mitarbeiter besondere Rechte für Familienschutz hat
            if (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz)) {
                // Without the settings page, the list has five steps and Kompakt comes first; with
                // it, there are six steps.
                workFlowListe.Add(vorEinstellung);
            }


            // The remaining steps are always added in this fixed order after the optional settings
            // page.
            workFlowListe.Add(kompakt);
            workFlowListe.Add(ausgabe);
            workFlowListe.Add(gesundheit);
            workFlowListe.Add(antrag);
            workFlowListe.Add(abschluss);

            #endregion

            return workFlowListe;
        }
        #endregion Überschriebene Funktionen
    }
}
