/*
 * A change to vehicle rating features holds a list of drivers, one vehicle-usage record and a list
 * of partners. Each of these is a reference that can stay unset.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesseKraftfahrt
{
	public interface IBT_AenderungVertragKfzTarifmerkmale
	{
		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer> Fahrer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeugnutzung Fahrzeugnutzung
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner
		{
			get;
			set;
		}
	}
}
