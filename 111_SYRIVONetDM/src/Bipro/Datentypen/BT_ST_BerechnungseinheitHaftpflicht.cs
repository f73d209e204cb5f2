/*
 * Maps the three-digit ST_BerechnungseinheitHaftpflicht codes to members for
 * DataContractSerializer, which writes the EnumMember string, and XmlSerializer, which writes the
 * member name. The codes rise but skip numbers such as 009, 013 and 037. Enum integers are
 * implicit and rise by one per member, so integer and code drift further apart at each gap, and
 * Sonstige_999 ends at 114. Appending keeps the existing integers, while inserting a member shifts
 * every one below it for any code that stores or casts them.
 */
using System;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[System.Xml.Serialization.XmlType(TypeName="ST_BerechnungseinheitHaftpflicht", Namespace="http://www.bipro.net/namespace/datentypen")]
	public enum BT_ST_BerechnungseinheitHaftpflicht
	{
		/// <summary>
		/// The zero padding is part of the wire string and DataContractSerializer matches exact
		/// text, so "1" would not read as this member; its integer is 0.
		/// </summary>
		[EnumMember(Value="001")]
		PersonenPerson_001,

		[EnumMember(Value="002")]
		LohnGehaltssumme_002,

		[EnumMember(Value="003")]
		Umsatz_003,

		[EnumMember(Value="004")]
		AnlagenAnlage_004,

		[EnumMember(Value="005")]
		Strahler_005,

		[EnumMember(Value="006")]
		Bausumme_006,

		[EnumMember(Value="007")]
		Beitrag_007,

		[EnumMember(Value="008")]
		TanksTank_008,

		/// <summary>
		/// Code 009 is absent, so this member is 8 rather than 9, and from here on the code runs
		/// two ahead of the integer.
		/// </summary>
		[EnumMember(Value="010")]
		ApparateApparat_010,

		[EnumMember(Value="011")]
		MegawattH_011,

		[EnumMember(Value="012")]
		KmLaenge_012,

		/// <summary>
		/// Code 013 is skipped, which makes this member 11 while its code is 014.
		/// </summary>
		[EnumMember(Value="014")]
		AnschluesseAnschluss_014,

		[EnumMember(Value="015")]
		CBM_015,

		[EnumMember(Value="016")]
		CBMInhalt_016,

		[EnumMember(Value="017")]
		SchlachtungenSchlachtung_017,

		[EnumMember(Value="018")]
		FaecherFach_018,

		[EnumMember(Value="019")]
		AgenturenAgentur_019,

		[EnumMember(Value="020")]
		HetarTariflich_020,

		[EnumMember(Value="021")]
		Hektar_021,

		[EnumMember(Value="022")]
		SpritzenSpritze_022,

		[EnumMember(Value="023")]
		TiereTier_023,

		[EnumMember(Value="024")]
		RaeumeRaum_024,

		[EnumMember(Value="025")]
		Versicherungssumme_025,

		[EnumMember(Value="026")]
		GeraeteGeraet_026,

		[EnumMember(Value="027")]
		PferdePferd_027,

		[EnumMember(Value="028")]
		BahnenBahn_028,

		[EnumMember(Value="029")]
		BettenBett_029,

		[EnumMember(Value="030")]
		PonysPony_030,

		[EnumMember(Value="031")]
		HengsteHengst_031,

		[EnumMember(Value="032")]
		StiereStier_032,

		[EnumMember(Value="033")]
		HundeHund_033,

		[EnumMember(Value="034")]
		VoelkerVolk_034,

		[EnumMember(Value="035")]
		SchafeSchaf_035,

		[EnumMember(Value="036")]
		Bagger_036,

		/// <summary>
		/// After the gap at 037 this member is 34 against code 038.
		/// </summary>
		[EnumMember(Value="038")]
		Honorar_038,

		[EnumMember(Value="039")]
		Zimmer_039,

		[EnumMember(Value="040")]
		Fremdenzimmer_040,

		[EnumMember(Value="041")]
		SchiessStaendeSchiess_041,

		/// <summary>
		/// Code 042 is absent, so this member is 38.
		/// </summary>
		[EnumMember(Value="043")]
		BloeckeBlock_043,

		[EnumMember(Value="044")]
		PlaetzePlatz_044,

		/// <summary>
		/// Code 045 is absent, so this member is 40.
		/// </summary>
		[EnumMember(Value="046")]
		SaeleSaal_046,

		[EnumMember(Value="047")]
		WirtschaftenWirtschaft_047,

		[EnumMember(Value="048")]
		QmFlaeche_048,

		[EnumMember(Value="049")]
		Lenker_049,

		[EnumMember(Value="050")]
		Qm_050,

		[EnumMember(Value="051")]
		KFZ_051,

		[EnumMember(Value="052")]
		AutomatenAutomat_052,

		/// <summary>
		/// Code 053 is absent, so this member is 47.
		/// </summary>
		[EnumMember(Value="054")]
		SpielfelderSpielfeld_054,

		[EnumMember(Value="055")]
		EinstellplaetzeEinstellplatz_055,

		[EnumMember(Value="056")]
		SaeuglingeSaeugling_056,

		[EnumMember(Value="057")]
		SchwesternSchwester_057,

		/// <summary>
		/// Code 058 is absent, so this member is 51.
		/// </summary>
		[EnumMember(Value="059")]
		ProbandenProband_059,

		[EnumMember(Value="060")]
		Besucher_060,

		[EnumMember(Value="061")]
		BadeeinrichtungenBadeeinrichtung_061,

		[EnumMember(Value="062")]
		FahrzeugeFahrzeug_062,

		[EnumMember(Value="063")]
		MFrontlaenge_063,

		[EnumMember(Value="064")]
		Wagen_064,

		[EnumMember(Value="065")]
		UebergaengeUebergang_065,

		[EnumMember(Value="066")]
		KreuzungenKreuzung_066,

		/// <summary>
		/// Code 067 is absent, so this member is 59.
		/// </summary>
		[EnumMember(Value="068")]
		WaagenWaage_068,

		/// <summary>
		/// Code 069 is absent, so this member is 60, and the run through 089 is unbroken up to 79.
		/// </summary>
		[EnumMember(Value="070")]
		WagenContainer_070,

		[EnumMember(Value="071")]
		Einnahmen_071,

		[EnumMember(Value="072")]
		KFZGeraeteKFZGeraet_072,

		[EnumMember(Value="073")]
		KraeneKran_073,

		[EnumMember(Value="074")]
		WindenWinde_074,

		[EnumMember(Value="075")]
		VorrichtungenVorrichtung_075,

		[EnumMember(Value="076")]
		Teilnehmer_076,

		[EnumMember(Value="077")]
		TafelnTafel_077,

		[EnumMember(Value="078")]
		SaeulenSaeule_078,

		[EnumMember(Value="079")]
		AbonnentenAbonnent_079,

		[EnumMember(Value="080")]
		KFZEinstellplaetzeKFZ_080,

		[EnumMember(Value="081")]
		EinstellplaetzeFuerFuer_081,

		[EnumMember(Value="082")]
		SchliessfaecherSchliessfach_082,

		[EnumMember(Value="083")]
		ZapfstellenZapfstelle_083,

		[EnumMember(Value="084")]
		Aufbewahrungsscheine_084,

		[EnumMember(Value="085")]
		MitgliederMitglied_085,

		[EnumMember(Value="086")]
		BooteBoot_086,

		[EnumMember(Value="087")]
		QmSegelflaeche_087,

		[EnumMember(Value="088")]
		MBahnlaenge_088,

		[EnumMember(Value="089")]
		SchanzenSchanze_089,

		/// <summary>
		/// Code 090 is absent, so this member is 80.
		/// </summary>
		[EnumMember(Value="091")]
		KinderKind_091,

		[EnumMember(Value="092")]
		SchuetzenSchuetze_092,

		[EnumMember(Value="093")]
		TiereBooteGeraeteTier_093,

		[EnumMember(Value="094")]
		Reiter_094,

		[EnumMember(Value="095")]
		Aussteller_095,

		[EnumMember(Value="096")]
		TeilnehmerBesucher_096,

		[EnumMember(Value="097")]
		Boeller_097,

		/// <summary>
		/// Code 098 is absent, so this member is 87 and WohnungenWohnung_100 follows as 88.
		/// </summary>
		[EnumMember(Value="099")]
		Mietwert_099,

		[EnumMember(Value="100")]
		WohnungenWohnung_100,

		[EnumMember(Value="101")]
		GrundstueckeGrundstueck_101,

		[EnumMember(Value="102")]
		MStrassenfront_102,

		[EnumMember(Value="103")]
		Mieter_103,

		[EnumMember(Value="104")]
		GaragenGarage_104,

		[EnumMember(Value="105")]
		PachtMietwert_105,

		/// <summary>
		/// Code 106 is absent, so this member is 94.
		/// </summary>
		[EnumMember(Value="107")]
		AerzteArzt_107,

		[EnumMember(Value="108")]
		BesamungenBesamung_108,

		[EnumMember(Value="109")]
		QmStallungenQmStallung_109,

		[EnumMember(Value="110")]
		Lehrer_110,

		[EnumMember(Value="111")]
		Schueler_111,

		[EnumMember(Value="112")]
		JagdscheineJagdschein_112,

		[EnumMember(Value="113")]
		KmStrassenlaenge_113,

		/// <summary>
		/// Code 114 is absent, so this member is 101.
		/// </summary>
		[EnumMember(Value="115")]
		Einwohner_115,

		[EnumMember(Value="116")]
		SchiffeSchiff_116,

		[EnumMember(Value="117")]
		Schlepper_117,

		[EnumMember(Value="118")]
		PS_118,

		/// <summary>
		/// Code 119 is absent, so this member is 105.
		/// </summary>
		[EnumMember(Value="120")]
		BRT_120,

		[EnumMember(Value="121")]
		Kw_121,

		[EnumMember(Value="122")]
		VersicherungenVersicherung_122,

		[EnumMember(Value="123")]
		Warenumsatz_123,

		[EnumMember(Value="124")]
		BetriebsorteBetriebsort_124,

		/// <summary>
		/// Code 125 is absent, so this member is 110.
		/// </summary>
		[EnumMember(Value="126")]
		StaelleStall_126,

		[EnumMember(Value="127")]
		GJH_127,

		[EnumMember(Value="128")]
		HilfspersonenHilfsperson_128,

		[EnumMember(Value="129")]
		MaschinenMaschine_129,

		/// <summary>
		/// The code jumps from 129 to 999, but the integer rises only by one, from 113 to 114.
		/// </summary>
		[EnumMember(Value="999")]
		Sonstige_999,
	}
}
