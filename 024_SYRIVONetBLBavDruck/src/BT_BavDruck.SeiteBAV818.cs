/*
 * Builds the two pages of print form BA818 and appends them to m_variantenListe as BT_DruckInfo
 * entries "BA818-1" (report variant 20) and "BA818-2" (variant 21), both on the same elmevex
 * template. The field values come from the application (TAA read as a BT_Antrag), the customer's
 * first employer, the insured person _vp and the pension product's payment frequency and
 * contribution. Each field gets either a formatted value or an empty string marked
 * FormularfeldBleiben with a fixed FeldBreite. Before each page, AnhaengenLogos receives the
 * shared list by ref, so anything it appends lands ahead of that page's entry.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisDruck;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        private void SeiteBAV818()
        {
            // With no elementary product the method returns at once, and neither page nor any logo
            // entry is added.
            if (BavElementarProdukt() == null)
                return;

            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo info = null;

            // antrag is null when TAA is not a BT_Antrag; every later use of it checks for null
            // and falls back to empty date fields.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag antrag = TAA as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;
            // Only the first employer returned for the customer's PartnerID is used; with none,
            // arbeitgeber is null and all three company fields stay empty.
            SYRIVO.Net.DM.Bipro.Partner.BT_Partner arbeitgeber = (TAA.GetArbeitgeber(this.Kunde.PartnerID)).FirstOrDefault();

            string arbeitsortDatum = "";
            if (antrag != null)
            {
                arbeitsortDatum = antrag.Antragsort;
                if (!string.IsNullOrWhiteSpace(arbeitsortDatum) && antrag.Antragsdatum_DateTime != null)
                    arbeitsortDatum += ", ";
                if (antrag.Antragsdatum_DateTime != null)
                    arbeitsortDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
            }
           
            //besonderen Logos
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            info = new BT_DruckInfo("BA818-1");

            // Page one alone sets Abstand to ZweiZeilen; page two leaves it unset.
            info.VariantenNrInReport = 20;
            info.ElmevexName = "BT_PW_BAV001.elmevex";
            info.Abstand = BT_BausteinAbstand.ZweiZeilen;

            variablenListe = new List<BT_DruckVarWert>();

            if (arbeitgeber != null)
            {
                // Whitespace-only text counts as missing here, just as an empty string does, so
                // such a field is printed blank with width 1060.
                if (string.IsNullOrWhiteSpace(arbeitgeber.GetNameLang()))
                    variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1060, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Firmenname", arbeitgeber.GetNameLang()));
                if (string.IsNullOrWhiteSpace(arbeitgeber.StrasseMitHausnummer()))
                    variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                else
                    variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", arbeitgeber.StrasseMitHausnummer()));    
                if (string.IsNullOrWhiteSpace(arbeitgeber.LKZ_PLZMitOrt()))
                    variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                else
                    variablenListe.Add(new BT_DruckVarWert("Firmenort", arbeitgeber.LKZ_PLZMitOrt()));                
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1060 });     
            }

            // With no insured person, all four VP fields are added empty, in a different order
            // than in the branch above.
            if (_vp != null)
            {
                if (string.IsNullOrWhiteSpace(_vp.NamensString(true)))
                    variablenListe.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                else
                    variablenListe.Add(new BT_DruckVarWert("VPname", _vp.NamensString(true)));
                if (string.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
                    variablenListe.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                else
                    variablenListe.Add(new BT_DruckVarWert("VPstrasse", _vp.StrasseMitHausnummer()));
                if (string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
                    variablenListe.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                else
                    variablenListe.Add(new BT_DruckVarWert("VPort", _vp.LKZ_PLZMitOrt()));
                // The birth date is formatted dd.MM.yyyy, so 5 March 1980 prints as "05.03.1980".
                if (_vp.Geburtsdatum_DateTime != null)
                    variablenListe.Add(new BT_DruckVarWert("VPGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    variablenListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
               
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                variablenListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                variablenListe.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                variablenListe.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1060 });
            }

            // ZW holds the number of payments per year: monthly gives "12", quarterly "4",
            // half-yearly "2" and yearly "1". Any other frequency leaves a blank field of width
            // 100. GetZahlweise is called again for each comparison.
            if (BavProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Monatlich_8)
                variablenListe.Add(new BT_DruckVarWert("ZW", "12"));
            else if (BavProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                variablenListe.Add(new BT_DruckVarWert("ZW", "4"));
            else if (BavProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                variablenListe.Add(new BT_DruckVarWert("ZW", "2"));
            else if (BavProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Jaehrlich_1)
                variablenListe.Add(new BT_DruckVarWert("ZW", "1"));
            else
                variablenListe.Add(new BT_DruckVarWert("ZW", "") { FormularfeldBleiben = true, FeldBreite = 100 });

            // "N2" formats the contribution with two decimals and group separators in the current
            // culture, so 1234.5 prints as "1.234,50" under de-DE.
            decimal? beitrag = BavProdukt().GetAgAnVwlBeitrag();
            if (beitrag != null)
                variablenListe.Add(new BT_DruckVarWert("Beitrag", beitrag.Value.ToString("N2")));
            else
                variablenListe.Add(new BT_DruckVarWert("Beitrag", "") { FormularfeldBleiben = true, FeldBreite = 250 });


            // DVNummer never gets a value and is always added as an empty field of width 500.
            variablenListe.Add(new BT_DruckVarWert("DVNummer", "") { FormularfeldBleiben = true, FeldBreite = 500 });

            // The place and date are printed only when a date exists. The place alone never fills
            // the field. With a date, the text is the place, then ", ", then dd.MM.yyyy, for
            // example "X, 05.03.2024"; without a place it is the date alone.
            if (antrag != null && antrag.Antragsdatum_DateTime != null)
                variablenListe.Add(new BT_DruckVarWert("ortDatum", (string.IsNullOrWhiteSpace(antrag.Antragsort) ? "" : antrag.Antragsort + ", ") + antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                variablenListe.Add(new BT_DruckVarWert("ortDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
            // The signature variables have a name and a FeldQuickInfo but no value.
            variablenListe.Add(new BT_DruckVarWert("BA818_UnterschriftAN") { FeldQuickInfo = "Arbeitnehmer" });
            variablenListe.Add(new BT_DruckVarWert("BA818_UnterschriftAG") { FeldQuickInfo = "Arbeitgeber" });

            // The variable list is attached only after all fields are in, and the entry is added
            // after its logos.
            info.VariablenListe = variablenListe;
            m_variantenListe.Add(info);
            // Clearing info before it is reassigned keeps page one's entry from being changed by
            // the page-two setup.
            info = null;
            
            //besonderen Logos
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // Page two has its own list of variables and does not reuse any of page one's.
            info = new BT_DruckInfo("BA818-2");
            info.VariantenNrInReport = 21;
            info.ElmevexName = "BT_PW_BAV001.elmevex";

            variablenListe = new List<BT_DruckVarWert>();

            // DatumAntrag holds the date alone; when there is no application or no date it is
            // blank with width 780.
            if (antrag != null && antrag.Antragsdatum_DateTime != null)
                variablenListe.Add(new BT_DruckVarWert("DatumAntrag", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                variablenListe.Add(new BT_DruckVarWert("DatumAntrag", "") { FormularfeldBleiben = true, FeldBreite = 780 });

            // Same rule as ortDatum on page one: place plus ", " only when a place exists, and
            // nothing at all without a date.
            if (antrag != null && antrag.Antragsdatum_DateTime != null)
                variablenListe.Add(new BT_DruckVarWert("ortDatum", (string.IsNullOrWhiteSpace(antrag.Antragsort) ? "" : antrag.Antragsort + ", ") + antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                variablenListe.Add(new BT_DruckVarWert("ortDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });

            // Only the insured person signs page two, unlike the employer and employee signatures
            // on page one.
            variablenListe.Add(new BT_DruckVarWert("BA818_UnterschriftVP") { FeldQuickInfo = "Versicherte Person" });

            info.VariablenListe = variablenListe;
            // Nothing comes after this second entry, so it is the last one this method adds.
            m_variantenListe.Add(info);
        }
    }
}
