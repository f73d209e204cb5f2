/*
 * Declares key lists of the BiPRO datatypes namespace as C# enums. Each member is tied to the
 * exact text that appears in exchanged data. DataContract serialization reads the Value of each
 * EnumMember attribute, and the XmlType attribute supplies the XML type name and namespace.
 * XmlSerializer does not read EnumMember, so on that path it uses the member identifiers unless
 * XmlEnum attributes are added. A member's integer is its declaration position or an explicit
 * number, and it usually differs from its wire code, so convert through the attribute text rather
 * than by casting a code to int. No type here holds state or logic.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	/// <summary>
	/// Serializable lets runtime formatters store these enums by their underlying integer.
	/// Renumbering or reordering members therefore changes what stored data reads back as, while
	/// DataContract output depends only on the EnumMember text. An unset field of any of these
	/// types holds 0, which is the first declared member in this file's lists.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_UnfaehigkeitsZusatzAuspraegungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_STE_UnfaehigkeitsZusatzAuspraegungBasis
	{
		
		/// <summary>
		/// The identifier repeats the wire text after an underscore. Only the Value string takes
		/// part in the contract, so renaming the identifier leaves serialized data unchanged.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EU")]
		EU_EU = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EM")]
		EM_EM = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="BU")]
		BU_BU = 2,
		
		/// <summary>
		/// KomfortBU has no suffix because its identifier already equals its wire value.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KomfortBU")]
		KomfortBU = 3,
		
		/// <summary>
		/// The identifier carries a longer prefix, but the contract text is only UBU. A reader must
		/// send exactly that string for this member to be chosen.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="UBU")]
		UnfallBU_UBU = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DD")]
		DreadDisease_DD = 5,
		/// <summary>
		/// EnumMember is the same attribute as EnumMemberAttribute, because C# lets the Attribute
		/// suffix be dropped. With no explicit number, this member takes 6, one above
		/// DreadDisease_DD = 5.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="nichtsVergleichen")]
		nichtsVergleichen,
	}
	
	/// <summary>
	/// Lists which sum or benefit a figure refers to. Members run from 0 to 49 without gaps, so
	/// here the integer equals declaration order. Many names also appear in
	/// BT_STE_VorgabeBerechnungBasis with different integers: GarantierteRente is 2 here and 3
	/// there. Values must therefore pass between the two types by name or wire text, never by cast.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VersicherungssummeOderLeistungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_STE_VersicherungssummeOderLeistungBasis
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteAblaufleistung")]
		GarantierteAblaufleistung = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteAblaufleistung")]
		GesamteAblaufleistung = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRente")]
		GarantierteRente = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRente")]
		GesamteRente = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Erlebensfallleistung")]
		Erlebensfallleistung = 4,
		
		/// <summary>
		/// The KH and KU entries keep their prefixes in the wire text as well as in the identifier.
		/// They are matched exactly as written here.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KHDeckungssummePersonenschaden")]
		KHDeckungssummePersonenschaden = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KHDeckungssummeSachschaden")]
		KHDeckungssummeSachschaden = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KHDeckungssummeVermoegensschaden")]
		KHDeckungssummeVermoegensschaden = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeTod")]
		KUVersicherungssummeTod = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeInvaliditaet")]
		KUVersicherungssummeInvaliditaet = 9,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeTagegeld")]
		KUVersicherungssummeTagegeld = 10,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeKrankenhaustagegeld")]
		KUVersicherungssummeKrankenhaustagegeld = 11,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KUVersicherungssummeAnzahlPlaetze")]
		KUVersicherungssummeAnzahlPlaetze = 12,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteTodesfallleistung")]
		GarantierteTodesfallleistung = 13,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteTodesfallleistung")]
		GesamteTodesfallleistung = 14,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummePersonenschaden")]
		DeckungssummePersonenschaden = 15,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeSachschaden")]
		DeckungssummeSachschaden = 16,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeVermoegensschaden")]
		DeckungssummeVermoegensschaden = 17,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummePersonenSachschaden")]
		DeckungssummePersonenSachschaden = 18,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummeSachVermoegensschaden")]
		DeckungssummeSachVermoegensschaden = 19,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="DeckungssummePersonenSachVermoegensschaden")]
		DeckungssummePersonenSachVermoegensschaden = 20,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Erstrisikosumme")]
		Erstrisikosumme = 21,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungssumme")]
		Versicherungssumme = 22,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Hoechstentschaedigungssumme")]
		Hoechstentschaedigungssumme = 23,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeGleitenderNeuwert")]
		VersicherungssummeGleitenderNeuwert = 24,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeNeuwert")]
		VersicherungssummeNeuwert = 25,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="VersicherungssummeZeitwert")]
		VersicherungssummeZeitwert = 26,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Progression")]
		Progression = 27,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungAbInvaliditaetsgrad")]
		LeistungAbInvaliditaetsgrad = 28,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="RentenzahlungBisAlter")]
		RentenzahlungBisAlter = 29,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="EinmaligeLeistungBeiVollinvaliditaet")]
		EinmaligeLeistungBeiVollinvaliditaet = 30,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KrankentagegeldNachAmbulanterOP")]
		KrankentagegeldNachAmbulanterOP = 31,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="LeistungAbTag")]
		LeistungAbTag = 32,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KrankenhaustagegeldMitGenesungsgeld")]
		KrankenhaustagegeldMitGenesungsgeld = 33,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Blindenmonatsrente")]
		Blindenmonatsrente = 34,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ErweiterteGliedertaxe")]
		ErweiterteGliedertaxe = 35,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Krankentagegeld")]
		Krankentagegeld = 36,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Krankenhaustagegeld")]
		Krankenhaustagegeld = 37,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Pflegetagegeld")]
		Pflegetagegeld = 38,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Kurtagegeld")]
		Kurtagegeld = 39,
		
		/// <summary>
		/// The guaranteed and total care pension levels are six separate members, 40 to 45. They
		/// appear in the same order as in BT_STE_VorgabeBerechnungBasis, where they are 11 to 16,
		/// so the offset between the two types is 29 for these entries.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe1")]
		GarantiertePflegerenteStufe1 = 40,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe2")]
		GarantiertePflegerenteStufe2 = 41,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe3")]
		GarantiertePflegerenteStufe3 = 42,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe1")]
		GesamtePflegerenteStufe1 = 43,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe2")]
		GesamtePflegerenteStufe2 = 44,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe3")]
		GesamtePflegerenteStufe3 = 45,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Sofortleistung")]
		Sofortleistung = 46,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Werkstattbindung")]
		Werkstattbindung = 47,
		/// <summary>
		/// New entries are appended at the end with the next integer, as these two are. This keeps
		/// every existing integer stable for data stored by value.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Grundrente")]
		Grundrente = 48,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Tagegeld")]
		Tagegeld = 49,
	}
	
	/// <summary>
	/// Selects which amount a calculation default is expressed in. Its integers are its own: the
	/// premium entries take 0 to 2, and the shared benefit names start at 3. For example,
	/// GesamteAblaufleistung is 1 in BT_STE_VersicherungssummeOderLeistungBasis but 6 here.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VorgabeBerechnungBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_STE_VorgabeBerechnungBasis
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Bruttobeitrag")]
		Bruttobeitrag = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Nettobeitrag")]
		Nettobeitrag = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Fondsbeitrag")]
		Fondsbeitrag = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteRente")]
		GarantierteRente = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteRente")]
		GesamteRente = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteAblaufleistung")]
		GarantierteAblaufleistung = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteAblaufleistung")]
		GesamteAblaufleistung = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Erlebensfallleistung")]
		Erlebensfallleistung = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantierteTodesfallleistung")]
		GarantierteTodesfallleistung = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamteTodesfallleistung")]
		GesamteTodesfallleistung = 9,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Versicherungssumme")]
		Versicherungssumme = 10,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe1")]
		GarantiertePflegerenteStufe1 = 11,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe2")]
		GarantiertePflegerenteStufe2 = 12,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GarantiertePflegerenteStufe3")]
		GarantiertePflegerenteStufe3 = 13,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe1")]
		GesamtePflegerenteStufe1 = 14,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe2")]
		GesamtePflegerenteStufe2 = 15,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="GesamtePflegerenteStufe3")]
		GesamtePflegerenteStufe3 = 16,
	}
	
	/// <summary>
	/// Names the context a calculation default belongs to. It has eight members, 0 to 7, and each
	/// wire value equals the member identifier.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_VorgabeBerechnungKontextBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_STE_VorgabeBerechnungKontextBasis
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ArbeitskraftAbsicherung")]
		ArbeitskraftAbsicherung = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="KapitalbildendeVersicherung")]
		KapitalbildendeVersicherung = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="PflegeAbsicherung")]
		PflegeAbsicherung = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Produkt")]
		Produkt = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Rente")]
		Rente = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="TodesfallAbsicherung")]
		TodesfallAbsicherung = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="UnfallAbsicherung")]
		UnfallAbsicherung = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="ZulagenRente")]
		ZulagenRente = 7,
	}
	
	/// <summary>
	/// Wire values are four-digit codes kept as strings, so a leading zero is part of the value:
	/// "0210" matches, "210" does not. Identifiers end with the same code, but the integer is only
	/// the position in the list. For example, HundMengeneinheitAnzahl_3001 is 3.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_WagnisartBasis", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_STE_WagnisartBasis
	{
		
		/// <summary>
		/// The first entry is 0, so an unset field of this type reads as this member rather than as
		/// an empty value.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0210")]
		HeizoeltankOberirdischIn_0210 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0310")]
		HeizoeltankUnterirdisch_0310 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1599")]
		ZuschlagFuerBauenMitWert_1599 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3001")]
		HundMengeneinheitAnzahl_3001 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3010")]
		ReitUndZugtiereMengeneinheit_3010 = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8008")]
		BauherrenMengeneinheit_8008 = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8010")]
		BauherrenMitEigenerOder_8010 = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8017")]
		UnbebauteGrundstueckeInQm_8017 = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8018")]
		HausUndGrundbesitz_8018 = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8023")]
		HausUndGrundbesitzVon_8023 = 9,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8602")]
		JahresjagdscheinMengeneinheit_8602 = 10,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8603")]
		TagesjagdscheinMengeneinheit_8603 = 11,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9001")]
		PrivathaftpflichtMengeneinheit_9001 = 12,
		
		/// <summary>
		/// Three members share the prefix ZuschlagFuerMitversicherung. Only the code suffix keeps
		/// their identifiers and wire values apart, so the suffix must stay if these are renamed.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9005")]
		ZuschlagFuerMitversicherung_9005 = 13,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9012")]
		ZuschlagFuerMitversicherung_9012 = 14,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9015")]
		ZuschlagFuerMitversicherung_9015 = 15,
		
		/// <summary>
		/// The entries from 9410 to 9438 form a graded series in code order. Their integers, 16 to
		/// 23, follow that same order.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9410")]
		MotorbootBis7KWMengeneinheit_9410 = 16,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9432")]
		MotorbootBis18KWMengeneinheit_9432 = 17,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9433")]
		MotorbootBis37KWMengeneinheit_9433 = 18,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9434")]
		MotorbootBis59KWMengeneinheit_9434 = 19,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9435")]
		MotorbootBis74KWMengeneinheit_9435 = 20,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9436")]
		MotorbootBis92KWMengeneinheit_9436 = 21,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9437")]
		MotorbootBis110KWMengeneinheit_9437 = 22,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9438")]
		MotorbootUeber110KWAnzahl_9438 = 23,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9443")]
		SegelbootJachtBis50Qm_9443 = 24,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9445")]
		SegelbootJachtUeber50Qm_9445 = 25,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9453")]
		RuderbootePaddelbooteEtc_9453 = 26,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9462")]
		WindsurfbretterMengeneinheit_9462 = 27,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9470")]
		SegelbootJachtBis10Qm_9470 = 28,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9471")]
		SegelbootJachtBis15Qm_9471 = 29,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9472")]
		SegelbootJachtBis20Qm_9472 = 30,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9473")]
		SegelbootJachtBis30Qm_9473 = 31,
	}
	
	/// <summary>
	/// Wire values are two-digit strings that the identifiers end with, but the integers do not
	/// follow the codes. The list starts with "07" as 0, codes "01" to "06" come later as 22 to 27,
	/// and "99" is 32. Sorting or comparing by integer therefore does not give code order. An unset
	/// field reads as KuendigungRisikofortfall_07.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Abgangsgrund", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Abgangsgrund
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
		KuendigungRisikofortfall_07 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="08")]
		ErsatzversicherungInIn_08 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="09")]
		StornoZumAblaufKurzfristiger_09 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
		VertragsunterbrechungMit_10 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
		VertragsunterbrechungKFZ_11 = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
		NichtInKraftGetretenerAb_12 = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
		KuendigungDesErwerbers_13 = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
		TodVersicherungsnehmer_14 = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="15")]
		AltersablaufEndalter_15 = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="16")]
		Kuendigungsklausel_16 = 9,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="17")]
		Erlebensfallauszahlung_17 = 10,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="18")]
		AbgangAusRahmenvertrag_18 = 11,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="19")]
		BeitragsfreistellungVom_19 = 12,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="20")]
		Beitragsfreistellung39_20 = 13,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="21")]
		VertragsendeDurchTodDer_21 = 14,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="22")]
		VertragsendeDurchAblauf_22 = 15,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="23")]
		VertragsendeDurchHeirat_23 = 16,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="24")]
		Rueckkauf_24 = 17,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="25")]
		Verfall_25 = 18,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="26")]
		WechselZuAnderenPrivaten_26 = 19,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="27")]
		WechselZurGesetzlichen_27 = 20,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="28")]
		WechselZurGesetzlichen_28 = 21,
		
		/// <summary>
		/// Codes "01" to "06" are declared after "28", so they carry integers 22 to 27. For
		/// example, KuendigungVNZumAblauf_01 is 22 and KuendigungVUMangels39VVG_06 is 27.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
		KuendigungVNZumAblauf_01 = 22,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
		KuendigungVNImSchadenfall_02 = 23,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
		KuendigungVNBeiBeitragserhoehung_03 = 24,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
		KuendigungVUZumAblauf_04 = 25,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
		KuendigungVUImSchadenfall_05 = 26,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
		KuendigungVUMangels39VVG_06 = 27,
		
		/// <summary>
		/// Codes "29" to "32" continue after the block of lower codes, as integers 28 to 31. For
		/// example, AbgangNachTarifwechsel_32 is 31.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="29")]
		VertragstrennungZusammenlegung_29 = 28,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="30")]
		AgenturUndOderGeschaeftsstellenwechsel_30 = 29,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="31")]
		RuecktrittZBVerletzung_31 = 30,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="32")]
		AbgangNachTarifwechsel_32 = 31,
		
		/// <summary>
		/// This is the last explicitly numbered member, at 32. The entries after it take implicit
		/// integers.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="99")]
		SonstigeStornogruende_99 = 32,

		/// <summary>
		/// With no explicit numbers, these three take 33, 34 and 35 in turn. Their wire values are
		/// words rather than two-digit codes, so a reader that expects only numeric codes must also
		/// accept these strings.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="NACHSFOLGEPRODUKT")]
		NACHSFOLGEPRODUKT,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Vertragsdaten_andere")]
		Vertragsdaten_andere,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Nicht_wiederangelegt")]
		Nicht_wiederangelegt,
	}
	
	/// <summary>
	/// Contract-conclusion models keyed by word strings. Members 0 to 6 have EnumMember values
	/// equal to their identifiers.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Abschlussmodell", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Abschlussmodell
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Antragsmodell")]
		Antragsmodell = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="AntragsmodellMitStellvertreter")]
		AntragsmodellMitStellvertreter = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Invitatiomodell")]
		Invitatiomodell = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="InvitatiomodellMitStellvertreter")]
		InvitatiomodellMitStellvertreter = 3,
		
		/// <summary>
		/// unbekannt is an explicit member with integer 4; it is not the default. An unset field of
		/// this type reads as Antragsmodell = 0.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="unbekannt")]
		unbekannt = 4,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Onlineabschluss")]
		Onlineabschluss = 5,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Interimsgesellschaft")]
		Interimsgesellschaft = 6,
		Regelmodell_0 = 7,
	}
	
	/// <summary>
	/// Address types keyed by word strings rather than numeric codes.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Adresstyp", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Adresstyp
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="geschaeftlich")]
		geschaeftlich = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="privat")]
		privat = 1,

		/// <summary>
		/// With no explicit number, Direktadresse follows privat = 1 and becomes 2, just below the
		/// explicit Vs = 3. A member inserted after privat would push Direktadresse to 3, giving
		/// two members the same integer.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Direktadresse")]
		Direktadresse,

		[System.Runtime.Serialization.EnumMemberAttribute(Value="Vs")]
		Vs = 3,
	}
	
	/// <summary>
	/// The first six wire values are the single digits "0" to "5", and they equal their integers.
	/// In this list, and only for these six, the code digit and the integer name the same member.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Anredeschluessel", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Anredeschluessel
	{
		
		/// <summary>
		/// OhneAnrede_0 is 0, so an unset salutation field reads as this member.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
		OhneAnrede_0 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		Herr_1 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		Frau_2 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
		Firma_3 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
		HerrUndFrau_4 = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		Fraeulein_5 = 5,

		/// <summary>
		/// The word-valued entries have no explicit numbers and continue from Fraeulein_5 = 5.
		/// Herrfamilie is 6, and each following entry adds 1, up to Weiblich = 17, so reordering
		/// them changes stored integers.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Herrfamilie")]
		Herrfamilie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Firmenfrau")]
		Firmenfrau,
		/// <summary>
		/// Written as EnumMember, which is the same attribute as EnumMemberAttribute used elsewhere
		/// in this list.
		/// </summary>
		[System.Runtime.Serialization.EnumMember(Value="Ehepaar")]
		Ehepaar,
		[System.Runtime.Serialization.EnumMember(Value="FirmaFirma")]
		FirmaFirma,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Mrs_Ms")]
		Mrs_Ms,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Doktor")]
		Doktor,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Familie")]
		Familie,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Frauundfrau")]
		Frauundfrau,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Gemeinschaft")]
		Gemeinschaft,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="J_Unbekannt")]
		J_Unbekannt,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Maennl")]
		Maennl,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="Weiblich")]
		Weiblich,
	}
	
	/// <summary>
	/// Address kinds with codes "1" to "3" are stored as 0 to 2, so each integer is one less than
	/// its code. Privatanschrift follows implicitly as 3, the integer that code "3" might suggest,
	/// but "3" actually reads as Grosskundenadresse_3 = 2.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Anschriftart", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Anschriftart
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		Strassenadresse_1 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		Postfachadresse_2 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
		Grosskundenadresse_3 = 2,

		[System.Runtime.Serialization.EnumMemberAttribute(Value="Privatanschrift")]
		Privatanschrift,
	}
	
	/// <summary>
	/// Application kinds with codes "01" to "05" map to 0 to 4. The wire text keeps the leading
	/// zero, so "1" does not match.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Antragsart", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Antragsart
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
		Neuantrag_01 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
		Ersatzantrag_02 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
		Versichererwechsel_03 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
		UmstellungsantragTarifwechsel_04 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
		Fahrzeugwechsel_05 = 4,
	}
	
	/// <summary>
	/// Status codes "1" to "3" map to integers 0 to 2. For example, "3" reads as Abgelehnt_3 = 2.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Antragsstatus", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Antragsstatus
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		Beantragt_1 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		Dokumentiert_2 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
		Abgelehnt_3 = 2,
	}
	
	/// <summary>
	/// Codes "0" to "2" equal their integers. Leer and mitAnwartschaft are word values appended
	/// implicitly as 3 and 4.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Anwartschaft", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Anwartschaft
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
		KeineAnwartschaft_0 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		KleineAnwartschaft_1 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		GrosseAnwartschaft_2 = 2,
		[System.Runtime.Serialization.EnumMember(Value="Leer")]
		Leer,
		[System.Runtime.Serialization.EnumMember(Value="mitAnwartschaft")]
		mitAnwartschaft,
	}
	
	/// <summary>
	/// Code order and integer order differ here. Codes "04" to "07" come first as 0 to 3, and "00"
	/// to "03" follow as 4 to 7. So "00" reads as KeineAngabe_00 = 4, and an unset field holds 0,
	/// which is PerEMail_04 rather than the no-answer entry.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ArtDerBeratung", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_ArtDerBeratung
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="04")]
		PerEMail_04 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="05")]
		PostalischPerBrief_05 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="06")]
		PerInternet_06 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="07")]
		OhneBeratung_07 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="00")]
		KeineAngabe_00 = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="01")]
		PersoenlichesGespraech_01 = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="02")]
		Telefonisch_02 = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="03")]
		PerFax_03 = 7,
	}
	
	/// <summary>
	/// Two kinds of provisional cover, with codes "1" and "2" stored as 0 and 1.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ArtDerVorlaeufigenDeckung", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_ArtDerVorlaeufigenDeckung
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		AblaufMitVorlageDer_1 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		AblaufGemaessFeldAblauf_2 = 1,
	}
	
	/// <summary>
	/// Codes "0" to "4" equal their integers. An unset field therefore reads as
	/// KeineBesondereBeruecksichtigung_0.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_ArtVPBeruecksichtigung", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_ArtVPBeruecksichtigung
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="0")]
		KeineBesondereBeruecksichtigung_0 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		ArztKind_1 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		ArztEhegatte_2 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
		BeamtenKind_3 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
		BeamtenEhegatte_4 = 4,
	}
	
	/// <summary>
	/// Three-digit codes "001" to "010" are stored as 0 to 9, so each integer is the code minus
	/// one. For example, "010" reads as Leistungsempfaenger_010 = 9. The zero padding is part of
	/// the wire text.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_AusloeserDesGeschaeftsvorfalls", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_AusloeserDesGeschaeftsvorfalls
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="001")]
		Versicherungsunternehmen_001 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="002")]
		Versicherungsnehmer_002 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="003")]
		VersichertePerson_003 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="004")]
		Vermittler_004 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="005")]
		Beitragszahler_005 = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="006")]
		Glaeubiger_006 = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="007")]
		WirtschaftlichBerechtigter_007 = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="008")]
		Postempfaenger_008 = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="009")]
		Bezugsberechtigter_009 = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="010")]
		Leistungsempfaenger_010 = 9,
	}
	
	/// <summary>
	/// Identity document kinds with codes "1" to "14" are stored as 0 to 13, each integer being the
	/// code minus one. For example, "10" reads as ReiseausweisFuerFluechtlinge_10 = 9.
	/// </summary>
	[System.Serializable()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_Ausweistyp", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_Ausweistyp
	{
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="1")]
		Personalausweis_1 = 0,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="2")]
		Reisepass_2 = 1,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="3")]
		KinderausweisMitLichtild_3 = 2,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="4")]
		GeburtsurkundeNurBei_4 = 3,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="5")]
		DienstMinisterialOder_5 = 4,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="6")]
		Aufenthaltsgestattung63_6 = 5,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="7")]
		BescheinigungUeberAufenthaltsgenehmigung_7 = 6,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="8")]
		ReisedokumentGemaess39Abs_8 = 7,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="9")]
		ReiseausweisAlsPassersatz_9 = 8,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="10")]
		ReiseausweisFuerFluechtlinge_10 = 9,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="11")]
		ReiseausweisFuerStaatenlose_11 = 10,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="12")]
		AusweisFuerMitgliederUnd_12 = 11,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="13")]
		AusweisFuerAbgeordneteDer_13 = 12,
		
		[System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
		GenevaConventionIdentification_14 = 13,
		/// <summary>
		/// Without explicit numbers, Personalausweisnummer takes the integer 14 and Reisepassnummer
		/// takes 15, continuing from the member above.
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
		Personalausweisnummer,
		[System.Runtime.Serialization.EnumMemberAttribute(Value="14")]
		Reisepassnummer,
	}
}
