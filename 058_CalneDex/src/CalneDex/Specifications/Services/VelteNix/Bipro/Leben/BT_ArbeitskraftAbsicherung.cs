/*
 * Wraps a data-model Arbeitskraft element as a serializable Leben elementary product. All copying
 * is done by the inherited Initialize.
 */
using System;
using System.Xml.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Leben
{
	[Serializable]
	[XmlType(TypeName="ArbeitskraftAbsicherung", Namespace="http://www.bipro.net/namespace/leben")]
	[System.Runtime.Serialization.DataContract]
	public class BT_ArbeitskraftAbsicherung : BT_Elementarprodukt
	{
		public BT_ArbeitskraftAbsicherung()
		{
		}

		public BT_ArbeitskraftAbsicherung(SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung _arbeitskraftAbsicherungDM)
		{
			// A null source leaves every property at its default, and Initialize is never called.
			if (_arbeitskraftAbsicherungDM != null)
			{
				Initialize(_arbeitskraftAbsicherungDM);
			}
		}
	}
}
