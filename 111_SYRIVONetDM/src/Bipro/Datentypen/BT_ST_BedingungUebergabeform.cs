/*
 * Maps the ST_BedingungUebergabeform values to members for DataContractSerializer, which uses each
 * EnumMember string, and XmlSerializer, which uses member names. The first nine carry two-digit
 * codes whose integers match, because numbering starts at 0 and runs unbroken, so Download_04 is
 * 4. Later members use their names as wire strings and count on from Unbekannt at 9.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_BedingungUebergabeform", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_BedingungUebergabeform
	{
		/// <summary>
		/// The leading zero is part of the wire string, and DataContractSerializer matches exact
		/// text, so "0" would not read as this member.
		/// </summary>
		[EnumMember(Value="00")]
		KeineAngabe_00,

		[EnumMember(Value="01")]
		OriginalDruckstueck_01,

		[EnumMember(Value="02")]
		Ausdruck_02,

		[EnumMember(Value="03")]
		EMail_03,

		[EnumMember(Value="04")]
		Download_04,

		[EnumMember(Value="05")]
		Datentraeger_05,

		[EnumMember(Value="06")]
		VomKundenNichtGewuenscht_06,

		[EnumMember(Value="07")]
		AushaendigungNichtErfolgt_07,

		[EnumMember(Value="08")]
		KundeninformationsCD_08,

		[EnumMember(Value="Unbekannt")]
		Unbekannt,
		[System.Runtime.Serialization.EnumMember(Value="CDROM")]
		CDROM,
		[System.Runtime.Serialization.EnumMember(Value="Diskette")]
		Diskette,
		[EnumMember(Value="Brief")]
		Brief,
		[EnumMember(Value="CD")]
		CD,
		[EnumMember(Value="Emaildrucker")]
		Emaildrucker,
		[EnumMember(Value="Telefax")]
		Telefax,
		[EnumMember(Value="TelefaxAufAnforderung")]
		TelefaxAufAnforderung,
		[EnumMember(Value="NichtErfolgteUebergabe")]
		NichtErfolgteUebergabe,
		[EnumMember(Value="SpaeterStattfindendeUebergabe")]
		SpaeterStattfindendeUebergabe,
		[EnumMember(Value="Information")]
		Information,
		[EnumMember(Value="PolicierungImAntragsmodell")]
		PolicierungImAntragsmodell,
		[EnumMember(Value="proforma")]
		proforma,
		[EnumMember(Value="Text")]
		Text,
		[EnumMember(Value="uebergebenUndErlaeutert")]
		uebergebenUndErlaeutert,
		[EnumMember(Value="zurKenntnisverschickt")]
		zurKenntnisverschickt,
		[System.Runtime.Serialization.EnumMember(Value="Anderes_Dokument")]
		Anderes_Dokument,
		[System.Runtime.Serialization.EnumMember(Value="CDingScannen")]
		CDingScannen,
		[System.Runtime.Serialization.EnumMember(Value="EmailAnKunde")]
		EmailAnKunde,
		[System.Runtime.Serialization.EnumMember(Value="Papier")]
		Papier,
		[System.Runtime.Serialization.EnumMember(Value="Verzicht")]
		Verzicht,
		[System.Runtime.Serialization.EnumMember(Value="VorliegendInElektronischerForm")]
		VorliegendInElektronischerForm,
		[System.Runtime.Serialization.EnumMember(Value = "VVGNachGesundheitspruefung")]
		VVGNachGesundheitspruefung,
		[System.Runtime.Serialization.EnumMember(Value = "VVGElektronischeUebergabe")]
		VVGElektronischeUebergabe,
		/// <summary>
		/// The explicit 33 is the value implicit numbering would already give after
		/// VVGElektronischeUebergabe at 32; inserting a member above would move that member to 33
		/// too, so two members would share it. This member has no EnumMember, so it is not part of
		/// the data contract.
		/// </summary>
		mailEingescannt = 33,
	}
}
