using System.Configuration;

namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Versionsnummern der Anwendung und ihrer Module (Abschnitt "BT_Version").
    /// Fehlende Angaben liefern einen leeren Text.
    /// </summary>
    [BT_ConfigurationProperty(DefaultName = "BT_Version")]
    public class BT_VersionKonfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// Anwendungsziel (Online/Offline); ohne Angabe Online.
        /// </summary>
        [ConfigurationProperty("BT_AnwendungsTyp", IsRequired = false, DefaultValue = AnwendungsTyp.Online)]
        public AnwendungsTyp BT_AnwendungsTyp
        {
            get { return (AnwendungsTyp)this["BT_AnwendungsTyp"]; }
            set { this["BT_AnwendungsTyp"] = value; }
        }

        [ConfigurationProperty("BT_Hauptversion", IsRequired = false, DefaultValue = "")]
        public string BT_Hauptversion
        {
            get { return (string)this["BT_Hauptversion"]; }
            set { this["BT_Hauptversion"] = value; }
        }

        [ConfigurationProperty("BT_Plus_Version", IsRequired = false, DefaultValue = "")]
        public string BT_Plus_Version
        {
            get { return (string)this["BT_Plus_Version"]; }
            set { this["BT_Plus_Version"] = value; }
        }

        [ConfigurationProperty("BT_Plus_SP_Version", IsRequired = false, DefaultValue = "")]
        public string BT_Plus_SP_Version
        {
            get { return (string)this["BT_Plus_SP_Version"]; }
            set { this["BT_Plus_SP_Version"] = value; }
        }

        [ConfigurationProperty("BT_Analyse_Version", IsRequired = false, DefaultValue = "")]
        public string BT_Analyse_Version
        {
            get { return (string)this["BT_Analyse_Version"]; }
            set { this["BT_Analyse_Version"] = value; }
        }

        [ConfigurationProperty("BT_BAV_Version", IsRequired = false, DefaultValue = "")]
        public string BT_BAV_Version
        {
            get { return (string)this["BT_BAV_Version"]; }
            set { this["BT_BAV_Version"] = value; }
        }

        [ConfigurationProperty("BT_KV_Aktion_Version", IsRequired = false, DefaultValue = "")]
        public string BT_KV_Aktion_Version
        {
            get { return (string)this["BT_KV_Aktion_Version"]; }
            set { this["BT_KV_Aktion_Version"] = value; }
        }

        [ConfigurationProperty("BT_KV_Auslandsreise_Version", IsRequired = false, DefaultValue = "")]
        public string BT_KV_Auslandsreise_Version
        {
            get { return (string)this["BT_KV_Auslandsreise_Version"]; }
            set { this["BT_KV_Auslandsreise_Version"] = value; }
        }

        [ConfigurationProperty("BT_KV_Beihilfe_Version", IsRequired = false, DefaultValue = "")]
        public string BT_KV_Beihilfe_Version
        {
            get { return (string)this["BT_KV_Beihilfe_Version"]; }
            set { this["BT_KV_Beihilfe_Version"] = value; }
        }

        [ConfigurationProperty("BT_KV_Brillenversicherung_Version", IsRequired = false, DefaultValue = "")]
        public string BT_KV_Brillenversicherung_Version
        {
            get { return (string)this["BT_KV_Brillenversicherung_Version"]; }
            set { this["BT_KV_Brillenversicherung_Version"] = value; }
        }

        [ConfigurationProperty("BT_KV_Pflege_Version", IsRequired = false, DefaultValue = "")]
        public string BT_KV_Pflege_Version
        {
            get { return (string)this["BT_KV_Pflege_Version"]; }
            set { this["BT_KV_Pflege_Version"] = value; }
        }

        [ConfigurationProperty("BT_KV_VollZusatz_Version", IsRequired = false, DefaultValue = "")]
        public string BT_KV_VollZusatz_Version
        {
            get { return (string)this["BT_KV_VollZusatz_Version"]; }
            set { this["BT_KV_VollZusatz_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_AbgeltungssteuerRechner_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_AbgeltungssteuerRechner_Version
        {
            get { return (string)this["BT_LV_AbgeltungssteuerRechner_Version"]; }
            set { this["BT_LV_AbgeltungssteuerRechner_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Aktion_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Aktion_Version
        {
            get { return (string)this["BT_LV_Aktion_Version"]; }
            set { this["BT_LV_Aktion_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_BasisRente_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_BasisRente_Version
        {
            get { return (string)this["BT_LV_BasisRente_Version"]; }
            set { this["BT_LV_BasisRente_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_BeamtenDarlehen_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_BeamtenDarlehen_Version
        {
            get { return (string)this["BT_LV_BeamtenDarlehen_Version"]; }
            set { this["BT_LV_BeamtenDarlehen_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Berufsunfähigkeit_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Berufsunfähigkeit_Version
        {
            get { return (string)this["BT_LV_Berufsunfähigkeit_Version"]; }
            set { this["BT_LV_Berufsunfähigkeit_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Bestattungsvorsorge_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Bestattungsvorsorge_Version
        {
            get { return (string)this["BT_LV_Bestattungsvorsorge_Version"]; }
            set { this["BT_LV_Bestattungsvorsorge_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_BieneMaja_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_BieneMaja_Version
        {
            get { return (string)this["BT_LV_BieneMaja_Version"]; }
            set { this["BT_LV_BieneMaja_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_DreadDisease_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_DreadDisease_Version
        {
            get { return (string)this["BT_LV_DreadDisease_Version"]; }
            set { this["BT_LV_DreadDisease_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Grundfähigkeit_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Grundfähigkeit_Version
        {
            get { return (string)this["BT_LV_Grundfähigkeit_Version"]; }
            set { this["BT_LV_Grundfähigkeit_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Kapitalisierung_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Kapitalisierung_Version
        {
            get { return (string)this["BT_LV_Kapitalisierung_Version"]; }
            set { this["BT_LV_Kapitalisierung_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Kapitaltarife_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Kapitaltarife_Version
        {
            get { return (string)this["BT_LV_Kapitaltarife_Version"]; }
            set { this["BT_LV_Kapitaltarife_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_KompassArbeitskraft_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_KompassArbeitskraft_Version
        {
            get { return (string)this["BT_LV_KompassArbeitskraft_Version"]; }
            set { this["BT_LV_KompassArbeitskraft_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_PflegeRente_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_PflegeRente_Version
        {
            get { return (string)this["BT_LV_PflegeRente_Version"]; }
            set { this["BT_LV_PflegeRente_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_PrivatRente_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_PrivatRente_Version
        {
            get { return (string)this["BT_LV_PrivatRente_Version"]; }
            set { this["BT_LV_PrivatRente_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Produktsuche_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Produktsuche_Version
        {
            get { return (string)this["BT_LV_Produktsuche_Version"]; }
            set { this["BT_LV_Produktsuche_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Rentenkompass_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Rentenkompass_Version
        {
            get { return (string)this["BT_LV_Rentenkompass_Version"]; }
            set { this["BT_LV_Rentenkompass_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Risikotarife_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Risikotarife_Version
        {
            get { return (string)this["BT_LV_Risikotarife_Version"]; }
            set { this["BT_LV_Risikotarife_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Risikovoranfrage_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Risikovoranfrage_Version
        {
            get { return (string)this["BT_LV_Risikovoranfrage_Version"]; }
            set { this["BT_LV_Risikovoranfrage_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Serienangebot_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Serienangebot_Version
        {
            get { return (string)this["BT_LV_Serienangebot_Version"]; }
            set { this["BT_LV_Serienangebot_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_VorsorgeInfo_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_VorsorgeInfo_Version
        {
            get { return (string)this["BT_LV_VorsorgeInfo_Version"]; }
            set { this["BT_LV_VorsorgeInfo_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_Webservice_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_Webservice_Version
        {
            get { return (string)this["BT_LV_Webservice_Version"]; }
            set { this["BT_LV_Webservice_Version"] = value; }
        }

        [ConfigurationProperty("BT_LV_ZulagenRente_Version", IsRequired = false, DefaultValue = "")]
        public string BT_LV_ZulagenRente_Version
        {
            get { return (string)this["BT_LV_ZulagenRente_Version"]; }
            set { this["BT_LV_ZulagenRente_Version"] = value; }
        }

        [ConfigurationProperty("BT_MatheFunktionen_Version", IsRequired = false, DefaultValue = "")]
        public string BT_MatheFunktionen_Version
        {
            get { return (string)this["BT_MatheFunktionen_Version"]; }
            set { this["BT_MatheFunktionen_Version"] = value; }
        }
    }
}
