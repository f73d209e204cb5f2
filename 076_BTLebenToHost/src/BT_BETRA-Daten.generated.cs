/*
 * Writes the fields of a BT_BETRA_Daten record one at a time. Each public Schreibe method reads
 * one property and passes its current value, with the property name as a string label, to
 * SchreibeString. The fund list is the exception and goes to SchreibeArray. The constructor sets
 * the record length, 500 by default, and hands it with the code "1090" to the base class
 * BT_LebenHostdatenBasis. No Schreibe method calls another or checks a value, so the caller
 * decides which fields are written and in what order.
 */
namespace BT_LebenToHost
{
	using SYRIVO.Net.Global.Serialisierung;

	public partial class BT_BETRA_Daten
	{

		/// <summary>
		/// Ten BT_Fond entries are built up front, and each starts as "000"/"000" from the BT_Fond
		/// constructor, so SchreibeFonds gets ten non-null elements unless the Fonds setter
		/// replaces the array. Ten matches MaxLaenge = "10" on Fonds. Ten entries of six columns
		/// each (83–85 plus 86–88) fill exactly the 60 columns of the Fonds range 83–142.
		/// </summary>
		private BT_BETRA_Daten.BT_Fond[]  m_fonds = new BT_BETRA_Daten.BT_Fond[] {new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond(), new BT_BETRA_Daten.BT_Fond()};


		/// <summary>
		/// Laenge defaults to 500, which is where the last property range (Freibereich, 499–500)
		/// ends. Passing another length does not move any property range, because those ranges are
		/// fixed in the BT_Valid attributes. The string "1090" goes to the base constructor
		/// unchanged.
		/// </summary>
		public BT_BETRA_Daten(int Laenge = 500)
			: base(Laenge, "1090")
		{
		}


		/// <summary>
		/// The value is passed on even while it is still null or has the wrong length. None of the
		/// Schreibe methods tests for either case, so any handling of that happens inside
		/// SchreibeString.
		/// </summary>
		public  void SchreibeSatznummer()
		{
				SchreibeString (Satznr, "Satznr");
		}
		/// <summary>
		/// The label is always the property name as a literal. Renaming a property without changing
		/// this string leaves the two out of step.
		/// </summary>
		public  void SchreibeAuswerter()
		{
				SchreibeString (Auswerter, "Auswerter");
		}
		public  void SchreibeAuswerter_Schluessel()
		{
				SchreibeString (Auswerter_Schluessel, "Auswerter_Schluessel");
		}
		public  void SchreibeKennung_Fernabsatzgesetz()
		{
				SchreibeString (Kennung_Fernabsatzgesetz, "Kennung_Fernabsatzgesetz");
		}
		public  void SchreibeEinverstaendniserklaerung()
		{
				SchreibeString (Einverstaendniserklaerung, "Einverstaendniserklaerung");
		}
		public  void SchreibeKundenerklaerung_Vollstaendig_Erfuellt()
		{
				SchreibeString (Kundenerklaerung_Vollstaendig_Erfuellt, "Kundenerklaerung_Vollstaendig_Erfuellt");
		}
		public  void SchreibeVerzichtserklaerung()
		{
				SchreibeString (Verzichtserklaerung, "Verzichtserklaerung");
		}
		public  void SchreibeCheckliste()
		{
				SchreibeString (Checkliste, "Checkliste");
		}
		public  void SchreibeVermittlererklaerung_Vollstaendig()
		{
				SchreibeString (Vermittlererklaerung_Vollstaendig, "Vermittlererklaerung_Vollstaendig");
		}
		public  void SchreibeVerbraucherinformation()
		{
				SchreibeString (Verbraucherinformation, "Verbraucherinformation");
		}
		public  void SchreibeModell_Kennzeichen()
		{
				SchreibeString (Modell_Kennzeichen, "Modell_Kennzeichen");
		}
		public  void SchreibeGarantiefonds()
		{
				SchreibeString (Garantiefonds, "Garantiefonds");
		}
		public  void SchreibeErlebensfallgarantie_Prozentsatz()
		{
				SchreibeString (Erlebensfallgarantie_Prozentsatz, "Erlebensfallgarantie_Prozentsatz");
		}
		/// <summary>
		/// The method is called Freifeld, but it writes the Frei property (35–36) under the label
		/// "Frei". Freibereich at the end of the record is written separately by
		/// SchreibeFreibereich.
		/// </summary>
		public  void SchreibeFreifeld()
		{
				SchreibeString (Frei, "Frei");
		}
		public  void SchreibeBerufsgruppe_1VP()
		{
				SchreibeString (Berufsgruppe_1VP, "Berufsgruppe_1VP");
		}
		public  void SchreibeBGS_1VP()
		{
				SchreibeString (BGS_1VP, "BGS_1VP");
		}
		public  void SchreibeBerufsgruppe_2VP()
		{
				SchreibeString (Berufsgruppe_2VP, "Berufsgruppe_2VP");
		}
		public  void SchreibeBGS_2VP()
		{
				SchreibeString (BGS_2VP, "BGS_2VP");
		}
		/// <summary>
		/// The label is the property name AENDGR1, not the method's _1VP suffix. SchreibeAENDGR_2VP
		/// does the same with AENDGR2.
		/// </summary>
		public  void SchreibeAENDGR_1VP()
		{
				SchreibeString (AENDGR1, "AENDGR1");
		}
		public  void SchreibeAENDGR_2VP()
		{
				SchreibeString (AENDGR2, "AENDGR2");
		}
		public  void SchreibeSelbstaendig_1VP()
		{
				SchreibeString (Selbstaendig_1VP, "Selbstaendig_1VP");
		}
		public  void SchreibeSelbstaendig_2VP()
		{
				SchreibeString (Selbstaendig_2VP, "Selbstaendig_2VP");
		}
		public  void SchreibeKoerperlich_Taetigkeit_1VP()
		{
				SchreibeString (Koerperlich_Taetigkeit_1VP, "Koerperlich_Taetigkeit_1VP");
		}
		public  void SchreibeKoerperlich_Taetigkeit_2VP()
		{
				SchreibeString (Koerperlich_Taetigkeit_2VP, "Koerperlich_Taetigkeit_2VP");
		}
		public  void SchreibeKaufmann_Taetigkeit_1VP()
		{
				SchreibeString (Kaufmann_Taetigkeit_1VP, "Kaufmann_Taetigkeit_1VP");
		}
		public  void SchreibeKaufmann_Taetigkeit_2VP()
		{
				SchreibeString (Kaufmann_Taetigkeit_2VP, "Kaufmann_Taetigkeit_2VP");
		}
		public  void SchreibeAnzahl_Mitarbeiter_1VP()
		{
				SchreibeString (Anzahl_Mitarbeiter_1VP, "Anzahl_Mitarbeiter_1VP");
		}
		public  void SchreibeAnzahl_Mitarbeiter_2VP()
		{
				SchreibeString (Anzahl_Mitarbeiter_2VP, "Anzahl_Mitarbeiter_2VP");
		}
		public  void SchreibeBetriebseintrittsdatum()
		{
				SchreibeString (Betriebseintrittsdatum, "Betriebseintrittsdatum");
		}
		public  void SchreibeZusagedatum()
		{
				SchreibeString (Zusagedatum, "Zusagedatum");
		}
		/// <summary>
		/// This is the only method that uses SchreibeArray. The whole BT_Fond array goes over in
		/// one call under the label "Fonds", and each element carries Nummer_des_Fond and
		/// Prozentanteil_des_Fond.
		/// </summary>
		public  void SchreibeFonds()
		{
				SchreibeArray (Fonds, "Fonds");
		}
		public  void SchreibePednummer_Beratungsbogen()
		{
				SchreibeString (Pednummer_Beratungsbogen, "Pednummer_Beratungsbogen");
		}
		public  void SchreibePednummer_Zulagenantrag()
		{
				SchreibeString (Pednummer_Zulagenantrag, "Pednummer_Zulagenantrag");
		}
		/// <summary>
		/// The method says Personnummer, but the value and label come from the property
		/// Persnr_zur_Sabermittlung (167–173).
		/// </summary>
		public  void SchreibePersonnummer_zur_Sabermittlung()
		{
				SchreibeString (Persnr_zur_Sabermittlung, "Persnr_zur_Sabermittlung");
		}
		public  void SchreibeDoppelinvestvariante()
		{
				SchreibeString (Doppelinvestvariante, "Doppelinvestvariante");
		}
		public  void SchreibeKostenstufe_GV()
		{
				SchreibeString (Kostenstufe_GV, "Kostenstufe_GV");
		}
		public  void SchreibeZuzahlungsbetrag()
		{
				SchreibeString (Zuzahlungsbetrag, "Zuzahlungsbetrag");
		}
		public  void SchreibeZuzahlung_Abbruchen()
		{
				SchreibeString (Zuzahlung_Abbruchen, "Zuzahlung_Abbruchen");
		}
		public  void SchreibeZuzahlung_Kostenstufe()
		{
				SchreibeString (Zuzahlung_Kostenstufe, "Zuzahlung_Kostenstufe");
		}
		public  void SchreibeAktionskennzeichen()
		{
				SchreibeString (Aktionskennzeichen, "Aktionskennzeichen");
		}
		public  void SchreibeBeamter_1VP()
		{
				SchreibeString (Beamter_1VP, "Beamter_1VP");
		}
		public  void SchreibeBeamter_2VP()
		{
				SchreibeString (Beamter_2VP, "Beamter_2VP");
		}
		public  void SchreibeDU_Klausel_1VP()
		{
				SchreibeString (DU_Klausel_1VP, "DU_Klausel_1VP");
		}
		/// <summary>
		/// The method name is spelled Du_Klausel, while the value and label use the property name
		/// DU_Klausel_2VP.
		/// </summary>
		public  void SchreibeDu_Klausel_2VP()
		{
				SchreibeString (DU_Klausel_2VP, "DU_Klausel_2VP");
		}
		public  void SchreibeRentensteig_Fakt_GV()
		{
				SchreibeString (Rentensteig_Fakt_GV, "Rentensteig_Fakt_GV");
		}
		public  void SchreibeRentensteig_Fakt_ZV_1VP()
		{
				SchreibeString (Rentensteig_Fakt_ZV_1VP, "Rentensteig_Fakt_ZV_1VP");
		}
		public  void SchreibeRentensteig_Fakt_ZV_2VP()
		{
				SchreibeString (Rentensteig_Fakt_ZV_2VP, "Rentensteig_Fakt_ZV_2VP");
		}
		public  void SchreibeRaucher_Kennzeichen_1VP()
		{
				SchreibeString (Raucher_Kennzeichen_1VP, "Raucher_Kennzeichen_1VP");
		}
		public  void SchreibeRaucher_Kennzeichen_2VP()
		{
				SchreibeString (Raucher_Kennzeichen_2VP, "Raucher_Kennzeichen_2VP");
		}
		public  void SchreibePraemienkl_LT_Tabelle_1VP()
		{
				SchreibeString (Praemienkl_LT_Tabelle_1VP, "Praemienkl_LT_Tabelle_1VP");
		}
		public  void SchreibePraemienkl_LT_Tabelle_2VP()
		{
				SchreibeString (Praemienkl_LT_Tabelle_2VP, "Praemienkl_LT_Tabelle_2VP");
		}
		public  void SchreibeBU_Plus()
		{
				SchreibeString (BU_Plus, "BU_Plus");
		}
		public  void SchreibeTermin_Beitragssprung()
		{
				SchreibeString (Termin_Beitragssprung, "Termin_Beitragssprung");
		}
		/// <summary>
		/// The method name spells Beitragssprung with a double s. The property and the label both
		/// use Endbeitrag_nach_Beitragsprung, so the string must follow the property spelling.
		/// </summary>
		public  void SchreibeEndbeitrag_nach_Beitragssprung()
		{
				SchreibeString (Endbeitrag_nach_Beitragsprung, "Endbeitrag_nach_Beitragsprung");
		}
		public  void SchreibeKarenzzeit_Pflegetarife()
		{
				SchreibeString (Karenzzeit_Pflegetarife, "Karenzzeit_Pflegetarife");
		}
		public  void SchreibeLeistungshoehe_Pflegestufe1()
		{
				SchreibeString (Leistungshoehe_Pflegestufe1, "Leistungshoehe_Pflegestufe1");
		}
		public  void SchreibeLeistungshoehe_Pflegestufe2()
		{
				SchreibeString (Leistungshoehe_Pflegestufe2, "Leistungshoehe_Pflegestufe2");
		}
		public  void SchreibeKennzeichen_ob_Rebalance()
		{
				SchreibeString (Kennzeichen_OB_Rebalance, "Kennzeichen_OB_Rebalance");
		}
		public  void SchreibeSteueridentifikationsnummer()
		{
				SchreibeString (Steueridentifikationsnummer, "Steueridentifikationsnummer");
		}
		public  void SchreibeEinwilligungskennzeichen()
		{
				SchreibeString (Einwilligungskennzeichen, "Einwilligungskennzeichen");
		}
		public  void SchreibeNikotinkonsum_1VP()
		{
				SchreibeString (Nikotinkonsum_1VP, "Nikotinkonsum_1VP");
		}
		public  void SchreibeNikotinkonsum_2VP()
		{
				SchreibeString (Nikotinkonsum_2VP, "Nikotinkonsum_2VP");
		}
		public  void SchreibeEinwilligungerklaerung_dem_Antragsteller()
		{
				SchreibeString (Einwilligungerklaerung_dem_Antragsteller, "Einwilligungerklaerung_dem_Antragsteller");
		}
		public  void SchreibeEinwilligungsdatum()
		{
				SchreibeString (Einwilligungsdatum, "Einwilligungsdatum");
		}
		public  void SchreibeEinwilligungsdatum_Kontakt()
		{
				SchreibeString (Einwilligungsdatum_Kontakt, "Einwilligungsdatum_Kontakt");
		}
		public  void SchreibeGeburtsort()
		{
				SchreibeString (Geburtsort, "Geburtsort");
		}
		public  void SchreibeArbeitgeberkennzeichen()
		{
				SchreibeString (Arbeitgeber_Kennzeichen, "Arbeitgeber_Kennzeichen");
		}
		public  void SchreibeEmailadresse()
		{
				SchreibeString (Emailadresse, "Emailadresse");
		}
		public  void SchreibeWertsicherung_bei_D_Invest()
		{
				SchreibeString (Wertsicherung_bei_D_Invest, "Wertsicherung_bei_D_Invest");
		}
		public  void SchreibeBUZ_Typ_bei_Riester()
		{
				SchreibeString (BUZ_Typ_bei_Riester, "BUZ_Typ_bei_Riester");
		}
		/// <summary>
		/// The method name says Riester, but the property and label are spelled
		/// Wartezeit_bei_Reister. The label must keep that spelling to match the property.
		/// </summary>
		public  void SchreibeWartezeit_bei_Riester()
		{
				SchreibeString (Wartezeit_bei_Reister, "Wartezeit_bei_Reister");
		}
		/// <summary>
		/// This writes the Mobile_Telefon_Nr property, a 16-column range (389–404), under that name
		/// rather than under Telefonnummer.
		/// </summary>
		public  void SchreibeTelefonnummer()
		{
				SchreibeString (Mobile_Telefon_Nr, "Mobile_Telefon_Nr");
		}
		public  void SchreibeDruckstuecknummer()
		{
				SchreibeString (Druckstuecknummer, "Druckstuecknummer");
		}
		public  void SchreibeKennzeichen_Gebroch_Versicher_Jahr()
		{
				SchreibeString (Kennzeichen_Gebroch_versicher_Jahr, "Kennzeichen_Gebroch_versicher_Jahr");
		}
		public  void SchreibeSEPA_Kennzeichen()
		{
				SchreibeString (SEPA_Kennzeichen, "SEPA_Kennzeichen");
		}
		public  void SchreibeTaetigkeit_1VP()
		{
				SchreibeString (Taetigkeit_1VP, "Taetigkeit_1VP");
		}
		public  void SchreibeTaetigkeit_2VP()
		{
				SchreibeString (Taetigkeit_2VP, "Taetigkeit_2VP");
		}
		public  void SchreibeStellung_1VP()
		{
				SchreibeString (Stellung_1VP, "Stellung_1VP");
		}
		public  void SchreibeStellung_2VP()
		{
				SchreibeString (Stellung_2VP, "Stellung_2VP");
		}
		public  void SchreibeAusbildung_1VP()
		{
				SchreibeString (Ausbildung_1VP, "Ausbildung_1VP");
		}
		public  void SchreibeAusbildung_2VP()
		{
				SchreibeString (Ausbildung_2VP, "Ausbildung_2VP");
		}
		public  void SchreibeBG_PL_Zusatz_BT_1VP()
		{
				SchreibeString (BG_PL_Zusatz_BT_1VP, "BG_PL_Zusatz_BT_1VP");
		}
		public  void SchreibeBisex_Gr_Leistungs()
		{
				SchreibeString (Bisex_Gr_Leistungs, "Bisex_Gr_Leistungs");
		}
		public  void SchreibeBisex_Grund_Organ()
		{
				SchreibeString (Bisex_Grund_Organ, "Bisex_Grund_Organ");
		}
		public  void SchreibePflegeleistung()
		{
				SchreibeString (Pflegeleistung, "Pflegeleistung");
		}
		public  void SchreibeSchweigepflicht_2_1()
		{
				SchreibeString (Schweigepflicht_2_1, "Schweigepflicht_2_1");
		}
		public  void SchreibeSchweigepflicht_2_2()
		{
				SchreibeString (Schweigepflicht_2_2, "Schweigepflicht_2_2");
		}
		public  void SchreibeSchweigdatum()
		{
				SchreibeString (Schweigdatum, "Schweigdatum");
		}
		public  void SchreibeKombiprodukt_Kranken()
		{
				SchreibeString (Kombiprodukt_Kranken, "Kombiprodukt_Kranken");
		}
		public  void SchreibeKombiprodukt_Unfall()
		{
				SchreibeString (Kombiprodukt_Unfall, "Kombiprodukt_Unfall");
		}
		public  void SchreibeKombiprodukt_Pflege()
		{
				SchreibeString (Kombiprodukt_Pflege, "Kombiprodukt_Pflege");
		}
		public  void SchreibeKombiprodukt_Trixi()
		{
				SchreibeString (Kombiprodukt_Trixi, "Kombiprodukt_Trixi");
		}
		public  void SchreibeEinkommen()
		{
				SchreibeString (Einkommen, "Einkommen");
		}
		public  void SchreibeBrutto_Einkommen()
		{
				SchreibeString (Brutto_Einkommen, "Brutto_Einkommen");
		}
		public  void SchreibeNetto_Einkommen()
		{
				SchreibeString (Netto_Einkommen, "Netto_Einkommen");
		}
		public  void SchreibeBeitragszahlweiseDesAG()
		{
				SchreibeString (BeitragszahlweiseDesAG, "BeitragszahlweiseDesAG");
		}
		public  void SchreibeIndexSchluesselDax()
		{
				SchreibeString (Index_Schluessel_Dax, "Index_Schluessel_Dax");
		}
		public  void SchreibeIndexAnteilDax()
		{
				SchreibeString (Index_Anteil_Dax, "Index_Anteil_Dax");
		}
		public  void SchreibeKrankenversicherungsart()
		{
				SchreibeString (Krankenversicherungsart, "Krankenversicherungsart");
		}
		/// <summary>
		/// Freibereich covers 499–500, the last two columns of the default 500-character record.
		/// </summary>
		public  void SchreibeFreibereich()
		{
				SchreibeString (Freibereich, "Freibereich");
		}

		public partial class BT_Fond 
		{
			/// <summary>
			/// The fund number and the share are kept as strings, so any assigned text, including
			/// its length, is stored exactly as given.
			/// </summary>
			private string m_nummer_des_fond;
			private string m_prozentanteil_des_fond;

			/// <summary>
			/// Both fields start as "000", three characters each, which matches the three-column
			/// ranges 83–85 and 86–88 on the properties. A fund slot that is never assigned
			/// therefore holds zeros rather than null.
			/// </summary>
			public BT_Fond()
			{
				m_nummer_des_fond = "000";
				m_prozentanteil_des_fond = "000";
			}
		}
		
	}
}
