/*
 * Declares a proposal. It holds nullable due and proposal dates, campaign and file-reference
 * strings, and a set of nullable consent and signature flags. Nullable keys for the advice,
 * signing and data-protection modes follow, then a contract number, a payer and a list of extra
 * proposal data.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Antrag
	{
		Nullable<DateTime> Hauptfaelligkeit_DateTime { get; set; }
		string Aktionskennzeichen { get; set; }
		Nullable<DateTime> Antragsdatum_DateTime { get; set; }
		/// <summary>
		/// The consent and signature flags are nullable, so an unanswered question stays null
		/// instead of defaulting to false.
		/// </summary>
		Nullable<Boolean> BedingungenZurKenntnisGenommen { get; set; }
		Nullable<Boolean> TelefonwerbungErwuenscht { get; set; }
		Nullable<Boolean> MailwerbungErwuenscht { get; set; }
		string BesondereVereinbarungen { get; set; }
		string AktenzeichenVM { get; set; }
		string AktenzeichenVN { get; set; }
		Nullable<Boolean> EinwilligungInformationsanfrage { get; set; }
		Nullable<Boolean> VVGBeratungsverzicht { get; set; }
		Nullable<Boolean> AntragUnterschrieben { get; set; }
		Nullable<Boolean> ZustimmungFinanzdienstleister { get; set; }
		Nullable<Boolean> DatenschutzerklaerungUnterschrieben { get; set; }
		/// <summary>
		/// Nullable&lt;T&gt; needs a value type, so each BT_ST_ type used in this way is a struct
		/// or enum.
		/// </summary>
		Nullable<BT_ST_Abschlussmodell> Abschlussmodell { get; set; }
		Nullable<BT_ST_ArtDerBeratung> ArtDerBeratung { get; set; }
		Nullable<BT_ST_BedingungUebergabeform> BedingungUebergabeform { get; set; }
		Nullable<BT_ST_Unterschriftsverfahren> Unterschriftsverfahren { get; set; }
		Nullable<BT_ST_DatenschutzerklaerungKenntnisnahme> DatenschutzerklaerungKenntnisnahme { get; set; }
		Nullable<BT_ST_Antragsart> Antragsart { get; set; }
		/// <summary>
		/// This member is named through Bipro.Allgemein because no using directive imports that
		/// namespace.
		/// </summary>
		Bipro.Allgemein.BT_Vertragsnummer Vertragsnummer { get; set; }
		BT_Beitragszahler Beitragszahler { get; set; }
		BT_List<BT_ZusaetzlicheAntragsdaten> ZusaetzlicheAntragsdaten { get; set; }
	}
}
