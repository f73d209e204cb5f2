/*
 * Four kinds of action on a portfolio record, each serialized as its name, with integers 0 for
 * MitAngebot to 3 for Ausgabe. MitAngebot is what an unassigned field holds.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_BestandsaktionAktionsArt", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_BestandsaktionAktionsArt
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MitAngebot")]
		MitAngebot,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NurDatenblatt")]
		NurDatenblatt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Storno")]
		Storno,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Ausgabe")]
		Ausgabe,
	}
}
