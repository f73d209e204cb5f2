namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Summe der entgeltgewandelten Beiträge.
    /// </summary>
    public interface IBT_ADG
    {

        /// <summary>
        /// Kept as a string, so the value is not parsed or checked here.
        /// </summary>
        string ADG { get; set; }

    }

}
