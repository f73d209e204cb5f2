namespace SYRIVO.Net.BL.KrankenBasis
{
    public partial class BT_KrankenBasis
    {
        // Präfixe der Schlüssel in den technischen Daten, unter denen je Person (Präfix + " " +
        // PartnerID) mit dem Wert "true" festgehalten wird, dass die Entscheidung getroffen ist.
        public const string PrefixPkvEntscheidungHatPkvAufNeinGesetzt = "PkvEntscheidungHatPkvAufNeinGesetzt";
        public const string PrefixPpvEntscheidungHatPpvAufNeinGesetzt = "PpvEntscheidungHatPpvAufNeinGesetzt";
        public const string PrefixFreieHeifuersorgeHatFH = "FreieHeifuersorgeHatFH";
        public const string PrefixKVEntscheidungAbgelehnt = "KVEntscheidungAbgelehnt";

        /// <summary>
        /// PartnerID des Versicherungsnehmers; null, wenn keiner erfasst ist. Setzen macht den
        /// Partner mit dieser ID zum Versicherungsnehmer (die Rolle wird angelegt, wenn sie fehlt).
        /// </summary>
        public string VN_ID
        {
            get { return TAA?.Versicherungsnehmer?.PartnerID; }
            set
            {
                if (TAA.Versicherungsnehmer == null)
                {
                    TAA.Versicherungsnehmer = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Versicherungsnehmer();
                }
                TAA.Versicherungsnehmer.PartnerID = value;
            }
        }
    }
}
