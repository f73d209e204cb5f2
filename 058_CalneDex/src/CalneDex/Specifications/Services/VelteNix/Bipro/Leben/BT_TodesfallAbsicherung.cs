/*
 * Serializable death-cover element of the Leben namespace. Its only logic is forwarding the
 * data-model source to Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="TodesfallAbsicherung", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_TodesfallAbsicherung : BT_Elementarprodukt
	{
		public BT_TodesfallAbsicherung()
		{
		}

		public BT_TodesfallAbsicherung(SYRIVO.Net.DM.Bipro.Leben.BT_TodesfallAbsicherung _epDM)
		{
			// Null is skipped inside Initialize.
			Initialize(_epDM);
		}
	}
}
