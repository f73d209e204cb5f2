/*
 * Serializable care-cover element of the Leben namespace, filled from its data-model counterpart
 * by the inherited Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="PflegeAbsicherung", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_PflegeAbsicherung : BT_Elementarprodukt
	{
		public BT_PflegeAbsicherung()
		{
		}

		public BT_PflegeAbsicherung(SYRIVO.Net.DM.Bipro.Leben.BT_PflegeAbsicherung _epDM)
		{
			// A null source is tolerated here because Initialize checks for it.
			Initialize(_epDM);
		}
	}
}
