using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Kind of withdrawal; wire values match the member names, umlauts spelled out as in
	/// "Stoerfall".
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_EntnahmeArt", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_EntnahmeArt
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitsfreieZeit")]
		ArbeitsfreieZeit,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Stoerfall")]
		Stoerfall,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VorzeitigerRuhestand")]
		VorzeitigerRuhestand,
	}
}
