/*
 * Builds the print variables for the employer consultation form pages BA871_003 to BA871_006 and
 * BA871_008, and works out the place of a consultation or signature. Each page method creates a
 * BT_DruckInfo with a fixed page id and report variant number. It reads the last
 * BT_BeratungArbeitgeber from Daten.ZusaetzlicheGeschaeftsvorgangDaten and fills a BT_DruckVarWert
 * list with the consultation date and page-specific values. It then attaches that list and appends
 * the page to the shared m_variantenListe, so entries appear there in the order the methods are
 * called. Pages 003 to 006 differ only in id, variant number and hint-field prefix, while page 008
 * maps termination flags to checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Eine Klasse zum Drucken nachverarbeiter BAV - Niedersachsen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Druck BAV NDS
        #region Beratungsbogen 3
        /// <summary>
        /// Builds page BA871_003 under variant 1300. It holds the consultation date, the
        /// Beitragszusage hint from each recommendation under weitererHinweisDV1, and the two blank
        /// lines DV2 and DV3. The methods for pages 004, 005 and 006 repeat this structure with
        /// other prefixes.
        /// </summary>
        private void SeiteBeratungsBogenBA871_003()
        {
            List<BT_DruckVarWert> variablenListe;
            // The page id and VariantenNrInReport link this entry to its report variant. The five
            // page methods in this class use 1300, 1400, 1500, 1600 and 1700, so page BA871_008
            // carries 1700.
            BT_DruckInfo neueSeite = new BT_DruckInfo("BA871_003") { VariantenNrInReport = 1300, BausteinAufNeuerSeite = true };

            variablenListe = new List<BT_DruckVarWert>();            
            
            // LastOrDefault picks the last employer consultation in the additional
            // business-process data, so if there are several, only that one is printed. If there
            // are none, beratung is null and every later guard falls through to blank fields.
            BT_BeratungArbeitgeber beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();


            #region Variante 1300 ************************  SeiteBeratungsBogenBA871_003()  ************************

            // BeratungsDatum (Ort, tt.mm.jjjj)
            if (String.IsNullOrWhiteSpace(LiefereBeratungsDatum(null, beratung)))
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", "") {  FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(null, beratung)));

            // The Count() > 0 test sends an empty recommendation list to the else branch, so a
            // blank DV1 field is still produced. Without that test, the loop would simply add
            // nothing.
            if (beratung != null && beratung.Empfehlung != null && beratung.Empfehlung.Count() > 0)
            {
                // Each non-null recommendation adds its own weitererHinweisDV1 entry, so two
                // recommendations yield two entries with the same name. Null entries are skipped,
                // and a list holding only nulls yields no DV1 entry at all.
                foreach (BT_Empfehlung emp in beratung.Empfehlung)
                {
                    if (emp != null)
                    {
                        // The Beitragszusage description is printed only when that reason exists
                        // and its text is not blank. For example, a description made only of
                        // spaces produces the blank 1090-wide field instead.
                        if (emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage) != null && !String.IsNullOrWhiteSpace(emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung))
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisDV1", emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung));
                        else
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisDV1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                    }
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("weitererHinweisDV1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            }
            // DV2 and DV3 are added blank in every case, so the page always carries these extra
            // hint lines whatever the data holds.
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisDV2", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisDV3", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            #endregion

            // The finished list is attached before the page is appended, and each call adds
            // exactly one page entry to m_variantenListe.
            neueSeite.VariablenListe = variablenListe;
            m_variantenListe.Add(neueSeite);

        }
        #endregion

         #region  Beratungsbogen 4
        /// <summary>
        /// Same structure as BA871_003, but for page BA871_004 under variant 1400, with hint fields
        /// named weitererHinweisPK1 to PK3.
        /// </summary>
        private void SeiteBeratungsBogenBA871_004()
        {
            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo neueSeite = new BT_DruckInfo("BA871_004") { VariantenNrInReport = 1400, BausteinAufNeuerSeite = true };

            variablenListe = new List<BT_DruckVarWert>();

            BT_BeratungArbeitgeber beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();


            #region Variante 1400 ************************  SeiteBeratungsBogenBA871_004()  ************************

            // BeratungsDatum (Ort, tt.mm.jjjj)
            if (String.IsNullOrWhiteSpace(LiefereBeratungsDatum(null, beratung)))
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", "") {  FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(null, beratung)));

            if (beratung != null && beratung.Empfehlung != null && beratung.Empfehlung.Count() > 0)
            {
                foreach (BT_Empfehlung emp in beratung.Empfehlung)
                {
                    if (emp != null)
                    {
                        if (emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage) != null && !String.IsNullOrWhiteSpace(emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung))
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPK1", emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung));
                        else
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPK1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                    }
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("weitererHinweisPK1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            }
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPK2", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPK3", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            #endregion

            neueSeite.VariablenListe = variablenListe;
            m_variantenListe.Add(neueSeite);
        }
        #endregion

        #region Beratungsbogen  5
        /// <summary>
        /// Same structure as BA871_003, but for page BA871_005 under variant 1500, with hint fields
        /// named weitererHinweisUK1 to UK3.
        /// </summary>
        private void SeiteBeratungsBogenBA871_005()
        {
            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo neueSeite = new BT_DruckInfo("BA871_005") { VariantenNrInReport = 1500, BausteinAufNeuerSeite = true };

            variablenListe = new List<BT_DruckVarWert>();
            BT_BeratungArbeitgeber beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();


            #region Variante 1500 ************************  SeiteBeratungsBogenBA871_005()  ************************

            // BeratungsDatum (Ort, tt.mm.jjjj)
            if (String.IsNullOrWhiteSpace(LiefereBeratungsDatum(null, beratung)))
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", "") {  FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(null, beratung)));

            if (beratung != null && beratung.Empfehlung != null && beratung.Empfehlung.Count() > 0)
            {
                foreach (BT_Empfehlung emp in beratung.Empfehlung)
                {
                    if (emp != null)
                    {
                        if (emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage) != null && !String.IsNullOrWhiteSpace(emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung))
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisUK1", emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung));
                        else
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisUK1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                    }
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("weitererHinweisUK1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            }
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisUK2", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisUK3", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            #endregion

            neueSeite.VariablenListe = variablenListe;
            m_variantenListe.Add(neueSeite);
        }
        #endregion

        #region Beratungsbogen 6
        /// <summary>
        /// Same structure as BA871_003, but for page BA871_006 under variant 1600, with hint fields
        /// named weitererHinweisPZ1 to PZ3.
        /// </summary>
        private void SeiteBeratungsBogenBA871_006()
        {
            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo neueSeite = new BT_DruckInfo("BA871_006") { VariantenNrInReport = 1600, BausteinAufNeuerSeite = true };
            variablenListe = new List<BT_DruckVarWert>();         
            
            BT_BeratungArbeitgeber beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();

            #region Variante 1600 ************************  SeiteBeratungsBogenBA871_006()  ************************

            // BeratungsDatum (Ort, tt.mm.jjjj)
            if (String.IsNullOrWhiteSpace(LiefereBeratungsDatum(null, beratung)))
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", "") {  FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(null, beratung)));

            if (beratung != null && beratung.Empfehlung != null && beratung.Empfehlung.Count() > 0)
            {
                foreach (BT_Empfehlung emp in beratung.Empfehlung)
                {
                    if (emp != null)
                    {
                        if (emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage) != null && !String.IsNullOrWhiteSpace(emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung))
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPZ1", emp.GetGrundBavAusEmpfehlung(BT_ST_GrundBav.Beitragszusage).Beschreibung));
                        else
                            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPZ1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                    }
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("weitererHinweisPZ1", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            }
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPZ2", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            variablenListe.Add(new BT_DruckVarWert("weitererHinweisPZ3", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            #endregion

            neueSeite.VariablenListe = variablenListe;
            m_variantenListe.Add(neueSeite);
        }
        #endregion

        #region Beratungsbogen 8 
        /// <summary>
        /// Builds page BA871_008 under variant 1700. Instead of recommendation hints, it turns the
        /// flags of the employer consultation's BeratungBeendigungVersicherung into checkboxes and
        /// adds a free-text field followed by two blank lines.
        /// </summary>
        private void SeiteBeratungsBogenBA871_008()
        {
            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo neueSeite = new BT_DruckInfo("BA871_008") { VariantenNrInReport = 1700, BausteinAufNeuerSeite = true };
            variablenListe = new List<BT_DruckVarWert>(); 

            BT_BeratungArbeitgeber beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().LastOrDefault();

            #region Variante 1700 ************************  SeiteBeratungsBogenBA871_008()  ************************

            // BeratungsDatum (Ort, tt.mm.jjjj)
            if (String.IsNullOrWhiteSpace(LiefereBeratungsDatum(null, beratung)))
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", "") {  FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                variablenListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(null, beratung)));

            // If there is no employer consultation, or it has no BeratungBeendigungVersicherung,
            // no checkbox is added at all. The page then carries only the date and the three blank
            // AGInfoNeuabschluss fields.
            if (beratung != null && beratung.BeratungBeendigungVersicherung != null)
            {
                BT_BeratungBeendigungVersicherung beta = beratung.BeratungBeendigungVersicherung;
                // Each flag is compared with == true, so only a true value adds its checkbox entry
                // with value 1. Any other value adds no entry, which leaves that box out of the
                // list rather than sending it with 0.
                if (beta.HaftungArbeitgeber == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussHaftungAG", 1) { Checkbox = true });

                if (beta.NeueAbschlusskosten == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussAbschlussAG", 1) { Checkbox = true });

                if (beta.NeueProvisionskosten == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussProvisionAG", 1) { Checkbox = true });

                if (beta.Stornokosten == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussStornoAG", 1) { Checkbox = true });

                if (beta.VerlustHoherGarantieverzinsung == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussVerlustAG", 1) { Checkbox = true });

                if (beta.WegfallVersicherterRisiken == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussWegfallAG", 1) { Checkbox = true });

                if (beta.NeueGesundheitspruefung == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussNeueGPAG", 1) { Checkbox = true });

                if (beta.HoehererBeitrag == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussBeitragAG", 1) { Checkbox = true });

                if (beta.SteuerlicheAuswirkung == true)
                    variablenListe.Add(new BT_DruckVarWert("KInfoNeuabschlussSteuerAG", 1) { Checkbox = true });

                // NachteilFreieEingabe is printed as entered unless it is null or whitespace. In
                // that case the same blank 1090-wide field is used as when no termination data
                // exist.
                if (String.IsNullOrWhiteSpace(beta.NachteilFreieEingabe))
                    variablenListe.Add(new BT_DruckVarWert("AGInfoNeuabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
                else
                    variablenListe.Add(new BT_DruckVarWert("AGInfoNeuabschluss", beta.NachteilFreieEingabe));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("AGInfoNeuabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            }

            // The follow-up lines AGInfoNeuabschluss2 and 3 are blank in both branches, so they
            // appear regardless of the termination data.
            variablenListe.Add(new BT_DruckVarWert("AGInfoNeuabschluss2", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            variablenListe.Add(new BT_DruckVarWert("AGInfoNeuabschluss3", "") {  FormularfeldBleiben = true, FeldBreite = 1090 });
            #endregion

            neueSeite.VariablenListe = variablenListe;
            m_variantenListe.Add(neueSeite);
        }
        #endregion
        #endregion

        #region Hilfsmethoden
        /// <summary>
        /// Liefert für den Beratungsbogen und Zzs Empfehlungsbogen den Ort der Beratung bzw der Unterschrift
        /// </summary>
        public string LiefereBeratungsOrt(BT_Beratung _beratung, BT_BeratungArbeitgeber _arbeitgeber)
        {
            // ort starts empty, and any branch that finds no usable address leaves it empty.
            // Branches that copy OrtDerBeratung or OrtUnterschriftKunde return that value as
            // stored, without a blank check.
            string ort = "";

            // besonderer Fall ist der Druck des AG. Der muss hier rein.
            if (_arbeitgeber != null)
            {
                // Prio 1 ist der Bausteinbezogene Beratungsdialog des AG im Vorgang
                if (!String.IsNullOrWhiteSpace(_arbeitgeber.OrtDerBeratungAuswahl))
                {
                    // The selection is matched by substring, and "Vermittler" is tested first. For
                    // example, a selection text containing both "Vermittler" and "Kunden" takes
                    // the agent's place.
                    if (_arbeitgeber.OrtDerBeratungAuswahl.Contains("Vermittler"))
                    {
                        // Only the first agent and that agent's first address are read. The
                        // address is used only if its Ort is not blank; otherwise ort stays empty.
                        if (Vermittler.FirstOrDefault() != null && Vermittler.FirstOrDefault().Anschrift.FirstOrDefault() != null &&
                            !String.IsNullOrWhiteSpace(Vermittler.FirstOrDefault().Anschrift.FirstOrDefault().Ort))
                            ort = Vermittler.FirstOrDefault().Anschrift.FirstOrDefault().Ort;
                    }
                    else if (_arbeitgeber.OrtDerBeratungAuswahl.Contains("Kunden"))
                    {
                        // The place comes from the first address of the first result of
                        // TAA.GetArbeitgeber for the customer's PartnerID. An empty result, a
                        // missing address or a blank Ort leaves ort empty.
                        var arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
                        if (arbeitgeber != null && arbeitgeber.Anschrift.FirstOrDefault() != null && !String.IsNullOrWhiteSpace(arbeitgeber.Anschrift.FirstOrDefault().Ort))
                            ort = arbeitgeber.Anschrift.FirstOrDefault().Ort;
                    }
                    else
                        ort = _arbeitgeber.OrtDerBeratung;
                }
                // Prio 2 der Bauseitige Unterschriftsort des AG im Vorgang
                else
                {
                    // This branch runs only when OrtDerBeratungAuswahl is null or whitespace. The
                    // signature place is then returned as stored, even if it is blank.
                    ort = _arbeitgeber.OrtUnterschriftKunde;
                }
            }
            // in allen anderen Fälle alles aus dem Baustein Beratung aus dem Vorgang
            else
            {
                if (_beratung != null)
                {
                    if (!String.IsNullOrWhiteSpace(_beratung.OrtDerBeratungAuswahl))
                    {
                        // The order of tests matters because matching is by substring.
                        // "SchluesselBeimKunden" also contains "Kunde", so it must be tested
                        // before the Arbeitnehmer/Kunde branch. For example, that selection yields
                        // the employer's place rather than the place read from _vp.
                        if (_beratung.OrtDerBeratungAuswahl.Contains("Vermittler"))
                        {
                            if (Vermittler.FirstOrDefault() != null && Vermittler.FirstOrDefault().Anschrift.FirstOrDefault() != null &&
                                !String.IsNullOrWhiteSpace(Vermittler.FirstOrDefault().Anschrift.FirstOrDefault().Ort))
                                ort = Vermittler.FirstOrDefault().Anschrift.FirstOrDefault().Ort;
                        }
                        else if (_beratung.OrtDerBeratungAuswahl.Contains("SchluesselBeimKunden"))
                        {
                            // This uses the same employer lookup as the employer branch: the first
                            // result of TAA.GetArbeitgeber for Kunde.PartnerID and its first
                            // address, used only when the Ort is not blank.
                            var arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
                            if (arbeitgeber != null && arbeitgeber.Anschrift.FirstOrDefault() != null && !String.IsNullOrWhiteSpace(arbeitgeber.Anschrift.FirstOrDefault().Ort))
                                ort = arbeitgeber.Anschrift.FirstOrDefault().Ort;
                        }
                        else if (_beratung.OrtDerBeratungAuswahl.Contains("Arbeitnehmer") ||
                                 _beratung.OrtDerBeratungAuswahl.Contains("Kunde"))
                        {
                            // Selections containing "Arbeitnehmer" or "Kunde" take the Ort from
                            // the first address of _vp, provided _vp is set and that Ort is not
                            // blank.
                            if (_vp != null && _vp.Anschrift.FirstOrDefault() != null && !String.IsNullOrWhiteSpace(_vp.Anschrift.FirstOrDefault().Ort))
                                ort = _vp.Anschrift.FirstOrDefault().Ort;
                        }
                        else
                            ort = _beratung.OrtDerBeratung;
                    }
                    else
                    {
                        // With a general consultation but no selected place, the signature place
                        // OrtUnterschriftKunde is returned as stored.
                        ort = _beratung.OrtUnterschriftKunde;
                    }
                }
                else
                {
                    // With neither an employer consultation nor a general one, the first agent's
                    // place is the fallback. Because ort is still empty at this point, += gives
                    // the same result as a plain assignment.
                    if (Vermittler.FirstOrDefault() != null && Vermittler.FirstOrDefault().Anschrift.FirstOrDefault() != null &&
                        !String.IsNullOrWhiteSpace(Vermittler.FirstOrDefault().Anschrift.FirstOrDefault().Ort))
                        ort += Vermittler.FirstOrDefault().Anschrift.FirstOrDefault().Ort;
                }
            }
            return ort;
        }
        #endregion
    }
}
