/*
 * Fills m_variantenListe with the print blocks of a table of contents for the VVG information, in
 * the order they will print. inhaltsVerzeichnisVVGBelegen serves life products. After the logos it
 * adds a heading block and an "Allgemeine Vertragsdaten" line. It then adds one InhaltsV2 line for
 * each section that the tariff tests allow, an InhaltsV3 block, one InhaltsV4 row per print
 * document from Daten, and an optional extra row. inhaltsVerzeichnisVVG_KVUnfall_Belegen does the
 * same for health and accident products with InhaltsV5 and InhaltsV6 blocks. Both only append to
 * the shared list, so anything already in it stays in front.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// Each section line reuses variant 2 with two-line paragraph spacing and one Text
        /// variable. The order of the guarded blocks below is the order of the entries in the
        /// printed contents.
        /// </summary>
        public void inhaltsVerzeichnisVVGBelegen()
        {
            BT_Elementarprodukt ELprodhv = _elProdHv;
            // modus1 and modus2 are read once here and are used only in the "Garantierte
            // Todesfallleistungen" test. Either may be null, and a null compares unequal to 2, 6
            // and 23.
            int? modus2 = TarifEndung(ELprodhv, 2);
            int? modus1 = TarifEndung(ELprodhv, 1);
            // Logos are appended first so they come before every table-of-contents block.
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);
            // Variant 1 carries the ElmevexName for the whole run of InhaltsV blocks; the later blocks
            // set no ElmevexName of their own.
            BT_DruckInfo info = new BT_DruckInfo("InhaltsV1");
            info.VariantenNrInReport = 1;
            info.ElmevexName = "BT_Leben_VVG.elmevex";
            m_variantenListe.Add(info);
            info = new BT_DruckInfo("InhaltsV2");
            info.VariantenNrInReport = 2;
            info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
            List<BT_DruckVarWert> vars = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", "Allgemeine Vertragsdaten") };
            info.VariablenListe = vars;
            m_variantenListe.Add(info);

            // Since && binds tighter than ||, the test is one of three cases. The first is a
            // conventional non-annuity (or Comfort annuity) tariff with ending 8 and a Tarifstufe
            // set other than 100. The second is a care tariff in a T tariff product. The third is
            // modus1 2 or 6, or modus2 23, together with a conventional non-annuity tariff.
            // Example: a conventional non-annuity tariff with modus1 6 gets the line whatever its
            // Tarifstufe.
            if ((((ELprodhv.IstKonventionell() && !ELprodhv.IstRententarif()) || (ELprodhv.IstKonventionell() && ELprodhv.IstComfortRente())) && TarifEndung(ELprodhv, 1) == 8 &&
                                                                  ELprodhv.Tarifstufe != null && ELprodhv.Tarifstufe != 100) ||
                (ELprodhv.IstPflegeTarif() && _hvProd.IstTTarif()) || (modus1 == 2 || modus2 == 23 || modus1 == 6) &&
                (ELprodhv.IstKonventionell() && !ELprodhv.IstRententarif()))
            {
                info = new BT_DruckInfo("InhaltsV2");
                info.VariantenNrInReport = 2;
                info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
                vars = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", "Garantierte Todesfallleistungen") };
                info.VariablenListe = vars;
                m_variantenListe.Add(info);
            }
            // Each of the next sections has its own predicate. Effektivkosten is judged on the
            // whole product _hvProd, not on the main tariff.
            if (IstGarantiewerteSeiteErlaubt(ELprodhv))
            {
                info = new BT_DruckInfo("InhaltsV2");
                info.VariantenNrInReport = 2;
                info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
                vars = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", "Garantiewerte") };
                info.VariablenListe = vars;
                m_variantenListe.Add(info);
            }
            if (IstModellrechnungSeiteErlaubt(ELprodhv))
            {
                info = new BT_DruckInfo("InhaltsV2");
                info.VariantenNrInReport = 2;
                info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
                vars = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", "Modellrechnung nach § 154 VVG") };
                info.VariablenListe = vars;
                m_variantenListe.Add(info);
            }
            if (IstEffektivkostenSeiteErlaubt(_hvProd))
            {
                info = new BT_DruckInfo("InhaltsV2");
                info.VariantenNrInReport = 2;
                info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
                vars = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", "Effektivkosten") };
                info.VariablenListe = vars;
                m_variantenListe.Add(info);
            }
            if (IstInfoZurPflegeoptionSeiteErlaubt(ELprodhv))
            {
                info = new BT_DruckInfo("InhaltsV2");
                info.VariantenNrInReport = 2;
                info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
                // bAV products get the Rentenerhöhungsoption heading in this slot instead of the
                // Pflegeoption heading. The text goes into the block's own VariablenListe rather
                // than a new list.
                if (_hvProd.IstBav())
                    info.VariablenListe.Add(new BT_DruckVarWert("Text", "Informationen zur Rentenerhöhungsoption bei geringerer Lebenserwartung"));
                else
                info.VariablenListe.Add(new BT_DruckVarWert("Text", "Informationen zur Pflegeoption"));
                m_variantenListe.Add(info);
            }

            // Double-invest immediate annuities are excluded even when they pass the
            // investment-oriented annuity test.
            if (ELprodhv.IstInvestmentorientierteRente_R() && !ELprodhv.IstDoppelInvestSofortRente())
            {
                info = new BT_DruckInfo("InhaltsV2");
                info.VariantenNrInReport = 2;
                info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
                vars = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", "Zusatzinformation investmentorientierte Rentenphase") };
                info.VariablenListe = vars;
                m_variantenListe.Add(info);
            }

            // InhaltsV3 carries no variables and separates the section lines from the document
            // rows that follow.
            info = new BT_DruckInfo("InhaltsV3");
            info.VariantenNrInReport = 3;
            info.Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz;
            m_variantenListe.Add(info);
            // A null list adds no document entries. MELTENEX2 is always filled empty, which leaves the
            // middle column blank.
            BT_List<BT_Druckstueck> ls = Daten.GetDruckstuecke();
            if (ls != null)
            {
                foreach (BT_Druckstueck dr in ls)
                {
                    vars = new List<BT_DruckVarWert>
                               {
                                   new BT_DruckVarWert("MELTENEXTxt", dr.DruckstueckNummer),
                                   new BT_DruckVarWert("MELTENEX2", ""),
                                   new BT_DruckVarWert("MELTENEX3", dr.LangBezeichnung)
                               };
                    info = new BT_DruckInfo("InhaltsV4", vars)
                               {
                                   Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz,
                                   VariantenNrInReport = 4
                               };
                    m_variantenListe.Add(info);
                }
            }
            // Only the first ArbeitskraftAbsicherung element product that is not a Dread Disease
            // form is considered. Later matches are ignored.
            BT_ArbeitskraftAbsicherung hvProdArk_Trixi = _hvProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(p => p.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD).FirstOrDefault();
            // Only a TrixiJN value of true adds this extra document row. Its second and third
            // columns stay empty.
            if (hvProdArk_Trixi != null && hvProdArk_Trixi.TrixiJN == true)
            {
                vars = new List<BT_DruckVarWert>
                               {
                                   new BT_DruckVarWert("MELTENEXTxt", "Morvelt - IV®"),
                                   new BT_DruckVarWert("MELTENEX2", ""),
                                   new BT_DruckVarWert("MELTENEX3", "")
                               };
                info = new BT_DruckInfo("InhaltsV4", vars)
                               {
                                   Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz,
                                   VariantenNrInReport = 4
                               };
                m_variantenListe.Add(info);
            }
        }


        /// <summary>
        /// Belegt das Inhaltsverzeichnis für die VVG-Informationen in Summenversicherungen.
        /// </summary>
        public void inhaltsVerzeichnisVVG_KVUnfall_Belegen()
        {
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);
            // One InhaltsV5 block heads the list. Its ZVS variable names the line of business and
            // stays empty for any Sparte other than health or accident.
            BT_DruckInfoErweitert info = new BT_DruckInfoErweitert("InhaltsV5");
            info.VariantenNrInReport = 5;
            info.ElmevexName = "BT_Leben_VVG.elmevex";
            info.ZusatzInfo = BT_BausteinZusatzInfo.eSteuerVTTexteingefuegt;
            // Only the product of the first document request decides which Sparte text is used.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt prod = TAA.GetProdukt(Daten.Dokumentanforderung[0].ProduktID);
            string zvs = "";
            if (prod.Sparte == BT_ST_Sparte.Krankenversicherung_020)
                zvs += "Krankenzusatzversicherung(en)";
            else if (prod.Sparte == BT_ST_Sparte.Unfall_030)
            {
                // If any life product in TAA has a Biene Maja main insurance, the accident label
                // becomes the Biene Maja name. Products without a main insurance are skipped by
                // the null check.
                if (TAA.GetLebenProdukte().Where(_p =>
                    _p.GetHauptVersicherung() != null &&
                    _p.GetHauptVersicherung().IstBieneMaja()).Count() > 0)
                    zvs += "Biene Maja UnfallSchutz Kompakt";
                else
                    zvs += "Unfallversicherung";
                // Only the accident branch asks the block to drop lines, with arguments 2 and 3.
                // The health branch leaves the block whole.
                info.AddDeleteZeile(2, 3);
            }
            info.VariablenListe.Add(new BT_DruckVarWert("ZVS", zvs));
            m_variantenListe.Add(info);
            // Document rows are appended after InhaltsV5 in the order GetDruckstuecke returns
            // them.
            BT_List<BT_Druckstueck> ls = Daten.GetDruckstuecke();
            if (ls != null)
            {
                foreach (BT_Druckstueck dr in ls)
                {
                    List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>
                               {
                                   new BT_DruckVarWert("MELTENEXTxtZ", dr.DruckstueckNummer),
                                   new BT_DruckVarWert("MELTENEX2Z", ""),
                                   new BT_DruckVarWert("MELTENEX3Z", dr.LangBezeichnung)
                               };

                    // Uses the Z variable names of InhaltsV6 with VariantenNrInReport 6.
                    info = new BT_DruckInfoErweitert("InhaltsV6", vars)
                               {
                                   Abstand = BT_BausteinAbstand.eZweiZeilenNeuerAbsatz,
                                   VariantenNrInReport = 6
                               };
                    m_variantenListe.Add(info);
                }
            }
        }
    }
}
