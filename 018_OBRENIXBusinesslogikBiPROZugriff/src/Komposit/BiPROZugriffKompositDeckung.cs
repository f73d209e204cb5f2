/*
 * Wraps one BT_Deckung behind the composite coverage interface. The getters hand back the
 * coverage's own lists, so any change a caller makes to a returned list changes the wrapped
 * coverage.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using System.Collections.Generic;

namespace OBRENIX.Businesslogik.BiPROZugriff.Komposit
{
    internal class BiPROZugriffKompositDeckung : OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit.IBiPROZugriffKompositDeckung
    {
        private BT_Deckung deckung;

        public BiPROZugriffKompositDeckung(BT_Deckung deckung)
        {
            this.deckung = deckung;
        }

        public BT_Deckung GetDeckung()
        {
            return this.deckung;
        }

        /// <summary>
        /// The list object is returned as it is, not copied.
        /// </summary>
        public List<BT_VersichertesObjekt> GetVersicherteObjekte()
        {
            return deckung.VersichertesObjekt;
        }

        public List<BT_VersichertesWagnis> GetVersicherteWagnisse()
        {
            return deckung.VersichertesWagnis;
        }

        public List<BT_Selbstbeteiligung> GetSelbstbeteiligungen()
        {
            return deckung.Selbstbeteiligung;
        }
    }
}
