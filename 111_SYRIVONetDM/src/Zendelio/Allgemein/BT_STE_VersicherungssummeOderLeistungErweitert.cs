namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Versicherungssumme oder Leistung
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VersicherungssummeOderLeistungErweitert", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public enum BT_STE_VersicherungssummeOderLeistungErweitert
	{
		
		///<summary>
		///Beitragssumme (GVNG)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Beitragssumme")]
		Beitragssumme,
		
		///<summary>
		///Deckungssumme eines Bündelungsschadens
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeTaetigkeitsschaden")]
		DeckungssummeTaetigkeitsschaden,
		
		///<summary>
		///Vorsorge Leistung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungVorsorge")]
		BestattungVorsorge,
		
		///<summary>
		///Gebühren/Professionelles Auftreten
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungGebuehr")]
		BestattungGebuehr,
		
		///<summary>
		///Grabpflege Leistung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungGrabpflege")]
		BestattungGrabpflege,
		
		///<summary>
		///Grabstätte mit Grabstein Leistung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungGrabstaette")]
		BestattungGrabstaette,
		
		///<summary>
		///Freies Kapital Leistung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BestattungFreiesKapital")]
		BestattungFreiesKapital,
		
		///<summary>
		///Versicherungssumme/Neuwert/Wiederbeschaffungswert
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZumWiederbeschaffungswert")]
		VersicherungssummeZumWiederbeschaffungswert,
		
		///<summary>
		///Versicherungssumme/gemeiner Wert
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZuGemeinenWert")]
		VersicherungssummeZuGemeinenWert,
		
		///<summary>
		///Versicherungssumme zum Neuwert/Wiederbeschaffungswert
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZumNeuwertWiederbeschaffungswert")]
		VersicherungssummeZumNeuwertWiederbeschaffungswert,
		
		///<summary>
		///Bruchteil Betriebseinrichtung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BruchteilBetriebseinrichtung")]
		BruchteilBetriebseinrichtung,
		
		///<summary>
		///Bruchteil Vorraete
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BruchteilVorraete")]
		BruchteilVorraete,
		
		///<summary>
		///Rentengarantiefaktor
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rentengarantiefaktor")]
		Rentengarantiefaktor,
		
		///<summary>
		///Glaettungsfaktor
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Glaettungsfaktor")]
		Glaettungsfaktor,
		
		///<summary>
		///RentenfaktorGesamt
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RentenfaktorGesamt")]
		RentenfaktorGesamt,
		
		///<summary>
		///Bonusrente
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Bonusrente")]
		Bonusrente,
		
		///<summary>
		///maximale Minderung Anfangsrente
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MaxMinderungAnfangsrente")]
		MaxMinderungAnfangsrente,
		
		///<summary>
		///Rentenfaktor Investment Basis
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RentenfaktorInvestmentBasis")]
		RentenfaktorInvestmentBasis,
		
		///<summary>
		///garantiertes Kapital
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Kapitalwert")]
		Kapitalwert,
		
		///<summary>
		///Garantierte Kapitalabfindung während der Aufschubphase
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteKapitalabfindungHVP")]
		GarantierteKapitalabfindungHVP,
		
		///<summary>
		///Die garantierte Hinterbliebenenrente wird auf Basis des garantierten Kapitals berechnet
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteHinterbliebenenrente")]
		GarantierteHinterbliebenenrente,
		
		///<summary>
		///garantierte Hinterbliebenenrente (Rentenfaktor*ANKG + Zusatzfaktor * (AEKG + ADKG))
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteHinterbliebenenrente")]
		GesamteHinterbliebenenrente,
		
		///<summary>
		///garantierte Rente (= RA/Rentenfaktor*ANKG) angefangen beim Sonderzahlungsstundungsendtermin der Aufschubphase bzw. mit Beginn Rentenzahlungsstundung bei Aufschub bis skalare Rente
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeginnAbrufphase")]
		GarantierteRenteBeginnAbrufphase,
		
		///<summary>
		///garantierte Rente (= RA/Rentenfaktor*ANKG) aus vorangegangenem Jahr
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRenteBeginnAbrufphase")]
		GesamteRenteBeginnAbrufphase,
		
		///<summary>
		///garantierte Rente (= RA/Rentenfaktor*ANKG) bis Ende der Abrufphase bzw. bis Ende der Rünstautung bei Aufschub bis skalare Rente
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteEndeAbrufphase")]
		GarantierteRenteEndeAbrufphase,
		
		///<summary>
		///garantierte Rente (= RA/Rentenfaktor*ANKG) aus dem Vorjahr.
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRenteEndeAbrufphase")]
		GesamteRenteEndeAbrufphase,
		
		///<summary>
		///eine garantierte Versicherungsleistung aufgrund der Beitragssumme + Garantiezins
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeiAblauf")]
		GarantierteRenteBeiAblauf,
		
		///<summary>
		///eine garantierte Versicherungsleistung aufgrund der Beitragssumme + Garantiezins ohne Zulagen
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteBeiAblaufOhneZulagen")]
		GarantierteRenteBeiAblaufOhneZulagen,
		
		///<summary>
		///Garantierte Rente aufgrund der Beitragssumme, die im Vorjahr für Alterseinkommen verwendet wurde.
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRenteTeilEA")]
		GarantierteRenteTeilEA,
		
		///<summary>
		///Schlussüberschussanteil bei Ablauf
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="UeberschussBeiAblauf")]
		UeberschussBeiAblauf,
		
		///<summary>
		///Überschussrente
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Gewinnrente")]
		Gewinnrente,
		
		///<summary>
		///wert für die buendelung, dh. der max monatsrente, die in den jahren 1 - ende byub ist
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="WertBUAbsicherung")]
		WertBUAbsicherung,
		
		///<summary>
		///Die Summe der beantragten Teilauszahlungen
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="SummeTeilauszahlungenGesamt")]
		SummeTeilauszahlungenGesamt,
		
		///<summary>
		///VP der zweiten Person
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteTodesfallleistungZweiteVP")]
		GarantierteTodesfallleistungZweiteVP,
		
		///<summary>
		///Die jeweilige Anzahl der Monate wird mit der ersten Folgebeitragszahlung berücksichtigt.
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="MonatlicheEntlastung")]
		MonatlicheEntlastung,
		
		///<summary>
		///Die Summe der Zinsen des Beitragsdepot KLPZ
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="SummeZinsertraegeBeitragsdepot")]
		SummeZinsertraegeBeitragsdepot,
		/// <summary>
		/// The EnumMember Value is the string sent on the wire. Changing it breaks the exchange
		/// with the partner system, while renaming the C# member does not. Member order sets the
		/// underlying integer values, so append new members at the end.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceErleben")]
		PoliceErleben,
		
		///<summary>
		///Die monatliche garantierte Rente.
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceMtlRente")]
		PoliceMtlRente,
		
		///<summary>
		///Mtl. Garantierte Leistung im Todesfall (Invalide), KLPZ
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceHinterbliebenenRente")]
		PoliceHinterbliebenenRente,
		
		///<summary>
		///Summe derBRuttobeiträge
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="SummeDerBruttobeitraege")]
		SummeDerBruttobeitraege,
		
		///<summary>
		///Jaehrliche Beitragssumme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="JaehrlicheBeitragssumme")]
		JaehrlicheBeitragssumme,
		
		///<summary>
		///Eine Kapitalabfindung
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceKapitalabfindung")]
		PoliceKapitalabfindung,
		
		///<summary>
		///Eine garantierte Leistung im Todesfall.
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTod")]
		PoliceTod,
		
		///<summary>
		///Eine garantierte Leistung im Todesfall (zweite Versicherungsperson)
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTod_VP2")]
		PoliceTod_VP2,
		/// <summary>
		/// No summary exists for this value. Its meaning follows only from the Value string
		/// PoliceTod_Rumpfjahr.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTod_Rumpfjahr")]
		PoliceTod_Rumpfjahr,
		
		///<summary>
		///Rendite_Prozentsatz
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rendite_Prozentsatz")]
		Rendite_Prozentsatz,
		
		///<summary>
		///Summe aus Vertragsguthaben Risikovorsorge + Garantiertem Vertragsguthaben Kapitalbildung.
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PoliceTeilsumme")]
		PoliceTeilsumme,
		
		///<summary>
		///25 Prozent der Versicherungssumme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungssumme25Prozent")]
		Versicherungssumme25Prozent,
		
		///<summary>
		///50 Prozent der Versicherungssumme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungssumme50Prozent")]
		Versicherungssumme50Prozent,
		
		///<summary>
		///75 Prozent der Versicherungssumme
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungssumme75Prozent")]
		Versicherungssumme75Prozent,
		
		///<summary>
		///Rentengarantiefaktor abweichend zu „Rentengarantiefaktor“, hier wird die Rentengarantiehöhe in Prozent zur BS benannt
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RentengarantiefaktorPIB")]
		RentengarantiefaktorPIB,
		
		///<summary>
		///Prozentanteil für die einzelnen garantierte Leistungen, zB für Rente aus EV, ADKG; EA
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ProzentBeitragssumme")]
		ProzentBeitragssumme,
		
		///<summary>
		///Aus diesen Beiträgen wurde das Kapital gebildet;Kap zu Beginn der Rentenphase KLHV
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EingezahltesKapitalHV")]
		EingezahltesKapitalHV,
		
		///<summary>
		///Aus diesen Beiträgen wurde das Kapital sofort gebildet
		///</summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EingezahltesKapitalZV")]
		EingezahltesKapitalZV,
	}
}
