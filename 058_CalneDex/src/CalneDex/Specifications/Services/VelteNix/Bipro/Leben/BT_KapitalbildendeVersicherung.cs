/*
 * Serializable capital-forming insurance element. Its data-model constructor hands all copying to
 * the inherited Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="KapitalbildendeVersicherung", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_KapitalbildendeVersicherung : BT_Elementarprodukt
	{
		public BT_KapitalbildendeVersicherung()
		{
		}

		public BT_KapitalbildendeVersicherung(SYRIVO.Net.DM.Bipro.Leben.BT_KapitalbildendeVersicherung _epDM)
		{
			// Initialize skips a null source, so the object then keeps its defaults.
			Initialize(_epDM);
		}
	}
}
