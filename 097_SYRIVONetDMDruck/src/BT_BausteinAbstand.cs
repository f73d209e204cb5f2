namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Der Abstand des Bausteines
    /// </summary>
    public enum BT_BausteinAbstand
    {
        /// <summary>
        /// The values are numbered from 0 in this order, so adding or reordering members changes
        /// the stored numbers.
        /// </summary>
        Schmal = 0,
        Halb,
        Standard,
        Doppelt,
        Unten,
        KeinAbstand,
        Viertel,
        ZwanzigStellen,
        ZehnStellen,
        AufNullStellen,
        Abstand_Durchgezogen_2,
        Abstand_Durchgezogen_5,
        Klein,
        Mittel,
        GrößerAlsMittel10pt,
        ExtraLarge,
        Oben,
        Gross,
        VollerAbstand,
        EineZeile,
        ZweiZeilen,
        DreiZeilen,
        FuenfZeilen,
        Zeilen1_5,
        Ueberschrift,
        Zwischenueberschrift,
        Absatz,
        Abschnitt,
        Lang,
        Laenger,
        NachGross,
        BASIS5,
        BASIS9,
        BzGruppenObjekt,
        durchsuchdeckend,
        durchsuchdeckend_mit_Zweispalter_ohne_Umbruch,
        SpaltenbreiteGross
    }
}
