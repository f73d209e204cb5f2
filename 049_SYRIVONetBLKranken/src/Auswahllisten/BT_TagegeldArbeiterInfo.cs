/*
 * Defines the waiting-period choices for daily sickness benefit on top of BT_InfoTarifBasis, each
 * pairing one tariff with its number of weeks as text. Alle, AlleNetto and AlleFuerBu group these
 * choices into the sets that a caller passes into SetzeTagegeld and GetTagegeld. Those two methods
 * locate the product's chosen entry through current. SetzeTagegeld writes a benefit amount and
 * removes the chosen tariff when the amount is zero or negative, while GetTagegeld reads the first
 * positive amount back from the product's tariffs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_TagegeldArbeiterInfo : BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>
    {
        public BT_TagegeldArbeiterInfo()
        {
            // Every instance is flagged as a daily-benefit entry, including those the static
            // properties build, because their object initialisers run after this constructor.
            IstTagegeld = true;
        }

        #region statische Sachen

        /// <summary>
        /// Each of these properties returns a new instance holding exactly one tariff, with the
        /// week count as text.
        /// </summary>
        public static BT_TagegeldArbeiterInfo Nach6Wochen
        {
            get
            {
                return new BT_TagegeldArbeiterInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TA6 },
                    Text = "6"
                };
            }
        }

        public static BT_TagegeldArbeiterInfo Nach13Wochen
        {
            get
            {
                return new BT_TagegeldArbeiterInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TA13 },
                    Text = "13"
                };
            }
        }

        public static BT_TagegeldArbeiterInfo Nach26Wochen
        {
            get
            {
                return new BT_TagegeldArbeiterInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TA26 },
                    Text = "26"
                };
            }
        }

        public static BT_TagegeldArbeiterInfo Nach52Wochen
        {
            get
            {
                return new BT_TagegeldArbeiterInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TA52 },
                    Text = "52"
                };
            }
        }

        /// <summary>
        /// Shares the text "6" with Nach6Wochen but carries TG6 instead of TA6; it appears only in
        /// AlleFuerBu, so the texts stay distinct within each set.
        /// </summary>
        public static BT_TagegeldArbeiterInfo Nach6WochenFuerBU
        {
            get
            {
                return new BT_TagegeldArbeiterInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TG6 },
                    Text = "6"
                };
            }
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>> Alle()
        {
            yield return Nach6Wochen;
            yield return Nach13Wochen;
            yield return Nach26Wochen;
            yield return Nach52Wochen;
        }

        /// <summary>
        /// The netto set offers only the six-week choice.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>> AlleNetto()
        {
            yield return Nach6Wochen;
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>> AlleFuerBu()
        {
            yield return Nach6WochenFuerBU;
        }

        /// <summary>
        /// The amount is first written through setzeTagegeld. Afterwards, if an entry of the given
        /// set is current, a value of 0 or less removes each of its tariffs and resets
        /// TagegeldTaAusVoreinstellungen. A null value compares false with 0 under the lifted
        /// comparison, so null never removes anything.
        /// </summary>
        public static void SetzeTagegeld(int? _wert, BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>> _alle)
        {
            setzeTagegeld(_wert, _produkt, _alle);
            if (current(_produkt, _alle) != null)
            {
                // bei einem Wert kleiner oder gleich 0 den Tarif entfernen
                foreach (BT_Tarif.KV_TARIFE tarif in current(_produkt, _alle).Tarife)
                {
                    if (_wert <= 0)
                    {
                        _produkt.SetzeOderLoescheTarif(tarif.ToString(), false);

                        _produkt.TagegeldTaAusVoreinstellungen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rückgabewert für Oberfläche
        /// </summary>
        public static int? GetTagegeld(BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>> _alle)
        {
            // Returns null when no entry of the set is current, or when none of its tariffs
            // carries a positive amount.
            if (current(_produkt, _alle) != null)
            {
                BT_VersicherungssummeOderLeistung vol;
                foreach (BT_Tarif.KV_TARIFE tarif in current(_produkt, _alle).Tarife)
                {
                    // For each tariff of the current entry, the product's tariff with the matching
                    // TarifID is looked up and its first VersicherungssummeOderLeistung with a
                    // positive Wert is taken. The first tariff that has one decides the result.
                    if ((vol = _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.TarifID == tarif.ToString()).VersicherungssummeOderLeistung
                        .FirstOrDefault(_vol => _vol.Wert > 0 && _vol.Wert.HasValue)) != null)
                    {
                        return Convert.ToInt32(vol.Wert);
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
