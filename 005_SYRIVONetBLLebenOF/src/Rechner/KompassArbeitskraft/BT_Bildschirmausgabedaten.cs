/*
 * Builds the display values and labels for one person's pension analysis, all of them read-only.
 * The constructor gets the analysis partner data from the given person once and keeps it alongside
 * the person. Each numeric property then queries that data again on every read, always for the
 * Rente supply type, and most come in three variants: absolute, weighted to today and weighted to
 * pension start. Derived properties subtract or pick among these getters, MitInflation decides
 * which figures and label suffixes are shown, and the label texts switch wording on
 * Kunde.IstBeamter().
 */
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft {
    public class BT_Bildschirmausgabedaten {
        /// <summary>
        /// kunde must not be null, because GetAnalysePartnerDaten is called on it right away; the
        /// object it returns here is the one every later getter queries.
        /// </summary>
        public BT_Bildschirmausgabedaten(BT_Person kunde, bool mitInflation) {
            Kunde = kunde;
            AnalysePartnerDaten = kunde.GetAnalysePartnerDaten();
            MitInflation = mitInflation;
        }

        /// <summary>
        /// When no desired Rente entry exists the result is 0 rather than null, but null can still
        /// come back if the entry exists and its Wert is null.
        /// </summary>
        public decimal? GewuenschteVersorgung {
            get {
                BT_Versorgungsbaustein gewuenscht = AnalysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Rente);
                return gewuenscht == null ? 0 : gewuenscht.Wert;
            }
        }

        /// <summary>
        /// Same lookup as GewuenschteVersorgung, returning the entry's value weighted to today,
        /// with 0 when no entry exists.
        /// </summary>
        public decimal? GewuenschteVersorgungGewichtetHeute {
            get {
                BT_Versorgungsbaustein gewuenscht = AnalysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Rente);
                return gewuenscht == null ? 0 : gewuenscht.GewichteterWertHeute;
            }
        }

        /// <summary>
        /// Same lookup again, returning the value weighted to pension start.
        /// </summary>
        public decimal? GewuenschteVersorgungGewichtetRentenbeginn {
            get {
                BT_Versorgungsbaustein gewuenscht = AnalysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Rente);
                return gewuenscht == null ? 0 : gewuenscht.GewichteterWertRentenBeginn;
            }
        }

        /// <summary>
        /// The gap is asked for in the Monatlich_8 payment mode with absolute weighting; the two
        /// following variants differ only in the weighting argument.
        /// </summary>
        public decimal NettoRentenluecke {
            get {
                return AnalysePartnerDaten.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Rente, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.GewichteterWertAbsolut);
            }
        }

        public decimal NettoRentenlueckeGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Rente, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.GewichteterWertHeute);
            }
        }

        public decimal NettoRentenlueckeGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetVersorgungsLueckeInflation(BT_ST_Versorgungsart.Rente, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.GewichteterWertRentenbeginn);
            }
        }

        /// <summary>
        /// Gross statutory provision; unlike the other provision queries, this one takes the supply
        /// type before the weighting.
        /// </summary>
        public decimal GesetzlicheRente {
            get {
                return AnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Rente, BT_GewichteterWert.GewichteterWertAbsolut);
            }
        }

        public decimal GesetzlicheRenteGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Rente, BT_GewichteterWert.GewichteterWertHeute);
            }
        }

        public decimal GesetzlicheRenteGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Rente, BT_GewichteterWert.GewichteterWertRentenbeginn);
            }
        }

        /// <summary>
        /// GetPrivateVersorgungWert takes the weighting first and the supply type second, and the
        /// betriebliche and sonstige queries below keep that order.
        /// </summary>
        public decimal PrivatjalveNex {
            get {
                return AnalysePartnerDaten.GetPrivateVersorgungWert(BT_GewichteterWert.GewichteterWertAbsolut, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal PrivatjalveNexGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetPrivateVersorgungWert(BT_GewichteterWert.GewichteterWertHeute, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal PrivatjalveNexGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetPrivateVersorgungWert(BT_GewichteterWert.GewichteterWertRentenbeginn, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal BetrieblichjalveNex {
            get {
                return AnalysePartnerDaten.GetBetrieblicheVersorgungWert(BT_GewichteterWert.GewichteterWertAbsolut, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal BetrieblichjalveNexGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetBetrieblicheVersorgungWert(BT_GewichteterWert.GewichteterWertHeute, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal BetrieblichjalveNexGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetBetrieblicheVersorgungWert(BT_GewichteterWert.GewichteterWertRentenbeginn, BT_ST_Versorgungsart.Rente);
            }
        }

        /// <summary>
        /// Existing provision filtered by the legal form RestVorhandeneVersorgung.
        /// </summary>
        public decimal SonstigjalveNex {
            get {
                return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.RestVorhandeneVersorgung, BT_GewichteterWert.GewichteterWertAbsolut, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal SonstigjalveNexGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.RestVorhandeneVersorgung, BT_GewichteterWert.GewichteterWertHeute, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal SonstigjalveNexGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.RestVorhandeneVersorgung, BT_GewichteterWert.GewichteterWertRentenbeginn, BT_ST_Versorgungsart.Rente);
            }
        }

        /// <summary>
        /// Same query as SonstigjalveNex but filtered by the legal form ZusatzversorgungOeD.
        /// </summary>
        public decimal ZusatzversorgungOed {
            get {
                return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, BT_GewichteterWert.GewichteterWertAbsolut, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal ZusatzversorgungOedGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, BT_GewichteterWert.GewichteterWertHeute, BT_ST_Versorgungsart.Rente);
            }
        }

        public decimal ZusatzversorgungOedGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, BT_GewichteterWert.GewichteterWertRentenbeginn, BT_ST_Versorgungsart.Rente);
            }
        }

        /// <summary>
        /// True as soon as one of the four absolute values is above 0, and the || chain skips the
        /// remaining queries at that point. Zero or negative values count as no provision, and the
        /// statutory pension is not part of the test.
        /// </summary>
        public bool HatEigenjalveNex {
            get {
                return
                    this.PrivatjalveNex > 0
                    || this.BetrieblichjalveNex > 0
                    || this.SonstigjalveNex > 0
                    || this.ZusatzversorgungOed > 0;
            }
        }

        /// <summary>
        /// The sum object is dereferenced without a check, so a null from GetVersorgungsSumme would
        /// throw here; a null Wert on it becomes 0.
        /// </summary>
        public decimal VersorgungssummeBrutto {
            get {
                return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Rente).Wert ?? 0;
            }
        }

        public decimal VersorgungssummeBruttoGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Rente).GewichteterWertHeute ?? 0;
            }
        }

        public decimal VersorgungssummeBruttoGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Rente).GewichteterWertRentenBeginn ?? 0;
            }
        }

        /// <summary>
        /// Net counterpart of the gross sum, with null also turned into 0.
        /// </summary>
        public decimal VersorgungssummeNetto {
            get {
                return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Rente).NettoWert ?? 0;
            }
        }

        public decimal VersorgungssummeNettoGewichtetHeute {
            get {
                return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Rente).GewichteterNettoWertHeute ?? 0;
            }
        }

        public decimal VersorgungssummeNettoGewichtetRentenbeginn {
            get {
                return AnalysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Rente).GewichteterNettoWertRentenBeginn ?? 0;
            }
        }

        /// <summary>
        /// Each operand makes its own GetVersorgungsSumme call, so one read costs two lookups.
        /// Example: gross 2000 and net 1600 give 400; a null gross read as 0 next to a net of 1600
        /// gives -1600.
        /// </summary>
        public decimal Abgaben {
            get { return this.VersorgungssummeBrutto - this.VersorgungssummeNetto; }
        }

        public decimal AbgabenGewichtetHeute {
            get { return this.VersorgungssummeBruttoGewichtetHeute - this.VersorgungssummeNettoGewichtetHeute; }
        }

        public decimal AbgabenGewichtetRentenbeginn {
            get { return this.VersorgungssummeBruttoGewichtetRentenbeginn - this.VersorgungssummeNettoGewichtetRentenbeginn; }
        }

        /// <summary>
        /// With MitInflation the today-weighted value is shown, otherwise the unweighted one; the
        /// pension-start variants are never chosen by the Ausgabe properties.
        /// </summary>
        public decimal? AusgabeGewuenschteVersorgung {
            get { return this.MitInflation ? this.GewuenschteVersorgungGewichtetHeute : this.GewuenschteVersorgung; }
        }

        /// <summary>
        /// Picks the net sum in the same way as AusgabeGewuenschteVersorgung.
        /// </summary>
        public decimal AusgabeVersorgungssummeNetto {
            get { return this.MitInflation ? this.VersorgungssummeNettoGewichtetHeute : this.VersorgungssummeNetto; }
        }

        /// <summary>
        /// Picks the net gap in the same way, so the three Ausgabe values always share one
        /// weighting.
        /// </summary>
        public decimal AusgabeNettorentenluecke {
            get { return this.MitInflation ? this.NettoRentenlueckeGewichtetHeute : this.NettoRentenluecke; }
        }

        /// <summary>
        /// Example: IstBeamter() false and MitInflation true give "Nettorente (heutige Kaufkraft)";
        /// with IstBeamter() true and MitInflation false the result is just "Nettoversorgung".
        /// </summary>
        public string TextNettoversorgung {
            get {
                string result = this.Kunde.IstBeamter() ? "Nettoversorgung" : "Nettorente";

                if (this.MitInflation) {
                    result += " (heutige Kaufkraft)";
                }

                return result;
            }
        }

        /// <summary>
        /// Uses the shared gap label and adds the today suffix only when MitInflation is set.
        /// </summary>
        public string TextNettoversorgungslueckeHeute {
            get {
                string result = BezeichnungNettoversorgungsluecke;

                if (this.MitInflation) {
                    result += " (heutige Kaufkraft)";
                }

                return result;
            }
        }

        /// <summary>
        /// Same base label as TextNettoversorgungslueckeHeute, but the inflation suffix here is "
        /// (inflationsbereinigt)".
        /// </summary>
        public string TextNettoversorgungslueckeRentenbeginn {
            get {
                string result = BezeichnungNettoversorgungsluecke;

                if (this.MitInflation) {
                    result += " (inflationsbereinigt)";
                }

                return result;
            }
        }

        /// <summary>
        /// Label for the statutory row; it has no inflation suffix.
        /// </summary>
        public string TextRente {
            get { return this.Kunde.IstBeamter() ? "Pension" : "Gesetzl. Rentenversicherung"; }
        }

        /// <summary>
        /// Shared by both gap label properties so their base wording stays the same.
        /// </summary>
        private string BezeichnungNettoversorgungsluecke {
            get { return this.Kunde.IstBeamter() ? "Nettoversorgungslücke" : "Nettorentenlücke"; }
        }

        /// <summary>
        /// Settable after construction; the Ausgabe and Text properties read it on every access, so
        /// changing it switches the shown figures and labels right away.
        /// </summary>
        public bool MitInflation { get; set; }

        /// <summary>
        /// Set only in the constructor; every numeric getter goes through it.
        /// </summary>
        private BT_AnalysePartnerDaten AnalysePartnerDaten { get; set; }

        /// <summary>
        /// Used only for IstBeamter(), which decides the label wording.
        /// </summary>
        private BT_Person Kunde { get; set; }
    }
}
