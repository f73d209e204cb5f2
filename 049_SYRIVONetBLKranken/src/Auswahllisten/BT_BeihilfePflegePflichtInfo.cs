/*
 * Maps a person's long-term care contribution choice to a display text and an optional
 * BT_ST_PPVHoechstbeitrag value, and moves it between a selection list and the product and person
 * data. Create by text turns a chosen entry back into an option, using a child or non-child
 * subset. FuelleBipro writes that option into the product tariffs and into the PPV of the person's
 * first BT_Partnerdaten. Create by product reads that same PPV field back, so both sides rely on
 * the first BT_Partnerdaten entry holding the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten {
    public class BT_BeihilfePflegePflichtInfo :BT_InfoBasis{
        /// <summary>
        /// The text is both the display label and the lookup key for Create by text. A null type
        /// marks the "no coverage" option.
        /// </summary>
        public BT_BeihilfePflegePflichtInfo(String _text, BT_ST_PPVHoechstbeitrag? _beitragsart) : base(_text){
            Beitragsart = _beitragsart;
        }
        public BT_ST_PPVHoechstbeitrag? Beitragsart { get; set; }

        /// <summary>
        /// Each getter builds a new instance on every access, so options are matched by Text or
        /// Beitragsart, never by reference. BeitragsfreiKind and BeitragsfreiSonstige share the
        /// text "beitragsfrei", so a text lookup is only unambiguous within AlleKind or
        /// AlleSonstige.
        /// </summary>
        public static BT_BeihilfePflegePflichtInfo VollerBeitrag { get { return new BT_BeihilfePflegePflichtInfo("voller Beitrag", BT_ST_PPVHoechstbeitrag.Tarifbeitrag_0); } }
        public static BT_BeihilfePflegePflichtInfo Beitragslimitierung { get { return new BT_BeihilfePflegePflichtInfo("Beitragslimitierung", BT_ST_PPVHoechstbeitrag.Hoechstbeitrag_1); } }
        public static BT_BeihilfePflegePflichtInfo BeitragsfreiKind { get { return new BT_BeihilfePflegePflichtInfo("beitragsfrei", BT_ST_PPVHoechstbeitrag.BeitragsfreiesKind_2); } }
        public static BT_BeihilfePflegePflichtInfo BeitragsfreiSonstige { get { return new BT_BeihilfePflegePflichtInfo("beitragsfrei", BT_ST_PPVHoechstbeitrag.BeitragsfreieSonstigeZB_5); } }
        public static BT_BeihilfePflegePflichtInfo KeineAbsicherung { get { return new BT_BeihilfePflegePflichtInfo("<nicht absichern>", null); } }

        /// <summary>
        /// Holds both "beitragsfrei" entries, because their Beitragsart values differ. Create by
        /// product can therefore tell them apart by value alone.
        /// </summary>
        public static IEnumerable<BT_BeihilfePflegePflichtInfo> Alle() {
            yield return VollerBeitrag;
            yield return Beitragslimitierung;
            yield return BeitragsfreiKind;
            yield return BeitragsfreiSonstige;
            yield return KeineAbsicherung;
        }

        public static IEnumerable<BT_BeihilfePflegePflichtInfo> AlleKind() {
            yield return VollerBeitrag;
            yield return BeitragsfreiKind;
            yield return KeineAbsicherung;
        }

        public static IEnumerable<BT_BeihilfePflegePflichtInfo> AlleSonstige() {
            yield return VollerBeitrag;
            yield return BeitragsfreiSonstige;
            yield return KeineAbsicherung;
        }

        public static BT_BeihilfePflegePflichtInfo Create(BT_Person _person, String _text) {
            if (_person == null) return null;
            // A single child, stepchild or foster-child relationship selects the child subset. For
            // example, text "beitragsfrei" gives BeitragsfreiesKind_2 for such a person and
            // BeitragsfreieSonstigeZB_5 otherwise. Texts outside the subset, such as
            // "Beitragslimitierung", return null.
            if (_person.Partnerbeziehung != null && _person.Partnerbeziehung.Any(beziehung => beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)) return AlleKind().FirstOrDefault(_info => _info.Text == _text);
            return AlleSonstige().FirstOrDefault(_info => _info.Text == _text);
        }

        public static BT_BeihilfePflegePflichtInfo Create(BT_Person _person, BT_KrankenProdukt _produkt, bool _warSchonAufProdukt) {
            if (_produkt == null || _person == null) return null;
            // Only the first BT_Partnerdaten entry is read; its PPV.Beitragsbegrenzung decides the
            // option. If the product lacks the PVB tariff, the stored value is
            // ignored.
            if (_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVB)) && _person.ZusaetzlichePartnerdaten != null && _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0 && _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV != null) {
                BT_ST_PPVHoechstbeitrag? beitragsart = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV.Beitragsbegrenzung;
                // A stored null Beitragsbegrenzung matches KeineAbsicherung, because that option's
                // Beitragsart is also null.
                return Alle().FirstOrDefault(_info => _info.Beitragsart == beitragsart);
            } else if (_warSchonAufProdukt && !_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVB))) {
                //merken, war schon auf Produkt
                return KeineAbsicherung;
            }
            // Reached when the product has the PVB tariff but no Partnerdaten or PPV exists. It is
            // also reached when the tariff is absent and the person was not already on the
            // product.
            return null;
        }

        /// <summary>
        /// When Create returns null for an unknown or mismatched text, the product and the person
        /// are left unchanged.
        /// </summary>
        public static void FuelleBipro(BT_KrankenProdukt _produkt, BT_Person _person, String _text) {
            if (_produkt == null || _person == null) return;
            var info = Create(_person, _text);
            if (info != null) {
                // The null type means KeineAbsicherung. Here the Beihilfe care tariffs are removed
                // and the PPV is cleared on every Partnerdaten entry, not only the first.
                if (info.Beitragsart == null) {
                    //Vorsorgen, dass eventuell bestehende Tarife weg sind
                    BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(null, _produkt, BT_PflegePflichtVInfo.AlleBeihilfe());
                    //bei Sonstigen PPV rauslöschen
                    if (_person.ZusaetzlichePartnerdaten != null && _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0) { foreach (var ZP in _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()) { ZP.PPV = null; } }
                } else {
                    // Sets the PVB tariff, then makes sure the first
                    // BT_Partnerdaten and its PPV exist before writing, so the read in Create
                    // finds the value again.
                    BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVB), _produkt, BT_PflegePflichtVInfo.AlleBeihilfe());
                    // The list and the PPV are created only when missing, so any existing
                    // Partnerdaten and PPV data are kept and only Beitragsbegrenzung is
                    // overwritten.
                    _person.ZusaetzlichePartnerdaten = _person.ZusaetzlichePartnerdaten ?? new BT_List<BT_ZusaetzlichePartnerdaten>();
                    if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() == 0) { _person.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten()); };
                    if (_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV == null) { _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV = new BT_PPV(); }
                    _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().PPV.Beitragsbegrenzung = info.Beitragsart;
                }
            }
        }
        /// <summary>
        /// Offers only the "not covered" entry.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> ListeMitAnwartschaft() {
            yield return KeineAbsicherung.AuswahlEintrag();
        }

        /// <summary>
        /// Child variant: a full contribution, contribution-free as a child, or no coverage.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> ListeKind() {
            yield return VollerBeitrag.AuswahlEintrag();
            yield return BeitragsfreiKind.AuswahlEintrag();
            yield return KeineAbsicherung.AuswahlEintrag();
        }

        /// <summary>
        /// Offers only a full contribution or no coverage. The limitation and contribution-free
        /// entries are absent here.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> Liste() {
            yield return VollerBeitrag.AuswahlEintrag();
            yield return KeineAbsicherung.AuswahlEintrag();
        }
    }
}
