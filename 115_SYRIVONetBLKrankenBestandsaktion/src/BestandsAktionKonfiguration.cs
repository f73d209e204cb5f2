/*
 * Exposes the settings of the BestandsAktionKonfiguration section as typed properties. Each
 * property reads and writes the base class's indexer under its attribute name. All of them are
 * optional, so a section that leaves one out yields the declared default instead of failing.
 */
using System.Configuration;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    public class BestandsAktionKonfiguration : Global.Konfiguration.BT_BasisKonfiguration
    {
        #region AnzahlThreads

        /// <summary>
        /// Read again at the start of every parallel run and used as
        /// ParallelOptions.MaxDegreeOfParallelism. It falls back to 2 when the attribute is absent.
        /// ParallelOptions rejects 0 and values below -1, while -1 removes the limit.
        /// </summary>
        [ConfigurationProperty("ThreadAnzahl", IsRequired = false, DefaultValue = 2)]
        public int ThreadAnzahl
        {
            get { return (int)this["ThreadAnzahl"]; }
            set { this["ThreadAnzahl"] = value; }
        }

        #endregion AnzahlThreads

        #region SessionAnzahlMaximum

        [ConfigurationProperty("SessionAnzahlMaximum", IsRequired = false, DefaultValue = 2)]
        public int SessionAnzahlMaximum
        {
            get { return (int)this["SessionAnzahlMaximum"]; }
            set { this["SessionAnzahlMaximum"] = value; }
        }

        #endregion SessionAnzahlMaximum

        #region Zugriffsinformation

        [ConfigurationProperty("Zugriffsinformation", IsRequired = false, DefaultValue = "")]
        public string Zugriffsinformation
        {
            get { return (string)this["Zugriffsinformation"]; }
            set { this["Zugriffsinformation"] = value; }
        }

        #endregion Zugriffsinformation

        #region Beschreibung

        [ConfigurationProperty("Beschreibung", IsRequired = false, DefaultValue = "")]
        public string Beschreibung
        {
            get { return (string)this["Beschreibung"]; }
            set { this["Beschreibung"] = value; }
        }

        #endregion Beschreibung

        #region ElaDateiNieLoeschen

        [ConfigurationProperty("ElaDateiNieLoeschen", IsRequired = false, DefaultValue = "false")]
        public bool ElaDateiNieLoeschen
        {
            get { return (bool)this["ElaDateiNieLoeschen"]; }
            set { this["ElaDateiNieLoeschen"] = value; }
        }

        #endregion
    }
}
