/*
 * Declares property-only contracts for the analysis part of the data model: every member is a
 * get/set property, and no interface declares a method. Value-type properties are nullable, so an
 * unset value (null) stays distinct from false or 0. Nesting runs through the property types. The
 * analysis data holds net-income courses, which hold yearly entries. The per-partner data holds
 * existing and wished contracts, provision sums and health wishes. Every collection is a
 * BT_List<T>. Many choices use BT_ST_ enumerations, three of which are declared in the files that
 * follow.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// Top level of an analysis exchange: the advisor, the consent and contact flags, how the
	/// application is signed, and lists of objects and partners. The three flags are bool?, so for
	/// an unanswered question a check written as == true and one written as != false give opposite
	/// results.
	/// </summary>
	public interface IBT_Analyse
	{
		BT_Vermittler VermittlerAnalyse { get; set; }
		bool? EinwilligungInformationsanfrage { get; set; }
		bool? TelefonwerbungErwuenscht { get; set; }
		bool? MailwerbungErwuenscht { get; set; }
		BT_ST_Unterschriftsverfahren? Unterschriftsverfahren { get; set; }
		BT_ST_ElektronischeUnterschriftArt? ElektronischeUnterschriftArt { get; set; }
		BT_List<BT_Gegenstand> Gegenstand { get; set; }
		/// <summary>
		/// The full namespace pins this list to the Bipro partner type. A short name would bind to
		/// whichever BT_Partner the usings resolve, or fail to compile if more than one matches.
		/// </summary>
		BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner { get; set; }
		BT_Antrag TechnischeAntragsdaten { get; set; }
	}

	/// <summary>
	/// Holds flags for which analysis parts were done, plus eight Wert* scores. The scores are
	/// plain int? with no range enforced here, so any scale comes from the implementers or callers.
	/// </summary>
	public interface IBT_AnalyseDaten
	{
		bool? Gesundheitsanalyse { get; set; }
		bool? Risikoanalyse { get; set; }
		bool? Versorgungsanalyse { get; set; }
		bool? SteuerlicheAnalyse { get; set; }
		int? WertArbeitskraft { get; set; }
		int? WertElementarschutz { get; set; }
		int? WertFoerderungStaat { get; set; }
		int? WertGesundheit { get; set; }
		int? WertHilfeBeiUnfall { get; set; }
		int? WertKinder { get; set; }
		int? WertLebensabendGeniessen { get; set; }
		int? WertLebensstandardBewahren { get; set; }
		bool? AnalyseVertragVorhanden { get; set; }
		System.DateTime? AnalyseVertragDatum_DateTime { get; set; }
		bool? FolgeAnalyse { get; set; }
		bool? Vermoegensanalyse { get; set; }
		bool? SteuerlicheAnalyseDetailliert { get; set; }
		System.DateTime? AnalyseFreigegebenAm_DateTime { get; set; }
		bool? SteuerlicheAnalyseErfassungDetailliert { get; set; }
		bool? SteuerlicheAnalyseMitBestehenderBav { get; set; }
		string Beratungsthema { get; set; }
		/// <summary>
		/// FreizeitPartner and Freizeit share one type, so the same leisure shape describes both
		/// persons.
		/// </summary>
		BT_Freizeit FreizeitPartner { get; set; }
		BT_Freizeit Freizeit { get; set; }
		BT_List<BT_Folgetermin> Folgetermin { get; set; }
		BT_Wohnsituation Wohnsituation { get; set; }
		BT_List<BT_Teilanalyse> Teilanalyse { get; set; }
		BT_Kunde Kunde { get; set; }
		BT_Eigentum Eigentum { get; set; }
		/// <summary>
		/// Each entry is a course of net values over years, tagged with product IDs and course
		/// kinds. Its yearly rows come from IBT_Verlaufseintrag below.
		/// </summary>
		BT_List<BT_NettoVerlauf> NettoVerlauf { get; set; }
	}

	/// <summary>
	/// Per-partner settings and needs: rates, the desired pension start, the risk profile,
	/// free-text reasons, and the lists of existing, wished and resulting provision.
	/// </summary>
	public interface IBT_AnalysePartnerDaten
	{
		/// <summary>
		/// These rates (Abzinsung, Aufzinsung, Inflationsrate, SteigerungGrv) are decimal? with no
		/// unit fixed here. Whether 2 means 2 percent or a factor is decided outside this contract.
		/// </summary>
		decimal? Abzinsung { get; set; }
		decimal? Aufzinsung { get; set; }
		BT_ST_BUVorsorgeart? BUVorsorgeartVorgabe { get; set; }
		/// <summary>
		/// The pension start can be given as a date, as a preset kind, or as an age. Nothing here
		/// keeps the three consistent, so a date and an age may both be set and disagree.
		/// </summary>
		System.DateTime? GewuenschterRentenbeginn_DateTime { get; set; }
		BT_ST_RentenBeginn? GewuenschterRentenbeginnVorgabe { get; set; }
		int? GewuenschtesRentenbeginnAlter { get; set; }
		decimal? Inflationsrate { get; set; }
		bool? NichtGewuenscht { get; set; }
		BT_ST_Risikoprofil? Risikoprofil { get; set; }
		bool? SeparatDurchgefuehrt { get; set; }
		decimal? SteigerungGrv { get; set; }
		bool? TarifOhneGesundheitsfragenGewuenscht { get; set; }
		string Notiz { get; set; }
		bool? RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht { get; set; }
		bool? RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt { get; set; }
		bool? BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck { get; set; }
		string BedarfsanalyseFreieEingabe { get; set; }
		bool? BerechnungNichtGewuenscht { get; set; }
		string BedarfsanalyseBegruendung { get; set; }
		bool? DokumentationFondsauswahlRisikoklasseImBeratungsprotokoll { get; set; }
		/// <summary>
		/// Existing and wished provision use the same building-block type, so code that compares
		/// them can pair entries of one shape.
		/// </summary>
		BT_List<BT_Versorgungsbaustein> VorhandeneVersorgung { get; set; }
		BT_List<BT_Versorgungsbaustein> GewuenschteVersorgung { get; set; }
		BT_Beitrag MaxMglBeitrag { get; set; }
		BT_List<BT_KVVollWunsch> KVVollWunsch { get; set; }
		BT_List<BT_KVZusatzWunsch> KVZusatzWunsch { get; set; }
		BT_PflegeBedarfDaten PflegeBedarfDaten { get; set; }
		BT_List<BT_Ausgabe> Ausgabe { get; set; }
		/// <summary>
		/// The delta to the wish and the state after closing are both provision sums, in the shape
		/// of IBT_VersorgungsSumme below.
		/// </summary>
		BT_List<BT_VersorgungsSumme> GewuenschteVersorgungDelta { get; set; }
		BT_List<BT_VersorgungsSumme> VersorgungNachAbschluss { get; set; }
		BT_List<BT_BestehenderVertrag> BestehenderVertrag { get; set; }
		BT_List<BT_Versorgungswunsch> Versorgungswunsch { get; set; }
		BT_List<BT_GewuenschterVertrag> GewuenschterVertrag { get; set; }
	}

	/// <summary>
	/// A net value at a calculation date, weighted once for today and once for pension start.
	/// NettoBerechnungsDaten holds the net-income breakdown behind it, in the shape of
	/// IBT_Nettoeinkommen.
	/// </summary>
	public interface IBT_VersorgungsSumme
	{
		decimal? NettoWert { get; set; }
		System.DateTime? NettoBerechnungsTermin_DateTime { get; set; }
		BT_List<string> ProduktID { get; set; }
		decimal? GewichteterNettoWertHeute { get; set; }
		decimal? GewichteterNettoWertRentenBeginn { get; set; }
		BT_Nettoeinkommen NettoBerechnungsDaten { get; set; }
	}

	public interface IBT_NettoVerlauf
	{
		BT_List<string> ProduktID { get; set; }
		BT_List<BT_ST_NettoVerlaufAttribut> NettoVerlaufArt { get; set; }
		BT_List<BT_Verlaufseintrag> Verlaufseintrag { get; set; }
	}

	public interface IBT_Verlaufseintrag
	{
		/// <summary>
		/// Jahr is a nullable int, and the surrounding list does not sort or deduplicate entries by
		/// year. Any ordering must be done by the code that fills or reads it.
		/// </summary>
		int? Jahr { get; set; }
		decimal? Bruttoeinkommen { get; set; }
		BT_List<BT_Versorgungsbeitrag> Versorgungsbeitrag { get; set; }
	}

	/// <summary>
	/// Zeitraum is typed as a payment interval, while the decimal amounts carry no period of their
	/// own. Allowances come in pairs for the person and the partner, each with a separate January
	/// value.
	/// </summary>
	public interface IBT_Nettoeinkommen
	{
		BT_ST_Zahlungsweise? Zeitraum { get; set; }
		decimal? Steuer { get; set; }
		decimal? Solidaritaetszuschlag { get; set; }
		decimal? Kirchensteuer { get; set; }
		BT_List<BT_Sozialversicherung> Sozialversicherung { get; set; }
		BT_Zulage PartnerZulageJanuar { get; set; }
		BT_Zulage Zulage { get; set; }
		BT_Zulage ZulageJanuar { get; set; }
		/// <summary>
		/// An open key/value list of ArtID and Wert. Nothing prevents two entries with the same
		/// ArtID, so readers must choose whether to take the first entry or sum them.
		/// </summary>
		BT_List<BT_NettoEinkommenEintrag> ErweiterteWerte { get; set; }
		BT_Zulage PartnerZulage { get; set; }
		BT_List<BT_Sozialversicherung> SozialversicherungPartner { get; set; }
	}

	public interface IBT_NettoEinkommenEintrag
	{
		BT_ST_NettoeinkommenEintrag? ArtID { get; set; }
		decimal? Wert { get; set; }
	}

	public interface IBT_BestehenderVertrag
	{
		decimal? Vertragssumme { get; set; }
		bool? BeiEvradorDranetra { get; set; }
		string Notiz { get; set; }
		bool? ErfassungDerLeistung { get; set; }
		int? NummerImVersicherungscheck { get; set; }
		BT_ST_TerminErinnerung? TerminErinnerung { get; set; }
		BT_List<BT_Leistungsbaustein> Leistung { get; set; }
		BT_Vertragsnummer Vertragsnummer { get; set; }
	}

	public interface IBT_Teilanalyse
	{
		BT_ST_TeilanalyseArt? ArtID { get; set; }
		bool? Erfassung { get; set; }
		bool? SchnellCheck { get; set; }
	}

	public interface IBT_Folgetermin
	{
		System.DateTime? Datum_DateTime { get; set; }
		string Uhrzeit { get; set; }
		string Thema { get; set; }
		BT_ST_TerminErinnerung? TerminErinnerung { get; set; }
	}

	/// <summary>
	/// VorgabeArt takes a BT_ST_VorgabeAnalyse value, declared below. Stufe is an int? and
	/// StufeIstGewuenscht a separate flag, so a level can be set without being marked as wished.
	/// </summary>
	public interface IBT_GewuenschterVertrag
	{
		BT_ST_VorgabeAnalyse? VorgabeArt { get; set; }
		int? Stufe { get; set; }
		bool? StufeIstGewuenscht { get; set; }
		BT_List<BT_Beitrag> Beitrag { get; set; }
		BT_List<BT_Verkaufsprodukt> Verkaufprodukt { get; set; }
		BT_GewuenschterVertragLeistung Leistung { get; set; }
	}

	public interface IBT_GewuenschterVertragLeistung
	{
		decimal? GarantierteMtlAltersrente { get; set; }
		decimal? GesamteMtlAltersrente { get; set; }
		decimal? GarantierteKapitalabfindung { get; set; }
		decimal? GesamteKapitalabfindung { get; set; }
		decimal? GarantierteMtlBuRente { get; set; }
		decimal? GesamteMtlBuRente { get; set; }
	}

	public interface IBT_GewuenschterVersorgungsbaustein
	{
		decimal? VorgeschlagenerWert { get; set; }
		BT_ST_NaeherungErfassung? VorgabeArt { get; set; }
		bool? NichtAbsichern { get; set; }
	}

	public interface IBT_GesetzlicherVersorgungsbaustein
	{
		BT_ST_NaeherungErfassung? VorgabeArt { get; set; }
		bool? BeamtenPension { get; set; }
		decimal? BisherigeRentenanwartschaft { get; set; }
	}

	/// <summary>
	/// VwlVerwenden uses BT_ST_VwlVerwenden, declared in the last file of this set.
	/// </summary>
	public interface IBT_GewuenschterBavVertrag
	{
		BT_ST_VwlVerwenden? VwlVerwenden { get; set; }
		bool? AgSvErsparnisErhoehtBeitrag { get; set; }
	}

	public interface IBT_PrivaterVersorgungsbaustein
	{
		int? Karenzzeit { get; set; }
	}

	public interface IBT_KVTarifart
	{
		BT_ST_KVZusatzProduktattribut? ArtID { get; set; }
		decimal? Tagessatz { get; set; }
		decimal? Monatsrente { get; set; }
		BT_ST_Waehrungsschluessel? Waehrung { get; set; }
		BT_List<BT_ST_KVProduktmerkmal> Produktattribut { get; set; }
		int? Pflegestufe { get; set; }
		int? AbWoche { get; set; }
	}

	public interface IBT_BeihilfeVertrag
	{
		decimal? Beihilfesatz { get; set; }
	}

	public interface IBT_KVTagegeldWunsch
	{
		int? Karenzzeit { get; set; }
		decimal? Tagessatz { get; set; }
	}

	public interface IBT_KVKrankenhausWunsch
	{
		BT_List<BT_ST_KVProduktmerkmal> KrankenhausAbsicherung { get; set; }
	}

	public interface IBT_KVAbsicherung
	{
		BT_ST_KVProduktmerkmal? Absicherung { get; set; }
	}

	public interface IBT_KVAuslandsreiseWunsch
	{
		bool? BeruflicheAuslandsaufenthalte { get; set; }
		bool? PrivateAuslandsaufenthalte { get; set; }
		BT_ST_KVEinzelFamilie? Einzelversicherung { get; set; }
	}

	public interface IBT_KVVollWunsch
	{
		BT_ST_KVVollProduktattribut? ArtID { get; set; }
		decimal? Selbstbehalt { get; set; }
		BT_List<BT_KVAbsicherung> KVAbsicherung { get; set; }
	}

	public interface IBT_KVZusatzWunsch
	{
		BT_ST_KVZusatzProduktattribut? ArtID { get; set; }
		BT_ST_Prioritaet? Prioritaet { get; set; }
	}

	public interface IBT_RechtschutzVertrag
	{
		bool? Verkehr { get; set; }
		bool? Beruf { get; set; }
		bool? Privat { get; set; }
		bool? GrundstueckMiete { get; set; }
		bool? Strafrechtsschutz { get; set; }
	}

	public interface IBT_PkvVertrag
	{
		BT_ST_KVVersicherungart? ArtID { get; set; }
		decimal? MonatsbeitragKV { get; set; }
		decimal? MonatsbeitragPV { get; set; }
		decimal? MonatsBasisBeitragKV { get; set; }
		decimal? MonatsBasisBeitragPV { get; set; }
		decimal? Selbstbeteiligung { get; set; }
		bool? StaatlicheFoerderung { get; set; }
		bool? IstBkv { get; set; }
		BT_List<BT_KVTarifart> Tarifart { get; set; }
	}

	public interface IBT_PrivatHaftpflichtVertrag
	{
		bool? DeliktunfaehigeKinder { get; set; }
		bool? Mietsachschaeden { get; set; }
		bool? Schluesselverlust { get; set; }
	}

	public interface IBT_KompositVertrag
	{
		BT_ST_RisikoSparte? ArtID { get; set; }
		decimal? Selbstbeteiligung { get; set; }
		bool? UnbegrenzteDeckung { get; set; }
		BT_List<BT_VersichertesObjekt> VersichertesObjekt { get; set; }
	}

	public interface IBT_UnfallVertrag
	{
		decimal? InvaliditaetsgradUnfallRente { get; set; }
		bool? AssistanceLeistung { get; set; }
		decimal? Unfalltagegeld { get; set; }
		decimal? Krankenhaustagegeld { get; set; }
		decimal? KosmetischeOperationen { get; set; }
		int? TagegeldAb { get; set; }
		decimal? Uebergangsleistung { get; set; }
	}

	public interface IBT_KfzVertrag
	{
		string Kennzeichen { get; set; }
		decimal? SelbstbeteiligungTK { get; set; }
		decimal? SelbstbeteiligungVK { get; set; }
		decimal? BeitragHaftpflicht { get; set; }
		decimal? BeitragKasko { get; set; }
		int? Jahresfahrleistung { get; set; }
		System.DateTime? ErstzulassungDurchVN_DateTime { get; set; }
		string Herstellerschluessel { get; set; }
		string Typschluessel { get; set; }
		BT_EnumSFKlasseKFVBasis SFKlasseKasko { get; set; }
		BT_EnumSFKlasseKHBasis SFKlasseHaftpflicht { get; set; }
		System.DateTime? Erstzulassung_DateTime { get; set; }
		BT_List<BT_EnumKfzZusatzVersicherungBasis> ZusatzVersicherung { get; set; }
	}

	public interface IBT_HausratVertrag
	{
		bool? Elementar { get; set; }
		bool? Ueberspannung { get; set; }
		bool? Fahrrad { get; set; }
		bool? Rueckstau { get; set; }
		bool? Elektronik { get; set; }
	}

	public interface IBT_RisikoVertrag
	{
		BT_ST_RisikoArt? RisikoArt { get; set; }
	}

	/// <summary>
	/// Verwendung uses BT_ST_Verwendung, declared below.
	/// </summary>
	public interface IBT_SonstigerVertrag
	{
		BT_ST_Verwendung? Verwendung { get; set; }
	}

	public interface IBT_LebenVertrag
	{
		bool? VertragBeruecksichtigen { get; set; }
		BT_List<BT_ST_Produktattribut> Produktattribut { get; set; }
		BT_List<BT_ST_FirmenProduktAttribut> FirmenProduktAttribut { get; set; }
		BT_ST_Eigenbeitragsart? Eigenbeitragsart { get; set; }
		string ZertifizierungsNr { get; set; }
		BT_BAV BAV { get; set; }
	}

	public interface IBT_KinderZulage
	{
		decimal? Betrag { get; set; }
		bool? AlsEigenbeitrag { get; set; }
	}

	/// <summary>
	/// KindergeldVon and KindergeldBis are independent dates; this contract does not enforce Von
	/// &lt;= Bis. Zuordnung and ZuordnungRiester share one type for two separate assignments.
	/// </summary>
	public interface IBT_SteuerlichesKind
	{
		System.DateTime? KindergeldBis_DateTime { get; set; }
		string Kindergeldnummer { get; set; }
		System.DateTime? KindergeldVon_DateTime { get; set; }
		BT_SteuerlicheZuordnungKind Zuordnung { get; set; }
		BT_SteuerlicheZuordnungKind ZuordnungRiester { get; set; }
		BT_ZustaendigeFamilienkasse ZustaendigeFamilienkasse { get; set; }
	}

	/// <summary>
	/// Amounts and rates for employee and employer are stored side by side, so setting a rate does
	/// not update the matching amount, or the other way round.
	/// </summary>
	public interface IBT_Sozialversicherung
	{
		BT_ST_SozialversicherungArt? ArtID { get; set; }
		decimal? ANBeitrag { get; set; }
		decimal? ANZusatzBeitrag { get; set; }
		decimal? AGBeitrag { get; set; }
		decimal? ANBeitragssatz { get; set; }
		decimal? AGBeitragssatz { get; set; }
		decimal? Bemessungsgroesse { get; set; }
	}

	public interface IBT_PflegeBedarfDaten
	{
		int? DauerPflegebeduerftigkeit { get; set; }
		BT_ST_Bundesland? PflegeBundesland { get; set; }
		decimal? EmpfohlenerBeitrag { get; set; }
	}

	public interface IBT_Ausgabe
	{
		BT_ST_Ausgabe? ArtID { get; set; }
		BT_ST_Zahlungsweise? Zahlweise { get; set; }
		decimal? Wert { get; set; }
		BT_ST_Waehrungsschluessel? Waehrung { get; set; }
		System.DateTime? Ablauf_DateTime { get; set; }
	}

	public interface IBT_Leistungsbaustein
	{
		System.DateTime? Termin_DateTime { get; set; }
		decimal? MoeglicheMonatlicheRente { get; set; }
	}

	public interface IBT_Hobby
	{
		string Bezeichnung { get; set; }
	}

	public interface IBT_Freizeit
	{
		bool? Jagd { get; set; }
		BT_List<BT_Hobby> Hobby { get; set; }
	}

	/// <summary>
	/// Each Vorhanden flag is separate from its list: VermieteteImmobilieVorhanden can be false
	/// while VermieteteImmobilie still holds entries.
	/// </summary>
	public interface IBT_Eigentum
	{
		bool? KfzVorhanden { get; set; }
		bool? OldtimerVorhanden { get; set; }
		bool? MotorradVorhanden { get; set; }
		bool? MopedVorhanden { get; set; }
		bool? SegelbooteVorhanden { get; set; }
		bool? MotorbooteVorhanden { get; set; }
		bool? PferdeVorhanden { get; set; }
		bool? HundeVorhanden { get; set; }
		bool? NeubauGeplant { get; set; }
		bool? VermieteteImmobilieVorhanden { get; set; }
		BT_List<BT_VermieteteImmobilie> VermieteteImmobilie { get; set; }
		BT_List<BT_GeplanterNeubau> GeplanterNeubau { get; set; }
	}

	/// <summary>
	/// Wert is read together with Werteinheit and Waehrung. FassungsvermoegenOeltank is its own
	/// int? and is not cleared when OeltankVorhanden is false.
	/// </summary>
	public interface IBT_Immobilie
	{
		BT_ST_Immobilientyp? Immobilientyp { get; set; }
		BT_ST_Gebaeudeeigentum? Eigentum { get; set; }
		int? Baujahr { get; set; }
		decimal? Bausumme { get; set; }
		decimal? Wert { get; set; }
		BT_ST_Berechnungseinheit? Werteinheit { get; set; }
		BT_ST_Waehrungsschluessel? Waehrung { get; set; }
		int? Wohnflaeche { get; set; }
		bool? OeltankVorhanden { get; set; }
		int? FassungsvermoegenOeltank { get; set; }
	}

	public interface IBT_KapitalVertrag
	{
		BT_ST_Anlageform? ArtID { get; set; }
		bool? IndividuelleZahlweise { get; set; }
	}
}
