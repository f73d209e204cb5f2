namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Bezeichnungen der Bestandsgruppen (Hauptgruppen DI bis DIII, Untergruppen LV111 bis LV135)
    /// für die Bestandsgruppentabelle.
    /// </summary>
    public static class Bestandsgruppe
    {
        public const string DI = "DI";
        public const string DII = "DII";
        public const string DIII = "DIII";
        public const string LV111 = "LV111";
        public const string LV112 = "LV112";
        public const string LV113 = "LV113";
        public const string LV114 = "LV114";
        public const string LV115 = "LV115";
        public const string LV116 = "LV116";
        public const string LV117 = "LV117";
        public const string LV121 = "LV121";
        public const string LV125 = "LV125";
        public const string LV126 = "LV126";
        public const string LV131 = "LV131";
        public const string LV132 = "LV132";
        public const string LV134 = "LV134";
        public const string LV135 = "LV135";
        public const string wieHV = "wie Hauptversicherung";
    }
}
