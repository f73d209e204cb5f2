namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Individuelle Erweiterung.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Konzept V3.0
    /// </para>
    /// </remarks>
    public interface IBT_BerufsgruppeErweiterung
    {

        /// <summary>
        /// How the occupational group was determined.
        /// </summary>
        BT_ST_ErmittlungsartBerufsgruppe? Ermittlung { get; set; }

    }

}
