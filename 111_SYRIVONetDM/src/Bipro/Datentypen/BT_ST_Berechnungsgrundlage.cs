/*
 * Declares the ST_Berechnungsgrundlage values; Einzel_0 through C carry EnumMember strings and
 * take the integers 0 to 13.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_Berechnungsgrundlage", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Berechnungsgrundlage
	{
		[EnumMember(Value="0")]
		Einzel_0,

		[EnumMember(Value="1")]
		Gruppe_1,

		[EnumMember(Value="2")]
		Mitarbeiter_2,
		[EnumMember(Value="Sondertarif")]
		Sondertarif,
		[System.Runtime.Serialization.EnumMember(Value="keine")]
		keine,
		[System.Runtime.Serialization.EnumMember(Value="VP")]
		VP,
		[System.Runtime.Serialization.EnumMember(Value="Netto")]
		Netto,
		[System.Runtime.Serialization.EnumMember(Value="BruttoSVFrei")]
		BruttoSVFrei,
		[System.Runtime.Serialization.EnumMember(Value="Festbetrag")]
		Festbetrag,
		[System.Runtime.Serialization.EnumMember(Value="R05")]
		R05,
		[System.Runtime.Serialization.EnumMember(Value="No_R99")]
		No_R99,
		[System.Runtime.Serialization.EnumMember(Value="Quadratisch")]
		Quadratisch,
		[System.Runtime.Serialization.EnumMember(Value="Brutto")]
		Brutto,
	    [System.Runtime.Serialization.EnumMember(Value="C")]
	    C,
		/// <summary>
		/// The explicit 17 leaves 14 to 16 without a member and restarts counting from there, so
		/// Bemessungsentgelt is 18, NotSet 29 and stattlicheRechnungBruttoMonate_00 37. Casting 15
		/// to this type yields a value that matches no member. None of these members has an
		/// EnumMember, so they are not part of the data contract, though XmlSerializer still writes
		/// them by name.
		/// </summary>
		ApDGruppenversicherung = 17,
		Bemessungsentgelt,
		Einheitenbank,
		Gruppenversicherung,
		Gruppenvertrag,
		Individuell,
		KeineBerechnungsgrundlage,
		Kopfzahl,
		Leistungsauszahlung,
		Mitarbeiterversicherung,
		MitarbeiterversicherungGemaessGruppenvertrag,
		Monatsbeitrag,
		NotSet,
		Paragraph_6_Absatz_3_SGB5,
		Sonstige,
		Standardeinzelversicherung,
		TF3,
		Vollversicherung,
		gewichteteBeitragssummen,
		normal,
		stattlicheRechnungBruttoMonate_00,
	}
}
