/*
 * A change application for a contract gives when it takes effect, how it is signed, and which
 * contract number, contract and insurer it concerns. Its list of BT_AenderungVertrag entries lets
 * one application bundle several changes.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_AenderungsantragVertrag
	{
		System.Nullable<System.DateTime> GueltigAb_DateTime
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Unterschriftsverfahren> Unterschriftsverfahren
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer Vertragsnummer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Vertrag.BT_Vertrag Vertrag
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.VertragProzesse.BT_AenderungVertrag> AenderungVertrag
		{
			get;
			set;
		}
	}
}
