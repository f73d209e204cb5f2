using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
	/// <summary>
	/// Fachklasse/Objektformularklasse für den Kundenrechner Pflege (Vollversicherung und Zusatz)
	/// </summary>
	public class BT_ZusatzOF : BT_VollZusatzOF
	{
		#region Konstruktoren

		/// <summary>
		/// Konstruktor für den Standardvorgang
		/// </summary>
		public BT_ZusatzOF()
			: base(new BT_Antrag())
		{
			this.Initialisiere(base.Daten);
			BT_Person _person = base.getKunde();
			// The customer from the new application is marked as insured.
			base.SetPersonVersichernJN(true, _person);
			//die Träger wurden im Standardvorgang bereits angelegt.
			base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
			// Two separate care-calculator data instances are added, not one shared object twice.
			base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
		}

		/// <summary>
		/// Konstruktor mit Datenübergabe
		/// </summary>
		/// <param name="_taa">TAA</param>
		public BT_ZusatzOF(BT_TAA _taa)
			: base(_taa)
		{
			// Initialises the passed data object, which becomes the form's data through the base
			// constructor.
			this.Initialisiere(_taa);
			//das Voreinstellungs-Businesslayerobjekt wird nur beim Standardvorgang angelegt
			m_voreinstellungBL = null;
		}

		private void Initialisiere(BT_Geschaeftsvorgang _gevo)
		{
			// The capture version comes from the customer-calculator module, while the module name
			// below is the order-form module.
			this.Erfassungsversion = BT_Version.GetModulVersion(Modul.KrankenKundenrechnerPflege);
			_gevo.Modulname = Modul.KrankenOrderformularPflege.ToString();
			// Must run after the module name is set on the transaction, because the logging
			// application name is taken from it. Any later change to the module name does not
			// reach the logger.
			Log4BT.Applikation = _gevo.Modulname;
			this.SetzeInfoVersionKundenrechner(false);
		}
		#endregion Konstruktoren
	}
}
