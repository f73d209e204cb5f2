/*
 * Returns the reduction-on-leaving word printed in 14.26.2, taken from the promise's
 * KuerzungBeiAusscheiden. It returns an empty string when BAV or Zusage is missing.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Zendelio.Leben;

    /// <summary>
    /// Beinhaltet Bausteine in 14. Erläuterungen
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// variable Text in 14<tt>.26.2</tt>
        /// </summary>
        /// <param name="_bav">zuständige Sparte</param>
        /// <returns>pdfTeil90<tt>.26.2</tt></returns>
        public string LiefereVariableBT014_Z3(BT_Produkt _bav)
        {
            // Abfrage
            if (_bav.BAV == null)
            {
                return "";
            }
            if (_bav.BAV.Zusage == null)
            {
                return "";
            }

            if (_bav.BAV.Zusage.KuerzungBeiAusscheiden == BT_ST_Zusagekuerzung.Dienstzeitabhaengig)
            {
                return "dienstzeitabhängig";
            }
            if (_bav.BAV.Zusage.KuerzungBeiAusscheiden == BT_ST_Zusagekuerzung.zusagezeitabhaengig)
            {
                return "zusagezeitabhängig";
            }
            // Any KuerzungBeiAusscheiden value other than Dienstzeitabhaengig or
            // zusagezeitabhaengig yields an empty string rather than a default word.
            return "";
        }
    }
}
