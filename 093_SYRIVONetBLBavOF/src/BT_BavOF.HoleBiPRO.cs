/*
 * Supplies the preset and print side of the company pension controller. It adds missing preset
 * records for a chosen product kind, fills input fields with preset default values, and writes
 * BiPRO XML files into a caller-given temp folder for result and print output. New preset records
 * are appended to the shared list VoreinstellungsInfos.DatenEfis.KindInfos, which the expander's
 * data node is then set to. The print methods first calculate (offer and tax, or an analysis when
 * BlLeben is null), then edit Daten.Dokumentanforderung, then serialise, so the XML reflects the
 * document request list at that moment. Several public members pass straight through to BlLeben or
 * BLLebenOF.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using Resource = SYRIVO.Net.BL.BAV.Resource;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Properties

        #region Voreinstellungen

        /// <summary>
        /// Adds a preset record for the product kind chosen in voreinstellungsauswahl when the data
        /// node has no child with that key yet. Each branch builds a fresh preset BL holding one
        /// main elementary product, applies the compact prefill attributes, and creates a node with
        /// three children: pension promise, insurance cover and surplus fields. A selection value
        /// matching no branch changes nothing.
        /// </summary>
        private void ErstelleFehlendeVoreinstellungen(BT_ErfassungsfeldInfo<string> voreinstellungsauswahl, BT_ErfassungsfeldInfo Voreinstellungsexpander)
        {
            BT_ErfassungsfeldInfo efi = null;
            // The data node is the expander itself when its key is DatenEfis, otherwise its first
            // child with that key; First throws when no such child exists.
            if (Voreinstellungsexpander.Schluessel == "DatenEfis")
            {
                efi = Voreinstellungsexpander;
            }
            else
            {
                efi = Voreinstellungsexpander.KindInfos.First(x => x.Schluessel == "DatenEfis");
            }

            if (voreinstellungsauswahl.Wert == "SBU")
            {
                // The check on AktuellerDatensatzSchluessel also skips creation while the record
                // being edited already has this key, even if the node list lacks it.
                if (!efi.KindInfos.Any(y => y.Schluessel == "SBU") && this.VoreinstellungsInfos.AktuellerDatensatzSchluessel != "SBU")
                {
                    Voreinstellungen.VoreinstellungsBL = this.CreateVoreinstellungsBl();
                    // Clearing first leaves the new main insurance as the only elementary product
                    // before the prefill attributes are applied to the main elementary product.
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Clear();
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Add(new BT_ArbeitskraftAbsicherung() { IstHauptversicherung = true });

                    var kompaktVorbelegungInfo = BT_KompaktVorbelegungInfo.SBU;

                    BT_KompaktVorbelegungInfo.SetProduktattribute(Voreinstellungen.VoreinstellungsBL.LebenElementarProduktHV, kompaktVorbelegungInfo.Schluessel);

                    var info = new BT_ErfassungsfeldInfo(kompaktVorbelegungInfo.Schluessel, kompaktVorbelegungInfo.Text);
                    // Child order is fixed: pension promise, insurance cover built with this
                    // prefill key, then surplus.
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersorgungszusage());
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersicherungsschutz(false, kompaktVorbelegungInfo.Schluessel));
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisUeberschuss(null, false));

                    // The node is appended to the shared preset list; assigning that same list to
                    // the data node makes both refer to one collection, so the new node is visible
                    // through either.
                    VoreinstellungsInfos.DatenEfis.KindInfos.Add(info);

                    efi.KindInfos = VoreinstellungsInfos.DatenEfis.KindInfos;

                    // Records that the SBU preset was added by this call.
                    this.SBU_neu_erstellt = true;
                }
            }
            else if (voreinstellungsauswahl.Wert == "DaxRente")
            {
                // Same steps as the SBU branch, but with a pension product and the DaxRente
                // prefill key; success sets Daxrente_neu_erstellt.
                if (!efi.KindInfos.Any(y => y.Schluessel == "DaxRente") && this.VoreinstellungsInfos.AktuellerDatensatzSchluessel != "DaxRente")
                {
                    Voreinstellungen.VoreinstellungsBL = this.CreateVoreinstellungsBl();
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Clear();
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Add(new BT_Rente() { IstHauptversicherung = true });

                    var kompaktVorbelegungInfo = BT_KompaktVorbelegungInfo.DaxRente;

                    BT_KompaktVorbelegungInfo.SetProduktattribute(Voreinstellungen.VoreinstellungsBL.LebenElementarProduktHV, kompaktVorbelegungInfo.Schluessel);

                    var info = new BT_ErfassungsfeldInfo(kompaktVorbelegungInfo.Schluessel, kompaktVorbelegungInfo.Text);
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersorgungszusage());
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersicherungsschutz(false, kompaktVorbelegungInfo.Schluessel));
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisUeberschuss(null, false));

                    VoreinstellungsInfos.DatenEfis.KindInfos.Add(info);

                    efi.KindInfos = VoreinstellungsInfos.DatenEfis.KindInfos;

                    this.Daxrente_neu_erstellt = true;
                }
            }
            else if (voreinstellungsauswahl.Wert == "DaxVorteilsRente")
            {
                // Same steps again with a pension product and the DaxVorteilsRente prefill key;
                // success sets DaxVorteilsrente_neu_erstellt.
                if (!efi.KindInfos.Any(y => y.Schluessel == "DaxVorteilsRente") && this.VoreinstellungsInfos.AktuellerDatensatzSchluessel != "DaxVorteilsRente")
                {
                    Voreinstellungen.VoreinstellungsBL = this.CreateVoreinstellungsBl();
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Clear();
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Add(new BT_Rente() { IstHauptversicherung = true });

                    var kompaktVorbelegungInfo = BT_KompaktVorbelegungInfo.DaxVorteilsRente;

                    BT_KompaktVorbelegungInfo.SetProduktattribute(Voreinstellungen.VoreinstellungsBL.LebenElementarProduktHV, kompaktVorbelegungInfo.Schluessel);

                    var info = new BT_ErfassungsfeldInfo(kompaktVorbelegungInfo.Schluessel, kompaktVorbelegungInfo.Text);
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersorgungszusage());
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersicherungsschutz(false, kompaktVorbelegungInfo.Schluessel));
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisUeberschuss(null, false));

                    VoreinstellungsInfos.DatenEfis.KindInfos.Add(info);

                    efi.KindInfos = VoreinstellungsInfos.DatenEfis.KindInfos;

                    this.DaxVorteilsrente_neu_erstellt = true;
                }
            }
            else if (voreinstellungsauswahl.Wert == "OptimumGarant")
            {
                // Unlike the other branches, this one does not consult
                // AktuellerDatensatzSchluessel and sets no creation flag.
                if (!efi.KindInfos.Any(y => y.Schluessel == "OptimumGarant"))
                {
                    Voreinstellungen.VoreinstellungsBL = this.CreateVoreinstellungsBl();
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Clear();
                    // The pension product here is pinned to the current tariff generation, which
                    // the other branches leave unset.
                    Voreinstellungen.VoreinstellungsBL.LebenProdukt.Elementarprodukt.Add(new BT_Rente() { IstHauptversicherung = true, Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration });

                    // The prefill info used for this selection is InvestGarant, so the new node's
                    // key and text come from that info rather than from the selection value.
                    var kompaktVorbelegungInfo = BT_KompaktVorbelegungInfo.InvestGarant;

                    BT_KompaktVorbelegungInfo.SetProduktattribute(Voreinstellungen.VoreinstellungsBL.LebenElementarProduktHV, kompaktVorbelegungInfo.Schluessel);

                    var info = new BT_ErfassungsfeldInfo(kompaktVorbelegungInfo.Schluessel, kompaktVorbelegungInfo.Text);
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersorgungszusage());
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersicherungsschutz(false, kompaktVorbelegungInfo.Schluessel));
                    info.KindInfos.Add(Voreinstellungen.VoreinstellungsBL.GetEfisUeberschuss(null, false));

                    VoreinstellungsInfos.DatenEfis.KindInfos.Add(info);

                    efi.KindInfos = VoreinstellungsInfos.DatenEfis.KindInfos;
                }
            }
        }

        /// <summary>
        /// Attaches efi to expander with a default looked up from the presets by the pair of
        /// expander key and field key, falling back when that value is out of range or not in the
        /// choice list. Example: with Min 0, Max 100 and a stored 150, CompareTo(Max) is positive,
        /// so the field's standard default from GetVoreinstellungStandardwert is used instead.
        /// minMaxPruefung is handed to AddTo unchanged.
        /// </summary>
        private void AddEfiMitVorbelegung<T>(BT_ErfassungsfeldInfo<T> efi, BT_ErfassungsfeldInfo expander, BT_ErfassungsfeldInfo.GetWertDelegate getWertMethode, BT_ErfassungsfeldInfo.SetWertDelegate setWertMethode, bool minMaxPruefung = true, bool pflichtfeldSetzen = false)
        {
            // pflichtfeldSetzen macht das Feld zum Pflichtfeld.
            if (pflichtfeldSetzen)
                efi.PflichtFeld = true;
            efi.StandardWert = GetWertVoreinstellung<T>(expander.Schluessel, efi.Schluessel);

            // The cast throws if a non-null default is not IComparable; a null default skips the
            // range check entirely.
            var compareWert = (IComparable)efi.StandardWert;
            if (compareWert != null)
            {
                // Min and Max are each checked only when set, so a field with only a Max still
                // rejects values above it.
                if (((efi.Max != null) && compareWert.CompareTo(efi.Max) > 0) || ((efi.Min != null) && compareWert.CompareTo(efi.Min) < 0))
                {
                    // The fallback value is not range-checked again, but it still goes through the
                    // choice list test below.
                    efi.StandardWert = (T)GetVoreinstellungStandardwert(efi.Schluessel);
                }
            }

            // For fields with a non-empty choice list, a default matching no entry key is reset to
            // default(T), such as null for strings or 0 for ints, so no unlisted option is
            // prefilled.
            if (((efi.StandardWert != null) && (efi.AuswahlListe != null) && (efi.AuswahlListe.Count > 0)) && (!efi.AuswahlListe.Any(x => x.Schluessel.Equals(efi.StandardWert))))
            {
                efi.StandardWert = default(T);
            }

            // The final default is passed as the initial value and also stays in StandardWert.
            efi.AddTo(expander, getWertMethode, efi.StandardWert, setWertMethode, minMaxPruefung);
        }

        #endregion
        #endregion
        #region Methoden

        #region Interfaceimplementierungen

        #region IBT_Druck

        /// <summary>
        /// Calculates offer and tax results, then serialises the data to a uniquely named XML file
        /// in tempPfad and returns only the file name, not the full path. The message lists from
        /// the calculation are not used here.
        /// </summary>
        public string HoleBiPROMitErgebnissen(string tempPfad)
        {
            #region SteuerRechnerAufruf + Vorbereitung

            List<IBT_Meldung> meldungen;
            List<IBT_Meldung> ausgangsListeEmpf;

            /// <summary>
            /// Rechnen IsT AnA, IsT AnAVarianten, IsT AnA, SteuerErgebnisse
            /// </summary>
            RechneAngebotUndSteuer(out ausgangsListeEmpf, out meldungen);

            #endregion

            #region BiPRO-Schreiben

            // A new Guid per call keeps repeated exports into the same folder from overwriting
            // each other.
            string retXml = string.Format("BiPRO_Mit_Ergebnissen_{0}.xml", Guid.NewGuid());

            var file = Path.Combine(tempPfad, retXml);

            try
            {
                XmlSchreiben(file);
            }
            catch (Exception ex)
            {
                // Any failure while writing is rethrown as a BT_Exception whose message joins the
                // serialisation resource text and the original exception message.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, $"{Resource.FehlerSerialisierung} {ex.Message}"));
            }

            #endregion

            return retXml;
        }

        public string HoleBiPROohneErgebnisse(string tempPfad)
        {
            return BlLeben.HoleBiPROohneErgebnisse(tempPfad);
        }

        /// <summary>
        /// Prepares print data and writes it as XML without the table of contents request,
        /// returning the file name. With no BlLeben the analysis path runs and rebuilds the
        /// document request list; otherwise offer and tax are recalculated unless IstAuslagerung is
        /// set.
        /// </summary>
        public string HoleBiPROFuerDruck(string tempPfad)
        {
            if (BlLeben == null)
            {
                AktionenVorDruckAnalyse();
            }
            else
            {
                if (!IstAuslagerung)
                {
                    /// <summary>
                    /// Rechnen IsT AnA, IsT AnAVarianten, IsT AnA, SteuerErgebnisse
                    /// </summary>
                    List<IBT_Meldung> meldungen;
                    List<IBT_Meldung> ausgangsListeEmpf;

                    RechneAngebotUndSteuer(out ausgangsListeEmpf, out meldungen);
                }

                // BlLeben's pre-print actions run in both cases, after any recalculation.
                BlLeben.AktionenVorDruck();
            }

            string retXml = $"BiPRO_Mit_ErgebnissenOhneInhaltsverzeichnis_{Guid.NewGuid()}.xml";

            #region BiPRO-Schreiben

            var sharedFile = Path.Combine(tempPfad, retXml);
            // The removal sits inside the try, so failures there are also reported as
            // serialisation errors.
            try
            {
                //Inhaltsverzeichnis löschen
                BT_Dokumentanforderung dokument = Daten.Dokumentanforderung.Find(dokAnf => dokAnf.DokumentID.FirstOrDefault() == BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString());
                // Find yields only the first request whose first DokumentID is the table of
                // contents, so at most one entry is removed, and the change to Daten persists
                // after this call.
                if (dokument != null)
                    Daten.Dokumentanforderung.Remove(dokument);

                XmlSchreiben(sharedFile);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, $"{Resource.FehlerSerialisierung} {ex.Message}"));
            }

            #endregion

            return retXml;
        }

        #endregion

        #endregion


        /// <summary>
        /// Reorders Daten.Dokumentanforderung when individual print selection is active, either as
        /// the current output scope or as recorded in DokumentenauswahlAbschluss. The current
        /// requests are copied into the unsorted list,
        /// HoleIndividuelleSeitenauswahlErfassungsfelder runs, and the request list is then
        /// replaced by whatever the sorted list holds; if that call adds nothing, the request list
        /// ends up empty.
        /// </summary>
        private void SortiereIndividuelleDruckauswahl()
        {
            var umfangDerAusgabeReiterAusgabe = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);
            bool istIndividuelleDruckauswahl = umfangDerAusgabeReiterAusgabe != null && umfangDerAusgabeReiterAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel;
            bool indAuswahlVorNeuberechnung = Daten.DokumentenauswahlAbschluss == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel;
            

            if (istIndividuelleDruckauswahl || indAuswahlVorNeuberechnung)
            {
                // This class and BLLebenOF are given the same list instances, so both see the same
                // contents during the call below.
                BLLebenOF.UnsortierteDokumente = new List<BT_Dokumentanforderung>();
                UnsortierteDokumente = BLLebenOF.UnsortierteDokumente;
                BLLebenOF.UnsortierteDokumente.AddRange(Daten.Dokumentanforderung);
                BLLebenOF.SortierteDokumente = new List<BT_Dokumentanforderung>();
                SortierteDokumente = BLLebenOF.SortierteDokumente;                

                HoleIndividuelleSeitenauswahlErfassungsfelder();
                Daten.Dokumentanforderung.Clear();
                Daten.Dokumentanforderung.AddRange(BLLebenOF.SortierteDokumente);

                // Both references are cleared afterwards so the temporary lists do not outlive
                // this sort.
                BLLebenOF.SortierteDokumente = null;
                SortierteDokumente = null;

                BLLebenOF.UnsortierteDokumente = null;
                UnsortierteDokumente = null;
            }
        }


        /// <summary>
        /// Print preparation for the case without BlLeben: runs the analysis, keeps its messages
        /// and replaces all document requests with a fixed page set. The result is three requests
        /// (employee results, payroll, employer results), or four with the variant overview first
        /// when IstBavAnalyseseiteVariantenErlaubt allows it.
        /// </summary>
        private void AktionenVorDruckAnalyse()
        {
            /// <summary>
            /// Rechnung
            /// </summary>
            var erg = RechneAnalyse(false, false);
            if (erg != null && erg.Any())
            {
                Meldungen.AddRange(erg);
            }

            // Clearing drops any earlier page selection, so only the pages added below are
            // requested.
            Daten.Dokumentanforderung.Clear();

            // ProduktID stays null when there is no LebenProdukt; the requests are still added.
            string prodID = null;
            var prod = LebenProdukt;
            if(prod != null)
            {
                prodID = prod.ID;
            }

            if (IstBavAnalyseseiteVariantenErlaubt(prod))
            {
                //UebersichtVarianten
                var auswahl = BT_SeitenAuswahlInfo.UebersichtVarianten;
                Daten.Dokumentanforderung.Add(new BT_Dokumentanforderung() { ArtID = new BT_List<BT_ST_DokumentartID>() { auswahl.DokumentArt }, DokumentID = new BT_List<string>() { auswahl.Schluessel }, Dokumentquelle = auswahl.Dokumentenquelle, ProduktID = prodID });

            }
            //ErgebnisseArbeitnehmer
            {
                // Each block is scoped so the local name auswahl can be reused; the order of the
                // Add calls is the order of the requests in the list.
                var auswahl = BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer;
                Daten.Dokumentanforderung.Add(new BT_Dokumentanforderung() { ArtID = new BT_List<BT_ST_DokumentartID>() { auswahl.DokumentArt }, DokumentID = new BT_List<string>() { auswahl.Schluessel }, Dokumentquelle = auswahl.Dokumentenquelle, ProduktID = prodID });
            }
            //Gehaltsabrechnung
            {
                var auswahl = BT_SeitenAuswahlInfo.Gehaltsabrechnung;
                Daten.Dokumentanforderung.Add(new BT_Dokumentanforderung() { ArtID = new BT_List<BT_ST_DokumentartID>() { auswahl.DokumentArt }, DokumentID = new BT_List<string>() { auswahl.Schluessel }, Dokumentquelle = auswahl.Dokumentenquelle, ProduktID = prodID });
            }
            //ErgebnisseArbeitgeber
            {
                var auswahl = BT_SeitenAuswahlInfo.ErgebnisseArbeitgeber;
                Daten.Dokumentanforderung.Add(new BT_Dokumentanforderung() { ArtID = new BT_List<BT_ST_DokumentartID>() { auswahl.DokumentArt }, DokumentID = new BT_List<string>() { auswahl.Schluessel }, Dokumentquelle = auswahl.Dokumentenquelle, ProduktID = prodID });
            }
        }

        #region Zentator

        /// <summary>
        /// Passes the target PDF path straight through to BLLebenOF and returns its result.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string zielPDF)
		{
		    return BLLebenOF.ErzeugeZentatorDruckausgabe(zielPDF);
		}
        		
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string zielPDF)
		{
		    return BLLebenOF.ErzeugeZentatorFuerIS2Druckausgabe(zielPDF);
		}
        #endregion

		/// <summary>
		/// _abschlussTab is ignored; the result is that of the parameterless RisikoPruefung
		/// overload.
		/// </summary>
		public List<BT_AusgabeObjekt> RisikoPruefung (bool _abschlussTab)
        {
               
            return RisikoPruefung();
        }
        #endregion
    }
}
