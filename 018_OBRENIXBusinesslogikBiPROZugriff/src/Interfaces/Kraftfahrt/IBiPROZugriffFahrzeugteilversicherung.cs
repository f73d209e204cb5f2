/*
 * Narrows the motor elementary product to a BT_Fahrzeugteilversicherung with a nullable coverage
 * kind, a read-only nullable GAP surcharge percentage, and a deductible enum that can be read and
 * written.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
    public interface IBiPROZugriffFahrzeugteilversicherung : IBiPROZugriffElementarprodukt
	{
		BT_Fahrzeugteilversicherung Fahrzeugteilversicherung { get; }

		BT_ST_DeckungsartKT? GetDeckungsart();

		decimal? ManuellerZuschlagGAPDeckungInProzent { get; }

	    BT_EnumSelbstbeteiligungKfzBasis GetSelbstbeteiligungTK();

	    void SetSelbstbeteiligungTK(BT_EnumSelbstbeteiligungKfzBasis selbstbeteiligung);
	}
}
