/*
 * Serializable accident-cover element, copied from its data-model counterpart through the
 * inherited Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="UnfallAbsicherung", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_UnfallAbsicherung : BT_Elementarprodukt
	{
		public BT_UnfallAbsicherung()
		{
		}

		public BT_UnfallAbsicherung(SYRIVO.Net.DM.Bipro.Leben.BT_UnfallAbsicherung _epDM)
		{
			// A null source changes nothing.
			Initialize(_epDM);
		}
	}
}
