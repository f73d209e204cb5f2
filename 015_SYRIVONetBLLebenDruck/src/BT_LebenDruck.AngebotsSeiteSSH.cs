/*
 * Assembles the print content for one page of a main life contract. It adds fixed text blocks for
 * the applicant, the insured person, the product and the general remarks. It then fills one
 * variant block with named print values, such as product name, entry age, start, sums, term,
 * premiums and payment mode, and adds it to m_variantenListe. After that come the blocks for
 * riders and this page's own supplement and fund blocks. The order of the Add and Anhaengen calls
 * is the order of the blocks, and the AmVariantenEnde flag is passed by reference through the
 * rider helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {     
       // Member für Varianten-Implementierung
        


        // --------------------------------------------------------------------------------------
        // Kapitel 4.3.1 - 304 Angebot LV oder BU, Streitkräfte Sicherheit, HV ohne vorvertragl.
        // --------------------------------------------------------------------------------------
        public void angebotsSeiteSSH()
        {
            // 1. Anhängungen einmaliger Bausteine und Varianten
            // -------------------------------------------------------------------------
            if (_hvProd.BAV != null) // BAV-Kasse
            {
                // Inside the BAV branch, the applicant block is built from the policyholder for a
                // support fund and from the insured person's employer otherwise; the two boolean
                // flags differ between the three calls.
                if (_hvProd.IstUnterstuetzungskasse())
                {
                    AnhaengenBausteinBT000_A006(VersicherungsNehmer,
                        false, false); // VN ist BAV-Kasse
                }
                else
                {
                    // VN ist die BAV-Firma (= VN-Arbeitgeber-Link)
                    var arbeitgeber =
                        TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault<BT_Partner>();
                    // Only the first employer returned is used, and when the sequence is empty
                    // FirstOrDefault yields null, which is passed on unchanged.
                    AnhaengenBausteinBT000_A006(arbeitgeber, false, true); // VN ist BAV-Arbeitgeber
                }
            }
            else // normaler Antrag
            {
                AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false); // VN ist alleine Antragsteller
            }
            // -----------------
            // VP
            if (insuredPerson != null)
            {
                // The insured-person block and the product block below are each added only when an
                // insured person is set.
                AnhaengenBausteinBT000_A010(insuredPerson, "Versicherte Person");
            }
            // -----------------
            // Produkt
            if (insuredPerson != null)
            {
                // The product block also takes the insured person, so it is skipped as well when
                // there is none.
                AnhaengenBaustein_ABu2(_hvProd, insuredPerson);
            }
            // -----------------
            // Allgemeine Vorbemerkungen
            AnhaengenBausteinBT000_A007("", false, false, false);
            
            // -----------------
            // 2. IF-Bedingungen
            // -----------------
            var variante = _elProdHv.UeberschussverwendungVorLeistung ==
                           BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                ? new BT_DruckInfo("304_A3.2") { VariantenNrInReport = 17011 }
            : new BT_DruckInfo("304_A3.1") { VariantenNrInReport = 17010 };
            // Each BT_DruckVarWert pairs a variable name with its text for the variant chosen
            // above. The variant is 304_A3.2 (report number 17011) when surplus use is
            // Beitragsverrechnung_08 and 304_A3.1 (17010) otherwise. The entry age gets two spaces
            // before "Jahre", and a missing start date prints a placeholder.
            var variablenListe = new List<BT_DruckVarWert>
            {   
                // Produktname
               new BT_DruckVarWert("BT304_Z1", HVTarifBez(_hvProd)),
               // Eintrittsalter
               new BT_DruckVarWert("Eintrittsalter",
               BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + "  Jahre"
               ),
               new BT_DruckVarWert("VBeginn", (_elProdHv.Beginn_DateTime == null ? "<nicht vorhanden>" : _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")))                     
            };

            // Zeile 04: Abhängig von Fristung anzeigen "lebenslänglich" oder "bis" Endalter bei Fristung
            variablenListe.Add(new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_hvProd)));

            // Zeile 05: Versicherungsumme lt. Antrag
            variablenListe.Add(new BT_DruckVarWert("VSumme",
               _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).ToString("N0") + " EUR"));
            
            // Versicherungssumme im Todesfall
            variablenListe.Add(new BT_DruckVarWert("TodLeist", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N0") + " EUR"));

            // Zeile 06: Vertragsablauf
            // Zeile 08: Endalter, ggf.
            if (_elProdHv.Ablauf_DateTime == null)
            {
                // BT304_Z5 is still added, as an empty string, so that the variable exists whether
                // or not an expiry date is set.
                variablenListe.Add(new BT_DruckVarWert("BT304_Z5", ""));
            }
            else
            {
                // An expiry of 31.12.2045 with end age 67 gives "bis 31.12.2045/" and "Endalter
                // 67" on the next line.
                variablenListe.Add(new BT_DruckVarWert("BT304_Z5",
                   "bis " + _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") +
                   "/\nEndalter " + _elProdHv.Endalter));
            }

            // Netto-Jahresbeitrag
            if (UeberschussVerwendungVorLeistung(_elProdHv) == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
            {
                // The Netto line is added only in the premium-offset case. It looks for the first
                // premium whose payment mode equals the product's and whose type is the net
                // premium to be paid. This check calls UeberschussVerwendungVorLeistung rather
                // than reading the property used for the variant choice.
                var jahresbeitrag = _elProdHv.Beitrag.FirstOrDefault(beitr =>
                                                                         beitr.Zahlungsweise ==
                                                                         _hvProd.GetZahlweise() &&
                                                                         beitr.ArtID ==
                                                                         BT_EnumBeitragBasis.
                                                                             Nettobeitrag_ZuZahlender_02
                                                                     );
                // A missing entry and a missing amount both print "<kein Beitrag>". N2 follows the
                // current culture, so under German culture 1234.5 gives "1.234,50 EUR".
                if (jahresbeitrag != null && jahresbeitrag.Betrag.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("Netto", jahresbeitrag.Betrag.Value.ToString("N2") + " EUR"));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Netto", "<kein Beitrag>"));
                }
            }

            // BT304_Z3 is added whatever the surplus use or premium state is.
            variablenListe.Add(new BT_DruckVarWert("BT304_Z3", LiefereTextVariableBT304_Z3(insuredPerson)));

            // Zeile 15: Beitragszahlungsdauer            
            if (_hvProd.Beitrag.Count > 0) // Hauptbeitrag
            {
                // Only the first premium entry of the product supplies the payment term.
                var fristung = _hvProd.Beitrag[0];

                // Alles außer Einzahlung...
                if (_elProdHv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einzahlung_04)
                {
                    // Every payment mode other than Einzahlung_04 gets the label and end date, and
                    // that includes a null mode.
                    variablenListe.Add(new BT_DruckVarWert("BT304_Z4a", "Beitragszahlungsdauer"));
                    // The payment end date is the start date plus the first premium's term in
                    // years, then in months. For example, a start of 01.03.2020 with 10 years and
                    // 6 months gives 01.09.2030. Missing parts count as 0. The end age is the
                    // insured person's age on that same date. Without a start date a placeholder
                    // is written, and the end age is left out when no insured person is set.
                    variablenListe.Add(new BT_DruckVarWert("BT304_Z4b", _elProdHv.Beginn_DateTime == null ? "<nicht vorhanden>" :
                        "bis " + (_elProdHv.Beginn_DateTime.Value.AddYears(fristung.Dauer.LaufzeitJahre.HasValue ? fristung.Dauer.LaufzeitJahre.GetValueOrDefault() : 0)
                    .AddMonths(fristung.Dauer.LaufzeitMonate.HasValue ? fristung.Dauer.LaufzeitMonate.GetValueOrDefault() : 0)).ToString("dd.MM.yyyy") +
                    (insuredPerson == null ? "" : "/\nEndalter " + insuredPerson.Lebensalter(_elProdHv.Beginn_DateTime.Value.AddYears(fristung.Dauer.LaufzeitJahre.HasValue ? fristung.Dauer.LaufzeitJahre.GetValueOrDefault() : 0)
                    .AddMonths(fristung.Dauer.LaufzeitMonate.HasValue ? fristung.Dauer.LaufzeitMonate.GetValueOrDefault() : 0)))));
                }
                else
                {
                    // For a single payment both variables are set empty rather than left out.
                    variablenListe.Add(new BT_DruckVarWert("BT304_Z4a", ""));
                    variablenListe.Add(new BT_DruckVarWert("BT304_Z4b", ""));
                }
                
                // Zeile 16: Zahlungsweise
                variablenListe.Add(_elProdHv.GewuenschteZahlungsweise == null ? new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!") : new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GewuenschteZahlungsweise)));


                // The total premium is looked up by the product's payment mode, while BT000_Z8
                // above prints the requested mode from _elProdHv; these are separate sources.
                var _zahlw = _hvProd.GetZahlweise();
                var beitrag = _elProdHv.Beitrag.FirstOrDefault(beitr =>
                                                                         beitr.Zahlungsweise == _zahlw &&
                                                                         beitr.ArtID ==
                                                                         BT_EnumBeitragBasis.
                                                                             GesamtbeitragGemaessInkl_01
                                                                     );
                // As with Netto, a missing entry or amount prints a placeholder instead of a
                // value.
                if (beitrag != null && beitrag.Betrag.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("Beitrag", beitrag.Betrag.Value.ToString("N2") + " EUR"));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Beitrag", "<kein Beitrag>"));
                }
            }
            else
            {
                // Without any premium on the product, all four premium-related variables still get
                // fallback texts.
                variablenListe.Add(new BT_DruckVarWert("BT304_Z4a", ""));
                variablenListe.Add(new BT_DruckVarWert("BT304_Z4b", ""));
                variablenListe.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
                variablenListe.Add(new BT_DruckVarWert("Beitrag", "Kein Beitrag?"));
            }
            // The list is attached only after all entries are added, and the variant then follows
            // every block appended before it.
            variante.VariablenListe = variablenListe;            
            m_variantenListe.Add(variante);

            #region Anhängungen von Leben BTAlBaBasis, auf die VARIANTENLOGIK angepasst

            // These three blocks come right after the main variant.
            AnhaengenBausteinBT000_A18(_elProdHv, insuredPerson, false, false);
            AnhaengenBausteinBT000_A16(_hvProd, insuredPerson);
            AnhaengenBausteinBT000_A17(_hvProd);

            // The flag starts false and is set true by the rider header below; each helper
            // receives it by reference and can read or change it.
            bool AmVariantenEnde = false; // Achtung: Logik #5, Bausteinerschlußtermine etc.

            // Individuelle Zusatzversicherungen
            if (_hvProd.GetZusatzVersicherungen().Count > 0)
            {
                // The rider header (report number 4999, three-line spacing) is added only when the
                // product has at least one rider, and it opens and joins a group.
                variante = new BT_DruckInfo("A.ZVS0.1") {VariantenNrInReport = 4999, Abstand=BT_BausteinAbstand.DreiZeilen, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true};
                m_variantenListe.Add(variante);
                AmVariantenEnde = true;
            }

            AnhaengenBaustein_ABu3(_hvProd, insuredPerson, ref AmVariantenEnde, false);
            AnhaengenBaustein_ASh2(_hvProd, insuredPerson, ref AmVariantenEnde);
            AnhaengenBaustein_AShr2(_hvProd, insuredPerson, ref AmVariantenEnde);
            AnhaengenBausteinBT000AKV2(ref AmVariantenEnde, _hvProd, insuredPerson);

            // GetUnfallZusatzProdukt is called twice, once for the check and once for the
            // argument, and the accident block is added only when it is non-null.
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                AnhaengenBausteinBT000AU2(TAA.GetUnfallZusatzProdukt(), ref AmVariantenEnde, insuredPerson);
            }

            // This block takes both the main product and _todProd.
            AnhaengenBausteinBT000_A29(_hvProd, _todProd);

            #endregion
            #region Unserer Bausteine

            // Ergänzende Infos zu ASh0, wie durch die BT_Gruppenklammern gefordert
            var ergaenzendeInfos = new BT_DruckInfoErweitert("304_A101") { VariantenNrInReport = 17020, Abstand = BT_BausteinAbstand.DreiZeilen, ZusatzInfo = BT_BausteinZusatzInfo.Loeschbaustein };
            // The name variablenListe is reused for a new list, so the list already attached to
            // the first variant stays as it was.
            variablenListe =
                new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                };
            // PlusText is evaluated a second time here. When it is empty or whitespace,
            // AddDeleteZeile(1, 1) is recorded on this block, which is typed as Loeschbaustein.
            if (String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
            {
                ergaenzendeInfos.AddDeleteZeile(1, 1);
            }
            // The block opens a group and attaches to it, like the rider header.
            ergaenzendeInfos.ErsterBausteinInGruppe = true;
            ergaenzendeInfos.AnGruppeAnhaengen = true;
            ergaenzendeInfos.VariablenListe = variablenListe;
            m_variantenListe.Add(ergaenzendeInfos);

            // Darstellung der Fondsanlage
            AnhaengenBausteinBT304_A4(_hvProd, true);
            // A14 and AKV3 follow the fund block and are the last blocks this method appends.
            AnhaengenBausteinBT000_A14(_hvProd, false);
            AnhaengenBausteinBT000AKV3();
    #endregion
        }


    }
}
