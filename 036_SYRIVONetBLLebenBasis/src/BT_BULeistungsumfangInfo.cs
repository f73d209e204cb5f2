/*
 * Describes the selectable benefit scopes as key/text entries, each key taken from the value of an
 * Auspraegung enum, and offers them per product type. Alle picks one fixed list by testing the
 * product type in a set order. The Create overloads look up entries in these lists by key, by
 * text, or by the Auspraegung of the product's first matching Arbeitskraftabsicherung. FuelleBipro
 * resolves a text to an entry and writes its Auspraegung, product attributes and product group
 * into the person's contracts. The Liste methods build selection entries lazily from product,
 * person, occupation criteria and user rights, and Liste may add notes to the passed message list
 * while it is being enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung.API;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Every static entry property builds a new instance on each read, so changing a returned entry
    /// (as FuelleBipro does with Auspraegung) never affects later reads or other callers.
    /// </summary>
    public class BT_BULeistungsumfangInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// ListeBURechner compares with "greater than", so an entry age of exactly 52 still allows
        /// Premium and 53 excludes it.
        /// </summary>
        private const int maxEintrittsalterPremiumBU = 52;

        /// <summary>
        /// The key is the enum value's Wert as text, so entries with the same Auspraegung share a
        /// key. For example, Komfort and SchuelerKomfortBu both carry the KomfortBU key and differ
        /// only in their text.
        /// </summary>
        private BT_BULeistungsumfangInfo(string _text, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung)
            : base(_text, _auspraegung.Wert.ToString())
        {
            Auspraegung = _auspraegung;
        }

        /// <summary>
        /// Settable so that FuelleBipro can set it to null to mean "no scope"; AlleAuspraegungen
        /// drops entries whose value is null.
        /// </summary>
        public BT_EnumUnfaehigkeitsZusatzAuspraegungBasis Auspraegung { get; set; }

        /// <summary>
        /// Each enumeration of these list properties yields fresh instances, and the yield order
        /// decides which entry FirstOrDefault in Create finds first.
        /// </summary>
        public static IEnumerable<BT_BULeistungsumfangInfo> AlleAuspraegungenZulagenRente
        {
            get
            {
                yield return Komfort;
            }
        }

        public static IEnumerable<BT_BULeistungsumfangInfo> AlleAuspraegungenPrivatRente
        {
            get
            {
                yield return Komfort;
                yield return Standard;
                yield return Basis;
            }
        }

        public static IEnumerable<BT_BULeistungsumfangInfo> AlleAuspraegungenBieneMaja
        {
            get
            {
                yield return Komfort;
                yield return Standard;
            }
        }

        /// <summary>
        /// Of the product lists, only this one contains Premium, so Create can resolve Premium only
        /// for products that Alle classifies as BU.
        /// </summary>
        public static IEnumerable<BT_BULeistungsumfangInfo> AlleAuspraegungenBU
        {
            get
            {
                yield return Premium;
                yield return Komfort;
                yield return Standard;
                yield return Basis;
            }
        }

        public static IEnumerable<BT_BULeistungsumfangInfo> AlleAuspraegungenBasisRente
        {
            get
            {
                yield return Komfort;
                yield return Standard;
            }
        }

        public static BT_BULeistungsumfangInfo UBuz
        {
            get { return new BT_BULeistungsumfangInfo("UBuz", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU); }
        }

        public static BT_BULeistungsumfangInfo DreadDisease
        {
            get { return new BT_BULeistungsumfangInfo("DreadDisease", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD); }
        }

        public static BT_BULeistungsumfangInfo Komfort
        {
            get { return new BT_BULeistungsumfangInfo("Comfort", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU); }
        }

        public static BT_BULeistungsumfangInfo Premium
        {
            get { return new BT_BULeistungsumfangInfo("Premium", BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU); }
        }

        public static BT_BULeistungsumfangInfo Standard
        {
            get { return new BT_BULeistungsumfangInfo("Standard", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU); }
        }

        public static BT_BULeistungsumfangInfo SchuelerKomfortBu
        {
            // This entry is in none of the lists, so Create never returns it; a lookup by the
            // KomfortBU key yields Komfort instead.
            get { return new BT_BULeistungsumfangInfo("Schüler", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU); }
        }

        public static BT_BULeistungsumfangInfo Basis
        {
            get { return new BT_BULeistungsumfangInfo("Basis", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM); }
        }

        /// <summary>
        /// UBuz, DreadDisease and this entry appear in none of the lists, so Alle and Create never
        /// produce them.
        /// </summary>
        public static BT_BULeistungsumfangInfo Erwerbsunfaehigkeit
        {
            get { return new BT_BULeistungsumfangInfo("Erwerbsunfähigkeit", BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU); }
        }

        /// <summary>
        /// Yields only the enum values of the product's list; Create(product, person) passes these
        /// as the allowed scopes when it searches the contracts.
        /// </summary>
        public static IEnumerable<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleAuspraegungen(BT_Produkt _lebenProdukt)
        {
            return Alle(_lebenProdukt).
                    Where(_info => _info.Auspraegung != null).
                    Select(_info => _info.Auspraegung);
        }

        /// <summary>
        /// The checks run in a fixed order and the first one that matches wins. For example, a
        /// product that is both a ZulagenRente and a BU product gets only Komfort.
        /// </summary>
        public static IEnumerable<BT_BULeistungsumfangInfo> Alle(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                // With no product, the result is an empty list, so both product-based Create
                // overloads then return null.
                return new List<BT_BULeistungsumfangInfo>();
            }

            if (_lebenProdukt.IstZulagenRente())
            {
                return AlleAuspraegungenZulagenRente;
            }
            else if (_lebenProdukt.IstBasisRente())
            {
                return AlleAuspraegungenBasisRente;
            }
            else if (_lebenProdukt.IstBieneMaja())
            {
                return AlleAuspraegungenBieneMaja;
            }
            else if (_lebenProdukt.IstBerufsunfaehigkeit())
            {
                return AlleAuspraegungenBU;
            }
            else
            {
                return AlleAuspraegungenPrivatRente;
            }
        }

        /// <summary>
        /// Independent of any product; Create(string) searches only this list.
        /// </summary>
        public static IEnumerable<BT_BULeistungsumfangInfo> AllePensionszusage()
        {
            yield return Komfort;
            yield return Standard;
            yield return Basis;
        }

        /// <summary>
        /// Resolves an entry from user or stored input: blank input gives null, otherwise a key
        /// match is tried before a text match.
        /// </summary>
        public static BT_BULeistungsumfangInfo Create(String _eintrag, BT_Produkt _produkt)
        {
            if (String.IsNullOrWhiteSpace(_eintrag))
            {
                return null;
            }

            // Direkter Zugriff mit der Auspraegung
            BT_BULeistungsumfangInfo tmp = Alle(_produkt).FirstOrDefault(_info => _info.Schluessel == _eintrag);

            // The key match wins. For a private pension product, the input "Comfort" matches no
            // key, so the text pass below returns Komfort; input that matches neither pass returns
            // null.
            if (tmp != null)
            {
                return tmp;
            }

            // Zugriff über Text
            tmp = Alle(_produkt).FirstOrDefault(_info => _info.Text == _eintrag);

            return tmp;
        }

        /// <summary>
        /// Derives the entry from an existing contract rather than from input, so it reflects what
        /// the product already holds.
        /// </summary>
        public static BT_BULeistungsumfangInfo Create(BT_Produkt _produkt, BT_Person _person)
        {
            if (_produkt == null)
            {
                return null;
            }

            // Only contracts whose Auspraegung is allowed for this product are requested, and only
            // the first one is used.
            BT_ArbeitskraftAbsicherung buz = _produkt.GetArbeitskraftAbsicherungen(AlleAuspraegungen(_produkt).ToList(), _person).FirstOrDefault();

            // Wenn buz == null kann man nichts BU-Ähnliches daraus bauen. Es sei denn, das Produkt ist: BU mit Risiko-LV und URZ
            if (buz == null)
            {
                // Without a matching contract, only a BU product with Risiko-LV and UR still gets
                // a scope, namely the BU_BU entry of its list.
                if (_produkt.IstBUMitRisikoLV() && _produkt.HatUR())
                {
                    return Alle(_produkt).FirstOrDefault(_info => _info.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU);
                }

                return null;
            }

            // This is null if the contract's Auspraegung is not in the product's list; for
            // example, a PremiumBU contract on a private pension product has no entry.
            return Alle(_produkt).FirstOrDefault(_info => _info.Auspraegung == buz.Auspraegung);
        }

        /// <summary>
        /// Key-only lookup among the pension entries, with no text fallback and no product check.
        /// </summary>
        public static BT_BULeistungsumfangInfo Create(string _eintrag)
        {
            return AllePensionszusage()
                .FirstOrDefault(x => x.Schluessel == _eintrag);
        }

        /// <summary>
        /// Writes the chosen scope into every contract of the product insured for the given person,
        /// together with the matching product attributes and, for a main insurance, the product
        /// group.
        /// </summary>
        public static void FuelleBipro(String _text, BT_Produkt _produkt, BT_Person _person)
        {
            // Create is called before the empty check so both branches share one variable; for
            // blank text it returns null and is replaced by Standard just below; without a product
            // blank text, too, goes to the else branch, whose null checks end the call.
            BT_BULeistungsumfangInfo auspraegungInfo = Create(_text, _produkt);

            // Blank text with a product means "clear the scope". Standard serves only as a carrier
            // whose Auspraegung is set to null; this is a fresh instance, so Standard elsewhere
            // still holds BU_BU.
            if (String.IsNullOrWhiteSpace(_text) && _produkt != null)
            {
                auspraegungInfo = Standard;

                auspraegungInfo.Auspraegung = null;
            }
            else
            {
                if (auspraegungInfo == null ||
                    _produkt == null)
                {
                    return;
                }
            }

            // Betreffenden Vertrag holen
            List<BT_ArbeitskraftAbsicherung> vertraegePartner = new List<BT_ArbeitskraftAbsicherung>();

            // Contracts are matched to the person by PartnerID; contracts without an insured
            // person are skipped.
            foreach (BT_ArbeitskraftAbsicherung vertrag in _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                // _person is dereferenced for each contract that has an insured person, so a
                // person must be passed whenever such contracts exist.
                if (vertrag.VersichertePerson != null &&
                    vertrag.VersichertePerson.PartnerID.Equals(_person.PartnerID))
                {
                    vertraegePartner.Add(vertrag);
                }
            }

            // Alle betreffenden Verträge behandeln
            foreach (BT_ArbeitskraftAbsicherung vertrag in vertraegePartner)
            {
                // Unfall-BU und Dread Disease bleiben unangetastet
                if (vertrag.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU &&
                    vertrag.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
                {
                    // Austragung übernehmen
                    vertrag.Auspraegung = auspraegungInfo.Auspraegung;

                    // Je nach Auspraeung das passende Produktattribut wählen
                    if (vertrag.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM)
                    {
                        // Only EM_EM leads here: it adds both the Erwerbsminderung and the Basis
                        // attributes, and a main insurance moves to product group Basis.
                        vertrag.ProduktAttributHinzufuegen(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31);
                        vertrag.ProduktAttributHinzufuegen(BT_ST_Produktattribut.Basis);

                        if (vertrag.IstHauptversicherung == true)
                        {
                            vertrag.Produktgruppe = BT_ST_Produktgruppe.Basis;
                        }
                    }
                    else
                    {
                        // Every other value, including KomfortBU, PremiumBU and null, adds the
                        // Berufsunfaehigkeit attribute and sets a main insurance to group
                        // Standard.
                        vertrag.ProduktAttributHinzufuegen(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);

                        if (vertrag.IstHauptversicherung == true)
                        {
                            vertrag.Produktgruppe = BT_ST_Produktgruppe.Standard;
                        }
                    }

                    // Wenn Leistungsumfang mit null vorgegeben wurde
                    if (auspraegungInfo.Auspraegung == null)
                    {
                        // Alles wieder entfernen
                        vertrag.Produktattribut.Remove(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31);

                        // With a null scope, both scope attributes added above are taken out
                        // again, but the group set for a main insurance stays Standard.
                        vertrag.Produktattribut.Remove(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
                    }

                    //"Premium-Attribut wird nur benötigt wenn BUZ-Komfort vorhanden sein
                    if (vertrag.Produktattribut.Contains(BT_ST_Produktattribut.Premium) &&
                        vertrag.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                    {
                        // The Premium attribute survives only on KomfortBU contracts; a contract
                        // just set to BU_BU or PremiumBU loses it.
                        vertrag.Produktattribut.Remove(BT_ST_Produktattribut.Premium);
                    }
                }
            }
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the result is enumerated; _person and
        /// _produkt are dereferenced on the first step and must not be null.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> ListeBURechner(BT_Produkt _produkt, BT_Person _person, List<IBT_Meldung> _meldungsListe, IBT_Benutzer _aktuellerBenutzer, BT_Berufkriterien _berufkriterien, Boolean _istVoreinstellungsBL)
        {
            // With an unknown age, the comparison below is false, so istKleiner52 stays true and
            // the age does not block Premium.
            Int32? alter = _person.Lebensalter(_produkt.Beginn_DateTime);

            Boolean istKleiner52 = true;

            if (alter > maxEintrittsalterPremiumBU)
            {
                istKleiner52 = false;
            }

            // Without a user, Premium is not blocked by tariff.
            Boolean istPremiumBUTarifNichtVorhanden = _aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePremiumBU);

            if (_person.IstBerufSchuelerStudentSchuelerBu())
            {
                // Pupils and students get only this entry, and rejection by the occupation
                // criteria does not apply to them.
                yield return SchuelerKomfortBu.AuswahlEintrag();
            }
            else
            {
                // A BuzcAblehnung of Ablehnen leaves the sequence empty for everyone else.
                if (_berufkriterien != null && _berufkriterien.BuzcAblehnung == BT_BuzAblehnung.Ablehnen)
                {
                    // Do Nothing.
                }
                else
                {
                    // With the L_WelsazaTarifbezeichnung right the entries keep their key but
                    // show another display value; Premium, when allowed, always comes before
                    // Komfort.
                    if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    {
                        // Premium needs a non-Nbl product, an age of 52 or less, and no
                        // L_KeinePremiumBU tariff.
                        if (!_produkt.IstNbl() && istKleiner52 && !istPremiumBUTarifNichtVorhanden)
                        {
                            BT_AuswahlEintrag<String> premiumEintrag = Premium.AuswahlEintrag();
                            premiumEintrag.Wert = "first class";
                            yield return premiumEintrag;
                        }

                        BT_AuswahlEintrag<String> komfortEintrag = Komfort.AuswahlEintrag();
                        komfortEintrag.Wert = "business plus";
                        yield return komfortEintrag;
                    }
                    else
                    {
                        if (!_produkt.IstNbl() && istKleiner52 && !istPremiumBUTarifNichtVorhanden)
                        {
                            yield return Premium.AuswahlEintrag();
                        }

                        yield return Komfort.AuswahlEintrag();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ListeBURechner, there is no age limit here, and Premium does not depend on the
        /// occupation rejection; only Komfort does.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> ListeBUKompass(BT_Produkt _produkt, BT_Person _person, List<IBT_Meldung> _meldungsListe, IBT_Benutzer _aktuellerBenutzer, BT_Berufkriterien _berufkriterien)
        {
            Boolean istPremiumBUTarifNichtVorhanden = _aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePremiumBU);

            // With a null product, Premium is skipped, but Komfort can still be offered below.
            if (_produkt != null)
            {
                BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();

                // Premium additionally requires an SBU product whose main insurance uses
                // Beitragsverrechnung_08 before benefits.
                if (hauptVersicherung != null &&
                    !_produkt.IstNbl() &&
                    _produkt.IstSbu() &&
                    hauptVersicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 &&
                    !istPremiumBUTarifNichtVorhanden)
                {
                    if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    {
                        BT_AuswahlEintrag<String> premiumEintrag = Premium.AuswahlEintrag();
                        premiumEintrag.Wert = "first class";
                        yield return premiumEintrag;
                    }
                    else
                    {
                        yield return Premium.AuswahlEintrag();
                    }
                }
            }

            // When the rejection applies, Premium (if granted above) may be the only entry.
            if (_berufkriterien != null && _berufkriterien.BuzcAblehnung == BT_BuzAblehnung.Ablehnen)
            {
                // Nothing to do.
            }
            else
            {
                if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                {
                    BT_AuswahlEintrag<String> komfortEintrag = Komfort.AuswahlEintrag();
                    komfortEintrag.Wert = "business plus";
                    yield return komfortEintrag;
                }
                else
                {
                    yield return Komfort.AuswahlEintrag();
                }
            }
        }

        /// <summary>
        /// A lazy iterator: messages are added to _meldungsListe only during enumeration, and again
        /// on each further enumeration. The branch order matters, because the first matching
        /// product type decides the result.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> Liste(BT_Produkt _lebenProdukt, BT_Person _person, List<IBT_Meldung> _meldungsListe, IBT_Benutzer _benutzer, BT_Berufkriterien _berufkriterien)
        {
            BT_MeldungsFactory meldungsFactory = Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance;

            // NES is checked first, so an NES product offers Komfort even for pupils, without the
            // occupation note.
            if (_lebenProdukt.IstNES())
            {
                yield return Komfort.AuswahlEintrag();
            }
            else if (_person.IstBerufSchuelerStudentSchuelerBu() &&
                    !_lebenProdukt.IstZulagenRente() &&
                    !_lebenProdukt.IstBav())
            {
                // This branch needs a non-null _meldungsListe; the note explains why only the
                // pupil entry is offered.
                _meldungsListe.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.E, BT_ST_Meldung.E1, Resources.HinweisEinschraenkungWegenBeruf));

                yield return SchuelerKomfortBu.AuswahlEintrag();
            }
            else if (_lebenProdukt.IstZulagenRente())
            {
                yield return Komfort.AuswahlEintrag();
            }
            else if (_lebenProdukt.IstBasisRente())
            {
                // Without a user, a BasisRente product yields no entry at all.
                if (_benutzer != null)
                {
                    if (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    {
                        BT_AuswahlEintrag<String> komfortEintrag = Komfort.AuswahlEintrag();
                        komfortEintrag.Wert = "business plus";
                        yield return komfortEintrag;
                    }
                    else
                    {
                        yield return Komfort.AuswahlEintrag();
                    }
                }
            }
            else if (_lebenProdukt.IstBerufsunfaehigkeit() || _lebenProdukt.IstSgu())
            {
                // For BU and SGU products, rejection silently leaves the list empty, without a
                // note.
                if (_berufkriterien == null || _berufkriterien.BuzcAblehnung != BT_BuzAblehnung.Ablehnen)
                {
                    yield return Komfort.AuswahlEintrag();
                }
            }
            else if (_lebenProdukt.IstPensionskasse())
            {
                // Pension fund products offer no scope.
                yield break;
            }
            else
            {
                // For all remaining products, rejection replaces the Komfort entry with a note.
                if (_berufkriterien == null || _berufkriterien.BuzcAblehnung != BT_BuzAblehnung.Ablehnen)
                {
                    yield return Komfort.AuswahlEintrag();
                }
                else
                {
                    _meldungsListe.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.E, BT_ST_Meldung.E1, Resources.HinweisEinschraenkungWegenBeruf)); 
                }

                // This checks BuzAblehnung, a different property from BuzcAblehnung above. If both
                // are Ablehnen and the user has L_KeinBUStandard, the same note is added twice.
                if (_berufkriterien != null && _berufkriterien.BuzAblehnung == BT_BuzAblehnung.Ablehnen && _benutzer != null && _benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinBUStandard))
                {
                    _meldungsListe.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.E, BT_ST_Meldung.E1, Resources.HinweisEinschraenkungWegenBeruf));
                }

                BT_Elementarprodukt hauptversicherung = _lebenProdukt.GetHauptVersicherung();

                if (hauptversicherung != null)
                {
                    hauptversicherung.IstJuniorSchutzBriefEinVersorger();
                }
            }
        }

        /// <summary>
        /// Diese Methode gibt den Schlüssel des Standard-Wert im Leistungsumfang für BUZ-Angebote zurück abhängig von Berufsgruppen und Stud-,Szüler-BUZ
        /// </summary> 
        /// <param name="_person"></param>  
        /// <param name="_aktuellerBenutzer"></param>
        /// <param name="_berufkriterien"></param>
        /// <returns></returns>
        public static string StandardWertLeistungsUmfangBGabhaengig(BT_Person _person, IBT_Benutzer _aktuellerBenutzer, BT_Berufkriterien _berufkriterien)
        {                       
            // A null person falls through to the Komfort key.
            if (_person != null)                                                                                                                                
            {
                // The group-based Basis default is suppressed only for a user with the
                // L_KeinBuBasisSchutz tariff; no user counts as not suppressed.
                if (_aktuellerBenutzer == null ||                                                                              
                   (_aktuellerBenutzer != null && !_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinBuBasisSchutz)))                             
                {
                    // For example, a person in occupational group 4 or 5 gets the Basis key (the
                    // EM_EM value), while groups 1 to 3 or missing criteria get the Komfort key.
                    if (_berufkriterien != null && (_berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._4 || _berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._5))  
                    {                                                                                                                                            
                        return BT_BULeistungsumfangInfo.Basis.Schluessel;                                                                                                            
                    }
                }
            }       

            // Returns a key, not an entry, so callers resolve it through Create to obtain the
            // scope.
            return BT_BULeistungsumfangInfo.Komfort.Schluessel;                                                                                          
        }
    }
}
