/*
 * Declares BT_LebenHostdatenBasis as the base class of BT_BETRA_Daten and holds the private string
 * fields behind its properties. None of these fields has an initializer, so each stays null until
 * its property is set. Only the fund array m_fonds gets a default, declared next to the Schreibe
 * methods.
 */
namespace BT_LebenToHost
{
	using SYRIVO.Net.Global.Serialisierung;

	public partial class BT_BETRA_Daten : BT_LebenHostdatenBasis
	{
		private string m_satznr;
		private string m_auswerter;
		private string m_auswerter_schluessel;
		private string m_kennung_fernabsatzgesetz;
		private string m_einverstaendniserklaerung;
		/// <summary>
		/// Backs Kundenerklaerung_Vollstaendig_Erfuellt, which has a shortened name here.
		/// </summary>
		private string m_erkl_vollst_erfuellt;
		private string m_verzichtserklaerung;
		private string m_checkliste;
		private string m_vermittlererklaerung_vollstaendig;
		/// <summary>
		/// Backs the Verbraucherinformation property, although the field is spelled differently.
		/// </summary>
		private string m_verbrachtinformation;
		private string m_modell_kennzeichen;
		private string m_garantiefonds;
		private string m_erlebensfallgarantie_prozentsatz;
		/// <summary>
		/// Backs Frei (35–36), not Freibereich, which uses m_freitexte.
		/// </summary>
		private string m_frei;
		private string m_berufsgruppe1;
		private string m_bgs1;
		private string m_berufsgruppe2;
		private string m_bgs2;
		private string m_aendgr1;
		private string m_aendgr2;
		private string m_selbstaendig1;
		private string m_selbstaendig2;
		private string m_koerperl_taetigkeit1;
		private string m_koerperl_taetigkeit2;
		private string m_kaufm_taetigkeit1;
		private string m_kaufm_taetigkeit2;
		private string m_anzahl_mitarbeiter1;
		private string m_anzahl_mitarbeiter2;
		/// <summary>
		/// Backs Betriebseintrittsdatum. The field name carries an extra s.
		/// </summary>
		private string m_betriebseinstrittsdatum;
		private string m_zusagedatum;
		private string m_pednummer_beratungsboge;
		private string m_pednummer_zulagenantrag;
		private string m_persnr_zur_sabermittlung;
		private string m_doppelinvestvariante;
		private string m_kostenstufe_gv;
		private string m_zuzahlungsbetrag;
		private string m_zuzahlung_abbruchen;
		private string m_zuzahlung_kostenstufe;
		private string m_aktionskennzeichen;
		private string m_beamter1;
		private string m_beamter2;
		private string m_du_klausel1;
		private string m_du_klausel2;
		private string m_rentensteig_fakt_gv;
		private string m_rentesteig_fakt_zv1;
		private string m_rentesteig_fakt_zv2;
		private string m_raucher_kz1;
		private string m_raucher_kz2;
		private string m_praemienkl_lt_tabelle1;
		private string m_praemienkl_lt_tabelle2;
		private string m_bu_plus;
		private string m_termin_beitragssprung;
		private string m_endbeitrag_nach_beitragsprung;
		private string m_karenzzeit_pflegetarife;
		private string m_leist_hoehe_pflege_stufe1;
		private string m_leist_hoehe_pflege_stufe2;
		private string m_kz_ob_rebalance;
		private string m_steuerident_nr;
		private string m_einwilligungs_kz;
		private string m_nikotinkonsum1;
		private string m_nikotinkonsum2;
		private string m_einwilligungerkl_dem_Antragsteller;
		private string m_einwilligungsdatum;
		private string m_einwilligungsdatum_kontakt;
		private string m_geburtsort;
		private string m_arbeitgeber_kz;
		private string m_email_adresse;
		private string m_wertsicherung_bei_d_invest;
		private string m_buz_typ;
		/// <summary>
		/// Backs Wartezeit_bei_Reister.
		/// </summary>
		private string m_wartezeit;
		/// <summary>
		/// Backs Mobile_Telefon_Nr (389–404).
		/// </summary>
		private string m_telefon;
		private string m_druckstuecknr;
		private string m_kz_gebroch_versicher_jahr;
		private string m_sepa;
		private string m_taetigkeit1;
		private string m_taetigkeit2;
		private string m_stellung1;
		private string m_stellung2;
		private string m_ausbildung1;
		private string m_ausbildung2;
		private string m_bg_pl_zusatz1;
		private string m_bg_pl_zusatz2;
		private string m_bisex_gr_Leistungszus;
		private string m_bisex_grund_organ;
		private string m_pflegeleistung;
		private string m_schweigepflicht_2_1;
		private string m_schweigepflicht_2_2;
		private string m_schweigedatum;
		private string m_kombiprodukt_kranken;
		private string m_kombiprodukt_unfall;
		private string m_kombiprodukt_pflege;
		private string m_kombiprodukt_trixi;
		private string m_einkommen;
		private string m_brutto;
		private string m_netto;
		private string m_beitragszahlweiseAG;
		private string m_index_schluessel_dax;
		private string m_index_anteil_dax;
		/// <summary>
		/// Backs Krankenversicherungsart (498), a single column.
		/// </summary>
		private string m_kvart;
		/// <summary>
		/// Backs Freibereich (499–500), the last two columns of the record.
		/// </summary>
		private string m_freitexte;
	}
}
