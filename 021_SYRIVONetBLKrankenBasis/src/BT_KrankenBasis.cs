/*
 * Resolves occupation criteria for a person and records where they came from. It also derives the
 * person's occupation key and maps tariff IDs to NormRisk tariff names. GetBerufkriterien looks
 * the criteria up in a cache keyed by person, group contract info and tariff start date, and
 * builds fresh criteria when the cache has no usable entry. It passes the source of cached
 * criteria to SchreibeQuellInfo, which writes it into TechnischeDaten. The parameterless NormRisk
 * overload forwards to the full builder with both flags off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.Global.Version;
namespace SYRIVO.Net.BL.KrankenBasis
{
    public partial class BT_KrankenBasis : BT_Basis
    {
        /// <summary>
        /// Builds a key from today's short date (current culture format), the occupation, the
        /// optional occupational status and group contract number, and the PartnerID. Example:
        /// occupation "X" with no status or contract number gives
        /// "Berufbegrenzungen_&lt;date&gt;_X_&lt;PartnerID&gt;".
        /// </summary>
        public void SchreibeQuellInfo(BT_Person _person, string _quelle)
        {
            string berufsstand = _person.GetBerufsstand();
            string beruf = _person.GetBeruf();
            string vNummer = BT_GruppenvertragspartnerInfo.Create(_person, true);
            Modul modul = GetModul(Daten);
            
            // Nothing is written when the current module is either of these two.
            if (modul != Modul.DuevKrankenanträgeOnline && modul != Modul.KrankenAntragModul2013)
            {
                // The status and contract number each bring their own "_" separator only when
                // non-empty, so absent parts leave no doubled underscores.
                TechnischeDaten.SetzeWertZuSchluessel(string.Concat(new string[]
                {
                    "Berufbegrenzungen_",
                    DateTime.Today.ToShortDateString(),
                    "_",
                    beruf,
                    (!string.IsNullOrEmpty(berufsstand) ? "_" : string.Empty),
                    berufsstand,
                    (!string.IsNullOrEmpty(vNummer) ? "_" + vNummer : string.Empty),
                    "_",
                    _person.PartnerID
                }), "Quelle: " + _quelle);
                
            }
        }
        protected const bool HoleBerufkriterienAusCache = true;
        public BT_Berufkriterien GetBerufkriterien(BT_Geschaeftsvorgang _daten, BT_Person _person, bool _nurAusCache = false)
        {
            // Defaults to the first day of next month. A start date on the first sales product, or
            // else on its first KrankenProdukt, overrides it, but only for BT_TAA.
            DateTime? tarifierungsBeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            BT_TAA bT_TAA = _daten as BT_TAA;
            if (bT_TAA != null)
            {
                BT_Verkaufsprodukt bT_Verkaufsprodukt = bT_TAA.Verkaufsprodukt.FirstOrDefault<BT_Verkaufsprodukt>();
                if (bT_Verkaufsprodukt != null)
                {
                    if (bT_Verkaufsprodukt.Beginn_DateTime.HasValue)
                    {
                        tarifierungsBeginn = bT_Verkaufsprodukt.Beginn_DateTime;
                    }
                    else
                    {
                        BT_KrankenProdukt bT_KrankenProdukt = bT_Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault<BT_KrankenProdukt>();
                        if (bT_KrankenProdukt != null && bT_KrankenProdukt.Beginn_DateTime.HasValue)
                        {
                            tarifierungsBeginn = bT_KrankenProdukt.Beginn_DateTime;
                        }
                    }
                }
            }
            // The tariff start date is part of the cache lookup, so the same person can get
            // different cached criteria for different start dates.
            BT_Berufkriterien bT_Berufkriterien = BT_BerufkriterienCacheKV.AusCache(_person, BT_GruppenvertragspartnerInfo.Create(_person, true), tarifierungsBeginn);
            if (bT_Berufkriterien != null)
            {
                // A cached entry with no source, or one whose source mentions "Fehler", is
                // discarded and rebuilt from the person.
                if (bT_Berufkriterien.Quelle == null || bT_Berufkriterien.Quelle.Contains("Fehler"))
                {
                    bT_Berufkriterien = new BT_Berufkriterien(_daten, _person);
                    BT_Berufkriterien.SetWerteAusPerson(bT_Berufkriterien, _person, tarifierungsBeginn);
                }
                // The source written here is that of the rebuilt criteria when the cached entry
                // was replaced.
                SchreibeQuellInfo(_person, bT_Berufkriterien.Quelle);
                BT_Berufkriterien.SetWerteAusPerson(bT_Berufkriterien, _person, tarifierungsBeginn);
                return bT_Berufkriterien;
            }
            // Reached only on a cache miss, so cache-only mode returns the null lookup result here
            // instead of building new criteria.
            if (_nurAusCache)
            {
                BT_Berufkriterien.SetWerteAusPerson(bT_Berufkriterien, _person, tarifierungsBeginn);
                return bT_Berufkriterien;
            }
            BT_Berufkriterien bT_Berufkriterien2 = new BT_Berufkriterien(_daten, _person);
            BT_Berufkriterien.SetWerteAusPerson(bT_Berufkriterien2, _person, tarifierungsBeginn);
            return bT_Berufkriterien2;
        }
        public void SetKVBerufsschluessel(BT_Person _person)
        {
            // A null person is ignored.
            if (_person == null)
            {
                return;
            }
            string kVBeruf = _person.GetKVBeruf();
            // An empty KV occupation clears any previously set key.
            if (string.IsNullOrEmpty(kVBeruf))
            {
                _person.SetKVBerufsschluessel(null);
                return;
            }
            if (!string.IsNullOrEmpty(kVBeruf))
            {
                _person.SetKVBerufsschluessel(BT_Berufkriterien.GetBerufsschluessel(kVBeruf));
            }
        }
        /// <summary>
        /// _kp is consulted only for TA6/TA6U. There, Zusatzversicherung selects the supplementary
        /// name and anything else, including no value, selects the full-cover name. Unlisted IDs
        /// pass through unchanged, e.g. "TA6" with no insurance type gives "TA6U Vollversicherung".
        /// </summary>
        private static string NormRiskTarif(BT_KrankenProdukt _kp, BT_Tarif _tar)
        {
            string tarifID = _tar.TarifID;
            switch (tarifID)
            {
                case "AMED":
                    return "AMed";
                case "TOP6PLUS":
                    return "TOP6+";
                case "TOP3PLUS":
                    return "TOP3+";
                case "TA6":
                case "TA6U":
                    if (_kp.Versicherungsart.HasValue)
                    {
                        BT_ST_KVVersicherungart? versicherungart2 = _kp.Versicherungsart;
                        if ((versicherungart2.GetValueOrDefault() == BT_ST_KVVersicherungart.Zusatzversicherung) && versicherungart2.HasValue)
                        {
                            return "TA6U Zusatzversicherung";
                        }
                    }
                    return "TA6U Vollversicherung";
                case "TS6":
                case "TS6U":
                    return "TS6U Vollversicherung";
                case "SUH":
                    return "SuH";
                case "INFORM":
                    return "inForm";
                default:
                    return _tar.TarifID;
            }
        }
        /// <summary>
        /// The dictionaries are passed by ref, so the full overload may replace the caller's
        /// instances.
        /// </summary>
        public Request BestueckeNormRiskTechnischeSchnittstelle(ref Dictionary<string, string> persindex, ref Dictionary<string, string> vpersindex)
        {
            return BestueckeNormRiskTechnischeSchnittstelle(ref persindex, ref vpersindex, false, false);
        }
    }
}
