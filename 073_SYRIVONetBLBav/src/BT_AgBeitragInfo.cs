/*
 * Translates between the employer-contribution option chosen in a selection list and the product's
 * BAV contribution preference, and adjusts the product's total contribution when that preference
 * changes. The two variants are identified by a key string and an Inkl flag. The Create overloads
 * resolve a variant from a flag, a key or a product. ListeProdukt builds the selectable entries.
 * FuelleBipro compares the product's stored preference with the requested key, writes the new
 * preference, and recomputes the total contribution only when the setting actually switches.
 */
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;

using Nvg = SYRIVO.Net.DM.Zendelio;
using Datentypen = SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BavBasis;
using System;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.BAV
{

    /// <summary>
    /// Infos zum Arbeitgeber-Beitrag
    /// </summary>
    public class BT_AgBeitragInfo : BT_InfoMitSchluessel
    {
        #region ctor
        //---------------------------------------------------------------------
        private BT_AgBeitragInfo(string text, string schluessel, bool inkl)
            : base(text, schluessel)
        {
            Inkl = inkl;
        }
        #endregion

        #region Properties
        //---------------------------------------------------------------------
        public bool Inkl { get; private set; }
        #endregion

        #region statische Eigenschaften
        //---------------------------------------------------------------------
        /// <summary>
        /// Bruttobeitrag inkl. Arbeitgeber-Beitrag
        /// </summary>
        public static BT_AgBeitragInfo BruttoInklAg { get { return new BT_AgBeitragInfo("Bruttobeitrag inkl. Arbeitgeber-Beitrag", "BruttoInklAg", true); } }

        /// <summary>
        /// Bruttobeitrag zzgl. Arbeitgeber-Beitrag
        /// </summary>
        public static BT_AgBeitragInfo BruttoZzglAg { get { return new BT_AgBeitragInfo("Bruttobeitrag zzgl. Arbeitgeber-Beitrag", "BruttoZzglAg", false); } }

        /// <summary>
        /// Alle Ausprägungen
        /// </summary>
        public static IEnumerable<BT_AgBeitragInfo> Alle()
        {
            // Each property read builds a new instance, so every call to Alle yields two fresh
            // objects, with the inclusive variant first.
            yield return BruttoInklAg;
            yield return BruttoZzglAg;
        }
        #endregion

        #region statische Methoden
        public static BT_AgBeitragInfo Create(bool inkl)
        {
            // Alle yields one variant with Inkl true and one with false, so this never returns
            // null.
            return Alle().FirstOrDefault(inf => inf.Inkl == inkl);
        }

        public static BT_AgBeitragInfo Create(string agTxt)
        {
            // The key must equal a Schluessel exactly, as ordinal string equality. Any other
            // value, null included, gives null.
            return Alle().FirstOrDefault(x => x.Schluessel == agTxt);
        }

        public static BT_AgBeitragInfo Create(BT_Produkt lebenProdukt)
        {
            if (lebenProdukt == null) return null;

			// Inclusive is the default. Only an explicit BeitragZzglAg preference gives the
			// additional variant, so a product without BAV data maps to BruttoInklAg.
			var inkl = true;
			if ((lebenProdukt.BAV != null)
				&& (lebenProdukt.BAV.VorgabeAgBeitrag == Nvg.Leben.BT_ST_AgBeitrag.BeitragZzglAg))
			{
					inkl = false;
			}
			return Create(inkl);

        }

        /// <summary>
        /// Übergibt eine Liste gemäß Vorgabe des Produktes und ob es sich bei dem Produkt um ein Serienangebot handelt
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeProdukt(BT_Produkt produkt, bool istSerienangebot = false)
        {
            // The Pensionskasse check wins over istSerienangebot, so such a product only offers
            // the additional variant even for a series offer.
            if (produkt.IstPensionskasseMitarbeiter())
            {
				return new List<BT_AuswahlEintrag<string>>
					{
						BruttoZzglAg.AuswahlEintrag(),
					};
            }
            if (istSerienangebot)
            {
                return new List<BT_AuswahlEintrag<string>>
                {
                    BruttoInklAg.AuswahlEintrag(),
                };
            }
            return new List<BT_AuswahlEintrag<string>>
                {
                    BruttoInklAg.AuswahlEintrag(),
                    BruttoZzglAg.AuswahlEintrag(),
                };
        }

        /// <summary>
        /// Beitrag des Produktes gemäß der AG-Formel an die Berechnungsart des Arbeitgebers anpassen.
        /// </summary>
        /// <returns>
        /// Meldung, wenn Probleme gefunden wurden, ansonsten <c>null</c>.
        /// </returns>
        public static IBT_Meldung FuelleBipro(string agVorgabe, BT_Produkt lebenProdukt)
        {
            var aktZu = Create(agVorgabe);
            if ((lebenProdukt == null) || (lebenProdukt.BAV == null)) { return null; }

            if (aktZu == null)
            {
                // An unrecognised key clears the product's preference, leaves the contribution
                // untouched and reports no message.
                lebenProdukt.BAV.VorgabeAgBeitrag = null;
                return null;
            }
            
            //es liegt ein AG-Beitrag-Zu vor
            var aktBAV = Create(lebenProdukt);

			// aktBAV was resolved before this write, so it still holds the previous setting that
			// the branches below compare against.
			if (aktZu.Inkl)
			{
				lebenProdukt.BAV.VorgabeAgBeitrag = Nvg.Leben.BT_ST_AgBeitrag.BeitragInklAg;
			}
			else
			{
				lebenProdukt.BAV.VorgabeAgBeitrag = Nvg.Leben.BT_ST_AgBeitrag.BeitragZzglAg;
			}

            // lebenProdukt is non-null here, so aktBAV is never null. Switching from inclusive to
            // additional adds the employer share, switching back subtracts it, and an unchanged
            // setting falls through to null.
            if ((aktBAV == null) || aktBAV.Inkl)
            {
                //Zu = Beitrag soll gerechnet werden
                if (!aktZu.Inkl) //aktuell Beitrag inkl. AG und AG-Zu angefordert
                {
                    //Gesamtbeitrag (zzgl AG-Beitrag)
                    var bBasis = lebenProdukt.GetBeitrag(Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Sum();
                    //AG-Beitrag
                    var bAG = lebenProdukt.GetBeitrag(BT_EnumBeitragErweitert.Arbeitgeberbeitrag).Sum();
                    //AG-Beitragsanteil
                    var agProz = lebenProdukt.GetAgBeitragProzent() ?? 0;

                    // von gbgsKl --> gbgsgKl
                    var bdiff = Math.Round(bBasis * agProz * 0.01m, 2, MidpointRounding.AwayFromZero);
                    // Example: bBasis 100, bAG 20 and agProz 10 give bdiff 100 × 10 × 0.01 =
                    // 10.00, so the new total is 130. bdiff is rounded to cents, with halves
                    // rounded away from zero.
                    lebenProdukt.SetBeitrag(bBasis + bAG + bdiff, Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    // Whatever message the correction produces is passed back to the caller.
                    return lebenProdukt.KorrigiereAnBeitrag();
                }
            }
            else if (aktZu.Inkl)
            {
                var bruttobeitrag = lebenProdukt.GetBeitrag(Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Sum();
                // A missing employer contribution counts as 0, which leaves the total unchanged.
                // With a total of 130 and a contribution of 30, the new total is 100.
                var bAG = lebenProdukt.GetAgBeitrag() ?? 0;
                // von gbgsKl --> gbgsgKl
                lebenProdukt.SetBeitrag(bruttobeitrag - bAG, Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                return lebenProdukt.KorrigiereAnBeitrag();
            }

            //keine Änderung gegenüber vorhandenem Beitrag!
            return null;
        }

        #endregion

    }
}
