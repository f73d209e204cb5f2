/*
 * Serializable subsidised-pension element. BT_Produkt converts it separately from plain pensions.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="ZulagenRente", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_ZulagenRente : BT_Elementarprodukt
	{
		public BT_ZulagenRente()
		{
		}

		public BT_ZulagenRente(SYRIVO.Net.DM.Bipro.Leben.BT_ZulagenRente _epDM)
		{
			// Initialize ignores a null source.
			Initialize(_epDM);
		}
	}
}
