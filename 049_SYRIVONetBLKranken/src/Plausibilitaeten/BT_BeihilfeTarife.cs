using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using Resources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;

namespace SYRIVO.Net.BL.Kranken.Plausibilitäten
{
    /// <summary>
    /// Rules of the tariffs for persons entitled to civil-servant medical aid (Beihilfe). The aid
    /// pays a share of the costs; the compact tariffs (BK…, for candidates BAK…) cover the rest, so
    /// a tariff's number is 100 minus the aid rate (aid 70 % gives BK30). Inpatient tariffs BS2xx
    /// (BAS2xx for candidates) cover the same share of the inpatient extras, the supplementary
    /// tariff BE (BAE) tops up the aid.
    /// </summary>
    public static class BT_BeihilfeTarife
    {
        /// <summary>
        /// Whose child a person is in the aid calculator's "ZuordnungKind" choice (customer = 1st
        /// insured person, partner = 2nd), and which person an aid field group belongs to.
        /// </summary>
        public enum BT_EnumPersonArt
        {
            Kunde,
            Partner,
            Kind
        }

        /// <summary>
        /// Aid rate of a person in percent, or null when the person gets no aid: the entitled
        /// person 50 % (70 % with at least two further persons to be considered), in Hesse 50 %
        /// plus 5 % for each further person up to 70 %; a spouse or partner 70 % when the income is
        /// not above the limit; a child 80 %.
        /// </summary>
        private static int? GetBeihilfeSatz(BT_Person _beihilfeberechtigtePerson, BT_Person _person, int _einkommensGrenzePartner, int _anzahlBeruecksichtigungsfaehigePersonen)
        {
            if (_beihilfeberechtigtePerson == null || _person == null)
            {
                return null;
            }
            bool hessen = _beihilfeberechtigtePerson.GetBundesland() == BT_ST_Bundesland.Hessen_HES;
            if (_person.PartnerID == _beihilfeberechtigtePerson.PartnerID)
            {
                int weitere = Math.Max(0, _anzahlBeruecksichtigungsfaehigePersonen - 1);
                if (hessen)
                {
                    return Math.Min(70, 50 + 5 * weitere);
                }
                return weitere >= 2 ? 70 : 50;
            }
            if (IstKind(_person))
            {
                return 80;
            }
            // Spouse or partner: entitled only with an income up to the limit.
            if (_person.Einkommen != null && _person.Einkommen.Count > 0
                && _person.Einkommen[0].Bruttojahreseinkommen > _einkommensGrenzePartner)
            {
                return null;
            }
            return 70;
        }

        private static bool IstKind(BT_Person _person)
        {
            return _person.Partnerbeziehung != null && _person.Partnerbeziehung.Any(_beziehung =>
                _beziehung.Art == BT_EnumPartnerbeziehungBasis.Kind_03
                || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04
                || _beziehung.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05);
        }

        /// <summary>
        /// The tariff of the given name, or null when there is no such tariff.
        /// </summary>
        private static BT_Tarif.KV_TARIFE? Tarif(string _name)
        {
            BT_Tarif.KV_TARIFE tarif;
            return Enum.TryParse(_name, out tarif) ? tarif : (BT_Tarif.KV_TARIFE?)null;
        }

        /// <summary>
        /// The number of a compact or inpatient tariff (BK30H gives 30, BS221 gives 21).
        /// </summary>
        private static int? TarifProzent(BT_Tarif.KV_TARIFE _tarif)
        {
            string ziffern = new string(_tarif.ToString().SkipWhile(_zeichen => !char.IsDigit(_zeichen)).TakeWhile(char.IsDigit).ToArray());
            if (ziffern.Length == 0)
            {
                return null;
            }
            int zahl = int.Parse(ziffern);
            return zahl >= 200 ? zahl - 200 : zahl;
        }

        /// <summary>
        /// The compact tariffs the person may take: the one covering 100 minus the aid rate (in
        /// Hesse the H variant where there is one, for candidates the BAK variant). Empty when the
        /// person gets no aid.
        /// </summary>
        public static List<BT_Tarif.KV_TARIFE> GetErlaubteBasisTarife(BT_Person _beihilfeberechtigtePerson, BT_Person _person, int _einkommensGrenzePartner, int _anzahlBeruecksichtigungsfaehigePersonen)
        {
            var erlaubt = new List<BT_Tarif.KV_TARIFE>();
            int? satz = GetBeihilfeSatz(_beihilfeberechtigtePerson, _person, _einkommensGrenzePartner, _anzahlBeruecksichtigungsfaehigePersonen);
            if (satz == null)
            {
                return erlaubt;
            }
            int rest = 100 - satz.Value;
            string praefix = _person.IstAnwaerter() ? "BAK" : "BK";
            BT_Tarif.KV_TARIFE? tarif = null;
            if (_beihilfeberechtigtePerson.GetBundesland() == BT_ST_Bundesland.Hessen_HES)
            {
                tarif = Tarif(praefix + rest.ToString("00") + "H");
            }
            tarif = tarif ?? Tarif(praefix + rest.ToString("00"));
            if (tarif != null)
            {
                erlaubt.Add(tarif.Value);
            }
            return erlaubt;
        }

        /// <summary>
        /// The inpatient tariffs the person may take: for each allowed compact tariff the inpatient
        /// tariff of the same number (BK30 gives BS230, BAK30 gives BAS230). A product that holds
        /// the non-aid inpatient tariff S2 keeps it allowed.
        /// </summary>
        public static List<BT_Tarif.KV_TARIFE> GetErlaubteStationaereTarife(BT_Person _beihilfeberechtigtePerson, BT_Person _person, int _einkommensGrenzePartner, int _anzahlBeruecksichtigungsfaehigePersonen, BT_KrankenProdukt _produkt)
        {
            var erlaubt = new List<BT_Tarif.KV_TARIFE>();
            foreach (BT_Tarif.KV_TARIFE basis in GetErlaubteBasisTarife(_beihilfeberechtigtePerson, _person, _einkommensGrenzePartner, _anzahlBeruecksichtigungsfaehigePersonen))
            {
                int? prozent = TarifProzent(basis);
                if (prozent == null)
                {
                    continue;
                }
                string praefix = basis.ToString().StartsWith("BAK") ? "BAS" : "BS";
                BT_Tarif.KV_TARIFE? stationaer = Tarif(praefix + (200 + prozent.Value));
                if (stationaer != null)
                {
                    erlaubt.Add(stationaer.Value);
                }
            }
            if (_produkt != null && _produkt.HatTarif(BT_Tarif.KV_TARIFE.S2) && erlaubt.Count == 0)
            {
                erlaubt.Add(BT_Tarif.KV_TARIFE.S2);
            }
            return erlaubt;
        }

        /// <summary>
        /// The supplementary tariff the person may take: BE (BAE for candidates) when the product
        /// holds a compact tariff, otherwise none.
        /// </summary>
        public static BT_Tarif.KV_TARIFE? GetErlaubtenErgaenzungsTarif(BT_Person _beihilfeberechtigtePerson, BT_Person _person, BT_KrankenProdukt _produkt, List<BT_Person> _personenListe, bool? _verbeamtungVorStichtag, int _einkommensGrenzePartner)
        {
            if (_beihilfeberechtigtePerson == null || _person == null || _produkt == null)
            {
                return null;
            }
            bool hatBasisTarif = _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => IstBasisTarif(Tarif(_tarif.TarifID) ?? BT_Tarif.KV_TARIFE.UNDEFINED));
            if (!hatBasisTarif)
            {
                return null;
            }
            return _person.IstAnwaerter() ? BT_Tarif.KV_TARIFE.BAE : BT_Tarif.KV_TARIFE.BE;
        }

        /// <summary>Compact tariff (BK…, BAK…).</summary>
        public static bool IstBasisTarif(BT_Tarif.KV_TARIFE _tarif)
        {
            var tarif = new BT_Tarif { TarifID = _tarif.ToString() };
            return tarif.IstBKTarif() || tarif.IstBAKTarif();
        }

        /// <summary>Inpatient tariff (BS2xx, BAS2xx, S2).</summary>
        public static bool IstStationaererTarif(BT_Tarif.KV_TARIFE _tarif)
        {
            var tarif = new BT_Tarif { TarifID = _tarif.ToString() };
            return tarif.IstBSTarif() || tarif.IstBASTarif() || _tarif == BT_Tarif.KV_TARIFE.S2;
        }

        /// <summary>Supplementary tariff (BE, BAE).</summary>
        public static bool IstErgaenzungsTarif(BT_Tarif.KV_TARIFE _tarif)
        {
            return _tarif == BT_Tarif.KV_TARIFE.BE || _tarif == BT_Tarif.KV_TARIFE.BAE;
        }

        /// <summary>
        /// Tariff that may be part of an aid product: compact, inpatient and supplementary tariffs,
        /// the compulsory care insurance PVB, the dental tariff ZEP80 and the tariffs the aid
        /// calculator's own fields and care presets add (KHT, BET, PTF1-PTF3, PTS).
        /// </summary>
        public static bool IstTarifAusBeihilfe(BT_Tarif.KV_TARIFE _tarif)
        {
            return IstBasisTarif(_tarif) || IstStationaererTarif(_tarif) || IstErgaenzungsTarif(_tarif)
                || _tarif == BT_Tarif.KV_TARIFE.PVB || _tarif == BT_Tarif.KV_TARIFE.ZEP80
                || _tarif == BT_Tarif.KV_TARIFE.KHT || _tarif == BT_Tarif.KV_TARIFE.BET
                || _tarif == BT_Tarif.KV_TARIFE.PTF1 || _tarif == BT_Tarif.KV_TARIFE.PTF2
                || _tarif == BT_Tarif.KV_TARIFE.PTF3 || _tarif == BT_Tarif.KV_TARIFE.PTS;
        }

        /// <summary>
        /// The dental tariff in an aid product needs a compact tariff in the same product. With no
        /// dental tariff chosen (_zahntarifGewaehlt false) there is nothing to check.
        /// </summary>
        public static bool ZahntarifeBeihilfeErlaubt(BT_Person _person, BT_KrankenProdukt _produkt, bool _zahntarifGewaehlt, out List<IBT_Meldung> _meldungen)
        {
            _meldungen = new List<IBT_Meldung>();
            if (!_zahntarifGewaehlt || _produkt == null)
            {
                return true;
            }
            if (_produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstBKTarif() || _tarif.IstBAKTarif()))
            {
                return true;
            }
            _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine,
                string.Format(Resources.FehlerTarifNurInKombi, BT_Tarif.KV_TARIFE.ZEP80, "einem Beihilfe-Kompakttarif (BK)")));
            return false;
        }

        /// <summary>
        /// A police officer past training who still has free health care (freie Heilfürsorge):
        /// like a trainee, the aid tariffs are then taken out with an expectancy cover.
        /// </summary>
        public static bool FreiHeilfuersorgeNachAusbildung(BT_Person _person)
        {
            return _person != null && !_person.IstAzubi() && _person.HatFreieHeilfuersorge();
        }

        /// <summary>
        /// True when the inpatient supplement follows the base tariff's expectancy cover instead of
        /// getting its own: for the policyholder or a civil servant who is a soldier, border or
        /// federal police officer, or a police officer in training or with free health care after
        /// training (the persons whose base tariff gets the small expectancy cover).
        /// </summary>
        public static bool AwvStationaerErgaenzungWieBasisTarif(BT_Person _versicherungsnehmer, BT_Person _person)
        {
            if (_versicherungsnehmer == null || _person == null)
            {
                return false;
            }
            bool vnOderBeamter = _person.PartnerID == _versicherungsnehmer.PartnerID || _person.IstBeamter();
            return vnOderBeamter
                && (_person.IstSoldatBgsBundespolizist()
                    || (_person.IstPolizist() && (_person.IstAzubi() || FreiHeilfuersorgeNachAusbildung(_person))));
        }

        /// <summary>
        /// An expectancy cover (Anwartschaft) is possible for the compact and inpatient tariffs of
        /// entitled persons, not for the candidates' tariffs (BAK, BAS) and the other tariffs. The
        /// message is appended to _meldungen (created when null), so one list can collect the
        /// messages of several tariffs.
        /// </summary>
        public static bool AnwartschaftErlaubt(BT_Tarif.KV_TARIFE _tarif, ref List<IBT_Meldung> _meldungen)
        {
            if (_meldungen == null)
            {
                _meldungen = new List<IBT_Meldung>();
            }
            var tarif = new BT_Tarif { TarifID = _tarif.ToString() };
            if (tarif.IstBKTarif() || tarif.IstBSTarif() || _tarif == BT_Tarif.KV_TARIFE.S2)
            {
                return true;
            }
            _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine,
                string.Format(Resources.FehlerAnwartschaftMitTarif, _tarif)));
            return false;
        }
    }
}
