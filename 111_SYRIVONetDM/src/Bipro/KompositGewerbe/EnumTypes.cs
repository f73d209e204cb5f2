using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	/// <summary>
	/// Liste zusaetzlicher eigenstaendiger Deckungaenderungen/-erweiterungen fuer Gewerbe
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "STE_DeckungErweitert", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_STE_DeckungErweitert
	{
		/// <summary>
		/// Sonstige Deckungserweiterungen, die im ND 200 nicht aufgeführt sind (vgl. Besonderheiten, Anl.1)
		/// </summary>
		[EnumMember(Value = "sonstigeDeckung")]
		sonstigeDeckung = 0
	}

	/// <summary>
	/// Zusaetzliche Gefahren
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "STE_GefahrErweitert", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_STE_GefahrErweitert
	{
		/// <summary>
		/// Erhöhte Kosten der Betriebsfortführung
		/// </summary>
		[EnumMember(Value = "ECZusatzGefahr")]
		ECZusatzGefahr = 0,
		/// <summary>
		/// Existenzgefährdende Betriebsunterbrechung
		/// </summary>
		[EnumMember(Value = "ExistenzBU")]
		ExistenzBU = 1,
		/// <summary>
		/// Deckung für elektronische Anlagen
		/// </summary>
		[EnumMember(Value = "Elektronik")]
		Elektronik = 2
	}

	/// <summary>
	/// Zusaetzliche Konditionen
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "STE_KonditionErweitert", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_STE_KonditionErweitert
	{
		/// <summary>
		/// Beschreibung der Gebäudeart
		/// </summary>
		[EnumMember(Value = "Gebaeudeart")]
		Gebaeudeart = 0,
		/// <summary>
		/// Angabe zur Deckung von Fremdbetrieben
		/// </summary>
		[EnumMember(Value = "FremdBetriebe")]
		FremdBetriebe = 1,
		/// <summary>
		/// Sprinkleranlage vorhanden ja/nein
		/// </summary>
		[EnumMember(Value = "Sprinkler")]
		Sprinkler = 2,
		/// <summary>
		/// Ratenzahlung vierteljährlich
		/// </summary>
		[EnumMember(Value = "RatenzahlungVierteljaehrlich")]
		RatenzahlungVierteljaehrlich = 3,
		/// <summary>
		/// Ratenzahlung halbjährlich
		/// </summary>
		[EnumMember(Value = "RatenzahlungHalbjaehrlich")]
		RatenzahlungHalbjaehrlich = 4,
		/// <summary>
		/// Ratenzahlung monatlich
		/// </summary>
		[EnumMember(Value = "RatenzahlungMonatlich")]
		RatenzahlungMonatlich = 5,
		/// <summary>
		/// Ratenzahlung jährlich
		/// </summary>
		[EnumMember(Value = "RatenzahlungJaehrlich")]
		RatenzahlungJaehrlich = 6
	}

	/// <summary>
	/// Zusaetzliche Selbstbeteiligungen
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "STE_SelbstbeteiligungErweitert", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_STE_SelbstbeteiligungErweitert
	{
		/// <summary>
		/// Karenzzeit in Tagen
		/// </summary>
		[EnumMember(Value = "Karenzzeit")]
		Karenzzeit = 0
	}

	/// <summary>
	/// Auswahl des Besitzverhältnisses
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Besitz", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Besitz
	{
		/// <summary>
		/// Der Nutzer des Gebaeudes ist gleichzeitig Besitzer
		/// </summary>
		[EnumMember(Value = "EigenerBesitz")]
		EigenerBesitz = 0,
		/// <summary>
		/// Der Nutzer des Gebaeudes ist nicht Besitzer
		/// </summary>
		[EnumMember(Value = "FremderBesitz")]
		FremderBesitz = 1
	}

	/// <summary>
	/// Beschreibung der Lage des Betriebs.
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Betriebslage", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Betriebslage
	{
		/// <summary>
		/// Außerhalb Ortschaft
		/// </summary>
		[EnumMember(Value = "ausserhalbOrt")]
		ausserhalbOrt = 0,
		/// <summary>
		/// Außerhalb Ortschaft, isolierte Lage
		/// </summary>
		[EnumMember(Value = "ausserhalbOrtIsolierteLage")]
		ausserhalbOrtIsolierteLage = 1,
		/// <summary>
		/// In einem Gewerbegebiet
		/// </summary>
		[EnumMember(Value = "Gewerbegebiet")]
		Gewerbegebiet = 2,
		/// <summary>
		/// innerhalb Ortschaft
		/// </summary>
		[EnumMember(Value = "innerhalbOrt")]
		innerhalbOrt = 3
	}

	/// <summary>
	/// Auswahl des entsprechenden Brennstoffs
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Brennstoff", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Brennstoff
	{
		/// <summary>
		/// Heizöl
		/// </summary>
		[EnumMember(Value = "Heizoel")]
		Heizoel = 0,
		/// <summary>
		/// Diesel
		/// </summary>
		[EnumMember(Value = "Diesel")]
		Diesel = 1,
		/// <summary>
		/// Benzin
		/// </summary>
		[EnumMember(Value = "Benzin")]
		Benzin = 2,
		/// <summary>
		/// Gas
		/// </summary>
		[EnumMember(Value = "Gas")]
		Gas = 3
	}

	/// <summary>
	/// Mengeneinheit der Brennstoffmenge
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_BrennstoffMenge", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_BrennstoffMenge
	{
		/// <summary>
		/// Liter
		/// </summary>
		[EnumMember(Value = "Liter")]
		Liter = 0,
		/// <summary>
		/// Tonnen
		/// </summary>
		[EnumMember(Value = "Tonnen")]
		Tonnen = 1
	}

	/// <summary>
	/// Eigentumsverhältnis an der versichereten Lokalität.
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Eigentumsverhaeltnis", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Eigentumsverhaeltnis
	{
		/// <summary>
		/// Eigentuemer
		/// </summary>
		[EnumMember(Value = "Eigentuemer")]
		Eigentuemer = 0,
		/// <summary>
		/// Paechter
		/// </summary>
		[EnumMember(Value = "Paechter")]
		Paechter = 1,
		/// <summary>
		/// EigentuemerPaechter
		/// </summary>
		[EnumMember(Value = "EigentuemerPaechter")]
		EigentuemerPaechter = 2,
		/// <summary>
		/// Miete
		/// </summary>
		[EnumMember(Value = "Miete")]
		Miete = 3,
		/// <summary>
		/// Leasing
		/// </summary>
		[EnumMember(Value = "Leasing")]
		Leasing = 4
	}

	/// <summary>
	/// Bezeichnung der VdS-Anerkennung
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Einbruchmeldeanlage", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Einbruchmeldeanlage
	{
		/// <summary>
		/// Einbruchmeldeanalge der Garanta
		/// </summary>
		[EnumMember(Value = "Garanta")]
		Garanta = 0,
		/// <summary>
		/// keine Einbruchmelde-Anlage vorhanden
		/// </summary>
		[EnumMember(Value = "keine")]
		keine = 1,
		/// <summary>
		/// VdS-Anlage
		/// </summary>
		[EnumMember(Value = "VdS")]
		VdS = 2,
		/// <summary>
		/// EMA mit Sicherheitsklasse A
		/// </summary>
		[EnumMember(Value = "VdSEMAA")]
		VdSEMAA = 3,
		/// <summary>
		/// EMA mit Sicherheitsklasse B1 
		/// </summary>
		[EnumMember(Value = "VdSEMAB1")]
		VdSEMAB1 = 4,
		/// <summary>
		/// EMA mit Sicherheitsklasse B2 
		/// </summary>
		[EnumMember(Value = "VdSEMAB2")]
		VdSEMAB2 = 5
	}

	/// <summary>
	/// Entfernung zum Restaurant
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_EntfernungAngabe", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_EntfernungAngabe
	{
		/// <summary>
		/// Restaurant befindet sich im Gebaeude
		/// </summary>
		[EnumMember(Value = "ImGebaeude")]
		ImGebaeude = 0,
		/// <summary>
		/// Restaurant befindet sich im Umkreis von 10 Metern
		/// </summary>
		[EnumMember(Value = "ImUmkreisVon10Metern")]
		ImUmkreisVon10Metern = 1
	}

	/// <summary>
	/// Auswahl der Hauptnutzung des Gebaeudes
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Gebaeudenutzung", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Gebaeudenutzung
	{
		/// <summary>
		/// Wohn- und Geschaeftsgebaeude
		/// </summary>
		[EnumMember(Value = "WohnGeschaeftsgebaeude")]
		WohnGeschaeftsgebaeude = 0,
		/// <summary>
		/// Geschaeftsgebaeude mit Betriebsraeumen
		/// </summary>
		[EnumMember(Value = "GeschaeftsBetriebsgebaeude")]
		GeschaeftsBetriebsgebaeude = 1,
		/// <summary>
		/// Lagergebaeude
		/// </summary>
		[EnumMember(Value = "Lagergebaeude")]
		Lagergebaeude = 2,
		/// <summary>
		/// Kiosk / Container
		/// </summary>
		[EnumMember(Value = "KioskContainer")]
		KioskContainer = 3,
		/// <summary>
		/// Behelfsbau
		/// </summary>
		[EnumMember(Value = "Behelfsbau")]
		Behelfsbau = 4,
		/// <summary>
		/// Traglufthalle
		/// </summary>
		[EnumMember(Value = "Traglufthalle")]
		Traglufthalle = 5,
		/// <summary>
		/// Zelt
		/// </summary>
		[EnumMember(Value = "Zelt")]
		Zelt = 6,
		/// <summary>
		/// offene Seiten
		/// </summary>
		[EnumMember(Value = "offeneSeiten")]
		offeneSeiten = 7,
		/// <summary>
		/// Stillgelegter Betrieb
		/// </summary>
		[EnumMember(Value = "stillgelegterBetrieb")]
		stillgelegterBetrieb = 8
	}

	/// <summary>
	/// Art des verwendeten Geraetes - aktuell nur für Sondergeraete einsetzbar
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Geraet", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Geraet
	{
		/// <summary>
		/// Digitalkamera
		/// </summary>
		[EnumMember(Value = "Digitalkamera")]
		Digitalkamera = 0
	}

	/// <summary>
	/// Mögliche Spezifikation der Gewerbe-Produkte (Art des Versicherungsschutzes)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Kategorie", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Kategorie
	{
		/// <summary>
		/// Geschaeftsinhalt
		/// </summary>
		[EnumMember(Value = "Geschaeftsinhalt")]
		Geschaeftsinhalt = 0,
		/// <summary>
		/// Geschaeftsglas
		/// </summary>
		[EnumMember(Value = "GeschaeftsGlas")]
		GeschaeftsGlas = 1,
		/// <summary>
		/// Technische Versicherung
		/// </summary>
		[EnumMember(Value = "technischeVersicherung")]
		technischeVersicherung = 2,
		/// <summary>
		/// Existenz-Betriebsuntebrechung
		/// </summary>
		[EnumMember(Value = "EBU")]
		ExistenzBetriebsUnterbrechnung_EBU = 3,
		/// <summary>
		/// Umwelt-Schaeden-Schutz
		/// </summary>
		[EnumMember(Value = "UmweltSchutz")]
		UmweltSchutz = 4
	}

	/// <summary>
	/// Sicherheitsvorschriften Uebersicht
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Sicherheitsstufe", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Sicherheitsstufe
	{
		/// <summary>
		/// Gegenstand ohne Sicherung
		/// </summary>
		[EnumMember(Value = "keiner")]
		keiner = 0,
		/// <summary>
		/// Keine Schutzanforderungen
		/// </summary>
		[EnumMember(Value = "VdS0")]
		VdS0 = 1,
		/// <summary>
		/// Stahlschrank der ehemaligen Klasse B
		/// </summary>
		[EnumMember(Value = "StahlschrankB")]
		StahlschrankB = 2,
		/// <summary>
		/// Einmauerschrank der ehemaligen Klasse B
		/// </summary>
		[EnumMember(Value = "EinmauerschrankB")]
		EinmauerschrankB = 3,
		/// <summary>
		/// Grundstufe 1: Haushalts- und Bueroeinrichtungen; Standardware
		/// </summary>
		[EnumMember(Value = "VdS1")]
		VdS1 = 4,
		/// <summary>
		/// Wertschrank der ehemaligen Klasse C, Einbruchfestigkeit 1
		/// </summary>
		[EnumMember(Value = "WertschrankC1")]
		WertschrankC1 = 5,
		/// <summary>
		/// Grundstufe 2: Gewerbliche und industrielle Einrichtungen, Zahlungsmittel bis 5.000 Euro, wertvolle Warenvorraete
		/// </summary>
		[EnumMember(Value = "VdS2")]
		VdS2 = 6,
		/// <summary>
		/// Wertschrank der ehemaligen Klasse C, Einbruchfestigkeit 2
		/// </summary>
		[EnumMember(Value = "WertschrankC2")]
		WertschrankC2 = 7,
		/// <summary>
		/// Geldschrank der ehemaligen Klasse S1
		/// </summary>
		[EnumMember(Value = "gepanzerterGeldschrank")]
		gepanzerterGeldschrank = 8,
		/// <summary>
		/// Hoehere Stufe: Wertsachen, Einbruchfestigkeit 3
		/// </summary>
		[EnumMember(Value = "VdS3")]
		VdS3 = 9,
		/// <summary>
		/// Panzerschrank der ehemaligen Klasse D, Einbruchfestigkeit 1
		/// </summary>
		[EnumMember(Value = "PanzerschrankD1")]
		PanzerschrankD1 = 10,
		/// <summary>
		/// Einbruchfestigkeit 4
		/// </summary>
		[EnumMember(Value = "VdS4")]
		VdS4 = 11,
		/// <summary>
		/// Panzerschrank der ehemaligen Klasse D, Einbruchfestigkeit 2
		/// </summary>
		[EnumMember(Value = "PanzerschrankD2")]
		PanzerschrankD2 = 12,
		/// <summary>
		/// Einbruchfestigkeit 5
		/// </summary>
		[EnumMember(Value = "VdS5")]
		VdS5 = 13,
		/// <summary>
		/// Einbruchfestigkeit 6
		/// </summary>
		[EnumMember(Value = "VdS6")]
		VdS6 = 14,
		/// <summary>
		/// Panzerschrank der ehemaligen Klasse E
		/// </summary>
		[EnumMember(Value = "PanzerschrankE")]
		PanzerschrankE = 15
	}

	/// <summary>
	/// Summengruppen fuer die SummenObjekte
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_SummenGruppe", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_SummenGruppe
	{
		/// <summary>
		/// Einrichtung
		/// </summary>
		[EnumMember(Value = "Einrichtung")]
		Einrichtung = 0,
		/// <summary>
		/// Ertragsausfall
		/// </summary>
		[EnumMember(Value = "Ertragsausfall")]
		Ertragsausfall = 1,
		/// <summary>
		/// Vorrat
		/// </summary>
		[EnumMember(Value = "Vorrat")]
		Vorrat = 2
	}

	/// <summary>
	/// Aenderung der Versicherungssumme zum naechsten Hauptfaelligkeitstermin, Angaben gelten getrennt für Betriebseinrichtung und Vorraete.
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Summenanpassung", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Summenanpassung
	{
		/// <summary>
		/// Neue Versicherungssumme nach Verbraucherpreisindex Deutschland des Statistischen Bundesamts Wiesbaden
		/// </summary>
		[EnumMember(Value = "Dynamik")]
		Dynamik = 0,
		/// <summary>
		/// Keine Anpassung zum Hauptfaelligkeitstermin
		/// </summary>
		[EnumMember(Value = "KeineSummenanpassung")]
		KeineSummenanpassung = 1,
		/// <summary>
		/// Versicherung auf Stichtagsbasis
		/// </summary>
		[EnumMember(Value = "Stichtagsversicherung")]
		Stichtagsversicherung = 2,
		/// <summary>
		/// Neue Versicherungssummme mit Wertzuschlag nach Preisbasis 1970.
		/// </summary>
		[EnumMember(Value = "WertzuschlagPreisbasis1970")]
		WertzuschlagPreisbasis1970 = 3,
		/// <summary>
		/// Neue Versicherungssummme mit Wertzuschlag nach Preisbasis 1971.
		/// </summary>
		[EnumMember(Value = "WertzuschlagPreisbasis1971")]
		WertzuschlagPreisbasis1971 = 4
	}

	/// <summary>
	/// Auswahl der Art der Summenermittlung, aus der hervorgehen soll, wie der Endbetrag der Summe zustande kommt.
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Summenermittlung", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Summenermittlung
	{
		/// <summary>
		/// Keine Berücksichtigung von Einzelwerten, weder für Betriebseinrichtungen noch für Vorräte.
		/// </summary>
		[EnumMember(Value = "OhneWertanlyse")]
		OhneWertanlyse = 0,
		/// <summary>
		/// Mit Wertanalyse in Form einer Tabelle
		/// </summary>
		[EnumMember(Value = "WertanalyseMitTabelle")]
		WertanalyseMitTabelle = 1
	}

	/// <summary>
	/// Lage des Tanks
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_TankLage", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_TankLage
	{
		/// <summary>
		/// oberirdisch ohne Tankwanne
		/// </summary>
		[EnumMember(Value = "oberirdischFrei")]
		oberirdischFrei = 0,
		/// <summary>
		/// oberirdisch im Haus
		/// </summary>
		[EnumMember(Value = "orerirdischImHaus")]
		orerirdischImHaus = 1,
		/// <summary>
		/// unterirdisch
		/// </summary>
		[EnumMember(Value = "unterirdisch")]
		unterirdisch = 2
	}

	/// <summary>
	/// Auswahl der Vereinbarungen des Versicherungsnehmers
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Vereinbarung", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Vereinbarung
	{
		/// <summary>
		/// Einbruchsicherung ist im Gebaeude vorhanden
		/// </summary>
		[EnumMember(Value = "vorhanden")]
		vorhanden = 0,
		/// <summary>
		/// Einbruchsicherung wurde zugesagt
		/// </summary>
		[EnumMember(Value = "vereinbart")]
		vereinbart = 1,
		/// <summary>
		/// Einbruchsicherung wird unverzüglich nachgeholt
		/// </summary>
		[EnumMember(Value = "unverzueglichVereinbart")]
		unverzueglichVereinbart = 2
	}

	/// <summary>
	/// Art des Versicherungswerts für Objekte mit ursprünglich 4x-Schlüssel.
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_Versicherungswert", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_Versicherungswert
	{
		/// <summary>
		/// Neuwert
		/// </summary>
		[EnumMember(Value = "Neuwert")]
		Neuwert = 0,
		/// <summary>
		/// Zeitwert
		/// </summary>
		[EnumMember(Value = "Zeitwert")]
		Zeitwert = 1,
		/// <summary>
		/// Gemeiner Wert
		/// </summary>
		[EnumMember(Value = "GemeinerWert")]
		GemeinerWert = 2,
		/// <summary>
		/// Wiederbeschaffungswert
		/// </summary>
		[EnumMember(Value = "Wiederbeschaffungswert")]
		Wiederbeschaffungswert = 3,
		/// <summary>
		/// Verkaufspreis
		/// </summary>
		[EnumMember(Value = "Verkaufspreis")]
		Verkaufspreis = 4
	}

	/// <summary>
	/// Regelmässiger Wartungs- und Pflegeintervall
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "ST_WartungUndPflege", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public enum BT_ST_WartungUndPflege
	{
		/// <summary>
		/// Nicht regelmässig gewartet
		/// </summary>
		[EnumMember(Value = "NichtGewartet")]
		NichtGewartet = 0,
		/// <summary>
		/// Regelmässige Wartung
		/// </summary>
		[EnumMember(Value = "RegelmaessigGewartet")]
		RegelmaessigGewartet = 1
	}
}
