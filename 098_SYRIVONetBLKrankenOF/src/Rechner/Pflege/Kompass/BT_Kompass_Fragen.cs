namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kompass
{
    /// <summary>
    /// Schlüssel der Erfassungsfelder (Fragen) des Pflege-Kompasses; Wert = Name.
    /// </summary>
    public static class BT_Kompass_Fragen
    {
        public const string BedarfBundesland = "BedarfBundesland";
        public const string KompassVariante1Anbieten = "KompassVariante1Anbieten";
        public const string KompassVariante2Anbieten = "KompassVariante2Anbieten";
        public const string KompassVariante3Anbieten = "KompassVariante3Anbieten";
        public const string TarifNPVJN = "TarifNPVJN";
        public const string TarifPTFPTSJN = "TarifPTFPTSJN";
        public const string BedarfsgerechteVorbelegung = "BedarfsgerechteVorbelegung";
        public const string VorgabeTagegeldhoehe = "VorgabeTagegeldhoehe";
        public const string FesteinstellungPTF1 = "FesteinstellungPTF1";
        public const string FesteinstellungPTF2 = "FesteinstellungPTF2";
        public const string FesteinstellungPTF3 = "FesteinstellungPTF3";
        public const string FesteinstellungPTS = "FesteinstellungPTS";
        public const string RisikozuschlaegeJN = "RisikozuschlaegeJN";
    }

    /// <summary>
    /// Schlüssel der Gruppen des Voreinstellungsreiters (je Kompass-Variante eine Gruppe); Wert = Name.
    /// </summary>
    public static class BT_KrankenEfisVoreinstellungen
    {
        public const string GruppeVoreinstellungen = "GruppeVoreinstellungen";
        public const string GruppeVersicherungsschutz = "GruppeVersicherungsschutz";
        public const string GruppeVariante1 = "GruppeVariante1";
        public const string GruppeVariante2 = "GruppeVariante2";
        public const string GruppeVariante3 = "GruppeVariante3";
    }
}
