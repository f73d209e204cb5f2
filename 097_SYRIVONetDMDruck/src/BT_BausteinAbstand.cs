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
        ExtraLarge
    }
}
