/*
 * Builds the checkbox descriptor for one health tariff and decides whether that tariff may still
 * be picked in the current financing step. TarifCheckBox drives the flow. It takes the checkbox
 * key from SchluesselDictionary, checks the first product's existing tariffs against the exclusion
 * set from PruefTarifList, and then checks the financing form and mixed-financing share. If the
 * tariff was assigned in the current step but is no longer allowed, it is removed from every
 * product. Tarif4CheckboxSchluessel maps a key back to its tariff through the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public class BetrieblicheTarifCheckbox
    {
        /// <summary>
        /// finanzNum4Tarif is the 1-based financing number in which the tariff already appears,
        /// with 0 or less meaning none. aktFinanzNum is the 1-based current step, read as
        /// finanzierungList[aktFinanzNum - 1]. kvProdukte needs at least one entry, since element 0
        /// is read. The tariff stays selectable (no Pflichtfeld flag) only when the first product
        /// is null, or when both the exclusion and financing checks pass.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> TarifCheckBox(List<BT_KrankenProdukt> kvProdukte, BT_Tarif.KV_TARIFE tarif, int finanzNum4Tarif, int aktFinanzNum, BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Finanzierung> finanzierungList)
        {
            var cb = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel(CheckboxSchluessel(tarif), BT_KrankenBasis.TarifIdFuerAusgabe(tarif));
            cb.UpdateNoetig = true;
            cb.AddKennzeichen(BT_Kennzeichen.Enabled); // hat immer Datenanbindung
            // Example: finanzNum4Tarif = 1 and aktFinanzNum = 3 take this branch, so an earlier
            // financing already fixed the tariff and no further checks run. finanzNum4Tarif = 3
            // with aktFinanzNum = 3 falls through.
            if ((finanzNum4Tarif > 0) && // Tarif schon mal vorhanden?
                (finanzNum4Tarif < aktFinanzNum)) // Später wurde schon mit diesem Tarif finanziert
            {
                cb.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                return cb;
            }
            // If the list holds fewer entries than aktFinanzNum, fdata is null. With a non-null
            // first product, the tariff then counts as not allowed and falls through to the
            // removal path.
            var fdata = (finanzierungList.Count >= aktFinanzNum) ? finanzierungList[aktFinanzNum - 1] : null; // aktuelle Finanzierung
            // A null first product short-circuits everything and leaves the checkbox selectable
            // without exclusion or financing checks.
            if ((kvProdukte[0] == null) || ((fdata != null) &&
                (IsTarifErlaubt(kvProdukte[0], tarif) && // die Prüfung auf gesamten Tarif ist notwendig
                IsFinanzierungErlaubt4Tarif(fdata, tarif)))) // Tarifauswahl abhängig von der Finanzform
            {
                return cb; // Tarif kann ausgewählt werden
            }
            // Tarif kann in der aktuellen Finanzierung nicht verwendet werden.
            if (finanzNum4Tarif == aktFinanzNum)
            {
                foreach (var kvProdukt in kvProdukte)
                {
                    kvProdukt.SetzeOderLoescheTarif(tarif, false);
                }
            }
            cb.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            return cb;
        }

        /// <summary>
        /// Mapped tariffs get their fixed key. Any other tariff gets a new Guid suffix on every
        /// call, so its key differs each time and Tarif4CheckboxSchluessel maps it back to NONE.
        /// </summary>
        private static string CheckboxSchluessel(BT_Tarif.KV_TARIFE tar)
        {
            if (!SchluesselDictionary.ContainsKey(tar))
            {
                return tar + "_" + Guid.NewGuid();
            }
            return SchluesselDictionary[tar];
        }

        /// <summary>
        /// Values are compared exactly in Tarif4CheckboxSchluessel, so the KOMP and CARE keys,
        /// whose stored strings end in a space, only match when that space is included. Basic uses
        /// a key that does not follow the tariff name.
        /// </summary>
        private static readonly Dictionary<BT_Tarif.KV_TARIFE, string> SchluesselDictionary = new Dictionary<BT_Tarif.KV_TARIFE, string>
        {
                {BT_Tarif.KV_TARIFE.KOMP, "KOMPCheckBox "},    
                {BT_Tarif.KV_TARIFE.KOMPZ, "KOMPZCheckBox"},
                {BT_Tarif.KV_TARIFE.CARE, "CARECheckBox "},    
                {BT_Tarif.KV_TARIFE.AMED, "AMEDCheckBox"},
                {BT_Tarif.KV_TARIFE.VORS, "VORSCheckBox"},
                {BT_Tarif.KV_TARIFE.SUH, "SUHCheckBox"},             
                {BT_Tarif.KV_TARIFE.E_ZE_30, "ZE30CheckBox"},  
                {BT_Tarif.KV_TARIFE.E_ZE_40, "ZE40CheckBox"},  
                {BT_Tarif.KV_TARIFE.E_ZE_50, "ZE50CheckBox"},
                {BT_Tarif.KV_TARIFE.ZV, "ZVCheckBox"},
                {BT_Tarif.KV_TARIFE.ZR, "ZRCheckBox"},
                {BT_Tarif.KV_TARIFE.Basic, "SG2ACheckBox"},
                {BT_Tarif.KV_TARIFE.SZU, "SZUCheckBox" },
                {BT_Tarif.KV_TARIFE.E_ZEP_80, "ZEP80CheckBox"},
                {BT_Tarif.KV_TARIFE.TA_6_C, "TA6CheckBox"},
                {BT_Tarif.KV_TARIFE.KHT, "KHTJNCheckBox"},
                {BT_Tarif.KV_TARIFE.PTF1, "Ptf1JNCheckBox"},
                {BT_Tarif.KV_TARIFE.PTF_2_V, "Ptf2JNCheckBox"},
                {BT_Tarif.KV_TARIFE.PTF_3_Z, "Ptf3JNCheckBox"},
                {BT_Tarif.KV_TARIFE.PTF_S_Z, "PtsJNCheckBox"}
        };

        /// <summary>
        /// Reverse lookup by value. ContainsValue and FirstOrDefault both scan the whole table
        /// linearly. Because every value is distinct, at most one key can match, and unknown or
        /// Guid-based keys yield NONE.
        /// </summary>
        public static BT_Tarif.KV_TARIFE Tarif4CheckboxSchluessel(string cbSchluessel)
        {
            if (!SchluesselDictionary.ContainsValue(cbSchluessel))
            {
                return BT_Tarif.KV_TARIFE.NONE;
            }
            return SchluesselDictionary.FirstOrDefault(item => item.Value == cbSchluessel).Key;
        }

        /// <summary>
        /// Only the given product is checked. The tariff is allowed when it has no exclusion set,
        /// or when the product holds none of the other tariffs in that set.
        /// </summary>
        private static bool IsTarifErlaubt(BT_KrankenProdukt produkt, BT_Tarif.KV_TARIFE tarif)
        {
            IEnumerable<BT_Tarif.KV_TARIFE> kvTarifes = PruefTarifList(tarif);
            // The tariff itself is filtered out of its own set, so a product that already holds
            // this tariff does not block it. Example: AMED on a product holding KOMP gives false,
            // while AMED alone gives true.
            return (kvTarifes == null ||
                   ((from t in kvTarifes
                     where (t != tarif)
                     select t).All(kvTarif => (produkt.HatTarif(kvTarif) == false))));
        }

        private static bool IsFinanzierungErlaubt4Tarif(BT_Finanzierung fdata, BT_Tarif.KV_TARIFE tarif)
        {
            // The share is the mixed-financing percentage only when the form is Mischfinanziert
            // and a percentage is present. Otherwise it is 0, which fails every threshold below.
            decimal AnteilMischfinanzierung = fdata.FinanzierungArt == BT_ST_Finanzierungsform.Mischfinanziert && fdata.VorgabeMischfinanzierung != null && fdata.VorgabeMischfinanzierung.Prozentsatz.HasValue ? fdata.VorgabeMischfinanzierung.Prozentsatz.Value : 0.0m;
            switch (tarif)
            {
                case BT_Tarif.KV_TARIFE.Basic:
                    // Basic is allowed only under Versicherungsfinanzierung; mixed financing never
                    // qualifies, whatever its share.
                    return (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Versicherungsfinanzierung);
                case BT_Tarif.KV_TARIFE.KOMP:
                    // Full Versicherungsfinanzierung always passes. Under mixed financing, a share
                    // above 24.9999 is needed, so 25 passes and 24.99 does not. Any other
                    // financing form returns false.
                    if (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Versicherungsfinanzierung ||
                        (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Mischfinanziert && AnteilMischfinanzierung > 24.9999m))
                    {
                        return true;
                    }
                    return false;
                case BT_Tarif.KV_TARIFE.KOMPZ:
                case BT_Tarif.KV_TARIFE.E_ZE_30:
                    // KOMPZ and E_ZE_30 share a threshold. Example: a 50% mixed share passes here
                    // and for KOMP, but fails E_ZE_40 (above 59.9999) and E_ZE_50 (above 69.9999).
                    if (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Versicherungsfinanzierung ||
                        (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Mischfinanziert && AnteilMischfinanzierung > 49.9999m))
                    {
                        return true;
                    }
                    return false;
                case BT_Tarif.KV_TARIFE.E_ZE_40:
                    if (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Versicherungsfinanzierung ||
                        (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Mischfinanziert && AnteilMischfinanzierung > 59.9999m))
                    {
                        return true;
                    }
                    return false;
                case BT_Tarif.KV_TARIFE.E_ZE_50:
                    if (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Versicherungsfinanzierung ||
                        (fdata.FinanzierungArt == BT_ST_Finanzierungsform.Mischfinanziert && AnteilMischfinanzierung > 69.9999m))
                    {
                        return true;
                    }
                    return false;
                // All tariffs not listed above pass regardless of financing form.
                default:
                    return true;
            }
        }

        // der KHT und die diversen WechselTAs koennen immer angewaehlt werden
        private static IEnumerable<BT_Tarif.KV_TARIFE> PruefTarifList(BT_Tarif.KV_TARIFE tarif)
        {
            // Returns the set of tariffs that block the given one when held by the product.
            // Several sets include the tariff itself, which IsTarifErlaubt skips. Null means no
            // exclusion, so the tariff is always allowed.
            switch (tarif)
            {
                case BT_Tarif.KV_TARIFE.AMED:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE,
                        BT_Tarif.KV_TARIFE.AMED
                    };
                case BT_Tarif.KV_TARIFE.CARE:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE,
                        BT_Tarif.KV_TARIFE.AMED,
                        BT_Tarif.KV_TARIFE.VORS,
                        BT_Tarif.KV_TARIFE.SUH,
                        BT_Tarif.KV_TARIFE.ZR,
                        BT_Tarif.KV_TARIFE.ZV,
                        BT_Tarif.KV_TARIFE.E_ZEP_80,
                        BT_Tarif.KV_TARIFE.E_ZE_30,
                        BT_Tarif.KV_TARIFE.E_ZE_40,
                        BT_Tarif.KV_TARIFE.E_ZE_50,
                        BT_Tarif.KV_TARIFE.Basic,
                        BT_Tarif.KV_TARIFE.SZU
                    };
                // Basic and SZU share one set, so each excludes the other along with KOMP, KOMPZ
                // and CARE.
                case BT_Tarif.KV_TARIFE.Basic:
                case BT_Tarif.KV_TARIFE.SZU:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.Basic,
                        BT_Tarif.KV_TARIFE.SZU,
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE
                    };
                // These five tariffs share one set, so holding any one of them blocks the other
                // four, along with KOMP, KOMPZ and CARE.
                case BT_Tarif.KV_TARIFE.E_ZE_30:
                case BT_Tarif.KV_TARIFE.E_ZE_40:
                case BT_Tarif.KV_TARIFE.E_ZE_50:
                case BT_Tarif.KV_TARIFE.E_ZEP_80:
                case BT_Tarif.KV_TARIFE.ZR:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.ZR,
                        BT_Tarif.KV_TARIFE.E_ZEP_80,
                        BT_Tarif.KV_TARIFE.E_ZE_30,
                        BT_Tarif.KV_TARIFE.E_ZE_40,
                        BT_Tarif.KV_TARIFE.E_ZE_50,
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE
                    };
                case BT_Tarif.KV_TARIFE.ZV:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.ZV,
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE
                    };
                case BT_Tarif.KV_TARIFE.VORS:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.VORS,
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE
                    };
                case BT_Tarif.KV_TARIFE.KOMP:
                case BT_Tarif.KV_TARIFE.KOMPZ:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE,
                        BT_Tarif.KV_TARIFE.AMED,
                        BT_Tarif.KV_TARIFE.VORS,
                        BT_Tarif.KV_TARIFE.SUH,
                        BT_Tarif.KV_TARIFE.ZR,
                        BT_Tarif.KV_TARIFE.ZV,
                        BT_Tarif.KV_TARIFE.E_ZEP_80,
                        BT_Tarif.KV_TARIFE.E_ZE_30,
                        BT_Tarif.KV_TARIFE.E_ZE_40,
                        BT_Tarif.KV_TARIFE.E_ZE_50,
                        BT_Tarif.KV_TARIFE.Basic,
                        BT_Tarif.KV_TARIFE.SZU,
                        BT_Tarif.KV_TARIFE.PTF1,
                        BT_Tarif.KV_TARIFE.PTF_2_V,
                        BT_Tarif.KV_TARIFE.PTF_3_Z,
                        BT_Tarif.KV_TARIFE.PTF_S_Z
                    };
                case BT_Tarif.KV_TARIFE.SUH:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ,
                        BT_Tarif.KV_TARIFE.CARE,
                        BT_Tarif.KV_TARIFE.SUH
                    };
                // The PTF tariffs are blocked only by KOMP and KOMPZ, and do not exclude one
                // another.
                case BT_Tarif.KV_TARIFE.PTF1:
                case BT_Tarif.KV_TARIFE.PTF_2_V:
                case BT_Tarif.KV_TARIFE.PTF_3_Z:
                case BT_Tarif.KV_TARIFE.PTF_S_Z:
                    return new List<BT_Tarif.KV_TARIFE>
                    {
                        BT_Tarif.KV_TARIFE.KOMP,
                        BT_Tarif.KV_TARIFE.KOMPZ
                    };
                // Tariffs such as KHT and TA_6_C land here and have no exclusion set.
                default:
                    return null;
            }
        }
    }
}
