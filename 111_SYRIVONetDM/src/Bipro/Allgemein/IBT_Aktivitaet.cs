namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Identifies an activity by its ID.
    /// </summary>
    public interface IBT_Aktivitaet
    {
        /// <summary>
        /// eindeutige Identifikationsnummer aus Vorproduktionsart
        /// </summary>
        string AktivitaetID
        {
            get;
            set;
        }
    }
}
