/*
 * Reads home-contents (Hausrat) tariff inputs out of a BiPRO product tree and writes calculated
 * contributions back into it. Most getters look up one cover by its type id through the inherited
 * GetDeckungMitArtId, then take a sum, deductible or zone from it. The rest read the
 * HausratEinflussfaktoren entry found on the insured building. Lookups chain with null-conditional
 * operators, so missing data mostly yields null or false, the Freibetrag getters turn null into 0,
 * and only the Erweiterung casts can throw. The setters pass each contribution, keyed by cover
 * type, to the inherited SchreibeDeckungsbeitragFürFANachBiPRO.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Zendelio.Komposit;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach {
	internal class BiPROZugriffProduktHausrat : BiPROZugriffProduktSach {
		/// <summary>
		/// Produktdaten goes through the base constructor and Angebotsdaten is assigned afterwards,
		/// so the Hausrat getters see the same product and offer data that alterZugriff held.
		/// </summary>
		public BiPROZugriffProduktHausrat(BiPROZugriffProdukt alterZugriff) : base(alterZugriff.Produktdaten) {
			Angebotsdaten = alterZugriff.Angebotsdaten;
		}

		/// <summary>
		/// Reads the Versicherungssumme entry of the bicycle theft cover 1302, the same cover and
		/// entry that GetVersicherungssummeFahrraddiebstahl reads.
		/// </summary>
		internal decimal? GetAnzahlDerVersichertenFahrräder() {
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				GetDeckungMitArtId(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302),
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal BT_ST_Gebaeudeeinheit? GetArtDerWohnung() {
			var hausratEinflussfaktoren = GetZusätzlicheGegenstandsDaten();
			// This is a direct cast, so an Erweiterung of another type throws
			// InvalidCastException. A missing Einflussfaktoren entry or a null Erweiterung gives
			// null.
			return ((BT_HausratEinflussfaktorenErweiterung)hausratEinflussfaktoren?.Erweiterung)?.Gebaeudeeinheit;
		}

		internal BT_EnumAlarmierungsartBasis GetEinbruchMeldeAnlageAlarmierungsArt() {
			// The three alarm-system getters call GetSicherung with the same Sicherungseinrichtung
			// and return null when no such Sicherung entry was sent.
			return GetSicherung(BT_ST_Sicherungseinrichtung.AlarmanlageEinbruchmeldeanlage_00010)?.Alarmierungsart;
		}

		internal BT_EnumSicherheitsstufeBasis GetEinbruchMeldeAnlageSicherheitsstufe() {
			return GetSicherung(BT_ST_Sicherungseinrichtung.AlarmanlageEinbruchmeldeanlage_00010)?.Sicherheitsstufe;
		}

		internal BT_EnumSicherungBasis GetEinbruchMeldeAnlageSicherungsart() {
			return GetSicherung(BT_ST_Sicherungseinrichtung.AlarmanlageEinbruchmeldeanlage_00010)?.ArtID;
		}

		/// <summary>
		/// Reads the zone of kind Fahrradzone_030 on cover 1302; GetGefahrenzone describes the null
		/// cases.
		/// </summary>
		internal int? GetFahrraddiebstahlzone() {
			return GetGefahrenzone(
				GetDeckungMitArtId(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302),
				BT_ST_Gefahrenzone.Fahrradzone_030);
		}

		internal decimal? GetFreibetragImSportFreizeitverein() {
			var hausratDeckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.SachenImSportverein_1310);
			// The helper is called once to test for null and again for the result. A null
			// Freibetrag therefore becomes 0, and the method returns no null in that case.
			return BiPROZugriffProdukt.HoleFreibetragAusVersicherungssummeOderLeistung(
				hausratDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme) == null
				? 0
				: BiPROZugriffProdukt.HoleFreibetragAusVersicherungssummeOderLeistung(
					hausratDeckung,
					BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal decimal? GetFreibetragSachenInBankschließfächern() {
			var hausratDeckung =
				GetDeckungMitArtId(BT_EnumDeckungErweitert.SachenInBankschliessfaechern_1309);
			// Same null-to-0 rule as GetFreibetragImSportFreizeitverein, applied here to cover
			// 1309.
			return BiPROZugriffProdukt.HoleFreibetragAusVersicherungssummeOderLeistung(
				hausratDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme) == null
				? 0
				: BiPROZugriffProdukt.HoleFreibetragAusVersicherungssummeOderLeistung(
					hausratDeckung,
					BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal decimal? GetFreibetragRollstühle() {
			var rollstuhlSchutzDeckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.RollstuhlSchutz_1311);
			// Same null-to-0 rule, applied here to the RollstuhlSchutz cover 1311.
			return BiPROZugriffProdukt.HoleFreibetragAusVersicherungssummeOderLeistung(
						rollstuhlSchutzDeckung,
						BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme) == null ?
						0 :
						BiPROZugriffProdukt.HoleFreibetragAusVersicherungssummeOderLeistung(
							rollstuhlSchutzDeckung,
							BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		/// <summary>
		/// Picks the cover that carries the main tariff data, and GetTarifzone reads its zone from
		/// the result. For an FA product in Sparte VerbundeneHausrat_130, KomplettSchutz_1317 wins
		/// over BasisSchutz, which wins over Hausrat_1301. A product with both KomplettSchutz and
		/// BasisSchutz therefore gives 1317. Otherwise Hausrat_1301 and then
		/// Mobiliarverglasung_1102 are checked for presence. MobiliarUndGebaeudeverglasung_1104 is
		/// the last choice and is returned without checking that it exists.
		/// </summary>
		internal override BT_EnumDeckungBasis GetGefahrenDeckung() {
			if (IstFAProdukt() && GetSparte() == BT_ST_Sparte.VerbundeneHausrat_130) {
				return IstFAKomplettSchutzAbgeschlossen()
					? BT_EnumDeckungErweitert.KomplettSchutz_1317
					: (IstFABasisSchutzAbgeschlossen()
						? BT_EnumDeckungErweitert.BasisSchutz
						: BT_EnumDeckungBasis.Hausrat_1301);
			}
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Hausrat_1301)
				? BT_EnumDeckungBasis.Hausrat_1301
				: IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Mobiliarverglasung_1102)
					? BT_EnumDeckungBasis.Mobiliarverglasung_1102
					: BT_EnumDeckungBasis.MobiliarUndGebaeudeverglasung_1104;
		}

		internal BT_ST_Glasrisiko? GetGlasrisiko() {
			// The as-cast makes any insured object that is not a BT_Glas give null instead of
			// throwing.
			var privateSparteGlasrisiko = GetVersichertesObjekt() as BT_Glas;
			return privateSparteGlasrisiko?.ArtID;
		}

		/// <summary>
		/// Returns the sum insured of cover 1310, the cover whose Freibetrag
		/// GetFreibetragImSportFreizeitverein reads. No null-to-0 mapping happens here.
		/// </summary>
		internal decimal? GetHausratImSportFreizeitverein() {
			var hausratSportvereinDeckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.SachenImSportverein_1310);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				hausratSportvereinDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal BT_ST_Benutzung? GetNutzungsart() {
			var hausratEinflussfaktoren = GetZusätzlicheGegenstandsDaten();
			// Same cast rule as GetArtDerWohnung: an Erweiterung of another type throws, and a
			// missing one gives null.
			return ((BT_HausratEinflussfaktorenErweiterung)hausratEinflussfaktoren?.Erweiterung)?.Nutzungsart;
		}

		/// <summary>
		/// Returns the sum insured of cover 1309, with no null-to-0 mapping, unlike
		/// GetFreibetragSachenInBankschließfächern.
		/// </summary>
		internal decimal? GetSachenInBankschließfächern() {
			var sachenInBankschließfaechernDeckung =
				GetDeckungMitArtId(BT_EnumDeckungErweitert.SachenInBankschliessfaechern_1309);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				sachenInBankschließfaechernDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		/// <summary>
		/// Each Fahrraddiebstahl deductible getter looks up the Selbstbehalt of cover 1302 again
		/// and returns null when GetSelbstbehalt gives none.
		/// </summary>
		internal decimal? GetSelbstbeteiligungFahrraddiebstahlMaximum() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302)?.Maximum;
		}

		internal decimal? GetSelbstbeteiligungFahrraddiebstahlMinimum() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302)?.Minimum;
		}

		internal decimal? GetSelbstbeteiligungFahrraddiebstahlWert() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302)?.Wert;
		}

		/// <summary>
		/// Reads the deductible bounds of cover Hausrat_1301 itself, not of the cover
		/// GetGefahrenDeckung picks. An FA KomplettSchutz product still reads 1301 here.
		/// </summary>
		internal decimal? GetSelbstbeteiligungMaximum() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.Hausrat_1301)?.Maximum;
		}

		internal decimal? GetSelbstbeteiligungMinimum() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.Hausrat_1301)?.Minimum;
		}

		internal BT_EnumSelbstbeteiligungBasis GetSelbstbeteiligungsArtFahrraddiebstahl() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302)?.ArtID;
		}

		/// <summary>
		/// The four Überspannung deductible getters all read the Selbstbehalt of cover 1306 in the
		/// same null-propagating way.
		/// </summary>
		internal BT_EnumSelbstbeteiligungBasis GetSelbstbeteiligungsArtÜberspannung() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306)?.ArtID;
		}

		internal decimal? GetSelbstbeteiligungÜberspannungMaximum() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306)?.Maximum;
		}

		internal decimal? GetSelbstbeteiligungÜberspannungMinimum() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306)?.Minimum;
		}

		internal decimal? GetSelbstbeteiligungÜberspannungWert() {
			return GetSelbstbehalt(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306)?.Wert;
		}

		/// <summary>
		/// Reads TarifzoneHausrat_001 from whichever cover GetGefahrenDeckung picks. Outside the FA
		/// branch, with neither 1301 nor 1102 present, that is 1104. If GetDeckungMitArtId returns
		/// null for the picked cover, GetGefahrenzone gives null.
		/// </summary>
		internal int? GetTarifzone() {
			return GetGefahrenzone(
				GetDeckungMitArtId(GetGefahrenDeckung()),
				BT_ST_Gefahrenzone.TarifzoneHausrat_001);
		}

		/// <summary>
		/// The flood zone is read as ZUERSZone from the Elementar_1201 cover, the same cover
		/// SetDeckungsBeitragFARückstauSchutz writes to.
		/// </summary>
		internal int? GetÜberschwemmungszone() {
			return GetGefahrenzone(
				GetDeckungMitArtId(BT_EnumDeckungBasis.Elementar_1201),
				BT_ST_WeitereGefahrenzone.ZUERSZone);
		}

		/// <summary>
		/// This returns the Versicherungssumme entry of cover 1306 exactly as the helper gives it,
		/// with no percentage scaling in this method.
		/// </summary>
		internal decimal? GetÜberspannungsschädenInProzentDerVersicherungssumme() {
			var überspannungsSchutzDeckung = GetDeckungMitArtId(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				überspannungsSchutzDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal int? GetÜberspannungszone() {
			return GetGefahrenzone(
				GetDeckungMitArtId(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306),
				BT_ST_Gefahrenzone.Ueberspannung_040);
		}

		internal decimal? GetVersicherungssummeFahrraddiebstahl() {
			var hausratFahrraddiebstahlDeckung =
				GetDeckungMitArtId(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				hausratFahrraddiebstahlDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		/// <summary>
		/// Uses the same cover as GetVersicherungssummeFahrraddiebstahl but reads the
		/// Hoechstentschaedigungssumme entry instead.
		/// </summary>
		internal decimal? GetEntschädigungsgrenzeFahrraddiebstahl() {
			var hausratFahrraddiebstahlDeckung =
				GetDeckungMitArtId(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				hausratFahrraddiebstahlDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme);
		}

		internal decimal? GetVersicherungssummeRollstuhl() {
			var rollstuhlSchutzDeckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.RollstuhlSchutz_1311);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				rollstuhlSchutzDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		/// <summary>
		/// Returns the Versicherungssumme entry of cover 1303 unscaled, as with the Überspannung
		/// percentage.
		/// </summary>
		internal decimal? GetWertsachenInProzentDerVersicherungssumme() {
			var wertsachenErhoehungDeckung = GetDeckungMitArtId(BT_EnumDeckungBasis.HausratWertsachenerhoehung_1303);
			return BiPROZugriffProdukt.HoleWertAusVersicherungssummeOderLeistung(
				wertsachenErhoehungDeckung,
				BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
		}

		internal int? GetWohnfläche() {
			var hausratEinflussfaktoren = GetZusätzlicheGegenstandsDaten();
			// Wohnflaeche sits directly on the Einflussfaktoren, so no Erweiterung cast is needed
			// and a missing entry just gives null.
			return hausratEinflussfaktoren?.Wohnflaeche;
		}

		internal bool IstAssistanceLeistungVersichert() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratAssistanceHandwerkerservice_1308);
		}

		/// <summary>
		/// Checks a peril through IstGefahrVersichert rather than a cover type like the other Ist
		/// methods.
		/// </summary>
		internal bool IstEinbruchDiebstahlVersichert() {
			return IstGefahrVersichert(BT_EnumGefahrBasis.Einbruchdiebstahl_E);
		}

		internal bool IstElektronikGlaskeramikVersichert() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.ElektronikGlaskeramikKochflaeche);
		}

		internal bool IstElektronikSchutzVorhanden() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratElektronik_1304);
		}

		internal bool IstKomfortPlusVorhanden() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.KomfortPlus);
		}

		internal bool IstDiebstahlPlusVorhanden() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.DiebstahlPlus);
		}

		internal bool IstElementarschadenPlusVorhanden() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.ElementarschadenPlus);
		}

		/// <summary>
		/// GetGefahrenDeckung also uses this check to pick the tariff cover, so changing it changes
		/// what GetTarifzone reads.
		/// </summary>
		internal bool IstFABasisSchutzAbgeschlossen() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.BasisSchutz);
		}

		internal bool IstFahrraddiebstahlVersichert() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302);
		}

		internal bool IstFAKomplettSchutzAbgeschlossen() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.KomplettSchutz_1317);
		}

		internal bool IstMobiliarUndGebäudeVerglasungVersichert() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.MobiliarUndGebaeudeverglasung_1104);
		}

		internal bool IstMobiliarverglasungVersichert() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Mobiliarverglasung_1102);
		}

		internal bool IstReiseSchutzVorhanden() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratMobilitaet_1305);
		}

		internal bool IstÜberspannungsSchutzVersichert() {
			return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306);
		}

		/// <summary>
		/// The two-argument setters write only a contribution. The setters taking a rate also pass
		/// its unit, which defaults to Promille_11.
		/// </summary>
		internal void SetDeckungsBeitragFAAssistanceSchutz(decimal beitrag) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungBasis.HausratAssistanceHandwerkerservice_1308,
				beitrag);
		}

		internal void SetDeckungsBeitragFABasisSchutz(decimal beitrag, decimal beitragssatz,
			BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Promille_11) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungErweitert.BasisSchutz,
				beitrag,
				beitragssatz,
				berechnungseinheit);
		}

		internal void SetDeckungsBeitragFAElektronikSchutz(decimal beitrag) {
			SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungBasis.HausratElektronik_1304, beitrag);
		}

		internal void SetDeckungsBeitragFAKomfortPlus(decimal beitrag) {
			SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungErweitert.KomfortPlus, beitrag);
		}

		internal void SetDeckungsBeitragFADiebstahlPlus(decimal beitrag) {
			SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungErweitert.DiebstahlPlus, beitrag);
		}

		internal void SetDeckungsBeitragFAElementarschadenPlus(decimal beitrag) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungErweitert.ElementarschadenPlus,
				beitrag);
		}

		/// <summary>
		/// Unlike the other rate setters, rate and unit are nullable, so callers may pass null for
		/// both. An omitted unit still defaults to Promille_11.
		/// </summary>
		internal void SetDeckungsBeitragFAFahrradSchutz(decimal beitrag, decimal? beitragssatz,
			BT_ST_Berechnungseinheit? berechnungseinheit = BT_ST_Berechnungseinheit.Promille_11) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302,
				beitrag,
				beitragssatz,
				berechnungseinheit);
		}

		internal void SetDeckungsBeitragFAKomplettSchutz(decimal beitrag, decimal beitragssatz,
			BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Promille_11) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungErweitert.KomplettSchutz_1317,
				beitrag,
				beitragssatz,
				berechnungseinheit);
		}

		internal void SetDeckungsBeitragFAReiseSchutz(decimal beitrag) {
			SchreibeDeckungsbeitragFürFANachBiPRO(BT_EnumDeckungBasis.HausratMobilitaet_1305, beitrag);
		}

		/// <summary>
		/// Writes to cover Elementar_1201, which GetÜberschwemmungszone also reads, rather than to
		/// a cover of its own.
		/// </summary>
		internal void SetDeckungsBeitragFARückstauSchutz(decimal beitrag, decimal beitragssatz,
			BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Promille_11) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungBasis.Elementar_1201,
				beitrag,
				beitragssatz,
				berechnungseinheit);
		}

		internal void SetDeckungsBeitragFAÜberspannungsSchutz(decimal beitrag, decimal beitragssatz,
			BT_ST_Berechnungseinheit berechnungseinheit = BT_ST_Berechnungseinheit.Promille_11) {
			SchreibeDeckungsbeitragFürFANachBiPRO(
				BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306,
				beitrag,
				beitragssatz,
				berechnungseinheit);
		}

		/// <summary>
		/// A missing cover gives null, and so does a cover without a zone of the requested kind.
		/// Only the first matching zone is used if several are sent. A cover without a Gefahrenzone
		/// list also gives null.
		/// </summary>
		private static int? GetGefahrenzone(BT_Deckung deckung, BT_ST_WeitereGefahrenzone gesuchteZone) {
			// Matching is on WeitereArtID. For example, zones [Fahrradzone_030 = 2,
			// Fahrradzone_030 = 3] with Fahrradzone_030 requested give 2.
			return deckung?.Gefahrenzone
				?.Where(zone => zone.WeitereArtID == gesuchteZone)
				.FirstOrDefault()
				?.Wert;
		}

		/// <summary>
		/// Diese Sicherung wird im Element "Sicherung" des HausratEinflussfaktoren eingetragen.
		/// </summary>
		/// <returns>Null, falls die Sicherung nicht übermittelt wurde</returns>
		private BT_Sicherung GetSicherung(BT_ST_Sicherungseinrichtung artDerSicherung) {
			var hausratEinflussfaktoren = GetZusätzlicheGegenstandsDaten();
			// Matches on KategorieID and takes the first hit. A missing Einflussfaktoren entry or
			// a missing Sicherung list also gives null.
			return hausratEinflussfaktoren?.Sicherung
				?.Where(sicherung => sicherung.KategorieID == artDerSicherung)
				.FirstOrDefault();
		}

		/// <summary>
		/// This is the shared source for Wohnfläche, Nutzungsart, ArtDerWohnung and every Sicherung
		/// lookup, so all of them give null together when the building has no such entry.
		/// </summary>
		private BT_HausratEinflussfaktoren GetZusätzlicheGegenstandsDaten() {
			var versichertesObjekt = GetVersichertesGebäude();
			// Takes the first BT_HausratEinflussfaktoren among the building's additional data and
			// skips other types. For example, [other, Einflussfaktoren A, Einflussfaktoren B]
			// yields A.
			var zusätzlicheGegenstandsdaten = versichertesObjekt?.ZusaetzlicheGegenstandsdaten?
				.Where(zusatzDaten => zusatzDaten is BT_HausratEinflussfaktoren)
				.FirstOrDefault();

			// The type test turns the FirstOrDefault result into the typed return value, and a
			// null from an empty match stays null.
			return zusätzlicheGegenstandsdaten is BT_HausratEinflussfaktoren ? (BT_HausratEinflussfaktoren)zusätzlicheGegenstandsdaten : null;
		}
	}
}
