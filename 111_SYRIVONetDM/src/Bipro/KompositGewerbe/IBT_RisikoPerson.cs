namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Risk person described by physical traits, namely height and weight.
    /// </summary>
    public  interface IBT_RisikoPerson
    {
        /// <summary>
        /// Angabe der Koerpermerkmale
        /// </summary>
        BT_Koerper Koerper { get; set; }
    }
}
