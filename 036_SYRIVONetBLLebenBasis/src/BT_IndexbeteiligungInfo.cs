/*
 * Maps the index participation rate between a nullable decimal key and its text, using a fixed
 * catalog of four levels (25, 50, 75 and 100) built by static properties. Alle and Liste both list
 * the levels from 100 down to 25. The Create overloads find a level by key, by text, or from
 * IndexPortfolio.Indexbeteiligung of an elementary product or top-surplus object, and return null
 * if none matches. The FuelleBipro overloads write a key back into that portfolio and create the
 * portfolio only for a known level.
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
    /// Indexbeteiligung
    /// </summary>
    public class BT_IndexbeteiligungInfo : BT_InfoBasis
    {
        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        private BT_IndexbeteiligungInfo(string text, Decimal? schluessel)
            : base(text)
        {
            Schluessel = schluessel;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Lookups use lifted decimal equality, which ignores scale, so 50.00m matches Stufe50; a
        /// null value never matches any level.
        /// </summary>
        public Decimal? Schluessel { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Text and key carry the same number, and each access returns a new instance.
        /// </summary>
        public static BT_IndexbeteiligungInfo Stufe25
        {
            get { return new BT_IndexbeteiligungInfo("25", 25); }
        }

        public static BT_IndexbeteiligungInfo Stufe50
        {
            get { return new BT_IndexbeteiligungInfo("50", 50); }
        }

        public static BT_IndexbeteiligungInfo Stufe75
        {
            get { return new BT_IndexbeteiligungInfo("75", 75); }
        }

        public static BT_IndexbeteiligungInfo Stufe100
        {
            get { return new BT_IndexbeteiligungInfo("100", 100); }
        }

        #endregion

        #region öffentliche Methoden

        public static IEnumerable<BT_IndexbeteiligungInfo> Alle()
        {
            yield return Stufe100;
            yield return Stufe75;
            yield return Stufe50;
            yield return Stufe25;
        }

        /// <summary>
        /// Erstellt eine IndexbeteiligungInfo aus dem übergebenen Schlüssel
        /// </summary>
        public static BT_IndexbeteiligungInfo Create(Decimal? schluessel)
        {
            // A missing key returns null before searching; a value outside the catalog, e.g. 30,
            // also ends as null.
            if (!schluessel.HasValue)
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }

        /// <summary>
        /// Erstellt eine IndexbeteiligungInfo aus dem übergebenen Text
        /// </summary>
        public static BT_IndexbeteiligungInfo Create(string text)
        {
            // The text must match "25", "50", "75" or "100" exactly, so "50.0" or " 50" give null.
            if (String.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.Text == text);
        }

        /// <summary>
        /// Erstellt eine IndexbeteiligungInfo aus der übergebenen BT_Elementarprodukt
        /// </summary>
        public static BT_IndexbeteiligungInfo Create(BT_Elementarprodukt elementarprodukt)
        {
            if (elementarprodukt == null)
            {
                return null;
            }

            // Without a portfolio there is no rate; otherwise the stored value goes through the
            // key overload.
            if (elementarprodukt.IndexPortfolio == null)
            {
                return null;
            }

            return Create(elementarprodukt.IndexPortfolio.Indexbeteiligung);
        }

        /// <summary>
        /// Erstellt eine IndexbeteiligungInfo aus dem übergebenen Tarifoptimierung-Überschuss-Objekt
        /// </summary>
        public static BT_IndexbeteiligungInfo Create(BT_TopUeberschuss topUeberschuss)
        {
            if (topUeberschuss == null || topUeberschuss.IndexPortfolio == null)
            {
                return null;
            }

            return Create(topUeberschuss.IndexPortfolio.Indexbeteiligung);
        }

        /// <summary>
        /// Füllt die Bipro-Schnittstelle mit einem Wert von IndexbeteiligungInfo.
        /// Falls der übergebene Schlüssel nicht gefunden wird, so wird nichts zugewiesen.
        /// </summary>
        public static void FuelleBipro(Decimal? schluessel, BT_Elementarprodukt elementarprodukt)
        {
            if (elementarprodukt == null)
            {
                return;
            }

            BT_IndexPortfolio _indexPortfolio;
            if (schluessel.HasValue)
            {
                // Only catalog levels are written; an unknown value such as 30 returns here and
                // leaves the product unchanged.
                var _info = Alle().FirstOrDefault(info => info.Schluessel == schluessel);
                if (_info == null)
                {
                    return;
                }

                if (elementarprodukt.IndexPortfolio == null)
                {
                    // The caller's value is stored rather than the catalog key, so 50.00m keeps
                    // its scale, while the top-surplus overload stores the catalog's 50.
                    _indexPortfolio = new BT_IndexPortfolio { Indexbeteiligung = schluessel };
                    elementarprodukt.IndexPortfolio = _indexPortfolio;
                }
                else
                {
                    elementarprodukt.IndexPortfolio.Indexbeteiligung = schluessel;
                }
            }
            else
            {
                // A null key clears Indexbeteiligung on an existing portfolio but never creates
                // one.
                if (elementarprodukt.IndexPortfolio != null)
                {
                    elementarprodukt.IndexPortfolio.Indexbeteiligung = null;
                }
            }
        }

        public static void FuelleBipro(Decimal? schluessel, BT_TopUeberschuss topUeberschuss)
        {
            if (topUeberschuss == null)
            {
                // A null target is an internal error here, whereas the elementary-product overload
                // just returns.
                throw new ArgumentNullException("topUeberschuss",
                    "interner Fehler: IndexbeteiligungInfo.FülleBipro(..) benötigt gültiges Tarifoptimierung-Überschuss-Objekt");
            }

            BT_IndexbeteiligungInfo _info = null;
            if (schluessel.HasValue)
            {
                _info = Alle().FirstOrDefault(delegate(BT_IndexbeteiligungInfo info)
                    {
                        return info.Schluessel == schluessel;
                    });
            }

            // The portfolio is created only when a catalog level was found, so an unknown or null
            // key never adds an empty portfolio.
            if (_info != null)
            {
                if (topUeberschuss.IndexPortfolio == null)
                {
                    topUeberschuss.IndexPortfolio = new BT_IndexPortfolio();
                }
            }

            if (topUeberschuss.IndexPortfolio != null)
            {
                // An unknown key is written as null, e.g. 30 clears a stored 75, unlike the
                // elementary-product overload, which keeps the old value.
                topUeberschuss.IndexPortfolio.Indexbeteiligung = _info == null
                                                                     ? null
                                                                     : _info.Schluessel;
            }
        }

        /// <summary>
        /// Liste mit allen gültigen Indexbeteiligung als BT_AuswahlEintrag&lt;Decimal?&gt; = { Schluessel, Text }
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<Decimal?>> Liste()
        {
            // Same order as Alle; a new level must be added in both places to be offered and
            // found.
            yield return Stufe100.AuswahlEintrag;
            yield return Stufe75.AuswahlEintrag;
            yield return Stufe50.AuswahlEintrag;
            yield return Stufe25.AuswahlEintrag;
        }

        public BT_AuswahlEintrag<Decimal?> AuswahlEintrag
        {
            // Pairs key and text for selection lists, built fresh on each access.
            get { return new BT_AuswahlEintrag<Decimal?>(Schluessel, Text); }
        }

        #endregion
    }
}
