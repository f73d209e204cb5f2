/*
 * A contract information record pairs a contract number and insurer with an optional reference
 * date GueltigAm and a full BT_Vertrag.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_Vertragsauskunft
	{
		System.Nullable<System.DateTime> GueltigAm_DateTime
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
	}
}
