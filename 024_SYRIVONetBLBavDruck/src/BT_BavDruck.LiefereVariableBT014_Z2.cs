/*
 * Returns the legal-basis phrase printed in 14.1.1, chosen from AuslagerungTaldaza and
 * AuslagerungRaldator of the product's Auslagerung. It returns an empty string when BAV, Zusage or
 * Auslagerung is missing.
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
        /// variable Text in 14<tt>.1.1</tt>
        /// </summary>
        /// <param name="_bav">zuständige Sparte</param>
        /// <returns>pdfTeil90<tt>.1.1</tt></returns>
        public string LiefereVariableBT014_Z2(BT_Produkt _bav)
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
            if (_bav.BAV.Zusage.Auslagerung == null)
            {
                return "";
            }

            // The combined pension-fund and support-fund text needs a TALDAZA form other than
            // beitragsorientierteLeistungszusage and an AuslagerungRaldator that is exactly true.
            // A null AuslagerungTaldaza also counts as "other", so when Raldator is anything but
            // true, such a product falls through to the pension-fund-only text next.
            if (_bav.BAV.Zusage.Auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.beitragsorientierteLeistungszusage &&
                _bav.BAV.Zusage.Auslagerung.AuslagerungRaldator == true)
            {
                return "Pensionsfondszusage und eine Unterstützungskassenzusage auf der Grundlage der Bestimmungen der §§ 3 Nr. 66, 4e und 4d EStG";
            }
            if (_bav.BAV.Zusage.Auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.beitragsorientierteLeistungszusage)
            {
                return "Pensionsfondszusage auf der Grundlage der Bestimmungen der §§ 3 Nr. 66, 4e EStG";
            }
            else
            {
                // Any value equal to beitragsorientierteLeistungszusage yields the support-fund
                // text, regardless of AuslagerungRaldator.
                return "Unterstützungskassenzusage auf der Grundlage der Bestimmungen der § 4d EStG";
            }
        }
    }
}
