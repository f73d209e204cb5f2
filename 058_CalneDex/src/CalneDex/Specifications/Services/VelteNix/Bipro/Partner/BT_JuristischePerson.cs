/*
 * Serializable legal-entity partner. It adds no fields and relies on BT_Partner for all data.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Partner
{
	[Serializable]
	[XmlType(TypeName="JuristischePerson", Namespace="http://www.bipro.net/namespace/partner")]
	[DataContract]
	public class BT_JuristischePerson : BT_Partner
	{
		public BT_JuristischePerson()
		{
		}

		public BT_JuristischePerson(SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson _personDM)
		{
			// The source must not be null, because BT_Partner.Initialize reads its Name at once.
			Initialize(_personDM);
		}
	}
}
