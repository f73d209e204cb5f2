/*
 * Writes an application's contract values as an Excel page. It fills the base page's hooks for
 * header rows, column headings, cell values, footer rows and format information. Each hook first
 * makes sure VerweiseAktualisieren has run once. That method looks at the runtime type and product
 * attributes of hv, plus the riders in produkt, and binds matching BT_Vertragswerte methods to
 * delegate fields. Afterwards each hook just calls its bound delegate, or returns an empty string,
 * array or list when nothing is bound. ExcelKopf records how many header rows it produced, and
 * FormatInfosUeberschriften passes that count on, so the header must be read before the heading
 * formats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    [Serializable]
    public class BT_AusgabeVertragswerteXLSX : BT_ExcelAusgabeSeite
    {
        #region InnereKlassen

        #region Delegates

        /// <summary>
        /// Maps a column name to the text of one result cell; ergebnis is bound to this shape.
        /// </summary>
        private delegate string DelWertCSV(string spaltenname);

        /// <summary>
        /// Maps a column index to its heading text; ueberschrift is bound to this shape.
        /// </summary>
        private delegate string DelUeberschriftCSV(int index);

        /// <summary>
        /// Returns a block of rows, each an array of cell texts; used for the header and footer
        /// blocks.
        /// </summary>
        private delegate string[][] DelBlockCSV();

        private delegate List<BT_ZellInfo> DelFormatInfos();

        /// <summary>
        /// Like DelFormatInfos, but takes the row where the headings start, because heading format
        /// positions depend on how many header rows come before them.
        /// </summary>
        private delegate List<BT_ZellInfo> DelFormatInfos2(int startzeile);

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// The delegate fields are bound in VerweiseAktualisieren and stay null for any case it
        /// does not cover; every hook treats null as "nothing to output".
        /// </summary>
        private DelBlockCSV kopf;
        private DelBlockCSV fuss;
        private DelUeberschriftCSV ueberschrift;
        private DelWertCSV ergebnis;

        private DelFormatInfos formatKopf;
        private DelFormatInfos formatFuss;
        private DelFormatInfos2 formatUeberschrift;
        private DelFormatInfos formatErgebnis;

        /// <summary>
        /// Set after the first binding, so the decision tree runs only once per instance; changing
        /// attributes of hv afterwards does not rebind the delegates.
        /// </summary>
        private bool verweiseAktualisiert;

        /// <summary>
        /// Created from the same application as the base page; every bound delegate is a method of
        /// this one instance.
        /// </summary>
        private readonly BT_Vertragswerte vertragswerte;

        /// <summary>
        /// Holds the row count of the last header returned by ExcelKopf; it stays 0 until ExcelKopf
        /// has produced a header.
        /// </summary>
        private int anzahlKopfzeilen;

        #endregion

        #region Constructors

        public BT_AusgabeVertragswerteXLSX(BT_Antrag antrag)
            : base(antrag)
        {
            // The base constructor runs first, so whatever it sets up from the application already
            // exists before vertragswerte is created.
            vertragswerte = new BT_Vertragswerte(antrag);
        }

        #endregion

        #region Properties

        protected override int AnzahlSpalten
        {
            get
            {
                // The same column count is returned for every layout that VerweiseAktualisieren
                // can choose.
                return 37;
            }
        }

        #endregion

        #region Methods

        protected override string Ueberschrift(int index)
        {
            // Every hook repeats this guard, because the base page may call them in any order;
            // whichever hook comes first triggers the binding.
            if (!verweiseAktualisiert)
            {
                VerweiseAktualisieren();
                verweiseAktualisiert = true;
            }

            if (ueberschrift != null)
            {
                // The bound heading method gets the index unchanged, so index ranges are defined
                // by the chosen layout in BT_Vertragswerte.
                return ueberschrift(index);
            }

            return string.Empty;
        }

        protected override string GetWert(string spaltenname)
        {
            if (!verweiseAktualisiert)
            {
                VerweiseAktualisieren();
                verweiseAktualisiert = true;
            }

            if (ergebnis != null)
            {
                string erg = ergebnis(spaltenname);

                // Thousands separators are added only after the raw value is produced, and only
                // for columns BT_Sammlung marks for them; all other columns are returned as the
                // bound method built them.
                if (BT_Sammlung.TausenderTrennpunkteNoetig(spaltenname))
                {
                    erg = BT_Sammlung.TausenderPunkteEinfuegen(erg);
                }

                return erg;
            }

            return string.Empty;
        }

        protected override string[][] ExcelKopf
        {
            get
            {
                if (!verweiseAktualisiert)
                {
                    VerweiseAktualisieren();
                    verweiseAktualisiert = true;
                }

                if (kopf != null)
                {
                    string[][] erg = kopf();

                    // Saves the header height for FormatInfosUeberschriften. Reading ExcelKopf
                    // again overwrites it with the current count.
                    anzahlKopfzeilen = erg.Length;

                    return erg;
                }

                // With no header bound, an empty block is returned and anzahlKopfzeilen keeps its
                // previous value.
                return new string[0][];
            }
        }

        protected override string[][] ExcelFuss
        {
            get
            {
                if (!verweiseAktualisiert)
                {
                    VerweiseAktualisieren();
                    verweiseAktualisiert = true;
                }

                if (fuss != null)
                {
                    // For a layout bound with fuss = null, the page gets an empty footer block
                    // here.
                    return fuss();
                }

                return new string[0][];
            }
        }

        protected override List<BT_ZellInfo> FormatInfosKopf()
        {
            if (!verweiseAktualisiert)
            {
                VerweiseAktualisieren();
                verweiseAktualisiert = true;
            }

            if (formatKopf != null)
            {
                return formatKopf();
            }

            return new List<BT_ZellInfo>();
        }

        protected override List<BT_ZellInfo> FormatInfosUeberschriften()
        {
            if (!verweiseAktualisiert)
            {
                VerweiseAktualisieren();
                verweiseAktualisiert = true;
            }

            if (formatUeberschrift != null)
            {
                // The headings are placed directly below the header block. For example, after
                // ExcelKopf returned 4 rows, this calls formatUeberschrift(4); if ExcelKopf was
                // never read, it passes 0.
                return formatUeberschrift(anzahlKopfzeilen);
            }

            return new List<BT_ZellInfo>();
        }

        protected override List<BT_ZellInfo> FormatInfosErgebnisse()
        {
            if (!verweiseAktualisiert)
            {
                VerweiseAktualisieren();
                verweiseAktualisiert = true;
            }

            if (formatErgebnis != null)
            {
                // When no result formatting is bound, this falls back to an empty list like the
                // other format hooks.
                return formatErgebnis();
            }

            return new List<BT_ZellInfo>();
        }

        protected override List<BT_ZellInfo> FormatInfosFuss()
        {
            if (!verweiseAktualisiert)
            {
                VerweiseAktualisieren();
                verweiseAktualisiert = true;
            }

            if (formatFuss != null)
            {
                // formatFuss is bound only for the IBU layout, so every other layout gets an empty
                // list here.
                return formatFuss();
            }

            return new List<BT_ZellInfo>();
        }

        /// <summary>
        /// Picks one consistent set of header, heading, value and footer methods plus heading
        /// formats. The choice follows a fixed order of tests: first the runtime type of hv, then
        /// its Produktattribut and WeiteresProduktAttribut flags, then whether produkt contains a
        /// BT_ArbeitskraftAbsicherung that is not the main insurance (IstHauptversicherung ==
        /// false). If hv matches none of the four type checks, all delegates stay null and every
        /// hook returns empty output.
        /// </summary>
        private void VerweiseAktualisieren()
        {
            if (hv is BT_Rente)
            {
                // Without Konventionell, the choice moves to the AufgeschobeneFondsRente bindings
                // at the end of this branch, and the Sofortbeginnend_18, HiBli and
                // Todesfallleistung flags are not looked at.
                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Konventionell))
                {
                    // Without Sofortbeginnend_18 the deferred (AufgeschobeneRente) layouts are
                    // used; with it the SofortRente layouts in the else branch are used.
                    if (!hv.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18))
                    {
                        // Without HiBli, the heading also depends on Todesfallleistung; with
                        // HiBli, only the presence of a non-main ArbeitskraftAbsicherung decides.
                        if (!hv.Produktattribut.Contains(BT_ST_Produktattribut.HiBli))
                        {
                            // Any is true as soon as one elementary product of type
                            // BT_ArbeitskraftAbsicherung has IstHauptversicherung == false; the
                            // negation selects the OhneBuz header and headings. An empty
                            // Elementarprodukt list therefore counts as OhneBuz.
                            if (!produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                            {
                                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Todesfallleistung))
                                {
                                    // With MitTodesfallabssicherung, the DAX headings and the
                                    // fund-rente footer are used, and Kostenkonzept is not
                                    // checked.
                                    if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitTodesfallabssicherung))
                                    {
                                        kopf = vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz_XLSX;
                                        ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_DAX_OhneBuz;
                                        ergebnis = vertragswerte.GetWertAufgeschobeneRente;
                                        fuss = vertragswerte.CSVFussAufgeschobeneFondsRente_XLSX;
                                        formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_DAX_OhneBuz;
                                    }
                                    else
                                    {
                                        kopf = vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz_XLSX;
                                        ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_MitTofa;
                                        ergebnis = vertragswerte.GetWertAufgeschobeneRente;

                                        // Kostenkonzept only swaps the footer for its Konzept
                                        // variant; header, headings and values are the same as
                                        // without it.
                                        if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Kostenkonzept))
                                        {
                                            fuss = vertragswerte.CSVFussAufgeschobeneRenteKonzept_XLSX;
                                        }
                                        else
                                        {
                                            fuss = vertragswerte.CSVFussAufgeschobeneRente_XLSX;
                                        }

                                        formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_MitTofa;
                                    }
                                }
                                else
                                {
                                    kopf = vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz_XLSX;
                                    ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_OhneTofa;
                                    ergebnis = vertragswerte.GetWertAufgeschobeneRente;

                                    if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Kostenkonzept))
                                    {
                                        fuss = vertragswerte.CSVFussAufgeschobeneRenteKonzept_XLSX;
                                    }
                                    else
                                    {
                                        fuss = vertragswerte.CSVFussAufgeschobeneRente_XLSX;
                                    }

                                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_OhneTofa;
                                }
                            }
                            else
                            {
                                // This mirrors the OhneBuz branch above with the MitBuz header and
                                // headings, for products that have an ArbeitskraftAbsicherung that
                                // is not the main insurance.
                                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Todesfallleistung))
                                {
                                    if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitTodesfallabssicherung))
                                    {
                                        kopf = vertragswerte.CSVKopfAufgeschobeneRenteMitBuz_XLSX;
                                        ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_DAX_MitBuz;
                                        ergebnis = vertragswerte.GetWertAufgeschobeneRente;
                                        fuss = vertragswerte.CSVFussAufgeschobeneFondsRente_XLSX;
                                        formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_MitHibli_MitBuz;
                                    }
                                    else
                                    {
                                        kopf = vertragswerte.CSVKopfAufgeschobeneRenteMitBuz_XLSX;
                                        ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_MitTofa;
                                        ergebnis = vertragswerte.GetWertAufgeschobeneRente;

                                        if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Kostenkonzept))
                                        {
                                            fuss = vertragswerte.CSVFussAufgeschobeneRenteKonzept_XLSX;
                                        }
                                        else
                                        {
                                            fuss = vertragswerte.CSVFussAufgeschobeneRente_XLSX;
                                        }

                                        formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_MitTofa;
                                    }
                                }
                                else
                                {
                                    kopf = vertragswerte.CSVKopfAufgeschobeneRenteMitBuz_XLSX;
                                    ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_OhneTofa;
                                    ergebnis = vertragswerte.GetWertAufgeschobeneRente;

                                    if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Kostenkonzept))
                                    {
                                        fuss = vertragswerte.CSVFussAufgeschobeneRenteKonzept_XLSX;
                                    }
                                    else
                                    {
                                        fuss = vertragswerte.CSVFussAufgeschobeneRente_XLSX;
                                    }

                                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_OhneTofa;
                                }
                            }
                        }
                        else
                        {
                            // Same rider test as in the non-HiBli branch; here it alone picks the
                            // MitHibli heading variant and its header.
                            if (!produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                            {
                                kopf = vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz_XLSX;
                                ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_MitHibli_OhneBuz;
                                ergebnis = vertragswerte.GetWertAufgeschobeneRente;

                                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Kostenkonzept))
                                {
                                    fuss = vertragswerte.CSVFussAufgeschobeneRenteKonzept_XLSX;
                                }
                                else
                                {
                                    fuss = vertragswerte.CSVFussAufgeschobeneRente_XLSX;
                                }

                                formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_MitHibli_OhneBuz;
                            }
                            else
                            {
                                kopf = vertragswerte.CSVKopfAufgeschobeneRenteMitBuz_XLSX;
                                ueberschrift = vertragswerte.UeberschriftAufgeschobeneRente_MitHibli_MitBuz;
                                ergebnis = vertragswerte.GetWertAufgeschobeneRente;

                                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Kostenkonzept))
                                {
                                    fuss = vertragswerte.CSVFussAufgeschobeneRenteKonzept_XLSX;
                                }
                                else
                                {
                                    fuss = vertragswerte.CSVFussAufgeschobeneRente_XLSX;
                                }
                                formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneRente_MitHibli_MitBuz;
                            }
                        }
                    }
                    else
                    {
                        // For the immediate-start layouts, the header, value and footer methods do
                        // not change; HiBli only selects the heading text and its format infos.
                        if (hv.Produktattribut.Contains(BT_ST_Produktattribut.HiBli))
                        {
                            kopf = vertragswerte.CSVKopfSofortbeginnendeRente_XLSX;
                            ueberschrift = vertragswerte.UeberschriftSofortRenteMitHibli;
                            ergebnis = vertragswerte.GetWertSofortRenten;

                            fuss = vertragswerte.CSVFussSofortBeginnendeRente_XLSX;

                            formatUeberschrift = vertragswerte.FormatInfos_UeberschriftSofortRenteMitHibli;
                        }
                        else
                        {
                            kopf = vertragswerte.CSVKopfSofortbeginnendeRente_XLSX;
                            ueberschrift = vertragswerte.UeberschriftSofortRenteOhneHibli;
                            ergebnis = vertragswerte.GetWertSofortRenten;

                            fuss = vertragswerte.CSVFussSofortBeginnendeRente_XLSX;

                            formatUeberschrift = vertragswerte.FormatInfos_UeberschriftSofortRenteOhneHibli;
                        }
                    }
                }
                else
                {
                    if (!produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                    {
                        // The fund-rente layouts always use the fund-rente footer; only the header
                        // and headings depend on the ArbeitskraftAbsicherung rider test.
                        kopf = vertragswerte.CSVKopfAufgeschobeneFondsRenteOhneBuz_XLSX;
                        ueberschrift = vertragswerte.UeberschriftAufgeschobeneFondsRenteOhneBuz;
                        ergebnis = vertragswerte.GetWertAufgeschobeneFondsRente;
                        fuss = vertragswerte.CSVFussAufgeschobeneFondsRente_XLSX;

                        formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneFondsRenteOhneBuz;
                    }
                    else
                    {
                        kopf = vertragswerte.CSVKopfAufgeschobeneFondsRenteMitBuz_XLSX;
                        ueberschrift = vertragswerte.UeberschriftAufgeschobeneFondsRenteMitBuz;
                        ergebnis = vertragswerte.GetWertAufgeschobeneFondsRente;
                        fuss = vertragswerte.CSVFussAufgeschobeneFondsRente_XLSX;

                        formatUeberschrift = vertragswerte.FormatInfos_UeberschriftAufgeschobeneFondsRenteMitBuz;
                    }
                }
            }
            else if (hv is BT_ArbeitskraftAbsicherung)
            {
                // Konventionell is tested before Basis, so a product that carries both gets the
                // SBU layout. If it carries neither, nothing is bound, and every hook returns
                // empty output.
                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Konventionell))
                {
                    kopf = vertragswerte.CSVKopfSBU_XLSX;
                    ueberschrift = vertragswerte.UeberschriftSBU;
                    ergebnis = vertragswerte.GetWertIBUSBU;
                    // Cleared explicitly, so ExcelFuss returns an empty block for the SBU layout.
                    fuss = null;

                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftSBU;
                }
                else if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Basis))
                {
                    kopf = vertragswerte.CSVKopfIBU_XLSX;
                    ueberschrift = vertragswerte.UeberschriftIBU;
                    ergebnis = vertragswerte.GetWertIBUSBU;
                    fuss = vertragswerte.CSVFussIBU_XLSX;

                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftIBU;
                    // The only branch that binds footer format infos, which go with the IBU footer
                    // bound just above.
                    formatFuss = vertragswerte.FormatInfos_FussIBU;
                }
            }
            else if (hv is BT_KapitalbildendeVersicherung)
            {
                // The capital-building branch and the BT_TodesfallAbsicherung branch below bind
                // the same header, value and footer methods; they differ only in the Kapi versus
                // Risk headings and their format infos.
                if (!produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                {
                    kopf = vertragswerte.CSVKopfLVOhneBuz_XLSX;
                    ueberschrift = vertragswerte.UeberschriftKapiLVOhneBuz;
                    ergebnis = vertragswerte.GetWertLV;
                    fuss = vertragswerte.CSVFussLV_XLSX;

                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftKapiLVOhneBuz;
                }
                else
                {
                    kopf = vertragswerte.CSVKopfLVMitBuz_XLSX;
                    ueberschrift = vertragswerte.UeberschriftKapiLVMitBuz;
                    ergebnis = vertragswerte.GetWertLV;
                    fuss = vertragswerte.CSVFussLV_XLSX;

                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftKapiLVMitBuz;
                }
            }
            else if (hv is BT_TodesfallAbsicherung)
            {
                // Same rider test as above; it picks the MitBuz or OhneBuz header and headings for
                // the term-life layouts.
                if (!produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                {
                    kopf = vertragswerte.CSVKopfLVOhneBuz_XLSX;
                    ueberschrift = vertragswerte.UeberschriftRiskLVOhneBuz;
                    ergebnis = vertragswerte.GetWertLV;
                    fuss = vertragswerte.CSVFussLV_XLSX;

                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftRiskLVOhneBuz;
                }
                else
                {
                    kopf = vertragswerte.CSVKopfLVMitBuz_XLSX;
                    ueberschrift = vertragswerte.UeberschriftRiskLVMitBuz;
                    ergebnis = vertragswerte.GetWertLV;
                    fuss = vertragswerte.CSVFussLV_XLSX;

                    formatUeberschrift = vertragswerte.FormatInfos_UeberschriftRiskLVMitBuz;
                }
            }
        }

        #endregion
    }
}
