/*
 * Serializable pension element. The data-model constructor copies through the inherited
 * Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="Rente", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_Rente : BT_Elementarprodukt
	{
		public BT_Rente()
		{
		}

		public BT_Rente(SYRIVO.Net.DM.Bipro.Leben.BT_Rente _renteDM)
		{
			// A null source leaves all values at their defaults.
			Initialize(_renteDM);
		}
	}
}
