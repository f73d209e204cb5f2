namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Nummern der Bausteine im Report (VariantenNrInReport) für die Seiten der Auslagerung:
    /// TALDAZA-Angebotsvergleich, Auslagerungsinformationen und RALDATOR-Hinweise.
    /// Jede Nummer kommt nur einmal vor, damit der Report jeden Baustein eindeutig zuordnet.
    /// </summary>
    public enum Report_Variante
    {
        Logo,
        Auslagerung_Variantenvergleich_Titel,
        Auslagerung_Variantenvergleich_1,
        Auslagerung_Variantenvergleich_2,
        Auslagerung_Variantenvergleich_3,
        Auslagerung_Variantenvergleich_5,
        Auslagerung_Angebotsvergleich_Titel,
        Auslagerung_Information_Start,
        Auslagerung_Information_1,
        Auslagerung_Information_2,
        Auslagerung_Information_Steuer_Deckung,
        Auslagerung_Information_Steuer_Auslagerung,
        Auslagerung_Nuernberger_Hinweis,
        Auslagerung_Nuernberger_Hinweis_1,
        Auslagerung_Nuernberger_Hinweis_2,
        Auslagerung_Nuernberger_Hinweis_3,
        Auslagerung_Nuernberger_Hinweis_4,
        Auslagerung_Nuernberger_Hinweis_5,
        Auslagerung_Nuernberger_Hinweis_6,
        Auslagerung_Nuernberger_Hinweis_7,
        Auslagerung_Nuernberger_Hinweis_8,
        Auslagerung_Nuernberger_Hinweis_9,
        Auslagerung_Nuernberger_Hinweis_10,
        Auslagerung_Nuernberger_Hinweis_11,
        Auslagerung_Nuernberger_Hinweis_12,
        Auslagerung_Nuernberger_Hinweis_Tarzeitraum_1,
        Auslagerung_Nuernberger_Hinweis_Tarzeitraum_2,
        Rueckstellung_Nuernberger_Hinweis_1,
    }
}
