/*
 * Product wrapper that accepts only a BT_SUHVersicherung at construction and otherwise behaves
 * like BiPROZugriffProdukt, adding no members.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffSUHProdukt : BiPROZugriffProdukt, IBiPROZugriffSUHProdukt
    {
        public BiPROZugriffSUHProdukt(BT_SUHVersicherung produktDaten, Interfaces.IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
            : base(produktDaten, taaZugriff, verkaufsprodukt)
        { }
    }
}
