/*
 * Provides the data-basis configuration for the Bestandsaktionen. A static holder reads the
 * element from the application configuration section whose name is kept in
 * DatenbasisKonfigurationSektionName. It reads on first access and caches the result. The element
 * type below carries the data-basis type, the access information, a description and the
 * ElaDateiNieLoeschen text. ResolveMelleNortenService uses the data-basis type and the access
 * information to create the data service. Changing the section name after the element is cached
 * has no effect until the cache is cleared by assigning null through the setter.
 */
using System;
using System.Configuration;
using System.Reflection;

using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Statische Hilfsklasse Datenbasis Konfiguration
    /// </summary>
    public static class BT_DatenbasisKonfiguration
    {
        #region Variablen

        /// <summary>
        /// Ort in der App.conf
        /// </summary>
        private static String datenbasisKonfigurationSektionName = "BestandsAktionKonfigurationLeben";

        /// <summary>
        /// Datenbasiskonfiguration
        /// </summary>
        private static BT_BestandsaktionMelleNortenbasisKonfigurationsElement datenbasisKonfiguration = null;

        #endregion Variablen

        #region Getter/Setter

        /// <summary>
        /// Name der Sektion der Datenbasiskonfiguration
        /// </summary>
        public static string DatenbasisKonfigurationSektionName
        {
            // The name is read only when the cache is empty, so a new name is used only by the
            // next load.
            get { return datenbasisKonfigurationSektionName; }
            set { datenbasisKonfigurationSektionName = value; }
        }

        /// <summary>
        /// Datenbasiskonfiguration aus Runtime-App.conf
        /// </summary>
        public static BT_BestandsaktionMelleNortenbasisKonfigurationsElement DatenbasisKonfiguration
        {
            get
            {
                // The cache check is the only trigger for loading. If loading yields null, every
                // later access tries again.
                if (datenbasisKonfiguration == null)
                {
                    InitialisiereDatenbasisKonfiguration();
                }

                return datenbasisKonfiguration;
            }
            // Callers can inject an element directly. Assigning null forces a reload from the
            // section on the next read.
            set { datenbasisKonfiguration = value; }
        }

        #endregion Getter/Setter

        #region Methoden

        /// <summary>
        /// Methode zur Holung der Datenbasiskonfiguration Konfiguration
        /// </summary>
        private static void InitialisiereDatenbasisKonfiguration()
        {
            try
            {
                // The load uses whatever section name is stored at the moment of loading.
                datenbasisKonfiguration = BT_Konfiguration.GetKonfiguration<BT_BestandsaktionMelleNortenbasisKonfigurationsElement>(datenbasisKonfigurationSektionName);
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, and the cache stays empty, so the next access
                // retries the load.
                Log4BT.Fehler(BT_LogBereich.BL_LP_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        #endregion Methoden
    }

    /// <summary>
    /// Konfigurationselementfür Datenbasis
    /// </summary>
    public class BT_BestandsaktionMelleNortenbasisKonfigurationsElement : BT_BasisKonfiguration
    {
        /// <summary>
        /// Datentyp
        /// </summary>
        [ConfigurationProperty("DatenbasisTyp", IsRequired = false, DefaultValue = BT_BestandsaktionenMelleNortenbasisTyp.Nichtgesetzt)]
        public BT_BestandsaktionenMelleNortenbasisTyp DatenbasisTyp
        {
            // When the attribute is missing the value is Nichtgesetzt, which
            // ResolveMelleNortenService rejects with NotImplementedException.
            get { return (BT_BestandsaktionenMelleNortenbasisTyp)this["DatenbasisTyp"]; }
            set { this["DatenbasisTyp"] = value; }
        }

        /// <summary>
        /// Zugriffsinformation für die Datenbasis
        /// </summary>
        [ConfigurationProperty("Zugriffsinformation", IsRequired = false, DefaultValue = "")]
        public String Zugriffsinformation
        {
            // This text is copied unchanged into the data service's Zugriffsinformation. It is
            // empty when the attribute is missing.
            get { return (string)this["Zugriffsinformation"]; }
            set { this["Zugriffsinformation"] = value; }
        }

        /// <summary>
        /// Freiweigige Infos
        /// </summary>
        [ConfigurationProperty("Beschreibung", IsRequired = false, DefaultValue = "")]
        public String Beschreibung
        {
            get { return (string)this["Beschreibung"]; }
            set { this["Beschreibung"] = value; }
        }

        /// <summary>
        /// String zu ELADatei
        /// </summary>
        [ConfigurationProperty("ElaDateiNieLoeschen", IsRequired = false, DefaultValue = "")]
        public String ElaDateiNieLoeschen
        {
            // This is plain text with an empty default. The code shown here only stores it.
            get { return (string)this["ElaDateiNieLoeschen"]; }
            set { this["ElaDateiNieLoeschen"] = value; }
        }
    }
}
