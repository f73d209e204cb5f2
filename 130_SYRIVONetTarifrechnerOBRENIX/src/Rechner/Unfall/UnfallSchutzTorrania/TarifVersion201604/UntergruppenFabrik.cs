/*
 * Maps the danger class of a Torrania insured person to a subgroup ID; age plays no part. The
 * class is read once in the constructor after a presence check, and BestimmeUntergruppe translates
 * it.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzTorrania.TarifVersion201604
{
	internal class UntergruppenFabrik : IUntergruppeFabrik
	{
		#region Instanzvariablen

		private BT_ST_Gefahrengruppe gefahrengruppe;

		#endregion

		#region Konstruktoren

		public UntergruppenFabrik(BT_VersichertePerson versichertePerson, BiPROZugriffProduktUnfall zugriffUnfallDaten)
		{
			if ( versichertePerson == null )
			{
				throw new ArgumentNullException("versichertePerson");
			}
			if ( zugriffUnfallDaten == null )
			{
				throw new ArgumentNullException("zugriffUnfallDaten");
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(versichertePerson.Gefahrengruppe, UnfallspezifischeMeldungstexte.Gefahrengruppe);

			// The enum value is copied here, so later changes to the person's danger class do not
			// reach this factory.
			gefahrengruppe = versichertePerson.Gefahrengruppe.Value;
		}
		#endregion

		#region Implementierung der Schnittstelle IUntergruppeFabrik

		public int BestimmeUntergruppe()
		{
			switch ( gefahrengruppe )
			{
				case BT_ST_Gefahrengruppe.GefahrengruppeA_A:
					return (Int32) UnfallspezifischeElementIds.Büro; 
				case BT_ST_Gefahrengruppe.GefahrengruppeB_B:
					return (Int32) UnfallspezifischeElementIds.Handwerk;
			}

			// Any class other than A or B is reported, with the class itself in the message.
			throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineUntergruppeFürGefahrengruppe, gefahrengruppe);
		}

		#endregion
	}
}
