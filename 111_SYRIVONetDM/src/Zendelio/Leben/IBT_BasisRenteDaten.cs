namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Höhe der Basisrente.
    /// </summary>
    public interface IBT_BasisRenteDaten
    {

        /// <summary>
        /// Selects tax-funded or individually specified premium.
        /// </summary>
        BT_ST_Steuerfinanziert? Beitragsart { get; set; }

    }

}
