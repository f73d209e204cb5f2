/*
 * Static helpers that turn insurance product data into on-screen rows and labels, alongside the
 * protected state fields of this class part. The three ZahlweiseString overloads chain from a
 * product or building block to its nullable payment-frequency enum, and from there to a short
 * German label. Each Baustein method looks up tariffs by key on the product and appends rows,
 * built by the screen-output factory, to the given expander. BausteinFehlerBerechnung returns a
 * separate list of rows for calculation messages. None of the helpers read or write the instance
 * fields.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using Bildschirmausgabe = SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : SYRIVO.Net.BL.Kranken.BT_Kranken, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {
        protected bool m_wechselAngebot;
        protected bool m_wechselAntrag;
        protected bool m_druckFehler;
        protected bool m_indivAnschr;
        protected bool? m_voreinstellungFreiberuflerTarife;
        protected System.Collections.Generic.Dictionary<string, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> m_meldungenListe;
        protected SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland? m_landFest;
        protected SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Berechnungsmodus? m_pflegeVorgabe;
        protected System.Collections.Generic.Dictionary<string, bool> m_ptsGeaendert;
        protected System.Collections.Generic.Dictionary<string, bool> m_satzGeaendert;
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo m_fehler;
        private System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> m_voreinstellungenEfiListe;
        protected System.Collections.Generic.List<System.Tuple<string, bool, bool>> m_personAllgemeinVersicherbar;
        protected System.Collections.Generic.Dictionary<string, bool> m_vorgabeGeaendert;
        protected bool m_wert2ZuNiedrig;

        /// <summary>
        /// A null product yields an empty label; otherwise the label comes from the product's
        /// requested payment frequency via the enum overload.
        /// </summary>
        protected static string ZahlweiseString(SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _produkt)
        {
            return _produkt == null ? string.Empty : ZahlweiseString(_produkt.GewuenschteZahlungsweise);
        }

        /// <summary>
        /// Same null handling as the product overload, but reads the payment frequency of a single
        /// building block.
        /// </summary>
        protected static string ZahlweiseString(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produktbaustein _ep)
        {
            return _ep == null ? string.Empty : ZahlweiseString(_ep.GewuenschteZahlungsweise);
        }

        /// <summary>
        /// Maps the four named frequencies to abbreviated labels. A null input or any other enum
        /// value falls through to an empty string, so callers can concatenate the result without
        /// checking it.
        /// </summary>
        protected static string ZahlweiseString(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? _zahlweise)
        {
            SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? st_Zahlungsweise = _zahlweise;
            if (st_Zahlungsweise.HasValue)
            {
                SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise value = st_Zahlungsweise.GetValueOrDefault();
                if (value == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1)
                {
                    return "jährl.";
                }
                else
                {
                    if (value == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2)
                    {
                        return "halbjährl.";
                    }
                    else
                    {
                        if (value == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                        {
                            return "vierteljährl.";
                        }
                        else
                        {
                            if (value == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8)
                            {
                                return "monatl.";
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// _produkt must not be null, because HoleTarif is called on it directly. If the product
        /// has no NPV tariff, nothing is added; otherwise exactly three rows are appended in a
        /// fixed order.
        /// </summary>
        protected static void BausteinNPV(SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_ExpanderObjekt _expander, SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _produkt)
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif bT_Tarif = _produkt.HoleTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.NPV);
            if (bT_Tarif == null)
            {
                return;
            }
            // A missing daily allowance is shown as zero so the rows still render.
            decimal tagegeld = bT_Tarif.HoleTagegeld() ?? System.Decimal.Zero;
            // The contribution column uses Tarifbeitrag, with zero when it is absent, unlike the
            // PTF and PTS rows, which show the gross contribution at monthly payment frequency.
            _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("NPV", tagegeld.ToString(), bT_Tarif.Tarifbeitrag() ?? System.Decimal.Zero));
            // The monthly figure is the daily allowance times 30, formatted with no decimals: a
            // daily allowance of 20 gives 600.
            _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("", "(mtl. " + BT_AllgemeineFunktionen.KonvertToString(tagegeld * 30, 0) + ")", string.Empty));
            // The subsidy is shown as the fixed FoerderungNPV amount with a leading minus sign and
            // two decimals. It is only displayed and is not subtracted from any total here.
            _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("staatliche Zulage", string.Empty, "-" + BT_AllgemeineFunktionen.KonvertToString(BT_KrankenBegrenzungen.FoerderungNPV, 2)));
        }

        /// <summary>
        /// PTF1, PTF2 and PTF3 are checked independently, so any subset of them can appear, always
        /// in that order. The assignment inside each condition reuses one variable for every
        /// lookup.
        /// </summary>
        protected static void BausteinPTF(SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_ExpanderObjekt _expander, SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _produkt)
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif bT_Tarif;
            if ((bT_Tarif = _produkt.HoleTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.PTF1)) != null)
            {
                _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("PTF1", (bT_Tarif.HoleTagegeld() ?? System.Decimal.Zero).ToString(), bT_Tarif.BruttobeitragBeiMonatlicherZahlweise()));
            }
            if ((bT_Tarif = _produkt.HoleTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.PTF2)) != null)
            {
                _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("PTF2", (bT_Tarif.HoleTagegeld() ?? System.Decimal.Zero).ToString(), bT_Tarif.BruttobeitragBeiMonatlicherZahlweise()));
            }
            if ((bT_Tarif = _produkt.HoleTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.PTF3)) != null)
            {
                _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("PTF3", (bT_Tarif.HoleTagegeld() ?? System.Decimal.Zero).ToString(), bT_Tarif.BruttobeitragBeiMonatlicherZahlweise()));
            }
        }

        /// <summary>
        /// Adds at most one row, and only when the product carries a PTS tariff.
        /// </summary>
        protected static void BausteinPTS(SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_ExpanderObjekt _expander, SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _produkt)
        {
            SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif bT_Tarif;
            if ((bT_Tarif = _produkt.HoleTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.PTS)) != null)
            {
                _expander.KindAusgabeObjekte.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TagegeldZeile("PTS", (bT_Tarif.HoleTagegeld() ?? System.Decimal.Zero).ToString(), bT_Tarif.BruttobeitragBeiMonatlicherZahlweise()));
            }
        }

        /// <summary>
        /// Always returns a new list, which is empty for null or empty input, so the caller can
        /// append the result unconditionally.
        /// </summary>
        protected static System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> BausteinFehlerBerechnung(System.Collections.Generic.IEnumerable<SYRIVO.Net.Global.Meldung.IBT_Meldung> _meldungen)
        {
            System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> hashset = new System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>();
            if (_meldungen == null || System.Linq.Enumerable.Count<SYRIVO.Net.Global.Meldung.IBT_Meldung>(_meldungen) <= 0)
            {
                return hashset;
            }
            // Two blank rows and a bold heading separate the message block from the rows above it,
            // and they appear only when at least one message exists.
            hashset.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            hashset.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            hashset.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("Fehler aus Berechnung:"));
            foreach (SYRIVO.Net.Global.Meldung.IBT_Meldung iBTMeldung in _meldungen)
            {
                // Each message is shown through its ToString text as a plain heading row, in the
                // order of the input sequence.
                hashset.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift(iBTMeldung.ToString()));
            }
            return hashset;
        }
    }
}
