namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Angabe ob der Baustein auch als Fuss ausgegeben werden soll
    /// </summary>
    public enum BT_BausteinFussAusgeben
    {
        /// <summary>
        /// The numbers follow the order here, so new members belong at the end. The constructors
        /// with arguments use KeineAusgabe as their default.
        /// </summary>
        NurErsteSeite = 0,
        AbZweiterSeite,
        AlleSeiten,
        KeineAusgabe,
        NichtLetzteSeite,
        NachBausteinWechsel,
        MehrfachAufSeite,
        FormularKNr2Nr2,
        Immer,
        NichtAusgebenSeiteXvonY,
        NurAusdruck_4,
        NurVonKette,
        Pflicht,
        TireFuss,
        gruppenFussElement,
        ErsteVariante,
    }
}
