/*
 * Serializable BAV element of the Leben namespace with no members of its own. BT_Produkt creates
 * one when its source carries a BAV.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="BAV", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_BAV : Allgemein.BT_Objekt
	{
		public BT_BAV()
		{
		}

		public BT_BAV(SYRIVO.Net.DM.Bipro.Leben.BT_BAV _bavDM)
		{
		}
	}
}
