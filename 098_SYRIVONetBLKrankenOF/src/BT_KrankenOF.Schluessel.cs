using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF
    {
        /// <summary>
        /// Schlüssel der Erfassungsfelder, deren Änderung die Rechner verfolgen (Schluessel = Name).
        /// </summary>
        public enum BT_Efi
        {
            ExpanderModulUeberschrift,
            Geburtsdatum,
            GebDatPartner,
            GeburtsdatumKind0,
            GeburtsdatumKind1
        }
    }

    /// <summary>
    /// Module der Ablaufsteuerung der Krankenrechner; jeder Wert ist der des zugehörigen
    /// <see cref="Modul"/>, so dass sich ein Rechner über beide Namen finden lässt.
    /// </summary>
    public enum BT_ST_ModulUndAblaufsteuerung
    {
        Modul_KV_Vollzusatz = Modul.KV_VollZusatz,
        Modul_KV_Vollversicherung = Modul.KV_Vollversicherung,
        Modul_KV_Zusatzversicherung = Modul.KV_Zusatzversicherung,
        Modul_KV_Kompakt = Modul.KV_ZusatzKompakt,
        Modul_KV_Auslandsreise = Modul.KV_Auslandsreise,
        Modul_KV_PflegeKompass = Modul.KV_PflegeKompass,
        Modul_KV_Pflegerechner = Modul.KV_Pflege,
        Modul_KV_Aktionen = Modul.KV_Aktion,
        Modul_KV_Beihilfe = Modul.KV_Beihilfe
    }

    /// <summary>
    /// Namen der Seiten (Reiter) der Oberfläche, wie sie als EfiName und Tab-Schlüssel verwendet werden.
    /// </summary>
    public static class BT_UIKonstanten
    {
        public const string SEITE_Kompakt = "Kompakt";
        public const string SEITE_Rechner = "Rechner";
        public const string SEITE_Angebot = "Angebot";
        public const string SEITE_Antrag = "Antrag";
        public const string SEITE_Abschluss = "Abschluss";
    }

    /// <summary>
    /// Gruppen des Reiters Voreinstellungen (Allgemein) der Krankenrechner.
    /// </summary>
    public enum TabGruppenVoreinstellungKrankenAllgemein
    {
        Allgemein,
        Gesundheit
    }

    /// <summary>
    /// Gruppen des Antragsreiters der Krankenrechner.
    /// </summary>
    public enum TabGruppenAntragKranken
    {
        Ausgabe
    }
}
