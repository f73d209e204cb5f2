#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Analyse {
	using System.Xml.Serialization;
	
	/// <summary>
	/// Three attributes serve three serializers. Serializable supports runtime formatting, which
	/// stores the integer value. DataContract together with EnumMember drives
	/// DataContractSerializer. XmlType renames the type to ST_Versorgungsart in XML schema and
	/// output.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Versorgungsart", Namespace="http://www.bipro.net/namespace/analyse")]
	public enum BT_ST_Versorgungsart {
		
		/// <summary>
		/// No member before 100 has an explicit number, so values count up from 0:
		/// Berufsunfaehigkeit is 0, Alter 1, and so on up to Nein at 98. Inserting a member
		/// anywhere in that run shifts every later number by one. That changes the meaning of
		/// integers that were already stored.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "Berufsunfaehigkeit")]
		Berufsunfaehigkeit,
		
		[System.Runtime.Serialization.EnumMember(Value = "Alter")]
		Alter,
		
		[System.Runtime.Serialization.EnumMember(Value = "Tod")]
		Tod,

		[System.Runtime.Serialization.EnumMember(Value = "Pflege")]
		Pflege,
		
		[System.Runtime.Serialization.EnumMember(Value = "Krankentagegeld")]
		Krankentagegeld,
		
		[System.Runtime.Serialization.EnumMember(Value = "Unfall")]
		Unfall,
		
		[System.Runtime.Serialization.EnumMember(Value = "UnfallHoechst")]
		UnfallHoechst,
		
		[System.Runtime.Serialization.EnumMember(Value = "UnfallTod")]
		UnfallTod,

		[System.Runtime.Serialization.EnumMember(Value = "Kinderversorgung")]
		Kinderversorgung,
		
		[System.Runtime.Serialization.EnumMember(Value = "HalbeErwerbsminderungsrente")]
		HalbeErwerbsminderungsrente,

		[System.Runtime.Serialization.EnumMember(Value = "KleineWitwenrente")]
		KleineWitwenrente,
		
		[System.Runtime.Serialization.EnumMember(Value = "Witwengeld")]
		Witwengeld,
		
		[System.Runtime.Serialization.EnumMember(Value = "Halbwaisengeld")]
		Halbwaisengeld,
		
		[System.Runtime.Serialization.EnumMember(Value = "DreadDisease")]
		DreadDisease,

		/// <summary>
		/// From here the entries sit without blank lines. Spacing has no effect, but order still
		/// fixes each value: AltersrenteRV is 14, and alleArten further down is 62.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "AltersrenteRV")]
		AltersrenteRV,
		[System.Runtime.Serialization.EnumMember(Value = "Eigen_ab_2005_fak")]
		Eigen_ab_2005_fak,
		[System.Runtime.Serialization.EnumMember(Value = "Grund")]
		Grund,
		[System.Runtime.Serialization.EnumMember(Value = "PERSV_Altersversorgung")]
		PERSV_Altersversorgung,
		[System.Runtime.Serialization.EnumMember(Value = "PERSV_AltersvsgBeamtenrecht")]
		PERSV_AltersvsgBeamtenrecht,
		[System.Runtime.Serialization.EnumMember(Value = "PERSV_EventuelleBeamtenversorgung")]
		PERSV_EventuelleBeamtenversorgung,
		[System.Runtime.Serialization.EnumMember(Value = "PERSV_ZusatzbausteinVersorgung")]
		PERSV_ZusatzbausteinVersorgung,
		[System.Runtime.Serialization.EnumMember(Value = "Rente")]
		Rente,
		[System.Runtime.Serialization.EnumMember(Value = "SteuerFrei_DKonto")]
		SteuerFrei_DKonto,
		[System.Runtime.Serialization.EnumMember(Value = "bAV_Abgabe_SteuerFrei")]
		bAV_Abgabe_SteuerFrei,
		[System.Runtime.Serialization.EnumMember(Value = "Krankenzusatzversicherung")]
		Krankenzusatzversicherung,
		[System.Runtime.Serialization.EnumMember(Value = "InvaliditaetsLeistungMonatlich")]
		InvaliditaetsLeistungMonatlich,
		[System.Runtime.Serialization.EnumMember(Value="Risiko_Versorgung")]
		Risiko_Versorgung,
		[System.Runtime.Serialization.EnumMember(Value="TeilweiseErwerbsminderung")]
		TeilweiseErwerbsminderung,
		[System.Runtime.Serialization.EnumMember(Value="VolleErwerbsminderung")]
		VolleErwerbsminderung,
		[System.Runtime.Serialization.EnumMember(Value="KV")]
		KV,
		[System.Runtime.Serialization.EnumMember(Value="PflegezusatzversicherungZahlbeitragV")]
		PflegezusatzversicherungZahlbeitragV,
		[System.Runtime.Serialization.EnumMember(Value = "KrankenhausSumme")]
		KrankenhausSumme,
		[System.Runtime.Serialization.EnumMember(Value = "UnfallGruppe")]
		UnfallGruppe,
		[System.Runtime.Serialization.EnumMember(Value = "UnfallKrankenhausGeld")]
		UnfallKrankenhausGeld,
		[System.Runtime.Serialization.EnumMember(Value = "WiederverheirateteWitweRenteErsteEhe")]
		WiederverheirateteWitweRenteErsteEhe,
		[System.Runtime.Serialization.EnumMember(Value = "Kapitalbedarf")]
		Kapitalbedarf,
		[System.Runtime.Serialization.EnumMember(Value = "Todesfallkapital")]
		Todesfallkapital,
		[System.Runtime.Serialization.EnumMember(Value = "Bestattungskosten")]
		Bestattungskosten,
		[System.Runtime.Serialization.EnumMember(Value = "Scheidung")]
		Scheidung,
		[System.Runtime.Serialization.EnumMember(Value = "Sterbegeld")]
		Sterbegeld,
		[System.Runtime.Serialization.EnumMember(Value = "SonstigeZusatzVersorgung")]
		SonstigeZusatzVersorgung,
		[System.Runtime.Serialization.EnumMember(Value = "AltersvorsorgeBAV")]
		AltersvorsorgeBAV,
		[System.Runtime.Serialization.EnumMember(Value = "AltersvorsorgePrivat")]
		AltersvorsorgePrivat,
		[System.Runtime.Serialization.EnumMember(Value = "PrivateRente")]
		PrivateRente,
		[System.Runtime.Serialization.EnumMember(Value = "RiesterRente")]
		RiesterRente,
		[System.Runtime.Serialization.EnumMember(Value = "anbLebensversicherung")]
		anbLebensversicherung,
		[System.Runtime.Serialization.EnumMember(Value = "aupLebensversicherung")]
		aupLebensversicherung,
		[System.Runtime.Serialization.EnumMember(Value = "npLebensversicherung")]
		npLebensversicherung,
		[System.Runtime.Serialization.EnumMember(Value="Ambulant")]
		Ambulant,
		[System.Runtime.Serialization.EnumMember(Value = "BEAMTENVERSORGUNGSWERK_9")]
		BEAMTENVERSORGUNGSWERK_9,
		[System.Runtime.Serialization.EnumMember(Value = "BerufsunfaehigkeitHinterbliebene")]
		BerufsunfaehigkeitHinterbliebene,
		[System.Runtime.Serialization.EnumMember(Value = "Betrieblich")]
		Betrieblich,
		[System.Runtime.Serialization.EnumMember(Value = "Erwerbsminderung")]
		Erwerbsminderung,
		[System.Runtime.Serialization.EnumMember(Value = "Erwerbsunfaehigkeit")]
		Erwerbsunfaehigkeit,
		[System.Runtime.Serialization.EnumMember(Value = "GESETZLICHE_VERSORGUNG_0")]
		GESETZLICHE_VERSORGUNG_0,
		[System.Runtime.Serialization.EnumMember(Value = "Gesamtversorgung")]
		Gesamtversorgung,
		[System.Runtime.Serialization.EnumMember(Value = "GesetzlicheRente_00")]
		GesetzlicheRente_00,
		[System.Runtime.Serialization.EnumMember(Value = "KapitalzahlungAlsANK")]
		KapitalzahlungAlsANK,
		/// <summary>
		/// DataContractSerializer matches XML text against this Value string, while XmlSerializer
		/// uses the member name. Renaming the C# member alone therefore keeps the data-contract
		/// text but changes the XmlSerializer text.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "Leistung_90_Prozent_des_letzten_Nettoeinkommens_80_Prozent_des_letzten_Nettoeinkommens_1")]
		Leistung_90_Prozent_des_letzten_Nettoeinkommens_80_Prozent_des_letzten_Nettoeinkommens_1,
		[System.Runtime.Serialization.EnumMember(Value = "MindestSite_1")]
		MindestSite_1,
		[System.Runtime.Serialization.EnumMember(Value = "VollRenteGRV")]
		VollRenteGRV,
		[System.Runtime.Serialization.EnumMember(Value = "Waisenversorgung")]
		Waisenversorgung,
		[System.Runtime.Serialization.EnumMember(Value = "alleArten")]
		alleArten,
		[System.Runtime.Serialization.EnumMember(Value="Aktive")]
		Aktive,
		[System.Runtime.Serialization.EnumMember(Value="Anwaerter")]
		Anwaerter,
		[System.Runtime.Serialization.EnumMember(Value="AnwartschaftDG")]
		AnwartschaftDG,
		[System.Runtime.Serialization.EnumMember(Value="AnwartschaftDN")]
		AnwartschaftDN,
		[System.Runtime.Serialization.EnumMember(Value="Unverfallbarkeit")]
		Unverfallbarkeit,
		[System.Runtime.Serialization.EnumMember(Value="aktiv")]
		aktiv,
		[System.Runtime.Serialization.EnumMember(Value="ausgeschieden")]
		ausgeschieden,
		[System.Runtime.Serialization.EnumMember(Value = "VozVersichert")]
		VozVersichert,
		[System.Runtime.Serialization.EnumMember(Value = "BU_DU")]
		BU_DU,
		[System.Runtime.Serialization.EnumMember(Value = "EU")]
		EU,
		[System.Runtime.Serialization.EnumMember(Value = "Beamtenpension")]
		Beamtenpension,
		[System.Runtime.Serialization.EnumMember(Value = "BasisDatenKunde")]
		BasisDatenKunde,
		[System.Runtime.Serialization.EnumMember(Value = "VersorgungungBeiBU")]
		VersorgungungBeiBU,
		[System.Runtime.Serialization.EnumMember(Value = "VersorgungungImAlter")]
		VersorgungungImAlter,
		[System.Runtime.Serialization.EnumMember(Value = "Todesfallleistung")]
		Todesfallleistung,
		[System.Runtime.Serialization.EnumMember(Value = "KeineVorgabe")]
		KeineVorgabe,
		[System.Runtime.Serialization.EnumMember(Value = "BetrieblicheAltersvorsorge")]
		BetrieblicheAltersvorsorge,
		[System.Runtime.Serialization.EnumMember(Value = "EigeneBerufsunfaehigkeitsrente")]
		EigeneBerufsunfaehigkeitsrente,
		[System.Runtime.Serialization.EnumMember(Value = "AlterBeiErst")]
		AlterBeiErst,
		[System.Runtime.Serialization.EnumMember(Value = "ArbeitsFaehigkeit")]
		ArbeitsFaehigkeit,
		[System.Runtime.Serialization.EnumMember(Value = "BU_Halb")]
		BU_Halb,
		[System.Runtime.Serialization.EnumMember(Value = "BetrieblichAbsicherung")]
		BetrieblichAbsicherung,
		[System.Runtime.Serialization.EnumMember(Value = "GesetzlicheRenten")]
		GesetzlicheRenten,
		[System.Runtime.Serialization.EnumMember(Value = "Gliedertaxe")]
		Gliedertaxe,
		[System.Runtime.Serialization.EnumMember(Value = "Invaliditaet")]
		Invaliditaet,
		[System.Runtime.Serialization.EnumMember(Value = "Leibrente")]
		Leibrente,
		[System.Runtime.Serialization.EnumMember(Value = "MaximaleRenteimAlter")]
		MaximaleRenteimAlter,
		[System.Runtime.Serialization.EnumMember(Value = "RISIKO")]
		RISIKO,
		[System.Runtime.Serialization.EnumMember(Value = "RisikoVersicherung")]
		RisikoVersicherung,
		[System.Runtime.Serialization.EnumMember(Value = "bAV")]
		bAV,
		[System.Runtime.Serialization.EnumMember(Value = "gesetzlich")]
		gesetzlich,
		[System.Runtime.Serialization.EnumMember(Value = "Arbeitskraftsicherung")]
		Arbeitskraftsicherung,
		[System.Runtime.Serialization.EnumMember(Value = "LeistungBeiTodOderRente")]
		LeistungBeiTodOderRente,
		// Appended for the bAV front end (093).
		[System.Runtime.Serialization.EnumMember(Value = "Past")]
		Past,
		[System.Runtime.Serialization.EnumMember(Value = "Future")]
		Future,
		/// <summary>
		/// Nein is 98, after Past at 96 and Future at 97. Only 99 is free before the explicit 100,
		/// so adding two members here would give 100 a second name, which C# allows without a
		/// warning.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value = "Nein")]
		Nein,
		/// <summary>
		/// Numbering restarts explicitly at 100, so Beihilfe_3 is 101 and Wert_3 is 117. These
		/// values do not move when members above are added or removed. None of these eighteen
		/// members has an EnumMember attribute. XmlSerializer writes them by name, but under
		/// DataContractSerializer they are not part of the contract.
		/// </summary>
		BeihilfeErgaenzungsversicherung = 100,
		Beihilfe_3,
		Gesundheitsversicherung,
		GewuenschteArtAmbulant,
		GuenstigsteVersorgung,
		K_01,
		Kranken,
		KrankenPKV,
		KrankenVoll,
		Kranken_03,
		Krankenversicherung,
		Krankenversicherung_03,
		NPV,
		PFL_019,
		PKV,
		PflegeKomplett,
		Subside,
		Wert_3,
	}
}

#pragma warning restore 1591
