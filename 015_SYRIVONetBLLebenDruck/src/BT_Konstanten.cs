namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Namen der Druckvariablen, die der Lebensdruck mehrfach verwendet (wie im Formular benannt).
    /// </summary>
    internal static class BT_Konstanten
    {
        public const string Bt000Z57 = "BT000_Z57";
        public const string Bt000Z58 = "BT000_Z58";
        public const string Bt000Z59 = "BT000_Z59";
        public const string Bt000Z62 = "BT000_Z62";
        public const string Bt000Z64 = "BT000_Z64";
        public const string Bt000Z65 = "BT000_Z65";
        public const string Bt000Z66 = "BT000_Z66";
        public const string Wertsic = "Wertsic";
    }
}
