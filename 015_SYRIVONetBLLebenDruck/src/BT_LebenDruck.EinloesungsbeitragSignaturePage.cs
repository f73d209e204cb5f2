/*
 * Builds print-variant descriptors for a life-insurance print run: a block showing the first or
 * initial premium, and three signature-page groups that differ only in form prefix and report
 * variant number. Each builder fills a list of BT_DruckVarWert name/value pairs, attaches it to a
 * descriptor and appends that descriptor to the shared m_variantenListe, so the order of calls
 * fixes the order of entries there. The signature pages first append logos to the same list
 * through AnhaengenLogos, which places the logos ahead of their group. Missing personal or
 * application data is not dropped but replaced by an empty form field with a fixed width that
 * stays on the form. Tarifstring separately joins the tariff designations of the main and
 * co-insured persons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Erstbeitrag bzw. zusammengesetzer Erstbeitrag aus allen Bausteinen
        /// </summary>
        public void btEinloesungsbeitrag(BT_Produkt _prod, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
        {
            // The main component's start date, not the product's, anchors the period count in the
            // branch for a start on or before today.
            BT_Elementarprodukt mainBaustein = _prod.GetHauptVersicherung();

            // Auswahl des Bausteins
            BT_DruckInfoErweitert druckInfoErw = new BT_DruckInfoErweitert("AV_Einlo1")
            {
                VariantenNrInReport = 250,
                Abstand = BT_BausteinAbstand.ZweiZeilenLeer,
                ZusatzInfo = BT_BausteinZusatzInfo.VorherigeZeilenDeleteWennVariableDelete
            };

            // Header and footer are optional; when null, the descriptor keeps whatever its
            // constructor set.
            if (_kopf != null) druckInfoErw.TabellenKopf = _kopf;
            if (_fuss != null) druckInfoErw.FussBaustein = _fuss;

            var variablenListe = new List<BT_DruckVarWert>();


            // Today at midnight from the local clock, so the comparisons with the start date below
            // ignore the time of day of the run.
            DateTime heute = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            // The currency variable and row 4 are added in every case; rows 3, 2 and 1 below are
            // registered only under their own conditions.
            variablenListe.Add(new BT_DruckVarWert("EUR", "EUR"));
            druckInfoErw.AddDeleteZeile(4, 1);
            // Single payment: the amount is the gross premium for the payment mode with argument
            // 0, and no due date or "ist" text is set, so only EUR, VersBeg and EBtrg are filled.
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // Beginn_DateTime must have a value here and in the other branch, or .Value throws
                // InvalidOperationException.
                variablenListe.Add(new BT_DruckVarWert("VersBeg", _prod.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                variablenListe.Add(new BT_DruckVarWert("EBtrg", BeitragBruttoGemaessZahlweise(_prod, 0)));
                druckInfoErw.AddDeleteZeile(3, 1);

            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("VersBeg", _prod.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));


                // A start after today means no period has fallen due yet, so the next due date is
                // one period after the start month.
                if (_prod.Beginn_DateTime > heute)
                {
                    int monat = _prod.Beginn_DateTime.Value.Month;
                    int jahr = _prod.Beginn_DateTime.Value.Year;

                    // Period length in months: half-yearly 6, quarterly 3, monthly 1, and every
                    // other payment mode 12.
                    if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                        monat += 6;
                    else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                        monat += 3;
                    else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Monatlich_8)
                        monat++;
                    else
                        monat += 12;

                    // Adding at most 12 to a month from 1 to 12 gives at most 24, so one
                    // subtraction always brings it back into range. Example: start 15.11.2025,
                    // quarterly: 11 + 3 = 14, which becomes month 2 of 2026, so DatFael is
                    // 01.02.2026.
                    if (monat > 12)
                    {
                        monat -= 12;
                        jahr++;
                    }

                    // The due date is always the first of the month, whatever day the insurance
                    // starts on.
                    var datFael = new DateTime(jahr, monat, 1);
                    variablenListe.Add(new BT_DruckVarWert("DatFael", datFael.ToString("dd.MM.yyyy")));
                    // Products with a net premium in the first year get the longer "ist" text that
                    // mentions the deducted surpluses.
                    if (_prod.HatNettoBeitragImErstenJahr())
                    {
                        variablenListe.Add(new BT_DruckVarWert("ist", "ist - nach Abzug der anteiligen Überschüsse -"));
                        // For a future start the net amount is taken from _prod, like the gross
                        // branch below.
                        variablenListe.Add(new BT_DruckVarWert("Btrg", BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.Planung)));
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("ist", "ist"));
                        variablenListe.Add(new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(_prod, 0)));
                    }
                }
                else
                {
                    // Start on or before today: step from the main component's start month in
                    // whole periods until passing the current month, counting each step.
                    int monat = mainBaustein.Beginn_DateTime.Value.Month;
                    int jahr = mainBaustein.Beginn_DateTime.Value.Year;
                    int anzahlPeriodeSeitBeginn = 0;


                    // && binds tighter than ||, so the loop runs while the month lies in an
                    // earlier year, or in the current year and not after today's month. Example:
                    // start 03.2024, monthly, today 10.06.2024: 3→4→5→6→7 gives 4 periods and
                    // DatFael 01.07.2024. Annual from 05.2023 with the same today: 05.2024, then
                    // 05.2025, so 2 periods. If the main component starts in a month after today,
                    // the loop never runs and the count stays 0.
                    while (monat <= heute.Month && jahr == heute.Year || jahr < heute.Year)
                    {
                        if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                            monat += 6;
                        else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                            monat += 3;
                        else if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Monatlich_8)
                            monat++;
                        else
                            monat += 12;
                        if (monat > 12)
                        {
                            monat -= 12;
                            jahr++;
                        }
                        // The count includes the period that is currently open, which is why a
                        // start in the current month already yields 1.
                        anzahlPeriodeSeitBeginn++;
                    }

                    // The loop exits on the first period start after today's month, so this is the
                    // next due date.
                    var datFael = new DateTime(jahr, monat, 1);
                    variablenListe.Add(new BT_DruckVarWert("DatFael", datFael.ToString("dd.MM.yyyy")));
                    if (_prod.HatNettoBeitragImErstenJahr())
                    {
                        variablenListe.Add(new BT_DruckVarWert("ist", "ist - nach Abzug der anteiligen Überschüsse -"));
                        // Net amount per period from the planning scenario; a null result counts
                        // as 0 when it is multiplied below.
                        decimal? nettoBeitrag = SucheBetragDecimal(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2, BT_ST_Szenario.Planung);
                        //der Beitrag je Zahlungsperiode muss mit der Anzahl der Perioden multipliziert werden
                        variablenListe.Add(new BT_DruckVarWert("Btrg", ((nettoBeitrag ?? 0m) * anzahlPeriodeSeitBeginn).ToString("N2")));
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("ist", "ist"));
                        // Gross amount per period, with no scenario given. The product with the
                        // period count is formatted with N2 in the current culture. Example: 50 ×
                        // 4 gives 200.00 (200,00 under a German culture), and a missing amount
                        // prints 0.00.
                        decimal? bruttoBeitrag = SucheBetragDecimal(_prod, 0, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null);
                        //der Beitrag je Zahlungsperiode muss mit der Anzahl der Perioden multipliziert werden
                        variablenListe.Add(new BT_DruckVarWert("Btrg", ((bruttoBeitrag ?? 0m) * anzahlPeriodeSeitBeginn).ToString("N2")));
                    }
                }
                // Row 2 is registered for every payment mode other than single payment, whether
                // the start lies in the future or the past.
                druckInfoErw.AddDeleteZeile(2, 1);
            }
            // Capitalisation tariffs and pension funds additionally register row 1, on top of the
            // rows added by the payment-mode branches.
            if (_prod.IstKapitalisierungsTarif() || _prod.IstPensionsfonds())
                druckInfoErw.AddDeleteZeile(1, 1);

            // The list is attached only after all branches, and the descriptor is appended last,
            // so an exception above adds nothing to m_variantenListe.
            druckInfoErw.VariablenListe = variablenListe;
            m_variantenListe.Add(druckInfoErw);
        }

        /// <summary>
        /// Joins the main tariff name with the long supplementary tariff string of the insured
        /// person and, when a co-insured person exists, a "|" and that person's string. Empty
        /// strings are left out, so without supplements the result is the main name alone.
        /// ZvsTarifStringLang is called twice per person, once to test it and once to append it.
        /// </summary>
        public string Tarifstring(BT_Produkt _prod)
        {
            // Both persons are resolved from PartnerListe; only the co-insured one is checked for
            // null before use.
            BT_Person _hvPerson = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person _zvPerson = _prod.GetMitVersichertePersonHV(PartnerListe);
            var s = new StringBuilder();
            s.Append(HVTarifBez(_prod));
            if (!string.IsNullOrEmpty(ZvsTarifStringLang(_prod, _hvPerson))) s.Append(ZvsTarifStringLang(_prod, _hvPerson));
            if (_zvPerson != null && !string.IsNullOrEmpty(ZvsTarifStringLang(_prod, _zvPerson)))
            {
                s.Append("|");
                s.Append(ZvsTarifStringLang(_prod, _zvPerson));
            }
            return s.ToString();
        }
        /// <summary>
        /// Builds signature group LV000_800 as report variant 1. The 801 and 811 pages repeat the
        /// same steps with their own prefix and variant numbers, so the three must be edited
        /// together to stay alike.
        /// </summary>
        public void BuildSignaturePage800()
        {
            // Logos are appended to m_variantenListe before the group, so they come before it in
            // the list; the list is passed by ref and so may be replaced by the call.
            BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);

            var druckInfoGr = new BT_DruckInfoGruppen("LV000_800");
            druckInfoGr.VariantenNrInReport = 1;
            druckInfoGr.ZusatzInfo = BT_BausteinZusatzInfo.VorherigeZeilenDeleteWennVariableDelete;
            druckInfoGr.Abstand = BT_BausteinAbstand.EineZeileLeer;
            druckInfoGr.ElmevexName = "BT_PW_LV.elmevex";

            var varWerteListe = new List<BT_DruckVarWert>();


            BT_Person vn = null;


            // The policyholder is used only if it is a BT_Person; any other type leaves vn null
            // and falls through to the blank-field branch.
            if (VersicherungsNehmer != null)
            {
                vn = VersicherungsNehmer as BT_Person;
            }
            if (vn != null)
            {
                // Blank name: an empty value with width 1120 and FormularfeldBleiben set, so the
                // field is kept on the form at that width instead of showing text.
                if (string.IsNullOrWhiteSpace(vn.NamensString()))
                {
                    var varWert = new BT_DruckVarWert("LV000_800_Name", "");
                    varWert.FeldBreite = 1120;
                    varWert.FormularfeldBleiben = true;
                    varWerteListe.Add(varWert);
                }
                else
                {
                    varWerteListe.Add(new BT_DruckVarWert("LV000_800_Name", vn.NamensString()));
                }
                // Same pattern for the birth date, with width 470.
                if (!vn.Geburtsdatum_DateTime.HasValue)
                {
                    var varWert = new BT_DruckVarWert("LV000_800_Gebdat", "");
                    varWert.FeldBreite = 470;
                    varWert.FormularfeldBleiben = true;
                    varWerteListe.Add(varWert);
                }
                else
                {
                    varWerteListe.Add(new BT_DruckVarWert("LV000_800_Gebdat", vn.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
            }
            else
            {
                // Without a usable policyholder, both name and birth date become kept empty fields
                // with the same widths as above.
                var varWert = new BT_DruckVarWert("LV000_800_Name", "");
                varWert.FeldBreite = 1120;
                varWert.FormularfeldBleiben = true;
                varWerteListe.Add(varWert);

                var varWert2 = new BT_DruckVarWert("LV000_800_Gebdat", "");
                varWert2.FeldBreite = 470;
                varWert2.FormularfeldBleiben = true;
                varWerteListe.Add(varWert2);
            }

            BT_Antrag antrag = TAA as BT_Antrag;
            DateTime heute = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            string ortDatum = "";
            // ortDatum joins place and application date as "Place, dd.MM.yyyy" when both exist,
            // holds either one alone otherwise, and stays empty when there is no application. The
            // comma is added only when a place is already present.
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                    ortDatum = antrag.Antragsort;
                if (antrag.Antragsdatum_DateTime.HasValue)
                {
                    if (!string.IsNullOrWhiteSpace(ortDatum)) ortDatum += ", ";
                    ortDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }
            //Antragsdatum, falls vorhanden, sonst aktuelles Datum
            if (antrag != null && antrag.Antragsdatum_DateTime != null)
            {
                // Unlike OrtDatum, this field never becomes a kept blank, because it falls back to
                // today.
                varWerteListe.Add(new BT_DruckVarWert("LV000_800_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else varWerteListe.Add(new BT_DruckVarWert("LV000_800_Datum", heute.ToString("dd.MM.yyyy")));

            // Only an empty or whitespace ortDatum becomes a kept field of width 740.
            if (string.IsNullOrWhiteSpace(ortDatum))
            {
                var varWert = new BT_DruckVarWert("LV000_800_OrtDatum", "");
                varWert.FeldBreite = 740;
                varWert.FormularfeldBleiben = true;
                varWerteListe.Add(varWert);
            }
            else
            {
                varWerteListe.Add(new BT_DruckVarWert("LV000_800_OrtDatum", ortDatum));
            }

            // The contract number field is always left empty at width 1120 and kept on the form.
            var varWert3 = new BT_DruckVarWert("LV000_800_VSNR", "");
            varWert3.FeldBreite = 1120;
            varWert3.FormularfeldBleiben = true;
            varWerteListe.Add(varWert3);

            // The signature field carries no value, only its hover text.
            varWerteListe.Add(new BT_DruckVarWert("LV000_800_UnterVN") { FeldQuickInfo = "Versicherungsnehmer" });

            // The group is appended after the logos added at the start of the method.
            druckInfoGr.VariablenListe = varWerteListe;
            m_variantenListe.Add(druckInfoGr);
        }
        /// <summary>
        /// Same steps as the 800 page, with prefix LV000_801 and report variant 2.
        /// </summary>
        public void BuildSignaturePage801()
        {
            BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);

            var druckInfoGr = new BT_DruckInfoGruppen("LV000_801");
            druckInfoGr.VariantenNrInReport = 2;
            druckInfoGr.ZusatzInfo = BT_BausteinZusatzInfo.VorherigeZeilenDeleteWennVariableDelete;
            druckInfoGr.Abstand = BT_BausteinAbstand.EineZeileLeer;
            druckInfoGr.ElmevexName = "BT_PW_LV.elmevex";

            var varWerteListe = new List<BT_DruckVarWert>();

            BT_Person vn = null;

            if (VersicherungsNehmer != null)
            {
                vn = VersicherungsNehmer as BT_Person;
            }
            if (vn != null)
            {
                if (string.IsNullOrWhiteSpace(vn.NamensString()))
                {
                    var varWert = new BT_DruckVarWert("LV000_801_Name", "");
                    varWert.FeldBreite = 1120;
                    varWert.FormularfeldBleiben = true;
                    varWerteListe.Add(varWert);
                }
                else
                {
                    varWerteListe.Add(new BT_DruckVarWert("LV000_801_Name", vn.NamensString()));
                }
                if (!vn.Geburtsdatum_DateTime.HasValue)
                {
                    var varWert = new BT_DruckVarWert("LV000_801_Gebdat", "");
                    varWert.FeldBreite = 470;
                    varWert.FormularfeldBleiben = true;
                    varWerteListe.Add(varWert);
                }
                else
                {
                    varWerteListe.Add(new BT_DruckVarWert("LV000_801_Gebdat", vn.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
            }
            else
            {
                var varWert = new BT_DruckVarWert("LV000_801_Name", "");
                varWert.FeldBreite = 1120;
                varWert.FormularfeldBleiben = true;
                varWerteListe.Add(varWert);

                var varWert2 = new BT_DruckVarWert("LV000_801_Gebdat", "");
                varWert2.FeldBreite = 470;
                varWert2.FormularfeldBleiben = true;
                varWerteListe.Add(varWert2);
            }

            BT_Antrag antrag = TAA as BT_Antrag;
            DateTime heute = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            string ortDatum = "";
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                    ortDatum = antrag.Antragsort;
                if (antrag.Antragsdatum_DateTime.HasValue)
                {
                    if (!string.IsNullOrWhiteSpace(ortDatum)) ortDatum += ", ";
                    ortDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }
            //Antragsdatum, falls vorhanden, sonst aktuelles Datum
            if (antrag != null && antrag.Antragsdatum_DateTime != null)
            {
                varWerteListe.Add(new BT_DruckVarWert("LV000_801_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else varWerteListe.Add(new BT_DruckVarWert("LV000_801_Datum", heute.ToString("dd.MM.yyyy")));

            if (string.IsNullOrWhiteSpace(ortDatum))
            {
                var varWert = new BT_DruckVarWert("LV000_801_OrtDatum", "");
                varWert.FeldBreite = 740;
                varWert.FormularfeldBleiben = true;
                varWerteListe.Add(varWert);
            }
            else
            {
                varWerteListe.Add(new BT_DruckVarWert("LV000_801_OrtDatum", ortDatum));
            }

            var varWert3 = new BT_DruckVarWert("LV000_801_VSNR", "");
            varWert3.FeldBreite = 1120;
            varWert3.FormularfeldBleiben = true;
            varWerteListe.Add(varWert3);

            varWerteListe.Add(new BT_DruckVarWert("LV000_801_UnterVN") { FeldQuickInfo = "Versicherungsnehmer" });

            druckInfoGr.VariablenListe = varWerteListe;
            m_variantenListe.Add(druckInfoGr);
        }
        /// <summary>
        /// Same steps as the 800 page, with prefix LV000_811 and report variant 12.
        /// </summary>
        public void BuildSignaturePage811()
        {
            BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);

            var druckInfoGr = new BT_DruckInfoGruppen("LV000_811");
            druckInfoGr.VariantenNrInReport = 12;
            druckInfoGr.ZusatzInfo = BT_BausteinZusatzInfo.VorherigeZeilenDeleteWennVariableDelete;
            druckInfoGr.Abstand = BT_BausteinAbstand.EineZeileLeer;
            druckInfoGr.ElmevexName = "BT_PW_LV.elmevex";

            var varWerteListe = new List<BT_DruckVarWert>();

            BT_Person vn = null;

            if (VersicherungsNehmer != null)
            {
                vn = VersicherungsNehmer as BT_Person;
            }
            if (vn != null)
            {
                if (string.IsNullOrWhiteSpace(vn.NamensString()))
                {
                    var varWert = new BT_DruckVarWert("LV000_811_Name", "");
                    varWert.FeldBreite = 1120;
                    varWert.FormularfeldBleiben = true;
                    varWerteListe.Add(varWert);
                }
                else
                {
                    varWerteListe.Add(new BT_DruckVarWert("LV000_811_Name", vn.NamensString()));
                }
                if (!vn.Geburtsdatum_DateTime.HasValue)
                {
                    var varWert = new BT_DruckVarWert("LV000_811_Gebdat", "");
                    varWert.FeldBreite = 470;
                    varWert.FormularfeldBleiben = true;
                    varWerteListe.Add(varWert);
                }
                else
                {
                    varWerteListe.Add(new BT_DruckVarWert("LV000_811_Gebdat", vn.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
            }
            else
            {
                var varWert = new BT_DruckVarWert("LV000_811_Name", "");
                varWert.FeldBreite = 1120;
                varWert.FormularfeldBleiben = true;
                varWerteListe.Add(varWert);

                var varWert2 = new BT_DruckVarWert("LV000_811_Gebdat", "");
                varWert2.FeldBreite = 470;
                varWert2.FormularfeldBleiben = true;
                varWerteListe.Add(varWert2);
            }

            BT_Antrag antrag = TAA as BT_Antrag;
            DateTime heute = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            string ortDatum = "";
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                    ortDatum = antrag.Antragsort;
                if (antrag.Antragsdatum_DateTime.HasValue)
                {
                    if (!string.IsNullOrWhiteSpace(ortDatum)) ortDatum += ", ";
                    ortDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }
            //Antragsdatum, falls vorhanden, sonst aktuelles Datum
            if (antrag != null && antrag.Antragsdatum_DateTime != null)
            {
                varWerteListe.Add(new BT_DruckVarWert("LV000_811_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else varWerteListe.Add(new BT_DruckVarWert("LV000_811_Datum", heute.ToString("dd.MM.yyyy")));

            if (string.IsNullOrWhiteSpace(ortDatum))
            {
                var varWert = new BT_DruckVarWert("LV000_811_OrtDatum", "");
                varWert.FeldBreite = 740;
                varWert.FormularfeldBleiben = true;
                varWerteListe.Add(varWert);
            }
            else
            {
                varWerteListe.Add(new BT_DruckVarWert("LV000_811_OrtDatum", ortDatum));
            }

            var varWert3 = new BT_DruckVarWert("LV000_811_VSNR", "");
            varWert3.FeldBreite = 1120;
            varWert3.FormularfeldBleiben = true;
            varWerteListe.Add(varWert3);

            varWerteListe.Add(new BT_DruckVarWert("LV000_811_UnterVN") { FeldQuickInfo = "Versicherungsnehmer" });

            druckInfoGr.VariablenListe = varWerteListe;
            m_variantenListe.Add(druckInfoGr);
        }
    }

}
