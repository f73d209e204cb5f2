/*
 * Builds the print modules for two report chapters of an analysis: a risk analysis chapter and a
 * summary chapter of status lights. Both methods number their chapter one above the Nummer1 of the
 * last entry in m_inhaltsverzeichnis. They append their modules to the shared m_variantenListe and
 * their entries to m_inhaltsverzeichnis, so the order of calls decides both chapter numbers and
 * print order. The risk method groups recommendations by risk line and emits, per group, a header,
 * current-coverage modules per contract and status-light modules. The summary method emits, per
 * captured sub-analysis, a table head followed by one row per recommendation. Both need
 * m_inhaltsverzeichnis to hold at least one entry, because Last() throws on an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region Hilfsmethoden

        /// <summary>
        /// Produces the risk analysis chapter with three-level numbering chapter.section.item. For
        /// example, with chapter 5 the banner shows "5.", the second risk line shows "5.2", and its
        /// header, coverage and first status light become "5.2.1", "5.2.2" and "5.2.3".
        /// </summary>
        private void btAnalyseRisiko()
        {
            // The chapter number is one above the last table-of-contents entry, e.g. a last entry
            // with Nummer1 = 4 gives chapter 5.
            int nrInhaltsverzeichnis = m_inhaltsverzeichnis.Last().Nummer1 + 1;

            // Counts the risk-line sections inside this chapter; it is raised before each section
            // header, so the first section is numbered 1.
            int nrInhaltsverzeichnis2 = 0;
            int variantenNr = 20;

            // Banner module that starts a new page; its "Nummer" carries a trailing dot (e.g.
            // "5."), and its table-of-contents entry has only the first level set.
            BT_DruckInfoErweitert druckInfo =
                new BT_DruckInfoErweitert("Banner")
                    {
                        VariantenNrInReport = variantenNr,
                        BausteinAufNeuerSeite = true,
                        VariablenListe = new List<BT_DruckVarWert>
                                             {
                                                 new BT_DruckVarWert("Nummer", nrInhaltsverzeichnis +"."),
                                                 new BT_DruckVarWert("Text", "Risikoanalyse"),
                                             },
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                                                 {
                                                     Nummer1 = nrInhaltsverzeichnis,
                                                     Inhalt = "Risikoanalyse"
                                                 }
                    };

            // The entry and the module are added together; the position in m_variantenListe is the
            // print position.
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);

            // Risk and legal-protection recommendations are merged into one list; a null result
            // from either source is skipped, so each source may return null.
            List<BT_Handlungsempfehlung> handlungsempfehlungList = new List<BT_Handlungsempfehlung>();

            List<BT_Handlungsempfehlung> tmp = base.ErmittleKundenBedarfRisiko();
            if (tmp != null)
            {
                handlungsempfehlungList.AddRange(tmp);
            }
            tmp = base.ErmittleKundenBedarfRechtsschutz();
            if (tmp != null)
            {
                handlungsempfehlungList.AddRange(tmp);
            }

            BT_DruckInfoErweitert druckInfoPrompt;
            List<BT_DruckVarWert> varWertList;

            // Holds the recommendations whose risk line has already been printed, so later
            // recommendations of an alike risk line are not printed again.
            var gleicheSparten = new List<BT_Handlungsempfehlung>();

            foreach (var handlungsempfehlung in handlungsempfehlungList)
            {
                // A recommendation without a risk line produces no module at all.
                if (handlungsempfehlung.RisikoSparte == null) continue;
                // Which risk lines count as alike is decided by
                // BT_AnalyseTools.GleichartigeStatusampeln; a section is only built when nothing
                // already printed matches.
                if (!BT_AnalyseTools.GleichartigeStatusampeln(gleicheSparten, handlungsempfehlung.RisikoSparte.Value).Any())
                {
                    StringBuilder spartenName = new StringBuilder();

                    // Maps the risk line to the display name used as the section's
                    // table-of-contents text; a value with no case here leaves the name empty.
                    switch (handlungsempfehlung.RisikoSparte.Value)
                    {
                        //HV
                        case BT_ST_RisikoSparte.DienstHaftpflicht:
                            spartenName.Append("Dienst-Haftpflichtversicherung");
                            break;
                        //ÖL
                        case BT_ST_RisikoSparte.GewaesserschadenHaftpflicht:
                            spartenName.Append("Öltank-Haftpflichtversicherung " +
                                               "(Gewässerschaden-Haftpflichtversicherung)");
                            break;
                        //GV
                        case BT_ST_RisikoSparte.HaushaltGlas:
                            spartenName.Append("Haushalt-Glasversicherung");
                            break;
                        //HR
                        case BT_ST_RisikoSparte.Hausrat:
                            spartenName.Append("Hausratversicherung");
                            break;
                        //HH
                        case BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht:
                            spartenName.Append("Haus- und Grundbesitzer-Haftpflichtversicherung");
                            break;
                        //VE
                        case BT_ST_RisikoSparte.VermoegensschadenHaftpflicht:
                            spartenName.Append("Vermögensschaden-Haftpflichtversicherung");
                            break;
                        //JG
                        case BT_ST_RisikoSparte.JagdHaftpflicht:
                            spartenName.Append("Jagd-Haftpflichtversicherung");
                            break;
                        //RTP
                        case BT_ST_RisikoSparte.PferdeTransport:
                            spartenName.Append("Pferde-Transportversicherung");
                            break;
                        //PV
                        case BT_ST_RisikoSparte.PrivatHaftpflicht:
                            spartenName.Append("Privat-Haftpflichtversicherung");
                            break;
                        //RS
                        case BT_ST_RisikoSparte.Rechtschutz:
                        // All four legal-protection values share one display name.
                        case BT_ST_RisikoSparte.RechtsschutzVerkehr:
                        case BT_ST_RisikoSparte.RechtsschutzPrivat:
                        case BT_ST_RisikoSparte.RechtsschutzSelbststaendige:
                            spartenName.Append("Rechtsschutzversicherung");
                            break;
                        //TV
                        case BT_ST_RisikoSparte.TierhalterHaftpflicht:
                            spartenName.Append("Tier-Haftpflichtversicherung");
                            break;
                        //WAS
                        case BT_ST_RisikoSparte.WassersportHaftpflicht:
                            spartenName.Append("Wassersport-Haftpflichtversicherung");
                            break;
                        //WAKA
                        case BT_ST_RisikoSparte.WassersportKasko:
                            spartenName.Append("Wassersport-Kaskoversicherung");
                            break;
                        //WV
                        case BT_ST_RisikoSparte.Wohngebaeude:
                            spartenName.Append("Wohngebäudeversicherung");
                            break;
                        //BV
                        case BT_ST_RisikoSparte.BauherrenHaftpflicht:
                            spartenName.Append("Bauherren-Haftpflichtversicherung");
                            break;
                    }

                    // The header module comes from HoleAllgemeineInformation; its variable list
                    // and table-of-contents entry are replaced below.
                    HoleAllgemeineInformation(out druckInfoPrompt, handlungsempfehlung.RisikoSparte.Value);
                    nrInhaltsverzeichnis2++;

                    // Counts numbered items within the section. The pre-increment makes the
                    // header's Nummer2 the first item, e.g. "5.2.1"; later items take .2, .3 and
                    // so on.
                    int nrVarWert = 0;

                    druckInfoPrompt.VariablenListe = new List<BT_DruckVarWert>
                                                         {
                                                             new BT_DruckVarWert("Nummer", nrInhaltsverzeichnis + "." + nrInhaltsverzeichnis2),
                                                             new BT_DruckVarWert("Nummer2", nrInhaltsverzeichnis + "." + nrInhaltsverzeichnis2 + "." + ++nrVarWert),
                                                         };
                    // The section's table-of-contents entry carries both levels. The same object
                    // is reused by every following module of this section, so no further entries
                    // are added for them.
                    druckInfoPrompt.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                             {
                                                                 Nummer1 = nrInhaltsverzeichnis,
                                                                 Nummer2 = nrInhaltsverzeichnis2,
                                                                 Inhalt = spartenName.ToString()
                                                             };

                    m_inhaltsverzeichnis.Add(druckInfoPrompt.Inhaltsverzeichnis);
                    m_variantenListe.Add(druckInfoPrompt);

                    List<BT_KompositVertrag> kompositVertragList;

                    // Every legal-protection value fetches all legal-protection contracts; every
                    // other risk line fetches contracts for that line.
                    switch (handlungsempfehlung.RisikoSparte.Value)
                    {
                        case BT_ST_RisikoSparte.Rechtschutz:
                        case BT_ST_RisikoSparte.RechtsschutzVerkehr:
                        case BT_ST_RisikoSparte.RechtsschutzPrivat:
                        case BT_ST_RisikoSparte.RechtsschutzSelbststaendige:
                            kompositVertragList =
                                new List<BT_KompositVertrag>(AnalysePartnerDatenKunde.GetRechtsschutzVertraege());
                            break;
                        default:
                            kompositVertragList = AnalysePartnerDatenKunde.GetKompositVertraege(handlungsempfehlung.RisikoSparte.Value);
                            break;
                    }

                    // A null or empty contract list falls through to the else branch, which still
                    // prints one coverage module without a contract.
                    if (kompositVertragList != null && kompositVertragList.Count > 0)
                    {
                        // Zero-based index of the contract, passed on to
                        // FuelleDerzeitigeAbsicherungRisiko.
                        int α = 0;
                        foreach (var kompositVertrag in kompositVertragList)
                        {
                            string variText = "";
                            // A counting prefix is only added when there are several contracts,
                            // e.g. "1. " and "2. " before the risk-line name; a single contract
                            // gets empty text.
                            if (kompositVertragList.Count > 1)
                            {
                                variText = α + 1 + ". " + BT_EnumToString.RisikoSparte(kompositVertrag.ArtID);
                            }
                            FuelleDerzeitigeAbsicherungRisiko(out druckInfo, out varWertList, kompositVertrag, α, variText);

                            // Only the first contract's module receives an item number, so the
                            // whole coverage block takes one number, e.g. "5.2.2", however many
                            // contracts follow.
                            if (α == 0)
                            {
                                varWertList.Add(new BT_DruckVarWert(
                                                    "Nummer", nrInhaltsverzeichnis + "." + nrInhaltsverzeichnis2 + "." + ++nrVarWert));
                            }

                            druckInfo.VariablenListe = varWertList;
                            // Shares the section header's entry rather than creating a new one,
                            // which keeps the coverage modules under the same heading.
                            druckInfo.Inhaltsverzeichnis = druckInfoPrompt.Inhaltsverzeichnis;

                            m_variantenListe.Add(druckInfo);
                            α++;
                        }
                    }
                    else
                    {
                        // With no contracts, the module is filled with a null contract, index 0
                        // and empty text, and it still takes the next item number.
                        FuelleDerzeitigeAbsicherungRisiko(out druckInfo, out varWertList, null, 0, "");
                        varWertList.Add(new BT_DruckVarWert("Nummer", nrInhaltsverzeichnis + "." + nrInhaltsverzeichnis2 + "." + ++nrVarWert));
                        druckInfo.VariablenListe = varWertList;
                        druckInfo.Inhaltsverzeichnis = druckInfoPrompt.Inhaltsverzeichnis;
                        m_variantenListe.Add(druckInfo);
                    }

                    // Collects from the full merged list every recommendation alike to this risk
                    // line, so all of their status lights are printed in this one section.
                    var gleich = BT_AnalyseTools.GleichartigeStatusampeln(handlungsempfehlungList, handlungsempfehlung.RisikoSparte.Value);

                    // One-based counter of the status lights printed for this section.
                    int x1 = 0;
                    foreach (var gleicheSparte in gleich)
                    {
                        x1++;
                        // Each status light is built with index 0 and no spacing.
                        Statusampel(out druckInfo, out varWertList, gleicheSparte, 0, BT_BausteinAbstand.KeinAbstand);
                        // From the second light on, the module gets AddDeleteZeile(0, 1), no
                        // spacing and no item number. Only the first light takes the next number,
                        // e.g. "5.2.3".
                        if (x1 > 1)
                        {
                            druckInfo.AddDeleteZeile(0, 1);
                            druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                        }
                        else
                        {
                            varWertList.Add(new BT_DruckVarWert(
                                                "Nummer", nrInhaltsverzeichnis + "." + nrInhaltsverzeichnis2 + "." + ++nrVarWert));
                        }
                        druckInfo.VariablenListe = varWertList;
                        druckInfo.Inhaltsverzeichnis = druckInfoPrompt.Inhaltsverzeichnis;
                        m_variantenListe.Add(druckInfo);
                    }

                    // Recording the recommendation only after its section is emitted makes the
                    // check at the top skip later alike recommendations.
                    gleicheSparten.Add(handlungsempfehlung);
                }
            }
        }

        /// <summary>
        /// Produces the summary chapter. It has a banner, a note for Zeitsoldat, and up to four
        /// status-light tables, one per captured sub-analysis, in the fixed order
        /// RundumSchutzMobil, Existenzsicherheit, HabUndGut, Zukunftssicherheit.
        /// </summary>
        private void btAnalyseStatusampel()
        {
            // Same numbering rule as the risk chapter: one above the last entry's Nummer1.
            int nrInhaltsverzeichnis = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            int variantenNr = 20;

            // Unlike the risk banner, this entry sets EintragAnzeigen to true.
            BT_DruckInfoErweitert druckInfo =
                new BT_DruckInfoErweitert("Banner")
                    {
                        VariantenNrInReport = variantenNr,
                        BausteinAufNeuerSeite = true,
                        VariablenListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Nummer", nrInhaltsverzeichnis +"."),
                            new BT_DruckVarWert("Text", "Zusammenfassung"),
                        },
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Nummer1 = nrInhaltsverzeichnis,
                            Inhalt = "Zusammenfassung",
                            EintragAnzeigen = true
                        }
                    };

            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);

            // Called between the banner and the tables, so anything it appends to the shared lists
            // lands before the first table.
            ErzeugeHinweisFürZeitsoldat(BT_BausteinAbstand.Oben);

            // Each pass handles one sub-analysis by index; the two switches below must use the
            // same index-to-sub-analysis mapping.
            for (int i = 0; i < 4; i++)
            {
                // Variant 60 is the table head for one sub-analysis.
                variantenNr = 60;

                BT_DruckInfo druckInfoPrompt = new BT_DruckInfo("AmpelnUeb")
                                                   {
                                                       VariantenNrInReport = variantenNr,
                                                       BausteinAufNeuerSeite = false
                                                   };

                List<BT_DruckVarWert> varWertList = new List<BT_DruckVarWert>();

                // Only the first table head gets spacing above it; later heads follow without
                // spacing.
                druckInfoPrompt.Abstand = i==0 ? BT_BausteinAbstand.Oben : BT_BausteinAbstand.KeinAbstand;
                druckInfoPrompt.VariablenListe = varWertList;
                druckInfoPrompt.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                         {
                                                             Nummer1 = nrInhaltsverzeichnis,
                                                             EintragAnzeigen = false
                                                         };

                // A hidden entry with this chapter's number is added on every pass, even when the
                // head itself is not printed. The last entry therefore still carries this
                // chapter's number for whichever chapter is numbered next.
                m_inhaltsverzeichnis.Add(druckInfoPrompt.Inhaltsverzeichnis);

                switch (i)
                {
                    case 0:
                        varWertList.Add(new BT_DruckVarWert("VersArt", "RundumSchutz mobil"));
                        // The head is printed only when the sub-analysis capture check returns
                        // true.
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true)
                            m_variantenListe.Add(druckInfoPrompt);
                        break;
                    case 1:
                        varWertList.Add(new BT_DruckVarWert("VersArt", "Existenzsicherheit"));
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
                            m_variantenListe.Add(druckInfoPrompt);
                        break;
                    case 2:
                        varWertList.Add(new BT_DruckVarWert("VersArt", "Schutz für Hab und Gut"));
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
                            m_variantenListe.Add(druckInfoPrompt);
                        break;
                    case 3:
                        varWertList.Add(new BT_DruckVarWert("VersArt", "Zukunftssicherheit"));
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true)
                            m_variantenListe.Add(druckInfoPrompt);
                        break;
                    default:
                        varWertList.Add(new BT_DruckVarWert("VersArt", ""));
                        break;
                }

                // Stays null for a sub-analysis that was not captured, so no rows are produced for
                // its table.
                List<BT_Handlungsempfehlung> handlungsempfehlungList = null;

                switch (i)
                {
                    case 0:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true)
                            handlungsempfehlungList = ErmittleBedarfRundumSchutzMobil();
                        break;
                    case 1:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
                            handlungsempfehlungList = ErmittleBedarfExistenzsicherheit();
                        break;
                    case 2:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
                            handlungsempfehlungList = ErmittleBedarfHabUndGut();
                        break;
                    case 3:
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true)
                            handlungsempfehlungList = ErmittleBedarfZukunftssicherheit();
                        break;
                }

                if (handlungsempfehlungList != null)
                {
                    foreach (BT_Handlungsempfehlung handlungsempfehlung in handlungsempfehlungList)
                    {
                        // Null entries in the recommendation list are skipped.
                        if (handlungsempfehlung == null) continue;


                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.Append(handlungsempfehlung.Sparte);

                        BT_DruckInfo druckInfoPrompt1;

                        // The checks are case-sensitive substring tests. Names containing
                        // "Betriebliche", "Kapitalversicherung", "Riester" or "Rürup" use row
                        // layout AmpelnZ2 (variant 62), and all others use AmpelnZei (variant 61).
                        // TabellenKopf ties every row to this pass's table head.
                        if (stringBuilder.ToString().Contains("Betriebliche") ||
                            stringBuilder.ToString().Contains("Kapitalversicherung") ||
                            stringBuilder.ToString().Contains("Riester") ||
                            stringBuilder.ToString().Contains("Rürup"))
                        {
                            druckInfoPrompt1 = new BT_DruckInfoErweitert("AmpelnZ2")
                                                   {
                                                       VariantenNrInReport = 62,
                                                       Abstand = BT_BausteinAbstand.KeinAbstand,
                                                       TabellenKopf = druckInfoPrompt
                                                   };
                        }
                        else
                        {
                            druckInfoPrompt1 = new BT_DruckInfoErweitert("AmpelnZei")
                                                   {
                                                       VariantenNrInReport = 61,
                                                       Abstand = BT_BausteinAbstand.KeinAbstand,
                                                       TabellenKopf = druckInfoPrompt
                                                   };
                        }

                        varWertList = new List<BT_DruckVarWert>();
                        // Inserts "- " before the first "absicherung" in long names. For example,
                        // "Hinterbliebenenabsicherung" (26 characters, more than 22) becomes
                        // "Hinterbliebenen- absicherung". Because Contains has already matched,
                        // IndexOf cannot return -1 here.
                        if (stringBuilder.ToString().Contains("Hinterbliebenenabsicherung"))
                        {
                            int indexOfSubString = stringBuilder.ToString().IndexOf("absicherung");
                            if (indexOfSubString != -1 && stringBuilder.Length > 22)
                            {
                                stringBuilder.Insert(indexOfSubString, "- ");
                            }
                        }

                        varWertList.Add(new BT_DruckVarWert("Versicherung", stringBuilder.ToString()));

                        // A null VertragVorhanden prints an empty value; otherwise it prints "Ja"
                        // or "Nein".
                        if (handlungsempfehlung.VertragVorhanden != null)
                            varWertList.Add(handlungsempfehlung.VertragVorhanden.Value ?
                                                new BT_DruckVarWert("VertragVorhanden", "Ja") :
                                                new BT_DruckVarWert("VertragVorhanden", "Nein"));
                        else
                            varWertList.Add(new BT_DruckVarWert("VertragVorhanden", ""));

                        // With a headline, it goes into exactly one of three slots: Gruen uses
                        // Text2, Gelb uses TextR, and any other light or a missing light uses
                        // TextG. The other two slots are set empty. The hint follows in Text3
                        // after a line break.
                        if (!String.IsNullOrEmpty(handlungsempfehlung.Ueberschrift))
                        {
                            if (handlungsempfehlung.Ampel != null)
                                switch (handlungsempfehlung.Ampel.Value)
                                {
                                    case BT_Enumerationen.Statusampel.Gruen:
                                        varWertList.Add(new BT_DruckVarWert("TextG", ""));
                                        varWertList.Add(new BT_DruckVarWert("TextR", ""));
                                        varWertList.Add(new BT_DruckVarWert("Text2", handlungsempfehlung.Ueberschrift));
                                        break;
                                    case BT_Enumerationen.Statusampel.Gelb:
                                        varWertList.Add(new BT_DruckVarWert("TextG", ""));
                                        varWertList.Add(new BT_DruckVarWert("Text2", ""));
                                        varWertList.Add(new BT_DruckVarWert("TextR", handlungsempfehlung.Ueberschrift));
                                        break;
                                    default:
                                        varWertList.Add(new BT_DruckVarWert("TextR", ""));
                                        varWertList.Add(new BT_DruckVarWert("Text2", ""));
                                        varWertList.Add(new BT_DruckVarWert("TextG", handlungsempfehlung.Ueberschrift));
                                        break;
                                }
                            else
                            {
                                varWertList.Add(new BT_DruckVarWert("TextR", ""));
                                varWertList.Add(new BT_DruckVarWert("Text2", ""));
                                varWertList.Add(new BT_DruckVarWert("TextG", handlungsempfehlung.Ueberschrift));
                            }
                            varWertList.Add(new BT_DruckVarWert("Text3", "\n" + handlungsempfehlung.Hinweis));
                        }
                        else
                        {
                            // Without a headline, all three slots stay empty and the hint is
                            // printed without a leading line break.
                            varWertList.Add(new BT_DruckVarWert("TextG", ""));
                            varWertList.Add(new BT_DruckVarWert("TextR", ""));
                            varWertList.Add(new BT_DruckVarWert("Text2", ""));
                            varWertList.Add(new BT_DruckVarWert("Text3", handlungsempfehlung.Hinweis));
                        }

                        druckInfoPrompt1.Inhaltsverzeichnis = druckInfo.Inhaltsverzeichnis;
                        druckInfoPrompt1.VariablenListe = varWertList;

                        // Each row gets its own hidden entry carrying the chapter number,
                        // replacing the entry assigned just above.
                        druckInfoPrompt1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                                                  {
                                                                      Nummer1 = nrInhaltsverzeichnis,
                                                                      EintragAnzeigen = false
                                                                  };

                        m_inhaltsverzeichnis.Add(druckInfoPrompt1.Inhaltsverzeichnis);

                        // Rows are appended directly after their table head, in the order the
                        // recommendations were returned.
                        m_variantenListe.Add(druckInfoPrompt1);
                    }
                }
            }
        }

        #endregion
    }
}
