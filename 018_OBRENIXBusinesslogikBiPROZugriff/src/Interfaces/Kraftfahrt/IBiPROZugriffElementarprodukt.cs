/*
 * Adds motor data to the base elementary product: the wrapped BT_Elementarprodukt, type and
 * regional class, a contribution-rate factor, boolean flags for optional covers, and an option
 * list. That list can be read, extended or reduced by an enum value.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
	/// <summary>
	/// The base is qualified with Tarifierung because the unqualified name would resolve to this
	/// interface itself, which has the same simple name.
	/// </summary>
	public interface IBiPROZugriffElementarprodukt: Tarifierung.IBiPROZugriffElementarprodukt
	{
		BT_Elementarprodukt Elementarprodukt { get; }

		bool IstDeckungVorhanden();

		int? GetTypklasse();

		void SetTypklasse(int typklasse);

		void SetRegionalklasse(string regionalklasse);

		string GetRegionalklasse();

		decimal? GetFaktorBeitragssatz();

		void SetFaktorBeitragssatz(decimal beitragssatz);

	    bool FreieWerkstattwahlWirdAbgeschlossen { get; set; }
	    bool SchutzBriefWirdAbgeschlossen { get; set; }

	    /// <summary>
	    /// SchutzBrief can be written both through the property setter and through this method.
	    /// </summary>
	    void SetSchutzBrief(bool value);
	    bool UnfallHilfeWirdAbgeschlossen { get; set; }
		bool UnfallHelferWirdAbgeschlossen { get; set; }
	    bool FahrerSchutzWirdAbgeschlossen { get; set; }
	    bool KaskoPlusWirdAbgeschlossen { get; set; }
	    bool GAPDeckungWirdAbgeschlossen { get; set; }
		
	    BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetGesetzteOptionen();

	    void LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert zusatzoption);

	    void ErstelleZusatzoption(BT_EnumKfzZusatzVersicherungErweitert artId);
	}
}
