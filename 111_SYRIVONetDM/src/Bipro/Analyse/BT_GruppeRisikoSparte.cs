namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Gefahrengebiete, zu denen die Risikosparten (BT_ST_RisikoSparte) der Analyse gruppiert werden,
    /// z. B. Glas für Haushalt- und Gebäudeglas.
    /// </summary>
    public enum BT_GruppeRisikoSparte
    {
        Hausrat,
        Wohngebaeude,
        Glas,
        Weitere,
        Haftpflicht,
        BeruflichjalveNex,
        Kraftfahrt,
        Krankenversicherung,
        RISIKO_GRUPPE_PFLEGE,
        Rechtsschutz,
        Sachversicherung,
        Sonstiges,
        Unfallversicherung,
    }
}
