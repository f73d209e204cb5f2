/*
 * Defines a fixed set of death-benefit protection options, each built as a new instance by a
 * static property from a display text, a list of product attributes and no further attributes.
 * Alle yields the options that apply to an elementary product: three options when IstBieneMaja is
 * true, otherwise nine, in a fixed order. The Create overloads map a key, or a product's
 * attributes, back to one of these options. FuelleBipro then writes the chosen option into the
 * product after a Bipro message is read. Liste and ListeFuerBieneMajaRechner build selection
 * entries, filtered by product line, product traits and the current user's tariff access flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Todesfallschutzoptionen.
    /// </summary>
    public class BT_TodesfallschutzInfo : BT_ProduktAttributInfo
    {
        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_produktAttribute"></param>
        /// <param name="_weitereProduktAttribute"></param>
        private BT_TodesfallschutzInfo(string _text, IEnumerable<BT_ST_Produktattribut> _produktAttribute, IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereProduktAttribute)
            : base(_text, _produktAttribute, _weitereProduktAttribute)
        {
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Rentengarantiezeit.
        /// </summary>
        public static BT_TodesfallschutzInfo Rentengarantiezeit
        {
            get
            {
                // Every read of this property builds a fresh object, so two reads are never the
                // same reference. Callers compare options through Schluessel or Equals rather than
                // by identity.
                return new BT_TodesfallschutzInfo(
                    "Rentengarantiezeit",
                    new BT_ST_Produktattribut[]
                    {
                        BT_ST_Produktattribut.Rentengarantiezeit,
                        BT_ST_Produktattribut.WeitereBausteine
                    },
                    null);
            }
        }

        /// <summary>
        /// Option for a single premium minus the annuities already paid. It is the only option
        /// carrying KostenkorridorizdBeitrags, as its third attribute next to
        /// KapitalleistunginHoehedesBeitrags and WeitereBausteine.
        /// </summary>
        public static BT_TodesfallschutzInfo EinmalbeitragAbzglGezahlterRenten
        {
            get
            {
                return new BT_TodesfallschutzInfo
                    (
                        "Einmalbeitrag abzüglich gezahlter Renten",
                        new[]
                        {
                            BT_ST_Produktattribut.KapitalleistunginHoehedesBeitrags,
                            BT_ST_Produktattribut.WeitereBausteine,
                            BT_ST_Produktattribut.KostenkorridorizdBeitrags,
                        },
                        null
                    );
            }
        }

        /// <summary>
        /// BeitragsrueckgewaehrUndRentengarantiezeit.
        /// </summary>
        public static BT_TodesfallschutzInfo BeitragsrueckgewaehrUndRentengarantiezeit
        {
            get
            {
                // Combines the attributes of premium refund and annuity guarantee period, together
                // with WeitereBausteine.
                return new BT_TodesfallschutzInfo(
                    "Beitragsrückgewähr und Rentengarantiezeit",
                    new BT_ST_Produktattribut[]
                    {
                        BT_ST_Produktattribut.KapitalleistunginHoehedesBeitrags,
                        BT_ST_Produktattribut.Rentengarantiezeit,
                        BT_ST_Produktattribut.WeitereBausteine
                    },
                    null);
            }
        }

        /// <summary>
        /// Premium refund with a capital payment. It has the same attributes as
        /// BeitragsrueckgewaehrUndRentengarantiezeit except Rentengarantiezeit, which is the only
        /// thing that tells the two apart.
        /// </summary>
        public static BT_TodesfallschutzInfo BeitragsrueckgewaehrUndKapitalleistung
        {
            get
            {
                return new BT_TodesfallschutzInfo
                    (
                        _text : "Beitragsrückgewähr und Kapitalleistung",
                        _produktAttribute: new[]
                        {
                            BT_ST_Produktattribut.KapitalleistunginHoehedesBeitrags,
                            BT_ST_Produktattribut.WeitereBausteine
                        },
                        _weitereProduktAttribute: null
                    );
            }
        }

        /// <summary>
        /// Hinterbliebenenrente.
        /// </summary>
        public static BT_TodesfallschutzInfo Hinterbliebenenrente
        {
            get
            {
                // Survivor annuity option, keyed on the rising survivor annuity attribute plus
                // WeitereBausteine.
                return new BT_TodesfallschutzInfo(
                    "Hinterbliebenenrente",
                    new BT_ST_Produktattribut[]
                    {
                        BT_ST_Produktattribut.HoehedessteigendenHinterbliebenenrentezfLeistungendesAktiventeils,
                        BT_ST_Produktattribut.WeitereBausteine
                    },
                    null);
            }
        }

        /// <summary>
        /// HinterbliebenenrenteUndRentengarantiezeit.
        /// </summary>
        public static BT_TodesfallschutzInfo HinterbliebenenrenteUndRentengarantiezeit
        {
            get
            {
                return new BT_TodesfallschutzInfo(
                    "Hinterbliebenenrente und Rentengarantiezeit",
                    new BT_ST_Produktattribut[]
                    {
                        BT_ST_Produktattribut.HoehedessteigendenHinterbliebenenrentezfLeistungendesAktiventeils,
                        BT_ST_Produktattribut.Rentengarantiezeit,
                        BT_ST_Produktattribut.WeitereBausteine
                    },
                    null);
            }
        }

        /// <summary>
        /// TodesfallleistungUndRentengarantiezeit.
        /// </summary>
        public static BT_TodesfallschutzInfo TodesfallleistungUndRentengarantiezeit
        {
            get
            {
                // Unlike most options this one carries no WeitereBausteine. It pairs
                // Rentengarantiezeit with TodesfallleistungNachRentenbeginn.
                return new BT_TodesfallschutzInfo(
                    "Todesfallleistung und Rentengarantiezeit",
                    new BT_ST_Produktattribut[]
                    {
                        BT_ST_Produktattribut.Rentengarantiezeit,
                        BT_ST_Produktattribut.TodesfallleistungNachRentenbeginn
                    },
                    null);
            }
        }

        /// <summary>
        /// Mindesttodesfallschutz.
        /// </summary>
        public static BT_TodesfallschutzInfo Mindesttodesfallschutz
        {
            get
            {
                // Holds only the Todesfallleistung attribute, so it shares no attribute with any
                // other option.
                return new BT_TodesfallschutzInfo(
                    "Mindesttodesfallschutz",
                    new BT_ST_Produktattribut[]
                    {
                        BT_ST_Produktattribut.Todesfallleistung,
                    },
                    null);
            }
        }

        /// <summary>
        /// Keiner.
        /// </summary>
        public static BT_TodesfallschutzInfo Keiner
        {
            get
            {
                // Even the "no protection" option carries WeitereBausteine, the attribute shared
                // by most options.
                return new BT_TodesfallschutzInfo(
                     "keiner",
                     new BT_ST_Produktattribut[]
                     {
                         BT_ST_Produktattribut.WeitereBausteine
                     },
                     null);
            }
        }

        /// <summary>
        /// Alle TodesfallschutzInfos für das übergebene ElementarProdukt.
        /// </summary>
        public static IEnumerable<BT_TodesfallschutzInfo> Alle(BT_Elementarprodukt _lebenElementarProdukt)
        {
            // A null product yields an empty sequence. Both Create overloads and FuelleBipro then
            // end up with null or no change.
            if (_lebenElementarProdukt == null)
            {
                yield break;
            }

            // The order of the yields matters, because both Create overloads take the first match.
            // For example, Rentengarantiezeit is tested before
            // BeitragsrueckgewaehrUndRentengarantiezeit in the long list. Since this is an
            // iterator, each enumeration builds new instances again.
            if (_lebenElementarProdukt.IstBieneMaja())
            {
                // Products for which IstBieneMaja is true are offered only these three options.
                yield return TodesfallleistungUndRentengarantiezeit;
                yield return BeitragsrueckgewaehrUndRentengarantiezeit;
                yield return Keiner;
            }
            else
            {
                yield return Rentengarantiezeit;
                yield return EinmalbeitragAbzglGezahlterRenten;
                yield return BeitragsrueckgewaehrUndKapitalleistung;
                yield return BeitragsrueckgewaehrUndRentengarantiezeit;
                yield return Hinterbliebenenrente;
                yield return HinterbliebenenrenteUndRentengarantiezeit;
                yield return TodesfallleistungUndRentengarantiezeit;
                yield return Mindesttodesfallschutz;
                yield return Keiner;
            }
        }


        #endregion

        #region Funktionen

        /// <summary>
        /// Liefert die TodesfallschutzInfo zurück, welche den übergebenen Wert besitzt.
        /// </summary>
        /// <param name="_tarifSchluessel"></param>
        /// <param name="_elementarProdukt">ElementarProdukt, nach dem sich die Auswahl der Optionen richtet</param>
        /// <returns></returns>
        public static BT_TodesfallschutzInfo Create(string _tarifSchluessel, BT_Elementarprodukt _elementarProdukt)
        {
            // A null, empty or whitespace key returns null without building the option list.
            if (string.IsNullOrWhiteSpace(_tarifSchluessel))
            {
                return null;
            }
            // Matches with case-sensitive string equality on Schluessel. It returns null when no
            // option has that key or when the product is null.
            return Alle(_elementarProdukt).FirstOrDefault(_info => _info.Schluessel == _tarifSchluessel);
        }

        /// <summary>
        /// Liefert die TodesfallschutzInfo zurück, welche zu den Produktattributen des ElementarProdukts passt.
        /// </summary>
        /// <param name="_elementarProdukt"></param>
        /// <returns></returns>
        public static BT_TodesfallschutzInfo Create(BT_Elementarprodukt _elementarProdukt)
        {
            if (_elementarProdukt == null)
            {
                return null;
            }

            // The list is passed both to FirstOrDefault and into every Equals call, so it may be
            // enumerated many times, each time creating new option objects.
            IEnumerable<BT_TodesfallschutzInfo> _alle = Alle(_elementarProdukt);
            // The base class Equals overload gets the whole candidate list as well as the product.
            // The first option in Alle order for which it returns true wins.
            BT_TodesfallschutzInfo _gefunden = _alle.FirstOrDefault(_info => _info.Equals(_alle, _elementarProdukt));
            if (_gefunden != null)
            {
                return _gefunden;
            }

            // Fallback when no option matched: a product that has both a guarantee period and a
            // death benefit still maps to TodesfallleistungUndRentengarantiezeit, which exists in
            // both lists from Alle.
            if (_elementarProdukt.HatRentengarantiezeit() && _elementarProdukt.HatTodesfallleistung())
            {
                return TodesfallleistungUndRentengarantiezeit;
            }

            return null;
        }

        /// <summary>
        /// Erstellen von Optionen nach Einlesen der Bipro-Nachricht.
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_lebenElementarProdukt">Optionen sind für jedes ElementarProdukt identisch.</param>
        public static void FuelleBipro(string _text, BT_Elementarprodukt _lebenElementarProdukt)
        {
            // The text read from the Bipro message is used as the key. A blank or unknown text
            // leaves the product untouched.
            BT_TodesfallschutzInfo info = Create(_text, _lebenElementarProdukt);
            if (info == null)
            {
                return;
            }
            // A null product has already made Create return null, so execution stops before this
            // check.
            if (_lebenElementarProdukt == null)
            {
                return;
            }

            // These three death-benefit attributes are removed before the option writes its own.
            // Without this, attributes from an earlier choice could stay next to the new ones.
            _lebenElementarProdukt.Produktattribut.Remove(BT_ST_Produktattribut.HoeheinklTodesfallschutzrungebundeneLeistung);
            _lebenElementarProdukt.Produktattribut.Remove(BT_ST_Produktattribut.Todesfallleistung);
            _lebenElementarProdukt.Produktattribut.Remove(BT_ST_Produktattribut.ProgressivLinearfallend);
            // The option list is passed along so the base class fill logic can see the other
            // options for this product.
            info.FuelleBiproProduktAttribut(Alle(_lebenElementarProdukt), _lebenElementarProdukt);
        }
        #endregion


        /// <summary>
        /// Builds the selectable entries for a private annuity product, one branch per product
        /// line. It is lazy, so the user's tariff flags are read again on each enumeration.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, bool _hatMitversichertePerson, BT_Voreinstellung _voreinstellungsDaten, IBT_Benutzer _aktuellerBenutzer)
        {
            // Each flag becomes true only when the user has the matching exclusion tariff. With a
            // null user all flags stay false and nothing is excluded.
            bool _keinNFxx03 = false;
            bool _keinNF01 = false;
            bool _keinePR = false;
            if (_aktuellerBenutzer != null)
            {
                if (_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinNRxx03))
                {
                    _keinNFxx03 = true;
                }
                if (_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinNCR))
                {
                    _keinNF01 = true;
                }
                if (_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteNFCR))
                {
                    _keinePR = true;
                }
                _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteNFCRS);
            }

            // An unknown product line yields an empty sequence.
            BT_ProduktlinieInfo _produktlinie = BT_ProduktlinieInfo.Create(_lebenProdukt);
            if (_produktlinie == null)
            {
                yield break;
            }

            // Care-option product lines always get exactly one entry, premium refund with capital
            // payment.
            if (_produktlinie.Schluessel == BT_ProduktlinieInfo.DaxRenteMitPflegeoption.Schluessel ||
                _produktlinie.Schluessel == BT_ProduktlinieInfo.InvestGarantMitPflegeoptionPrivatRente.Schluessel ||
                _produktlinie.Schluessel == BT_ProduktlinieInfo.KonventionellMitPflegeoptionPrivat.Schluessel)
            {
                yield return BeitragsrueckgewaehrUndKapitalleistung.AuswahlEintrag();
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.DaxRentePrivatRente.Schluessel)
            {
                yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.KonventionellPrivatRente.Schluessel)
            {
                // When the main insurance is an annuity with survivor provision, only
                // Hinterbliebenenrente is offered.
                BT_Rente _rente = _lebenProdukt.GetHauptVersicherung() as BT_Rente;
                if (_rente != null && _rente.Hinterbliebenenversorgung != null)
                {
                    yield return Hinterbliebenenrente.AuswahlEintrag();
                }
                else
                {
                    // Without survivor provision the list can hold up to two entries. For example,
                    // IstNlv true and no L_KeinNCR gives
                    // BeitragsrueckgewaehrUndRentengarantiezeit, then
                    // TodesfallleistungUndRentengarantiezeit. IstNlv false plus L_KeinNCR gives an
                    // empty list.
                    if (_lebenProdukt.IstNlv())
                    {
                        yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
                    }

                    if (!_keinNF01)
                    {
                        yield return TodesfallleistungUndRentengarantiezeit.AuswahlEintrag();
                    }
                }
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.KonventionellAufgeschobenVerteilteKostenPrivat.Schluessel)
            {
                yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.SofortbeginnendKonventionellPrivatRente.Schluessel)
            {
                // Immediate annuities with survivor provision get the combined
                // survivor-and-guarantee option instead of the plain survivor annuity.
                BT_Rente _rente = _lebenProdukt.GetHauptVersicherung() as BT_Rente;
                if (_rente != null && _rente.Hinterbliebenenversorgung != null)
                {
                    yield return HinterbliebenenrenteUndRentengarantiezeit.AuswahlEintrag();
                }
                else
                {
                    // The guarantee-period option needs both IstNlv and the absence of
                    // L_KeinNRxx03. EinmalbeitragAbzglGezahlterRenten follows in this branch in
                    // every case.
                    if (!_keinNFxx03 && _lebenProdukt.IstNlv())
                    {
                        yield return Rentengarantiezeit.AuswahlEintrag();
                    }
                    yield return EinmalbeitragAbzglGezahlterRenten.AuswahlEintrag();
                }
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.KonzeptRentePrivatRente.Schluessel)
            {
                yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.FondsgebundenPrivatRente.Schluessel)
            {
                // Fund-linked annuities always offer premium refund. The death-benefit option is
                // added only when the user lacks L_KeinePrivatRenteNFCR.
                yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
                if (!_keinePR)
                {
                    yield return TodesfallleistungUndRentengarantiezeit.AuswahlEintrag();
                }
            }
            else if (_produktlinie.Schluessel == BT_ProduktlinieInfo.InvestGarantPrivatRente.Schluessel)
            {
                yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
            }
            else
            {
                // A product line not named above yields a single null element rather than an empty
                // sequence, so callers must allow null entries.
                yield return null;
            }
        }

        /// <summary>
        /// Builds the entries for the calculator of products where IstBieneMaja applies. The
        /// branches are checked in order, and the first matching product trait decides which
        /// options can appear.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerBieneMajaRechner(BT_Elementarprodukt _lep, IBT_Benutzer _aktuellerBenutzer)
        {
            // Set when the user's tariffs exclude premium refund with guarantee period. This
            // affects both later branches.
            bool _keinTodesfallschutz_BeitrRueckgewaehrUndRentengarantiezeit = false;
            if (_aktuellerBenutzer != null)
            {
                if (_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinBeitragsRueckgewaehrUndRentengarantiezeit))
                {
                    _keinTodesfallschutz_BeitrRueckgewaehrUndRentengarantiezeit = true;
                }
            }

            // A junior protection letter with a single provider always gets only the death-benefit
            // option, whatever the user's flags are.
            if (_lep.IstJuniorSchutzBriefEinVersorger())
            {
                yield return TodesfallleistungUndRentengarantiezeit.AuswahlEintrag();
            }
            else if (_lep.IstDaxRente() || _lep.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Rueckumverteilung))
            {
                // DAX annuities and products with Rueckumverteilung offer premium refund or
                // nothing, depending on the exclusion flag.
                if (!_keinTodesfallschutz_BeitrRueckgewaehrUndRentengarantiezeit)
                {
                    yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
                }
            }
            else
            {
                // Short-circuits to false for a null user, so a missing user never excludes this
                // option.
                bool _keinNFxx10CR = _aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinNFxx10CR);
                // The death-benefit option is dropped for conventional single-premium products,
                // for InvestGarant and for users with L_KeinNFxx10CR.
                if (!(_lep.IstKonventionellEinmalbeitrag() || _lep.IstInvestGarant() || _keinNFxx10CR))
                {
                    yield return TodesfallleistungUndRentengarantiezeit.AuswahlEintrag();
                }

                // Premium refund here needs a user who exists, is not excluded and lacks
                // L_RenteNurKomfort. With a null user, this branch yields at most the
                // death-benefit entry.
                if (!_keinTodesfallschutz_BeitrRueckgewaehrUndRentengarantiezeit && _aktuellerBenutzer != null)
                {
                    if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_RenteNurKomfort))
                    {
                        yield return BeitragsrueckgewaehrUndRentengarantiezeit.AuswahlEintrag();
                    }
                }
            }
        }
    }
}
