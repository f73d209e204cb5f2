/*
 * Produces the contract-values output by binding four delegates (header block, column heading,
 * cell value, footer block) to matching methods of a BT_Vertragswerte built from the same
 * application. The first access to CSVKopf, CSVFuss, Ueberschrift or GetWert runs
 * VerweiseAktualisieren once. That method picks the method set from the type of hv, its product
 * attributes and whether the product contains a secondary BT_ArbeitskraftAbsicherung. From then on
 * every call is forwarded to the bound delegates. GetWert also inserts thousands separators for
 * the columns BT_Sammlung marks as needing them.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    public class BT_AusgabeVertragswerte : BT_Ausgabe
    {
        #region basistypen
        /// <summary>
        /// The delegate types mirror the signatures of the overridden members, so each
        /// BT_Vertragswerte method can be bound in place of one of them.
        /// </summary>
        private delegate string[] DelBlockCSV();
        private delegate string DelUeberschriftCSV(int index);
        private delegate string DelWertCSV(string spaltenname);
        #endregion

        #region private Variables
        /// <summary>
        /// Bound by VerweiseAktualisieren. Any delegate left null falls back to an empty array or
        /// empty string in the member that uses it.
        /// </summary>
        DelBlockCSV kopf;
        DelBlockCSV fuss;
        DelUeberschriftCSV ueberschrift;
        DelWertCSV ergebnis;

        /// <summary>
        /// Set only after VerweiseAktualisieren returns. If that method throws, the flag stays
        /// false and the next access tries the selection again.
        /// </summary>
        bool verweiseAktualisiert;

        /// <summary>
        /// Created once per instance from the same application as the base class; every bound
        /// delegate refers to methods of this one object.
        /// </summary>
        BT_Vertragswerte vertragswerte;
        #endregion
        #region constructor
        public BT_AusgabeVertragswerte(BT_Antrag antrag)
            : base(antrag)
        {
            // The delegates are not bound here; binding waits for the first member access.
            this.vertragswerte = new BT_Vertragswerte(antrag);
        }
        #endregion
        #region properties
        protected override int AnzahlEintraege
        {
            // The entry count is fixed at 36 whichever method set is chosen.
            get { return 36; }
        }
        public override string[] CSVKopf
        {
            get
            {
                // The same lazy-binding check opens all four forwarding members, so the delegates
                // are bound whichever member is called first. The choice is made once and is not
                // redone if hv or produkt change later.
                if (!this.verweiseAktualisiert)
                {
                    this.VerweiseAktualisieren();
                    this.verweiseAktualisiert = true;
                }

                if (this.kopf != null)
                {
                    return this.kopf();
                }

                // Reached when no header delegate was bound, for example for a
                // BT_ArbeitskraftAbsicherung carrying neither attribute _049 nor _000.
                return new string[0];
            }
        }
        public override string[] CSVFuss
        {
            get 
            {
                if (!this.verweiseAktualisiert)
                {
                    this.VerweiseAktualisieren();
                    this.verweiseAktualisiert = true;
                }

                // For the SBU branch fuss is set to null on purpose, so this member returns an
                // empty array there.
                if (this.fuss != null)
                {
                    return this.fuss();
                }

                return new string[0];
            }
        }
        #endregion

        #region methods
        protected override string Ueberschrift(int index)
        {
            if (!this.verweiseAktualisiert)
            {
                this.VerweiseAktualisieren();
                this.verweiseAktualisiert = true;
            }

            if (this.ueberschrift != null)
            {
                return this.ueberschrift(index);
            }

            // Without a bound heading delegate every column heading is the empty string.
            return string.Empty;
        }
        protected override string GetWert(string spaltenname)
        {
            if (!this.verweiseAktualisiert)
            {
                this.VerweiseAktualisieren();
                this.verweiseAktualisiert = true;
            }

            if (this.ergebnis != null)
            {
                string value = this.ergebnis(spaltenname);

                // The check is made on the column name, not on the value; the value is reformatted
                // only when BT_Sammlung reports the column as needing separators.
                if (BT_Sammlung.TausenderTrennpunkteNoetig(spaltenname))
                {
                    value = BT_Sammlung.TausenderPunkteEinfuegen(value);
                }

                return value;
            }

            // Without a bound value delegate every cell is the empty string.
            return string.Empty;
        }
        #endregion

        #region sonstige private Methods
        /// <summary>
        /// Selects the method set as a decision tree on the runtime type of hv, tested in this
        /// order: BT_Rente, BT_ArbeitskraftAbsicherung, BT_KapitalbildendeVersicherung,
        /// BT_TodesfallAbsicherung. The first matching type wins. For any other type nothing is
        /// bound, and all four members return empty results.
        /// </summary>
        private void VerweiseAktualisieren()
        {
            if (this.hv is BT_Rente)
            {
                // A BT_Rente without attribute _049 skips this whole block and goes to the Fonds
                // variants at the end of the method.
                if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._049))
                {
                    // Without _017 the deferred-pension (AufgeschobeneRente) methods are used;
                    // with _017 the immediate-pension (SofortRente) methods are used.
                    if (!this.hv.Produktattribut.Contains(BT_ST_Produktattribut._017))
                    {
                        // Inside the deferred branch, _042 selects the MitHibli headings; without
                        // _042 the choice depends further on _021.
                        if (!this.hv.Produktattribut.Contains(BT_ST_Produktattribut._042))
                        {
                            // This test is true only when no BT_ArbeitskraftAbsicherung element
                            // product has IstHauptversicherung equal to false. That case leads to
                            // the OhneBuz header and headings; the same test picks OhneBuz or
                            // MitBuz in every later branch.
                            if (!this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                            {
                                // _021 decides between the MitTofa or DAX headings and the
                                // OhneTofa headings.
                                if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._021))
                                {
                                    // The further attribute _017 from WeiteresProduktAttribut
                                    // selects the DAX headings together with the Fonds footer,
                                    // regardless of _014.
                                    if (this.hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut._017))
                                    {
                                        this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz;
                                        this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_DAX_OhneBuz;
                                        this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;
                                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneFondsRente;
                                    }
                                    else
                                    {
                                        this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz;
                                        this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_MitTofa;
                                        this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;

                                        // In every deferred-pension branch without the DAX
                                        // headings, _014 chooses the Konzept footer over the plain
                                        // footer.
                                        if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._014))
                                        {
                                            this.fuss = this.vertragswerte.CSVFussAufgeschobeneRenteKonzept;
                                        }
                                        else
                                        {
                                            this.fuss = this.vertragswerte.CSVFussAufgeschobeneRente;
                                        }
                                    }
                                }
                                else
                                {
                                    // _021 is absent here, so the OhneTofa headings are used; the
                                    // footer still depends on _014.
                                    this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz;
                                    this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_OhneBuz_OhneTofa;
                                    this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;

                                    if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._014))
                                    {
                                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneRenteKonzept;
                                    }
                                    else
                                    {
                                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneRente;
                                    }
                                }
                            }
                            else if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._021))
                            {
                                if (this.hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut._017))
                                {
                                    // Same DAX selection as above, but a secondary
                                    // BT_ArbeitskraftAbsicherung is present, so the MitBuz header
                                    // and headings are used.
                                    this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteMitBuz;
                                    this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_DAX_MitBuz;
                                    this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;
                                    this.fuss = this.vertragswerte.CSVFussAufgeschobeneFondsRente;
                                }
                                else
                                {
                                    this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteMitBuz;
                                    this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_MitTofa;
                                    this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;

                                    if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._014))
                                    {
                                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneRenteKonzept;
                                    }
                                    else
                                    {
                                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneRente;
                                    }
                                }
                            }
                            else
                            {
                                // Neither _021 nor a missing secondary BT_ArbeitskraftAbsicherung
                                // applies: MitBuz header with OhneTofa headings, and the footer
                                // chosen by _014.
                                this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteMitBuz;
                                this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_OhneHibli_MitBuz_OhneTofa;
                                this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;
                                if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._014))
                                {
                                    this.fuss = this.vertragswerte.CSVFussAufgeschobeneRenteKonzept;
                                }
                                else
                                {
                                    this.fuss = this.vertragswerte.CSVFussAufgeschobeneRente;
                                }
                            }
                        }
                        else if (!this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                        {
                            // With _042 only the OhneBuz/MitBuz split remains, and both use the
                            // MitHibli headings.
                            this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteOhneBuz;
                            this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_MitHibli_OhneBuz;
                            this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;
                            if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._014))
                            {
                                this.fuss = this.vertragswerte.CSVFussAufgeschobeneRenteKonzept;
                            }
                            else
                            {
                                this.fuss = this.vertragswerte.CSVFussAufgeschobeneRente;
                            }
                        }
                        else
                        {
                            this.kopf = this.vertragswerte.CSVKopfAufgeschobeneRenteMitBuz;
                            this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneRente_MitHibli_MitBuz;
                            this.ergebnis = this.vertragswerte.GetWertAufgeschobeneRente;
                            if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._014))
                            {
                                this.fuss = this.vertragswerte.CSVFussAufgeschobeneRenteKonzept;
                            }
                            else
                            {
                                this.fuss = this.vertragswerte.CSVFussAufgeschobeneRente;
                            }
                        }
                    }
                    else if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._042))
                    {
                        // Immediate pension with _042: the headings switch to MitHibli; the
                        // header, value and footer are the same as in the OhneHibli case below.
                        this.kopf = this.vertragswerte.CSVKopfSofortbeginnendeRente;
                        this.ueberschrift = this.vertragswerte.UeberschriftSofortRenteMitHibli;
                        this.ergebnis = this.vertragswerte.GetWertSofortRenten;
                        this.fuss = this.vertragswerte.CSVFussSofortBeginnendeRente;
                    }
                    else
                    {
                        this.kopf = this.vertragswerte.CSVKopfSofortbeginnendeRente;
                        this.ueberschrift = this.vertragswerte.UeberschriftSofortRenteOhneHibli;
                        this.ergebnis = this.vertragswerte.GetWertSofortRenten;
                        this.fuss = this.vertragswerte.CSVFussSofortBeginnendeRente;
                    }
                }
                else
                {
                    // BT_Rente without _049: all four delegates use the Fonds methods, split only
                    // by whether a secondary BT_ArbeitskraftAbsicherung is present.
                    if (!this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                    {
                        this.kopf = this.vertragswerte.CSVKopfAufgeschobeneFondsRenteOhneBuz;
                        this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneFondsRenteOhneBuz;
                        this.ergebnis = this.vertragswerte.GetWertAufgeschobeneFondsRente;
                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneFondsRente;
                    }
                    else
                    {
                        this.kopf = this.vertragswerte.CSVKopfAufgeschobeneFondsRenteMitBuz;
                        this.ueberschrift = this.vertragswerte.UeberschriftAufgeschobeneFondsRenteMitBuz;
                        this.ergebnis = this.vertragswerte.GetWertAufgeschobeneFondsRente;
                        this.fuss = this.vertragswerte.CSVFussAufgeschobeneFondsRente;
                    }
                }
            }
            else if (this.hv is BT_ArbeitskraftAbsicherung)
            {
                if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._049))
                {
                    // For _049 no footer is bound, so CSVFuss returns an empty array.
                    this.kopf = this.vertragswerte.CSVKopfSBU;
                    this.ueberschrift = this.vertragswerte.UeberschriftSBU;
                    this.ergebnis = this.vertragswerte.GetWertIBUSBU;
                    this.fuss = null;
                }
                else if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut._000))
                {
                    // _049 is tested first, so _000 applies only without _049. If neither
                    // attribute is present, no delegate is bound.
                    this.kopf = this.vertragswerte.CSVKopfIBU;
                    this.ueberschrift = this.vertragswerte.UeberschriftIBU;
                    this.ergebnis = this.vertragswerte.GetWertIBUSBU;
                    this.fuss = this.vertragswerte.CSVFussIBU;
                }
            }
            else if (this.hv is BT_KapitalbildendeVersicherung)
            {
                // Endowment policies share the LV header, value and footer methods with the
                // BT_TodesfallAbsicherung branch below and differ only in the Kapi headings.
                if (!this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                {
                    this.kopf = this.vertragswerte.CSVKopfLVOhneBuz;
                    this.ueberschrift = this.vertragswerte.UeberschriftKapiLVOhneBuz;
                    this.ergebnis = this.vertragswerte.GetWertLV;
                    this.fuss = this.vertragswerte.CSVFussLV;
                }
                else
                {
                    this.kopf = this.vertragswerte.CSVKopfLVMitBuz;
                    this.ueberschrift = this.vertragswerte.UeberschriftKapiLVMitBuz;
                    this.ergebnis = this.vertragswerte.GetWertLV;
                    this.fuss = this.vertragswerte.CSVFussLV;
                }
            }
            else if (this.hv is BT_TodesfallAbsicherung)
            {
                // Same split as the BT_KapitalbildendeVersicherung branch, but with the Risk
                // headings.
                if (!this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false))
                {
                    this.kopf = this.vertragswerte.CSVKopfLVOhneBuz;
                    this.ueberschrift = this.vertragswerte.UeberschriftRiskLVOhneBuz;
                    this.ergebnis = this.vertragswerte.GetWertLV;
                    this.fuss = this.vertragswerte.CSVFussLV;
                }
                else
                {
                    this.kopf = this.vertragswerte.CSVKopfLVMitBuz;
                    this.ueberschrift = this.vertragswerte.UeberschriftRiskLVMitBuz;
                    this.ergebnis = this.vertragswerte.GetWertLV;
                    this.fuss = this.vertragswerte.CSVFussLV;
                }
            }
        }
        #endregion
    }
}
