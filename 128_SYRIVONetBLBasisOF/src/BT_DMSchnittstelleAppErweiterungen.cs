using System;
using SYRIVO.Net.DM.Schnittstelle;

// Erweiterungsmethoden für App-Schnittstelle
namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Stellt unterschiedliche Rückgabewerte für die Erweiterung der App-Schnittstelle [BT_ErfassungsfeldInfoApp] bereit
    /// </summary>
    public static class BT_DMSchnittstelleAppErweiterungen
    {
        /// <summary>
        /// Stellt eine Konvertierungsmethode des Ergebnisses als Decimal bereit
        /// </summary>
        public static decimal? WertDecimal(this BT_ErfassungsfeldInfoApp _efi)
        {
            // Null for a missing field, a blank entry or unparsable text; parsing uses the current
            // culture, so the decimal separator depends on it.
            if (_efi == null || string.IsNullOrWhiteSpace(_efi.Wert)) { return null; }
            decimal d;
            if (decimal.TryParse(_efi.Wert, out d)) { return d; }
            return null;
        }

        /// <summary>
        /// Stellt eine Konvertierungsmethode des Ergebnisses als Zahl bereit
        /// </summary>
        public static int? WertZahl(this BT_ErfassungsfeldInfoApp _efi)
        {
            // Values with decimals or outside the int range give null rather than being rounded or
            // clipped.
            if (_efi == null || string.IsNullOrWhiteSpace(_efi.Wert)) { return null; }
            int z;
            if (int.TryParse(_efi.Wert, out z)) { return z; }
            return null;
        }

        /// <summary>
        /// Stellt eine Konvertierungsmethode des Ergebnisses als bool-Zahl
        /// </summary>
        public static bool? WertBool(this BT_ErfassungsfeldInfoApp _efi)
        {
            // Only the texts "true" and "false" in any case, with surrounding blanks allowed,
            // parse; "1", "0" or other yes/no words give null.
            if (_efi == null || string.IsNullOrWhiteSpace(_efi.Wert)) { return null; }
            bool b;
            if (bool.TryParse(_efi.Wert, out b)) { return b; }
            return null;
        }
    }
}
