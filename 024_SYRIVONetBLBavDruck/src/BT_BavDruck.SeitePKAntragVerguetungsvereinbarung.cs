/*
 * Fills the print variables for a page sequence of six report groups, PKA_A001 to PKA_A006, and
 * appends them in that order to m_variantenListe with report numbers 100 to 105. Logos are
 * appended before the first group, and the text modules BT014 A1/A2 are requested between the
 * first and second group. Each group gets its own list of name/value pairs. The values come from
 * the employer partner, the insured person _vp, the second person _mvp, the spouse or partner, the
 * death-case beneficiary, and figures of BavProdukt() and BavElementarProdukt(). A missing value
 * usually becomes an empty string with FormularfeldBleiben set and a FeldBreite, so the form keeps
 * an empty field of that width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Runs as one step of the print build for this partial class. Everything it produces goes
        /// into the shared m_variantenListe, so the position of each Add decides where the group
        /// lands relative to groups from other steps.
        /// </summary>
        private void SeitePKAntragVerguetungsvereinbarung()
        {
            // Without an elementary product nothing is added at all, not even the logos. Every
            // later BavElementarProdukt() call is dereferenced directly, so this guard is what
            // lets those calls skip a null check.
            if (BavElementarProdukt() == null)
                return;

            List<BT_DruckVarWert> varListe;
            BT_DruckInfoGruppen gminfo = null;

            // antrag is null when TAA is not a BT_Antrag. Every later use of antrag is guarded, so
            // such a case only produces empty place/date and checkbox fields.
            BT_Antrag antrag = TAA as BT_Antrag;

            // Takes the first employer found for the customer. With no employer, agPartner is null
            // and all employer fields fall back to blanks.
            BT_Partner agPartner = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();

            // Combines the application place and date into one string. Place X plus a date gives
            // "X, dd.MM.yyyy", a date alone gives just "dd.MM.yyyy", and a place alone gives "X".
            // With neither, the string stays empty.
            string ortAntr = "";
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                    ortAntr = antrag.Antragsort;
                // The comma is only inserted when a place already exists, so a date-only value
                // never starts with ", ".
                if (antrag.Antragsdatum_DateTime != null)
                {
                    if (!string.IsNullOrWhiteSpace(ortAntr))
                        ortAntr += ", ";
                    ortAntr += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }

            // Logos are passed by ref into the shared list before any group is created, so they
            // come first among the entries this method adds.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            //BT_PW_BAVVerguetungsvereinbarung
            gminfo = new BT_DruckInfoGruppen("PKA_A001");
            // The report numbers rise by one per group, from 100 here to 105 for the last table,
            // matching the order in which the groups are added.
            gminfo.VariantenNrInReport = 100;
            gminfo.ElmevexName = "BT_PW_BAVVerguetungsvereinbarung.elmevex";
            varListe = new List<BT_DruckVarWert>();

            // For each employer field a blank value keeps a fillable form field of width 1070
            // instead of printing empty text. A present value is printed without those flags.
            if (agPartner != null)
            {
                if (string.IsNullOrWhiteSpace(agPartner.GetNameLang()))
                    varListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1070, FormularfeldBleiben = true });
                else
                    varListe.Add(new BT_DruckVarWert("Firmenname", agPartner.GetNameLang()));
                if (string.IsNullOrWhiteSpace(agPartner.StrasseMitHausnummer()))
                    varListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                else
                    varListe.Add(new BT_DruckVarWert("Firmenstrasse", agPartner.StrasseMitHausnummer()));
                if (string.IsNullOrWhiteSpace(agPartner.LKZ_PLZMitOrt()))
                    varListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                else
                    varListe.Add(new BT_DruckVarWert("Firmenort", agPartner.LKZ_PLZMitOrt()));
            }
            else
            {
                // With no employer all three fields are blank fillable fields, so the group always
                // has the same variable names whichever branch runs.
                varListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1070, FormularfeldBleiben = true });
                varListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                varListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1070 }); 
            }

            // The insured-person block always adds six variables, VPname to VPpnr, in both
            // branches. The text fields use width 1070, while the entry date and personnel number
            // use the narrower 470.
            if (_vp != null)
            {
                if (string.IsNullOrWhiteSpace(_vp.NamensString(true)))
                    varListe.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                else
                    varListe.Add(new BT_DruckVarWert("VPname", _vp.NamensString(true)));

                if (string.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
                    varListe.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                else
                    varListe.Add(new BT_DruckVarWert("VPstrasse", _vp.StrasseMitHausnummer()));

                if (string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
                    varListe.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                else
                    varListe.Add(new BT_DruckVarWert("VPort", _vp.LKZ_PLZMitOrt()));

                if (_vp.Geburtsdatum_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("VPGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    varListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1070 });

                // Both the Berufstaetigkeit object and its entry date must be present, otherwise
                // the field stays fillable.
                if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Betriebseintritt_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("VPeintritt", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    varListe.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 470 });

                if (_vp.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Personalnummer))
                    varListe.Add(new BT_DruckVarWert("VPpnr", _vp.Berufstaetigkeit.Personalnummer));
                else
                    varListe.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 470 });
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                varListe.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                varListe.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                varListe.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                varListe.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                varListe.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 470 });
            }

            // A missing commitment start leaves a fillable field of width 300.
            DateTime? zusageBeginn = GetZusageBeginn();
            if (zusageBeginn != null)
                varListe.Add(new BT_DruckVarWert("ZusageDatum", zusageBeginn.Value.ToString("dd.MM.yyyy")));
            else
                varListe.Add(new BT_DruckVarWert("ZusageDatum", "") { FeldBreite = 300, FormularfeldBleiben = true });

            // Amounts of zero or less become a plain empty string without FormularfeldBleiben,
            // unlike the personal fields, so no fillable field is kept. N2 formats with two
            // decimals in the current culture.
            if (BavProdukt().GetBavVwlAg() > 0)
                varListe.Add(new BT_DruckVarWert("VWLBeitrag", BavProdukt().GetBavVwlAg().ToString("N2")));
            else
                varListe.Add(new BT_DruckVarWert("VWLBeitrag", ""));

            if (BavProdukt().GetAvwlBeitrag() > 0)
                varListe.Add(new BT_DruckVarWert("AVWL", BavProdukt().GetAvwlBeitrag().ToString("N2")));
            else
                varListe.Add(new BT_DruckVarWert("AVWL", ""));

            // Only the first contribution of type Arbeitnehmerbeitrag is used. Its Prozentsatz is
            // printed with a " %" suffix here and is reused later for MaxBtrg and for Btrg in the
            // table.
            BT_Beitrag beitrAN = BavProdukt().Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            if (beitrAN != null)
                varListe.Add(new BT_DruckVarWert("BtrgAN", beitrAN.Prozentsatz.ToString() + " %"));
            else
                varListe.Add(new BT_DruckVarWert("BtrgAN", "") { FormularfeldBleiben = true, FeldBreite = 300 });

            // GetAgBeitrag yields a nullable value. A null compares as not greater than zero and
            // takes the else branch, so GetValueOrDefault only ever runs on a positive value.
            if (BavProdukt().GetAgBeitrag() > 0)
                varListe.Add(new BT_DruckVarWert("BtrgAG", BavProdukt().GetAgBeitrag().GetValueOrDefault().ToString("N2")));
            else
                varListe.Add(new BT_DruckVarWert("BtrgAG", ""));

            // Unlike the fields above, the benefit start, entry age and guaranteed pension have no
            // fallback and are always printed from the product.
            varListe.Add(new BT_DruckVarWert("RenBeg", BT_LebenBasis.BeginnLeistung(BavProdukt()).ToString("dd.MM.yyyy")));
            varListe.Add(new BT_DruckVarWert("RenAlter", BavElementarProdukt().Endalter.ToString()));

            // Reads the guaranteed pension for the monthly payment mode and prints it with two
            // decimals, so a value of 1234.5 prints as 1234.50 with the current culture's
            // separators.
            decimal renteGarantiert = BavElementarProdukt().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
            varListe.Add(new BT_DruckVarWert("AltersRente", renteGarantiert.ToString("N2")));

            // MaxBtrg repeats the employee contribution percentage from beitrAN, with the same
            // width-300 blank when none exists.
            if (beitrAN != null)
                varListe.Add(new BT_DruckVarWert("MaxBtrg", beitrAN.Prozentsatz.ToString() + " %"));
            else
                varListe.Add(new BT_DruckVarWert("MaxBtrg", "") { FormularfeldBleiben = true, FeldBreite = 300 });
            varListe.Add(new BT_DruckVarWert("BtrgBav", BeitragBruttoGemaessZahlweise(BavProdukt(), 0)));

            // The list is attached before the group is added. The variable varListe is then
            // reassigned for each later group, so earlier groups keep their own lists.
            gminfo.VariablenListe = varListe;
            m_variantenListe.Add(gminfo);


            // Textbausteine
            // ABSATZ 1
            string textb1 = LiefereBausteinBT014_A1(BavProdukt()); // BT_014_A1
            LiefereBausteinBT014_A2(BavProdukt(), textb1); // BT_014_A2
            
            // PKA_A002 and PKA_A003 carry no variables, only the alterAbs spacing.
            gminfo = new BT_DruckInfoGruppen("PKA_A002");
            gminfo.VariantenNrInReport = 101;
            gminfo.Abstand = BT_BausteinAbstand.alterAbs; 
            m_variantenListe.Add(gminfo);
            
            // ABSATZ 2
            gminfo = new BT_DruckInfoGruppen("PKA_A003");
            gminfo.VariantenNrInReport = 102;
            gminfo.Abstand = BT_BausteinAbstand.alterAbs;
            m_variantenListe.Add(gminfo);

            // ABSATZ 3
            gminfo = new BT_DruckInfoGruppen("PKA_A004");
            // This group starts on a new page. It collects the spouse/partner fields and the
            // death-case beneficiary fields into one list.
            gminfo.VariantenNrInReport = 103;
            gminfo.BausteinAufNeuerSeite = true;
            varListe = new List<BT_DruckVarWert>();

            // A single width of 660 is shared by every blank LG and TOD field.
            int lgWidth = 660;
            // The spouse/partner is only printed when the elementary product has a death benefit.
            // Otherwise all five LG fields are blank, even when a spouse exists.
            if (EhegatteBzwLebenspartner != null && BavElementarProdukt().HatTodesfallleistung())
            {
                if (string.IsNullOrWhiteSpace(EhegatteBzwLebenspartner.NamensString(true)))
                    varListe.Add(new BT_DruckVarWert("LGname", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                else
                    varListe.Add(new BT_DruckVarWert("LGname", EhegatteBzwLebenspartner.NamensString(true)));

                if (string.IsNullOrWhiteSpace(EhegatteBzwLebenspartner.StrasseMitHausnummer()))
                    varListe.Add(new BT_DruckVarWert("LGstrasse", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                else
                    varListe.Add(new BT_DruckVarWert("LGstrasse", EhegatteBzwLebenspartner.StrasseMitHausnummer()));

                if (string.IsNullOrWhiteSpace(EhegatteBzwLebenspartner.LKZ_PLZMitOrt()))
                    varListe.Add(new BT_DruckVarWert("LGort", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                else
                    varListe.Add(new BT_DruckVarWert("LGort", EhegatteBzwLebenspartner.LKZ_PLZMitOrt()));

                if (EhegatteBzwLebenspartner.Geburtsdatum_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("LGGebdat", EhegatteBzwLebenspartner.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    varListe.Add(new BT_DruckVarWert("LGGebdat", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });

                // The place and date are taken from ortAntr. The check here is
                // only that a date exists.
                if (antrag != null && antrag.Antragsdatum_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("LGOrtDatum", ortAntr));
                else
                    varListe.Add(new BT_DruckVarWert("LGOrtDatum", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
            
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("LGname", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("LGstrasse", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("LGort", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("LGGebdat", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("LGOrtDatum", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
            }

            // Only the first sales product's death-case beneficiary designation is checked.
            // First() throws if TAA.Verkaufsprodukt is empty.
            BT_Person bezugsPers = null;
            BT_Bezugsrecht bezugsrechtTod = null;
            if (TAA.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall) != null)
                bezugsrechtTod = TAA.Verkaufsprodukt.First().GetBezugsrecht(BT_ST_Leistungsfall.Todesfall);

            // The beneficiary is used only when Sterbegeldberechtigt is exactly true, since a null
            // compares as not true, and a beneficiary is set. GetPartner's result is cast with as,
            // so a partner that is not a BT_Person leaves bezugsPers null and prints blanks.
            if (bezugsrechtTod != null && bezugsrechtTod.Sterbegeldberechtigt == true && bezugsrechtTod.Bezugsberechtigter != null)
                bezugsPers = GetPartner(bezugsrechtTod.Bezugsberechtigter.PartnerID) as BT_Person;
            if (bezugsPers != null)
            {
                // Unlike the LG block, the TOD block has no place/date field, so both branches add
                // four variables.
                if (string.IsNullOrWhiteSpace(bezugsPers.NamensString(true)))
                    varListe.Add(new BT_DruckVarWert("TODname", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                else
                    varListe.Add(new BT_DruckVarWert("TODname", bezugsPers.NamensString(true)));

                if (string.IsNullOrWhiteSpace(bezugsPers.StrasseMitHausnummer()))
                    varListe.Add(new BT_DruckVarWert("TODstrasse", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                else
                    varListe.Add(new BT_DruckVarWert("TODstrasse", bezugsPers.StrasseMitHausnummer()));

                if (string.IsNullOrWhiteSpace(bezugsPers.LKZ_PLZMitOrt()))
                    varListe.Add(new BT_DruckVarWert("TODort", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                else
                    varListe.Add(new BT_DruckVarWert("TODort", bezugsPers.LKZ_PLZMitOrt()));

                if (bezugsPers.Geburtsdatum_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("TODGebdat", bezugsPers.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    varListe.Add(new BT_DruckVarWert("TODGebdat", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });

            }
            else
            {
                varListe.Add(new BT_DruckVarWert("TODname", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("TODstrasse", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("TODort", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });
                varListe.Add(new BT_DruckVarWert("TODGebdat", "") { FormularfeldBleiben = true, FeldBreite = lgWidth });                
            }

            // The PKA_A004 group is complete here and is added after the two text-only groups.
            gminfo.VariablenListe = varListe;
            m_variantenListe.Add(gminfo);

            // ABSATZ 4
            gminfo = new BT_DruckInfoGruppen("PKA_A005");
            gminfo.VariantenNrInReport = 104;
            // The signature page also starts on a new page.
            gminfo.BausteinAufNeuerSeite = true;
            varListe = new List<BT_DruckVarWert>();

            // The checkbox value 1 marks it checked whenever a BedingungUebergabeform is set on
            // the application. Otherwise it is 0 and stays editable. KVVGInfoPerso below is always
            // 0 and editable.
            if (antrag != null && antrag.BedingungUebergabeform != null)
                varListe.Add(new BT_DruckVarWert("KVVGInfoUebergeben", 1) { Checkbox = true });
            else
                varListe.Add(new BT_DruckVarWert("KVVGInfoUebergeben", 0) { Checkbox = true, FormularfeldBleiben = true });
            varListe.Add(new BT_DruckVarWert("KVVGInfoPerso", 0) { Checkbox = true, FormularfeldBleiben = true });

            // The two signature fields get no value, only the quick-info text shown for the field.
            varListe.Add(new BT_DruckVarWert("BA541_UnterAN") { FeldQuickInfo = "Arbeitnehmer" });
            varListe.Add(new BT_DruckVarWert("BA541_UnterAG") { FeldQuickInfo = "Arbeitgeber" });

            // Unlike LGOrtDatum, this only needs ortAntr to be non-empty, so a place without a
            // date is still printed here.
            if (!string.IsNullOrWhiteSpace(ortAntr))
                varListe.Add(new BT_DruckVarWert("OrtDatum", ortAntr));
            else
                varListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 710 }); 

            gminfo.VariablenListe = varListe;
            m_variantenListe.Add(gminfo);

            // TABELLE1
            gminfo = new BT_DruckInfoGruppen("PKA_A006");
            // The summary table uses the boxundAlterAbs spacing. Most of its missing values are
            // plain empty strings without fillable fields; Btrg is the only one that keeps a
            // width-300 field.
            gminfo.VariantenNrInReport = 105; 
            gminfo.Abstand = BT_BausteinAbstand.boxundAlterAbs;
            varListe = new List<BT_DruckVarWert>();

            // Agenturname und Fremdschlüssel
            if (agPartner != null && !string.IsNullOrWhiteSpace(agPartner.GetNameLang()))
                varListe.Add(new BT_DruckVarWert("Firmenname", agPartner.GetNameLang()));
            else
                varListe.Add(new BT_DruckVarWert("Firmenname", ""));
            // The Agentur value is a fixed literal, identical on every print.
            varListe.Add(new BT_DruckVarWert("Agentur", "95801002"));

            // VP
            if (_vp != null)
            {
                // The name is printed even when it is empty, because no emptiness check is made
                // here.
                varListe.Add(new BT_DruckVarWert("NameVP", _vp.NamensString(true)));
                // Street and place are joined with ", " only when both are non-blank. Street S and
                // place P give "S, P", and if either is missing only the other appears.
                string vpAddress = _vp.StrasseMitHausnummer();
                if (!string.IsNullOrWhiteSpace(vpAddress) && !string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
                    vpAddress += ", ";
                vpAddress += _vp.LKZ_PLZMitOrt();
                varListe.Add(new BT_DruckVarWert("AdresseVP", vpAddress));
                if (_vp.Geburtsdatum_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("GebdatVP", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    varListe.Add(new BT_DruckVarWert("GebdatVP", ""));
                if (_vp.Geschlecht != null)
                    varListe.Add(new BT_DruckVarWert("GeschlechtVP", BT_EnumToString.Geschlecht(_vp.Geschlecht)));
                else
                    varListe.Add(new BT_DruckVarWert("GeschlechtVP", ""));
                if (_vp.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Personalnummer))
                    varListe.Add(new BT_DruckVarWert("PNRVP", _vp.Berufstaetigkeit.Personalnummer));
                else
                    varListe.Add(new BT_DruckVarWert("PNRVP", ""));
                if (_vp.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Beruf))
                    varListe.Add(new BT_DruckVarWert("BerufVP", _vp.Berufstaetigkeit.Beruf));
                else
                    varListe.Add(new BT_DruckVarWert("BerufVP", ""));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("NameVP", ""));
                varListe.Add(new BT_DruckVarWert("AdresseVP", ""));
                varListe.Add(new BT_DruckVarWert("GebdatVP", ""));
                varListe.Add(new BT_DruckVarWert("GeschlechtVP", ""));
                varListe.Add(new BT_DruckVarWert("PNRVP", ""));
                varListe.Add(new BT_DruckVarWert("BerufVP", ""));
            }

            // VP2
            if (_mvp != null)
            {
                // The second person gets the same name, address, birth date and gender handling as
                // _vp, but no personnel number or occupation fields.
                varListe.Add(new BT_DruckVarWert("NameVP2", _mvp.NamensString(true)));
                string mvpAddress = _mvp.StrasseMitHausnummer();
                if (!string.IsNullOrWhiteSpace(mvpAddress) && !string.IsNullOrWhiteSpace(_mvp.LKZ_PLZMitOrt()))
                    mvpAddress += ", ";
                mvpAddress += _mvp.LKZ_PLZMitOrt();
                varListe.Add(new BT_DruckVarWert("AdresseVP2", mvpAddress));
                if (_mvp.Geburtsdatum_DateTime != null)
                    varListe.Add(new BT_DruckVarWert("GebdatVP2", _mvp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    varListe.Add(new BT_DruckVarWert("GebdatVP2", ""));
                if (_mvp.Geschlecht != null)
                    varListe.Add(new BT_DruckVarWert("GeschlechtVP2", BT_EnumToString.Geschlecht(_mvp.Geschlecht)));
                else
                    varListe.Add(new BT_DruckVarWert("GeschlechtVP2", ""));
            }
            else
            {
                varListe.Add(new BT_DruckVarWert("NameVP2", ""));
                varListe.Add(new BT_DruckVarWert("AdresseVP2", ""));
                varListe.Add(new BT_DruckVarWert("GebdatVP2", ""));
                varListe.Add(new BT_DruckVarWert("GeschlechtVP2", ""));
            }

            // Vertragsart
            varListe.Add(new BT_DruckVarWert("Tarif", BavProdukt().Bezeichnung));

            // Vertragsbeginn
            varListe.Add(new BT_DruckVarWert("VBeginn", BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

            // Eintrittsalter
            varListe.Add(new BT_DruckVarWert("EAlt", BavElementarProdukt().GetEintrittsalterVP(PartnerListe).GetValueOrDefault().ToString()));

            // Vertragsdauer
            varListe.Add(new BT_DruckVarWert("VDauer", BavElementarProdukt().DauerInJahren().ToString()));

            // Vertragsende
            varListe.Add(new BT_DruckVarWert("VEnde", BavElementarProdukt().Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

            // Endalter
            varListe.Add(new BT_DruckVarWert("EndAlt", BavElementarProdukt().Endalter.ToString()));

            // Beitragszahlungsdauer
            varListe.Add(new BT_DruckVarWert("BZDauer", BavElementarProdukt().GetBeitragszahlungsdauerInJahren().GetValueOrDefault().ToString()));

            // Zahlweise des Beitrags
            varListe.Add(new BT_DruckVarWert("ZW", BT_EnumToString.Zahlweise(BavProdukt().GetZahlweise())));

            // Überschussverwendung vor Leistungsfall
            varListe.Add(new BT_DruckVarWert("UebHV", UeberschussVerwendungVorLeistungAsString(BavProdukt(), BavElementarProdukt(), null)));

            // Überschussverwendung vor Leistungsfall ZVS
            if (UeberschussVerwendungVorLeistungZvsAsString(BavProdukt(), false) != null)
                varListe.Add(new BT_DruckVarWert("UebZVS", UeberschussVerwendungVorLeistungZvsAsString(BavProdukt(), false)));
            else
                varListe.Add(new BT_DruckVarWert("UebZVS", ""));

            // Überschussverwendung nach Leistungsfall
            varListe.Add(new BT_DruckVarWert("UebNR", UeberschussVerwendungNachLeistungAsString(BavElementarProdukt())));

            // Beitragsbemessungsgrenze
            if (beitrAN != null)
                varListe.Add(new BT_DruckVarWert("Btrg", beitrAN.Prozentsatz.ToString() + " %"));
            else
                varListe.Add(new BT_DruckVarWert("Btrg", "") { FormularfeldBleiben = true, FeldBreite = 300 });

            // Rentengarantiezeit
            if (BavElementarProdukt().IstRentengarantiezeitErlaubt())
            {
                // A positive guarantee period prints as the number of years followed by " Jahre",
                // so 5 becomes "5 Jahre". A null or zero period, or a product that does not allow
                // one, prints "keine".
                if (BavElementarProdukt().GetRentengarantiezeitInJahren() != null && BavElementarProdukt().GetRentengarantiezeitInJahren() > 0)
                    varListe.Add(new BT_DruckVarWert("RGZ", (BavElementarProdukt().GetRentengarantiezeitInJahren().GetValueOrDefault()) + " Jahre"));
                else
                    varListe.Add(new BT_DruckVarWert("RGZ", "keine"));
            }
            else
                varListe.Add(new BT_DruckVarWert("RGZ", "keine"));


            // The table is the last group this method adds, after PKA_A005.
            gminfo.VariablenListe = varListe;
            m_variantenListe.Add(gminfo);
        }
    }
}
