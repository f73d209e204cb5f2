/*
 * Mutable result container for a status, a changed flag and an int-to-int dictionary that the
 * constructor leaves null.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BT_RueckgabeBG
    {
        public int BG { get; set; }

        public BT_Status Status { get; set; }

        public bool BgGeaendert { get; set; }

        public Dictionary<int,int> FragenPunkte { get; set; }

        public BT_RueckgabeBG() { }
    }
}
