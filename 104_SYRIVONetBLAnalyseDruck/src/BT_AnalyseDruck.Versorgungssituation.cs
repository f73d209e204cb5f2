/*
 * Builds the "Versorgung auf einen Blick" chapter of the analysis printout. It appends
 * BT_DruckInfo print blocks to m_variantenListe and, for many of them, matching table-of-contents
 * entries to m_inhaltsverzeichnis, so the order of the Add calls is the order of the printed
 * report. btAnalyseVersorgungssituation takes the next chapter number from the last existing TOC
 * entry and prints a banner and an intro. It then runs up to four sections (sick pay, income
 * protection, survivors, retirement), each gated by a partial-analysis flag; each prints a
 * numbered heading, the target, the existing coverage and either a gap amount or a no-gap block.
 * Footnote texts are gathered in a sorted dictionary while the sections run. They are printed as
 * one list at the very end, after the two gap graphics that are built from the coverage objects
 * the sections fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Druck;
using Druck = SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck
    {
        

        #region Analysepartner gesetzliche Einnahmeversorgung

        /// <summary>
        /// Analyse der aktuellen Versorgungssituation
        /// HIer werden Versorgung und Versorgungslücke für alle angegebenen Versorgungsarten dargestellt
        /// </summary>
        private void btAnalyseVersorgungssituation()
        {
            #region Datenvorbereitung

            // aktuelle AnalyseKundenDaten
            BT_AnalysePartnerDaten analyseKundenDaten = AnalysePartnerDatenKunde;
           
            // The chapter number continues from the last TOC entry, e.g. a last entry with Nummer1
            // = 3 gives chapter 4. Last() throws InvalidOperationException if m_inhaltsverzeichnis
            // is empty, so earlier chapters must have added at least one entry before this runs.
            int nummer1 = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Incremented only once, for the intro block, through the pre-increment inside that
            // block's VariablenListe.
            int nummer2 = 0;
            #endregion

            // Abschnitt und Hinweise Überschrift
            // mit Überschriften und Zahlen im Inhaltsverzeichnis
            BT_DruckInfo df = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true,
                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Nummer", nummer1 + "."),
                    new BT_DruckVarWert("Text", "Versorgung auf einen Blick")
                },
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Nummer1 = nummer1,
                    Inhalt = "Versorgung auf einen Blick",
                    EintragAnzeigen = true
                }
            };
            // The banner's TOC entry is the only one in this chapter with EintragAnzeigen = true
            // and Inhalt set, so it is the single visible line for the chapter. Every later entry
            // carries the same Nummer1 but stays hidden.
            m_inhaltsverzeichnis.Add(df.Inhaltsverzeichnis);
            // Blocks print in the order they are added, so the banner must come first;
            // BausteinAufNeuerSeite starts the chapter on a new page.
            m_variantenListe.Add(df);

            // weiterer Erklärungstext für das Inhaltsverzeichnis
            df = new BT_DruckInfoErweitert("Situa_2.a")
            {
                VariantenNrInReport = 45,
                Abstand = Druck.BT_BausteinAbstand.Klein,
                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Nummer", nummer1 + "." + ++nummer2)
                },
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Nummer1 = nummer1,
                    EintragAnzeigen = false
                }
            };
            // The intro is numbered nummer1 + "." + ++nummer2, so with nummer1 = 4 it prints
            // "4.1"; its hidden TOC entry keeps the chapter number.
            m_inhaltsverzeichnis.Add(df.Inhaltsverzeichnis);
            m_variantenListe.Add(df);



            

          // Analyse-Erkenntnisse
            int prioNr = 1;
          // Collects footnote texts for the whole chapter, keyed by a uint. The value returned by
          // HinweiseHelfer.AddHinweis is printed in the "hoch" variable next to a target. The
          // SortedDictionary makes the final list come out in ascending key order whatever the
          // insertion order. prioNr numbers the section headings "1)", "2)" and so on.
          SortedDictionary<UInt32, string> hinweise = new SortedDictionary<uint, string>();



            #region PKV

            // private Krankenversorgung als Vollkrankenversorgung ?
            analyseKundenDaten = AnalysePartnerDatenKunde;
            
            // df4 is reused for every block that follows. Each assignment creates a new
            // BT_DruckInfo, so blocks already added to the lists are not changed by later
            // assignments. vsKTG is declared out here because the graphic at the end reads it, and
            // it stays null when this section is skipped.
            BT_DruckInfo df4 = null;
            BT_Versorgungsbaustein vsKTG = null;
            // The sick-pay section runs only when the Existenzsicherheit part was captured and the
            // customer has no existing private full health contract. Otherwise no heading is
            // printed and prioNr is not advanced, so the next section becomes "1)".
            if (
              AnalyseDaten.GetTeilanalyseErfassung(
                    BT_ST_TeilanalyseArt.Existenzsicherheit) == true &&
              analyseKundenDaten.HatBestehendenPrivateKrankenVollVertrag() == false)
            {
                #region private Krankenvollversorgung

                // The wished coverage for Krankentagegeld. A null result or a null Wert leads to
                // the "Absicherung nicht bekannt" row instead of target, coverage and gap.
                vsKTG = analyseKundenDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Krankentagegeld);
                // The heading shows the current prioNr, e.g. "1) Krankentagegeld"; it is added
                // without a TOC entry.
                df4 = new BT_DruckInfo("Situa_2.b")
                {
                    VariantenNrInReport = 46,
                    Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                    VariablenListe = new List<BT_DruckVarWert> {
                     new BT_DruckVarWert("Versorgung", prioNr + ") Krankentagegeld")
               }
                };
                // prioNr advances only when a heading is printed, which keeps the numbers
                // contiguous. With this section skipped and both Existenz- and Zukunftssicherheit
                // captured, the headings read 1) Einkommenssicherung, 2) Schutz für
                // Hinterbliebene, 3) retirement.
                prioNr++;
                m_variantenListe.Add(df4);



                // eingegebener Zielwert
                if (vsKTG != null && vsKTG.Wert != null)
                {
                    // Target block: the footnote text is registered here and its marker is printed
                    // together with the wished amount. The "#,##0" format groups thousands using
                    // the current culture, e.g. 2500 prints as "2.500 EUR" under a German culture.
                    df4 = new BT_DruckInfo("Situa_2.c")
                    {
                        VariantenNrInReport = 47,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Ziel","Versorgungsziel"),
                    new BT_DruckVarWert("hoch",HinweiseHelfer.AddHinweis(hinweise,"Als Versorgungsziel ist eine vollständige Absicherung bis zum aktuellen Nettoeinkommen vorgegeben.").ToString() ),
                    new BT_DruckVarWert("hoch1",""),
                    new BT_DruckVarWert("hoch2",""),
                    new BT_DruckVarWert("KZAlter",vsKTG.Wert.Value.ToString("#,##0")+ " EUR"),
                    new BT_DruckVarWert("KZAlter2","")
                         }
                        ,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = nummer1,
                            EintragAnzeigen = false
                        }
                    };
                    m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                    m_variantenListe.Add(df4);

                    // The sick-pay section prints two existing-coverage rows from the same
                    // Situa_2.d template: first the statutory net amount, then the private daily
                    // allowance per month. Both get hidden TOC entries like the target.
                    df4 = new BT_DruckInfo("Situa_2.d")
                    {
                        VariantenNrInReport = 48,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Vorhandene Versorgung gesetzlich"),
                    new BT_DruckVarWert("KVVAlter",analyseKundenDaten.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld).ToString("#,##0")+ " EUR")
                         }
                        ,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = nummer1,
                            EintragAnzeigen = false
                        }
                    };
                    m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                    m_variantenListe.Add(df4);

                    // Same template and variant number as the previous block, differing only in
                    // its label and value.
                    df4 = new BT_DruckInfo("Situa_2.d")
                    {
                        VariantenNrInReport = 48,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Vorhandene Versorgung privat"),
                    new BT_DruckVarWert("KVVAlter",analyseKundenDaten.GetPrivatKrankenTagegeldProMonat().ToString("#,##0")+ " EUR")
                         }
                        ,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = nummer1,
                            EintragAnzeigen = false
                        }
                    };
                    m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                    m_variantenListe.Add(df4);

                    // keine Versorgungslücke, bereits ausreichend versorgt
                    if (BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analyseKundenDaten, BT_ST_Versorgungsart.Krankentagegeld, BT_ST_Zahlungsweise.Monatlich_8) <= 0)
                    {
                        // GetVersorgungsLuecke is evaluated for monthly payment. A value of zero
                        // or below means the existing coverage reaches the target, so the no-gap
                        // block is printed without an amount.
                        df4 = new BT_DruckInfo("Situa_2.f")
                        {
                            VariantenNrInReport = 50,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke","Versorgungslücke"),
                         }
                        ,
                            Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                Nummer1 = nummer1,
                                EintragAnzeigen = false
                            }
                        };
                        m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                        m_variantenListe.Add(df4);
                    }
                    else
                    {
                        // Versorung wird nicht ausreichen sein, da Lücke ausgewiesen werden muss
                        df4 = new BT_DruckInfo("Situa_2.e")
                        {
                            VariantenNrInReport = 49,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke","Versorgungslücke"),
                    new BT_DruckVarWert("KLAlter",BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analyseKundenDaten, BT_ST_Versorgungsart.Krankentagegeld, BT_ST_Zahlungsweise.Monatlich_8).ToString("#,##0")+ " EUR")
                         }
                        ,
                            Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                Nummer1 = nummer1,
                                EintragAnzeigen = false
                            }
                        };
                        // The positive gap is obtained by calling GetVersorgungsLuecke a second
                        // time with the same arguments. It is printed with "#,##0", so e.g. 412.6
                        // appears as "413 EUR".
                        m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                        m_variantenListe.Add(df4);
                    }
                }
                else
                {
                    // kein Zielwert angegeben
                    df4 = new BT_DruckInfo("Situa_2.d")
                    {
                        VariantenNrInReport = 48,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                        ,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = nummer1,
                            EintragAnzeigen = false
                        }
                    };
                    // Without a target value only this placeholder row follows the heading, so
                    // neither existing coverage nor a gap appears for sick pay.
                    m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                    m_variantenListe.Add(df4);
                }
                #endregion
            }
            #endregion





            #region Einkommenssicherung

            // Einkommenssicherung

            BT_VersorgungsSumme vsEKSErg = null;
            // Both income-protection objects are kept outside the if so the final graphic can use
            // vsEKSErg; they remain null when Existenzsicherheit was not captured.
            BT_Versorgungsbaustein vsEKS = null;
            if (
                AnalyseDaten.GetTeilanalyseErfassung(
                    BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
            {
                // The wish supplies the target (Wert) and the sum supplies the existing coverage
                // (NettoWert).
                vsEKS = analyseKundenDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                vsEKSErg = analyseKundenDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                // Unlike the sick-pay blocks, all income-protection blocks are added to
                // m_variantenListe only, without hidden TOC entries.
                df4 = new BT_DruckInfo("Situa_2.b")
                {
                    VariantenNrInReport = 46,
                    Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                    VariablenListe = new List<BT_DruckVarWert> {
                     new BT_DruckVarWert("Versorgung", prioNr + ") Einkommenssicherung ")
               }
                };
                prioNr++;
                m_variantenListe.Add(df4);

                // The target row, coverage row and gap are printed only when the wish, its value
                // and the sum all exist; otherwise the else branch prints only the placeholder
                // row.
                if (vsEKS != null && vsEKS.Wert != null &&  vsEKSErg != null )
                {
                    // A sum without NettoWert also falls back to the placeholder row, with no
                    // target row printed.
                    if (vsEKSErg.NettoWert != null)
                    {
                        df4 = new BT_DruckInfo("Situa_2.c")
                            {
                                VariantenNrInReport = 47,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Ziel","Versorgungsziel"),
                    new BT_DruckVarWert("hoch", HinweiseHelfer.AddHinweis(hinweise, "Als Versorgungsziel ist eine vollständige Absicherung bis zum aktuellen Nettoeinkommen vorgegeben.").ToString() ),
                    new BT_DruckVarWert("hoch1",""),
                    new BT_DruckVarWert("hoch2",""),
                    new BT_DruckVarWert("KZAlter",vsEKS.Wert.Value.ToString("#,##0")+ " EUR"),
                    new BT_DruckVarWert("KZAlter2","")
                         }
                            };
                            m_variantenListe.Add(df4);

                        df4 = new BT_DruckInfo("Situa_2.d")
                        {
                            VariantenNrInReport = 48,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Vorhandene Versorgung"),
                    new BT_DruckVarWert("KVVAlter",vsEKSErg.NettoWert.Value.ToString("#,##0")+ " EUR")
                         }
                        };
                        m_variantenListe.Add(df4);

                        // Both amounts are rounded to whole euros before comparing; decimal.Round
                        // sends halves to the even neighbour. Target 2500.40 and net coverage
                        // 1800.60 become 2500 and 1801, giving a printed gap of "699 EUR". A
                        // difference of zero or less prints the no-gap block.
                        decimal beduerfnis = decimal.Round(vsEKS.Wert.Value);
                        decimal ergebnis = decimal.Round(vsEKSErg.NettoWert.Value);
                        if (beduerfnis - ergebnis <= 0 )
                        {
                            // keine Versorgungslücke, bereits ausreichend versorgt

                            df4 = new BT_DruckInfo("Situa_2.f")
                            {
                                VariantenNrInReport = 50,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke",KundeAlsPerson.IstBeamter()?"Lücke bei Dienstunfähigkeit":"Lücke bei Berufsunfähigkeit"),
                         }
                            };
                            // The gap label depends on IstBeamter, naming Dienstunfähigkeit for
                            // civil servants and Berufsunfähigkeit otherwise, in both the gap and
                            // the no-gap block.
                            m_variantenListe.Add(df4);
                        }
                        else
                        {
                            // Versorung wird nicht ausreichen sein, da Lücke ausgewiesen werden muss

                            df4 = new BT_DruckInfo("Situa_2.e")
                            {
                                VariantenNrInReport = 49,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke",KundeAlsPerson.IstBeamter() ?"Lücke bei Dienstunfähigkeit":"Lücke bei Berufsunfähigkeit"),
                    new BT_DruckVarWert("KLAlter",(Math.Max(beduerfnis-ergebnis,0)).ToString("#,##0")+ " EUR")
                         }
                            };
                            // Only this branch supplies KLAlter with an amount; Situa_2.f receives
                            // just the label.
                            m_variantenListe.Add(df4);
                        }
                    }
                    else
                    {
                        df4 = new BT_DruckInfo("Situa_2.d")
                        {
                            VariantenNrInReport = 48,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                        };
                        m_variantenListe.Add(df4);
                    }
                }
                else
                {
                    // kein Zielwert angegeben
                    df4 = new BT_DruckInfo("Situa_2.d")
                    {
                        VariantenNrInReport = 48,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                        
                    };
                    m_variantenListe.Add(df4);
                }
            }
            #endregion

            #region Hinterbliebenenversorgung

            // Hinterbliebenen
            BT_VersorgungsSumme vsGHVIVResult = null;
            BT_Versorgungsbaustein vsGHVIV = null;
            if (
              AnalyseDaten.GetTeilanalyseErfassung(
                    BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
            {

                // Survivors' protection uses the Tod coverage type. vsGHVIV and vsGHVIVResult are
                // both passed to the graphic later and are null if this section was skipped.
                vsGHVIV = analyseKundenDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Tod);
                vsGHVIVResult = analyseKundenDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Tod);
                // Heading for survivors, numbered with the current prioNr.
                df4 = new BT_DruckInfo("Situa_2.b")
                 {
                     VariantenNrInReport = 46,
                     Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                     VariablenListe = new List<BT_DruckVarWert> {
                 new BT_DruckVarWert("Versorgung", prioNr + ") Schutz für Hinterbliebene")
            }
                 };
                prioNr++;
                m_variantenListe.Add(df4);

                if (vsGHVIV != null && vsGHVIV.Wert != null && vsGHVIVResult != null)
                {
                    // Here the existing coverage is taken from the sum's Wert, not NettoWert as in
                    // the income and retirement sections, and that same Wert is compared with the
                    // target below.
                    if (vsGHVIVResult.Wert != null)
                    {
                        // eingegebener Zielwert
                        df4 = new BT_DruckInfo("Situa_2.c")
                        {
                            VariantenNrInReport = 47,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Ziel","Versorgungsziel"),
                    new BT_DruckVarWert("hoch", HinweiseHelfer.AddHinweis(hinweise, "Als Versorgungsziel ist eine vollständige Absicherung bis zum aktuellen Nettoeinkommen vorgegeben.").ToString() ),
                    new BT_DruckVarWert("hoch1",""),
                    new BT_DruckVarWert("hoch2",""),
                    new BT_DruckVarWert("KZAlter",vsGHVIV.Wert.Value.ToString("#,##0")+ " EUR"),
                    new BT_DruckVarWert("KZAlter2","")
                         }
                        };
                        m_variantenListe.Add(df4);

                        df4 = new BT_DruckInfo("Situa_2.d")
                        {
                            VariantenNrInReport = 48,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Vorhandene Versorgung"),
                    new BT_DruckVarWert("KVVAlter",vsGHVIVResult.Wert.Value.ToString("#,##0")+ " EUR")
                         }
                        };
                        m_variantenListe.Add(df4);

                        // Same whole-euro rounding and comparison as for income protection. A
                        // target of 150000 against coverage of 90000 prints "60.000 EUR" under a
                        // German culture, while coverage of 150000 or more prints the no-gap
                        // block.
                        decimal beduerfnis = decimal.Round(vsGHVIV.Wert.Value);
                          decimal ergebnis = decimal.Round(vsGHVIVResult.Wert.Value);
                        if (beduerfnis - ergebnis <= 0)
                       {
                            // keine Versorgungslücke, bereits ausreichend versorgt

                            df4 = new BT_DruckInfo("Situa_2.f")
                            {
                                VariantenNrInReport = 50,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke","Lücke der Hinterbliebenenvorsorge"),
                         }
                            };
                            m_variantenListe.Add(df4);
                        }
                        else
                        {
                            // Versorung wird nicht ausreichen sein, da Lücke ausgewiesen werden muss

                            df4 = new BT_DruckInfo("Situa_2.e")
                            {
                                VariantenNrInReport = 49,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke", "Lücke der Hinterbliebenenvorsorge"),
                    new BT_DruckVarWert("KLAlter",(Math.Max(beduerfnis-ergebnis,0)).ToString("#,##0")+ " EUR")
                         }
                            };
                            m_variantenListe.Add(df4);
                        }
                    }
                    else
                    {
                        // Placeholder row when the survivors' sum has no Wert.
                        df4 = new BT_DruckInfo("Situa_2.d")
                        {
                            VariantenNrInReport = 48,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                        };
                        m_variantenListe.Add(df4);
                    }
                }
                else
                {
                    // kein Zielwert angegeben
                    df4 = new BT_DruckInfo("Situa_2.d")
                    {
                        VariantenNrInReport = 48,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                    };
                    m_variantenListe.Add(df4);
                }

            }
            #endregion



            #region Rente

            // Rente
            BT_VersorgungsSumme vsGRErgebnis = null;
            // The retirement section is gated by Zukunftssicherheit rather than
            // Existenzsicherheit, so it can be the only section printed; its heading is then "1)".
            BT_Versorgungsbaustein vsGR = null;
            if (
                AnalyseDaten.GetTeilanalyseErfassung(
                    BT_ST_TeilanalyseArt.Zukunftssicherheit) == true)
            {

                vsGR = analyseKundenDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
                vsGRErgebnis = analyseKundenDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
                // The heading block is created without variables; its label is filled in below
                // depending on IstBeamter.
                df4 = new BT_DruckInfo("Situa_2.b")
                {
                    VariantenNrInReport = 46,
                    Abstand = Druck.BT_BausteinAbstand.Abschnitt
                    
                };

                // Civil servants get "Pensionssicherheit", everyone else "Rentensicherheit".
                if (KundeAlsPerson.IstBeamter())
                {
                    df4.VariablenListe = new List<BT_DruckVarWert> {
                     new BT_DruckVarWert("Versorgung", prioNr + ") Pensionssicherheit")
               };
                }
                else
                {
                    df4.VariablenListe = new List<BT_DruckVarWert> {
                     new BT_DruckVarWert("Versorgung", prioNr + ") Rentensicherheit ")
               };
                }
                prioNr++;
                m_variantenListe.Add(df4);

                if (vsGR != null && vsGR.Wert != null &&  vsGRErgebnis!= null)
                {
                    // eingegebener Zielwert
                    if (vsGRErgebnis.NettoWert != null  && vsGR.Wert != null)
                    {

                        // prüfen ob Kundeneingabe
                        bool kundenEingabe = false;
                        // Decides which footnote the target row gets by comparing the string form
                        // of the entry mode with "Kundeneingabe". The wished baustein for Alter is
                        // dereferenced without a null check, so it must exist whenever the wish
                        // checked above exists.
                        if (BT_NaeherungErfassungInfo.Create(AnalysePartnerDatenKunde.GetGewuenschterVersorgungsbaustein(BT_ST_Versorgungsart.Alter).VorgabeArt).NaeherungErfassung.ToString() == "Kundeneingabe")
                        {
                            kundenEingabe = true;
                        }

                    // Zielwert und gewünschte Alter für Altersvorsorge
                        df4 = new BT_DruckInfo("Situa_2.c")
                            {
                                VariantenNrInReport = 47,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Ziel","Versorgungsziel"),
                    new BT_DruckVarWert("hoch",kundenEingabe ?HinweiseHelfer.AddHinweis(hinweise, "Das Versorgungsziel wurde von Ihnen vorgegeben").ToString():HinweiseHelfer.AddHinweis(hinweise, "Als Versorgungsziel ist eine vollständige Absicherung bis zum aktuellen Nettoeinkommen vorgegeben.").ToString() ),
                    new BT_DruckVarWert("hoch1",""),
                    new BT_DruckVarWert("hoch2",""),
                    new BT_DruckVarWert("KZAlter",vsGR.Wert.Value.ToString("#,##0")+ " EUR"),
                    new BT_DruckVarWert("KZAlter2","")
                         }
                            };
                            // When the customer entered the target, a different footnote text is
                            // registered than in the other sections. The marker shown is whatever
                            // AddHinweis returns for the chosen text.
                            m_variantenListe.Add(df4);

                        df4 = new BT_DruckInfo("Situa_2.d")
                        {
                            VariantenNrInReport = 48,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Vorhandene Versorgung"),
                    new BT_DruckVarWert("KVVAlter",vsGRErgebnis.NettoWert.Value.ToString("#,##0")+ " EUR")
                         }
                        };
                        m_variantenListe.Add(df4);

                        // Same rounding rule as above, applied to the NettoWert of the retirement
                        // sum: a target of 3000 against 2200 net prints "800 EUR".
                        decimal beduerfnis = decimal.Round(vsGR.Wert.Value);
                        decimal ergebnis = decimal.Round(vsGRErgebnis.NettoWert.Value);
                        if (beduerfnis - ergebnis <= 0)
                        {
                            // keine Versorgungslücke, bereits ausreichend versorgt

                            df4 = new BT_DruckInfo("Situa_2.f")
                            {
                                VariantenNrInReport = 50,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke","Lücke im Alter"),
                         }
                            };
                            m_variantenListe.Add(df4);
                        }
                        else
                        {
                            // Versorung wird nicht ausreichen sein, da Lücke ausgewiesen werden muss

                            df4 = new BT_DruckInfo("Situa_2.e")
                            {
                                VariantenNrInReport = 49,
                                Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                                VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("Luecke","Lücke im Alter"),
                    new BT_DruckVarWert("KLAlter",(Math.Max(beduerfnis-ergebnis,0)).ToString("#,##0")+ " EUR")
                         }
                            };
                            m_variantenListe.Add(df4);
                        }
                    }
                    else
                    {
                        // Placeholder row when the retirement sum has no NettoWert.
                        df4 = new BT_DruckInfo("Situa_2.d")
                        {
                            VariantenNrInReport = 48,
                            Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                            VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                        };
                        m_variantenListe.Add(df4);
                    }
                }
                else
                {
                    // Placeholder row when the wish, its value or the sum is missing.
                    df4 = new BT_DruckInfo("Situa_2.d")
                    {
                        VariantenNrInReport = 48,
                        Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                        VariablenListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("VersText","Absicherung nicht bekannt"),
                    new BT_DruckVarWert("KVVAlter","")
                         }
                        };
                        m_variantenListe.Add(df4);
                }
            }
            #endregion
            #endregion

            #region Grafiken

            // Grafik Lücke KVBUTOD
            var vs = (AnalysePartnerDatenKunde != null ? AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Krankentagegeld) : null);
             // The sick/income/death graphic receives the wished sick-pay and survivors'
             // bausteins, the sick-pay sum fetched just above (null when AnalysePartnerDatenKunde
             // is null), the income net sum and the survivors' sum. vsKTG, vsGHVIV, vsEKSErg and
             // vsGHVIVResult are still null here when their section was skipped.
             df4 = ErzeugeGrafikLückeKvBuTod(vsKTG, vsGHVIV, vs,
                                                vsEKSErg, vsGHVIVResult);

             // A null return means no graphic is printed. Otherwise the graphic gets a hidden TOC
             // entry under the chapter number before it is appended.
             if (df4 != null)
             {
                 df4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                 {
                     Nummer1 = nummer1,
                     EintragAnzeigen = false
                 };
                 m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                 m_variantenListe.Add(df4);
             }
             

            // Grafik Lücke Alter
            df4 = ErzeugeGrafikLückeAlter(vsGR, vsGRErgebnis);




            // Same handling for the retirement graphic, built from the wish and sum of the Alter
            // section; both are null when Zukunftssicherheit was not captured.
            if (df4 != null)
            {
                df4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Nummer1 = nummer1,
                    EintragAnzeigen = false
                };
                m_inhaltsverzeichnis.Add(df4.Inhaltsverzeichnis);
                m_variantenListe.Add(df4);
            }
            #endregion

            #region Hinweisliste

            //Hinweissätze

            // alle Prio in eine Liste und dann als einen abschnitt mit Liste wiedergeben
            List<BT_DruckInfo> listHint = new List<BT_DruckInfo>();
            // Each footnote becomes one Situatio4 block holding its number ("Hoch2") and its text.
            // Iterating the SortedDictionary yields them in ascending key order, so keys 1 and 2
            // print as footnote 1 and then footnote 2.
            foreach (var item in hinweise)
            {
                // Quellshinweis
                BT_DruckInfo df7 = new BT_DruckInfo("Situatio4")
                {
                    VariantenNrInReport = 52,
                    Abstand = Druck.BT_BausteinAbstand.Abschnitt,
                };

                // Values are appended to the block's VariablenListe instead of being set in an
                // initializer as elsewhere.
                df7.VariablenListe.Add(
                        new BT_DruckVarWert("Hoch2", item.Key.ToString()));
                df7.VariablenListe.Add(
                    new BT_DruckVarWert("TextWegenBerechnung", item.Value));

                listHint.Add(df7);
            }

            // Without any footnote nothing is appended. Otherwise the first block gets the wider
            // SpaltenbreiteGross spacing.
            if (listHint.Count > 0)
            {

                BT_DruckInfo first = listHint.First();
                first.Abstand = BT_BausteinAbstand.SpaltenbreiteGross;

                // Grouping flags and hidden TOC entries are set only when there are at least two
                // footnotes; a single footnote is printed ungrouped and without a TOC entry.
                if (listHint.Count > 1)
                {

                    first.ErsterBausteinInGruppe = true;
                    // Every block, the first and last included, is marked AnGruppeAnhaengen; the
                    // first and last additionally carry the start and end flags.
                    listHint.ForEach(h => h.AnGruppeAnhaengen = true);
                    listHint.Last().LetzterBausteinInGruppe = true;

                    foreach (var item in listHint)
                    {
                        item.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = nummer1,
                            EintragAnzeigen = false
                        };
                        // The footnote blocks are appended to m_variantenListe only after this
                        // loop, so they come after both graphics as the last blocks of the
                        // chapter.
                        m_inhaltsverzeichnis.Add(item.Inhaltsverzeichnis);
                    }
                }


                // Ergebnis
                m_variantenListe.AddRange(listHint);
            }

            #endregion

        }
    }
}
