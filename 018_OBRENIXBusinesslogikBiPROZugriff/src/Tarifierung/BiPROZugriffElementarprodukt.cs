/*
 * Abstract base that hands an elementary product to the building-block base and also keeps it
 * under its own BT_Elementarprodukt type. Subclasses can then read it without casting.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Tarifierung
{
    public abstract class BiPROZugriffElementarprodukt : BiPROZugriffProduktbaustein, IBiPROZugriffElementarprodukt
    {
        public BT_Elementarprodukt Elementarprodukt { get; }

        public BiPROZugriffElementarprodukt(BT_Elementarprodukt elementarprodukt,
                                            IBiPROZugriffTAA taaZugriff) : base(elementarprodukt,
                                                                                   taaZugriff)
        {
            Elementarprodukt = elementarprodukt;
        }
    }
}
