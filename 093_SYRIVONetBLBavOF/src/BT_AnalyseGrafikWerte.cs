/*
 * Holds decimal values for an analysis chart, where the employee net contribution and its Vwl
 * conversion are set only together through Set.
 */
namespace SYRIVO.Net.BL.BavOF
{
  internal class BT_AnalyseGrafikWerte
  {
    internal decimal BavBruttoBeitrag { get; set; }
    internal decimal BavAgBeitragOhneVwl { get; set; }
    internal decimal BavAnNettoBeitrag { get; private set; }
    internal decimal VwlAnUmwandlung { get; private set; }
    internal decimal VwlAgUmwandlung { get; set; }
    internal decimal Avwl { get; set; }

    /// <summary>
    /// Copies Euro and Vwl from the passed result; this is the only place their private setters are
    /// written.
    /// </summary>
    internal void Set(BavBasis.BT_BavAnalyseHelper.BT_BavAnNettoBeitrag bavAnNettoBeitrag)
    {
      BavAnNettoBeitrag = bavAnNettoBeitrag.Euro;
      VwlAnUmwandlung = bavAnNettoBeitrag.Vwl;
    }

    internal decimal SteuerSpar { get; set; }
    internal decimal SvSpar { get; set; }
  }
}
