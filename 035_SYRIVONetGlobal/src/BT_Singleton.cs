namespace SYRIVO.Net.Global
{
    /// <summary>
    /// Generische Singleton Klasse. War vorher die Basis für alle Singleton-Klassen.
    /// Nutzt für getInstance NICHT die performantere Version, weil sich die statische Klasse für die Instanz NICHT im generisch Type befindet.
    /// </summary>
    /// <typeparam name="T">Der Typ der Singleton-Klasse</typeparam>
    public abstract class BT_Singleton<T> where T : new()
    {
        /// <summary>
        /// Protected Konstruktor der Singleton Klasse.
        /// </summary>
        protected BT_Singleton()
        {
        }

        private static object syncLock = new object();
        private static T m_instance;

        /// <summary>
        /// Liefert die Instanz der Singleton Klasse zurück
        /// </summary>
        public static T Instance
        {
            get
            {
                //Doppeltes Absichern für lock. Sonst MP-Probleme
                if (m_instance == null)
                {
                    lock (syncLock)
                    {
                        if (m_instance == null)
                        {
                            // Requires a public parameterless constructor on T, so T itself is
                            // never restricted to a single instance.
                            m_instance = new T();
                        }
                    }
                }
                return m_instance;
            }
        }
    }
}
