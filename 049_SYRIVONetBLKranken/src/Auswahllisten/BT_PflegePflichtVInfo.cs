/*
 * Supplies the entries for a selection of compulsory long-term care insurance. There are two
 * insurance options, each bound to exactly one KV_TARIFE value (PVN or PVB), plus a "do not
 * insure" null entry that has no tariffs. Alle offers the regular option and AlleBeihilfe offers
 * the allowance variant, and both put Kein last.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_PflegePflichtVInfo : BT_InfoTarifBasis<BT_PflegePflichtVInfo>
    {
        #region Konstruktor

        public BT_PflegePflichtVInfo()
        {
        }

        #endregion

        #region Statische Werte

        /// <summary>
        /// Pflegepflichtversicherung (PVN)
        /// </summary>
        public static BT_PflegePflichtVInfo PflegePflichtversicherung
        {
            // Each read builds a new instance with its own Tarife list, so a caller can change the
            // result without affecting later reads, but two reads never return the same reference.
            get
            {
                return new BT_PflegePflichtVInfo
                {
                    Tarife = new List<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.PVN },
                    Text = "Pflegepflichtversicherung (PVN)",
                };
            }
        }

        /// <summary>
        /// Beihilfe-Pflegepflichtversicherung (PVB)
        /// </summary>
        public static BT_PflegePflichtVInfo BeihilfePflegePflichtversicherung
        {
            get
            {
                return new BT_PflegePflichtVInfo
                {
                    Tarife = new List<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.PVB },
                    Text = "Pflegepflichtversicherung (PVB)",
                };
            }
        }

        /// <summary>
        /// nicht absichern (Nulleintrag)
        /// </summary>
        public static BT_PflegePflichtVInfo Kein
        {
            get
            {
                // Kein has an empty Tarife list rather than null, so callers can enumerate it
                // safely and must check IstNulleintrag to recognise the no-cover choice.
                return new BT_PflegePflichtVInfo
                {
                    Tarife = new List<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE>(),
                    Text = "<nicht absichern>",
                    IstNulleintrag = true
                };
            }
        }

        #endregion Statische Werte

        #region Methoden

        /// <summary>
        /// alle zur Auswahl stehenden Eintragsmöglichkeiten
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_InfoTarifBasis<BT_PflegePflichtVInfo>> Alle()
        {
            // The order here is the display order: the tariff first, then the null entry. Because
            // the getters are read lazily, each enumeration yields fresh instances.
            yield return PflegePflichtversicherung;
            yield return Kein;
        }

        /// <summary>
        /// alle zur Auswahl stehenden Eintragsmöglichkeiten
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_InfoTarifBasis<BT_PflegePflichtVInfo>> AlleBeihilfe()
        {
            yield return BeihilfePflegePflichtversicherung;
            yield return Kein;
        }

        #endregion
    }
}
