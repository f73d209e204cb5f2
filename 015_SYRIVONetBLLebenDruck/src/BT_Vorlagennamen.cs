namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Namen der Bausteinvorlagen der Kapitel D7 bis D10 des Lebensdrucks (Muster "0_D7.1.1a" wie die übrigen D-Bausteine).
    /// </summary>
    internal static class BT_Vorlagennamen
    {
        public const string D7_1_1a = "0_D7.1.1a";
        public const string D7_1_1b = "0_D7.1.1b";
        public const string D7_1_1c = "0_D7.1.1c";
        public const string D7_1_1d = "0_D7.1.1d";
        public const string D7_1_1e = "0_D7.1.1e";
        public const string D7_1_1f = "0_D7.1.1f";
        public const string D7_1_1g = "0_D7.1.1g";
        public const string D7_1_1h = "0_D7.1.1h";
        public const string D7_1_3a = "0_D7.1.3a";
        public const string D7_1_3b = "0_D7.1.3b";
        public const string D7_1_3c = "0_D7.1.3c";
        public const string D7_1_3d = "0_D7.1.3d";
        public const string D7_1_3e = "0_D7.1.3e";
        public const string D8_1 = "0_D8.1";
        public const string D8_3 = "0_D8.3";
        public const string D8_4 = "0_D8.4";
        public const string D9_1 = "0_D9.1";
        public const string D9_3 = "0_D9.3";
        public const string B000D10_1 = "0_D10.1";
    }

    /// <summary>
    /// Variantennummern dieser Bausteine im Report (Kapitel, Abschnitt, Unterabschnitt: 7101 = D7.1.1a).
    /// </summary>
    internal enum BT_EnumBausteinvarianten
    {
        D7_1_1A = 7101,
        D7_1_1B = 7102,
        D7_1_1C = 7103,
        D7_1_1D = 7104,
        D7_1_1E = 7105,
        D7_1_1F = 7106,
        D7_1_1G = 7107,
        D7_1_1H = 7108,
        D7_1_3A = 7131,
        D7_1_3B = 7132,
        D7_1_3C = 7133,
        D7_1_3D = 7134,
        D7_1_3E = 7135,
        D8_1 = 7201,
        D8_3 = 7203,
        D8_4 = 7204,
        D9_1 = 7301,
        D9_3 = 7303,
        D10_1 = 7401
    }
}
