/// <summary>
/// Enthält Logik zum Druck der Analyseergebnisse
/// </summary>

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Versorgungskonzeptdruck
    /// </summary>
    public partial class BT_AnalyseDruck : BL.VersorgungBasis.BT_VersorgungBasis
    {

        /// <summary>
        /// Builds the print layout for three report sections by appending print blocks in order to
        /// m_variantenListe, and for numbered headings also appending entries to
        /// m_inhaltsverzeichnis. btAnalyseZiele and btAnalyseSonstigeVersicherungen each take their
        /// section number from the Nummer1 of the last table-of-contents entry plus one, so that
        /// list must already be non-empty (Last() throws on an empty sequence), and the order in
        /// which the section methods run sets their numbering. btAnalyseZiele prints the eight goal
        /// blocks sorted by their rank values, then a summary block and then the customer's risk
        /// profile blocks. btAnalyseSonstigeVersicherungen prints a heading and a detail block for
        /// each other existing insurance contract of the customer. btEvradorVersorgungsCheck prints
        /// a title and then one heading per tab of an XML document, or a single notice when there
        /// is no document.
        /// </summary>
        private void btAnalyseZiele()
        {
            // The analysis data may be null. Every later step checks for this, and without data
            // all eight goals are printed with empty point values.
            BT_AnalyseDaten analyseDaten = Daten.GetAnalyseDaten();

            // Überschrift
            int versicherungNr = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Second-level counter for subsections. It is pre-incremented where used, so the first
            // subsection gets 1. Example: if the last entry has Nummer1 4, this section is 5 and
            // its subsections are 5.1 and 5.2.
            int partnerNummer = 0;

            // Allgemein
            BT_DruckInfoErweitert info = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true,
                VariablenListe = new List<BT_DruckVarWert>()
                 {
                   new BT_DruckVarWert ("Nummer", versicherungNr + "."),
                   new BT_DruckVarWert ("Text", "Versorgungsziele und Risikoprofil")
                 },
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = versicherungNr,
                    Inhalt = "Versorgungsziele und Risikoprofil"
                }
            };
            // The banner's entry becomes the last one in the table of contents, so a section
            // method called after this one numbers itself from it.
            m_inhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
            m_variantenListe.Add(info);

            // Object initializers assign members in the order written. The ++partnerNummer inside
            // VariablenListe therefore runs before Inhaltsverzeichnis reads partnerNummer, and the
            // printed number and the contents entry both show 1. Swapping the two initializers
            // would make them differ.
            info = new BT_DruckInfoErweitert("ZieleUeb")
            {
                VariantenNrInReport = 180,
                Abstand = BT_BausteinAbstand.Doppelt,
                VariablenListe = new List<BT_DruckVarWert>()
                 {
                   new BT_DruckVarWert ("Nummer", versicherungNr + "." + ++partnerNummer)
                 },
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = versicherungNr,
                    Nummer2 = partnerNummer,
                    Inhalt = "Ihre persönlichen Wünsche und Ziele"
                }
            };
            m_inhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
            m_variantenListe.Add(info);

            // Each flag records whether its goal block was emitted by the ranked loop. Goals still
            // unflagged afterwards get a block with an empty value, so each of the eight goal
            // blocks appears exactly once.
            bool ElementarschutzGedruckt = false;
            bool HilfeBeiUnfallGedruckt = false;
            bool LebensabendGeniessenGedruckt = false;
            bool GesundheitGedruckt = false;
            bool KinderGedruckt = false;
            bool ArbeitskraftGedruckt = false;
            bool FoerderungStaatGedruckt = false;
            bool LebensstandardBewahrenGedruckt = false;

            // werten
            if (analyseDaten != null)
            {
                // Walks the ranks 1 to 8 and emits every goal whose value equals the current rank.
                // This sorts the goals by rank. Ties come out in the fixed order Standard,
                // Zulagen, Arbeit, Kinder, Gesundheit, Lebensabend, Unfall, Elementar. Example:
                // Gesundheit 1, Kinder 3, Standard 3 gives ZieleGes, then ZieleStd, then
                // ZieleKind. Values outside 1 to 8 never match.
                for (int i = 1; i <= 8; i++)
                {
                    // A null value means the goal was not rated. It is skipped here and printed
                    // blank after the loop.
                    if (analyseDaten.WertLebensstandardBewahren != null)
                    {
                        // A goal's value is fixed during the loop, so it can match only one rank
                        // and its block is added at most once.
                        if (analyseDaten.WertLebensstandardBewahren.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleStd")
                            {
                                VariantenNrInReport = 181,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktStandard", analyseDaten.WertLebensstandardBewahren.Value.ToString())
                                }
                            };
                            // Goal blocks get no contents entry, so they do not affect numbering.
                            m_variantenListe.Add(info);
                            LebensstandardBewahrenGedruckt = true;
                        }
                    }
                    // Same pattern as above for the state subsidy goal, block variant 182.
                    if (analyseDaten.WertFoerderungStaat != null)
                    {
                        if (analyseDaten.WertFoerderungStaat.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleZul")
                            {
                                VariantenNrInReport = 182,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktZulagen", analyseDaten.WertFoerderungStaat.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            FoerderungStaatGedruckt = true;
                        }
                    }
                    // Same pattern for the work capacity goal, block variant 183.
                    if (analyseDaten.WertArbeitskraft != null)
                    {
                        if (analyseDaten.WertArbeitskraft.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleArb")
                            {
                                VariantenNrInReport = 183,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktArbeit", analyseDaten.WertArbeitskraft.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            ArbeitskraftGedruckt = true;
                        }
                    }
                    // Same pattern for the children goal, block variant 184.
                    if (analyseDaten.WertKinder != null)
                    {
                        if (analyseDaten.WertKinder.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleKind")
                            {
                                VariantenNrInReport = 184,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktKinder", analyseDaten.WertKinder.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            KinderGedruckt = true;
                        }
                    }
                    // Same pattern for the health goal, block variant 185.
                    if (analyseDaten.WertGesundheit != null)
                    {
                        if (analyseDaten.WertGesundheit.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleGes")
                            {
                                VariantenNrInReport = 185,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktGesundheit", analyseDaten.WertGesundheit.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            GesundheitGedruckt = true;
                        }
                    }
                    // Same pattern for the retirement goal, block variant 186.
                    if (analyseDaten.WertLebensabendGeniessen != null)
                    {
                        if (analyseDaten.WertLebensabendGeniessen.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleAben")
                            {
                                VariantenNrInReport = 186,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktLebensabend", analyseDaten.WertLebensabendGeniessen.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            LebensabendGeniessenGedruckt = true;
                        }
                    }
                    // Same pattern for the accident help goal, block variant 187.
                    if (analyseDaten.WertHilfeBeiUnfall != null)
                    {
                        if (analyseDaten.WertHilfeBeiUnfall.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleUnf")
                            {
                                VariantenNrInReport = 187,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktUnfall", analyseDaten.WertHilfeBeiUnfall.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            HilfeBeiUnfallGedruckt = true;
                        }
                    }
                    // Same pattern for the natural hazard protection goal, block variant 188.
                    if (analyseDaten.WertElementarschutz != null)
                    {
                        if (analyseDaten.WertElementarschutz.Value == i)
                        {
                            info = new BT_DruckInfoErweitert("ZieleElem")
                            {
                                VariantenNrInReport = 188,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktElementar", analyseDaten.WertElementarschutz.Value.ToString())
                                }
                            };
                            m_variantenListe.Add(info);
                            ElementarschutzGedruckt = true;
                        }
                    }
                }
            }

            // These blocks come after all ranked goals, in the same fixed order as the tie order,
            // and carry an empty point value. A goal lands here when its data is missing, null, or
            // outside the range 1 to 8.
            if (!LebensstandardBewahrenGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleStd")
                {
                    VariantenNrInReport = 181,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                    {
                                        new BT_DruckVarWert ("PktStandard", "")
                                    }
                };
                m_variantenListe.Add(info);
            }
            if (!FoerderungStaatGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleZul")
                {
                    VariantenNrInReport = 182,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktZulagen", "")
                                }
                };
                m_variantenListe.Add(info);
            }
            if (!ArbeitskraftGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleArb")
                {
                    VariantenNrInReport = 183,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktArbeit", "")
                                }
                };
                m_variantenListe.Add(info);
            }
            if (!KinderGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleKind")
                {
                    VariantenNrInReport = 184,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktKinder", "")
                                }
                };
                m_variantenListe.Add(info);
            }
            if (!GesundheitGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleGes")
                {
                    VariantenNrInReport = 185,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktGesundheit", "")
                                }
                };
                m_variantenListe.Add(info);
            }
            if (!LebensabendGeniessenGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleAben")
                {
                    VariantenNrInReport = 186,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktLebensabend", "")
                                }
                };
                m_variantenListe.Add(info);
            }
            if (!HilfeBeiUnfallGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleUnf")
                {
                    VariantenNrInReport = 187,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktUnfall", "")
                                }
                };
                m_variantenListe.Add(info);
            }
            if (!ElementarschutzGedruckt)
            {
                info = new BT_DruckInfoErweitert("ZieleElem")
                {
                    VariantenNrInReport = 188,
                    Abstand = BT_BausteinAbstand.KeinAbstand,
                    VariablenListe = new List<BT_DruckVarWert>()
                                {
                                    new BT_DruckVarWert ("PktElementar", "")
                                }
                };
                m_variantenListe.Add(info);
            }

            // The summary block carries all eight point values together, independent of the
            // ranking above, and is printed after the individual goal blocks.
            info = new BT_DruckInfoErweitert("Ziele")
            {
                VariantenNrInReport = 33,
                Abstand = BT_BausteinAbstand.Doppelt,
                VariablenListe = new List<BT_DruckVarWert>()
            };
            // A null goal value is passed as an empty string, just as in the fallback blocks, so
            // the block always receives all eight variable names.
            if (analyseDaten != null)
            {
                info.VariablenListe.Add((analyseDaten.WertElementarschutz != null) ? new BT_DruckVarWert("PktElementar", analyseDaten.WertElementarschutz.Value.ToString()) : new BT_DruckVarWert("PktElementar", ""));
                info.VariablenListe.Add((analyseDaten.WertHilfeBeiUnfall != null) ? new BT_DruckVarWert("PktUnfall", analyseDaten.WertHilfeBeiUnfall.Value.ToString()) : new BT_DruckVarWert("PktUnfall", ""));
                info.VariablenListe.Add((analyseDaten.WertLebensabendGeniessen != null) ? new BT_DruckVarWert("PktLebensabend", analyseDaten.WertLebensabendGeniessen.Value.ToString()) : new BT_DruckVarWert("PktLebensabend", ""));
                info.VariablenListe.Add((analyseDaten.WertGesundheit != null) ? new BT_DruckVarWert("PktGesundheit", analyseDaten.WertGesundheit.Value.ToString()) : new BT_DruckVarWert("PktGesundheit", ""));
                info.VariablenListe.Add((analyseDaten.WertKinder != null) ? new BT_DruckVarWert("PktKinder", analyseDaten.WertKinder.Value.ToString()) : new BT_DruckVarWert("PktKinder", ""));
                info.VariablenListe.Add((analyseDaten.WertArbeitskraft != null) ? new BT_DruckVarWert("PktArbeit", analyseDaten.WertArbeitskraft.Value.ToString()) : new BT_DruckVarWert("PktArbeit", ""));
                info.VariablenListe.Add((analyseDaten.WertFoerderungStaat != null) ? new BT_DruckVarWert("PktZulagen", analyseDaten.WertFoerderungStaat.Value.ToString()) : new BT_DruckVarWert("PktZulagen", ""));
                info.VariablenListe.Add((analyseDaten.WertLebensstandardBewahren != null) ? new BT_DruckVarWert("PktStandard", analyseDaten.WertLebensstandardBewahren.Value.ToString()) : new BT_DruckVarWert("PktStandard", ""));
            }
            else
            {
                // Without analysis data the same eight names are supplied with empty values, so
                // the summary block gets the same set of variables as in the other branch.
                info.VariablenListe.Add(new BT_DruckVarWert("PktElementar", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktUnfall", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktLebensabend", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktGesundheit", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktKinder", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktArbeit", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktZulagen", ""));
                info.VariablenListe.Add(new BT_DruckVarWert("PktStandard", ""));
            }

            m_variantenListe.Add(info);


            // Without customer data or without a risk profile, no risk section is printed and
            // partnerNummer stays at 1.
            BT_AnalysePartnerDaten kunde = AnalysePartnerDatenKunde;
            if (kunde != null)
            {
                if (kunde.Risikoprofil != null)
                {
                    if (kunde.Risikoprofil != null)
                    {
                        // Pre-incrementing makes this subsection 2 after the goals subsection.
                        // Example: section 5 gives "5.2".
                        info = new BT_DruckInfoErweitert("Risiko_A")
                        {
                            VariantenNrInReport = 34,
                            Abstand = BT_BausteinAbstand.Doppelt,
                            VariablenListe = new List<BT_DruckVarWert>()
                                 {
                                       new BT_DruckVarWert ("Nummer", versicherungNr + "." + ++partnerNummer)
                                 },
                        };
                        StringBuilder sbt = new StringBuilder();
                        if (kunde != null)
                        {
                            if (kunde.Risikoprofil != null)
                            {
                                // Builds the adjective placed into the "Was" variable. Chance and
                                // Rendite have their own wording. Every other value, including
                                // Sicher, gets the safety-oriented wording.
                                switch (kunde.Risikoprofil.Value)
                                {
                                    case BT_ST_Risikoprofil.Chance:
                                        sbt.Append(@"chancenorientierten");
                                        break;

                                    case BT_ST_Risikoprofil.Rendite:
                                        sbt.Append(@"renditeorientierten");
                                        break;

                                    default:
                                        sbt.Append(@"sicherheitsorientierten");
                                        break;

                                }
                            }
                        }
                        // The adjective goes into the block's variable list after construction.
                        // The list created in the initializer holds only the number at this point.
                        info.VariablenListe.Add(new BT_DruckVarWert("Was", sbt.ToString()));
                        // The contents entry is assigned after the initializer, once partnerNummer
                        // already holds the incremented value. The entry and the printed "Nummer"
                        // therefore match.
                        info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Nummer1 = versicherungNr,
                            Nummer2 = partnerNummer,
                            Inhalt = "Ihr persönliches Anlegerprofil"
                        };
                        // The entry is added before the detail block, so the heading is registered
                        // in the contents before its text.
                        m_inhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
                        m_variantenListe.Add(info);


                        if (kunde != null)
                        {
                            if (kunde.Risikoprofil != null)
                            {

                                BT_DruckInfo infoa;
                                // Appends the detail text block for the profile right after the
                                // heading. Chance, Sicher and Rendite map to variants 36, 35 and
                                // 37. Any other value adds no detail block, although the heading
                                // above shows the safety-oriented wording.
                                switch (kunde.Risikoprofil.Value)
                                {
                                    case BT_ST_Risikoprofil.Chance:
                                        infoa = new BT_DruckInfo("Risiko_C")
                                        {
                                            VariantenNrInReport = 36
                                        };
                                        m_variantenListe.Add(infoa);
                                        break;

                                    case BT_ST_Risikoprofil.Sicher:
                                        infoa = new BT_DruckInfo("Risiko_S")
                                        {
                                            VariantenNrInReport = 35
                                        };
                                        m_variantenListe.Add(infoa);
                                        break;

                                    case BT_ST_Risikoprofil.Rendite:
                                        infoa = new BT_DruckInfo("Risiko_R")
                                        {
                                            VariantenNrInReport = 37
                                        };
                                        m_variantenListe.Add(infoa);
                                        break;

                                    default:
                                        break;

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints the "other insurance" section. Its number continues from the last contents entry.
        /// Example: after a section 5 whose last entry is 5.2 (Nummer1 5), this section becomes 6.
        /// </summary>
        private void btAnalyseSonstigeVersicherungen()
        {
            // Überschrift
            int versicherungNr = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Counts the contracts listed below. Each contract gets the next subsection number,
            // starting at 1.
            int partnerNummer = 0;

            // Allgemein
            BT_DruckInfoErweitert info = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true,
                VariablenListe = new List<BT_DruckVarWert>()
                 {
                   new BT_DruckVarWert ("Nummer", versicherungNr + "."),
                   new BT_DruckVarWert ("Text", "Sonstige Versicherungen")
                 },
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = versicherungNr,
                    Inhalt = "Sonstige Versicherungen"
                }
            };
            // Registering the banner here lets later sections number themselves after this one.
            m_inhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
            m_variantenListe.Add(info);


            // Introductory block without a contents entry. It is printed even when the customer
            // has no such contracts.
            info = new BT_DruckInfoErweitert("SonstVer1")
            {
                VariantenNrInReport = 210,
            };
            m_variantenListe.Add(info);

            BT_DruckInfoErweitert infoVertrag = null;

            // The customer partner data must be set. Unlike the risk profile code, this line reads
            // the property without a null check.
            IEnumerable<BT_KapitalVertrag> sonstVersVertraege = AnalysePartnerDatenKunde.AbfrageBestehendeSonstigeVersicherungen();
            // With no contracts, the section consists only of the banner and the intro block.
            if (sonstVersVertraege.Count() != 0)
            {
                foreach (var sonstVertrag in sonstVersVertraege)
                {
                    // Each contract gets a heading block and a contents entry named after its
                    // Bezeichnung. The ++partnerNummer in VariablenListe runs before
                    // Inhaltsverzeichnis reads the counter, so both show the same number. Example:
                    // the second contract in section 6 is "6.2".
                    infoVertrag = new BT_DruckInfoErweitert("SonstVer2")
                    {
                        VariantenNrInReport = 209,
                        Abstand = BT_BausteinAbstand.Schmal,
                        VariablenListe = new List<BT_DruckVarWert>() 
                    {
                        new BT_DruckVarWert ("Nummer", versicherungNr + "." + ++partnerNummer),
                        new BT_DruckVarWert("SonstVersText", sonstVertrag.Bezeichnung)
                    },
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Nummer1 = versicherungNr,
                            Nummer2 = partnerNummer,
                            Inhalt = sonstVertrag.Bezeichnung
                        }
                    };
                    m_inhaltsverzeichnis.Add(infoVertrag.Inhaltsverzeichnis);
                    // The heading block is added before the detail block, so each contract's
                    // details follow its heading.
                    m_variantenListe.Add(infoVertrag);

                    List<BT_DruckVarWert> variablenListe;
                    // Supplies a new block and its variable list through the out parameters,
                    // filled for this contract. The info variable is overwritten, which is fine
                    // because the previous block is already in m_variantenListe.
                    FuelleDerzeitigeAbsicherungSonstigeVersicherungen(out info, out variablenListe, sonstVertrag, 0);
                    // Adds a third-level number under the contract heading. Example: contract 6.2
                    // gets "6.2.1".
                    variablenListe.Add(new BT_DruckVarWert("Nummer", versicherungNr + "." + partnerNummer + ".1"));
                    info.VariablenListe = variablenListe;
                    // The detail block shares the heading's contents entry, which is not added to
                    // m_inhaltsverzeichnis a second time. The contents therefore list one line per
                    // contract.
                    info.Inhaltsverzeichnis = infoVertrag.Inhaltsverzeichnis;
                    m_variantenListe.Add(info);
                }
            }
        }
        /// <summary>
        /// Prints the check section from an XML document. Unlike the methods above, it adds nothing
        /// to m_inhaltsverzeichnis, so it does not change the numbering of sections printed after
        /// it.
        /// </summary>
        private void btEvradorVersorgungsCheck()
        {
            BT_DruckInfoErweitert info;
            info = new BT_DruckInfoErweitert("Ueber")
            {
                VariantenNrInReport = 1,
                BausteinAufNeuerSeite = true
            };
            // The title block starts on a new page and comes first, whether or not data exists.
            m_variantenListe.Add(info);

            // A null result means no captured data. The section then ends with a single notice
            // block after the title.
            var xdoc = GetNvcDruckDaten();
            if (xdoc == null)
            {
                info = new BT_DruckInfoErweitert("NormalUeb")
                {
                    VariantenNrInReport = 20,
                    Abstand = BT_BausteinAbstand.Standard
                };
                // The variable list is used without being set in the initializer here, so this
                // relies on the list the constructor leaves in VariablenListe.
                info.VariablenListe.Add(new BT_DruckVarWert("NormalUeb", " Keine Erfassungsdaten vorhanden"));
                m_variantenListe.Add(info);
                // Returning early skips the tab loop, which needs the document.
                return;
            }

            // Expects a root element named NVC. If it is missing, Element returns null and the
            // call to Elements throws. Tabs are printed in document order.
            foreach (var tab in xdoc.Element("NVC").Elements("Tab"))
            {
                info = new BT_DruckInfoErweitert("TopUeb")
                {
                    VariantenNrInReport = 10,
                    Abstand = BT_BausteinAbstand.Schmal,
                    AnGruppeAnhaengen = true,
                    ErsterBausteinInGruppe = true
                };
                // The heading text is the string form of the tab's first child node. For a text
                // node this is its text. For an element it is its XML markup. A tab with no child
                // nodes makes FirstNode null and throws here.
                info.VariablenListe.Add(new BT_DruckVarWert("Ueberschrift", tab.FirstNode.ToString()));
                m_variantenListe.Add(info);
                foreach (var grp in tab.Elements("Gruppe"))
                {
                    // Each group under the tab is printed by GruppeAusgeben, in document order,
                    // after that tab's heading block.
                    GruppeAusgeben(grp);
                }
            }
        }
    }
}
