/*
 * Holds a BT_Bankverbindung behind IBiPROZugriffBankverbindung; the constructor stores the given
 * object and the read-only property returns that same object.
 */
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Partner
{
    public class BiPROZugriffBankverbindung : IBiPROZugriffBankverbindung
    {
        public BT_Bankverbindung Bankverbindung { get; }

        public BiPROZugriffBankverbindung(BT_Bankverbindung bankverbindung)
        {
            Bankverbindung = bankverbindung;
        }
    }
}
