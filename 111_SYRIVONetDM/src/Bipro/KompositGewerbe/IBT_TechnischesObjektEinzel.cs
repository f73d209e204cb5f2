namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Technical object insured individually with its own description.
    /// </summary>
    public  interface IBT_TechnischesObjektEinzel
    {
        /// <summary>
        /// Beschreibung des technischen Objekts
        /// </summary>
        BT_TechnischesObjektBeschreibung Beschreibung { get; set; }
    }
}
