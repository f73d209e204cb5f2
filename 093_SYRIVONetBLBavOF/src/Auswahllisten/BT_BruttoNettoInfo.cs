/*
 * Offers gross or net as the basis of the needs analysis and stores the choice in the
 * Bedarfsanalyse field of a BT_Beratung. FuelleBipro looks the selected text up among the presets.
 * LeseBipro returns the enum name of the stored value, which matches the preset texts, so a value
 * that was read can be written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_BruttoNettoInfo : BT_InfoBasis
    {
        #region public properties

        BT_ST_BruttoNetto BruttoNetto { get; set; }

        #endregion // public properties

        private BT_BruttoNettoInfo(BT_ST_BruttoNetto bruttoNetto, String _text)
            : base(_text)
        {
            BruttoNetto = bruttoNetto;
        }

        #region static properties

        internal static BT_BruttoNettoInfo Brutto
        {
            get { return new BT_BruttoNettoInfo(BT_ST_BruttoNetto.Brutto, "Brutto"); }
        }

        static BT_BruttoNettoInfo Netto
        {
            get { return new BT_BruttoNettoInfo(BT_ST_BruttoNetto.Netto, "Netto"); }
        }
        static IEnumerable<BT_BruttoNettoInfo> Alle()
        {
            yield return Brutto;
            yield return Netto;

        }
        BT_AuswahlEintrag<String> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<String>(Text, Text); }
        }
        #endregion // static properties

        #region static logic

        /// <summary>
        /// Matches on the display text, because the selection entries carry Text as their value.
        /// </summary>
        static BT_ST_BruttoNetto Create(String text)
        {
            return Alle().FirstOrDefault(x => x.Text == text).BruttoNetto;
        }

        #endregion // static logic

        #region static access

        internal static List<BT_AuswahlEintrag<String>> GetAuswahlliste()
        {
            return new List<BT_AuswahlEintrag<String>>
                {
                    Brutto.Auswahleintrag,
                    Netto.Auswahleintrag
                };
        }


        #endregion // static access

        #region static BIPRO

        internal static void FuelleBipro(String auswahl, BT_Beratung beratung)
        {
            // A null or empty selection leaves Bedarfsanalyse unchanged instead of clearing it.
            if (String.IsNullOrEmpty(auswahl))
                return;
            BT_ST_BruttoNetto bruttoNetto = Create(auswahl);
            if (beratung != null)
                beratung.Bedarfsanalyse = bruttoNetto;
        }

        internal static String LeseBipro(BT_Beratung beratung)
        {
            // Returns the enum member name, for example Netto, which is also the preset text that
            // Create looks up.
            if (beratung != null)
                return beratung.Bedarfsanalyse.ToString();
            return null;
        }
        #endregion // static BIPRO
    }
}
