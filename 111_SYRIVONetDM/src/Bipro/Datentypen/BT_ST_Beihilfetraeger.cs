/*
 * Maps the ST_Beihilfetraeger short codes, such as HBG or BY, to members; DataContractSerializer
 * writes the EnumMember code and XmlSerializer the full member name. The codes are not in
 * alphabetical order, and integers follow declaration order, so Hamburg_HBG is 0, Bundesbahn_KVB
 * is 2 and Post_DP is 21. Reordering members changes these integers for any code that stores or
 * casts them.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Beihilfetraeger", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Beihilfetraeger
	{
		[EnumMember(Value="HBG")]
		Hamburg_HBG,

		[EnumMember(Value="HES")]
		Hessen_HES,

		[EnumMember(Value="KVB")]
		Bundesbahn_KVB,

		[EnumMember(Value="MV")]
		MecklenburgVorpommern_MV,

		[EnumMember(Value="NDS")]
		Niedersachsen_NDS,

		[EnumMember(Value="NW")]
		NordrheinWestfalen_NW,

		[EnumMember(Value="RP")]
		RheinlandPfalz_RP,

		[EnumMember(Value="SA")]
		SachsenAnhalt_SA,

		[EnumMember(Value="SC")]
		Sachsen_SC,

		[EnumMember(Value="SH")]
		SchleswigHolstein_SH,

		[EnumMember(Value="SL")]
		Saarland_SL,

		[EnumMember(Value="SO")]
		Sonstige_SO,

		[EnumMember(Value="TH")]
		Thueringen_TH,

		[EnumMember(Value="BDO")]
		BundOst_BDO,

		[EnumMember(Value="BDW")]
		BundWest_BDW,

		[EnumMember(Value="BB")]
		Brandenburg_BB,

		[EnumMember(Value="BLO")]
		BerlinOst_BLO,

		[EnumMember(Value="BLW")]
		BerlinWest_BLW,

		[EnumMember(Value="BR")]
		Bremen_BR,

		[EnumMember(Value="BW")]
		BadenWuerttemberg_BW,

		[EnumMember(Value="BY")]
		Bayern_BY,

		[EnumMember(Value="DP")]
		Post_DP,
	}
}
