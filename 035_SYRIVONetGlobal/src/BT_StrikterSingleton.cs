namespace SYRIVO.Net.Global
{
    /// <summary>
    /// Diese Klasse implementiert das Singelton-Pattern. 
    /// </summary>
    /// <typeparam name="Typ">
    /// Die zu instanzierende Klasse
    /// </typeparam>
    public class BT_StrikterSingleton<Typ> : BT_Singleton<Typ> where Typ : new()
    {
        /// <summary>
        /// The private constructor means this class can never be derived from or instantiated; only
        /// its inherited static Instance is usable.
        /// </summary>
        private BT_StrikterSingleton()
        {
        }
    }
}
