using SYRIVO.Net.DM.Bipro.Tarifierung;


namespace SYRIVO.Net.DM.Zendelio.Leben
{

    /// <summary>
    /// Der Ansparbaustein eines Wertkonto bietet die Möglichkeit Arbeitsleistung anzusparen und bei Bedarf in Arbeitszeit umzuwandeln (Zeitkonto) oder zum
    /// Vorziehen der Inanspruchnahme von Eintrittsaltersleistungen zu nutzen (Rentenkomponente).
    /// </summary>
    public interface IBT_Ansparbaustein
    {

        /// <summary>
        /// Premium paid into the savings component.
        /// </summary>
        BT_Beitrag Beitrag { get; set; }

    }

}
