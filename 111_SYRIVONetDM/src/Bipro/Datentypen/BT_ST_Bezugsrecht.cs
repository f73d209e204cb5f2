/*
 * Declares the ST_Bezugsrecht values. The first eight members carry the numeric codes 1 to 7 and
 * 9, but implicit numbering starts at 0, so wire "1" reads as Versicherungsnehmer_1 with integer
 * 0, and wire "9" reads as Individuell_9 with integer 7. The members after them use their names as
 * wire strings and continue at 8. The last two have no EnumMember; XmlSerializer writes them by
 * name, but DataContractSerializer does not treat them as contract members.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Bezugsrecht", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Bezugsrecht
	{
		[EnumMember(Value="1")]
		Versicherungsnehmer_1,

		[EnumMember(Value="2")]
		VersichertePerson_2,

		[EnumMember(Value="3")]
		EhepartnerZumZeitpunkt_3,

		[EnumMember(Value="4")]
		MitversichertePerson_4,

		[EnumMember(Value="5")]
		GesetzlicheErbfolge_5,

		[EnumMember(Value="6")]
		ReihenfolgeEhegatteErben_6,

		[EnumMember(Value="7")]
		LeistungsberechtigteIm10_7,

		[EnumMember(Value="9")]
		Individuell_9,
		/// <summary>
		/// This is a separate member with integer 8; its wire string is its own name, not the code
		/// "1" that Versicherungsnehmer_1 uses.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Bezugsrecht_1")]
		Bezugsrecht_1,
		[System.Runtime.Serialization.EnumMember(Value="Familienangehoerige_FA")]
		Familienangehoerige_FA,
		[System.Runtime.Serialization.EnumMember(Value="abweichendeBezugsberechtigung")]
		abweichendeBezugsberechtigung,
		[System.Runtime.Serialization.EnumMember(Value="ElternDesVersicherten")]
		ElternDesVersicherten,
		[System.Runtime.Serialization.EnumMember(Value="UeberlebendeVersichertePerson")]
		UeberlebendeVersichertePerson,
		[System.Runtime.Serialization.EnumMember(Value="Versicherte_Person_unwiderruflich_bezugsberechtigt")]
		Versicherte_Person_unwiderruflich_bezugsberechtigt,
		[System.Runtime.Serialization.EnumMember(Value="Ehegatte_Lebenspartnerschaft")]
		Ehegatte_Lebenspartnerschaft,
		[System.Runtime.Serialization.EnumMember(Value="Kinder_der_versicherten_Person")]
		Kinder_der_versicherten_Person,
		[System.Runtime.Serialization.EnumMember(Value="Leistungsberechtigter_gem_EStG")]
		Leistungsberechtigter_gem_EStG,
		[System.Runtime.Serialization.EnumMember(Value="ehemaliger_Ehegatte")]
		ehemaliger_Ehegatte,
		[System.Runtime.Serialization.EnumMember(Value="ein_Ehegatte")]
		ein_Ehegatte,
		[System.Runtime.Serialization.EnumMember(Value="ein_Ehegatte_oder_Erben")]
		ein_Ehegatte_oder_Erben,
		[System.Runtime.Serialization.EnumMember(Value="gemeinschaftlich_Ehegatten")]
		gemeinschaftlich_Ehegatten,
		/// <summary>
		/// The wire string keeps the ü exactly as written, and DataContractSerializer matches by
		/// exact text.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="individuelles_Begünstigungsrecht")]
		individuelles_Begünstigungsrecht,
		[System.Runtime.Serialization.EnumMember(Value="Todesfall")]
		Todesfall,
		[System.Runtime.Serialization.EnumMember(Value="Sonstige")]
		Sonstige,
		[System.Runtime.Serialization.EnumMember(Value="AbLebendenErstenVersorger")]
		AbLebendenErstenVersorger,
		[System.Runtime.Serialization.EnumMember(Value="Versicherungsnehmer_oder_versicherte_Person")]
		Versicherungsnehmer_oder_versicherte_Person,
		[System.Runtime.Serialization.EnumMember(Value="Nicht_rueckkaufsfaehig")]
		Nicht_rueckkaufsfaehig,
		[System.Runtime.Serialization.EnumMember(Value="Rueckkaufsfaehig")]
		Rueckkaufsfaehig,
		[System.Runtime.Serialization.EnumMember(Value="Widerruflich")]
		Widerruflich,
		[System.Runtime.Serialization.EnumMember(Value="keinBezugsrecht")]
		keinBezugsrecht,
		[System.Runtime.Serialization.EnumMember(Value="Teilbezugsberechtigter")]
		Teilbezugsberechtigter,
		/// <summary>
		/// This member is 31 here; BT_ST_BezugZuVN has a member of the same name with integer 1, so
		/// the two enums cannot be converted into each other by number.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Ehepartner")]
		Ehepartner,
		[System.Runtime.Serialization.EnumMember(Value="Kind")]
		Kind,
		[System.Runtime.Serialization.EnumMember(Value="KindEltern")]
		KindEltern,
		[System.Runtime.Serialization.EnumMember(Value="SonstigerBerechtigter")]
		SonstigerBerechtigter,
		[System.Runtime.Serialization.EnumMember(Value="NamentlichAlsEinzelperson")]
		NamentlichAlsEinzelperson,
		/// <summary>
		/// The explicit 36 equals what implicit numbering would give after
		/// NamentlichAlsEinzelperson at 35, and VP_00 follows as 37; inserting a member above would
		/// make two members share 36.
		/// </summary>
		BG_01 = 36,
		VP_00,
	}
}
