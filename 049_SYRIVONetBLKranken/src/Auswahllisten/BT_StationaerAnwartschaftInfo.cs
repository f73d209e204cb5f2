/*
 * Builds the entries of the stationary waiting-period selection list and maps between those
 * entries and the tariffs of a BT_KrankenProdukt. Four static properties each hand out a fresh
 * instance pairing a display text with a key, and Alle, Create(string) and Liste pick from them.
 * Create(BT_KrankenProdukt) reads the current choice back from the product's S1/S2 and SG1/SG2
 * tariffs. FuelleBipro writes a chosen text into the product by setting the Anwartschaft on the
 * current stationary tariff and adding or dropping the SG1 or SG2 tariff. Liste and FuelleBipro
 * both take the current stationary tariff key from BT_InfoTarifBasis<BT_StationaerInfo>.GetWert,
 * so options are offered and applied relative to that S1 or S2 key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Info Klasse zur Auswahlliste der Stationären Anwartschaft.
    /// </summary>
    public class BT_StationaerAnwartschaftInfo : BT_InfoBasis
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="_text">Anzuzeigender Text.</param>
        /// <param name="_schluessel">Schlüssel.</param>
        public BT_StationaerAnwartschaftInfo(string _text, string _schluessel)
            : base(_text)
        {
            // The key is the value FuelleBipro compares to tell the four options apart, since
            // every static property returns a new instance and two calls never yield the same
            // reference.
            Schluessel = _schluessel;
        }

        /// <summary>
        /// Schlüssel der Stationären Anwartschaft.
        /// </summary>
        public sealed override string Schluessel { get; set; }

        #region statische sachen

        /// <summary>
        /// Stationär 1 mit Anwartschaft.
        /// </summary>
        public static BT_StationaerAnwartschaftInfo S1MitAnwartschaft
        {
            get { return new BT_StationaerAnwartschaftInfo("S1 mit AWV", "S1mitAnwartschaft"); }
        }
        /// <summary>
        /// Stationär 2 mit Anwartschaft.
        /// </summary>
        public static BT_StationaerAnwartschaftInfo S2MitAnwartschaft
        {
            get { return new BT_StationaerAnwartschaftInfo("S2 mit AWV", "S2mitAnwartschaft"); }
        }
        /// <summary>
        /// Stat. Grundschutz 1 ohne Anwartschaft
        /// </summary>
        public static BT_StationaerAnwartschaftInfo SG1OhneAnwartschaft
        {
            get { return new BT_StationaerAnwartschaftInfo("SG1 ohne AWV", "SG1ohneAnwartschaft"); }
        }
        /// <summary>
        /// Stat. Grundschutz 2 ohne Anwartschaft
        /// </summary>
        public static BT_StationaerAnwartschaftInfo SG2OhneAnwartschaft
        {
            // Create(string) matches on this exact text, spacing included.
            get { return new BT_StationaerAnwartschaftInfo("SG2ohne AWV", "SG2ohneAnwartschaft"); }
        }

        /// <summary>
        /// Yields the options in the order S1 with, SG1 without, S2 with, SG2 without;
        /// Create(string) returns the first one whose Text matches.
        /// </summary>
        public static IEnumerable<BT_StationaerAnwartschaftInfo> Alle()
        {
            yield return S1MitAnwartschaft;
            yield return SG1OhneAnwartschaft;
            yield return S2MitAnwartschaft;
            yield return SG2OhneAnwartschaft;
        }

        public static BT_StationaerAnwartschaftInfo Create(string _text)
        {
            // Null or empty text yields null without searching, and a text matching no option also
            // yields null through FirstOrDefault.
            if (string.IsNullOrEmpty(_text))
            {
                return null;
            }
            return Alle().FirstOrDefault(_info => _info.Text == _text);
        }

        /// <summary>
        /// Derives the selected option from the product's tariffs, checking S1 before S2. Within
        /// each, an S tariff with a non-Leer Anwartschaft wins over an SG tariff whose Anwartschaft
        /// is Leer. For example, S1 with a Leer AnwartschaftID plus SG1 with Leer gives
        /// SG1OhneAnwartschaft. With no SG1, control falls through to the S2 checks and may end in
        /// null.
        /// </summary>
        public static BT_StationaerAnwartschaftInfo Create(BT_KrankenProdukt _produkt)
        {
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.S1))
            {
                BT_Tarif tarif = _produkt.HoleTarif(BT_Tarif.KV_TARIFE.S1);
                if (tarif.AnwartschaftID.HasValue && tarif.AnwartschaftID.Value != DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer)
                {
                    return S1MitAnwartschaft;
                }

                tarif = _produkt.HoleTarif(BT_Tarif.KV_TARIFE.SG1);
                // An absent SG1 (null), or one whose AnwartschaftID has no value, does not count
                // as the without option.
                if (tarif != null && tarif.AnwartschaftID.HasValue && tarif.AnwartschaftID.Value == DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer)
                {
                    return SG1OhneAnwartschaft;
                }
            }
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.S2))
            {
                BT_Tarif tarif = _produkt.HoleTarif(BT_Tarif.KV_TARIFE.S2);
                if (tarif.AnwartschaftID.HasValue && tarif.AnwartschaftID.Value != DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer)
                {
                    return S2MitAnwartschaft;
                }

                tarif = _produkt.HoleTarif(BT_Tarif.KV_TARIFE.SG2);
                if (tarif != null && tarif.AnwartschaftID.HasValue && tarif.AnwartschaftID.Value == DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer)
                {
                    return SG2OhneAnwartschaft;
                }
            } return null;
        }

        /// <summary>
        /// Applies the option whose text is given to the product; a null product or a text matching
        /// no option leaves the product untouched.
        /// </summary>
        public static void FuelleBipro(BT_KrankenProdukt _produkt, string _text)
        {
            if (_produkt == null)
            {
                return;
            }
            BT_StationaerAnwartschaftInfo info = Create(_text);
            if (info == null)
            {
                return;
            }
            // The current stationary tariff key (for example "S1") decides which tariff receives
            // the Anwartschaft and which SG tariff may be added. tarif is null when the product
            // holds no such tariff, and then only the SG handling below runs.
            string current = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt, BT_StationaerInfo.AlleVoll());
            BT_Tarif tarif = _produkt.HoleTarif(current);
            // Either with option takes the Anwartschaft from BT_AnwartschaftInfo.Create(_produkt),
            // falling back to Leer when that returns null, and drops both SG tariffs whether S1 or
            // S2 is current.
            if (info.Schluessel == S1MitAnwartschaft.Schluessel || info.Schluessel == S2MitAnwartschaft.Schluessel)
            {
                if (tarif != null)
                {
                    // Create is evaluated twice here: once for the null test and once for the
                    // value.
                    tarif.AnwartschaftID = BT_AnwartschaftInfo.Create(_produkt) == null ? DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer
                        : BT_AnwartschaftInfo.Create(_produkt).Anwartschaft;
                }
                _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG1, false);
                _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG2, false);
            }
            else
            {
                // A without option clears the Anwartschaft of the current stationary tariff. An SG
                // tariff is added only when its number matches the current key, so a pairing such
                // as S2 with SG1OhneAnwartschaft changes no tariff list.
                if (tarif != null)
                {
                    tarif.AnwartschaftID = DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer;
                }
                // A new SG1 is added only when the product does not hold one yet.
                if (current == "S1" && info.Schluessel == SG1OhneAnwartschaft.Schluessel)
                {
                    var list = _produkt.Elementarprodukt;
                    // The new SG1 starts with the product's begin date, a fresh GUID as ID, a Leer
                    // Anwartschaft and Substitutiv false; it is built even when the check below
                    // discards it.
                    var tarif2 = new BT_Tarif 
                    { 
                        TarifID = BT_Tarif.KV_TARIFE.SG1.ToString(),
                        Beginn_DateTime = _produkt.Beginn_DateTime,
                        ID = Guid.NewGuid().ToString(),
                        AnwartschaftID = DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer,
                        Substitutiv = false
                    };
                    if (!_produkt.HatTarif(BT_Tarif.KV_TARIFE.SG1))
                    {
                        list.Add(tarif2);
                    }
                    // Dropping SG2 leaves only the SG tariff that matches the S1 key.
                    _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG2, false);
                }
                else if (current == "S2" && info.Schluessel == SG2OhneAnwartschaft.Schluessel)
                {
                    // Mirrors the S1 branch for S2: SG2 is added if absent and SG1 is dropped.
                    var list = _produkt.Elementarprodukt;
                    var tarif2 = new BT_Tarif 
                    { 
                        TarifID = BT_Tarif.KV_TARIFE.SG2.ToString(),
                        Beginn_DateTime = _produkt.Beginn_DateTime,
                        ID = Guid.NewGuid().ToString(),
                        AnwartschaftID = DM.Bipro.Datentypen.BT_ST_Anwartschaft.Leer,
                        Substitutiv = false
                    };
                    if (!_produkt.HatTarif(BT_Tarif.KV_TARIFE.SG2))
                    {
                        list.Add(tarif2);
                    }
                    _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.SG1, false);
                }
            }
        }

        /// <summary>
        /// Offers the two options belonging to the current stationary tariff key: S1 gives S1 with
        /// and SG1 without, and S2 gives S2 with and SG2 without. Any other key, null included,
        /// yields an empty list.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_KrankenProdukt _produkt)
        {
            string producttarif = BT_InfoTarifBasis<BT_StationaerInfo>.GetWert(_produkt, BT_StationaerInfo.AlleVoll());
            switch (producttarif)
            {
                case "S1":
                    {
                        yield return S1MitAnwartschaft.AuswahlEintrag();
                        yield return SG1OhneAnwartschaft.AuswahlEintrag();
                        break;
                    }
                case "S2":
                    {
                        yield return S2MitAnwartschaft.AuswahlEintrag();
                        yield return SG2OhneAnwartschaft.AuswahlEintrag();
                        break;
                    }
            }
        }
        #endregion
    }
}
