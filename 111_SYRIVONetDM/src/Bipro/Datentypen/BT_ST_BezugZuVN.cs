/*
 * Maps the ST_BezugZuVN values to members for DataContractSerializer and XmlSerializer. Every wire
 * string equals its member name except for Versicherungsnehmer_VN, which DataContractSerializer
 * writes as VN and XmlSerializer writes in full. Integers follow declaration order, from 0 for
 * Versicherungsnehmer_VN to 16 for sonstiger, so reordering changes any stored integer.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_BezugZuVN", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_BezugZuVN
	{
		[EnumMember(Value="VN")]
		Versicherungsnehmer_VN,

		[EnumMember(Value="Ehepartner")]
		Ehepartner,

		[EnumMember(Value="Lebenspartner")]
		Lebenspartner,

		[EnumMember(Value="Tochter")]
		Tochter,

		[EnumMember(Value="Sohn")]
		Sohn,

		[EnumMember(Value="Mitarbeiter")]
		Mitarbeiter,

		[EnumMember(Value="Tochterunternehmen")]
		Tochterunternehmen,

		[EnumMember(Value="Leasinggeber")]
		Leasinggeber,

		[EnumMember(Value="Firmenverbund")]
		Firmenverbund,

		[EnumMember(Value="Werksangehoeriger")]
		Werksangehoeriger,

		[EnumMember(Value="behindertesKind")]
		behindertesKind,

		[EnumMember(Value="Elternteil")]
		Elternteil,

		[EnumMember(Value="behinderterElternteil")]
		behinderterElternteil,

		[EnumMember(Value="Geschaeftsfuehrer")]
		Geschaeftsfuehrer,

		[EnumMember(Value="Gesellschafter")]
		Gesellschafter,

		[EnumMember(Value="Inhaber")]
		Inhaber,

		[EnumMember(Value="sonstiger")]
		sonstiger,
	}
}
