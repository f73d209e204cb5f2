/*
 * Defines the selectable death-benefit profiles: constant or falling benefit, each for one life or
 * for two joined lives. It converts between a profile's text key and the BIPRO main insurance of a
 * product. Each profile bundles product attributes, the product group Todesfallversicherung and a
 * tariff level, which is null for constant profiles and 0 for falling ones. FuelleBipro writes a
 * chosen profile's attributes and level onto the main insurance, or strips every profile attribute
 * when the text is empty. Create(BT_Produkt) reads the profile back, using whether Tarifstufe has
 * a value to choose which profiles to compare. The two list methods build the view's selection
 * entries, filtered by the user's tariff access and the product's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Statische Klasse mit BT_Produktattributinformationen, IEnumerable&lt;BT_ProduktAttributInfo&gt; listet Standardprofile gem. BIPRO-Norm
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class BT_RisikotarifeGewuenschteLeistung : BT_ProduktAttributInfo {
        #region statische Profile nach Bipro

        /// <summary>
        /// Konstante Todesfallleistung - Produktgruppe: RLV
        /// </summary>
        public static BT_RisikotarifeGewuenschteLeistung KonstanteTodesfallleistung
        {
            get
            {
                // Every read of this property builds a new instance, so profiles from separate
                // calls are distinct objects and are matched by key or by Equals, never by
                // reference. A null level marks a constant benefit.
                return new BT_RisikotarifeGewuenschteLeistung("konstante Todesfallleistung",
                    new[] {
                        BT_ST_Produktattribut.KonstanteTodesfallleistung_51,
                        BT_ST_Produktattribut.Todesfallleistung
                    }, null, BT_ST_Produktgruppe.Todesfallversicherung, null);
            }
        }

        /// <summary>
        /// Konstante Todesfallleistung - Produktgruppe: RLV
        /// </summary>
        public static BT_RisikotarifeGewuenschteLeistung ZweiVerbundeneLebenKonstanteTodesfallleistung
        {
            get
            {
                return new BT_RisikotarifeGewuenschteLeistung("für zwei verbundene Leben - konstante Todesfallleistung",
                    new[] {
                        BT_ST_Produktattribut.VerbundeneLeben_09,
                        BT_ST_Produktattribut.KonstanteTodesfallleistung_51,
                        BT_ST_Produktattribut.Todesfallleistung
                    }, null, BT_ST_Produktgruppe.Todesfallversicherung, null);
            }
        }

        /// <summary>
        /// Fallende Todesfallleistung - Produktgruppe: RLV
        /// </summary>
        public static BT_RisikotarifeGewuenschteLeistung FallendeTodesfallleistung
        {
            get
            {
                // Level 0 marks the profile as falling. FuelleBipro copies it into Tarifstufe, and
                // Create(BT_Produkt) relies on Tarifstufe.HasValue to look among AlleMitStufe.
                return new BT_RisikotarifeGewuenschteLeistung("fallende Todesfallleistung",
                    new[] {
                        BT_ST_Produktattribut.VeraenderlicheLeistung,
                        BT_ST_Produktattribut.Todesfallleistung
                    }, null, BT_ST_Produktgruppe.Todesfallversicherung, 0);
            }
        }

        /// <summary>
        /// Fallende Todesfallleistung - Produktgruppe: RLV
        /// </summary>
        public static BT_RisikotarifeGewuenschteLeistung ZweiVerbundeneLebenFallendeTodesfallleistung
        {
            get
            {
                return new BT_RisikotarifeGewuenschteLeistung("für zwei verbundene Leben - fallende Todesfallleistung",
                    new[] {
                        BT_ST_Produktattribut.VeraenderlicheLeistung,
                        BT_ST_Produktattribut.VerbundeneLeben_09,
                        BT_ST_Produktattribut.Todesfallleistung
                    }, null, BT_ST_Produktgruppe.Todesfallversicherung, 0);
            }
        }

        #endregion statische Profile nach Bipro
        #region Namensvereinbarung aller Profile
        /// <summary>
        /// Statischer Aufruf aller bekannten <see cref="BT_RisikotarifeGewuenschteLeistung"/>
        /// </summary>
        public static IEnumerable<BT_RisikotarifeGewuenschteLeistung> Alle()
        {
            // Yields the four profiles in a fixed order. The first match wins in Create(string,
            // ...), and both removal loops in FuelleBipro take their attributes from this set.
            yield return KonstanteTodesfallleistung;
            yield return FallendeTodesfallleistung;
            yield return ZweiVerbundeneLebenKonstanteTodesfallleistung;
            yield return ZweiVerbundeneLebenFallendeTodesfallleistung;
        }

        /// <summary>
        /// Profiles with a null level. These are the candidates when the main insurance has no
        /// Tarifstufe.
        /// </summary>
        public static IEnumerable<BT_RisikotarifeGewuenschteLeistung> AlleOhneStufe()
        {
            yield return KonstanteTodesfallleistung;
            yield return ZweiVerbundeneLebenKonstanteTodesfallleistung;
        }

        /// <summary>
        /// Profiles with level 0. These are the candidates when the main insurance has a
        /// Tarifstufe.
        /// </summary>
        public static IEnumerable<BT_RisikotarifeGewuenschteLeistung> AlleMitStufe()
        {
            yield return FallendeTodesfallleistung;
            yield return ZweiVerbundeneLebenFallendeTodesfallleistung;
        }

        #endregion Namensvereinbarung aller Profile
        /// <summary>
        /// Erzeugung einer bestimmten Profil-Info zur gesetzten LebenProdukt
        /// </summary>
        /// <param name="_tarifSchluessel">Eine der im Produkt enthaltenen gewünschten Leistungen, der Tarifschlüssel</param>
        /// <param name="_produkt">Das bestehende Lebenprodukt</param>
        public new static BT_RisikotarifeGewuenschteLeistung Create(string _tarifSchluessel, BT_Produkt _produkt)
        {
            // A null, empty or whitespace key yields no profile instead of a search.
            if (string.IsNullOrWhiteSpace(_tarifSchluessel))
                return null;

            // Compares the key with each profile's Schluessel in Alle order and returns null when
            // none matches.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _tarifSchluessel);
        }

        /// <summary>
        /// Erzeugung einer bestimmten Profil-Info zur gesetzten LebenProdukt
        /// </summary>
        /// <param name="_lebenProdukt">Das bestehende Lebenprodukt</param>
        public new static BT_RisikotarifeGewuenschteLeistung Create(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return null;

            // The profile is read only from the main insurance, so a product without one yields
            // null.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return null;

            // Set membership follows Tarifstufe. A value of 0, as written by FuelleBipro for a
            // falling profile, restricts the search to the falling profiles. A profile must pass
            // both the base Equals check against the candidate set and the product-group check.
            if (hv.Tarifstufe.HasValue)
                return AlleMitStufe().FirstOrDefault(_info => _info.Equals(AlleMitStufe(), hv) && _info.ProduktGruppe == hv.Produktgruppe);

            // Without a Tarifstufe, only the constant profiles are tried, under the same two
            // conditions.
            return AlleOhneStufe().FirstOrDefault(_info => _info.Equals(AlleOhneStufe(), hv) && _info.ProduktGruppe == hv.Produktgruppe);
        }

        /// <summary>
        /// Bereitet einen Bipro Geschäftsvorfall vor.
        /// </summary>
        /// <param name="_text">Der zur Erzeugung der Produkt Info zu verwendende Text.</param>
        /// <param name="_produkt">Der Biproproduktstruktur.</param>
        public new static void FuelleBipro(string _text, BT_Produkt _produkt)
        {
            if (_produkt == null)
                return;

            //Leben entfernt alte Produktattribute des Standardprofiles
            if (string.IsNullOrEmpty(_text))
            {
                // With an empty text, nothing can be cleared unless a main insurance is present.
                if (_produkt.GetHauptVersicherung() == null)
                    return;

                // Distinct collapses attributes shared by several profiles, such as
                // Todesfallleistung, so that each is handled once. RemoveAll then removes every
                // occurrence of it from the main insurance.
                foreach (BT_ST_Produktattribut attribut in Alle().Where(_info => _info.ProduktAttribute != null).SelectMany(_info => _info.ProduktAttribute).Distinct())
                    _produkt.GetHauptVersicherung().Produktattribut.RemoveAll(_a => _a == attribut);

                // The same clean-up is applied to the further product attributes. Profiles whose
                // list is null are skipped, which is the case for all four as constructed here.
                foreach (BT_ST_WeiteresProduktAttribut attribut in Alle().Where(_info => _info.WeitereProduktAttribute != null).SelectMany(_info => _info.WeitereProduktAttribute).Distinct())
                    _produkt.GetHauptVersicherung().WeiteresProduktAttribut.RemoveAll(_a => _a == attribut);

                return;
            }

            //Erzeuge Produktinformation
            BT_RisikotarifeGewuenschteLeistung tariffaelligkeitWechsel = Create(_text, _produkt);
            // An unknown key leaves the product unchanged.
            if (tariffaelligkeitWechsel == null)
                return;

            //Die Hauptversicherung liegt im Lebenprodukt vor
            BT_Elementarprodukt hauptversicherung = _produkt.GetHauptVersicherung();

            //Produktattribute auf die Biprostruktur der Hauptversicherung darstellen
            if (hauptversicherung == null)
                return;
            // The full profile set is passed so that the base method can take other profiles'
            // attributes into account when applying this one. The level is set afterwards.
            tariffaelligkeitWechsel.FuelleBiproProduktAttribut(Alle(), hauptversicherung);
            // Writes null for a constant profile and 0 for a falling one. This value later steers
            // Create(BT_Produkt) back to the matching profile set.
            hauptversicherung.Tarifstufe = tariffaelligkeitWechsel.Stufe;
        }

        /// <summary>
        /// Further attributes, product group and level are stored next to the base attributes. The
        /// level cannot change after construction.
        /// </summary>
        protected BT_RisikotarifeGewuenschteLeistung(string _text, IEnumerable<BT_ST_Produktattribut> _attritute, IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereAttribute, BT_ST_Produktgruppe _produktGruppe, int? _stufe)
            : base(_text, _attritute, _weitereAttribute)
        {
            ProduktGruppe = _produktGruppe;
            m_stufe = _stufe;
        }

        /// <summary>
        /// Kapselt eine normgerechte Einstellung eines jeweiligen Lebenproduktes 
        /// </summary>
        public BT_ST_Produktgruppe ProduktGruppe { get; set; }

        private readonly int? m_stufe;
        public int? Stufe
        {
            get
            {
                return m_stufe;
            }
        }


        #region Hilfsmethoden
        /// <summary>
        /// Erstelle eine Liste der im Produkt ausgewählten Leistung für die Sicht
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebensversicherungsprodukt mit den Plandaten</param>
        /// <param name="_mvp">Die mitzuversichernde Partei</param>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeAuswahlLeistung(BT_Produkt _lebenProdukt, BT_Person _mvp, IBT_Benutzer _aktuellerBenutzer)
        {
            // For a missing product, the sequence holds a single null entry and then ends.
            if (_lebenProdukt == null)
            {
                yield return null;
                yield break;
            }

            // Both flags stay false when there is no user, which permits every option that the
            // branches below allow.
            bool rlvTarifErlaubt = false;
            bool hatRlvKfTarif = false;
            if (_aktuellerBenutzer != null)
            {
                // When this is true, the falling-benefit entries are withheld in every branch.
                rlvTarifErlaubt = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineRLVFallendeTodesfallleistung);
                hatRlvKfTarif = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineLVmitMitversicherterPerson);
            }

            // A product without a main insurance skips the SBU check and falls through to the
            // joined-lives branch below.
            var ele = _lebenProdukt.GetHauptVersicherung();
            var hatSbuNachversicherung = false;
            if (ele != null)
                hatSbuNachversicherung = ele.HatSBUWechseloption();

            // Single-life case. For example, with no co-insured person, rlvTarifErlaubt false and
            // no SBU switch option, the result is the constant entry followed by the falling
            // entry.
            if (ele != null && ele.MitversichertePerson == null)
            {
                yield return KonstanteTodesfallleistung.AuswahlEintrag();
                // An SBU switch option on the main insurance also hides the falling benefit, in
                // addition to the user flag.
                if (!rlvTarifErlaubt && !hatSbuNachversicherung)
                    yield return FallendeTodesfallleistung.AuswahlEintrag();
            }
            else if (!hatRlvKfTarif)
            {
                // If the product is not IstNlv, this branch yields an empty sequence.
                if (_lebenProdukt.IstNlv())
                {
                    yield return ZweiVerbundeneLebenKonstanteTodesfallleistung.AuswahlEintrag();
                    if (!rlvTarifErlaubt)
                        yield return ZweiVerbundeneLebenFallendeTodesfallleistung.AuswahlEintrag();
                }
            }
            else
            {
                // A co-insured person combined with the hatRlvKfTarif restriction yields a single
                // null entry rather than an empty list.
                yield return null;
            }
        }

        /// <summary>
        /// Erstelle eine Liste der im Produkt ausgewählten Leistung für die Sicht
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebensversicherungsprodukt mit den Plandaten</param>
        /// <param name="_aktuellerBenutzer">Der aktuelle Benutzer</param>
        /// <returns>IEnumerable von BT_AuswahlEintrag</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeVoreinstellungen(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            // Same flag evaluation as in ListeAuswahlLeistung. Unlike that method, the product's
            // main insurance is not checked here.
            bool rlvTarifErlaubt = false;
            bool hatRlvKfTarif = false;
            if (_aktuellerBenutzer != null)
            {
                rlvTarifErlaubt = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineRLVFallendeTodesfallleistung);
                hatRlvKfTarif = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineLVmitMitversicherterPerson);
            }


            // The constant single-life entry is always the first result.
            yield return KonstanteTodesfallleistung.AuswahlEintrag();
            if (!rlvTarifErlaubt)
            {
                yield return FallendeTodesfallleistung.AuswahlEintrag();
            }

            // For example, with no user and an IstNlv product, all four entries are returned,
            // ordered as constant, falling, joined constant and joined falling.
            if (!hatRlvKfTarif && _lebenProdukt.IstNlv())
            {
                yield return ZweiVerbundeneLebenKonstanteTodesfallleistung.AuswahlEintrag();
                if (!rlvTarifErlaubt)
                    yield return ZweiVerbundeneLebenFallendeTodesfallleistung.AuswahlEintrag();
            }
        }
        #endregion
    }
}
