/*
 * Returns the past-service calculation method word printed in 14.26.3. The method comes from
 * GetBerechnungsmethode for the product and its main insured person from PartnerListe; any other
 * method gives an empty string.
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
        /// variable Text in 14<tt>.26.3</tt>
        /// </summary>
        /// <param name="_bav">zuständige Sparte</param>
        /// <returns>pdfTeil90<tt>.26.3</tt></returns>
        public string LiefereVariableBT014_Z4(BT_Produkt _bav)
        {
            // _bav must be non-null because no guard precedes this call. Each comparison repeats
            // GetBerechnungsmethode with the same arguments, and the first matching method wins.
            if (this.GetBerechnungsmethode(_bav, _bav.GetVersichertePersonHV(PartnerListe)) == BT_ST_BerechnungsmethodePastService.Individuell)
            {
                return "individuell";
            }
            if (this.GetBerechnungsmethode(_bav, _bav.GetVersichertePersonHV(PartnerListe)) == BT_ST_BerechnungsmethodePastService.Taggenau)
            {
                return "taggenau";
            }
            if (this.GetBerechnungsmethode(_bav, _bav.GetVersichertePersonHV(PartnerListe)) == BT_ST_BerechnungsmethodePastService.Monatsgenau)
            {
                return "monatsgenau";
            }
            return "";
        }
    }
}
