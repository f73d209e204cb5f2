/*
 * Builds the print output for the BAV screen logic and returns the result as ErfassungsfeldInfos.
 * Without a life product it runs the BAV print controller directly and returns its messages as
 * efis. With a product it can recalculate first and, for BAV serial offers on certain
 * implementation paths, rebuild the commitment's provisions from the product's guaranteed
 * pensions. It then adjusts the document requests for the triggering tab and hands the printing to
 * BLLebenOF.ErzeugeDruckausgabe, taking over its Daten afterwards. Recursive helpers check efi
 * trees for duplicate keys and adjust their display texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using System.IO;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;


namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Eigenschaften

        #endregion Eigenschaften

        #region public

        /// <summary>
        /// übernommen aus OF.LEBEN
        /// liest die Druckdaten aus und erzeugt die entsprechenden Efis</summary>
        /// <param name="zielPdfPfad">Pfad zur Zieldatei</param>
        /// <returns>ErfassungsfeldInfos zum Abbild des LebenProdukt-Druckpaketes</returns>
        /// <param name="tabSchluessel">Wenn die Druckausgabe was spezielles machen soll, dann ist hier der Schlüssel des ausgelösenden Tabs zu übergeben.
        /// Bspw. Produkt, Rechner, Analyse oder Beratung</param>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdfPfad, string tabSchluessel = null)
        {
            var produkt = this.LebenProdukt;
            // Starts empty, and only the "Beratung" branch fills it, so only that path replaces
            // the document requests after printing.
            var temp = new BT_List<BT_Dokumentanforderung>();

            // Without a life product the call is a pure BAV-module print and returns early; the
            // tab key and the later steps are never reached.
            if (produkt == null)
            {
                #region BAV-Modul
                AktionenVorDruckAnalyse();

                // Verzeichnis gibt es noch nicht wie bspw. bei Expander
                if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
                {
                    Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
                }

                Log4BT.Info(BT_LogBereich.Ausgabe, "Vor dem Aufruf der Druckausgabesteuerung.");

                // The controller writes the PDF to zielPdfPfad and returns a message collection,
                // which is checked before it is merged.
                var mengeMeldungen = new BT_Druckausgabesteuerung(this.Daten, this.AktuellerBenutzer) { Sparte = Global.Version.Sparten.BAV, Modul = Global.Version.Modul.BAV }.Drucke(zielPdfPfad, true, null, BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(Global.Version.Modul.BasisOF));

                if (mengeMeldungen.Count() > 0)
                    Meldungen.AddRange(mengeMeldungen);

                // Efis are built from FehlerMeldungen before Meldungen is cleared, so the messages
                // from this run are not carried into a later call.
                var addEfis = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
                Meldungen.Clear();

                return addEfis;
                #endregion
            }
            else
            {
                // The offer is recalculated when the product is calculated and has no history yet,
                // and on every print from the Analyse tab.
                if ((produkt.WirdGerechnet() && !produkt.Verlauf.Any())
                    || tabSchluessel == "Analyse")
                {
                    List<IBT_Meldung> serienfehler, meldungen;
                    this.RechneAngebotUndSteuer(out meldungen, out serienfehler);
                    // Collects only messages of type Fehler from both the normal and the serial
                    // result; warnings and hints do not stop printing.
                    var fehler = meldungen.Where(x => x.ArtID == BT_ST_Meldungsart.Fehler)
                                                .Concat(
                                                serienfehler
                                                .Where(x => x.ArtID == BT_ST_Meldungsart.Fehler));
                    // Any error ends the call here with the errors as efis, so no PDF is produced
                    // from a faulty calculation.
                    if (fehler.Any())
                        return BT_BasisOF.MeldungInEfi(fehler);

                    if (IstSerienangebotBAV)
                    {
                        Meldungen.AddRange(meldungen);

                        // The provisions are rebuilt only for reinsurance with outsourcing or for
                        // a pension fund; every other implementation path keeps the commitment
                        // unchanged.
                        if ((Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Rueckdeckung && IstAuslagerung)
                            || Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                        {
                            var produktVersicherung = produkt.GetHauptVersicherung();
                            // Drops old-age provisions that have no RuckzudeckendeLeistung value.
                            // This runs before the type check, so it also applies when the main
                            // insurance is an income protection.
                            produkt.BAV.Zusage.Versorgung.RemoveAll(x => x is BT_AltersVersorgung && !((BT_AltersVersorgung)x).RuckzudeckendeLeistung.HasValue);
                            if (produktVersicherung is BT_Rente)
                            {
                                // Reuses the first remaining old-age provision or creates a
                                // monthly one. It is added to the list only if new, so an existing
                                // entry is updated in place rather than duplicated.
                                var bavVersorgung = produkt.BAV.Zusage.Versorgung.OfType<DM.Zendelio.Leben.BT_AltersVersorgung>().FirstOrDefault();
                                var neueVersorgung = bavVersorgung == null;
                                if (bavVersorgung == null)
                                {
                                    bavVersorgung = new DM.Zendelio.Leben.BT_AltersVersorgung();
                                    bavVersorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                                }
                                // Only a guaranteed pension with monthly payment is used; without
                                // one, the provision keeps its previous amount (or none if it was
                                // new).
                                var garantierteRente = LebenProdukt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                                if (garantierteRente != null) bavVersorgung.Betrag = garantierteRente.Wert;
                                if (neueVersorgung) produkt.BAV.Zusage.Versorgung.Add(bavVersorgung);

                                // Only a non-main income protection of pension type counts as the
                                // BAV disability cover, and it becomes a monthly invalidity
                                // provision.
                                var BAV_AKU = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                                if (BAV_AKU != null)
                                {
                                    var invalidenVersorgung = new BT_InvalidenVersorgung();
                                    invalidenVersorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                                    invalidenVersorgung.Betrag = BAV_AKU.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                                    produkt.BAV.Zusage.Versorgung.Add(invalidenVersorgung);
                                }

                                // A survivors' provision is added only when the pension has a
                                // Hinterbliebenenversorgung, with its amount taken from the
                                // monthly PoliceHinterbliebenenRente if one exists.
                                if (((BT_Rente)produktVersicherung).Hinterbliebenenversorgung != null)
                                {
                                    var witwenVersorgung = new BT_WitwenVersorgung();
                                    witwenVersorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                                    garantierteRente = LebenProdukt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                                    if (garantierteRente != null) witwenVersorgung.Betrag = garantierteRente.Wert;
                                    produkt.BAV.Zusage.Versorgung.Add(witwenVersorgung);
                                }

                                // Sets 100 on every provision in the list, including any kept from
                                // before, not only those added here.
                                produkt.BAV.Zusage.Versorgung.ForEach(x => x.Ausfinanzierungsgrad = 100);
                                // Points BLLebenOF's product at the same rebuilt Zusage object.
                                this.BLLebenOF.LebenProdukt.BAV.Zusage = produkt.BAV.Zusage;

                                // Additional TAAs are cleared before the optional clone is added,
                                // so repeated prints do not pile up copies.
                                TAA.WeitereTAAs.Clear();

                                if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Rueckdeckung && IstAuslagerung)
                                    TAA.WeitereTAAs.Add(this.TAA.Clone() as BT_TAA);
                            }
                            else if (produktVersicherung is BT_ArbeitskraftAbsicherung)
                            {
                                // With income protection as main insurance only an invalidity
                                // provision is added. Old-age provisions remain only where they
                                // carry a RuckzudeckendeLeistung.
                                var absicherung = produktVersicherung as BT_ArbeitskraftAbsicherung;
                                if (absicherung != null)
                                {
                                    var invalidenVersorgung = new BT_InvalidenVersorgung();
                                    invalidenVersorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                                    invalidenVersorgung.Betrag = absicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                                    produkt.BAV.Zusage.Versorgung.Add(invalidenVersorgung);
                                }
                            }

                            // For pension funds the past-service transfer object is created when
                            // missing, and each benefit type is set per provision type.
                            if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                            {
                                //Pastservice-Uebertragungen ergänzen.
                                if (produkt.BAV.Zusage.Auslagerung == null)
                                    produkt.BAV.Zusage.Auslagerung = new BT_Auslagerung();
                                if (produkt.BAV.Zusage.Auslagerung.UebertragungPastService == null)
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService = new BT_Uebertragung();

                                //Uebertragung ensprechend der Hauptversicherung (DRV, Rentner)
                                if (produkt.BAV.Zusage.Versorgung.Any(vers => vers is BT_AltersVersorgung))
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService.Alter = BT_ST_Uebertragung.Keine;
                                else
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService.Alter = null;
                                //Uebertragung ensprechend der BAV-AKU (AKLA, KO)
                                if (produkt.BAV.Zusage.Versorgung.Any(vers => vers is BT_InvalidenVersorgung))
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService.Invaliden = BT_ST_Uebertragung.Keine;
                                else
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService.Invaliden = null;
                                //Uebertragung ensprechend der Police-HRV (interne Rente des Arbeitgebers)
                                if (produkt.BAV.Zusage.Versorgung.Any(vers => vers is BT_WitwenVersorgung))
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService.Witwen = BT_ST_Uebertragung.Keine;
                                else
                                    produkt.BAV.Zusage.Auslagerung.UebertragungPastService.Witwen = null;
                            }
                        }
                    }
                }
            }

            #region spezielle Anforderungen für Reiter

            // These tab-specific adjustments run only when preset logic exists; without it the tab
            // key is passed on unchanged.
            if (tabSchluessel == "Produkt" || tabSchluessel == "Rechner" || tabSchluessel == "Analyse")
            {
                if (Voreinstellungen.VoreinstellungsBL != null)
                {
                    // The scope comes from the presets, with Kurzausgabe as the fallback when none
                    // can be created.
                    var umfang = BT_UmfangDerAusgabeReiterAusgabe.Create(Voreinstellungen.VoreinstellungsBL.Daten);
                    if (umfang == null) umfang = BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe;
                    var efi = BT_BasisEfiFactory.UmfangAusgabeEfi;
                    efi.Wert = umfang.Schluessel;
                    efi.AddKennzeichen(BT_Kennzeichen.Number);
                    // Applies the chosen scope to product and TAA, which fills TAA's document
                    // requests that are checked next.
                    BLLebenOF.SetWertFuerAngebotsausgabe(efi, produkt, TAA);

                    // Without an analysis net history, the analysis-only pages are removed, judged
                    // by the first DokumentID of each request.
                    if (AnalyseDaten == null || !AnalyseDaten.NettoVerlauf.Any())
                    {
                        TAA.Dokumentanforderung.RemoveAll(x => x.DokumentID.Any() &&
                            (x.DokumentID.First() == BT_SeitenAuswahlInfo.UebersichtVarianten.Schluessel ||
                            x.DokumentID.First() == BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer.Schluessel ||
                            x.DokumentID.First() == BT_SeitenAuswahlInfo.Gehaltsabrechnung.Schluessel ||
                            x.DokumentID.First() == BT_SeitenAuswahlInfo.ErgebnisseArbeitgeber.Schluessel));
                    }

                    // When nothing is left, or only the table of contents, a fallback scope is
                    // applied. For Analyse that is the tax and social-security analysis output;
                    // otherwise it is Kurzausgabe.
                    if (!TAA.Dokumentanforderung.Any() || (TAA.Dokumentanforderung.Count == 1
                        && TAA.Dokumentanforderung.First().DokumentID.Contains(BT_SeitenAuswahlInfo.Inhaltsverzeichnis.Schluessel)))
                    {
                        if (tabSchluessel == "Analyse")
                        {
                            umfang = BT_UmfangDerAusgabeReiterAusgabe.AusgabeseitenSteuerUndSVAnalyse;
                        }
                        else
                        {
                            umfang = BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe;
                        }
                        efi.Wert = umfang.Schluessel;
                        BLLebenOF.SetWertFuerAngebotsausgabe(efi, produkt, TAA);
                    }

                    // The tab key is cleared once its scope has been set here, so the delegated
                    // print receives null as tab key.
                    tabSchluessel = null;
                }
            }
            else if (tabSchluessel == "Beratung")
            {
                // Keeps the current request list before SetzeDokumentandorderungen sets the
                // requests for the consultation preview.
                temp = Daten.Dokumentanforderung;
                BT_BBVorschauInfo.SetzeDokumentandorderungen(Daten, produkt);
            }

            #region zwingend notwendigen Umfang wählen
            // If no document is requested but a document selection string exists, a scope is
            // derived from it so the print is not empty. This is done only when TAA is set.
            if (!Daten.Dokumentanforderung.Any())
            {
                if (!string.IsNullOrWhiteSpace(Daten.Dokumentenauswahl))
                {
                    if (TAA != null)
                        BLLebenOF.SetzeAusgabeAusUmfang(Daten, Daten.Dokumentenauswahl, LebenProdukt);
                }
            }
            #endregion zwingend notwendigen Umfang wählen

            #endregion

            // The actual print is delegated, and Daten is taken from BLLebenOF because the
            // delegate works on its own data.
            var temp2 = BLLebenOF.ErzeugeDruckausgabe(zielPdfPfad, tabSchluessel, SortiereIndividuelleDruckauswahl);
            Daten = BLLebenOF.Daten;

            // When temp has entries, Daten's document requests are replaced with them after
            // printing.
            if (temp.Count > 0)
            {
                Daten.Dokumentanforderung.Clear();
                Daten.Dokumentanforderung.AddRange(temp);
            }

            return temp2;
        }

        #endregion public

        #region protected

        /// <summary>Prüft die Edis auf identischen Schlüssel</summary>
        /// <param name="efis">Liste der zu prüfenden edis</param>
        /// <param name="pfad">Pfad für Fehlermeldungen</param>
        protected static void AufDoppeltenSchluesselPruefen(List<BT_ErfassungsfeldInfo> efis, string pfad)
        {
            // Compares every pair of siblings once (j starts at i + 1), so each level costs
            // n·(n-1)/2 comparisons. Equal keys on different levels are not reported.
            for (int i = 0; i < efis.Count; i++)
            {
                for (int j = i + 1; j < efis.Count; j++)
                {
                    if (efis[i].Schluessel == efis[j].Schluessel)
                    {
                        // The message names the full path. Example: pfad "Root" and a duplicate
                        // key "A" give "Doppelten Schlüssel entdeckt: Root.A".
                        throw new Exception("Doppelten Schlüssel entdeckt: " + pfad + "." + efis[i].Schluessel);
                    }
                }
            }
            // Descends into each child with its key appended to the path, so nested duplicates are
            // reported with their position in the tree.
            efis.ForEach(x => AufDoppeltenSchluesselPruefen(x.KindInfos, pfad + "." + x.Schluessel));
        }

        #endregion protected

        #region private

        /// <summary>
        /// Builds an efi with the fixed key ExpanderModulUeberschrift and an empty display text.
        /// </summary>
        private BT_ErfassungsfeldInfo CreateModulEfi()
        {
            var produktModulEfi = new BT_ErfassungsfeldInfo
           {
               Schluessel = "ExpanderModulUeberschrift",
               AnzeigeText = string.Empty,
           };

            return produktModulEfi;
        }

        /// <summary>
        /// Walks the whole tree depth-first and replaces a null display text with an empty string;
        /// texts that are already set stay unchanged.
        /// </summary>
        private void SetzeAnzeigetext(BT_ErfassungsfeldInfo efi)
        {
            if (efi.AnzeigeText == null)
            {
                efi.AnzeigeText = string.Empty;
            }

            foreach (var kind in efi.KindInfos)
            {
                SetzeAnzeigetext(kind);
            }
        }

        /// <summary>Setzt Update im anzeigtext</summary>
        /// <param name="efi">Oberste Verwendungsvariable</param>
        private void UpdateTextSetzen(BT_ErfassungsfeldInfo efi)
        {
            // Marks efis that need an update by prefixing their text. Example: "Beitrag" becomes
            // "UPDATE - Beitrag", and null becomes "UPDATE". A second call on the same tree adds
            // the prefix again.
            if (efi.UpdateNoetig)
            {
                if (efi.AnzeigeText == null)
                {
                    efi.AnzeigeText = "UPDATE";
                }
                else
                {
                    efi.AnzeigeText = "UPDATE - " + efi.AnzeigeText;
                }
            }

            // Children are handled whatever their parent's flag is, so marked efis deep in the
            // tree are found too.
            foreach (var kind in efi.KindInfos)
            {
                UpdateTextSetzen(kind);
            }
        }

        #endregion private
    }
}
