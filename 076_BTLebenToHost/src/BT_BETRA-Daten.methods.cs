/*
 * Declares one property per record field, each with a BT_Valid attribute carrying MinWert and
 * MaxWert. Read as inclusive bounds, these ranges run back to back from 5 to 500 with no gap or
 * overlap. The nested BT_Fond properties reuse 83–88 as the layout of one six-column fund entry.
 * Every getter and setter only reads or stores its private backing field, so assigning a value
 * does no trimming, padding or length check. The ranges matter only to whatever reads BT_Valid.
 * The Schreibe methods read these properties directly and pass their names as labels.
 */
namespace BT_LebenToHost
{
	using SYRIVO.Net.Global.Serialisierung;

	public partial class BT_BETRA_Daten
	{
	
		/// <summary>
		/// 5–6 is the lowest range here, and each later range starts one past the previous MaxWert.
		/// Widening any field therefore means shifting every later MinWert and MaxWert by the same
		/// amount, and the last field would then pass the default length of 500.
		/// </summary>
		[BT_Valid(MinWert = "5", MaxWert = "6")]
		public string Satznr
		{
			get { return m_satznr; }
			set { m_satznr = value ; }
		}
		/// <summary>
		/// 7–10 is a four-column field. The width of any property is MaxWert − MinWert + 1.
		/// </summary>
		[BT_Valid(MinWert = "7", MaxWert = "10")]
		public string Auswerter
		{
			get { return m_auswerter; }
			set { m_auswerter = value ; }
		}
		[BT_Valid(MinWert = "11", MaxWert = "13")]
		public string Auswerter_Schluessel
		{
			get { return m_auswerter_schluessel; }
			set { m_auswerter_schluessel = value ; }
		}
		[BT_Valid(MinWert = "14", MaxWert = "15")]
		public string Kennung_Fernabsatzgesetz
		{
			get { return m_kennung_fernabsatzgesetz; }
			set { m_kennung_fernabsatzgesetz = value ; }
		}
		/// <summary>
		/// When MinWert equals MaxWert, as here and in many of the flag properties below, the field
		/// is a single column.
		/// </summary>
		[BT_Valid(MinWert = "16", MaxWert = "16")]
		public string Einverstaendniserklaerung
		{
			get { return m_einverstaendniserklaerung; }
			set { m_einverstaendniserklaerung = value ; }
		}
		[BT_Valid(MinWert = "17", MaxWert = "17")]
		public string Kundenerklaerung_Vollstaendig_Erfuellt
		{
			get { return m_erkl_vollst_erfuellt; }
			set { m_erkl_vollst_erfuellt = value ; }
		}
		[BT_Valid(MinWert = "18", MaxWert = "18")]
		public string Verzichtserklaerung
		{
			get { return m_verzichtserklaerung; }
			set { m_verzichtserklaerung = value ; }
		}
		[BT_Valid(MinWert = "19", MaxWert = "19")]
		public string Checkliste
		{
			get { return m_checkliste; }
			set { m_checkliste = value ; }
		}
		[BT_Valid(MinWert = "20", MaxWert = "20")]
		public string Vermittlererklaerung_Vollstaendig
		{
			get { return m_vermittlererklaerung_vollstaendig; }
			set { m_vermittlererklaerung_vollstaendig = value ; }
		}
		[BT_Valid(MinWert = "21", MaxWert = "21")]
		public string Verbraucherinformation
		{
			get { return m_verbrachtinformation; }
			set { m_verbrachtinformation = value ; }
		}
		[BT_Valid(MinWert = "22", MaxWert = "23")]
		public string Modell_Kennzeichen
		{
			get { return m_modell_kennzeichen; }
			set { m_modell_kennzeichen = value ; }
		}
		/// <summary>
		/// 24–29 gives six columns. The following percentage field, 30–34, gives five.
		/// </summary>
		[BT_Valid(MinWert = "24", MaxWert = "29")]
		public string Garantiefonds
		{
			get { return m_garantiefonds; }
			set { m_garantiefonds = value ; }
		}
		[BT_Valid(MinWert = "30", MaxWert = "34")]
		public string Erlebensfallgarantie_Prozentsatz
		{
			get { return m_erlebensfallgarantie_prozentsatz; }
			set { m_erlebensfallgarantie_prozentsatz = value ; }
		}
		[BT_Valid(MinWert = "35", MaxWert = "36")]
		public string Frei
		{
			get { return m_frei; }
			set { m_frei = value ; }
		}
		[BT_Valid(MinWert = "37", MaxWert = "37")]
		public string Berufsgruppe_1VP
		{
			get { return m_berufsgruppe1; }
			set { m_berufsgruppe1 = value ; }
		}
		[BT_Valid(MinWert = "38", MaxWert = "38")]
		public string BGS_1VP
		{
			get { return m_bgs1; }
			set { m_bgs1 = value ; }
		}
		[BT_Valid(MinWert = "39", MaxWert = "39")]
		public string Berufsgruppe_2VP
		{
			get { return m_berufsgruppe2; }
			set { m_berufsgruppe2 = value ; }
		}
		[BT_Valid(MinWert = "40", MaxWert = "40")]
		public string BGS_2VP
		{
			get { return m_bgs2; }
			set { m_bgs2 = value ; }
		}
		[BT_Valid(MinWert = "41", MaxWert = "41")]
		public string AENDGR1
		{
			get { return m_aendgr1; }
			set { m_aendgr1 = value ; }
		}
		[BT_Valid(MinWert = "42", MaxWert = "42")]
		public string AENDGR2
		{
			get { return m_aendgr2; }
			set { m_aendgr2 = value ; }
		}
		[BT_Valid(MinWert = "43", MaxWert = "43")]
		public string Selbstaendig_1VP
		{
			get { return m_selbstaendig1; }
			set { m_selbstaendig1 = value ; }
		}
		[BT_Valid(MinWert = "44", MaxWert = "44")]
		public string Selbstaendig_2VP
		{
			get { return m_selbstaendig2; }
			set { m_selbstaendig2 = value ; }
		}
		/// <summary>
		/// The 1VP and 2VP variants sit side by side with equal widths: 45–47 here, 48–50 for the
		/// second. The same pairing repeats for Kaufmann_Taetigkeit (51–56) and Anzahl_Mitarbeiter
		/// (57–66).
		/// </summary>
		[BT_Valid(MinWert = "45", MaxWert = "47")]
		public string Koerperlich_Taetigkeit_1VP
		{
			get { return m_koerperl_taetigkeit1; }
			set { m_koerperl_taetigkeit1 = value ; }
		}
		[BT_Valid(MinWert = "48", MaxWert = "50")]
		public string Koerperlich_Taetigkeit_2VP
		{
			get { return m_koerperl_taetigkeit2; }
			set { m_koerperl_taetigkeit2 = value ; }
		}
		[BT_Valid(MinWert = "51", MaxWert = "53")]
		public string Kaufmann_Taetigkeit_1VP
		{
			get { return m_kaufm_taetigkeit1; }
			set { m_kaufm_taetigkeit1 = value ; }
		}
		[BT_Valid(MinWert = "54", MaxWert = "56")]
		public string Kaufmann_Taetigkeit_2VP
		{
			get { return m_kaufm_taetigkeit2; }
			set { m_kaufm_taetigkeit2 = value ; }
		}
		[BT_Valid(MinWert = "57", MaxWert = "61")]
		public string Anzahl_Mitarbeiter_1VP
		{
			get { return m_anzahl_mitarbeiter1; }
			set { m_anzahl_mitarbeiter1 = value ; }
		}
		[BT_Valid(MinWert = "62", MaxWert = "66")]
		public string Anzahl_Mitarbeiter_2VP
		{
			get { return m_anzahl_mitarbeiter2; }
			set { m_anzahl_mitarbeiter2 = value ; }
		}
		/// <summary>
		/// 67–74 is eight columns. Zusagedatum directly after it (75–82) is also eight.
		/// </summary>
		[BT_Valid(MinWert = "67", MaxWert = "74")]
		public string Betriebseintrittsdatum
		{
			get { return m_betriebseinstrittsdatum; }
			set { m_betriebseinstrittsdatum = value ; }
		}
		[BT_Valid(MinWert = "75", MaxWert = "82")]
		public string Zusagedatum
		{
			get { return m_zusagedatum; }
			set { m_zusagedatum = value ; }
		}
		/// <summary>
		/// 83–142 spans 60 columns. With MaxLaenge "10" and six columns per BT_Fond, 10 × 6 = 60,
		/// so the range and the array size agree only while the array has ten entries. The setter
		/// stores whatever array reference it is given, and the default array has ten entries.
		/// </summary>
		[BT_Valid(MinWert = "83", MaxWert = "142", MaxLaenge = "10")]
		public BT_BETRA_Daten.BT_Fond[] Fonds
		{
			get { return m_fonds; }
			set { m_fonds = value ; }
		}
		/// <summary>
		/// Starts at 143, the first column after the 60-column fund block, and spans twelve columns
		/// (143–154). Pednummer_Zulagenantrag follows with another twelve (155–166).
		/// </summary>
		[BT_Valid(MinWert = "143", MaxWert = "154")]
		public string Pednummer_Beratungsbogen
		{
			get { return m_pednummer_beratungsboge; }
			set { m_pednummer_beratungsboge = value ; }
		}
		[BT_Valid(MinWert = "155", MaxWert = "166")]
		public string Pednummer_Zulagenantrag
		{
			get { return m_pednummer_zulagenantrag; }
			set { m_pednummer_zulagenantrag = value ; }
		}
		[BT_Valid(MinWert = "167", MaxWert = "173")]
		public string Persnr_zur_Sabermittlung
		{
			get { return m_persnr_zur_sabermittlung; }
			set { m_persnr_zur_sabermittlung = value ; }
		}
		[BT_Valid(MinWert = "174", MaxWert = "176")]
		public string Doppelinvestvariante
		{
			get { return m_doppelinvestvariante; }
			set { m_doppelinvestvariante = value ; }
		}
		[BT_Valid(MinWert = "177", MaxWert = "179")]
		public string Kostenstufe_GV
		{
			get { return m_kostenstufe_gv; }
			set { m_kostenstufe_gv = value ; }
		}
		/// <summary>
		/// 180–188 is nine columns, held as a string like every other field here.
		/// Endbeitrag_nach_Beitragsprung (225–233) has the same width.
		/// </summary>
		[BT_Valid(MinWert = "180", MaxWert = "188")]
		public string Zuzahlungsbetrag
		{
			get { return m_zuzahlungsbetrag; }
			set { m_zuzahlungsbetrag = value ; }
		}
		[BT_Valid(MinWert = "189", MaxWert = "189")]
		public string Zuzahlung_Abbruchen
		{
			get { return m_zuzahlung_abbruchen; }
			set { m_zuzahlung_abbruchen = value ; }
		}
		[BT_Valid(MinWert = "190", MaxWert = "192")]
		public string Zuzahlung_Kostenstufe
		{
			get { return m_zuzahlung_kostenstufe; }
			set { m_zuzahlung_kostenstufe = value ; }
		}
		[BT_Valid(MinWert = "193", MaxWert = "195")]
		public string Aktionskennzeichen
		{
			get { return m_aktionskennzeichen; }
			set { m_aktionskennzeichen = value ; }
		}
		[BT_Valid(MinWert = "196", MaxWert = "196")]
		public string Beamter_1VP
		{
			get { return m_beamter1; }
			set { m_beamter1 = value ; }
		}
		[BT_Valid(MinWert = "197", MaxWert = "197")]
		public string Beamter_2VP
		{
			get { return m_beamter2; }
			set { m_beamter2 = value ; }
		}
		[BT_Valid(MinWert = "198", MaxWert = "198")]
		public string DU_Klausel_1VP
		{
			get { return m_du_klausel1; }
			set { m_du_klausel1 = value ; }
		}
		[BT_Valid(MinWert = "199", MaxWert = "199")]
		public string DU_Klausel_2VP
		{
			get { return m_du_klausel2; }
			set { m_du_klausel2 = value ; }
		}
		/// <summary>
		/// Three five-column fields follow in sequence: this one at 200–204, then the ZV fields for
		/// 1VP and 2VP at 205–209 and 210–214.
		/// </summary>
		[BT_Valid(MinWert = "200", MaxWert = "204")]
		public string Rentensteig_Fakt_GV
		{
			get { return m_rentensteig_fakt_gv; }
			set { m_rentensteig_fakt_gv = value ; }
		}
		[BT_Valid(MinWert = "205", MaxWert = "209")]
		public string Rentensteig_Fakt_ZV_1VP
		{
			get { return m_rentesteig_fakt_zv1; }
			set { m_rentesteig_fakt_zv1 = value ; }
		}
		[BT_Valid(MinWert = "210", MaxWert = "214")]
		public string Rentensteig_Fakt_ZV_2VP
		{
			get { return m_rentesteig_fakt_zv2; }
			set { m_rentesteig_fakt_zv2 = value ; }
		}
		[BT_Valid(MinWert = "215", MaxWert = "215")]
		public string Raucher_Kennzeichen_1VP
		{
			get { return m_raucher_kz1; }
			set { m_raucher_kz1 = value ; }
		}
		[BT_Valid(MinWert = "216", MaxWert = "216")]
		public string Raucher_Kennzeichen_2VP
		{
			get { return m_raucher_kz2; }
			set { m_raucher_kz2 = value ; }
		}
		[BT_Valid(MinWert = "217", MaxWert = "217")]
		public string Praemienkl_LT_Tabelle_1VP
		{
			get { return m_praemienkl_lt_tabelle1; }
			set { m_praemienkl_lt_tabelle1 = value ; }
		}
		[BT_Valid(MinWert = "218", MaxWert = "218")]
		public string Praemienkl_LT_Tabelle_2VP
		{
			get { return m_praemienkl_lt_tabelle2; }
			set { m_praemienkl_lt_tabelle2 = value ; }
		}
		[BT_Valid(MinWert = "219", MaxWert = "220")]
		public string BU_Plus
		{
			get { return m_bu_plus; }
			set { m_bu_plus = value ; }
		}
		[BT_Valid(MinWert = "221", MaxWert = "224")]
		public string Termin_Beitragssprung
		{
			get { return m_termin_beitragssprung; }
			set { m_termin_beitragssprung = value ; }
		}
		[BT_Valid(MinWert = "225", MaxWert = "233")]
		public string Endbeitrag_nach_Beitragsprung
		{
			get { return m_endbeitrag_nach_beitragsprung; }
			set { m_endbeitrag_nach_beitragsprung = value ; }
		}
		[BT_Valid(MinWert = "234", MaxWert = "236")]
		public string Karenzzeit_Pflegetarife
		{
			get { return m_karenzzeit_pflegetarife; }
			set { m_karenzzeit_pflegetarife = value ; }
		}
		[BT_Valid(MinWert = "237", MaxWert = "241")]
		public string Leistungshoehe_Pflegestufe1
		{
			get { return m_leist_hoehe_pflege_stufe1; }
			set { m_leist_hoehe_pflege_stufe1 = value ; }
		}
		[BT_Valid(MinWert = "242", MaxWert = "246")]
		public string Leistungshoehe_Pflegestufe2
		{
			get { return m_leist_hoehe_pflege_stufe2; }
			set { m_leist_hoehe_pflege_stufe2 = value ; }
		}
		[BT_Valid(MinWert = "247", MaxWert = "247")]
		public string Kennzeichen_OB_Rebalance
		{
			get { return m_kz_ob_rebalance; }
			set { m_kz_ob_rebalance = value ; }
		}
		/// <summary>
		/// 248–258 is eleven columns.
		/// </summary>
		[BT_Valid(MinWert = "248", MaxWert = "258")]
		public string Steueridentifikationsnummer
		{
			get { return m_steuerident_nr; }
			set { m_steuerident_nr = value ; }
		}
		[BT_Valid(MinWert = "259", MaxWert = "259")]
		public string Einwilligungskennzeichen
		{
			get { return m_einwilligungs_kz; }
			set { m_einwilligungs_kz = value ; }
		}
		[BT_Valid(MinWert = "260", MaxWert = "260")]
		public string Nikotinkonsum_1VP
		{
			get { return m_nikotinkonsum1; }
			set { m_nikotinkonsum1 = value ; }
		}
		[BT_Valid(MinWert = "261", MaxWert = "261")]
		public string Nikotinkonsum_2VP
		{
			get { return m_nikotinkonsum2; }
			set { m_nikotinkonsum2 = value ; }
		}
		[BT_Valid(MinWert = "262", MaxWert = "262")]
		public string Einwilligungerklaerung_dem_Antragsteller
		{
			get { return m_einwilligungerkl_dem_Antragsteller; }
			set { m_einwilligungerkl_dem_Antragsteller = value ; }
		}
		[BT_Valid(MinWert = "263", MaxWert = "270")]
		public string Einwilligungsdatum
		{
			get { return m_einwilligungsdatum; }
			set { m_einwilligungsdatum = value ; }
		}
		[BT_Valid(MinWert = "271", MaxWert = "278")]
		public string Einwilligungsdatum_Kontakt
		{
			get { return m_einwilligungsdatum_kontakt; }
			set { m_einwilligungsdatum_kontakt = value ; }
		}
		/// <summary>
		/// 279–313 gives 35 columns.
		/// </summary>
		[BT_Valid(MinWert = "279", MaxWert = "313")]
		public string Geburtsort
		{
			get { return m_geburtsort; }
			set { m_geburtsort = value ; }
		}
		/// <summary>
		/// 314–333 gives twenty columns.
		/// </summary>
		[BT_Valid(MinWert = "314", MaxWert = "333")]
		public string Arbeitgeber_Kennzeichen
		{
			get { return m_arbeitgeber_kz; }
			set { m_arbeitgeber_kz = value ; }
		}
		/// <summary>
		/// 334–383 is fifty columns, the widest single string field in the record.
		/// </summary>
		[BT_Valid(MinWert = "334", MaxWert = "383")]
		public string Emailadresse
		{
			get { return m_email_adresse; }
			set { m_email_adresse = value ; }
		}
		[BT_Valid(MinWert = "384", MaxWert = "386")]
		public string Wertsicherung_bei_D_Invest
		{
			get { return m_wertsicherung_bei_d_invest; }
			set { m_wertsicherung_bei_d_invest = value ; }
		}
		[BT_Valid(MinWert = "387", MaxWert = "387")]
		public string BUZ_Typ_bei_Riester
		{
			get { return m_buz_typ; }
			set { m_buz_typ = value ; }
		}
		/// <summary>
		/// The property is spelled Reister. SchreibeWartezeit_bei_Riester passes this spelling as
		/// its label, so renaming the property also means changing that string.
		/// </summary>
		[BT_Valid(MinWert = "388", MaxWert = "388")]
		public string Wartezeit_bei_Reister
		{
			get { return m_wartezeit; }
			set { m_wartezeit = value ; }
		}
		/// <summary>
		/// 389–404 is sixteen columns. The backing field is m_telefon, and the writer method is
		/// SchreibeTelefonnummer.
		/// </summary>
		[BT_Valid(MinWert = "389", MaxWert = "404")]
		public string Mobile_Telefon_Nr
		{
			get { return m_telefon; }
			set { m_telefon = value ; }
		}
		[BT_Valid(MinWert = "405", MaxWert = "420")]
		public string Druckstuecknummer
		{
			get { return m_druckstuecknr; }
			set { m_druckstuecknr = value ; }
		}
		[BT_Valid(MinWert = "421", MaxWert = "421")]
		public string Kennzeichen_Gebroch_versicher_Jahr
		{
			get { return m_kz_gebroch_versicher_jahr; }
			set { m_kz_gebroch_versicher_jahr = value ; }
		}
		[BT_Valid(MinWert = "422", MaxWert = "424")]
		public string SEPA_Kennzeichen
		{
			get { return m_sepa; }
			set { m_sepa = value ; }
		}
		[BT_Valid(MinWert = "425", MaxWert = "427")]
		public string Taetigkeit_1VP
		{
			get { return m_taetigkeit1; }
			set { m_taetigkeit1 = value ; }
		}
		[BT_Valid(MinWert = "428", MaxWert = "430")]
		public string Taetigkeit_2VP
		{
			get { return m_taetigkeit2; }
			set { m_taetigkeit2 = value ; }
		}
		[BT_Valid(MinWert = "431", MaxWert = "433")]
		public string Stellung_1VP
		{
			get { return m_stellung1; }
			set { m_stellung1 = value ; }
		}
		[BT_Valid(MinWert = "434", MaxWert = "436")]
		public string Stellung_2VP
		{
			get { return m_stellung2; }
			set { m_stellung2 = value ; }
		}
		[BT_Valid(MinWert = "437", MaxWert = "439")]
		public string Ausbildung_1VP
		{
			get { return m_ausbildung1; }
			set { m_ausbildung1 = value ; }
		}
		[BT_Valid(MinWert = "440", MaxWert = "442")]
		public string Ausbildung_2VP
		{
			get { return m_ausbildung2; }
			set { m_ausbildung2 = value ; }
		}
		[BT_Valid(MinWert = "443", MaxWert = "445")]
		public string BG_PL_Zusatz_BT_1VP
		{
			get { return m_bg_pl_zusatz1; }
			set { m_bg_pl_zusatz1 = value ; }
		}
		[BT_Valid(MinWert = "446", MaxWert = "448")]
		public string BG_PL_Zusatz_BT_2VP
		{
			get { return m_bg_pl_zusatz2; }
			set { m_bg_pl_zusatz2 = value ; }
		}
		[BT_Valid(MinWert = "449", MaxWert = "449")]
		public string Bisex_Gr_Leistungs
		{
			get { return m_bisex_gr_Leistungszus; }
			set { m_bisex_gr_Leistungszus = value ; }
		}
		[BT_Valid(MinWert = "450", MaxWert = "450")]
		public string Bisex_Grund_Organ
		{
			get { return m_bisex_grund_organ; }
			set { m_bisex_grund_organ = value ; }
		}
		[BT_Valid(MinWert = "451", MaxWert = "451")]
		public string Pflegeleistung
		{
			get { return m_pflegeleistung; }
			set { m_pflegeleistung = value ; }
		}
		[BT_Valid(MinWert = "452", MaxWert = "452")]
		public string Schweigepflicht_2_1
		{
			get { return m_schweigepflicht_2_1; }
			set { m_schweigepflicht_2_1 = value ; }
		}
		[BT_Valid(MinWert = "453", MaxWert = "453")]
		public string Schweigepflicht_2_2
		{
			get { return m_schweigepflicht_2_2; }
			set { m_schweigepflicht_2_2 = value ; }
		}
		/// <summary>
		/// 454–461 is eight columns, the same width as the other date-named fields such as
		/// Einwilligungsdatum (263–270).
		/// </summary>
		[BT_Valid(MinWert = "454", MaxWert = "461")]
		public string Schweigdatum
		{
			get { return m_schweigedatum; }
			set { m_schweigedatum = value ; }
		}
		[BT_Valid(MinWert = "462", MaxWert = "466")]
		public string Kombiprodukt_Kranken
		{
			get { return m_kombiprodukt_kranken; }
			set { m_kombiprodukt_kranken = value ; }
		}
		[BT_Valid(MinWert = "467", MaxWert = "471")]
		public string Kombiprodukt_Unfall
		{
			get { return m_kombiprodukt_unfall; }
			set { m_kombiprodukt_unfall = value ; }
		}
		[BT_Valid(MinWert = "472", MaxWert = "476")]
		public string Kombiprodukt_Pflege
		{
			get { return m_kombiprodukt_pflege; }
			set { m_kombiprodukt_pflege = value ; }
		}
		[BT_Valid(MinWert = "477", MaxWert = "481")]
		public string Kombiprodukt_Trixi
		{
			get { return m_kombiprodukt_trixi; }
			set { m_kombiprodukt_trixi = value ; }
		}
		[BT_Valid(MinWert = "482", MaxWert = "488")]
		public string Einkommen
		{
			get { return m_einkommen; }
			set { m_einkommen = value ; }
		}
		[BT_Valid(MinWert = "489", MaxWert = "489")]
		public string Brutto_Einkommen
		{
			get { return m_brutto; }
			set { m_brutto = value ; }
		}
		[BT_Valid(MinWert = "490", MaxWert = "490")]
		public string Netto_Einkommen
		{
			get { return m_netto; }
			set { m_netto = value ; }
		}
		[BT_Valid(MinWert = "491", MaxWert = "491")]
		public string BeitragszahlweiseDesAG
		{
			get { return m_beitragszahlweiseAG; }
			set { m_beitragszahlweiseAG = value ; }
		}
		[BT_Valid(MinWert = "492", MaxWert = "494")]
		public string Index_Schluessel_Dax
		{
			get { return m_index_schluessel_dax; }
			set { m_index_schluessel_dax = value ; }
		}
		[BT_Valid(MinWert = "495", MaxWert = "497")]
		public string Index_Anteil_Dax
		{
			get { return m_index_anteil_dax; }
			set { m_index_anteil_dax = value ; }
		}
		[BT_Valid(MinWert = "498", MaxWert = "498")]
		public string Krankenversicherungsart
		{
			get { return m_kvart; }
			set { m_kvart = value ; }
		}
		/// <summary>
		/// Ends at 500, the default Laenge given to the constructor. This is the last range in the
		/// sequence.
		/// </summary>
		[BT_Valid(MinWert = "499", MaxWert = "500")]
		public string Freibereich
		{
			get { return m_freitexte; }
			set { m_freitexte = value ; }
		}
		
		public partial class BT_Fond
		{
			/// <summary>
			/// The same 83–85 range is attached to every fund element, so it describes the first
			/// slot. If the slots sit back to back, slot k (counting from 0) starts at 83 + 6k. The
			/// tenth, k = 9, would then occupy 137–142, the end of the Fonds range.
			/// </summary>
			[BT_Valid(MinWert = "83", MaxWert = "85")]
			public string Nummer_des_Fond
			{
			    get { return m_nummer_des_fond; }
				set { m_nummer_des_fond = value; }
			}
			/// <summary>
			/// A three-column field (86–88), matching the three-character "000" that the BT_Fond
			/// constructor sets.
			/// </summary>
			[BT_Valid(MinWert = "86", MaxWert = "88")]
			public string Prozentanteil_des_Fond
			{
			    get { return m_prozentanteil_des_fond; }
				set { m_prozentanteil_des_fond = value; }
			}

		}

	}
}
