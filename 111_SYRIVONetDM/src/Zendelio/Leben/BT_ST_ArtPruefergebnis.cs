/*
 * Lists the possible outcomes of a check as 32 members. The first 29 carry EnumMember values equal
 * to their names, so they serialize identically under XmlSerializer and DataContractSerializer.
 * The final three carry no EnumMember and fall outside the data contract. Integers follow
 * declaration order, from 0 for Normal to 31 for unbekannt.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ArtPruefergebnis", Namespace="http://services.nuernberger.de/bipro/nvg-leben")][System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	public enum BT_ST_ArtPruefergebnis
	{
		/// <summary>
		/// Normal is integer 0, so a result field that was never assigned reads as Normal rather
		/// than as unbekannt.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Normal")]
		Normal,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="InfoAnforderung")]
		InfoAnforderung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Angebot")]
		Angebot,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Pruefung")]
		Pruefung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PruefungTechnisch")]
		PruefungTechnisch,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Ablehnung")]
		Ablehnung,
		/// <summary>
		/// Values starting with a lower-case letter, such as normalUmZuschlag and
		/// telefonischeNachfrage, must arrive with that exact case.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="normalUmZuschlag")]
		normalUmZuschlag,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RisikopruefungerforderlichMitRuecksprache")]
		RisikopruefungerforderlichMitRuecksprache,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="nurUmAntragspruefung")]
		nurUmAntragspruefung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="nichtAmtrag")]
		nichtAmtrag,
		/// <summary>
		/// AnnahmeMitZuschlag and AnnahmeOhneZuschlagAusschluss are separate members with integers
		/// 10 and 12.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AnnahmeMitZuschlag")]
		AnnahmeMitZuschlag,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="WeiterleitungErforderlich")]
		WeiterleitungErforderlich,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AnnahmeOhneZuschlagAusschluss")]
		AnnahmeOhneZuschlagAusschluss,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AutomatischeRisikoPruefungFehlgeschlagen")]
		AutomatischeRisikoPruefungFehlgeschlagen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Entscheidungsvorschlag")]
		Entscheidungsvorschlag,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="FormalNichtOKveraendert")]
		FormalNichtOKveraendert,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Gesperrt")]
		Gesperrt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KeinAngebotCompass")]
		KeinAngebotCompass,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Keine")]
		Keine,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KlaerenDurchExpertennetz")]
		KlaerenDurchExpertennetz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KonditionenMuessenBestaetigtWerden")]
		KonditionenMuessenBestaetigtWerden,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KonfliktRueckkopplung")]
		KonfliktRueckkopplung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NichtMoeglich")]
		NichtMoeglich,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NichtQualifiziert")]
		NichtQualifiziert,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="SonderkonditionenExpertennetz")]
		SonderkonditionenExpertennetz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="StatusAdditionalPremium")]
		StatusAdditionalPremium,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Zurueckstellung")]
		Zurueckstellung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="telefonischeNachfrage")]
		telefonischeNachfrage,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="unzulaessig")]
		unzulaessig,
		/// <summary>
		/// These three members have no EnumMember, so under the enum's DataContract they are not
		/// contract members. DataContractSerializer will not write them and cannot read them from
		/// text, while XmlSerializer writes their identifiers. In memory they hold integers 29, 30
		/// and 31.
		/// </summary>
		BT_100ProzentAblehnung,
		Zugriff_verwehrt,
		unbekannt,
	}
}
