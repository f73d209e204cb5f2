/*
 * Holds one bank row as bank code, institute name and place, and offers two orderings for it:
 * BT_Bank's own CompareTo compares the codes as text, while BT_BankComparer compares them as
 * numbers and falls back to the place when they are equal.
 */
namespace SYRIVO.Net.BL.Suche {
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Repräsentiert die Entität BT_Bank
    /// </summary>
    public class BT_Bank : IComparable<BT_Bank> {
        public string BLZ { get; set; }
        public string Institutsname { get; set; }
        public string Ort { get; set; }

        /// <summary>
        /// Vergleicht sich mit einer anderen BT_Bank
        /// </summary>
        /// <param name="other">Objekt als BT_Bank, mit dem dieses Objekt verglichen werden soll</param>
        public int CompareTo(BT_Bank other) {
            // Text order, so "100" precedes "20"; BT_BankComparer puts that pair the other way
            // round.
            return this.BLZ.CompareTo(other.BLZ);
        }

        public override string ToString() {
            return String.Format("{0}, {1}, {2}",this.BLZ,this.Institutsname,this.Ort);
        }
    }

    public class BT_BankComparer : IComparer<BT_Bank> {
        public int Compare(BT_Bank _bank1, BT_Bank _bank2) {
            int result = 0;
            
            result = this.compareBlz(_bank1, _bank2);
            if (result == 0) {
                result = this.compareOrt(_bank1, _bank2);
            }

            return result;
            
        }

        private int compareBlz(BT_Bank _bank1, BT_Bank _bank2) {
            if (_bank1.BLZ == _bank2.BLZ) {
                return 0;
            }

            // A code that does not parse leaves 0 here and sorts before every positive code.
            int bank1Nr;
            int.TryParse(_bank1.BLZ, out bank1Nr);
            int bank2Nr;
            int.TryParse(_bank2.BLZ, out bank2Nr);

            // Example: "100" against "20" gives 100 - 20 = 80, so "20" comes first.
            return bank1Nr - bank2Nr;
        }

        private int compareOrt(BT_Bank _bank1, BT_Bank _bank2) {
            return _bank1.Ort.CompareTo(_bank2.Ort);
        }
    }
}
