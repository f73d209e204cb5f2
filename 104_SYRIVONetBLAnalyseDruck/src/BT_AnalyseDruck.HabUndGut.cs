/*
 * Builds the property-protection chapter of the analysis printout by appending print variants and
 * their table-of-contents entries to m_variantenListe and m_inhaltsverzeichnis, lists the class
 * shares across report sections. The chapter number follows the last existing contents entry, so
 * earlier chapters must already be listed. A chapter banner comes first. Each distinct risk line
 * among the recommendations then gets a numbered heading, a block per current contract or one
 * block without a contract, and its traffic-light blocks. With no recommendations, a single
 * no-info variant follows the banner instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {

        #region Hab und Gut

        /// <summary>
        /// Every variant appended here is added together with its contents entry, keeping both
        /// lists in step; hidden entries (EintragAnzeigen false) carry only the chapter number.
        /// </summary>
        private void btAnalyseHabUndGut()
        {
            // Last() throws if the contents list is empty; for example, a last entry with Nummer1
            // 4 gives chapter 5, printed as "5." in the banner.
            int ivNr1 = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Counts risk-line subsections within the chapter; it is raised once per printed risk
            // line, so the first is 5.1 and the next 5.2.
            int ivNr2 = 0;
            BT_DruckInfoErweitert varianteBanner = new BT_DruckInfoErweitert("Banner")
                                                {
                                                    VariantenNrInReport = 20,
                                                    BausteinAufNeuerSeite = true,
                                                    VariablenListe = new List<BT_DruckVarWert>
                                                                        {
                                                                             new BT_DruckVarWert("Nummer", ivNr1 + "."),
                                                                             new BT_DruckVarWert("Text", "Schutz für Hab und Gut"),
                                                                        },
                                                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                                        {
                                                                            Nummer1 = ivNr1,
                                                                            Inhalt = "Schutz für Hab und Gut",
                                                                            EintragAnzeigen = true
                                                                        }
                                                };
            m_inhaltsverzeichnis.Add(varianteBanner.Inhaltsverzeichnis);
            m_variantenListe.Add(varianteBanner);
            List<BT_Handlungsempfehlung> eHabUndGut = ErmittleBedarfHabUndGut();
            List<BT_DruckVarWert> variablen;
            if (eHabUndGut.Count > 0)
            {
                // Holds recommendations whose risk line has already been printed, so a later
                // recommendation grouped with one of them is skipped instead of producing a second
                // subsection.
                List<BT_Handlungsempfehlung> bereitsAnalysiert = new List<BT_Handlungsempfehlung>();
                foreach (var empf in eHabUndGut)
                {
                    // Recommendations without a risk line are passed over entirely and produce no
                    // output.
                    if (empf.RisikoSparte != null && !BT_AnalyseTools.GleichartigeStatusampeln(bereitsAnalysiert, empf.RisikoSparte.Value).Any())
                    {
                        StringBuilder inhalt = new StringBuilder();
                        // Supplies the visible contents heading; a risk line not listed in the
                        // switch leaves the text empty while the subsection is still printed and
                        // numbered.
                        switch (empf.RisikoSparte.Value)
                        {
                            case BT_ST_RisikoSparte.Hausrat:
                                inhalt.Append("Hausratversicherung");
                                break;
                            case BT_ST_RisikoSparte.HaushaltGlas:
                                inhalt.Append("Haushalt-Glasversicherung");
                                break;
                            case BT_ST_RisikoSparte.Wohngebaeude:
                                inhalt.Append("Wohngebäudeversicherung");
                                break;
                            case BT_ST_RisikoSparte.GebaeudeGlas:
                                inhalt.Append("Gebäudeglas-Versicherung");
                                break;
                            case BT_ST_RisikoSparte.RohbauFeuerschutz:
                                inhalt.Append("Feuerversicherung für Rohbauten");
                                break;
                            case BT_ST_RisikoSparte.Bauleistung:
                                inhalt.Append("Bauleistungs-Versicherung");
                                break;
                            case BT_ST_RisikoSparte.SchmuckPelz:
                                inhalt.Append("Schmuck- und Pelzsachen-Versicherung");
                                break;
                            case BT_ST_RisikoSparte.Reisegepaeck:
                                inhalt.Append("Reisegepäck-Versicherung");
                                break;
                            case BT_ST_RisikoSparte.Musikinstrumente:
                                inhalt.Append("Musikinstrumenten-Versicherung");
                                break;
                            case BT_ST_RisikoSparte.PferdeTransport:
                                inhalt.Append("Pferde-Transportversicherung");
                                break;
                            case BT_ST_RisikoSparte.WassersportKasko:
                                inhalt.Append("Wassersport-Kaskoversicherung");
                                break;

                        }

                        //Überschriften Ermittlungsbedarf
                        HoleAllgemeineInformation(out varianteBanner, empf.RisikoSparte.Value);
                        // ivNr3 restarts for each subsection, and the prefix increment below makes
                        // Nummer2 the first third-level number, e.g. Nummer 5.1 and Nummer2 5.1.1.
                        ivNr2++;
                        int ivNr3 = 0;
                        varianteBanner.VariablenListe = new List<BT_DruckVarWert>
                                                {
                                                    new BT_DruckVarWert("Nummer", ivNr1 + "." + ivNr2),
                                                    new BT_DruckVarWert("Nummer2", ivNr1 + "." + ivNr2 + "." + ++ivNr3)
                                                };
                        varianteBanner.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        Nummer1 = ivNr1,
                        Nummer2 = ivNr2,
                        Inhalt = inhalt.ToString(),
                        EintragAnzeigen = true
                    };
                        m_inhaltsverzeichnis.Add(varianteBanner.Inhaltsverzeichnis);
                        m_variantenListe.Add(varianteBanner);

                        //Derzeitige Absicherung des Kunden
                        List<BT_KompositVertrag> vertraege = new List<BT_KompositVertrag>();
                        // Contracts the customer holds for this risk line; a null or empty result
                        // leads to the single block without a contract in the else branch.
                        vertraege = AnalysePartnerDatenKunde.GetKompositVertraege(empf.RisikoSparte.Value);

                        if (vertraege != null && vertraege.Count > 0)
                        {
                            // Despite its name this is the zero-based position of the contract in
                            // the list, passed on to the fill method and used for the prefix
                            // numbering.
                            int zahlungsweise = 0;
                            foreach (BT_KompositVertrag vertrag in vertraege)
                            {
                                String einschub = "";
                                // With one contract no prefix is shown; with several, each gets
                                // its position, e.g. "1. " or "2. ", followed by the risk line
                                // text of its ArtID.
                                if (vertraege.Count > 1)
                                {
                                    einschub = (zahlungsweise + 1) + ". " + BT_EnumToString.RisikoSparte(vertrag.ArtID);
                                }
                                FuelleDerzeitigeAbsicherungRisiko(out varianteBanner, out variablen, vertrag, zahlungsweise, einschub);
                                // Only the first contract block receives a number, so several
                                // contracts share one third-level number, e.g. 5.1.2 with 5.1.1
                                // used by Nummer2.
                                if (zahlungsweise == 0)
                                {
                                    variablen.Add(new BT_DruckVarWert("Nummer", ivNr1 + "." + ivNr2 + "." + ++ivNr3));
                                }
                                varianteBanner.VariablenListe = variablen;
                                varianteBanner.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = ivNr1
                            };
                                m_inhaltsverzeichnis.Add(varianteBanner.Inhaltsverzeichnis);
                                m_variantenListe.Add(varianteBanner);
                                zahlungsweise++;
                            }
                        }
                        else
                        {
                            // A null contract with index 0 and no prefix yields the block for
                            // missing coverage, which still takes the next third-level number.
                            FuelleDerzeitigeAbsicherungRisiko(out varianteBanner, out variablen, null, 0, "");
                            variablen.Add(new BT_DruckVarWert("Nummer", ivNr1 + "." + ivNr2 + "." + ++ivNr3));
                            varianteBanner.VariablenListe = variablen;
                            varianteBanner.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            EintragAnzeigen = false,
                            Nummer1 = ivNr1
                        };
                            m_inhaltsverzeichnis.Add(varianteBanner.Inhaltsverzeichnis);
                            m_variantenListe.Add(varianteBanner);
                        }

                        //Ermittlungsbedarf
                        var gleicheEmpfehlungen = BT_AnalyseTools.GleichartigeStatusampeln(eHabUndGut, empf.RisikoSparte.Value);
                        // anzahl counts the recommendations gathered just above from the full list
                        // that are grouped with this risk line; all of them print inside this one
                        // subsection.
                        var anzahl = 0;
                        foreach(var daempf in gleicheEmpfehlungen)
                        {
                            anzahl++;
                            Statusampel(out varianteBanner, out variablen, daempf, 0, BT_BausteinAbstand.Klein);
                            // From the second traffic light on, a line is removed via
                            // AddDeleteZeile(0, 1), spacing is dropped and no number is added;
                            // only the first gets one, e.g. 5.1.3 after a numbered coverage block
                            // at 5.1.2.
                            if (anzahl > 1)
                            {
                                varianteBanner.AddDeleteZeile(0, 1);
                                varianteBanner.Abstand = BT_BausteinAbstand.KeinAbstand;
                            }
                            else
                            {
                                variablen.Add(new BT_DruckVarWert("Nummer", ivNr1 + "." + ivNr2 + "." + ++ivNr3));
                            }
                            varianteBanner.VariablenListe = variablen;
                            varianteBanner.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = ivNr1
                            };
                            m_inhaltsverzeichnis.Add(varianteBanner.Inhaltsverzeichnis);
                            m_variantenListe.Add(varianteBanner);
                        }

                        // Recording the recommendation here makes the check at the top of the loop
                        // skip the rest of its group, which has already been printed above.
                        bereitsAnalysiert.Add(empf);
                    }
                }
            }
            else //Keine Empfehlungen
            {
                // Without recommendations only this variant follows the banner; its hidden
                // contents entry keeps the two lists aligned and belongs to the same chapter
                // number.
                BT_DruckInfoErweitert varianteKeineEmpfehlung = new BT_DruckInfoErweitert("KeineInfo")
                {
                    VariantenNrInReport = 212,
                };
                varianteKeineEmpfehlung.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    EintragAnzeigen = false,
                    Nummer1 = ivNr1
                };
                m_inhaltsverzeichnis.Add(varianteKeineEmpfehlung.Inhaltsverzeichnis);
                m_variantenListe.Add(varianteKeineEmpfehlung);
            }
        }
        #endregion
    }
}
