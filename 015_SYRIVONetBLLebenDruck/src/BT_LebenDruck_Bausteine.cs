/*
 * Appends print building blocks (BT_DruckInfo) for the surrender-value, explanation and notes
 * pages to the shared lists m_variantenListe and m_inhaltsverzeichnis, read from the main product
 * _hvProd and its main elementary product _elProdHv. Each block carries a block name, a report
 * variant number and a list of named values to be filled into the report. The order of the Add
 * calls sets the order of the output. The surrender-value method appends three blocks in a fixed
 * order, and the table's TabellenKopf points at the intro block added just before it. The D notes
 * method and BT000_Y1/Y2 either append blocks themselves or hand the index list on by ref to other
 * Anhaengen methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using Nvg = SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using Savve = SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region neue Bausteine in der Leben-Vorschau

        public void verlaufsWerteSeiteKapitalisierungstarif()
        {
            // Runs before any surplus- or interest-based value below is read from _hvProd, so the
            // reads that follow depend on this reset happening first.
            base.ResetUeberschuesse(this._hvProd);
            base.TarifEndung(this._elProdHv, 1);

            #region einführendes
            int i;
            StringBuilder strGewinnberechtigtbeteiligteBSP = new StringBuilder();
            StringBuilder strGewinnberechtigtbeteiligte = new StringBuilder();
            if (base.Ansammlungszins(false) != null && base.Ansammlungszins(false) != null)
            {
                strGewinnberechtigtbeteiligteBSP.Append(base.Ansammlungszins(false).Value.ToString("N2"));
            }
            else
            {
                strGewinnberechtigtbeteiligteBSP.Append("<nicht gegeben>");
            }
            if (base.AnsammlungszinsTeildyn(false) != null && base.AnsammlungszinsTeildyn(false) != null)
            {
                strGewinnberechtigtbeteiligte.Append(base.AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            }
            else
            {
                strGewinnberechtigtbeteiligte.Append("<nicht gegeben>");
            }
        
            
            // Anzahl der Jahre am Ende des Sparens: Gültig wenn das Ende der Ansparphase auf die Laufzeit abgestimmt wurde.
            int _AktAnzahlMonateinRentenBezug = (this._elProdHv.Dauer.LaufzeitJahre ?? 0) * 12;
            // Adds up the total term in months. For example, LaufzeitJahre 10 and LaufzeitMonate 6
            // give 120 + 6 = 126. A missing part counts as 0, so when both are missing the tables
            // below get no rows at all.
            _AktAnzahlMonateinRentenBezug += this._elProdHv.Dauer.LaufzeitMonate ?? 0;
            #endregion

            #region regulärerweise (TarifEndung = KapitalisierungOhneCallOption)
            // KapitalisierungOhneCallOption selects blocks 10_B1.1a–c with variants 3000–3002. Any
            // other tariff ending falls to the else branch with blocks 10_B1.2a–c and variants
            // 3005–3007.
            if (base.TarifEndung(this._elProdHv, 1) == (int)Nvg.BT_EnumErlebensfallart.KapitalisierungOhneCallOption_05)
            {

                BT_DruckInfo btDruckInfo1 = null;
                BT_DruckInfo btDruckInfo2 = null;
                BT_DruckInfo btDruckInfoLetztesElement = null;
                List<BT_DruckVarWert> btDruckVarWerte = null;

                // Heading block that starts a new page and shows the visible index entry
                // "Leistungen bei Rückkauf". The index entry and the block are added to their two
                // lists one after the other, so the two lists stay in step.
                btDruckInfo2 = new BT_DruckInfo("10_B1.1a");
                btDruckInfo2.VariantenNrInReport = 3000;
                btDruckInfo2.BausteinAufNeuerSeite = true;
                btDruckInfo2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis();
                btDruckInfo2.Inhaltsverzeichnis.Inhalt = "Leistungen bei Rückkauf";
                btDruckInfo2.Inhaltsverzeichnis.EintragAnzeigen = true;
                m_inhaltsverzeichnis.Add(btDruckInfo2.Inhaltsverzeichnis);
                m_variantenListe.Add(btDruckInfo2);

                #region Seite Leistungen bei Rückkauf
                btDruckInfo1 = new BT_DruckInfo("10_B1.1b");
                btDruckInfo1.VariantenNrInReport = 3001;

               
                // Beitrag
                decimal decBeitrag = 0.00m;
                // Takes the first premium of type GesamtbeitragGemaessInkl that has an amount and
                // whose payment mode equals the desired payment mode. If there is no premium list
                // or no match, 0.00 is printed.
                if (this._elProdHv.Beitrag != null)
                {
                    BT_Beitrag btBeitrag = this._elProdHv.Beitrag
                        .Where(_btrg => 
                            _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                            && _btrg.Betrag.HasValue
                            && _btrg.Zahlungsweise == this._elProdHv.GewuenschteZahlungsweise
                            )
                        .FirstOrDefault();
                    if (btBeitrag != null && btBeitrag.Betrag != null)
                    {
                        decBeitrag += btBeitrag.Betrag.Value;
                    }
                }
                // "N2" gives two decimals with grouping from the current culture. For example,
                // 1234.5 prints as "1.234,50" under a German culture.
                BT_DruckVarWert vwBeitrag = new BT_DruckVarWert("GesWert", decBeitrag.ToString("N2"));
                // The same total interest rate is read for the three scenarios Zeitpunkt1_0,
                // Zeitpunkt2_1 and Zeitpunkt3_2 and filled into GesZins_Z1 to GesZins_Z3.
                BT_DruckVarWert vwZinS_Zeitpunkt_1 = new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(this._hvProd, BT_ST_Szenario.Zeitpunkt1_0));
                BT_DruckVarWert vwZinS_Zeitpunkt_2 = new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(this._hvProd, BT_ST_Szenario.Zeitpunkt2_1));
                BT_DruckVarWert vwZinS_Zeitpunkt_3 = new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(this._hvProd, BT_ST_Szenario.Zeitpunkt3_2));

                btDruckVarWerte = new List<BT_DruckVarWert>();
                btDruckVarWerte.Add(vwBeitrag);
                btDruckVarWerte.Add(vwZinS_Zeitpunkt_1);
                btDruckVarWerte.Add(vwZinS_Zeitpunkt_2);
                btDruckVarWerte.Add(vwZinS_Zeitpunkt_3);

                btDruckInfo1.VariablenListe = btDruckVarWerte;
                
                // Gives this block a hidden index entry inside the Add call, so the index list
                // gets an entry for it without showing a line in the table of contents.
                m_inhaltsverzeichnis.Add(btDruckInfo1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(btDruckInfo1);
                // The intro block is kept here so that the table appended next can use it as its
                // TabellenKopf.
                btDruckInfoLetztesElement = btDruckInfo1;
                #endregion

                #region Tabelle Leistungen bei Rückkauf

                btDruckInfo1 = new BT_DruckInfo("10_B1.1c");
                btDruckInfo1.VariantenNrInReport = 3002;
                // The table sits 15 mm below the previous block and is marked as a table with a
                // headline.
                btDruckInfo1.Abstand = BT_BausteinAbstand.Je_15_mm;
                btDruckInfo1.ZusatzInfo = BT_BausteinZusatzInfo.TabelleMitUeberschrift;

                btDruckInfo1.VariablenListe = new List<BT_DruckVarWert>();

                // One row per contract year, with i stepping by 12 months. For a term of 126
                // months, i takes the values 0, 12, …, 120, which gives 11 rows named "Zeile0" to
                // "Zeile120". Z1 is the date for that month, Z2 the guaranteed surrender value,
                // and Z3–Z5 the total surrender value in the three scenarios.
                for (i = 0; i < _AktAnzahlMonateinRentenBezug; i = i + 12)
                {
                    btDruckVarWerte = new List<BT_DruckVarWert>();
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z1", base.SucheTerminZuBetragMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Zeitpunkt1_0), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z4", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Zeitpunkt2_1), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z5", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Zeitpunkt3_2), 0)));

                    // A row is one named value that itself holds the list of column values, so the
                    // table block's VariablenListe is a list of rows.
                    btDruckInfo1.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, btDruckVarWerte));
                }

                // Links the table to the intro page block appended just before it.
                btDruckInfo1.TabellenKopf = btDruckInfoLetztesElement;

                m_inhaltsverzeichnis.Add(btDruckInfo1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(btDruckInfo1);
                #endregion
            }
            #endregion

            #region Alternativ (TarifEndung = SteuerfreienKapitalisierungMitCallOption
            else
            {
                
                #region Kapitalleistung
                // Builds the same three-block sequence as the regular branch, with these
                // differences: the heading names a report file, the variant numbers are 3005–3007,
                // the premium carries an " EUR" suffix, and the table has an extra "Summe" column.
                BT_DruckInfo btDruckInfo1 = null;
                BT_DruckInfo btDruckInfo2 = null;
                BT_DruckInfo btDruckInfoLetztesElement = null;
                List<BT_DruckVarWert> btDruckVarWerte = null;

                btDruckInfo2 = new BT_DruckInfo("10_B1.2a");
                // Only this heading block gets ElmevexName; the regular branch leaves it unset.
                btDruckInfo2.ElmevexName = "BT_Leben_B.elmevex";
                btDruckInfo2.VariantenNrInReport = 3005;
                btDruckInfo2.BausteinAufNeuerSeite = true;
                btDruckInfo2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis();
                btDruckInfo2.Inhaltsverzeichnis.Inhalt = "Leistungen bei Rückkauf";
                btDruckInfo2.Inhaltsverzeichnis.EintragAnzeigen = true;
                m_inhaltsverzeichnis.Add(btDruckInfo2.Inhaltsverzeichnis);
                m_variantenListe.Add(btDruckInfo2);
                #endregion

                #region Seite Leistungen bei Rückkauf
                btDruckInfo1 = new BT_DruckInfo("10_B1.2b");
                btDruckInfo1.VariantenNrInReport = 3006;


                // Beitrag
                decimal decBeitrag = 0.00m;
                if (this._elProdHv.Beitrag != null)
                {
                    BT_Beitrag btBeitrag = this._elProdHv.Beitrag
                        .Where(_btrg =>
                            _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                            && _btrg.Betrag.HasValue
                            && _btrg.Zahlungsweise == this._elProdHv.GewuenschteZahlungsweise
                            )
                        .FirstOrDefault();
                    if (btBeitrag != null && btBeitrag.Betrag != null)
                    {
                        decBeitrag +=btBeitrag.Betrag.Value;
                    }
                }
                // Unlike the regular branch, the premium text ends with " EUR", for example
                // "1.234,50 EUR".
                BT_DruckVarWert vwBeitrag = new BT_DruckVarWert("GesWert", decBeitrag.ToString("N2") + " EUR");
                BT_DruckVarWert vwZinS_Zeitpunkt_1 = new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(this._hvProd, BT_ST_Szenario.Zeitpunkt1_0));
                BT_DruckVarWert vwZinS_Zeitpunkt_2 = new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(this._hvProd, BT_ST_Szenario.Zeitpunkt2_1));
                BT_DruckVarWert vwZinS_Zeitpunkt_3 = new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(this._hvProd, BT_ST_Szenario.Zeitpunkt3_2));

                btDruckVarWerte = new List<BT_DruckVarWert>();
                btDruckVarWerte.Add(vwBeitrag);
                btDruckVarWerte.Add(vwZinS_Zeitpunkt_1);
                btDruckVarWerte.Add(vwZinS_Zeitpunkt_2);
                btDruckVarWerte.Add(vwZinS_Zeitpunkt_3);

                btDruckInfo1.VariablenListe = btDruckVarWerte;


                m_inhaltsverzeichnis.Add(btDruckInfo1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(btDruckInfo1);
                btDruckInfoLetztesElement = btDruckInfo1;
                #endregion

                #region Tabelle Leistungen bei Rückkauf

                btDruckInfo1 = new BT_DruckInfo("10_B1.2c");
                btDruckInfo1.VariantenNrInReport = 3007;
                btDruckInfo1.Abstand = BT_BausteinAbstand.Je_15_mm;
                btDruckInfo1.ZusatzInfo = BT_BausteinZusatzInfo.TabelleMitUeberschrift;

                btDruckInfo1.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 0; i < _AktAnzahlMonateinRentenBezug; i = i + 12)
                {
                    btDruckVarWerte = new List<BT_DruckVarWert>();
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z1", base.SucheTerminZuBetragMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7)));
                    // Extra column holding the sum of payments up to month i, which the regular
                    // branch's table does not have.
                    btDruckVarWerte.Add(new BT_DruckVarWert("Summe", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, Nvg.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Zeitpunkt1_0), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z4", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Zeitpunkt2_1), 0)));
                    btDruckVarWerte.Add(new BT_DruckVarWert("Z5", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(this._hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Zeitpunkt3_2), 0)));

                    btDruckInfo1.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, btDruckVarWerte));
                }

                btDruckInfo1.TabellenKopf = btDruckInfoLetztesElement;

                m_inhaltsverzeichnis.Add(btDruckInfo1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(btDruckInfo1);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Erläuterungen zur finanziellen Aufstellung - Baustein C (Verlaufswerte und UeberschussAngabe)
        /// </summary>
        public void erlaeuterungSeiteKapitalisierungstarif()
        {
            // All explanation blocks come from the shared helper, which receives the class-level
            // index list by ref so it can add its own entries.
            this.AnhaengenBausteineC_Verlaufswerte_Ueberschuss(this._hvProd, ref m_inhaltsverzeichnis);
        }

        public void hinweisSeiteKapitalisierungstarif()
        {
            #region Baustein D2
            BT_DruckInfo btDruckInfo1 = null;
            // Heading block for the notes section: it starts a new page, shows the index entry
            // "Wichtige Hinweise" numbered 1, and uses the report file BT_Leben_D.elmevex.
            btDruckInfo1 = new BT_DruckInfo("BT000D001");
            btDruckInfo1.VariantenNrInReport = 1;
            btDruckInfo1.BausteinAufNeuerSeite = true;
            btDruckInfo1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis();
            btDruckInfo1.Inhaltsverzeichnis.Inhalt = "Wichtige Hinweise";
            btDruckInfo1.Inhaltsverzeichnis.Nummer1 = 1;
            btDruckInfo1.Inhaltsverzeichnis.EintragAnzeigen = true;

            m_inhaltsverzeichnis.Add(btDruckInfo1.Inhaltsverzeichnis);
            btDruckInfo1.ElmevexName = "BT_Leben_D.elmevex";
            m_variantenListe.Add(btDruckInfo1);



            // The D2 blocks are appended after the heading, so they follow it in the output.
            this.AnhaengenBausteinD2(this._hvProd, ref m_inhaltsverzeichnis);
            #endregion

            //Baustein D7
            BT_DruckInfo btDruckInfo2 = null;

            // For this D7 heading block, the visible index entry "Steuerrechtliche Hinweise" is
            // added to the list directly instead of being attached to the block's
            // Inhaltsverzeichnis property.
            btDruckInfo2 = new BT_DruckInfo("BT000D002");
            btDruckInfo2.VariantenNrInReport = 5;

            m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis() { Inhalt = "Steuerrechtliche Hinweise", EintragAnzeigen = true });
            m_variantenListe.Add(btDruckInfo2); 

            // The D7 blocks follow their heading, which has the same ordering rule as D2.
            this.AnhaengenBausteinD7(this._hvProd, ref m_inhaltsverzeichnis);
        }

        // BT000_Y1
        // Anhängen des Textbausteins
        public void AnhaengenBausteinBT000_Y1(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo btDruckInfo2 = null;
            BT_Elementarprodukt _akthbk = _prod.GetHauptVersicherung();

            #region ist kapital
            bool hat_kapital = false;
            // hat_kapital becomes true if any rider uses surplus accumulation (Ansammlung) before
            // benefit. With no riders it stays false.
            foreach (BT_Elementarprodukt elz in _prod.GetZusatzVersicherungen() )
            {
                if (elz.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    hat_kapital = true;
                }
            }
            #endregion

            #region Textausgabe
            // For a partly dynamic bonus annuity, Y1.2 is chosen when no rider accumulates and
            // Y1.1 when one does. Otherwise Y1.3 is chosen when a rider accumulates, and no block
            // is appended at all when none does.
            if (_akthbk.IstTeildynamischeBonusrente_I())
            {
                btDruckInfo2 = (_akthbk.IstTeildynamischeBonusrente_I()) && (!hat_kapital) ?
                new BT_DruckInfo("BT000Y1.2") { VariantenNrInReport = 9501, Abstand = BT_BausteinAbstand.Je_5_mm }
                :
                new BT_DruckInfo("BT000Y1.1") { VariantenNrInReport = 9500, Abstand = BT_BausteinAbstand.Je_5_mm };
            }
            else
            {
                if (hat_kapital)
                {
                    btDruckInfo2 = new BT_DruckInfo("BT000Y1.3") { VariantenNrInReport = 9503, Abstand = BT_BausteinAbstand.Je_5_mm };
                }
                else
                {
                    btDruckInfo2 = null;
                }
            }

            // A null block means no Y1 text applies, so nothing is added to either list.
            if (btDruckInfo2 != null)
            {
                // Stand comes from Ueberschuesse.Beginn. The three percentages are read from
                // _hvProd for the three scenarios, not from the _prod parameter.
                btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Stand", this.Ueberschuesse.Beginn));
                btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Proz1", ProzentsatzFondsanteile(this._hvProd, BT_ST_Szenario.Zeitpunkt1_0)));
                btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(this._hvProd, BT_ST_Szenario.Zeitpunkt2_1)));
                btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Proz3", ProzentsatzFondsanteile(this._hvProd, BT_ST_Szenario.Zeitpunkt3_2)));
                // When the caller passes no index list, the block is still appended to
                // m_variantenListe, just without an index entry.
                if (_inhaltsverzeichnis != null)
                {
                    _inhaltsverzeichnis.Add(btDruckInfo2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                }
                m_variantenListe.Add(btDruckInfo2);
            }
            #endregion
        }

        // Anhängen des Textbausteins
        /// <summary>
        /// BT000_Y2
        /// </summary>
        public void AnhaengenBausteinBT000_Y2(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            BT_DruckInfo btDruckInfo2 = null;
            BT_Elementarprodukt _akthbk = _prod.GetHauptVersicherung();

            // Decision tree for the block. For an immediately starting annuity, Y2.5 is used if it
            // is partly dynamic and Y2.6 if not. Otherwise Sgu or NES gives Y2.4. Otherwise an
            // annuity tariff gives Y2.1 or Y2.2, again split by partly dynamic. Any other case
            // gives Y2.3. Every path assigns a block, so the code below needs no null check.
            if (_akthbk.IstSofortbeginnendeRente())
            {
                if (_akthbk.IstTeildynamischeBonusrente_I())
                {
                    btDruckInfo2 = new BT_DruckInfo("BT000Y2.5") { VariantenNrInReport = 9554, Abstand = BT_BausteinAbstand.KeinAbstand };
                }
                else
                {
                    btDruckInfo2 = new BT_DruckInfo("BT000Y2.6") { VariantenNrInReport = 9555, Abstand = BT_BausteinAbstand.KeinAbstand };
                }
            }
            else
            {
                if (_akthbk.IstSgu() || _akthbk.IstNES())
                {
                    btDruckInfo2 = new BT_DruckInfo("BT000Y2.4") { VariantenNrInReport = 9553, Abstand = BT_BausteinAbstand.KeinAbstand };
                }
                else
                {
                    if (_akthbk.IstRententarif())
                    {
                        if (_akthbk.IstTeildynamischeBonusrente_I())
                        {
                            btDruckInfo2 = new BT_DruckInfo("BT000Y2.1") { VariantenNrInReport = 9550, Abstand = BT_BausteinAbstand.KeinAbstand };
                        }
                        else
                        {
                            btDruckInfo2 = new BT_DruckInfo("BT000Y2.2") { VariantenNrInReport = 9551, Abstand = BT_BausteinAbstand.KeinAbstand };
                        }
                    }
                    else
                    {
                        btDruckInfo2 = new BT_DruckInfo("BT000Y2.3") { VariantenNrInReport = 9552, Abstand = BT_BausteinAbstand.KeinAbstand };
                    }
                }
            }

            // STAND is taken from _mStandUeberschuss, not from Ueberschuesse.Beginn as in Y1.
            btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("STAND", this._mStandUeberschuss));

            // The Y4 text decides which total interest is printed. If it is blank,
            // Gesamtzins(false, false) is used; otherwise Gesamtzins(false, true) is used. A
            // missing rate prints as 0.00.
            if (string.IsNullOrWhiteSpace(this.LiefereTextBT000_Y4(_prod, false, false)))
            {
                btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB", (base.Gesamtzins(false, false) ?? 0.0m).ToString("N2")));
            }
            else
            {
                btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Zins_VRB", (base.Gesamtzins(false, true) ?? 0.0m).ToString("N2")));
            }
            // Zins_NRB and Mod_Zins_NRB get the same value, the partly dynamic accumulation rate,
            // which prints as 0.00 when missing.
            btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Zins_NRB", (base.AnsammlungszinsTeildyn(false) ?? 0.0m).ToString("N2")));
            btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("Mod_Zins_NRB", (base.AnsammlungszinsTeildyn(false) ?? 0.0m).ToString("N2")));
            // The Y4 text is fetched again, this time with its first flag set, and is embedded as
            // a variable of this block.
            btDruckInfo2.VariablenListe.Add(new BT_DruckVarWert("BT000_Y4", this.LiefereTextBT000_Y4(_prod, true, false)));
            if (_inhaltsverzeichnis != null)
            {
                // As in Y1, the index entry is hidden and is only added when an index list was
                // passed in.
                _inhaltsverzeichnis.Add(btDruckInfo2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            }
            m_variantenListe.Add(btDruckInfo2);
        }
        #endregion
    }
}
