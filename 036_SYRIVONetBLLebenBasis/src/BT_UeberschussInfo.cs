/*
 * Builds the catalog of surplus-use options for life products and turns product data into lists of
 * choices. Each option pairs a display text, an optional screen text, a surplus-use enum value and
 * a flag for whether it applies after pension start. Static properties build a fresh object on
 * every read, and the Alle* iterators group these objects into product-family lists that the
 * Create overloads search by enum value or by text. The UeberschussListe* and Liste* methods
 * choose selection entries from product, person, user rights and risk settings, and AuswahllisteLV
 * dispatches between them. The FuelleBipro methods write a chosen option's enum value back into
 * the before- or after-start field of an elementary product or tariff optimisation.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;

    using BT_Produktbaustein = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produktbaustein;

    /// <summary>
    /// Objects are created only through the private constructors, so every option comes from one of
    /// the static properties below. Text, Schluessel and AuswahlEintrag, used throughout, come from
    /// the base type.
    /// </summary>
    public class BT_UeberschussInfo : BT_InfoBasis
    {
        /// <summary>
        /// Stays null unless the four-argument constructor or the setter fills it, in which case
        /// the getter returns it instead of Text.
        /// </summary>
        private string textFuerBildschirmausgabe;

        #region Constructors and Destructors

        /// <summary>
        /// Leaves the screen text unset, so TextFuerBildschirmausgabe falls back to Text for every
        /// option built this way.
        /// </summary>
        private BT_UeberschussInfo(
            string _text, BT_EnumUeberschussverwendungBasis _ueberschussVerwd, bool _nachRentenbeginn)
            : base(_text)
        {
            this.UeberschussVerwd = _ueberschussVerwd;
            this.NachRentenbeginn = _nachRentenbeginn;
        }

        /// <summary>
        /// Only TeildynamischeBonsusrente and DynamischeBonusrente use this overload, which gives
        /// them a screen text without the "(konventionell)" suffix that their Text carries.
        /// </summary>
        private BT_UeberschussInfo(
            string _text,
            string _textFuerBildschirmausgabe,
            BT_EnumUeberschussverwendungBasis _ueberschussVerwd,
            bool _nachRentenbeginn)
            : base(_text)
        {
            this.UeberschussVerwd = _ueberschussVerwd;
            this.NachRentenbeginn = _nachRentenbeginn;
            this.TextFuerBildschirmausgabe = _textFuerBildschirmausgabe;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Decides which product field FuelleBipro writes. It is also a match condition in the
        /// Create lookups. Only TeildynamischeBonsusrente, DynamischeBonusrente,
        /// InvestmentorientierteRente and BarwertauszahlungNachRentenbeginn set it to true.
        /// </summary>
        public bool NachRentenbeginn { get; set; }

        /// <summary>
        /// Several options share one value. Beitragsverrechnung_08 belongs to Beitragsabzug,
        /// Sicherheit, Balance and SicherheitBalance, and Kapitalbonus_107 to Kapitalbonus and
        /// Rendite. A lookup by value therefore returns whichever option comes first in the
        /// searched list.
        /// </summary>
        public BT_EnumUeberschussverwendungBasis UeberschussVerwd { get; set; }

        public string TextFuerBildschirmausgabe
        {
            get
            {
                // An empty string counts as unset, the same as null.
                if (string.IsNullOrEmpty(this.textFuerBildschirmausgabe))
                {
                    return this.Text;
                }

                return this.textFuerBildschirmausgabe;
            }

            set
            {
                this.textFuerBildschirmausgabe = value;
            }
        }

        /// <summary>
        /// Each read returns a new object. Callers compare Text, Schluessel or the enum value
        /// rather than holding on to one instance.
        /// </summary>
        public static BT_UeberschussInfo TeildynamischeBonsusrente
        {
            get
            {
                // Text-based lookups match the long Text with the "(konventionell)" suffix, not
                // the shorter screen text passed as the second argument.
                return new BT_UeberschussInfo(
                    "teildynamische Bonusrente (konventionell)",
                    "teildynamische Bonusrente",
                    BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15,
                    true);
            }
        }

        public static BT_UeberschussInfo DynamischeBonusrente
        {
            get
            {
                return new BT_UeberschussInfo(
                    "dynamische Überschussrente (konventionell)",
                    "dynamische Überschussrente",
                    BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14,
                    true);
            }
        }

        public static BT_UeberschussInfo InvestmentorientierteRente
        {
            get
            {
                return new BT_UeberschussInfo(
                    "investmentorientierte Rente", BT_EnumUeberschussverwendungBasis.Investmentanlage_12, true);
            }
        }

        /// <summary>
        /// Shares text and enum value with Barwertauszahlung and differs only in the flag. Text
        /// lookups must filter on nachRentenbeginn to reach this option, because Barwertauszahlung
        /// comes earlier in AlleAllgemein.
        /// </summary>
        public static BT_UeberschussInfo BarwertauszahlungNachRentenbeginn
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Barwertauszahlung", BT_EnumUeberschussverwendungBasis.Barauszahlung_04, true);
            }
        }

        /// <summary>
        /// The three Modell options carry extended enum values and the before-start flag. They are
        /// offered for a BAV series offer with Pensionszusage and are resolved back from the
        /// product in CreateSerienAngebotBAV.
        /// </summary>
        public static BT_UeberschussInfo Modell_KR
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Modell-KR", BT_EnumUeberschussverwendungErweitert.ModellKR_108, false);
            }
        }

        public static BT_UeberschussInfo Modell_KRI
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Modell-KRI", BT_EnumUeberschussverwendungErweitert.ModellKRI_104, false);
            }
        }

        public static BT_UeberschussInfo Modell_KS
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Modell-KS", BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105, false);
            }
        }

        /// <summary>
        /// The before-start twin of BarwertauszahlungNachRentenbeginn. A text lookup without a flag
        /// filter returns this one, because it precedes the other in AlleAllgemein.
        /// </summary>
        public static BT_UeberschussInfo Barwertauszahlung
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Barwertauszahlung", BT_EnumUeberschussverwendungBasis.Barauszahlung_04, false);
            }
        }

        /// <summary>
        /// Shares Kapitalbonus_107 with Kapitalbonus. A value lookup in AlleAllgemein yields
        /// Kapitalbonus, so CreateSerienAngebotBAV tells Rendite apart by the reinsurance strategy
        /// instead.
        /// </summary>
        public static BT_UeberschussInfo Rendite
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Kapitalbonus(Rendite)", BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107, false);
            }
        }

        /// <summary>
        /// Sicherheit, Balance and SicherheitBalance all carry Beitragsverrechnung_08, as
        /// Beitragsabzug does. In AlleAllgemein a value lookup for 08 before start returns
        /// Beitragsabzug, which is listed first.
        /// </summary>
        public static BT_UeberschussInfo Sicherheit
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Beitragsabzug(Sicherheit)", BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, false);
            }
        }

        public static BT_UeberschussInfo Balance
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Beitragsabzug(Balance)", BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, false);
            }
        }

        public static BT_UeberschussInfo SicherheitBalance
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Beitragsabzug(Sicherheit/Balance)",
                    BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                    false);
            }
        }

        /// <summary>
        /// Investbonus and InvestmentorientierteRente share Investmentanlage_12 and differ only in
        /// the flag. Value lookups that check the flag keep them apart.
        /// </summary>
        public static BT_UeberschussInfo Investbonus
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Invest-Bonus", BT_EnumUeberschussverwendungBasis.Investmentanlage_12, false);
            }
        }

        public static BT_UeberschussInfo VerzinslicheAnsammlung
        {
            get
            {
                return new BT_UeberschussInfo(
                    "verzinsliche Ansammlung", BT_EnumUeberschussverwendungBasis.Ansammlung_00, false);
            }
        }

        public static BT_UeberschussInfo Pflegebonus
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Pflegebonus", BT_EnumUeberschussverwendungErweitert.Pflegebonus_101, false);
            }
        }

        public static BT_UeberschussInfo Kapitalbonus
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Kapitalbonus", BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107, false);
            }
        }

        /// <summary>
        /// Bonusrente and BonusrenteBeitragsabzug share Bonusrente_10. Bonusrente appears only in
        /// the SBU and SGU lists, and BonusrenteBeitragsabzug only in AlleBuz.
        /// </summary>
        public static BT_UeberschussInfo Bonusrente
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Bonusrente", BT_EnumUeberschussverwendungBasis.Bonusrente_10, false);
            }
        }

        /// <summary>
        /// Because AlleAllgemein does not list this option, a text lookup for it on a rider is
        /// redirected to Beitragsabzug in Create(string, BT_Elementarprodukt, bool?).
        /// </summary>
        public static BT_UeberschussInfo BonusrenteBeitragsabzug
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Bonusrente/Beitragsabzug", BT_EnumUeberschussverwendungBasis.Bonusrente_10, false);
            }
        }

        public static BT_UeberschussInfo Beitragsabzug
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Beitragsabzug", BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, false);
            }
        }

        public static BT_UeberschussInfo Bonusansammlung
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Bonusansammlung",
                    BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07,
                    false);
            }
        }

        public static BT_UeberschussInfo Erlebensfallbonus
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Erlebensfallbonus", BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06, false);
            }
        }

        public static BT_UeberschussInfo Todesfallbonus
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Todesfallbonus", BT_EnumUeberschussverwendungBasis.BonusTodesfall_05, false);
            }
        }

        public static BT_UeberschussInfo Indexpartizipation
        {
            get
            {
                return new BT_UeberschussInfo(
                    "Indexpartizipation", BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106, false);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Holds 21 of the 23 options, leaving out Bonusrente and BonusrenteBeitragsabzug. The
        /// order matters: FirstOrDefault in the Create overloads returns the first match, so
        /// earlier entries win ties on text or value.
        /// </summary>
        public static IEnumerable<BT_UeberschussInfo> AlleAllgemein()
        {
            yield return Investbonus;
            yield return VerzinslicheAnsammlung;
            yield return Kapitalbonus;
            yield return Beitragsabzug;
            yield return Bonusansammlung;
            yield return Erlebensfallbonus;
            yield return Todesfallbonus;
            yield return Pflegebonus;
            yield return Indexpartizipation;
            yield return Barwertauszahlung;
            yield return TeildynamischeBonsusrente;
            yield return DynamischeBonusrente;
            yield return InvestmentorientierteRente;
            yield return BarwertauszahlungNachRentenbeginn;
            yield return Modell_KS;
            yield return Modell_KR;
            yield return Modell_KRI;
            yield return SicherheitBalance;
            yield return Sicherheit;
            yield return Balance;
            yield return Rendite;
        }

        /// <summary>
        /// Lists the six options used for series offers with Pensionszusage or Pensionsfonds
        /// Auslagerung: the three Modell variants and Sicherheit, Balance and Rendite.
        /// </summary>
        public static IEnumerable<BT_UeberschussInfo> AlleSerienangebotAuslagerung()
        {
            yield return Modell_KS;
            yield return Modell_KR;
            yield return Modell_KRI;
            yield return Sicherheit;
            yield return Balance;
            yield return Rendite;
        }

        /// <summary>
        /// Every SBU option has the before-start flag. A value lookup for SBU with nachRentenbeginn
        /// true therefore returns null.
        /// </summary>
        public static IEnumerable<BT_UeberschussInfo> AlleSBU()
        {
            yield return Beitragsabzug;
            yield return Bonusrente;
        }

        /// <summary>
        /// As with SBU, all entries are before-start. Each of the four has a distinct enum value,
        /// so list order does not affect value lookups here.
        /// </summary>
        public static IEnumerable<BT_UeberschussInfo> AlleSGU()
        {
            yield return VerzinslicheAnsammlung;
            yield return Beitragsabzug;
            yield return Bonusrente;
            yield return Investbonus;
        }

        /// <summary>
        /// Unlike the SBU and SGU lists, this one includes the three after-start pension options.
        /// Value lookups for BUZ riders after pension start can therefore succeed.
        /// </summary>
        public static IEnumerable<BT_UeberschussInfo> AlleBuz()
        {
            yield return Investbonus;
            yield return VerzinslicheAnsammlung;
            yield return BonusrenteBeitragsabzug;
            yield return Beitragsabzug;
            yield return Bonusansammlung;
            yield return Erlebensfallbonus;
            yield return Todesfallbonus;
            yield return Barwertauszahlung;

            // bav
            yield return TeildynamischeBonsusrente;
            yield return DynamischeBonusrente;
            yield return InvestmentorientierteRente;
        }

        /// <summary>
        /// Holds the same three options, in the same order, as UeberschussListePflegeRente offers
        /// as entries.
        /// </summary>
        public static IEnumerable<BT_UeberschussInfo> AllePflegerente()
        {
            yield return Investbonus;
            yield return VerzinslicheAnsammlung;
            yield return Pflegebonus;
        }

        /// <summary>
        /// Returns an empty list when the elementary product is null or not a Basisrente. Otherwise
        /// it branches on fund-linked versus other tariffs and on single versus regular premium.
        /// Duplicate adds are guarded with Contains, which relies on the equality of the selection
        /// entries.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBuBasisrente(
            BT_Elementarprodukt _lebenElementarProdukt,
            BT_Person _person,
            BT_Produkt _lebenProdukt,
            IBT_Benutzer _benutzer)
        {
            var liste = new List<BT_AuswahlEintrag<string>>();

            // These benefit scopes feed BT_BUVersicherungsSchutzInfo.Create. Its result is
            // compared against the Beitragsbefreiung and BeitragsbefreiungUndRente keys to decide
            // on Beitragsabzug and BonusrenteBeitragsabzug.
            var leistungsumfaenge =
                BT_BULeistungsumfangInfo.AlleAuspraegungen(_lebenProdukt)
                    .ToList<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>();

            // A user holding the L_KeineBonusrente tariff never receives BonusrenteBeitragsabzug.
            // With a null user the flag stays false and the option is allowed.
            var keinBonusrenteTariff = false;
            if (_benutzer != null)
            {
                keinBonusrenteTariff = _benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBonusrente);
            }

            if (_lebenElementarProdukt != null && _lebenElementarProdukt.IstBasisRente())
            {
                // Fund-linked tariffs with regular premium get VerzinslicheAnsammlung and
                // Beitragsabzug, plus BonusrenteBeitragsabzug when the protection is
                // BeitragsbefreiungUndRente. With a single premium they get only
                // VerzinslicheAnsammlung.
                if (_lebenElementarProdukt.IstFondsgebunden())
                {
                    if (_lebenElementarProdukt.GewuenschteZahlungsweise
                        != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        if (!liste.Contains(VerzinslicheAnsammlung.AuswahlEintrag()))
                        {
                            liste.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                        }

                        // Beitragsabzug is added whatever the protection type. The guarded adds
                        // below then find it present, so in this branch only
                        // BonusrenteBeitragsabzug can still be added.
                        liste.Add(Beitragsabzug.AuswahlEintrag());

                        // The protection value is recomputed for each comparison, with the same
                        // three arguments each time.
                        if (BT_BUVersicherungsSchutzInfo.Create(_lebenProdukt, _person, leistungsumfaenge)
                            == BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel)
                        {
                            if (!liste.Contains(Beitragsabzug.AuswahlEintrag()))
                            {
                                liste.Add(Beitragsabzug.AuswahlEintrag());
                            }
                        }
                        else if (BT_BUVersicherungsSchutzInfo.Create(_lebenProdukt, _person, leistungsumfaenge)
                                 == BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel)
                        {
                            if (!liste.Contains(Beitragsabzug.AuswahlEintrag()))
                            {
                                liste.Add(Beitragsabzug.AuswahlEintrag());
                            }

                            // Both conditions must hold: the entry is not yet present and the user
                            // lacks the L_KeineBonusrente tariff.
                            if (!liste.Contains(BonusrenteBeitragsabzug.AuswahlEintrag()) && !keinBonusrenteTariff)
                            {
                                liste.Add(BonusrenteBeitragsabzug.AuswahlEintrag());
                            }
                        }
                    }
                    else
                    {
                        liste.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                }
                else
                {
                    // Non-fund tariffs offer Investbonus only when the product has an invest bonus
                    // and is not a concept tariff.
                    if (_lebenElementarProdukt.HatInvestBonus() && !liste.Contains(Investbonus.AuswahlEintrag())
                        && !_lebenElementarProdukt.IstKonzeptTarif())
                    {
                        liste.Add(Investbonus.AuswahlEintrag());
                    }

                    // Concept tariffs get VerzinslicheAnsammlung either with a single premium, or
                    // with Selbstzahlung when a pension guarantee period exists.
                    if ((_lebenElementarProdukt.GewuenschteZahlungsweise
                         == BT_ST_Zahlungsweise.Einmalig_6
                         && _lebenElementarProdukt.IstKonzeptTarif())
                        || (_lebenElementarProdukt.GewuenschteZahlungsweise
                            == BT_ST_Zahlungsweise.Selbstzahlung && _lebenElementarProdukt.IstKonzeptTarif()
                            && _lebenElementarProdukt.HatRentengarantiezeit()))
                    {
                        if (!liste.Contains(VerzinslicheAnsammlung.AuswahlEintrag()))
                        {
                            liste.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                        }
                    }

                    // With regular premium, non-conventional tariffs always get
                    // VerzinslicheAnsammlung, and conventional tariffs get it only with
                    // Beitragsrückgewähr. Example: a conventional tariff without
                    // Beitragsrückgewähr and with monthly premium reaches the benefit check
                    // without VerzinslicheAnsammlung.
                    if (_lebenElementarProdukt.GewuenschteZahlungsweise
                        != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        if (!liste.Contains(VerzinslicheAnsammlung.AuswahlEintrag())
                            && !_lebenElementarProdukt.IstKonventionell())
                        {
                            liste.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                        }

                        if (_lebenElementarProdukt.IstKonventionell() && _lebenElementarProdukt.HatBeitragsRueckgewaehr()
                            && !liste.Contains(VerzinslicheAnsammlung.AuswahlEintrag()))
                        {
                            liste.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                        }

                        // Plain Beitragsbefreiung protection yields only Beitragsabzug. Any other
                        // protection value leads to the else branch, which offers Beitragsabzug
                        // and, unless the tariff blocks it, BonusrenteBeitragsabzug.
                        if (BT_BUVersicherungsSchutzInfo.Create(_lebenProdukt, _person, leistungsumfaenge)
                            == BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel)
                        {
                            if (!liste.Contains(Beitragsabzug.AuswahlEintrag()))
                            {
                                liste.Add(Beitragsabzug.AuswahlEintrag());
                            }
                        }
                        else if (!liste.Contains(Beitragsabzug.AuswahlEintrag())
                                 || !liste.Contains(BonusrenteBeitragsabzug.AuswahlEintrag()))
                        {
                            // The guards inside the else branch keep each entry to a single
                            // occurrence.
                            if (!liste.Contains(Beitragsabzug.AuswahlEintrag()))
                            {
                                liste.Add(Beitragsabzug.AuswahlEintrag());
                            }

                            if (!liste.Contains(BonusrenteBeitragsabzug.AuswahlEintrag()) && !keinBonusrenteTariff)
                            {
                                liste.Add(BonusrenteBeitragsabzug.AuswahlEintrag());
                            }
                        }
                    }
                    else if (!liste.Contains(VerzinslicheAnsammlung.AuswahlEintrag()))
                    {
                        // Single-premium non-fund Basisrente tariffs end up with at most
                        // Investbonus and VerzinslicheAnsammlung.
                        liste.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                }
            }

            return liste;
        }

        #endregion

        #region Methods

        /// <summary>
        /// For a BU rider, the surplus option may come from a sibling. A Beitragsbefreiung rider
        /// whose before-start value is Beitragsverrechnung_08, or any Beitragsbefreiung rider when
        /// after start is asked, takes its option from the first Rente rider in the product.
        /// </summary>
        public static BT_UeberschussInfo Create(
            BT_Produkt prod, BT_Elementarprodukt elprod, bool nachrentenbeginn = false)
        {
            // Both the product and the elementary product are required, because the sibling search
            // below iterates over the product.
            if (prod == null || elprod == null)
            {
                return null;
            }

            // Main insurances and any type other than BT_ArbeitskraftAbsicherung skip the rider
            // logic and end at the direct lookup at the end of the method.
            if (elprod.IstHauptversicherung == false && elprod is BT_ArbeitskraftAbsicherung)
            {
                var uz = (BT_ArbeitskraftAbsicherung)elprod;
                // A Rente rider always resolves from its own values.
                if (uz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                {
                    return Create(elprod, nachrentenbeginn);
                }

                if (uz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                {
                    // Before start, a Beitragsbefreiung rider with any value other than
                    // Beitragsverrechnung_08 keeps its own option. Only the 08 case and the
                    // after-start case go on to the sibling search.
                    if (!nachrentenbeginn
                        &&
                            uz.UeberschussverwendungVorLeistung
                            != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        return Create(elprod, nachrentenbeginn);
                    }

                    // The variable uz is reassigned while iterating. The first non-main Rente
                    // rider found returns at once; if none exists, control falls through to the
                    // lookup on the original elprod.
                    foreach (BT_Elementarprodukt elp in prod.Elementarprodukt)
                    {
                        if (elp is BT_ArbeitskraftAbsicherung)
                        {
                            if ((uz = (BT_ArbeitskraftAbsicherung)elp).IstHauptversicherung
                                == false
                                && uz.Art
                                == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                            {
                                return Create(uz, nachrentenbeginn);
                            }
                        }
                    }
                }
            }

            return Create(elprod, nachrentenbeginn);
        }

        /// <summary>
        /// Reads the before- or after-start field according to the flag, then searches the list of
        /// the first matching family, checked in the order SGU, SBU, BUZ, Pflegerente, then
        /// general. The option must match both flag and value. Callers Create(BT_Elementarprodukt)
        /// and CreateNachRentenbeginn check the chosen field for null first.
        /// </summary>
        public static BT_UeberschussInfo Create(BT_Elementarprodukt _hv, bool _nachRentenbeginn)
        {
            var ueberschussVerwd = _nachRentenbeginn
                                       ? _hv.UeberschussverwendungNachLeistung
                                       : _hv.UeberschussverwendungVorLeistung;

            // The family tests are exclusive in their effect: the first true test returns, even if
            // that list has no match and a later list would have one.
            if (_hv.IstSgu() == true)
            {
                return
                    AlleSGU().FirstOrDefault(
                        _info =>
                        _info.NachRentenbeginn == _nachRentenbeginn
                        && _info.UeberschussVerwd.Wert.ToString()
                        == ueberschussVerwd.Wert.ToString());
            }

            if (_hv.IstSbu() == true)
            {
                return
                    AlleSBU().FirstOrDefault(
                        _info =>
                        _info.NachRentenbeginn == _nachRentenbeginn
                        && _info.UeberschussVerwd.Wert.ToString()
                        == ueberschussVerwd.Wert.ToString());
            }

            // BUZ riders can match after-start options here, whereas SGU, SBU and Pflegerente
            // lookups with the after-start flag return null, because those lists hold only
            // before-start entries.
            if (_hv.IstBuz())
            {
                return
                    AlleBuz().FirstOrDefault(
                        _info =>
                        _info.NachRentenbeginn == _nachRentenbeginn
                        && _info.UeberschussVerwd.Wert.ToString()
                        == ueberschussVerwd.Wert.ToString());
            }

            if (_hv.IstPflegeRente())
            {
                return
                    AllePflegerente().FirstOrDefault(
                        _info =>
                        _info.NachRentenbeginn == _nachRentenbeginn
                        && _info.UeberschussVerwd.Wert.ToString()
                        == ueberschussVerwd.Wert.ToString());
            }

            // Example: before start with Beitragsverrechnung_08 on a general tariff, this returns
            // Beitragsabzug rather than Sicherheit or Balance, which come later in AlleAllgemein.
            return
                AlleAllgemein().FirstOrDefault(
                    _info =>
                    _info.NachRentenbeginn == _nachRentenbeginn
                    && _info.UeberschussVerwd.Wert.ToString()
                    == ueberschussVerwd.Wert.ToString());
        }

        /// <summary>
        /// Looks an option up by Text. The SGU, SBU and BUZ lists ignore nachRentenbeginn and take
        /// the first text match, while the general list also filters on the flag when one is given.
        /// </summary>
        public static BT_UeberschussInfo Create(string _text, BT_Elementarprodukt _hv, bool? nachRentenbeginn = null)
        {
            if (_hv.IstSgu() == true)
            {
                return AlleSGU().FirstOrDefault(_info => _info.Text == _text);
            }

            if (_hv.IstSbu() == true)
            {
                return AlleSBU().FirstOrDefault(_info => _info.Text == _text);
            }

            if (_hv.IstBuz() == true)
            {
                return AlleBuz().FirstOrDefault(_info => _info.Text == _text);
            }

            // A null flag accepts either direction. Example: "Barwertauszahlung" with null returns
            // Barwertauszahlung, with true returns BarwertauszahlungNachRentenbeginn, and with
            // false returns Barwertauszahlung.
            var _createVal = AlleAllgemein().FirstOrDefault(
                _info =>
                _info.Text == _text
                && (nachRentenbeginn == null ? true : _info.NachRentenbeginn == nachRentenbeginn));

            // The fallback applies only when the general list found nothing.
            if (_createVal == null)
            {
                // AlleAllgemein does not contain BonusrenteBeitragsabzug. A non-main product
                // asking for its text is therefore given Beitragsabzug instead of null.
                if (_hv.IstHauptversicherung == false && BonusrenteBeitragsabzug.Text == _text)
                {
                    return Beitragsabzug;
                }
            }

            return _createVal;
        }

        /// <summary>
        /// Returns null for a missing product or an unset before-start value, and otherwise runs
        /// the flag-aware value lookup for before start.
        /// </summary>
        public static BT_UeberschussInfo Create(BT_Elementarprodukt _hv)
        {
            if (_hv == null || _hv.UeberschussverwendungVorLeistung == null)
            {
                return null;
            }

            return Create(_hv, false);
        }

        /// <summary>
        /// Matches only the after-start value, and does so against every general option without
        /// checking the flag. Example: Investmentanlage_12 yields Investbonus, which is listed
        /// before InvestmentorientierteRente.
        /// </summary>
        public static BT_UeberschussInfo Create(BT_TarifOptimierung _top)
        {
            if (_top != null && _top.Ueberschuss != null
                && _top.Ueberschuss.UeberschussverwendungNachLeistung != null)
            {
                return
                    AlleAllgemein().FirstOrDefault(
                        _info =>
                        _info.UeberschussVerwd.Wert.ToString()
                        == _top.Ueberschuss.UeberschussverwendungNachLeistung.Wert.ToString());
            }

            return null;
        }

        /// <summary>
        /// Searches only the general list, so texts of Bonusrente or BonusrenteBeitragsabzug return
        /// null here.
        /// </summary>
        public static BT_UeberschussInfo Create(string _text)
        {
            return AlleAllgemein().FirstOrDefault(_info => _info.Text == _text);
        }

        /// <summary>
        /// Reverses FuelleBiproSerienangebot. It derives the series-offer option from the transfer
        /// route, the form of promise, the main insurance's before-start value, the VorgabeArt and
        /// the reinsurance strategy. produkt.BAV is dereferenced without a null check.
        /// </summary>
        public static BT_UeberschussInfo CreateSerienAngebotBAV(BT_Produkt produkt, string text = null)
        {
            // Every branch below reads the before-start value of this main insurance.
            var hv = produkt.GetHauptVersicherung();

            // DirektZusage
            if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage)
            {
                // With Pensionszusage only the three Modell values map to options, and any other
                // value gives null.
                if (hv.UeberschussverwendungVorLeistung
                    == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105)
                {
                    return Modell_KS;
                }

                if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKR_108)
                {
                    return Modell_KR;
                }

                if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKRI_104)
                {
                    return Modell_KRI;
                }

                return null;
            }

            // Pensionsfonds with Auslagerung has two sub-cases, the RALDATOR form of promise and
            // all others. Both return null for values they do not map.
            if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds
                && produkt.IstAuslagerungPensionszusage())
            {
                // An outsourcing form with RALDATOR maps the code directly: 08 → Beitragsabzug, 107 →
                // Kapitalbonus, 12 → Investbonus.
                if (produkt.BAV.Zusageform == BT_ST_Zusageform.DvMitAuslagRaldator)
                {
                    if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        return Beitragsabzug;
                    }

                    if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                    {
                        return Kapitalbonus;
                    }

                    if (hv.UeberschussverwendungVorLeistung
                        == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                    {
                        return Investbonus;
                    }

                    return null;
                }

                // Beitragsverrechnung_08 is ambiguous among Sicherheit, Balance and Beitragsabzug,
                // so the VorgabeArt and the strategy stored by FuelleBiproSerienangebot decide
                // between them.
                if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    // Only the Schluessel of the VorgabeArt is compared. The info object is used
                    // without a null check here.
                    var infoVorgabeArt = BT_VorgabeArtInfo.Create(produkt);

                    // For BruttoBeitrag, a Modellportfolio strategy maps to Sicherheit and a
                    // Sicherheit strategy maps to Balance, mirroring the writes in
                    // FuelleBiproSerienangebot. Any other strategy falls through to null.
                    if (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                    {
                        if (produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante
                            == BT_ST_Anlagestrategie.Modellportfolio)
                        {
                            return Sicherheit;
                        }

                        if (produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante
                            == BT_ST_Anlagestrategie.Sicherheit)
                        {
                            return Balance;
                        }
                    }
                    else if (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.RenteMonatlichGarantiert.Schluessel
                             || infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.JahresrenteGarantiertBezogenAufRente.Schluessel)
                    {
                        return Sicherheit;
                    }
                    else if (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel
                             || infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel)
                    {
                        return Balance;
                    }

                    return null;
                }

                // Kapitalbonus_107 maps to Rendite when the strategy is Balance, the value
                // FuelleBiproSerienangebot writes for Rendite. Any other strategy gives Balance.
                if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                {
                    if (produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante
                        == BT_ST_Anlagestrategie.Balance)
                    {
                        return Rendite;
                    }

                    return Balance;
                }

                // Any value other than 08 or 107 on this route yields no option.
                return null;
            }

            // Every other transfer route resolves by text through the general overload, using the
            // optional text and no flag filter.
            return Create(text, hv, null);
        }

        /// <summary>
        /// Returns null for a missing product or an unset after-start value, and otherwise runs the
        /// value lookup for after start.
        /// </summary>
        public static BT_UeberschussInfo CreateNachRentenbeginn(BT_Elementarprodukt _hv)
        {
            if (_hv == null || _hv.UeberschussverwendungNachLeistung == null)
            {
                return null;
            }

            return Create(_hv, true);
        }

        /// <summary>
        /// An empty text clears both fields first. The text lookup that follows writes a value only
        /// when it finds an option, so an unknown text leaves the fields as they were.
        /// </summary>
        public static void FuelleBipro(
            string _ueberschussText, BT_Elementarprodukt _hv, bool? _nachRentenbeginn = null)
        {
            if (_hv == null)
            {
                return;
            }

            // Both fields are cleared, not only the one matching the flag.
            if (string.IsNullOrEmpty(_ueberschussText))
            {
                _hv.UeberschussverwendungNachLeistung = null;
                _hv.UeberschussverwendungVorLeistung = null;
            }

            // The optional flag only narrows the general-list text match. The written field then
            // follows the found option's own flag.
            FuelleBipro(Create(_ueberschussText, _hv, _nachRentenbeginn), _hv);
        }

        /// <summary>
        /// Writes exactly one field per call, chosen by the option's flag. The other field keeps
        /// its value.
        /// </summary>
        public static void FuelleBipro(BT_UeberschussInfo _info, BT_Elementarprodukt _hv)
        {
            if (_hv == null || _info == null)
            {
                return;
            }

            if (_info.NachRentenbeginn)
            {
                SetzeNachRentenbeginn(_info.UeberschussVerwd, _hv);
            }
            else
            {
                SetzeVorRentenbeginn(_info.UeberschussVerwd, _hv);
            }
        }

        /// <summary>
        /// Stores the code on the main insurance. For products meant to move a pension promise into
        /// an RALDATOR, outside a direct promise, it also stores the reinsurance strategy: Sicherheit →
        /// Modellportfolio, Balance → Sicherheit, Rendite → Balance. CreateSerienAngebotBAV depends
        /// on this mapping to tell apart options that share a code, so both must change together.
        /// </summary>
        public static void FuelleBiproSerienangebot(string _ueberschussText, BT_Produkt _produkt)
        {
            // The main insurance receives the code through the text lookup without a flag filter.
            var _hv = _produkt.GetHauptVersicherung();
            FuelleBipro(_ueberschussText, _hv);

            // The strategy is touched only for company products carrying the RALDATOR-outsourcing
            // attribute.
            if (_produkt.FirmenProdukt != null
                && _produkt.FirmenProdukt.FirmenProduktAttribut.Contains(
                    BT_ST_FirmenProduktAttribut.Produkt_zur_Auslagerung_einer_Pensionszusage_in_eine_RALDATOR_8))
            {
                // Texts other than the three listed leave the stored strategy unchanged.
                if (_produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionszusage)
                {
                    if (_ueberschussText == Sicherheit.Text)
                    {
                        _produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante =
                            BT_ST_Anlagestrategie.Modellportfolio;
                    }
                    else if (_ueberschussText == Balance.Text)
                    {
                        _produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante =
                            BT_ST_Anlagestrategie.Sicherheit;
                    }
                    else if (_ueberschussText == Rendite.Text)
                    {
                        _produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante =
                            BT_ST_Anlagestrategie.Balance;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the surplus container when it is missing, then sets only its after-start value.
        /// An unknown text sets that value to null, which Create(BT_TarifOptimierung) reads back as
        /// null.
        /// </summary>
        public static void FuelleBipro(string _ueberschussText, BT_TarifOptimierung _top)
        {
            if (_top == null)
            {
                return;
            }

            if (_top.Ueberschuss == null)
            {
                _top.Ueberschuss = new BT_TopUeberschuss();
            }

            // The lookup uses the general list only. Its first text match sets the value, whatever
            // flag the option carries.
            var _info = Create(_ueberschussText);

            if (_info != null)
            {
                _top.Ueberschuss.UeberschussverwendungNachLeistung = _info.UeberschussVerwd;
            }
            else
            {
                _top.Ueberschuss.UeberschussverwendungNachLeistung = null;
            }
        }

        /// <summary>
        /// Applies one text to every rider in the list. A null or empty list does nothing.
        /// </summary>
        public static void FuelleBiproAlleBuz(string _ueberschussText, List<BT_ArbeitskraftAbsicherung> _listeBuz)
        {
            if (_listeBuz == null || _listeBuz.Count == 0)
            {
                return;
            }

            foreach (var _uz in _listeBuz)
            {
                // An empty text clears both fields on each rider before the lookup, as in the
                // single-product FuelleBipro.
                if (string.IsNullOrEmpty(_ueberschussText))
                {
                    _uz.UeberschussverwendungNachLeistung = null;
                    _uz.UeberschussverwendungVorLeistung = null;
                }

                // The lookup goes through the family checks of the text overload. BUZ riders
                // therefore match against AlleBuz, which holds the after-start options as well.
                var _info = Create(_ueberschussText, _uz);
                if (_info != null)
                {
                    if (_info.NachRentenbeginn)
                    {
                        SetzeNachRentenbeginn(_info.UeberschussVerwd, _uz);
                    }
                    else
                    {
                        SetzeVorRentenbeginn(_info.UeberschussVerwd, _uz);
                    }
                }
            }
        }

        /// <summary>
        /// A null product is ignored. The value is written as given, including null.
        /// </summary>
        public static void SetzeNachRentenbeginn(BT_EnumUeberschussverwendungBasis _wert, BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return;
            }

            _hv.UeberschussverwendungNachLeistung = _wert;
        }

        /// <summary>
        /// The before-start counterpart of SetzeNachRentenbeginn, with the same null handling.
        /// </summary>
        public static void SetzeVorRentenbeginn(BT_EnumUeberschussverwendungBasis _wert, BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return;
            }

            _hv.UeberschussverwendungVorLeistung = _wert;
        }

        /// <summary>
        /// Clears the before-start field only when it holds Investmentanlage_12. Null and every
        /// other value stay untouched.
        /// </summary>
        public static void LoescheInvestmentanlageVorRentenbeginn(BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return;
            }

            if (_hv.UeberschussverwendungVorLeistung == null)
            {
                return;
            }

            if (_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
            {
                _hv.UeberschussverwendungVorLeistung = null;
            }
        }

        /// <summary>
        /// Ermittlung nach Rentenbeginn für ALLE Produkte.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeNachRentenbeginn(
            BT_Produkt _lebenProdukt,
            BT_Person _person,
            IBT_Benutzer _benutzer,
            bool istSerienangebot = false)
        {
            // The end age drives the 75-year limit for TeildynamischeBonsusrente. In C#, a
            // comparison such as "_endAlter <= 75" is false when the end age is null.
            var _hv = _lebenProdukt.GetHauptVersicherung();
            int? _endAlter;

            // For immediate-start tariffs the end age is the person's age at the start date, or
            // today when no start date is set.
            if (_hv.IstSofortbeginnend())
            {
                _endAlter = _hv.Beginn_DateTime == null
                                ? _person.Lebensalter(DateTime.Today)
                                : _person.Lebensalter(_hv.Beginn_DateTime.Value);
            }
            else
            {
                _endAlter = _lebenProdukt.GetEndalterHV();
            }

            // Zulagen and Basis pensions offer the teildynamisch and dynamisch options unless a
            // Basisrente with immediate start is DoppelInvest or InvestGarant; those get only
            // InvestmentorientierteRente.
            if (_hv.IstZulagenRente() || _hv.IstBasisRente())
            {
                var _doppelInvestGarant = _hv.IstBasisRente() && _hv.IstSofortbeginnendeRente()
                                          && _hv.IstDoppelInvestOderInvestGarant();
                if (_doppelInvestGarant == false)
                {
                    // Example: end age 75 offers both bonus pensions, end age 76 offers only
                    // DynamischeBonusrente, and a null end age also offers only
                    // DynamischeBonusrente.
                    if (_endAlter <= 75)
                    {
                        yield return TeildynamischeBonsusrente.AuswahlEintrag();
                    }

                    yield return DynamischeBonusrente.AuswahlEintrag();
                }

                if (_doppelInvestGarant)
                {
                    yield return InvestmentorientierteRente.AuswahlEintrag();
                }
            }
            else if (_hv.IstBieneMaja())
            {
                // A Schülerschutzbrief produces no entries at all.
                if (_hv.IstSchuelerSchutzBrief())
                {
                    yield break;
                }

                if (_endAlter <= 75)
                {
                    yield return TeildynamischeBonsusrente.AuswahlEintrag();
                }

                yield return DynamischeBonusrente.AuswahlEintrag();
            }
            else if (_lebenProdukt.IstBav())
            {
                // A BAV series offer with Auslagerung always offers DynamischeBonusrente.
                // TeildynamischeBonsusrente is added only on the Pensionsfonds route, under extra
                // conditions.
                if (istSerienangebot == true && _lebenProdukt.IstAuslagerungPensionszusage())
                {
                    if (_lebenProdukt.BAV.Durchfuehrungsweg
                        == BT_ST_Durchfuehrungsweg.Pensionszusage)
                    {
                        yield return DynamischeBonusrente.AuswahlEintrag();
                    }
                    else if (_lebenProdukt.BAV.Durchfuehrungsweg
                             == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                    {
                        yield return DynamischeBonusrente.AuswahlEintrag();

                        // With immediate start, TeildynamischeBonsusrente requires a gross premium
                        // or total-pension VorgabeArt, the stated company position of the person,
                        // and one of two user rights.
                        if (_hv.IstSofortbeginnend())
                        {
                            var infoVorgabeArt = BT_VorgabeArtInfo.Create(_lebenProdukt);

                            if (infoVorgabeArt != null
                                && (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel
                                    || infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel
                                    || infoVorgabeArt.Schluessel
                                    == BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel)
                                && _person.Berufstaetigkeit != null
                                && _person.Berufstaetigkeit.StellungImBetrieb
                                == BT_ST_StellungImBetrieb.NurInhMitEhegattenGgfInDrittunsicherheit
                                && (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)
                                    || _benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen)))
                            {
                                yield return TeildynamischeBonsusrente.AuswahlEintrag();
                            }
                        }
                        else
                        {
                            // For a deferred start the same conditions apply, and the current
                            // series-offer option must also exist and differ from Sicherheit.
                            var infoVorgabeArt = BT_VorgabeArtInfo.Create(_lebenProdukt);
                            // No text is passed, so on the Pensionsfonds Auslagerung route the
                            // option comes from the value and strategy mapping.
                            var _infoUeberschussBav = BT_UeberschussInfo.CreateSerienAngebotBAV(_lebenProdukt);

                            if ((infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel
                                 || infoVorgabeArt.Schluessel
                                 == BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel
                                 || infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                                && (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)
                                    || _benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
                                && _person.Berufstaetigkeit != null
                                && _person.Berufstaetigkeit.StellungImBetrieb
                                == BT_ST_StellungImBetrieb.NurInhMitEhegattenGgfInDrittunsicherheit
                                && _infoUeberschussBav != null && _infoUeberschussBav.Schluessel
                                != BT_UeberschussInfo.Sicherheit.Schluessel)
                            {
                                yield return TeildynamischeBonsusrente.AuswahlEintrag();
                            }
                        }
                    }
                }
                else if (_hv.IstRententarif())
                {
                    // Other BAV pension tariffs decide TeildynamischeBonsusrente through
                    // IstTeildynamischeBonusrenteInBavErlaubt. BAV products without a pension
                    // tariff get no entries.
                    if (IstTeildynamischeBonusrenteInBavErlaubt(_lebenProdukt, _person, _endAlter, _benutzer))
                    {
                        yield return TeildynamischeBonsusrente.AuswahlEintrag();
                    }

                    yield return DynamischeBonusrente.AuswahlEintrag();

                    // BarwertauszahlungNachRentenbeginn needs a series offer on Pensionsfonds with
                    // single premium, a conventional tariff with guarantee period or survivors'
                    // pension, and variant RabattierterTarif_K3.
                    if (istSerienangebot
                        && _lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds
                        && _hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                        && _hv.IstKonventionell() && (_hv.HatRentengarantiezeit() || _hv.HatHinterbliebenenrente())
                        && _hv.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
                    {
                        yield return BarwertauszahlungNachRentenbeginn.AuswahlEintrag();
                    }
                }
            }
            else
            {
                // Products outside the branches above get entries only for pension tariffs.
                if (_hv.IstRententarif())
                {
                    if (_hv.IstKonventionell())
                    {
                        // A missing or zero pension increase combined with an end age of at most
                        // 75 allows TeildynamischeBonsusrente, as does an unknown end age.
                        // Example: an increase of 0.02 with end age 65 gives only
                        // DynamischeBonusrente.
                        var _rs = BT_RentensteigerungInfo.Create(_hv);
                        if (((_rs == null || _rs == 0.0M) && _endAlter <= 75) || _endAlter == null)
                        {
                            yield return TeildynamischeBonsusrente.AuswahlEintrag();
                        }

                        yield return DynamischeBonusrente.AuswahlEintrag();
                    }
                    else
                    {
                        // Immediate-start DoppelInvest or InvestGarant tariffs end with
                        // InvestmentorientierteRente alone.
                        if (_hv.IstSofortbeginnendeRente() && _hv.IstDoppelInvestOderInvestGarant())
                        {
                            yield return InvestmentorientierteRente.AuswahlEintrag();
                            yield break;
                        }

                        // The && binds tighter than ||. A null end age therefore allows
                        // TeildynamischeBonsusrente even for a Neuer_Tarif_3 product.
                        if (!_hv.Produktattribut.Contains(BT_ST_Produktattribut.Neuer_Tarif_3)
                            && _endAlter <= 75 || _endAlter == null)
                        {
                            yield return TeildynamischeBonsusrente.AuswahlEintrag();
                        }

                        yield return DynamischeBonusrente.AuswahlEintrag();
                    }
                }
            }
        }

        /// <summary>
        /// Bieni-Maja
        /// </summary>
        /// <remarks>
        /// Sonderliste wird nicht über das mapping gemacht!
        /// </remarks>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeVorRentenbeginnBieneMajaSbus(
            IBT_Benutzer _benutzer)
        {
            // A null user leaves the flag false, so both entries are offered.
            var __bonusRenteNichtVorhanden = false;
            if (_benutzer != null)
            {
                __bonusRenteNichtVorhanden = _benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBonusrente);
            }

            // Beitragsabzug is always first. Bonusrente follows only when the L_KeineBonusrente
            // tariff is absent.
            yield return Beitragsabzug.AuswahlEintrag();
            if (__bonusRenteNichtVorhanden == false)
            {
                yield return Bonusrente.AuswahlEintrag();
            }
        }

        /// <summary>
        /// Produces the same two entries under the same tariff rule as the SBU-S list.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeBieneMajaBuzRenteKind(IBT_Benutzer _benutzer)
        {
            var __bonusRenteNichtVorhanden = false;
            if (_benutzer != null)
            {
                __bonusRenteNichtVorhanden = _benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBonusrente);
            }

            yield return Beitragsabzug.AuswahlEintrag();
            if (__bonusRenteNichtVorhanden == false)
            {
                yield return Bonusrente.AuswahlEintrag();
            }
        }

        /// <summary>
        /// Bieni-Maja
        /// </summary>
        /// <remarks>
        /// Sonderliste wird nicht über das mapping gemacht!
        /// </remarks>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeVorRentenbeginnBieneMajaVersorger()
        {
            // A fixed pair, independent of any product or user.
            yield return Beitragsabzug.AuswahlEintrag();
            yield return VerzinslicheAnsammlung.AuswahlEintrag();
        }

        /// <summary>
        /// A null product or main insurance yields nothing. DAX pensions get only
        /// Indexpartizipation, and non-conventional or concept tariffs get nothing.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListePrivatRente(
            BT_Produkt _lebenProdukt, BT_ST_Risikoprofil? _risikoprofil = null)
        {
            var _hv = (_lebenProdukt == null) ? null : _lebenProdukt.GetHauptVersicherung();

            if (_hv != null)
            {
                if (_hv.IstDaxRente())
                {
                    yield return Indexpartizipation.AuswahlEintrag();
                    yield break;
                }

                if (!_hv.IstKonventionell() || _hv.IstKonzeptTarif())
                {
                    yield break;
                }

                // A null profile compares unequal here, so both a null profile and a non-safety
                // profile get Investbonus.
                if (_risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
                {
                    yield return Investbonus.AuswahlEintrag();
                }

                // A set profile other than sicherheitsorientiert stops after Investbonus. Example:
                // null profile offers everything, sicherheitsorientiert skips only Investbonus,
                // any other profile offers Investbonus alone.
                if (_risikoprofil.HasValue && _risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
                {
                    yield break;
                }

                // Comfort pensions get Bonusansammlung in place of Kapitalbonus.
                if (_hv.IstComfortRente())
                {
                    yield return Bonusansammlung.AuswahlEintrag();
                }
                else
                {
                    yield return Kapitalbonus.AuswahlEintrag();
                }

                // Single-premium tariffs stop after the bonus entry.
                if (_hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    yield break;
                }

                // Beitragsabzug is withheld when there is a call-off phase, or for conventional
                // deferred tariffs with distributed costs.
                if (!(_hv.HatAbrufphase()
                      || (_hv.IstKonventionell() && !_hv.IstSofortbeginnend() && _hv.HatVerteilteKosten())))
                {
                    yield return Beitragsabzug.AuswahlEintrag();
                }

                if (_hv.IstComfortRente())
                {
                    yield return VerzinslicheAnsammlung.AuswahlEintrag();
                }
            }
        }

        /// <summary>
        /// Non-conventional main insurances yield nothing. Otherwise the same risk-profile pattern
        /// as the private pension decides Investbonus and Kapitalbonus.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeZulagenRente(
            BT_Produkt _lebenProdukt, BT_ST_Risikoprofil? _risikoprofil)
        {
            // The main insurance is dereferenced directly, so the product must have one.
            if (!_lebenProdukt.GetHauptVersicherung().IstKonventionell())
            {
                yield break;
            }

            if (_risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
            {
                yield return Investbonus.AuswahlEintrag();
            }

            if (_risikoprofil.HasValue && _risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
            {
                yield break;
            }

            yield return Kapitalbonus.AuswahlEintrag();
        }

        /// <summary>
        /// Basisrente alter Art vor Rentenbeginn Überschussmöglichkeiten suchen
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeBasisRente(
            BT_Produkt _lebenProdukt, BT_ST_Risikoprofil? _risikoprofil)
        {
            // Follows the private pension's DAX and risk-profile rules, but always offers
            // Kapitalbonus and never Bonusansammlung.
            var _hv = _lebenProdukt.GetHauptVersicherung();

            if (_hv.IstDaxRente())
            {
                yield return Indexpartizipation.AuswahlEintrag();
                yield break;
            }

            // Same pattern as elsewhere: a null profile gets both Investbonus and the rest, and a
            // non-safety profile gets only Investbonus.
            if (_risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
            {
                yield return Investbonus.AuswahlEintrag();
            }

            if (_risikoprofil.HasValue && _risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
            {
                yield break;
            }

            yield return Kapitalbonus.AuswahlEintrag();

            // Beitragsabzug remains only for a deferred, regular-premium, non-fund, non-concept
            // Basisrente without BUZ.
            if (_hv.IstEinmalbeitrag() || _hv.IstSofortbeginnend() || _hv.IstFondsgebunden()
                || _hv.IstKonzeptTarif() || _lebenProdukt.hatBuz())
            {
                yield break;
            }

            yield return Beitragsabzug.AuswahlEintrag();
        }

        /// <summary>
        /// Keeps the entries that the product-family list offers and the risk class allows, in the
        /// family list's order. A null product, a missing risk class or a product outside the three
        /// families gives an empty result.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeAnhandRisikoklasse(
            BT_Produkt _lebenProdukt,
            BT_ST_Risikoprofil? _risikoprofil = null,
            BT_ST_Risikoklasse? _rk = null)
        {
            // Both lists start empty, so any unmatched case intersects to nothing.
            var _moeglich = new List<BT_AuswahlEintrag<string>>();
            var _erlaubt = new List<BT_AuswahlEintrag<string>>();

            // A risk profile may still be null here and is passed on to the family list unchanged.
            if (_lebenProdukt != null && _rk.HasValue)
            {
                if (_lebenProdukt.IstPrivateRente())
                {
                    _moeglich = UeberschussListePrivatRente(_lebenProdukt, _risikoprofil).ToList();

                    // Example: a conventional regular-premium private pension, not Comfort, with a
                    // null profile offers Investbonus, Kapitalbonus and Beitragsabzug.
                    // Konservativ_1 allows Kapitalbonus, Beitragsabzug and VerzinslicheAnsammlung,
                    // so the result is Kapitalbonus and Beitragsabzug.
                    if (_rk == BT_ST_Risikoklasse.RisikoklasseKonservativ_1)
                    {
                        _erlaubt.Add(Kapitalbonus.AuswahlEintrag());
                        _erlaubt.Add(Beitragsabzug.AuswahlEintrag());
                        _erlaubt.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                    else if (_rk == BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2)
                    {
                        _erlaubt.Add(Investbonus.AuswahlEintrag());
                    }
                    else if (_rk == BT_ST_Risikoklasse.RisikoklasseAusgewogen_3)
                    {
                        // Of the private pension entries, only a DAX pension produces
                        // Indexpartizipation, so only a DAX pension keeps an entry in this class.
                        _erlaubt.Add(Indexpartizipation.AuswahlEintrag());
                    }
                    else
                    {
                        _erlaubt.Add(Investbonus.AuswahlEintrag());
                        _erlaubt.Add(Beitragsabzug.AuswahlEintrag());
                        _erlaubt.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                }
                else if (_lebenProdukt.IstZulagenRente())
                {
                    // The Zulagen list never produces VerzinslicheAnsammlung, so for this family
                    // only Investbonus can survive the intersection.
                    _moeglich = UeberschussListeZulagenRente(_lebenProdukt, _risikoprofil).ToList();

                    if (_rk == BT_ST_Risikoklasse.RisikoklasseKonservativ_1)
                    {
                        _erlaubt.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                    else if (_rk == BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2)
                    {
                        _erlaubt.Add(Investbonus.AuswahlEintrag());
                    }
                    else
                    {
                        _erlaubt.Add(Investbonus.AuswahlEintrag());
                        _erlaubt.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                }
                else if (_lebenProdukt.IstBasisRente())
                {
                    // For Basisrente the final else allows Investbonus, Kapitalbonus,
                    // Beitragsabzug and VerzinslicheAnsammlung.
                    _moeglich = UeberschussListeBasisRente(_lebenProdukt, _risikoprofil).ToList();

                    if (_rk == BT_ST_Risikoklasse.RisikoklasseKonservativ_1)
                    {
                        _erlaubt.Add(Kapitalbonus.AuswahlEintrag());
                        _erlaubt.Add(Beitragsabzug.AuswahlEintrag());
                        _erlaubt.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                    else if (_rk == BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2)
                    {
                        _erlaubt.Add(Investbonus.AuswahlEintrag());
                    }
                    else if (_rk == BT_ST_Risikoklasse.RisikoklasseAusgewogen_3)
                    {
                        _erlaubt.Add(Indexpartizipation.AuswahlEintrag());
                    }
                    else
                    {
                        _erlaubt.Add(Investbonus.AuswahlEintrag());
                        _erlaubt.Add(Kapitalbonus.AuswahlEintrag());
                        _erlaubt.Add(Beitragsabzug.AuswahlEintrag());
                        _erlaubt.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                    }
                }
            }

            // Intersect removes duplicates and keeps the first list's order. It relies on the
            // equality of the selection entries.
            return _moeglich.Intersect(_erlaubt);
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListePflegeRente()
        {
            yield return Investbonus.AuswahlEintrag();
            yield return VerzinslicheAnsammlung.AuswahlEintrag();
            yield return Pflegebonus.AuswahlEintrag();
        }

        /// <summary>
        /// Investbonus is offered when a main insurance exists and is not a concept tariff. The
        /// other three entries are always offered.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeLebenBuz(BT_Produkt _produkt)
        {
            if (_produkt.GetHauptVersicherung() != null && !_produkt.GetHauptVersicherung().IstKonzeptTarif())
            {
                yield return Investbonus.AuswahlEintrag();
            }

            yield return VerzinslicheAnsammlung.AuswahlEintrag();
            yield return Beitragsabzug.AuswahlEintrag();
            yield return BonusrenteBeitragsabzug.AuswahlEintrag();
        }

        /// <summary>
        /// Applies only to conventional tariffs without a low guaranteed rate, or to death-cover
        /// main insurances. Any other product yields no entries.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeLeben(
            BT_Produkt _lebenProdukt,
            IBT_Benutzer _benutzer,
            BT_ST_Risikoprofil? _risikoprofil = null)
        {
            var _hv = (_lebenProdukt == null) ? null : _lebenProdukt.GetHauptVersicherung();

            if (_hv != null && ((_hv.IstKonventionell() && !_hv.HatNiedrigenGarantiezins()) || _hv is BT_TodesfallAbsicherung))
            {
                // Arbeitskraft main insurances never get Investbonus, and safety-oriented profiles
                // also skip it.
                if (_hv is BT_ArbeitskraftAbsicherung == false && _risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
                {
                    yield return Investbonus.AuswahlEintrag();
                }

                // A set profile other than sicherheitsorientiert ends the list after Investbonus.
                if (_risikoprofil.HasValue && _risikoprofil != BT_ST_Risikoprofil.sicherheitsorientiert)
                {
                    yield break;
                }

                // The pension bonus entry applies to pension tariffs and Arbeitskraft main
                // insurances, except Zulagen pensions and tariffs with a care option.
                if ((_hv.IstRententarif() || _hv is BT_ArbeitskraftAbsicherung) && !_lebenProdukt.IstZulagenRente()
                    && !_hv.HatPflegeoption())
                {
                    if (_hv.IstRenteOhneBasisZulagenRenteBieneMaja() == false)
                    {
                        yield return Kapitalbonus.AuswahlEintrag();
                    }
                    else
                    {
                        // Example: a deferred tariff with a death benefit and a guarantee period
                        // gets Bonusansammlung. The same tariff with survivors' pension, no death
                        // benefit and no guarantee period gets Kapitalbonus.
                        if (_lebenProdukt.IstNbl())
                        {
                            yield return Kapitalbonus.AuswahlEintrag();
                        }
                        else
                        {
                            // bei Basisrenten vom Typ 'aufgeschoben'
                            if (_hv.HatTodesfallleistung() && _hv.HatRentengarantiezeit()
                                || (_hv.HatRentengarantiezeit() && !_hv.HatHinterbliebenenrente()
                                    && !_hv.HatBeitragsRueckgewaehr()))
                            {
                                yield return Bonusansammlung.AuswahlEintrag();
                            }
                            else
                            {
                                yield return Kapitalbonus.AuswahlEintrag();
                            }
                        }
                    }
                }

                // VerzinslicheAnsammlung is left out for VWL products unless lifelong. It is also
                // left out for single premium on endowment or Comfort tariffs.
                if (_lebenProdukt.IstVWL() == false || _hv.IstLebenslangerTarif())
                {
                    if (!(_hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                          && (_hv is BT_KapitalbildendeVersicherung || _hv.IstComfortRente())))
                    {
                        yield return VerzinslicheAnsammlung.AuswahlEintrag();
                    }
                }

                // Endowment tariffs get Bonusansammlung unless they are a 14 tariff.
                // Erlebensfallbonus is then decided on an effective end age.
                if (_hv is BT_KapitalbildendeVersicherung)
                {
                    if (_hv.Ist14Tarif() == false)
                    {
                        yield return Bonusansammlung.AuswahlEintrag();
                    }

                    // A missing end age counts as 0 and so never blocks Erlebensfallbonus on age
                    // grounds.
                    int _endAlter = 0;
                    if (_hv.Endalter != null)
                    {
                        _endAlter = (int)_hv.Endalter;
                    }

                    // Example: end age 75 with a 5-year call-off phase gives 70, which passes the
                    // "greater than 70" test. End age 72 without a call-off phase does not pass.
                    int? _abrufphase = _hv.GetAbrufphaseJahre();
                    if (_abrufphase != null)
                    {
                        _endAlter -= (int)_abrufphase;
                    }

                    if (_lebenProdukt.IstVWL() == false)
                    {
                        // The empty then-branch means any one of these conditions suppresses
                        // Erlebensfallbonus.
                        if (_hv.GewuenschteZahlungsweise
                            == BT_ST_Zahlungsweise.Einmalig_6 || _hv.HatVerbundeneLeben() || _hv.Ist14Tarif()
                            || _hv.HatFestenAblauftermin() || _hv.IstLebenslangerTarif() || _endAlter > 70)
                        {
                        }
                        else
                        {
                            yield return Erlebensfallbonus.AuswahlEintrag();
                        }
                    }
                }

                // Death-cover tariffs get Todesfallbonus unless paid by single premium.
                if (_hv is BT_TodesfallAbsicherung)
                {
                    if (_hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        yield return Todesfallbonus.AuswahlEintrag();
                    }
                }

                // Beitragsabzug needs regular premium, no Zulagen pension, no VWL, no 14 tariff,
                // no call-off phase, and no conventional deferred tariff with distributed costs.
                if (_hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6
                    && _lebenProdukt.IstZulagenRente() == false && _lebenProdukt.IstVWL() == false
                    && _hv.Ist14Tarif() == false
                    && !(_hv.HatAbrufphase()
                         || (_hv.IstKonventionell() && !_hv.IstSofortbeginnend()
                             && _hv.WeiteresProduktAttribut.Contains(
                                 BT_ST_WeiteresProduktAttribut.Mit_verteilter_Kostenverrechnung_3))))
                {
                    yield return Beitragsabzug.AuswahlEintrag();
                }
            }
        }

        /// <summary>
        /// Offers entries only for SGU, Einsteiger-BU, or BU products whose main insurance is death
        /// cover. Everything else, including a null product, yields nothing.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeBU(
            BT_Produkt _lebenProdukt, IBT_Benutzer _benutzer)
        {
            var _hv = (_lebenProdukt == null) ? null : _lebenProdukt.GetHauptVersicherung();

            // A null user keeps the flag false, so Bonusrente stays allowed.
            var _keinBonusrenteTariff = false;
            if (_benutzer != null)
            {
                _keinBonusrenteTariff = _benutzer.IstTarifVorhanden(
                    BT_Tarifezugriff.L_KeineBonusrente);
            }

            if (_hv != null)
            {
                // The SGU test comes first, so an SGU product never reaches the Einsteiger-BU
                // branch.
                if (_lebenProdukt.IstSgu())
                {
                    yield return VerzinslicheAnsammlung.AuswahlEintrag();
                    yield return Beitragsabzug.AuswahlEintrag();

                    if (_keinBonusrenteTariff == false)
                    {
                        yield return Bonusrente.AuswahlEintrag();
                    }

                    yield return Investbonus.AuswahlEintrag();
                }
                else if (_lebenProdukt.IstEinsteigerBU())
                {
                    // Einsteiger-BU gets Beitragsabzug and, unless blocked by tariff, Bonusrente.
                    yield return Beitragsabzug.AuswahlEintrag();

                    if (_keinBonusrenteTariff == false)
                    {
                        yield return Bonusrente.AuswahlEintrag();
                    }
                }
                else if (_lebenProdukt.IstBerufsunfaehigkeit() && _hv is BT_TodesfallAbsicherung)
                {
                    // Single-premium death cover gets Investbonus and VerzinslicheAnsammlung but
                    // no Todesfallbonus or Beitragsabzug.
                    yield return Investbonus.AuswahlEintrag();

                    if (_hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        yield return Todesfallbonus.AuswahlEintrag();
                        yield return Beitragsabzug.AuswahlEintrag();
                    }

                    yield return VerzinslicheAnsammlung.AuswahlEintrag();
                }
            }
        }

        /// <summary>
        /// Checks are cumulative rather than exclusive. After the early exits, each following test
        /// can add its entry independently.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> UeberschussListeBav(
            BT_Produkt _produkt, IBT_Benutzer _benutzer)
        {
            var _hv = _produkt.GetHauptVersicherung();
            // Low guaranteed rate, fund-linked and immediate-start main insurances get no BAV
            // surplus choice.
            if (_hv.HatNiedrigenGarantiezins() == true || _hv.IstFondsgebunden() == true
                || _hv.IstSofortbeginnend() == true)
            {
                yield break;
            }

            // A DAX pension ends with Indexpartizipation alone.
            if (_hv.IstDaxRente())
            {
                yield return Indexpartizipation.AuswahlEintrag();
                yield break;
            }

            // BU main insurances get Bonusrente, and SGU main insurances additionally get
            // VerzinslicheAnsammlung and Investbonus.
            if (_hv.IstBerufsunfaehigkeit())
            {
                yield return Bonusrente.AuswahlEintrag();
            }

            if (_hv.IstSgu())
            {
                yield return VerzinslicheAnsammlung.AuswahlEintrag();
                yield return Investbonus.AuswahlEintrag();
            }

            if (_hv.IstRententarif())
            {
                yield return Kapitalbonus.AuswahlEintrag();
            }

            // Direktversicherung and Pensionszusage offer VerzinslicheAnsammlung for term,
            // death-cover or endowment tariffs.
            if ((_produkt.IstDirektversicherung() || _produkt.IstPensionszusage())
                && (_hv.IstRisikoOderTodesfallversicherung() || _hv.IstKapitallebensTarif()))
            {
                yield return VerzinslicheAnsammlung.AuswahlEintrag();
            }

            if (_hv is BT_KapitalbildendeVersicherung)
            {
                // The effective end age is the end age minus the call-off years, with a missing
                // end age counting as 0. Example: 67 without a call-off phase passes the limit of
                // 70.
                int _endAlter = 0;
                if (_hv.Endalter != null)
                {
                    _endAlter = (int)_hv.Endalter;
                }

                int? _abrufphaseinJahren = _hv.GetAbrufphaseJahre();
                if (_abrufphaseinJahren != null)
                {
                    _endAlter -= (int)_abrufphaseinJahren;
                }

                // Bonusansammlung and Erlebensfallbonus are offered only through U-Kasse or
                // Pensionszusage. Erlebensfallbonus also needs an effective end age of at most 70
                // and no Garantieverzicht attribute.
                if (_produkt.IstUnterstuetzungskasse() || _produkt.IstPensionszusage())
                {
                    yield return Bonusansammlung.AuswahlEintrag();

                    if (_endAlter <= 70 && _hv.WeiteresProduktAttribut.Contains(
                        BT_ST_WeiteresProduktAttribut.Garantieverzicht_13) == false)
                    {
                        yield return Erlebensfallbonus.AuswahlEintrag();
                    }
                }
            }

            if (_hv is BT_TodesfallAbsicherung)
            {
                if (_hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    yield return Todesfallbonus.AuswahlEintrag();
                }
            }

            // The third argument marks this as the main-insurance check, which adds the
            // single-premium, call-off and Bolz restrictions.
            if (BeitragsabzugBavErlaubt(_produkt, _benutzer, true))
            {
                yield return Beitragsabzug.AuswahlEintrag();
            }

            // Investbonus applies to pensions, death cover and endowments without the
            // guarantee-waiver product attribute.
            if (_hv is BT_Rente || _hv is BT_TodesfallAbsicherung
                || (_hv is BT_KapitalbildendeVersicherung && !_hv.Produktattribut.Contains(
                    BT_ST_Produktattribut.ErlebensfallbonusBAVGarantieverzicht_14)))
            {
                // A U-Kasse BAV whose tariff has neither guarantee period nor survivors' pension
                // gets no Investbonus.
                if (!(_produkt.IstBav()
                      && _produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse
                      && _hv.HatRentengarantiezeit() == false && _hv.HatHinterbliebenenrente() == false))
                {
                    yield return Investbonus.AuswahlEintrag();
                }
            }
        }

        /// <summary>
        /// Pensionszusage and Pensionsfonds with Auslagerung get fixed series-offer options. Other
        /// Pensionsfonds BAVs take the general BAV list plus a possible Barwertauszahlung, and
        /// every other route takes the general BAV list.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> UeberschussListeSerienangebotBAV(
            BT_Produkt _produkt, IBT_Benutzer _benutzer, BT_Person _vp)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            // The VorgabeArt splits the Modell options. Example: a gross-premium target offers all
            // three Modell options.
            if (_produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage)
            {
                var _vartInfo = BT_VorgabeArtInfo.Create(_produkt);

                // A total-pension target hides Modell_KS.
                if (_vartInfo.Schluessel != BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel
                    && _vartInfo.Schluessel
                    != BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel)
                {
                    // Risikosofort (KS)
                    result.Add(Modell_KS.AuswahlEintrag());
                }

                // A guaranteed-pension target hides Modell_KR and Modell_KRI.
                if (_vartInfo.Schluessel != BT_VorgabeArtInfo.RenteMonatlichGarantiert.Schluessel
                    && _vartInfo.Schluessel
                    != BT_VorgabeArtInfo.JahresrenteGarantiertBezogenAufRente.Schluessel)
                {
                    // Risikosofort (Korbrendite)
                    result.Add(Modell_KR.AuswahlEintrag());

                    // Risikosofort (Korbrendite II)
                    result.Add(Modell_KRI.AuswahlEintrag());
                }

                return result;
            }

            // The entries on this route correspond to the values that CreateSerienAngebotBAV
            // resolves back for the same route.
            if (_produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds
                && _produkt.IstAuslagerungPensionszusage())
            {
                // The RALDATOR form of promise offers Beitragsabzug, Kapitalbonus unless a
                // guaranteed pension is targeted, and Investbonus. These match the 08, 107 and 12
                // mapping in CreateSerienAngebotBAV.
                if (_produkt.BAV.Zusageform == BT_ST_Zusageform.DvMitAuslagRaldator)
                {
                    var infoVorgabeArt = BT_VorgabeArtInfo.Create(_produkt);

                    result.Add(Beitragsabzug.AuswahlEintrag());

                    if (infoVorgabeArt.Schluessel != BT_VorgabeArtInfo.RenteMonatlichGarantiert.Schluessel
                        && infoVorgabeArt.Schluessel
                        != BT_VorgabeArtInfo.JahresrenteGarantiertBezogenAufRente.Schluessel)
                    {
                        // Renditortientiert
                        result.Add(Kapitalbonus.AuswahlEintrag());
                    }

                    // Sicherheitsorientiert
                    result.Add(Investbonus.AuswahlEintrag());
                }
                else if (_produkt.BAV.WeitereZusageform == BT_ST_WeitereZusageform.ReineRALDATOR)
                {
                    // Pure RALDATOR splits by VorgabeArt. Gross premium offers Sicherheit, Balance
                    // and Rendite; a guaranteed pension offers only Sicherheit; a total pension
                    // offers Balance and Rendite.
                    var infoVorgabeArt = BT_VorgabeArtInfo.Create(_produkt);

                    // Any VorgabeArt not listed below leaves the list empty, and so does a form of
                    // promise matching neither branch.
                    if (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                    {
                        result.Add(Sicherheit.AuswahlEintrag());
                        result.Add(Balance.AuswahlEintrag());
                        result.Add(Rendite.AuswahlEintrag());
                    }
                    else if (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.RenteMonatlichGarantiert.Schluessel
                             || infoVorgabeArt.Schluessel
                             == BT_VorgabeArtInfo.JahresrenteGarantiertBezogenAufRente.Schluessel)
                    {
                        result.Add(Sicherheit.AuswahlEintrag());
                    }
                    else if (infoVorgabeArt.Schluessel == BT_VorgabeArtInfo.RenteMonatlichGesamt.Schluessel
                             || infoVorgabeArt.Schluessel
                             == BT_VorgabeArtInfo.JahresrenteGesamtBezogenAufRente.Schluessel)
                    {
                        result.Add(Balance.AuswahlEintrag());
                        result.Add(Rendite.AuswahlEintrag());
                    }
                }

                return result;
            }

            if (_produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
            {
                result = UeberschussListeBav(_produkt, _benutzer).ToList();

                var _product = _produkt.GetHauptVersicherung();
                // Barwertauszahlung is appended under the same single-premium, conventional,
                // guarantee-or-survivor and K3 conditions that offer
                // BarwertauszahlungNachRentenbeginn after start.
                if (_product.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                    && _product.IstKonventionell() && (_product.HatRentengarantiezeit() || _product.HatHinterbliebenenrente())
                    && _product.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
                {
                    result.Add(Barwertauszahlung.AuswahlEintrag());
                }
            }
            else
            {
                // Every route other than Pensionszusage and Pensionsfonds uses the plain BAV list.
                result = UeberschussListeBav(_produkt, _benutzer).ToList();
            }

            return result;
        }

        /// <summary>
        /// Beitragsabzug and Investbonus are always offered. VerzinslicheAnsammlung is dropped only
        /// when the user holds the L_KeineVerzinslicheAnsammlungBeiNES right, so a null user keeps
        /// it.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> UeberschussListeNES(IBT_Benutzer _benutzer)
        {
            var resultList = new List<BT_AuswahlEintrag<string>>();

            resultList.Add(Beitragsabzug.AuswahlEintrag());
            resultList.Add(Investbonus.AuswahlEintrag());

            var verzinslicheAnsammlungErlaubt = true;
            if (_benutzer != null
                && _benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeineVerzinslicheAnsammlungBeiNES))
            {
                verzinslicheAnsammlungErlaubt = false;
            }

            if (verzinslicheAnsammlungErlaubt)
            {
                resultList.Add(VerzinslicheAnsammlung.AuswahlEintrag());
            }

            return resultList;
        }

        /// <summary>
        /// Pensionsuberschussmöglichkeiten
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> UeberschussListeNachRentenbeginnPensionszusage()
        {
            // Fixed pair for pension promises, in the same order as in the general after-start
            // list.
            return new List<BT_AuswahlEintrag<string>> 
                                                           {
                                                               TeildynamischeBonsusrente.AuswahlEintrag(), 
                                                               DynamischeBonusrente.AuswahlEintrag(), 
                                                           };
        }

        /// <summary>
        /// Builds the entries for the main insurance first, then adds rider-based entries. It
        /// returns an empty list rather than null when nothing applies.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBavZvs(BT_Produkt _produkt, IBT_Benutzer _benutzer)
        {
            var _hv = _produkt.GetHauptVersicherung();
            var resultList = new List<BT_AuswahlEintrag<string>>();

            // Low guaranteed rate or fund-linked tariffs get VerzinslicheAnsammlung unless the
            // current before-start value is already Beitragsverrechnung_08.
            if (_hv.HatNiedrigenGarantiezins() == true || _hv.IstFondsgebunden() == true)
            {
                if (_hv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    resultList.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                }
            }
            else if (_hv.IstKonventionell() == true)
            {
                // Conventional tariffs add Investbonus when an invest bonus exists, then
                // VerzinslicheAnsammlung under the same 08 exclusion.
                if (_hv.HatInvestBonus())
                {
                    resultList.Add(Investbonus.AuswahlEintrag());
                }

                if (_hv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    resultList.Add(VerzinslicheAnsammlung.AuswahlEintrag());
                }
            }

            // Barwertauszahlung appears only when the product is Taldaza-versicherungsförmig and
            // the before-start value already holds Barauszahlung_04.
            if (_produkt.IstTaldazaVersicherungsfoermig())
            {
                if (_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
                {
                    resultList.Add(Barwertauszahlung.AuswahlEintrag());
                }
            }

            // Collects every non-main BT_ArbeitskraftAbsicherung rider for the checks below.
            var _uz = new List<BT_ArbeitskraftAbsicherung>();
            for (var i = 0; i < _produkt.Elementarprodukt.Count; i++)
            {
                if (_produkt.Elementarprodukt[i] is BT_ArbeitskraftAbsicherung
                    && ((BT_ArbeitskraftAbsicherung)_produkt.Elementarprodukt[i])
                    .IstHauptversicherung == false)
                {
                    _uz.Add(_produkt.Elementarprodukt[i] as BT_ArbeitskraftAbsicherung);
                }
            }

            // Rider entries require at least one Beitragsbefreiung rider. With the
            // L_BAVErweiterteGrenzen right and also a Rente rider, BonusrenteBeitragsabzug is
            // added before Beitragsabzug.
            if (_uz.Any(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung))
            {
                // The user is dereferenced here without a null check, so a user must be supplied
                // once a Beitragsbefreiung rider exists.
                if (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)
                    && _uz.Any(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                {
                    resultList.Add(BonusrenteBeitragsabzug.AuswahlEintrag());

                    if (BeitragsabzugBavErlaubt(_produkt, _benutzer, false))
                    {
                        resultList.Add(Beitragsabzug.AuswahlEintrag());
                    }
                }
                else
                {
                    if (BeitragsabzugBavErlaubt(_produkt, _benutzer, false))
                    {
                        resultList.Add(Beitragsabzug.AuswahlEintrag());
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first decisive one returns. _inHV true applies
        /// main-insurance restrictions, and false applies rider rules.
        /// </summary>
        private static bool BeitragsabzugBavErlaubt(
            BT_Produkt _produkt, IBT_Benutzer _benutzer, bool _inHV)
        {
            var _hv = _produkt.GetHauptVersicherung();

            // Pensionszusage decides on its own: single premium never allows it. For the main
            // insurance, Garantieverzicht, a call-off phase or Bolz also block it; otherwise it is
            // allowed.
            if (_produkt.IstPensionszusage())
            {
                if (_hv.IstEinmalbeitrag())
                {
                    return false;
                }

                // Example: a regular-premium Pensionszusage with a call-off phase returns false
                // for the main insurance but true for the rider check.
                if (_inHV)
                {
                    if (_hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Garantieverzicht_13)
                        || _hv.HatAbrufphase() || _produkt.HatBolz())
                    {
                        return false;
                    }
                }

                return true;
            }

            // A non-SGU Arbeitskraft main insurance is allowed outright when the user holds the
            // Direktversicherung right.
            if (_hv.IstSgu() == false && _hv is BT_ArbeitskraftAbsicherung)
            {
                if (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BeitragsabzugDirektversicherungErlaubt))
                {
                    return true;
                }
            }

            // For the main insurance, single premium or a call-off phase blocks Beitragsabzug.
            if (_inHV)
            {
                if (_hv.IstEinmalbeitrag() || _hv.HatAbrufphase())
                {
                    return false;
                }
            }

            // Conventional deferred tariffs with distributed cost allocation never allow it,
            // regardless of route or rights.
            if (_hv.IstKonventionell() && !_hv.IstSofortbeginnend()
                && _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Mit_verteilter_Kostenverrechnung_3))
            {
                return false;
            }

            // Employer-financed U-Kasse or Pensionszusage allows it for the main insurance. For a
            // rider it is allowed only when the tariff carries the Beitragsertausch attribute.
            if (_produkt.IstArbeitgeberfinanzierteBav())
            {
                if (_produkt.IstUnterstuetzungskasse() || _produkt.IstPensionszusage())
                {
                    if (_inHV == false)
                    {
                        if (_hv.Produktattribut.Contains(
                            BT_ST_Produktattribut.Geeignet_zur_Anlage_von_Beitragsertausch_UZ_49))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // The remaining allowances depend on user rights: Direktversicherung for non-SGU main
            // insurances, and U-Kasse for U-Kasse products.
            if ((_produkt.IstDirektversicherung()
                 && _benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BeitragsabzugDirektversicherungErlaubt) && _hv.IstSgu() == false)
                || (_produkt.IstUnterstuetzungskasse()
                    && _benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BeitragsabzugUkasseErlaubt)))
            {
                return true;
            }

            // Reached when no allowing rule matched.
            return false;
        }

        /// <summary>
        /// Requires an end age of at most 75 and no Neuer_Tarif_3 attribute. A null end age fails
        /// the comparison and returns false. The transfer route then decides.
        /// </summary>
        private static bool IstTeildynamischeBonusrenteInBavErlaubt(
            BT_Produkt _produkt, BT_Person _person, int? _endalter, IBT_Benutzer _benutzer)
        {
            var _hv = _produkt.GetHauptVersicherung();

            // Example: end age 76 returns false for every route, and end age 65 on a
            // Direktversicherung returns true.
            if (_endalter <= 75 && _hv.Produktattribut.Contains(BT_ST_Produktattribut.Neuer_Tarif_3) == false)
            {
                // Direktversicherung
                if (_produkt.IstDirektversicherung())
                {
                    return true;
                }

                // Pension nur gf.
                if (_produkt.IstPensionszusage())
                {
                    // Pensionszusage allows it for a controlling managing partner, or for a user
                    // holding the U-Kasse teildynamisch right.
                    if ((_person != null && _person.IstBeherrschenderGgf())
                        || (_benutzer != null && _benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_TeildynamischeBonusrenteUkasseErlaubt)))
                    {
                        return true;
                    }
                }

                // Ukasse
                if (_produkt.IstUnterstuetzungskasse())
                {
                    // U-Kasse additionally allows it when the person's employment is not
                    // PSV-liable.
                    if ((_person != null && _person.IstBeherrschenderGgf())
                        || (_person != null && _person.Berufstaetigkeit != null && _person.Berufstaetigkeit.PsvPflichtig == false)
                        || (_benutzer != null && _benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_TeildynamischeBonusrenteUkasseErlaubt)))
                    {
                        return true;
                    }
                }

                // Auslagerung
                if (_produkt.IstAuslagerungPensionszusage())
                {
                    // Auslagerung allows it with Bolz or with the matching tariff on the user.
                    if (_produkt.HatBolz() || (_benutzer != null && _benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_AuslagerungRaldatorLzTeildynamischeBonusrente)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the surplus choices for a life product, or null when there are none. The general
        /// life list is the default and is replaced by the first matching family in the order BAV,
        /// non-BieneMaja BU, private, Zulagen, Basis, BieneMaja main insurance, Pflege and NES.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AuswahllisteLV(
            BT_Produkt _lebenProdukt,
            IBT_Benutzer _benutzer,
            BT_ST_Risikoprofil? _risikoprofil = null,
            BT_Person _vp = null,
            bool _istSerienangebot = false)
        {
            // Products matching none of the families, and BieneMaja main insurances outside the
            // three sub-cases, keep this general list.
            List<BT_AuswahlEintrag<string>> _erg = UeberschussListeLeben(_lebenProdukt, _benutzer, _risikoprofil).ToList();
            var hv = _lebenProdukt.GetHauptVersicherung();

            // BAV is checked first, so a BAV BU product uses the BAV lists rather than the BU
            // list.
            if (_lebenProdukt.IstBav())
            {
                if (_istSerienangebot)
                {
                    _erg = UeberschussListeSerienangebotBAV(_lebenProdukt, _benutzer, _vp);
                }
                else
                { 
                    _erg = UeberschussListeBav(_lebenProdukt, _benutzer).ToList();
                }
            }
            else if (_lebenProdukt.IstBerufsunfaehigkeit() && _lebenProdukt.IstBieneMaja() == false)
            {
                // BieneMaja BU products skip this branch and may fall into the BieneMaja
                // main-insurance branch below.
                _erg = UeberschussListeBU(_lebenProdukt, _benutzer).ToList();
            }
            else if (_lebenProdukt.IstPrivateRente())
            {
                _erg = UeberschussListePrivatRente(_lebenProdukt, _risikoprofil).ToList();
            }
            else if (_lebenProdukt.IstZulagenRente())
            {
                _erg = UeberschussListeZulagenRente(_lebenProdukt, _risikoprofil).ToList();
            }
            else if (_lebenProdukt.IstBasisRente())
            {
                _erg = UeberschussListeBasisRente(_lebenProdukt, _risikoprofil).ToList();
            }
            else if (_lebenProdukt.IstHauptversicherungBieneMaja())
            {
                // DAX pensions and conventional single-premium pensions use the private pension
                // list with a null risk profile. SBU-S tariffs use the BieneMaja SBU-S list.
                if (hv != null)
                    if (hv.IstDaxRente())
                    {
                        _erg = UeberschussListePrivatRente(_lebenProdukt).ToList();
                    }
                    else if (hv.IstKonventionelleRenteEinmalbeitrag())
                    {
                        _erg = UeberschussListePrivatRente(_lebenProdukt).ToList();
                    }
                    else if (hv.IstSbuS())
                    {
                        _erg = UeberschussListeVorRentenbeginnBieneMajaSbus(_benutzer).ToList();
                    }
            }
            else if (_lebenProdukt.IstPflegeRente())
            {
                _erg = UeberschussListePflegeRente().ToList();
            }
            else if (_lebenProdukt.IstNES())
            {
                _erg = UeberschussListeNES(_benutzer);
            }

            // An empty result becomes null, so callers receive either a non-empty list or null.
            if (!_erg.Any())
            {
                return null;
            }

            return _erg;
        }
        #endregion
    }
}
