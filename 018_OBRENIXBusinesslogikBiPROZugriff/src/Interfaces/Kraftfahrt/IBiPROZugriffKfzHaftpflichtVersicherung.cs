/*
 * Narrows the motor elementary product to a BT_KfzHaftpflichtVersicherung with a coverage kind, an
 * SF class and an SF reason, the last two readable and writable. It also adds two boolean checks
 * and a RabattSchutz flag.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
    public interface IBiPROZugriffKfzHaftpflichtVersicherung : IBiPROZugriffElementarprodukt
	{
		BT_KfzHaftpflichtVersicherung KfzHaftpflichtVersicherung { get; }        

		BT_EnumDeckungsartKHBasis GetDeckungsart();

	    bool IstDeckungsartKompaktOderKomfort();

		BT_EnumSFKlasseKHBasis GetSFKlasse();

		/// <summary>
		/// GetSFKlasse and GetSFKlasseZurEinstufung return the same enum type as separate reads,
		/// and only GetSFKlasse has a matching setter.
		/// </summary>
		BT_EnumSFKlasseKHBasis GetSFKlasseZurEinstufung();

	    bool IstSfKlasseMax1_2();
        
        void SetSFKlasse(BT_EnumSFKlasseKHBasis neueKlasse);

		string GetSFKlasseAsString();

		/// <summary>
		/// Schaden- oder Stornofreiheitsklasse
		/// </summary>
		BT_EnumSFEinstufungsgrundBasis GetSFEinstufungsgrund();

		void SetSFEinstufungsgrund(BT_EnumSFEinstufungsgrundBasis neuerEinstufungsgrund);

	    bool RabattSchutzWirdAbgeschlossen { get; set; }
	}
}
