/*
 * Fills two print blocks for a BAV analysis report and appends them to m_variantenListe, BAV_A010
 * first and then BAV_A007. SeiteAnalyseInfoArbeitgeber builds a BT_BavAnalyseHelper over Daten and
 * picks a baseline net income. It turns the differences between that baseline and the net income
 * with the new BAV into employee and employer savings, and adds the employer subsidy amounts. It
 * then calls LiefereBausteinBAV_A007, which builds its own helper from the same Daten and prints
 * the person's tax and social insurance parameters. Every value goes in as a named string variable
 * of the block.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Klasse zum Erstellen von Druckvarianten einer BAV-Analyse.
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region "Methoden"

        ///<summary>
        ///Zusatzinfos zur alten Serienanalyse.
        ///</summary>
        private void SeiteAnalyseInfoArbeitgeber()
        {
            // BT_BavAnalyseHelper wird benutzt, Beiträge werden daraus
            // gelesen
            BT_BavAnalyseHelper helper = new BT_BavAnalyseHelper(Daten);
            // The baseline starts as the current net income, and every saving below is measured
            // against it.
            BT_Nettoeinkommen nettoIst = helper.NettoIst;
            BT_Nettoeinkommen nettoNeueBav = helper.NettoNeueBav;
            BT_GewuenschterBavVertrag neueBav = helper.NeueBav;
            // If neueBav is null, or its VorgabeArt is anything other than NeueBavAlsGehaltPlus,
            // the baseline stays NettoIst.
            if (neueBav != null)
            {
                if (neueBav.VorgabeArt == BT_ST_VorgabeAnalyse.NeueBavAlsGehaltPlus)
                {
                    // With salary-plus, the new BAV comes on top of the salary, so the savings are
                    // measured against the net from that raised salary.
                    nettoIst = helper.NettoGehaltPlus;
                }
            }
            BT_Elementarprodukt elProdukt = BavElementarProdukt();
            // This person is passed on to the A007 block, which reads its tax data.
            BT_Person _vp = VP1(elProdukt);

            BT_Sozialversicherung svRV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            BT_Sozialversicherung svAV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos);
            BT_Sozialversicherung svKV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
            BT_Sozialversicherung svPV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Pflege);

            // Baustein-Info fertig stellen (Analyse A010)
            BT_DruckInfo druckinfo = new BT_DruckInfo("BAV_A010")
            {
                VariantenNrInReport = 14,
                BausteinAufNeuerSeite = true
            };

            // The list's first entry is AN_VB0001; the entries that follow are appended to it in
            // order.
            List<BT_DruckVarWert> liste
                = new List<BT_DruckVarWert>
                      {
                          new BT_DruckVarWert(
                              "AN_VB0001", LiefereVariableVb0001())
                      };

            // Amounts use the "N2" format, which follows the current culture: two decimals with
            // group separators, so 1234.5 prints as "1.234,50 EUR" under a German culture.
            liste.Add(new BT_DruckVarWert("Betrag",
                helper.GetBavAnNeuMitGesVwl().ToString("N2") + " EUR"));

            liste.Add(new BT_DruckVarWert("BS0006", LiefereTextVariableBS0006()));

            // The label names the VWL part only when converted VWL is positive; zero or a negative
            // value gives plain "Entgeltumwandlung".
            if (helper.GetVwlUmgewandelt() > 0)
            {
                liste.Add(new BT_DruckVarWert("AN_BS0003",
                    "Entgelt-/VWL-Umwandlung"));
            }
            else
            {
                liste.Add(new BT_DruckVarWert("AN_BS0003",
                    "Entgeltumwandlung"));
            }

            // The wage tax saving is baseline tax minus tax with the new BAV, for example 500.00 −
            // 420.00 = 80.00. If the BAV raises tax, the value is negative and prints with a minus
            // sign.
            decimal sparlst = nettoIst.GesamteSteuer() - nettoNeueBav.GesamteSteuer();
            liste.Add(new BT_DruckVarWert("SparLstAN",
                (sparlst).ToString("N2") + " EUR"));
            // No employer wage tax saving is computed, so this variable prints empty.
            liste.Add(new BT_DruckVarWert("SparLstAG", ""));

            // The employee's social insurance saving is computed the same way, from the employee
            // shares.
            decimal sparSozAN =
                nettoIst.SozialVersicherungAN() - nettoNeueBav.SozialVersicherungAN();
            liste.Add(new BT_DruckVarWert("SparSozAN",
                (sparSozAN).ToString("N2") + " EUR"));
            // The employer's share is taken separately, from the employer-side contributions.
            decimal sparSozAG =
                nettoIst.SozialVersicherungAG() - nettoNeueBav.SozialVersicherungAG();
            liste.Add(new BT_DruckVarWert("SparSozAG",
                (sparSozAG).ToString("N2") + " EUR"));

            // Gesamt-Ersparnis
            decimal sparGesAN = sparlst + sparSozAN;
            // The employee's total is tax plus social insurance saving, for example 80.00 + 60.00
            // = 140.00.
            liste.Add(new BT_DruckVarWert("SparGesAN",
                (sparGesAN).ToString("N2") + " EUR"));
            // The employer total is the social insurance saving alone, in line with the empty
            // SparLstAG.
            liste.Add(new BT_DruckVarWert("SparGesAG",
                (sparSozAG).ToString("N2") + " EUR"));

            // Die Zahlen von der Page vier
            decimal zuschussF = helper.GetBavAgNeuFest();
            liste.Add(new BT_DruckVarWert("AGZuschussFest",
                zuschussF.ToString("N2") + " EUR"));
            // If there is no new BAV contract, the percentage falls back to 0 and prints as "0 %".
            // "N0" shows no decimals.
            decimal zuschProz = neueBav?.GetAGBeitragProzent() ?? 0;
            liste.Add(new BT_DruckVarWert("Proz", zuschProz.ToString("N0") + " %"));
            decimal zuschusProzEur = helper.GetBavAgNeuProzentInEur();
            liste.Add(new BT_DruckVarWert("AGZuschussProz",
                (zuschusProzEur).ToString("N2") + " EUR"));
            decimal vwlZuschuss = helper.GetBavAgMehrbeitrag();
            liste.Add(new BT_DruckVarWert("AVWLZuschuss",
                (vwlZuschuss).ToString("N2") + " EUR"));
            decimal zuschussSV = helper.GetBavAgNeuSvSpar();
            liste.Add(new BT_DruckVarWert("AGZuschussSV",
                (zuschussSV).ToString("N2") + " EUR"));
            decimal sparAG = helper.GetBavErsparnisAgVorUnternehmenssteuer();
            liste.Add(new BT_DruckVarWert("SparAG",
                (sparAG).ToString("N2") + " EUR"));
            // The list is attached only after all variables are added, and the finished block is
            // then appended to the shared variant list.
            druckinfo.VariablenListe = liste;

            m_variantenListe.Add(druckinfo);

            // Analyse A007, aus A010 rausgezogen
            LiefereBausteinBAV_A007(BavElementarProdukt(), _vp);
        }

        /// <summary>
        /// einen Baustein <see cref="BT_DruckInfo"/> für die derzeitige Lohnsteuer
        /// hinzufügen, ausfüllen und Angaben aus der Person lesen. A007 von A010 abgespalten
        /// </summary>
        /// <param name="_elProdukt"> Produkt, von welchem die Person kommt </param>
        /// <param name="_vp"> Person, für welche eingerichtet werden soll </param>
        public void LiefereBausteinBAV_A007(BT_Elementarprodukt _elProdukt, BT_Person _vp)
        {
            // Helper wird wieder benutzt
            BT_Geschaeftsvorgang clonedDaten = Daten;
            // The helper is rebuilt from Daten, so this block sees the same figures even when
            // called on its own.
            BT_BavAnalyseHelper helper = new BT_BavAnalyseHelper(clonedDaten);
            BT_Nettoeinkommen nettoIst = helper.NettoIst;
            BT_GewuenschterBavVertrag neueBav = helper.NeueBav;
            // The baseline is chosen by the same rule as in A010, so the contribution rates come
            // from the same income case.
            if (neueBav != null)
            {
                if (neueBav.VorgabeArt == BT_ST_VorgabeAnalyse.NeueBavAlsGehaltPlus)
                    nettoIst = helper.NettoGehaltPlus;
            }

            // _vp1 is taken from the product and supplies only the federal state of work; the tax
            // values come from the _vp parameter.
            BT_Person _vp1 = VP1(_elProdukt);

            BT_Sozialversicherung svRV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            BT_Sozialversicherung svAV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos);
            BT_Sozialversicherung svKV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
            BT_Sozialversicherung svPV = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Pflege);

            // Steuerdaten einer Person
            BT_Einkommenssteuer es = _vp.Einkommenssteuer;

            // jetzt in A007 BT_DruckInfo erstellen und ausfüllen
            BT_DruckInfo di = new BT_DruckInfo("BAV_A007")
            {
                VariantenNrInReport = 8,
                Abstand = BT_BausteinAbstand.Gering,
                ElmevexName = "BT_BavAnalyse.elmevex"
            };

            // Every variable is always added, with an empty string when its value is missing, so
            // the block always carries the same set of names.
            List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();
            // If the tax year is null, "Jahr" prints empty.
            liste.Add(es.SteuerJahr != null
                ? new BT_DruckVarWert("Jahr", es.SteuerJahr.Value.ToString())
                : new BT_DruckVarWert("Jahr", "")
            );
            liste.Add(new BT_DruckVarWert("StKlasse", _vp.GetSteuerklasse().ToString()));
            liste.Add(new BT_DruckVarWert("AnzKinder", _vp.GetAnzahlKinderfreibetag().ToString()));
            // Any result other than true, including false, prints "Nein".
            if (_vp.IstKiSt() == true)
            {
                liste.Add(new BT_DruckVarWert("KistJN", "Ja"));
            }
            else
            {
                liste.Add(new BT_DruckVarWert("KistJN", "Nein"));
            }
            // A missing insurance entry, or one without an employee rate, leaves the percentage
            // empty.
            liste.Add(svKV != null && svKV.ANBeitragssatz.HasValue
                ? new BT_DruckVarWert("ProzKV",
                    svKV.ANBeitragssatz.Value.ToString("N2") + " %")
                : new BT_DruckVarWert("ProzKV", "")
            );

            // Care insurance uses three decimals ("N3"), so a rate of 1.7 prints as "1,700 %"
            // under a German culture, while the other rates use two.
            liste.Add(svPV != null && svPV.ANBeitragssatz.HasValue
                ? new BT_DruckVarWert("ProzPV",
                    svPV.ANBeitragssatz.Value.ToString("N3") + " %")
                : new BT_DruckVarWert("ProzPV", "")
            );
            liste.Add(svRV != null && svRV.ANBeitragssatz.HasValue
                ? new BT_DruckVarWert("ProzRV",
                    svRV.ANBeitragssatz.Value.ToString("N2") + " %")
                : new BT_DruckVarWert("ProzRV", "")
            );
            liste.Add(svAV != null && svAV.ANBeitragssatz.HasValue
                ? new BT_DruckVarWert("ProzAV",
                    svAV.ANBeitragssatz.Value.ToString("N2") + " %")
                : new BT_DruckVarWert("ProzAV", "")
            );

            // If no federal state of work is set, the field prints empty and no name conversion is
            // tried.
            if (_vp1.GetBundeslandArbeit() != null)
            {
                liste.Add(new BT_DruckVarWert("Bundesland",
                    BT_EnumToString.Bundesland(_vp1.GetBundeslandArbeit())));
            }
            else
            {
                liste.Add(new BT_DruckVarWert("Bundesland", ""));
            }

            // hier kommt das Datum hin, welches sich in der BT_Steuergroessen-Datei befindet
            liste.Add(new BT_DruckVarWert("Stand",
                BT_Steuergroessen.Stand.ToString("dd.MM.yyyy")));

            di.VariablenListe = liste;

            // This block is appended after whatever the caller added before it, so when called
            // from SeiteAnalyseInfoArbeitgeber it follows BAV_A010.
            m_variantenListe.Add(di);

        }

        #endregion
    }
}
