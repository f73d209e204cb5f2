using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Informationen zum Indexstichtag.
    /// </summary>
    public class BT_IndexstichtagInfo : BT_InfoBasis
    {
        /// <summary>
        /// Privater Konstruktor, da die gültigen Instanzen unten festgelegt sind.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="schluessel"></param>
        private BT_IndexstichtagInfo(string text, decimal? schluessel)
            : base(text)
        {
            this.Schluessel = schluessel;
        }

        /// <summary>
        /// Der integrierte Schlüssel.
        /// </summary>
        public decimal? Schluessel { get; set; }

        /// <summary>
        /// Der 1. Juni.
        /// </summary>
        public static BT_IndexstichtagInfo Juni06
        {
            // Each access builds a new instance, so callers can change Schluessel without
            // affecting other lists; compare by Schluessel, never by reference.
            get { return new BT_IndexstichtagInfo("01. Juni", 6); }
        }

        /// <summary>
        /// Alle gültigen Indexstichtage.
        /// </summary>
        public static IEnumerable<BT_IndexstichtagInfo> Alle()
        {
            yield return BT_IndexstichtagInfo.Juni06;
        }

        /// <summary>
        /// Findet die Instanz mit Hilfe des Schlüssels.
        /// </summary>
        /// <param name="schluessel">Der Schlüssel.</param>
        /// <returns>Die Instanz.</returns>
        public static BT_IndexstichtagInfo Create(decimal? schluessel)
        {
            if (!schluessel.HasValue)
                return null;

            // The only valid key is 6. Any other value, such as 5, gets null here, just like a
            // missing key.
            return BT_IndexstichtagInfo.Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }

        /// <summary>
        /// Findet die Instanz mit Hilfe des Textes.
        /// </summary>
        /// <param name="text">Der Text.</param>
        /// <returns>Die Instanz.</returns>
        public static BT_IndexstichtagInfo Create(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;

            // This is an exact, case-sensitive match against the display text. Whitespace-only
            // input is rejected before the lookup, so it never reaches this point.
            return BT_IndexstichtagInfo.Alle().FirstOrDefault(_info => _info.Text == text);
        }

        /// <summary>
        /// Übernimmt das Element aus der Bipro-Struktur.
        /// </summary>
        /// <param name="elementarprodukt">Die Bipro-Struktur.</param>
        public static BT_IndexstichtagInfo Create(BT_Elementarprodukt elementarprodukt)
        {
            if (elementarprodukt == null)
                return null;

            var _indexPortfolio = elementarprodukt.IndexPortfolio;
            if (_indexPortfolio == null)
                return null;

            var _innerMonat = _indexPortfolio.IndexstichtagMonat;
            // Only the month June maps to a key. Any other month, or no month, gives null.
            if (_innerMonat == BT_ST_Monat.Juni_06)
                return BT_IndexstichtagInfo.Create(6m);
            
            return null;
        }

        /// <summary>
        /// Schreibt die Werte in die Bipro-Struktur.
        /// </summary>
        /// <param name="schluessel">Der Schlüssel des Indexstichtags.</param>
        /// <param name="elementarprodukt">Die Bipro-Struktur.</param>
        public static void FuelleBipro(decimal? schluessel, BT_Elementarprodukt elementarprodukt)
        {
            if (elementarprodukt == null)
                return;

            // Key 6 is the only one that writes a month. Any other key, or null, clears the month
            // instead of leaving an old value in place.
            if (schluessel != null && schluessel == 6m)
            {
                var _monat = BT_ST_Monat.Juni_06;
                
                // This check repeats the lookup for key 6, so it succeeds as long as Alle still
                // yields June.
                var _innerAgfs = BT_IndexstichtagInfo.Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
                if (_innerAgfs == null)
                    return;

                // The portfolio is created only when it is missing. An existing portfolio keeps
                // all its other fields and has only the month overwritten.
                if (elementarprodukt.IndexPortfolio == null)
                {
                    var _indexPortfolio = new BT_IndexPortfolio()
                    {
                        IndexstichtagMonat = _monat
                    };

                    elementarprodukt.IndexPortfolio = _indexPortfolio;
                }
                else
                {
                    elementarprodukt.IndexPortfolio.IndexstichtagMonat = _monat;
                }
            }
            else
            {
                // The portfolio object itself is never removed or created here; only its month is
                // set to null.
                var _indexPortfolio = elementarprodukt.IndexPortfolio;
                if (_indexPortfolio != null)
                {
                    _indexPortfolio.IndexstichtagMonat = null;
                }
            }
        }

        /// <summary>
        /// Alle gültigen Indexstichtage als Auswahlliste.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<decimal?>> Liste()
        {
            // This must list the same entries as Alle, or the pick list and the lookups will
            // disagree.
            yield return BT_IndexstichtagInfo.Juni06.AuswahlEintrag;
        }

        /// <summary>
        /// Erzeugt einen Auswahleintrag aus diesem Objekt.
        /// </summary>
        public BT_AuswahlEintrag<decimal?> AuswahlEintrag
        {
            get
            {
                return new BT_AuswahlEintrag<decimal?>(this.Schluessel, base.Text);
            }
        }
    }
}
