/*
 * Builds the print blocks for the first pension page and appends them, in page order, to
 * m_variantenListe. The blocks are a header, a year-by-year table of own contributions, allowances
 * and tax savings, a totals row, an extra block when the contract runs past age 67, and an
 * optional provision comparison table with its follow-on block. Which variant of each block is
 * used depends on whether a partner contract exists and whether a tax view is both requested and
 * possible. The tax-table label built for the header is reused in the comparison table. The sums
 * gathered while filling the yearly table feed the totals block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;


namespace SYRIVO.Net.BL.LebenDruck
{

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        
        #region F1   Seite 1 - Das ist Ihre BAV - Rente

        /// <summary>
        /// Generiert die Bausteine der Aufwands- und Leistungsrechnung mit Zulagen im Bereich Renten
        /// </summary>
        private void AufwandsUndLeistungsrechnungZulagenRente()
        {
            // Holds the tax-table label. It is built once from the customer's income tax settings,
            // written to the header as BT001_Z13 and written again under the same name into the
            // comparison table at the end, so both blocks show the same text.
            StringBuilder sb = new StringBuilder();
            // Counter for the row variable names Zeile0, Zeile1 and so on. It only advances when a
            // row is actually added, so the names stay gapless even when years are skipped.
            var parameter = 0;

            bool istSteuerlicheBetrachtungMoeglich;
            BT_DruckInfo druckInfo;
            var zeile = new List<BT_DruckVarWert>();

            BT_NettoVerlauf nettoverlaufDaten;
            int lebensAlterVersicherterKunde;
            // Running totals for the Gesamt row. Allowances, partner contributions and savings are
            // added for every non-null yearly entry, including years whose row is not printed
            // because the customer contribution is zero.
            decimal summeEigenbeitraegeKunde = 0;
            decimal summeZulagenKunde = 0;
            decimal summeEigenbeitraegePartner = 0;
            decimal summeSteuerersparnisGesamt = 0;
            decimal summeEigenbeitragNachSteuerGesamt = 0;
            decimal summeZulagenPartner = 0;
            decimal summeSteuerersparnis = 0;
            decimal summeEigenbeitragNachSteuer = 0;

            // Occupation flags for the customer. They are set in the F1d part and decide the
            // comparison table variant and the label of its customer row.
            bool beamter = false;
            bool selbststaendig = false;
            bool arbeitsuchend = false;


            // The tax view counts as possible only when the first income entry has a gross annual
            // income above zero. No person, an empty income list or a zero income leave it false,
            // which selects the .1 variants unless a partner contract exists.
            istSteuerlicheBetrachtungMoeglich = false;
            if (KundeAlsPerson != null && KundeAlsPerson.Einkommen != null && KundeAlsPerson.Einkommen.Count() > 0 && KundeAlsPerson.Einkommen.First() != null)
            {
                if (KundeAlsPerson.Einkommen.First().Bruttojahreseinkommen > 0M)
                {
                    istSteuerlicheBetrachtungMoeglich = true;
                }
            }

            druckInfo = null;
            // Three-way choice repeated for the header, table and totals blocks. A partner
            // contract always selects the .3 variants. Otherwise .1 is used when the tax view is
            // not requested or not possible, and .2 only when it is both requested and possible.
            // The three places use the same conditions, so the chosen blocks belong together.
            if (VertragFuerPartnerVorhanden)
            {     
                druckInfo = new BT_DruckInfo("B001F1.3a")
                                             {
                                                 VariantenNrInReport = 104,
                                                 BausteinAufNeuerSeite = true,
                                                 ElmevexName = "BT_Leben_F.elmevex"
                                             };
            }
            else if (!IstSteuerlicheBetrachtungGewuenscht | istSteuerlicheBetrachtungMoeglich == false)
            {   
                druckInfo = new BT_DruckInfo("B001F1.1a")
                            {
                                VariantenNrInReport = 100,
                                BausteinAufNeuerSeite = true,
                                ElmevexName = "BT_Leben_F.elmevex"
                            };
            }
            else
            {   
                druckInfo = new BT_DruckInfo("B001F1.2a")
                            {
                                VariantenNrInReport = 102,
                                BausteinAufNeuerSeite = true,
                                ElmevexName = "BT_Leben_F.elmevex"
                            };
            }

            // With the tax approximated from taxable income, the label names the basic or
            // splitting table followed by Ueberschuesse.Beginn. Otherwise it shows the assumed tax
            // rate in retirement with a percent sign. If neither setting is present, the label
            // stays empty and an empty string is printed.
            if (KundeAlsPerson != null && KundeAlsPerson.Einkommenssteuer != null && KundeAlsPerson.Einkommenssteuer.NaeherungsrechnungDurchZVE.HasValue && KundeAlsPerson.Einkommenssteuer.NaeherungsrechnungDurchZVE == true)
            {
                if (KundeAlsPerson.HatSteuerrechnungsartGrundtabelle())
                {   sb.Append("Grundtabelle ");
                    sb.Append(Ueberschuesse.Beginn);
                }
                else
                {   sb.Append("Splittingtabelle ");
                    sb.Append(Ueberschuesse.Beginn);
                }
            }
            else if (KundeAlsPerson != null && KundeAlsPerson.Einkommenssteuer != null && KundeAlsPerson.Einkommenssteuer.AngenommenerSteuersatzImAlter.HasValue)
            {   sb.Append("Steuersatz Rentenphase ");
                sb.Append(KundeAlsPerson.Einkommenssteuer.AngenommenerSteuersatzImAlter);
                sb.Append(" %");
            }
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT001_Z13", sb.ToString())); 
            
            // Without a customer the name variable is still added, as an empty string, so VN is
            // always present in the header.
            if (Kunde != null)
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VN", Kunde.NamensString(true)));
            }
            else
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VN", ""));
            }            

            // A null answer from IstKirchensteuerpflichtig is treated like false and prints
            // "nein".
            if (KundeAlsPerson != null && KundeAlsPerson.IstKirchensteuerpflichtig().HasValue && KundeAlsPerson.IstKirchensteuerpflichtig() == true)
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT001_Z14","ja"));
            }
            else
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT001_Z14", "nein"));
            }
               
            // The header goes into the list first; the table, totals and all later blocks are
            // appended after it.
            m_variantenListe.Add(druckInfo);


            // The table block uses the same three-way rule as the header, with spacing vor5 and
            // the new-page table header marker.
            if (VertragFuerPartnerVorhanden)
            {
                druckInfo = new BT_DruckInfo("B001F1.3b")
                                             {
                                                 VariantenNrInReport = 105,
                                                 Abstand = BT_BausteinAbstand.vor5,
                                                 ZusatzInfo = BT_BausteinZusatzInfo.Tabellenkopf_NeueSeiteF,
                                                 VariablenListe = new List<BT_DruckVarWert>()
                                             };
            }
            else if (!IstSteuerlicheBetrachtungGewuenscht | istSteuerlicheBetrachtungMoeglich == false)
            {
                druckInfo = new BT_DruckInfo("B001F1.1b")
                            {
                                VariantenNrInReport = 101,
                                Abstand = BT_BausteinAbstand.vor5,
                                ZusatzInfo = BT_BausteinZusatzInfo.Tabellenkopf_NeueSeiteF,
                                VariablenListe = new List<BT_DruckVarWert>()
                            };
            }
            else
            {     
                druckInfo = new BT_DruckInfo("B001F1.2b")
                            {
                                VariantenNrInReport = 103,
                                Abstand = BT_BausteinAbstand.vor5,
                                ZusatzInfo = BT_BausteinZusatzInfo.Tabellenkopf_NeueSeiteF
                            };
            }

            // Net history of the main product, one entry per year. The loop below turns each entry
            // into one table row and updates the running sums.
            nettoverlaufDaten = AnalyseDaten.GetNettoVerlauf(_hvProd.ID);

            if (nettoverlaufDaten != null && nettoverlaufDaten.Verlaufseintrag != null)
            {
                // Null entries are skipped entirely and add neither a row nor anything to the
                // sums.
                foreach (var nVE in nettoverlaufDaten.Verlaufseintrag.Where(_eintrag => _eintrag != null))
                {
                    // A new cell list is created for each year because the list object itself
                    // becomes the value of one ZeileN variable; reusing it would put later years'
                    // cells into earlier rows.
                    zeile = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Jahr", nVE.Jahr.ToString()) };

                    // Comparison history without the new provision; its taxes minus the taxes with
                    // the provision give the yearly saving. It is fetched again for each entry and
                    // is null when AnalyseDaten is null.
                    BT_NettoVerlauf ohneVersorgung = AnalyseDaten == null ? null : AnalyseDaten.GetNettoVerlaufOhneVersorgung();
                    BT_Verlaufseintrag verlaufseintragOhneVersorgung = null;
                    

                    // A missing contribution object prints "<Wert fehlt>" and adds nothing to the
                    // sum. A present one prints the Gesamt_7 yearly customer contribution, blank
                    // when not above zero, and is summed whatever its sign.
                    if (nVE.Versorgungsbeitrag != null)
                    {
                        if (nVE.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Gesamt_7) > 0M)
                        {
                            zeile.Add(new BT_DruckVarWert("Eigenbeitrag", nVE.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Gesamt_7).ToString("N2")));
                        }
                        else
                        {
                            zeile.Add(new BT_DruckVarWert("Eigenbeitrag", ""));
                        }

                        summeEigenbeitraegeKunde += nVE.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Gesamt_7);
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Eigenbeitrag", "<Wert fehlt>"));
                    }

                    // The allowance cell follows the same rule, except that a missing allowance
                    // prints blank rather than a missing-value marker.
                    if (nVE.Zulage != null)
                    {
                        if (nVE.Zulage.GesZulage(0) > 0)
                        {
                            zeile.Add(new BT_DruckVarWert("Zulagenbetrag", nVE.Zulage.GesZulage(0).ToString("N2")));
                        }
                        else
                        {
                            zeile.Add(new BT_DruckVarWert("Zulagenbetrag", ""));
                        }

                        summeZulagenKunde += nVE.Zulage.GesZulage(0);
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Zulagenbetrag", ""));
                    }

                    // The comparison entry is looked up by year only when the tax view is
                    // requested and the entry has a year. In every other case it stays null, which
                    // blanks all saving cells of this row.
                    if (IstSteuerlicheBetrachtungGewuenscht)
                    {
                        if (nVE.Jahr.HasValue)
                        {
                            verlaufseintragOhneVersorgung = ohneVersorgung == null ? null : ohneVersorgung.GetVerlaufseintrag(0, (int)nVE.Jahr);
                        }
                    }

                    // Total tax of the year with the provision; the saving cells below subtract it
                    // from the tax of the comparison entry.
                    decimal steuer = (nVE).GesamteSteuer();
                    decimal steuerOhneVersorgung;

                    if (verlaufseintragOhneVersorgung != null)
                    {
                        steuerOhneVersorgung = (verlaufseintragOhneVersorgung).GesamteSteuer();
                    }
                    else
                    {
                        // Without a comparison entry the "without" tax is taken as 0; the
                        // customer saving cells below are then left blank.
                        steuerOhneVersorgung = 0;
                    }


                    // Partner cells are only added per row in the partner variant, while the
                    // totals row always carries all columns.
                    if (VertragFuerPartnerVorhanden)
                    {
                        if (nVE.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.Gesamt_7) > 0M)
                        {
                            zeile.Add(new BT_DruckVarWert("EigenbeitragP", nVE.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.Gesamt_7).ToString("N2")));
                        }
                        else
                        {
                            zeile.Add(new BT_DruckVarWert("EigenbeitragP", ""));
                        }

                        // The partner contribution is summed even when it is not above zero,
                        // matching the customer column.
                        summeEigenbeitraegePartner += nVE.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.Gesamt_7);
                        decimal wert;

                        // Household figures use the same tax difference as the customer saving,
                        // but the net cost subtracts it from both contributions. Example: customer
                        // 2,400.00, partner 1,200.00 and a saving of 800.00 give
                        // EBNachSteuerGesamt 2,800.00.
                        if (verlaufseintragOhneVersorgung != null) 
                        {
                            wert = (steuerOhneVersorgung - steuer);
                            zeile.Add(new BT_DruckVarWert("SteuerersparnisGesamt", (wert).ToString("N2")));
                            summeSteuerersparnisGesamt += wert;
                            wert = (nVE.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Gesamt_7) +
                                    nVE.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.Gesamt_7)) - (steuerOhneVersorgung - steuer);
                            zeile.Add(new BT_DruckVarWert("EBNachSteuerGesamt",(wert).ToString("N2")));
                            summeEigenbeitragNachSteuerGesamt += wert;
                        }
                        else
                        {
                            zeile.Add(new BT_DruckVarWert("SteuerersparnisGesamt", ""));
                            zeile.Add(new BT_DruckVarWert("EBNachSteuerGesamt", ""));
                        }
                            

                        // A missing partner allowance counts as 0, so the cell is blank and the
                        // partner sum is unchanged.
                        if (nVE.PartnerZulage != null)
                        {
                            wert = (nVE.PartnerZulage.GesZulage(0));
                        }
                        else
                        {
                            wert = 0;
                        }
                        
                        if (wert > 0)
                        {
                            zeile.Add(new BT_DruckVarWert("ZulagenbetragP", (wert).ToString("N2")));
                        }
                        else
                        {
                            zeile.Add(new BT_DruckVarWert("ZulagenbetragP", ""));
                        }

                        // The partner allowance sum also grows in years whose row is later not
                        // printed.
                        summeZulagenPartner += wert;
                    }

                    // Like the household columns this block only fills values when a comparison
                    // entry exists; otherwise both cells stay empty.
                    if (IstSteuerlicheBetrachtungGewuenscht && verlaufseintragOhneVersorgung != null)
                    {
                        // Customer view. Example: a tax of 5,000.00 without the provision and
                        // 4,200.00 with it give a saving of 800.00. A customer contribution of
                        // 2,400.00 then leaves 1,600.00 as EBNachSteuer. A negative difference is
                        // printed and summed unchanged.
                        decimal wert = (steuerOhneVersorgung - steuer);
                        
                        zeile.Add(new BT_DruckVarWert("Steuerersparnis", (wert).ToString("N2")));
                        summeSteuerersparnis += wert;

                        wert = (nVE.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Gesamt_7) - (steuerOhneVersorgung - steuer));

                        zeile.Add(new BT_DruckVarWert("EBNachSteuer", (wert).ToString("N2")));
                        summeEigenbeitragNachSteuer += wert;
                    }
                    else if (IstSteuerlicheBetrachtungGewuenscht)
                    {
                        // With the tax view requested but no comparison entry, both cells are
                        // still added as blanks so every row of a tax-view table carries them.
                        zeile.Add(new BT_DruckVarWert("Steuerersparnis", ""));
                        zeile.Add(new BT_DruckVarWert("EBNachSteuer", ""));
                    }

                    // Only years with a present and positive customer contribution become a
                    // printed row; the sums above were already updated for the year either way.
                    if (nVE.Versorgungsbeitrag != null && nVE.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Gesamt_7) > 0M)
                    {
                        // The whole cell list is stored as a single variable ZeileN inside the
                        // table block.
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + parameter, zeile));
                        parameter++;
                    }
                }
            }

            // The table block is added even when the history is missing or empty; it then carries
            // no row variables.
            m_variantenListe.Add(druckInfo);


            // The totals block variant follows the same three-way rule; its spacing is set after
            // construction so it applies to all three.
            if (VertragFuerPartnerVorhanden)
            {
                druckInfo = new BT_DruckInfo("001F1.3bb")
                {
                    VariantenNrInReport = 132
                };
            }
            else if (!IstSteuerlicheBetrachtungGewuenscht | istSteuerlicheBetrachtungMoeglich == false)
            {
                druckInfo = new BT_DruckInfo("001F1.1bb")
                {
                    VariantenNrInReport = 130
                };
            }
            else
            {
                druckInfo = new BT_DruckInfo("001F1.2bb")
                {
                    VariantenNrInReport = 131
                };
            }

            druckInfo.Abstand = BT_BausteinAbstand.vor5;
            // All eight totals are written in every variant. Sums that never change in a variant,
            // such as the partner ones without a partner contract, therefore print as a formatted
            // zero rather than blank.
            zeile = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Jahr", "Gesamt") };
            zeile.Add(new BT_DruckVarWert("Eigenbeitrag", summeEigenbeitraegeKunde.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("Zulagenbetrag", summeZulagenKunde.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("EigenbeitragP", summeEigenbeitraegePartner.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("SteuerersparnisGesamt", summeSteuerersparnisGesamt.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("EBNachSteuerGesamt", summeEigenbeitragNachSteuerGesamt.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("ZulagenbetragP", summeZulagenPartner.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("Steuerersparnis", summeSteuerersparnis.ToString("N2")));
            zeile.Add(new BT_DruckVarWert("EBNachSteuer", summeEigenbeitragNachSteuer.ToString("N2")));


            // Unlike the table block, the totals cells become the block's own variables instead of
            // a nested ZeileN entry.
            druckInfo.VariablenListe = zeile;

            m_variantenListe.Add(druckInfo);
            
            
            #endregion 
            #region F1c   Sonderfall Aufwand/Leistung bei Ablauf im Rentenalter

            // Pruefen, ob Baustein benötigt wird.
            lebensAlterVersicherterKunde = 67;
            // The age is the insured person's age on the expiry date of the main product. It stays
            // at the default 67, which does not trigger the block, when either date is missing.
            if (insuredPerson.Geburtsdatum_DateTime.HasValue)
            {
                if (_hvProd.Ablauf_DateTime.HasValue)
                {
                    lebensAlterVersicherterKunde = BT_AllgemeineFunktionen.Lebensalter((DateTime)insuredPerson.Geburtsdatum_DateTime, (DateTime)_hvProd.Ablauf_DateTime);
                }
            }
            // Example: an insured person who is 68 on the expiry date gets block B001F1c.1; at
            // exactly 67 nothing is added.
            if (lebensAlterVersicherterKunde > 67)
            {
                druckInfo = new BT_DruckInfo("B001F1c.1")
                            {
                                VariantenNrInReport = 140,
                                Abstand = BT_BausteinAbstand.vor1
                            };
                m_variantenListe.Add(druckInfo);
            }

            #endregion 
            #region F1d   Anhängender Baustein je nach individueller Situation
                  
            // selbstständiger ?            
            beamter = false;
            selbststaendig = false;
            arbeitsuchend = false;

            // ist Kunde arbeitsuchend
            if (insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.StellungImBeruf != null && insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
            {
                // Only UnbeschaeftigerNicht_14 counts as job-seeking; the variant choice below
                // treats it together with self-employment.
                arbeitsuchend = true;
            }

            // ist Kunde selbststaendig ?
            if (insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.StellungImBeruf != null)
            {
                // Freiberufler_05, FreierMitarbeiter_12 and Selbststaendiger_04 set the
                // self-employed flag; no other occupation value does.
                if (insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 ||
                    insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12 ||
                    insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04)
                {
                    selbststaendig = true;
                }
            }

            // ist Kunde Beamter
            if (insuredPerson.IstBeamter())
            {
                beamter = true;
            }

            
            // Group block for the provision comparison. It stays null in the cases that print no
            // comparison table, and then nothing after the selection is added.
            BT_DruckInfoGruppen dBausteingruppe = null;

            // ggf. Nachversorgung holen
            BT_VersorgungsSumme versorgungNachAbschlussKunde = null;
            // Provision after closing for the customer, requested with this contract's product ID.
            // Tab1 shows these values in the unsuffixed columns, and the current sum fetched next
            // in the _o columns.
            if (AnalysePartnerDatenKunde != null)
            {
                versorgungNachAbschlussKunde = AnalysePartnerDatenKunde.GetVersorgungNachAbschluss(BT_ST_Versorgungsart.MindestSite_1, new string[] { LebenProdukt.ID });
            }

            BT_VersorgungsSumme versorgungsSummeKunde = null;
            if (AnalysePartnerDatenKunde != null)
            {
                versorgungsSummeKunde = AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.MindestSite_1);
            }

            BT_VersorgungsSumme versorgungNachAbschlussEhepartner = null;            
            // The partner's after-closing provision is fetched only with a partner contract, using
            // the ID of that contract's first life product. The partner's current sum is fetched
            // whenever partner analysis data exists.
            if (AnalysePartnerDatenLebensEhepartner != null && VertragFuerPartnerVorhanden)
            {
                versorgungNachAbschlussEhepartner = AnalysePartnerDatenLebensEhepartner.GetVersorgungNachAbschluss(BT_ST_Versorgungsart.MindestSite_1, new string[] { VertragFuerPartner.GetErstesLebenProdukt().ID });
            }

            BT_VersorgungsSumme versorgungsSummeEhepartner = null;
            if (AnalysePartnerDatenLebensEhepartner != null)
            {
                versorgungsSummeEhepartner = AnalysePartnerDatenLebensEhepartner.GetVersorgungsSumme(BT_ST_Versorgungsart.MindestSite_1);
            }

            // Tab1 row positions removed when the matching provision is missing. posKundeBetrieb
            // is removed without a Steuerlich_9 provision, posKundePrivat without a
            // NichtSteuerlich_6 provision, and posKundeGesetzlich without a monthly BAV provision.
            // The defaults 3, 4 and 5 stay for the partner variants; the single-customer variants
            // reassign them.
            int posKundeGesetzlich = 3;
            int posKundePrivat = 4;
            int posKundeBetrieb = 5;

            dBausteingruppe = null;

            // komplexes Haushalt
            if (VertragFuerPartnerVorhanden && IstSteuerlicheBetrachtungGewuenscht)
            {
                // Partner variant with tax view, chosen without checking whether the tax view is
                // possible. It is B001F1b.4 when the after-closing social insurance of both sides
                // together is above zero, otherwise B001F1b.5.
                decimal versorgungVorSteuer = 0;

                if (versorgungNachAbschlussKunde != null && versorgungNachAbschlussKunde.NettoBerechnungsDaten != null)
                {
                    // A missing side or missing net calculation data adds 0 to
                    // versorgungVorSteuer.
                    versorgungVorSteuer = versorgungNachAbschlussKunde.NettoBerechnungsDaten.GesamteSozialVersicherung();
                }

                if (versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                {
                    // Example: customer 120.00 plus partner 0.00 gives 120.00 and selects
                    // B001F1b.4; zero on both sides selects B001F1b.5.
                    versorgungVorSteuer = versorgungVorSteuer + versorgungNachAbschlussEhepartner.NettoBerechnungsDaten.GesamteSozialVersicherung();
                }

                if (versorgungVorSteuer > 0M)
                {
                    dBausteingruppe = new BT_DruckInfoGruppen("B001F1b.4")
                    {
                        VariantenNrInReport = 123
                    };
                }
                else
                {
                    dBausteingruppe = new BT_DruckInfoGruppen("B001F1b.5")
                    {
                        VariantenNrInReport = 124
                    };
                }                    
            }
            // einfache Haushalt
            else if (IstSteuerlicheBetrachtungGewuenscht && (istSteuerlicheBetrachtungMoeglich == true))
            {
                // bei Beamter Versorgung.Pension anzeigen
                if (insuredPerson.IstBeamter())
                {
                    // Single-customer variants are only reached when the tax view is requested and
                    // possible; a partner contract without tax view, or a customer without it,
                    // gets no comparison table. Civil servants are checked first and get B001F1b.2
                    // with removable rows 2, 3 and 4, even if they are also flagged as
                    // self-employed.
                    dBausteingruppe = new BT_DruckInfoGruppen("B001F1b.2")
                    {
                        VariantenNrInReport = 121
                    };
                    posKundeGesetzlich = 2;
                    posKundePrivat = 3;
                    posKundeBetrieb = 4;
                }
                else if (selbststaendig | arbeitsuchend)
                {
                    // A self-employed or job-seeking customer who has any provision of either
                    // legal form, or a monthly BAV provision above zero, gets B001F1b.6 with rows
                    // 1, 2 and 3. Without any of these the customer gets B001F1b.3.
                    if ((AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.MindestSite_1, BT_ST_RechtlicheGestaltung.NichtSteuerlich_6).Count) > 0 || (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.MindestSite_1, BT_ST_RechtlicheGestaltung.Steuerlich_9).Count) > 0 || (AnalysePartnerDatenKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.MindestSite_1) > 0))
                    {
                        dBausteingruppe = new BT_DruckInfoGruppen("B001F1b.6")
                        {
                            VariantenNrInReport = 125
                        };
                        posKundeGesetzlich = 1;
                        posKundePrivat = 2;
                        posKundeBetrieb = 3;
                    }
                    else
                    {
                        // In this case each of the three existence checks further down fails for
                        // the same data, so each asks Tab1 to delete row 99. The value 99 also
                        // keeps the F1d block at the end from being appended.
                        posKundeGesetzlich = 99; 
                        posKundePrivat = 99; 
                        posKundeBetrieb = 99;

                        dBausteingruppe = new BT_DruckInfoGruppen("B001F1b.3")
                        {
                            VariantenNrInReport = 122
                        };
                    }
                }
                // normale Haushalt
                else
                {
                    // All other customers get B001F1b.1 with removable rows 2, 3 and 4.
                    dBausteingruppe = new BT_DruckInfoGruppen("B001F1b.1")
                    {
                        VariantenNrInReport = 120
                    };
                    posKundeGesetzlich = 2;
                    posKundePrivat = 3;
                    posKundeBetrieb = 4;
                }
            }

            // The rest fills one variable list for the group block and a Tab1 entry that records
            // which rows to remove.
            if (dBausteingruppe != null)
            {
                // Tabelle in Versorgungsrechung wird gefuellt und zugewiesen.
                zeile = new List<BT_DruckVarWert>();                

                if (VertragFuerPartnerVorhanden)
                {         
                    // The benefit-phase label takes the year after expiry unless the contract
                    // expires on the first day of January. Example: expiry in June prints the
                    // following year; expiry on the first of January prints that same year.
                    int day = _elProdHv.Ablauf_DateTime.Value.Day;
                    int month = _elProdHv.Ablauf_DateTime.Value.Month;
                    int year = _elProdHv.Ablauf_DateTime.Value.Year;

                    if (day != 1 || month != 1)
                    {
                        year = year + 1;
                    }

                    zeile.Add(new BT_DruckVarWert("LeiPhase", "Leistungsphase Kunde in " + year));
                }

                // The rate is the customer's GRV increase, 0 when unset, printed with one decimal.
                // Without the inflation view the text is empty.
                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    zeile.Add(new BT_DruckVarWert("TextN", "bei " + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0M).ToString("N1") + " % angenommener jährlichen Rentensteigerung"));
                }
                else
                {
                    zeile.Add(new BT_DruckVarWert("TextN", ""));
                }
                
                // The flag passed to GetBruttoGesetzlicheVersorgung follows the inflation setting.
                // RenteGRV and RenteGRV_o get the same value, blank when not above zero. The
                // partner cell is blank when partner analysis data is missing.
                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    decimal wert = AnalysePartnerDatenKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.MindestSite_1, true);
                    zeile.Add(wert > 0 ? new BT_DruckVarWert("RenteGRV", (wert).ToString("N2")) : new BT_DruckVarWert("RenteGRV", ""));
                    zeile.Add(wert > 0 ? new BT_DruckVarWert("RenteGRV_o", (wert).ToString("N2")) : new BT_DruckVarWert("RenteGRV_o", ""));

                    if (AnalysePartnerDatenLebensEhepartner != null)
                    {
                        wert = AnalysePartnerDatenLebensEhepartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.MindestSite_1, true);
                        zeile.Add(wert > 0 ? new BT_DruckVarWert("RenteGRVP", (wert).ToString("N2")) : new BT_DruckVarWert("RenteGRVP", ""));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("RenteGRVP", ""));
                    }
                }
                else
                {
                    decimal wert = AnalysePartnerDatenKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.MindestSite_1, false);
                    zeile.Add(wert > 0 ? new BT_DruckVarWert("RenteGRV", (wert).ToString("N2")) : new BT_DruckVarWert("RenteGRV", ""));
                    zeile.Add(wert > 0 ? new BT_DruckVarWert("RenteGRV_o", (wert).ToString("N2")) : new BT_DruckVarWert("RenteGRV_o", ""));
                    
                    if (AnalysePartnerDatenLebensEhepartner != null)
                    {
                        wert = AnalysePartnerDatenLebensEhepartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.MindestSite_1, false);
                        zeile.Add(wert > 0 ? new BT_DruckVarWert("RenteGRVP", (wert).ToString("N2")) : new BT_DruckVarWert("RenteGRVP", ""));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("RenteGRVP", ""));
                    }
                }
                
                // Monthly total pension of this contract's main insurance, printed without a zero
                // check.
                zeile.Add(new BT_DruckVarWert("RenteZulage", Convert.ToDecimal(_elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2")));
                
                BT_Elementarprodukt el = null;

                // The partner's main insurance is taken from the first further TAA's first life
                // product. Without one, the text "Produkt nicht vorhanden" is printed in place of
                // an amount.
                if (TAA.WeitereTAAs.Count() > 0 && TAA.WeitereTAAs.First().GetLebenProdukte().Count() > 0)
                {
                    el = TAA.WeitereTAAs.First().GetLebenProdukte().First().GetHauptVersicherung();
                }

                if (el != null)
                {
                    zeile.Add(new BT_DruckVarWert("RenteZulageP", Convert.ToDecimal(el.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2")));
                }
                else
                {
                    zeile.Add(new BT_DruckVarWert("RenteZulageP", "Produkt nicht vorhanden"));
                }


                // Current provision for the _o columns: each value is the customer's figure plus
                // the partner's. The partner is added only with a partner contract and partner net
                // calculation data, even for the gross and net values. Example: customer 1,800.00
                // and partner 900.00 give GesVorSteuer_o 2,700.00.
                if (versorgungsSummeKunde != null)
                {
                    decimal wert;
                    wert = 0;

                    // GesVorSteuer
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        // With the inflation view the weighted values at pension start replace
                        // Wert and NettoWert; a null value on either side counts as 0.
                        if (versorgungsSummeKunde.GewichteterWertRentenBeginn != null)
                        {
                            wert = (decimal)versorgungsSummeKunde.GewichteterWertRentenBeginn;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungsSummeEhepartner != null && versorgungsSummeEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungsSummeEhepartner.GewichteterWertRentenBeginn != null)
                            {
                                wert = wert + (decimal)versorgungsSummeEhepartner.GewichteterWertRentenBeginn;
                            }
                        }
                    }
                    else
                    {
                        if (versorgungsSummeKunde.Wert != null)
                        {
                            wert = (decimal)versorgungsSummeKunde.Wert;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungsSummeEhepartner != null && versorgungsSummeEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungsSummeEhepartner.Wert != null)
                            {
                                wert = wert + (decimal)versorgungsSummeEhepartner.Wert;
                            }
                        }
                    }

                    zeile.Add(new BT_DruckVarWert("GesVorSteuer_o", wert.ToString("N2")));                

                    // wert is reset before each column so no amount carries over into the next
                    // cell.
                    wert = 0;
                    // EStG
                    if (versorgungsSummeKunde.NettoBerechnungsDaten != null)
                    {
                        // EStG_o is the total tax and Sozial_o the total social insurance from the
                        // net calculation data, each 0 when those data are missing.
                        wert = versorgungsSummeKunde.NettoBerechnungsDaten.GesamteSteuer();
                    }
                    if (VertragFuerPartnerVorhanden && versorgungsSummeEhepartner != null && versorgungsSummeEhepartner.NettoBerechnungsDaten != null)
                    {
                        wert = wert + versorgungsSummeEhepartner.NettoBerechnungsDaten.GesamteSteuer();
                    }
                    zeile.Add(new BT_DruckVarWert("EStG_o", wert.ToString("N2")));

                    wert = 0;
                    // Sozial
                    if (versorgungsSummeKunde.NettoBerechnungsDaten != null)
                    {
                        wert = versorgungsSummeKunde.NettoBerechnungsDaten.GesamteSozialVersicherung();
                    }
                    if (VertragFuerPartnerVorhanden && versorgungsSummeEhepartner != null && versorgungsSummeEhepartner.NettoBerechnungsDaten != null)
                    {
                        wert = wert + versorgungsSummeEhepartner.NettoBerechnungsDaten.GesamteSozialVersicherung();
                    }
                    zeile.Add(new BT_DruckVarWert("Sozial_o", wert.ToString("N2")));
                                     
                    
                    // Netto
                    wert = 0;
                    // The net column uses the same rule as the gross one: weighted net at pension
                    // start with the inflation view, NettoWert without.
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        if (versorgungsSummeKunde.GewichteterNettoWertRentenBeginn != null)
                        {
                            wert = (decimal)versorgungsSummeKunde.GewichteterNettoWertRentenBeginn;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungsSummeEhepartner != null && versorgungsSummeEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungsSummeEhepartner.GewichteterNettoWertRentenBeginn != null)
                            {
                                wert = wert + (decimal)versorgungsSummeEhepartner.GewichteterNettoWertRentenBeginn;
                            }
                        }
                    }
                    else
                    {
                        if (versorgungsSummeKunde.NettoWert != null)
                        {
                            wert = (decimal)versorgungsSummeKunde.NettoWert;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungsSummeEhepartner != null && versorgungsSummeEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungsSummeEhepartner.NettoWert != null)
                            {
                                wert = wert + (decimal)versorgungsSummeEhepartner.NettoWert;
                            }
                        }            
                    }

                    zeile.Add(new BT_DruckVarWert("Netto_o", wert.ToString("N2")));
                }
                else
                {
                    // Without a current sum all four _o cells are blank rather than zero.
                    zeile.Add(new BT_DruckVarWert("GesVorSteuer_o", ""));
                    zeile.Add(new BT_DruckVarWert("EStG_o", ""));
                    zeile.Add(new BT_DruckVarWert("Sozial_o", ""));
                    zeile.Add(new BT_DruckVarWert("Netto_o", ""));
                }

                // The after-closing provision fills the unsuffixed columns by the same rules as
                // the _o block above.
                if (versorgungNachAbschlussKunde != null)
                {
                    decimal wert;
                    wert = 0;

                    // GesVorSteuer
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        if (versorgungNachAbschlussKunde.GewichteterWertRentenBeginn != null)
                        {
                            wert = (decimal)versorgungNachAbschlussKunde.GewichteterWertRentenBeginn;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungNachAbschlussEhepartner.GewichteterWertRentenBeginn != null)
                            {
                                wert = wert + (decimal)versorgungNachAbschlussEhepartner.GewichteterWertRentenBeginn;
                            }
                        }
                    }
                    else
                    {
                        if (versorgungNachAbschlussKunde.Wert != null)
                        {
                            wert = (decimal)versorgungNachAbschlussKunde.Wert;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungNachAbschlussEhepartner.Wert != null)
                            {
                                wert = wert + (decimal)versorgungNachAbschlussEhepartner.Wert;
                            }
                        }
                    }
                    zeile.Add(new BT_DruckVarWert("GesVorSteuer", wert.ToString("N2")));


                    wert = 0;
                    // EStG
                    if (versorgungNachAbschlussKunde.NettoBerechnungsDaten != null)
                    {
                        wert = versorgungNachAbschlussKunde.NettoBerechnungsDaten.GesamteSteuer();
                    }

                    if (VertragFuerPartnerVorhanden && versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                    {
                        wert = wert + versorgungNachAbschlussEhepartner.NettoBerechnungsDaten.GesamteSteuer();
                    }
                    zeile.Add(new BT_DruckVarWert("EStG", wert.ToString("N2")));


                    wert = 0;
                    // Sozial
                    if (versorgungNachAbschlussKunde.NettoBerechnungsDaten != null)
                    {
                        wert = versorgungNachAbschlussKunde.NettoBerechnungsDaten.GesamteSozialVersicherung();
                    }

                    if (VertragFuerPartnerVorhanden && versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                    {
                        wert = wert + versorgungNachAbschlussEhepartner.NettoBerechnungsDaten.GesamteSozialVersicherung();
                    }
                    zeile.Add(new BT_DruckVarWert("Sozial", wert.ToString("N2")));

                    // Netto
                    wert = 0;
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        if (versorgungNachAbschlussKunde.GewichteterNettoWertRentenBeginn != null)
                        {
                            wert = (decimal)versorgungNachAbschlussKunde.GewichteterNettoWertRentenBeginn;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungNachAbschlussEhepartner.GewichteterNettoWertRentenBeginn != null)
                            {
                                wert = wert + (decimal)versorgungNachAbschlussEhepartner.GewichteterNettoWertRentenBeginn;
                            }
                        }
                    }
                    else
                    {
                        if (versorgungNachAbschlussKunde.NettoWert != null)
                        {
                            wert = (decimal)versorgungNachAbschlussKunde.NettoWert;
                        }

                        if (VertragFuerPartnerVorhanden && versorgungNachAbschlussEhepartner != null && versorgungNachAbschlussEhepartner.NettoBerechnungsDaten != null)
                        {
                            if (versorgungNachAbschlussEhepartner.NettoWert != null)
                            {
                                wert = wert + (decimal)versorgungNachAbschlussEhepartner.NettoWert;
                            }
                        }
                    }

                    zeile.Add(new BT_DruckVarWert("Netto", wert.ToString("N2")));
                }
                else
                {
                    // Blank cells when no after-closing provision is available.
                    zeile.Add(new BT_DruckVarWert("GesVorSteuer", "")); 
                    zeile.Add(new BT_DruckVarWert("EStG", "")); 
                    zeile.Add(new BT_DruckVarWert("Sozial", "")); 
                    zeile.Add(new BT_DruckVarWert("Netto", "")); 
                }

                // Tab1 carries only the row deletions. It is attached to the group after all
                // checks, so every AddDeleteZeile call below takes part.
                var dsf = new BT_DruckInfoErweitert("Tab1")
                            {
                                ZusatzInfo = BT_BausteinZusatzInfo.Tabellenkopf_NeueSeiteF
                            };

                // Taxed (Steuerlich_9) provisions fill Sonst and Sonst_o with the same value:
                // AusKapital weighting with the inflation view, ImmerInFlation0 without. When none
                // exist, the row at posKundeBetrieb is removed instead.
                if (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.MindestSite_1, BT_ST_RechtlicheGestaltung.Steuerlich_9).Count > 0)
                {
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        // The existence checks use AnalysePartnerDatenKunde, while the amounts are
                        // read from the insured person's own analysis data.
                        zeile.Add(new BT_DruckVarWert("Sonst_o", insuredPerson.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Steuerlich_9, BT_GewichteterWert.AusKapital, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                        zeile.Add(new BT_DruckVarWert("Sonst", insuredPerson.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Steuerlich_9, BT_GewichteterWert.AusKapital, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Sonst_o", insuredPerson.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Steuerlich_9, BT_GewichteterWert.ImmerInFlation0, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                        zeile.Add(new BT_DruckVarWert("Sonst", insuredPerson.GetAnalysePartnerDaten().GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.Steuerlich_9, BT_GewichteterWert.ImmerInFlation0, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                    }
                }
                else
                {
                    dsf.AddDeleteZeile(posKundeBetrieb, 1);
                }
                
                // Untaxed (NichtSteuerlich_6) provisions fill Privat and Privat_o the same way;
                // otherwise the row at posKundePrivat is removed.
                if (AnalysePartnerDatenKunde.GetVorhandenVersorgungen(BT_ST_Versorgungsart.MindestSite_1, BT_ST_RechtlicheGestaltung.NichtSteuerlich_6).Count > 0)
                {
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        zeile.Add(new BT_DruckVarWert("Privat", insuredPerson.GetAnalysePartnerDaten().GetPrivateVersorgungWert(BT_GewichteterWert.AusKapital, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                        zeile.Add(new BT_DruckVarWert("Privat_o", insuredPerson.GetAnalysePartnerDaten().GetPrivateVersorgungWert(BT_GewichteterWert.AusKapital, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Privat", insuredPerson.GetAnalysePartnerDaten().GetPrivateVersorgungWert(BT_GewichteterWert.ImmerInFlation0, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                        zeile.Add(new BT_DruckVarWert("Privat_o", insuredPerson.GetAnalysePartnerDaten().GetPrivateVersorgungWert(BT_GewichteterWert.ImmerInFlation0, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                    }
                }
                else
                {
                    dsf.AddDeleteZeile(posKundePrivat, 1);
                }

                // A monthly BAV provision above zero fills Betrieb and Betrieb_o; otherwise the
                // row at posKundeGesetzlich is removed.
                if (AnalysePartnerDatenKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.MindestSite_1) > 0)
                {
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        zeile.Add(new BT_DruckVarWert("Betrieb_o", insuredPerson.GetAnalysePartnerDaten().GetBetrieblicheVersorgungWert(BT_GewichteterWert.AusKapital, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                        zeile.Add(new BT_DruckVarWert("Betrieb", insuredPerson.GetAnalysePartnerDaten().GetBetrieblicheVersorgungWert(BT_GewichteterWert.AusKapital, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("Betrieb_o", insuredPerson.GetAnalysePartnerDaten().GetBetrieblicheVersorgungWert(BT_GewichteterWert.ImmerInFlation0, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                        zeile.Add(new BT_DruckVarWert("Betrieb", insuredPerson.GetAnalysePartnerDaten().GetBetrieblicheVersorgungWert(BT_GewichteterWert.ImmerInFlation0, BT_ST_Versorgungsart.MindestSite_1).ToString("N2")));
                    }
                }
                else
                {
                    dsf.AddDeleteZeile(posKundeGesetzlich, 1);
                }
                
                // The partner's occupation comes from the insured person of the first further
                // TAA's first life product. Unlike the customer check, UnbeschaeftigerNicht_14
                // here sets the self-employed flag directly.
                bool beamterPartner = false;
                bool selbststaendigPartner = false;

                if (TAA.WeitereTAAs.Count() > 0 && TAA.WeitereTAAs.First().GetLebenProdukte().Count() > 0)
                {
                    BT_Person vp = TAA.WeitereTAAs.First().GetLebenProdukte().First().GetVersichertePersonHV(PartnerListe);

                    if (vp != null)
                    {
                        if (vp.IstBeamter())
                        {
                            beamterPartner = true;
                        }

                        if (vp.Berufstaetigkeit != null && vp.Berufstaetigkeit.StellungImBeruf != null)
                        {
                            if (vp.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05 ||
                                vp.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.FreierMitarbeiter_12 ||
                                vp.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ||
                                vp.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                            {
                                selbststaendigPartner = true;
                            }
                        }
                    }
                }

                // Partner row label: "Pension" for a civil servant partner. A self-employed
                // partner in variant 123 or 124 has row 2 removed and gets no label. Every other
                // case prints "Gesetzliche Rente".
                if (beamterPartner == true)
                {
                    zeile.Add(new BT_DruckVarWert("BT001_Z15P", "Pension"));
                }
                else if (selbststaendigPartner == true)
                {
                    // The variant number tells the partner variants 123 and 124 apart from the
                    // single-customer ones.
                    if (dBausteingruppe.VariantenNrInReport == 123 || dBausteingruppe.VariantenNrInReport == 124)
                    {
                        dsf.AddDeleteZeile(2, 1);
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("BT001_Z15P", "Gesetzliche Rente"));
                    }
                }
                else
                {
                    zeile.Add(new BT_DruckVarWert("BT001_Z15P", "Gesetzliche Rente"));
                }


                // The customer row label follows the same rule with the flags set earlier; in
                // variant 123 or 124 a self-employed or job-seeking customer has row 1 removed
                // instead.
                if (beamter)
                {
                    zeile.Add(new BT_DruckVarWert("BT001_Z15K", "Pension"));
                }
                else if (selbststaendig == true | arbeitsuchend == true)
                {
                    if (dBausteingruppe.VariantenNrInReport == 123 || dBausteingruppe.VariantenNrInReport == 124)
                    {
                        dsf.AddDeleteZeile(1, 1);
                    }
                    else
                    {
                        zeile.Add(new BT_DruckVarWert("BT001_Z15K", "Gesetzliche Rente"));
                    }
                }
                else
                {
                    zeile.Add(new BT_DruckVarWert("BT001_Z15K", "Gesetzliche Rente"));
                }


                // Same tax-table label as in the header block.
                zeile.Add(new BT_DruckVarWert("BT001_Z13", sb.ToString())); 


                // The group block takes the collected cells as its variables and is appended after
                // the totals and the optional F1c block.
                dBausteingruppe.AddGruppeelemente(dsf);
                dBausteingruppe.VariablenListe = zeile;

                m_variantenListe.Add(dBausteingruppe);
                
                // The follow-on F1d block is appended for every variant except B001F1b.3, the only
                // one that sets the positions to 99.
                if (posKundeGesetzlich != 99)
                {
                    AnhaengenBaustein_BT001_F1d();
                }
            }               
        }
        #endregion 
    }
}
