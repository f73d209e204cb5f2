namespace OBRENIX.Businesslogik.DAO
{
    /// <summary>
    /// Spartenschlüssel, mit denen die Businesslogik die Tabellen der Datenbank (z.B. die
    /// Beitragssätze der Schadenfreiheitsklassen) abfragt. Die Werte sind die GDV-Spartennummern
    /// (vgl. BT_ST_Sparte: KfzHaftpflicht_051 = "051").
    /// </summary>
    public static class BusinesslogikSparten
    {
        /// <summary>
        /// Kraftfahrt-Haftpflicht, Sparte 051.
        /// </summary>
        public const int KFZSparte_Haftpflicht = 51;
    }
}
