/*
 * Narrows the motor elementary product to a BT_Fahrzeugvollversicherung with a nullable coverage
 * kind, an SF class, an SF reason, a deductible, a read-only GAP surcharge percentage and a
 * writable RabattSchutz flag. Unlike the liability interface, it has no setter for the SF reason.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
    public interface IBiPROZugriffFahrzeugvollversicherung : IBiPROZugriffElementarprodukt
	{
		BT_Fahrzeugvollversicherung Fahrzeugvollversicherung { get; }

		BT_ST_DeckungsartKV? GetDeckungsart();

		/// <summary>
		/// The SF class can be read as a string or as a BT_EnumSFKlasseKFVBasis, but only the enum
		/// form has a setter.
		/// </summary>
		string GetSFKlasseAsString();

		BT_EnumSFKlasseKFVBasis GetSFKlasse();

		void SetSFKlasse(BT_EnumSFKlasseKFVBasis neueKlasse);

		/// <summary>
		/// Schaden- oder Stornofreiheitsklasse
		/// </summary>
		BT_EnumSFEinstufungsgrundBasis GetSFEinstufungsgrund();

	    BT_EnumSelbstbeteiligungKfzBasis GetSelbstbeteiligungVK();

	    void SetSelbstbeteiligungVK(BT_EnumSelbstbeteiligungKfzBasis selbstbeteiligung);
		
		decimal? ManuellerZuschlagGAPDeckungInProzent { get; }

	    bool RabattSchutzWirdAbgeschlossen { get; set; }
	}
}
