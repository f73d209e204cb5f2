/*
 * Defines the fixed value sets and small property contracts that describe legal-protection
 * insurance data for serialization under one shared XML namespace. Each enum member carries an
 * EnumMemberAttribute whose string is the value DataContractSerializer reads and writes.
 * XmlTypeAttribute sets the XML type name and namespace for XmlSerializer. No member is given an
 * explicit number, so within every enum the int values run 0, 1, 2… in declaration order, no
 * matter what digits appear in a member's name or wire string. The three interfaces at the end use
 * these enums and types from the Datentypen namespace in nullable properties for a building, its
 * units and a plot of land, where null means the value was not supplied.
 */
namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz
{
	/// <summary>
	/// The XML type name drops the BT_ prefix of the C# name, so schema and code names differ on
	/// purpose. The same namespace string recurs on every enum here and keeps them in one schema.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_ArtImmobilienrechtsschutz", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_ArtImmobilienrechtsschutz : int
	{
		/// <summary>
		/// With DataContractAttribute on an enum, DataContractSerializer only accepts members that
		/// carry EnumMemberAttribute. A member added without it cannot be serialized.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MieterUndEigentuemer")]
		MieterUndEigentuemer,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Vermieter")]
		Vermieter,
	}

	/// <summary>
	/// Wire strings here are compared exactly. "Verkehr" and "Familie" also occur in other enums of
	/// this namespace, but each enum is its own type, so this does not clash.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_ArtVerkehrsrechtsschutz", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_ArtVerkehrsrechtsschutz : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Fahrer")]
		Fahrer,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Fahrzeug")]
		Fahrzeug,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Verkehr")]
		Verkehr,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Familie")]
		Familie,
		/// <summary>
		/// The C# name differs from its wire string. DataContractSerializer writes "PKWVN", while
		/// XmlSerializer, which ignores EnumMemberAttribute, writes the C# name.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PKWVN")]
		VerkehrsRechtsschutzFuer_PKWVN,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Torrania")]
		Torrania,

		/// <summary>
		/// The wire string contains a non-ASCII letter, so it appears in the output in the writer's
		/// character encoding. It must match exactly, umlaut included, when read back.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Sportschützen_Rechtsschutz")]
		Sportschützen_Rechtsschutz,
	}

	/// <summary>
	/// Mixes numeric codes "01" to "06" with plain words. The numeric ones keep their leading zero
	/// only as strings: Wohnung_01 has int value 0, not 1.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Gebaeudeeinheit", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Gebaeudeeinheit : int
	{
		/// <summary>
		/// Example: Bootsliegeplatz_05 is serialized by DataContractSerializer as "05" but has int
		/// value 4. Code that casts to int must not use the suffix.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"01")]
		Wohnung_01,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"02")]
		Gewerbeeinheit_02,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"03")]
		Einliegerwohnung_03,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"04")]
		GarageAbstellplatz_04,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"05")]
		Bootsliegeplatz_05,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"06")]
		Einfamilienhaus_06,

		/// <summary>
		/// The word-valued members continue the numbering after the coded ones, so Eigentumswohnung
		/// is 6, Haus 7 and MietwohnungGarage 8. Inserting a member above them shifts these
		/// numbers.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Eigentumswohnung")]
		Eigentumswohnung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Haus")]
		Haus,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"MietwohnungGarage")]
		MietwohnungGarage,
	}

	/// <summary>
	/// The digit suffix repeats the wire string, not the int value. (int)Inland_1 is 0 and
	/// (int)Weltweit_5 is 4.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Geltungsbereich", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Geltungsbereich : int
	{
		/// <summary>
		/// An unset nullable property of this type is null. Without the nullable,
		/// default(BT_ST_Geltungsbereich) would be Inland_1, because it is the member with value 0.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"1")]
		Inland_1,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"2")]
		EuroAuslandpaUndMittlemeerstaaten_2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"3")]
		EuropaUndMittelmeerstaaten_3,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"4")]
		AuslandWeltweit_4,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"5")]
		Weltweit_5,
	}

	/// <summary>
	/// The string "Anhänger" here differs in spelling from "Anhaenger" in BT_ST_Leistungsart.
	/// Values cannot be carried from one enum to the other by string.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_KennzeichenartRechtsschutz", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_KennzeichenartRechtsschutz : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"GruenesKennzeichen")]
		GruenesKennzeichen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SchwarzesKennzeichen")]
		SchwarzesKennzeichen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"AmtlichesKennzeichen")]
		AmtlichesKennzeichen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"VersicherungsKennzeichen")]
		VersicherungsKennzeichen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SaisonKennzeichen")]
		SaisonKennzeichen,

		/// <summary>
		/// Another wire string with an umlaut, which the same exact-match rule applies to.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Anhänger")]
		Anhänger,
		/// <summary>
		/// The single-letter members E and K use their own letter as wire string. Their int values
		/// are 6 and 7.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"E")]
		E,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"K")]
		K,
		/// <summary>
		/// The long name and its wire string are identical, so both serializers produce the same
		/// text for it.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"KraftleichtfahrzeugMitZulässigemGesamtgewichtVon41bis85Tonnen")]
		KraftleichtfahrzeugMitZulässigemGesamtgewichtVon41bis85Tonnen,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Lkw")]
		Lkw,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Pkw")]
		Pkw,
	}

	/// <summary>
	/// The largest enum here. Coded values such as "62", "81", "68" and "13" are mixed with words,
	/// and the list is not sorted by code.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Leistungsart", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Leistungsart : int
	{
		/// <summary>
		/// The first member has int value 0 and wire string "62". Coded members sit at various
		/// positions, so their int values follow declaration order only.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"62")]
		ArbeitsrechtsschutzZusatzleistung_62,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Berufsrechtsschutz")]
		Berufsrechtsschutz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"JURCASH")]
		ZusatzleistungZuZB_JURCASH,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Verkehrsrechtsschutz")]
		Verkehrsrechtsschutz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"GarageUndAbstellplatz")]
		GarageUndAbstellplatz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"UnbebautesGrundstueck")]
		UnbebautesGrundstueck,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"VermieteteWohneinheit")]
		VermieteteWohneinheit,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Wohnsitz")]
		Wohnsitz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Anhaenger")]
		Anhaenger,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Nutzfahrzeug")]
		Nutzfahrzeug,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Omnibus")]
		Omnibus,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"PKWOmnibusWohnmobil")]
		PKWOmnibusWohnmobil,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SonderfahrzeugArbeitsmaschine")]
		SonderfahrzeugArbeitsmaschine,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"SpezialfahrzeugFuerVersehrte")]
		SpezialfahrzeugFuerVersehrte,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Zugmaschine")]
		Zugmaschine,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Zweirad")]
		Zweirad,
		/// <summary>
		/// WohnungsUndGrundstuecks_81 has int value 16 because it is the seventeenth member.
		/// AllgemeinerStrafRechtsschutz_68 and VerkehrsRechtsschutzIm_13 follow as 17 and 18.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"81")]
		WohnungsUndGrundstuecks_81,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"68")]
		AllgemeinerStrafRechtsschutz_68,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"13")]
		VerkehrsRechtsschutzIm_13,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"VierPfoten")]
		VierPfoten,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Internet")]
		Internet,
		/// <summary>
		/// "XXLBaustein" is also a wire string in BT_ST_Produkteigenschaft. The two members are
		/// unrelated values of different types.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"XXLBaustein")]
		XXLBaustein,

		/// <summary>
		/// Members with a non-ASCII wire string and underscores sit at the end, so adding them did
		/// not shift the int values of earlier members.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Maximal_zulässiges_Gesamtgewicht")]
		Maximal_zulässiges_Gesamtgewicht,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Windschutzscheibe_Scheinwerfer")]
		Windschutzscheibe_Scheinwerfer,
	}

	/// <summary>
	/// Privat_Beruf_1 keeps a digit in its wire string. It is still the string "Privat_Beruf_1",
	/// not a numeric code.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_LeistungsartBereich", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_LeistungsartBereich : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Privat")]
		Privat,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Verkehr")]
		Verkehr,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Immobilie")]
		Immobilie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Beruf")]
		Beruf,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Gewerbe")]
		Gewerbe,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Straf")]
		Straf,

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Privat_Beruf_1")]
		Privat_Beruf_1,

		/// <summary>
		/// LaufendeRechtsberatung is the last member, with int value 7.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"LaufendeRechtsberatung")]
		LaufendeRechtsberatung,
	}

	/// <summary>
	/// Two values only. Because Serviceleistung is 0, it is what an uninitialized, non-nullable
	/// field of this type holds.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_LeistungsartTyp", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_LeistungsartTyp : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Serviceleistung")]
		Serviceleistung,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Versicherungsleistung")]
		Versicherungsleistung,
	}

	/// <summary>
	/// Ordered from light to heavy, so the int values 0 to 2 rise with the class. Comparing ints
	/// keeps that order only while the declaration order is kept.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Nutzlastklasse", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Nutzlastklasse : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Leicht")]
		Leicht,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Mittelschwer")]
		Mittelschwer,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Schwer")]
		Schwer,
	}

	/// <summary>
	/// The wire strings begin with a lowercase letter, exactly like the member names, and must be
	/// sent in that case.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Nutzungszweck", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Nutzungszweck : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"zuWohnzwecken")]
		zuWohnzwecken,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"gewerblich")]
		gewerblich,
	}

	/// <summary>
	/// The members mix product roles with dependency and contribution markers. Their int values 0
	/// to 5 carry no ranking.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Produkteigenschaft", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Produkteigenschaft : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Hauptprodukt")]
		Hauptprodukt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Zusatzprodukt")]
		Zusatzprodukt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"XXLBaustein")]
		XXLBaustein,

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"BedingungsartenAbhaengig")]
		BedingungsartenAbhaengig,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"BedingungsartenUnabhaengig")]
		BedingungsartenUnabhaengig,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Beitrag")]
		Beitrag,
	}

	/// <summary>
	/// Selbststaendige and Versicherungsnehmer come after Single and Familie and take the int
	/// values 2 and 3.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Versichertenkreis", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Versichertenkreis : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Single")]
		Single,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Familie")]
		Familie,

		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Selbststaendige")]
		Selbststaendige,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Versicherungsnehmer")]
		Versicherungsnehmer,
	}

	/// <summary>
	/// The wire codes keep three digits with leading zeros. Hund_001 is written "001" but has int
	/// value 0; Katze_009 is "009" with int value 1.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_WeitereTierart", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_WeitereTierart : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"001")]
		Hund_001,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"009")]
		Katze_009,
	}

	/// <summary>
	/// Used by IBT_GebaeudeEinflussfaktoren.Wohnsitz below, where null means the kind of residence
	/// was not stated.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Wohnsitz", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Wohnsitz : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Hauptwohnsitz")]
		Hauptwohnsitz,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Zweitwohnsitz")]
		Zweitwohnsitz,
	}

	/// <summary>
	/// As in BT_ST_Geltungsbereich, the suffix is the wire code: Senior_1 has int value 0 and
	/// Existenzgruender_4 has int value 3.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"ST_Zielgruppe", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_ST_Zielgruppe : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"1")]
		Senior_1,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"2")]
		Junior_2,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"3")]
		MedizinischeHeilberufe_3,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"4")]
		Existenzgruender_4,
	}

	/// <summary>
	/// The STE_ prefix in the XML type name is taken over as BT_STE_ in C#, in the same pattern as
	/// the ST_ enums.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"STE_KonditionErweitert", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_STE_KonditionErweitert : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"AllIn")]
		AllIn,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"CrossSelling")]
		CrossSelling,
	}

	/// <summary>
	/// ECO and TOP share one long name stem and differ only in their suffix, which is also their
	/// wire string.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"STE_PaketErweitert", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_STE_PaketErweitert : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ECO")]
		PrivatBerufsUndVerkehrsrechtsschutzversicherung_ECO,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"TOP")]
		PrivatBerufsUndVerkehrsrechtsschutzversicherung_TOP,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"JALVELINPlus")]
		JALVELINPlus,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"Ab50")]
		Ab50,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ZuVerkehrsRS")]
		ZuVerkehrsRS,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"ZuPrivatBerufsRS")]
		ZuPrivatBerufsRS,
	}

	/// <summary>
	/// Grundtarif_0 happens to have int value 0, which matches its code. Haustarif_2 has int value
	/// 1, so the match does not hold beyond the first member.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(TypeName = @"STE_VarianteErweitert", Namespace = @"http://services.evrador.de/bipro/zendelio-rechtsschutz")]
	[System.Runtime.Serialization.DataContractAttribute]
	[System.Serializable]
	public enum BT_STE_VarianteErweitert : int
	{
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"0")]
		Grundtarif_0,
		[System.Runtime.Serialization.EnumMemberAttribute(Value = @"2")]
		Haustarif_2,
	}

	/// <summary>
	/// Every scalar property is nullable, so a caller can tell "not supplied" from a real value
	/// such as 0 or the first enum member. Mietwert has no meaning without Werteinheit, which gives
	/// its unit.
	/// </summary>
	public interface IBT_GebaeudeEinflussfaktoren
	{
		/// <summary>
		/// Mietwert
		/// </summary>
		decimal? Mietwert { get; set; }
		/// <summary>
		/// Mietwerteinheit
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit? Werteinheit { get; set; }
		/// <summary>
		/// Nutzung
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nutzung? Nutzung { get; set; }
		/// <summary>
		/// Wohnsitz
		/// </summary>
		BT_ST_Wohnsitz? Wohnsitz { get; set; }
		/// <summary>
		/// Gebäudeeigentum
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Gebaeudeeigentum? Gebaeudeeigentum { get; set; }
		/// <summary>
		/// Nutzungszweck
		/// </summary>
		BT_ST_Nutzungszweck? Nutzungszweck { get; set; }
		/// <summary>
		/// Gebäudeeinheit
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_Gebaeudeeinheit> Gebaeudeeinheit { get; set; }
	}
	/// <summary>
	/// The only property, ArtID, takes one value of BT_ST_Gebaeudeeinheit, or null when the kind of
	/// unit is unknown.
	/// </summary>
	public interface IBT_Gebaeudeeinheit
	{
		/// <summary>
		/// Art der Gebäudeeinheit
		/// </summary>
		BT_ST_Gebaeudeeinheit? ArtID { get; set; }
	}
	/// <summary>
	/// Uses the same BT_ST_Nutzung type as IBT_GebaeudeEinflussfaktoren.Nutzung, so land and
	/// buildings share one value set for their use.
	/// </summary>
	public interface IBT_GrundstueckEinflussfaktoren
	{
		/// <summary>
		/// Nutzung des Grundstücks
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nutzung? Nutzung { get; set; }
	}
}
