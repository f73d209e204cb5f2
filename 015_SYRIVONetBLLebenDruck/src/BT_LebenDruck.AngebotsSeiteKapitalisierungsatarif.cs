/*
 * Builds the print blocks for the offer page of a capital tariff and appends each one, as a
 * BT_DruckInfo with named template variables, to m_variantenListe. The order is fixed: the
 * insured-person block (variant 3001, on a new page), then the term, benefit and contribution
 * block (3002), then a contribution-duration block (3006) only when the tariff ending is 4, and
 * finally the closing block from LiefereBausteinBT010_A4. The method reads the shared fields
 * insuredPerson, _elProdHv and _hvProd. A tariff ending of 5 switches the term from months to
 * years and changes how the guaranteed benefit is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only output is the blocks it adds to
        /// m_variantenListe.
        /// </summary>
        public void angebotsSeiteKapitalisierungsatarif()
        {
            // Each of these three builders holds a rate formatted with "N2" (two decimals, current
            // culture), or the text "<nicht gegeben>" when the rate is null.
            StringBuilder b = new StringBuilder();
                b.Append(Ansammlungszins(false)==null||Ansammlungszins(false)==null? "<nicht gegeben>":
                    Ansammlungszins(false).Value.ToString("N2"));

            StringBuilder d = new StringBuilder();
            d.Append(AnsammlungszinsTeildyn(false) == null || AnsammlungszinsTeildyn(false) == null ? "<nicht gegeben>" :
                    AnsammlungszinsTeildyn(false).Value.ToString("N2"));

            StringBuilder f = new StringBuilder();
            f.Append(RechnungsZins2() == null || RechnungsZins2() == null ? "<nicht gegeben>" :
                    RechnungsZins2().Value.ToString("N2"));


            //Metatext für die Einführung der Kapitalabfindung im Referenzangebot
            BT_DruckInfo druckInfoBs1 = new BT_DruckInfo("BT010A100")
                                            {VariantenNrInReport = 3001, BausteinAufNeuerSeite = true};
            List<BT_DruckVarWert> listeVar1 = new List<BT_DruckVarWert>();
            // The list is attached before it is filled; because it is a reference, every later Add
            // still reaches druckInfoBs1.VariablenListe.
            druckInfoBs1.VariablenListe = listeVar1;
            // Whether or not an insured person exists, the block always gets the four variables
            // BT000A010_Z1 to Z4, filled with empty strings when the person is missing.
            if (insuredPerson != null)
            {
                StringBuilder nameVP = new StringBuilder();
                // The salutation and a trailing space are prepended only when the enum converts to
                // a non-empty text; otherwise Z1 is the name alone.
                if (insuredPerson.Anrede != null && String.IsNullOrEmpty(BT_EnumToString.Anrede(insuredPerson.Anrede)) == false)
                {
                    nameVP.Append(BT_EnumToString.Anrede(insuredPerson.Anrede));
                    nameVP.Append (" ");
                }
                nameVP.Append(insuredPerson.NamensString(true));
                listeVar1.Add(new BT_DruckVarWert("BT000A010_Z1", nameVP.ToString()));
                listeVar1.Add(new BT_DruckVarWert("BT000A010_Z2", insuredPerson.Geburtsdatum_Datum));
                // An unknown gender value and a null gender both give an empty Z3, so Z3 is always
                // present.
                if (insuredPerson.Geschlecht != null)
                {
                    switch (insuredPerson.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            listeVar1.Add(new BT_DruckVarWert("BT000A010_Z3", "männlich"));
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            listeVar1.Add(new BT_DruckVarWert("BT000A010_Z3", "weiblich"));
                            break;
                        default:
                            listeVar1.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                            break;
                    }
                }
                else
                {
                    listeVar1.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                }
                // A missing occupation record gives an empty Z4 instead of a null dereference.
                listeVar1.Add((insuredPerson.Berufstaetigkeit != null)
                                  ? new BT_DruckVarWert("BT000A010_Z4", insuredPerson.Berufstaetigkeit.Beruf)
                                  : new BT_DruckVarWert("BT000A010_Z4", ""));
                    
            }
            else
            {
                listeVar1.Add(new BT_DruckVarWert("BT000A010_Z1", ""));
                listeVar1.Add(new BT_DruckVarWert("BT000A010_Z2", ""));
                listeVar1.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                listeVar1.Add(new BT_DruckVarWert("BT000A010_Z4", ""));
            }
            
            m_variantenListe.Add(druckInfoBs1);

            // Info zur Laufzeit
            int b3LZ = 0;
            // b3LZ has different units per branch: for ending 5 it is whole years (0 if unknown),
            // otherwise total months, e.g. 20 years and 6 months give 20*12+6 = 246.
            if (TarifEndung(_elProdHv, 2) == 5)
            { //bei Abl HV Done -(10.03.14)
                b3LZ = _elProdHv.DauerInJahren() != null ? _elProdHv.DauerInJahren().Value : 0;

            }
            else //bei Leibrenten und Todall / done -(10.03.14)
            {
                b3LZ = (_elProdHv.Dauer.LaufzeitJahre != null
                            ? _elProdHv.Dauer.LaufzeitJahre.Value
                            : 0)*12;
                b3LZ = b3LZ +
                       (_elProdHv.Dauer.LaufzeitMonate != null
                            ? _elProdHv.Dauer.LaufzeitMonate.Value
                            : 0);
            }

            BT_DruckInfo druckInfoBs = new BT_DruckInfo("BT010A101")
                                          {
                VariantenNrInReport = 3002
                                          };
            List<BT_DruckVarWert> listeVar = new List<BT_DruckVarWert>();
            druckInfoBs.VariablenListe = listeVar;
             // oberste Zeile Eintrittsalter: HV
            if (BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) > 0)
            {
                listeVar.Add(new BT_DruckVarWert("BT000A15_Z1",
                                                 BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + " Jahre"));
            }
            else
            {
                listeVar.Add(new BT_DruckVarWert("BT000A15_Z1", ""));
            }
            listeVar.Add(new BT_DruckVarWert("BT002_Z1",
                                                 HVTarifBez(_hvProd)));
            // Begin and end dates are printed as dd.MM.yyyy, or as "<nicht vorhanden>" when
            // missing.
            listeVar.Add(new BT_DruckVarWert("BT000A15_Z3",
                                             (_elProdHv.Beginn_DateTime != null
                                                  ? _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")
                                                  : "<nicht vorhanden>")));
            listeVar.Add(new BT_DruckVarWert("BT000A15_Z4",
                                             (_elProdHv.Ablauf_DateTime != null
                                                  ? _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")
                                                  : "<nicht vorhanden>")));
            // For ending 5 the term is printed in years; a null DauerInJahren concatenates as an
            // empty string and leaves just " Jahre".
            if (TarifEndung(_elProdHv, 2) == 5)
            {
                listeVar.Add(new BT_DruckVarWert("BT000A15_Z5", _elProdHv.DauerInJahren() + " Jahre"));
            }
            else
            {
                listeVar.Add(new BT_DruckVarWert("BT000A15_Z5", b3LZ + " Monate"));
            }
            // Punkt 6: HV   leistungs
            if (TarifEndung(_elProdHv, 2) == 5)
            { //Done -(10.03.14)
                // Here b3LZ is the term in years, passed to GarantierteKapitalabfindung.
                listeVar.Add(
                    new BT_DruckVarWert("BT000A15_Z6", GarantierteKapitalabfindung(_hvProd, b3LZ) + " EUR"));
            }
            else
            { //Done -(10.03.14)
                // Here b3LZ is the term in months, used to look up the guaranteed capital payment
                // for that month; the result is turned into text by KonvertToString with 0 as its
                // second argument.
                listeVar.Add(new BT_DruckVarWert("BT000A15_Z6",
                                                 BT_AllgemeineFunktionen.KonvertToString(SucheBetragDecimalMonatsweise(
                                                     _hvProd, b3LZ,
                                                     BT_EnumLeistungsArtVerlaufEintragBasis.
                                                         GarantierteKapitalzahlung_5, null, null), 0) + " EUR"
                                                     ));

            }

            //Variab Z8
            //WICHTIG: In der Tarifierung können mehrere Beiträge vorhanden sein! Wenn man NUR den FirstOrDefault holt, 
            //muss man die bereits geleisteten Zahlungen rausfiltern! Achten muss man auch auf die Art des Beitrages! oder den bezug zum element u kostenschluessel
            if (_elProdHv.Beitrag.Count > 0){
                // Takes the first contribution whose payment mode equals the requested one and
                // whose type is the total contribution; if none matches, bh is null and Z8 prints
                // "<kein Beitrag>".
                BT_Beitrag bh = _elProdHv.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == _elProdHv.GewuenschteZahlungsweise && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01));

                // The null check is on GewuenschteZahlungsweise, but the printed label comes from
                // GetZahlweise().
                listeVar.Add(_elProdHv.GewuenschteZahlungsweise != null
                                 ? new BT_DruckVarWert("BT000_Z8",
                                                       BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise()))
                                 : new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!"));



                listeVar.Add(bh != null && bh.Betrag != null
                                 ? new BT_DruckVarWert("BT000A15_Z8",
                                                       bh.Betrag.Value.ToString("N2") + " EUR")
                                 : new BT_DruckVarWert("BT000A15_Z8", "<kein Beitrag>")
                    );
              
            }
            else
            {
                //Fehler mal aufheben zum kontrollieren // -(29.05.14)
                listeVar.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
                // With an empty contribution collection, both Z8 variables still get fixed texts,
                // so the template never lacks them.
                listeVar.Add(new BT_DruckVarWert("BT000A15_Z8", "Kein Beitrag?"));

            }

            // Added only after all variables of the block are set; blocks enter m_variantenListe
            // in the order of these Add calls.
            m_variantenListe.Add(druckInfoBs);
            //LEISTUNGSVARIANTEN  im IUM - HVKapital
            if (TarifEndung(_elProdHv, 2) == 4)
            {
                // Only tariffs with ending 4 get this extra block, printed with the spacing
                // NachBeistellung_05.
                BT_DruckInfo druckInfoBs3 = new BT_DruckInfo("BT010A3.1")
                                                {
                    VariantenNrInReport = 3006,
                    Abstand = BT_BausteinAbstand.NachBeistellung_05
                                                };

                // Contribution duration in months: years*12 plus the leftover months, each taken
                // as 0 when missing, e.g. 15 years and 3 months give 183.
                int lzbeitrag = (_elProdHv.GetBeitragszahlungsdauerInJahren() != null
                         ? _elProdHv.GetBeitragszahlungsdauerInJahren().Value
                         : 0) * 12;
                lzbeitrag = lzbeitrag +
                       (_elProdHv.GetBeitragszahlungsdauerLaufzeitMonate() != null
                            ? _elProdHv.GetBeitragszahlungsdauerLaufzeitMonate().Value
                            : 0);
                druckInfoBs3.VariablenListe.Add(
                    new BT_DruckVarWert("BZ_Dauer", lzbeitrag + " Monate"));
                // The contribution end date is the begin date plus lzbeitrag months; with no begin
                // date, "<nicht vorhanden>" is printed.
                druckInfoBs3.VariablenListe.Add(
                       new BT_DruckVarWert("BZ_Bis", _elProdHv.Beginn_DateTime != null
                                                         ? _elProdHv.Beginn_DateTime.Value.AddMonths(lzbeitrag).ToString("dd.MM.yyyy")
                                                         : "<nicht vorhanden>"));
                // Added after the main block, so the 3006 block follows 3002 and comes before the
                // closing block.
                m_variantenListe.Add(druckInfoBs3);
            }

            //ABSCHLUSSTEXT mit Variant BT010A4 ... mit zweiter Variant am LE ende
            LiefereBausteinBT010_A4(_hvProd);
            





        }


    }
}
