namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Basisklasse der Konfigurationen der Module. Die Werte stehen als Attribute im Element des
    /// Abschnitts und werden über den Indexer (this["Name"]) mit [ConfigurationProperty] gelesen;
    /// als Unterelement eines anderen Abschnitts (oder einer Collection) ist sie ebenso verwendbar.
    /// </summary>
    public abstract class BT_BasisKonfiguration : BT_Konfiguration
    {
        private string m_name;

        /// <summary>
        /// Name der Konfiguration: der Name ihres Abschnitts in der Konfigurationsdatei, solange
        /// nichts anderes gesetzt ist. Elemente, die einen eigenen Namen tragen, überschreiben ihn.
        /// </summary>
        public virtual string Name
        {
            get { return m_name ?? SectionInformation.SectionName; }
            set { m_name = value; }
        }
    }
}
