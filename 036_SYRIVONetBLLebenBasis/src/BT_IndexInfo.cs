/*
 * Maps the contract's index between a string key and its display text, using a fixed catalog of
 * two entries built by static properties. The Create overloads take a key, either directly or from
 * the IndexPortfolio of an elementary product or top-surplus object, and look it up in Alle,
 * returning null when nothing matches. The FuelleBipro overloads go the other way: they write a
 * key into that IndexPortfolio and create the portfolio only for a known key. Liste and
 * AuswahlEintrag turn the same catalog into key/text pairs.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    #region Using-Direktiven

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;

    #endregion

    /// <summary>
    /// Der Index, auf den der Vertrag abgeschlossen wurde.
    /// </summary>
    public class BT_IndexInfo : BT_InfoBasis
    {
        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        private BT_IndexInfo(string text, String schluessel)
            : base(text)
        {
            Schluessel = schluessel;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Key stored in IndexPortfolio.Index; every lookup uses ordinal string equality, so "1"
        /// matches but " 1" does not.
        /// </summary>
        public String Schluessel { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Each access builds a new instance, so changing Schluessel on a returned object never
        /// alters the catalog.
        /// </summary>
        public static BT_IndexInfo Dax
        {
            get { return new BT_IndexInfo("DAX®", "1"); }
        }

        public static BT_IndexInfo DaxRiskControl20RvTr
        {
            get { return new BT_IndexInfo("DAX® Risk Control 20 % RV (TR)", "2"); }
        }

        #endregion

        #region öffentliche Methoden

        /// <summary>
        /// All key lookups in this class search this sequence; an entry missing here is never
        /// found, even if Liste offers it.
        /// </summary>
        public static IEnumerable<BT_IndexInfo> Alle()
        {
            yield return Dax;
            yield return DaxRiskControl20RvTr;
        }

        /// <summary>
        /// Erstellt eine IndexInfo aus dem übergebenen Schlüssel
        /// </summary>
        public static BT_IndexInfo Create(String schluessel)
        {
            // Null, empty and whitespace-only keys give null without searching; any other key
            // without a catalog entry, e.g. "3", also ends as null.
            if (String.IsNullOrWhiteSpace(schluessel))
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }

        /// <summary>
        /// Erstellt eine IndexInfo aus der übergebenen BT_Elementarprodukt
        /// </summary>
        public static BT_IndexInfo Create(BT_Elementarprodukt elementarprodukt)
        {
            if (elementarprodukt == null)
            {
                return null;
            }

            if (elementarprodukt.IndexPortfolio == null)
            {
                return null;
            }

            // A portfolio whose Index is null or whitespace also yields null through the string
            // overload.
            return Create(elementarprodukt.IndexPortfolio.Index);
        }

        /// <summary>
        /// Erstellt eine IndexInfo aus dem übergebenen Top-Überschuss-Objekt
        /// </summary>
        public static BT_IndexInfo Create(BT_TopUeberschuss topUeberschuss)
        {
            if (topUeberschuss == null || topUeberschuss.IndexPortfolio == null)
            {
                return null;
            }

            return Create(topUeberschuss.IndexPortfolio.Index);
        }

        /// <summary>
        /// Füllt die Bipro-Schnittstelle mit einem Wert von IndexInfo.
        /// Falls der übergebene Schlüssel nicht gefunden wird, so wird nichts zugewiesen.
        /// </summary>
        public static void FuelleBipro(String schluessel, BT_Elementarprodukt elementarprodukt)
        {
            if (elementarprodukt == null)
            {
                return;
            }

            BT_IndexPortfolio _indexPortfolio;
            // A non-null key is written only if it is in the catalog; an unknown or empty key such
            // as "3" or "" leaves the product unchanged.
            if (schluessel != null)
            {
                var _info = Alle().FirstOrDefault(_i => _i.Schluessel == schluessel);
                if (_info == null)
                {
                    return;
                }

                if (elementarprodukt.IndexPortfolio == null)
                {
                    _indexPortfolio = new BT_IndexPortfolio { Index = schluessel };
                    elementarprodukt.IndexPortfolio = _indexPortfolio;
                }
                else
                {
                    elementarprodukt.IndexPortfolio.Index = schluessel;
                }
            }
            else
            {
                // A null key clears Index on an existing portfolio but keeps the portfolio object.
                if (elementarprodukt.IndexPortfolio != null)
                {
                    elementarprodukt.IndexPortfolio.Index = null;
                }
            }
        }

        public static void FuelleBipro(String schluessel, BT_TopUeberschuss topUeberschuss)
        {
            if (topUeberschuss == null)
            {
                // Unlike the elementary-product overload, a missing target is an error here rather
                // than a silent return.
                throw new ArgumentNullException("topUeberschuss",
                    "interner Fehler: IndexInfo.FuelleBipro(..) benötigt gültiges Top-Überschuss-Objekt");
            }

            BT_IndexInfo _info = null;
            if (schluessel != null)
            {
                _info = Alle().FirstOrDefault(delegate(BT_IndexInfo info)
                    {
                        return info.Schluessel == schluessel;
                    });
            }

            // A portfolio is created only for a known key; an unknown or null key with no
            // portfolio creates nothing.
            if (topUeberschuss.IndexPortfolio == null)
            {
                if (_info != null)
                {
                    topUeberschuss.IndexPortfolio = new BT_IndexPortfolio();
                }
            }

            if (topUeberschuss.IndexPortfolio != null)
            {
                // An unknown key is treated like null and clears Index, e.g. "3" turns a stored
                // "1" into null, whereas the elementary-product overload keeps the old value.
                topUeberschuss.IndexPortfolio.Index = _info == null
                                                          ? null
                                                          : _info.Schluessel;
            }
        }

        /// <summary>
        /// Liste mit allen gültigen Indexen als BT_AuswahlEintrag&lt;string&gt; = { Schluessel, Text }
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Dax.AuswahlEintrag;
            yield return DaxRiskControl20RvTr.AuswahlEintrag;
        }

        public BT_AuswahlEintrag<String> AuswahlEintrag
        {
            // Built fresh on each access from Schluessel and the base class's Text.
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        #endregion
    }
}
