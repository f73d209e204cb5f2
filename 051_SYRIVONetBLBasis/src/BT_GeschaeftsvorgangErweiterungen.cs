using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Erweiterungsmethoden für Geschäftsvorgänge.
    /// </summary>
    public static class BT_GeschaeftsvorgangErweiterungen
    {
        /// <summary>
        /// Sichert die Daten des Geschäftsvorgangs in ein Byte-Array, im selben Format wie beim
        /// Speichern eines Angebots (siehe BT_Basis.ToByteArray).
        /// </summary>
        public static byte[] ToByteArray(this BT_Geschaeftsvorgang daten)
        {
            return BT_Basis.ToByteArray(daten);
        }
    }
}
