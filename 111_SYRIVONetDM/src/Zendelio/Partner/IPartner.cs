namespace SYRIVO.Net.DM.Zendelio.Partner
{
	/// <summary>
	/// Pay data for a civil servant. Every scalar member is nullable, so null means "not given",
	/// which is kept apart from a zero amount or a false flag; consumers must not read null as
	/// zero.
	/// </summary>
	public interface IBT_Besoldungsdaten
	{
		/// <summary>
		/// Besoldungsgruppe
		/// </summary>
		string Besoldungsgruppe { get; set; }
		/// <summary>
		/// Besoldungsstufe
		/// </summary>
		string Besoldungsstufe { get; set; }
		/// <summary>
		/// Brutto aus Vorgabe
		/// </summary>
		BT_ST_NaeherungErfassung? BruttoVorgabeArt { get; set; }
		/// <summary>
		/// Beruflichen Bezuege bei Bundesbehoerde
		/// </summary>
		bool? Bundesbeamter { get; set; }
		/// <summary>
		/// NichtRuhegehaltfaehigeZulagen
		/// </summary>
		decimal? NichtRuhegehaltfaehigeZulagen { get; set; }
		/// <summary>
		/// RuhegehaltfaehigeZulagen
		/// </summary>
		decimal? RuhegehaltfaehigeZulagen { get; set; }
		/// <summary>
		/// Wartezeit erfuellt
		/// </summary>
		bool? WartezeitErfuellt { get; set; }
		/// <summary>
		/// Ehegattenzuschlag
		/// </summary>
		decimal? FamilienzuschlagVerheiratet { get; set; }
		/// <summary>
		/// Kinderzuschlag
		/// </summary>
		decimal? FamilienzuschlagKinderanteil { get; set; }
		/// <summary>
		/// Grundbesoldung
		/// </summary>
		decimal? Grundbesoldung { get; set; }
		/// <summary>
		/// Besoldungstabellen vom
		/// </summary>
		System.DateTime? DatumBesoldungstabelle_DateTime { get; set; }
		/// <summary>
		/// Restdienstzeit ist kleiner als 30 Monate
		/// </summary>
		bool? RestdienstzeitKleinerZweiEinhalbJahre { get; set; }
		/// <summary>
		/// Dienstzeit
		/// </summary>
		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Dienstzeit { get; set; }
		/// <summary>
		/// Anrechenbare sonstige Zeiten
		/// </summary>
		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer SonstigeZeiten { get; set; }
		/// <summary>
		/// BrainForce
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_BrainForceErgebnis> BrainForceErgebnis { get; set; }
		/// <summary>
		/// Daten zur Teilzeit
		/// </summary>
		BT_Teilzeitdaten Teilzeitdaten { get; set; }
	}
	/// <summary>
	/// Tax liability of the partner. SteuerpflichtImAusland is a free string rather than an enum,
	/// so any value is taken as is and nothing here limits it to the three cases named in its
	/// summary.
	/// </summary>
	public interface IBT_Besteuerung
	{
		/// <summary>
		/// Kunde ist nur in Deutschland steuerpflichtig
		/// </summary>
		bool? SteuerpflichtNurInD { get; set; }
		/// <summary>
		/// Deutschland, EU oder Nicht-EU
		/// </summary>
		string SteuerpflichtImAusland { get; set; }
		/// <summary>
		/// Steuerdaten im Ausland
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_SteuerdatenImAusland> SteuerdatenImAusland { get; set; }
	}
	/// <summary>
	/// One row of a pension projection, held as a list on the pay data. AlterJahre and AlterMonate
	/// are separate members, and each row is reached by that age pair, so a consumer has to combine
	/// both to tell rows apart.
	/// </summary>
	public interface IBT_BrainForceErgebnis
	{
		/// <summary>
		/// Alter in Jahren
		/// </summary>
		int? AlterJahre { get; set; }
		/// <summary>
		/// Alter in Monaten
		/// </summary>
		int? AlterMonate { get; set; }
		/// <summary>
		/// Pension
		/// </summary>
		decimal? Pension { get; set; }
		/// <summary>
		/// Ruhegehaltfaehige Dienstbezuege
		/// </summary>
		decimal? RuhegehaltfaehigeDienstbezuege { get; set; }
		/// <summary>
		/// Ruhegehaltssatz
		/// </summary>
		decimal? Ruhegehaltssatz { get; set; }
		/// <summary>
		/// Versorgungsabschlag
		/// </summary>
		decimal? Versorgungsabschlag { get; set; }
		/// <summary>
		/// Art der Versorgung
		/// </summary>
		SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart? Art { get; set; }
		/// <summary>
		/// Mindestversorgung
		/// </summary>
		bool? IstMindestversorgung { get; set; }
	}
	/// <summary>
	/// Extra income data. Several amounts carry a companion member of type BT_ST_NaeherungErfassung
	/// that records how the amount was captured, so an amount and its capture kind belong together
	/// and should be set together.
	/// </summary>
	public interface IBT_EinkommenErweiterung
	{
		/// <summary>
		/// Kindergeld in Euro pro Monat
		/// </summary>
		decimal? KindergeldProMonat { get; set; }
		/// <summary>
		/// Art der Betrachung Netto
		/// </summary>
		BT_ST_NaeherungErfassung? NettoBerechnungsArt { get; set; }
		/// <summary>
		/// Einkuenfte aus Kapitalvermoegen etc.
		/// </summary>
		decimal? ZusaetzlicheJaehrlicheEinkuenfte { get; set; }
		/// <summary>
		/// Daten:SteuerPflichtig
		/// </summary>
		decimal? SteuerPflichtigProMonat { get; set; }
		/// <summary>
		/// Daten:SteuerPflichtig
		/// </summary>
		BT_ST_NaeherungErfassung? SteuerPflichtigVorgabeArt { get; set; }
		/// <summary>
		/// Daten:SVPflichtig
		/// </summary>
		decimal? SVPflichtigProMonat { get; set; }
		/// <summary>
		/// Daten:SVPflichtig
		/// </summary>
		BT_ST_NaeherungErfassung? SVPflichtigVorgabeArt { get; set; }
		/// <summary>
		/// Monat erstes Jahr / Einmanlzahlung
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat? Monat { get; set; }
		/// <summary>
		/// Jahr der 1. Zahlung / Einmalzahlung
		/// </summary>
		int? Jahr { get; set; }
		/// <summary>
		/// Sonstige Einnahmen in Euro pro Monat
		/// </summary>
		decimal? SonstEinkommenMtl { get; set; }
		/// <summary>
		/// Versorgungspunkte
		/// </summary>
		decimal? Versorgungspunkte { get; set; }
		/// <summary>
		/// Es liegen Bezüge als ruhegehaltsfähige Beamter vor
		/// </summary>
		bool? BezuegeAlsBeamter { get; set; }
		/// <summary>
		/// Gehaltsentwicklung des Unternehmens
		/// </summary>
		decimal? Gehaltsentwicklung { get; set; }
		/// <summary>
		/// Wochenstunden
		/// </summary>
		decimal? Wochenstunden { get; set; }
		/// <summary>
		/// Abfindung Euro
		/// </summary>
		decimal? Abfindung { get; set; }
		/// <summary>
		/// Im Haushalt zur Verfügung stehendes Budget
		/// </summary>
		decimal? HaushaltsBudget { get; set; }
		/// <summary>
		/// Jahresgehälter aus den Vorjahren
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_VorjahresGehalt> VorjahresGehalt { get; set; }
	}
	/// <summary>
	/// Income tax inputs. NaeherungsrechnungDurchSteuersatz and NaeherungsrechnungDurchZVE are two
	/// separate nullable flags, so nothing in this type stops both being set or both left null; any
	/// rule that picks one approximation method lives with the consumer.
	/// </summary>
	public interface IBT_EinkommenssteuerErweiterung
	{
		/// <summary>
		/// Angenommener Steuersatz im Alter
		/// </summary>
		decimal? AngenommenerSteuersatzImAlter { get; set; }
		/// <summary>
		/// Steuerdaten:AnzalKinder
		/// </summary>
		decimal? AnzahlKinderfreibetrag { get; set; }
		/// <summary>
		/// Betrachtungsweise
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise? Betrachtungsweise { get; set; }
		/// <summary>
		/// GRV:Beitragsbemessungsgrenze
		/// </summary>
		decimal? GrvVersorgungswerkBeitragJahr { get; set; }
		/// <summary>
		/// Steuerklasse
		/// </summary>
		BT_ST_Lohnsteuerklasse? Lohnsteuerklasse { get; set; }
		/// <summary>
		/// Steuerdaten:Lebensversicherung
		/// </summary>
		decimal? LVBeitragJahr { get; set; }
		/// <summary>
		/// Lohnsteuer wird nur mit Kindern oder unter 23 gerechnet
		/// </summary>
		bool? MitKindernOderUnter23 { get; set; }
		/// <summary>
		/// Soll die Matrix (Kurzverfahren) verwendet werden
		/// </summary>
		bool? NaeherungsrechnungDurchSteuersatz { get; set; }
		/// <summary>
		/// Matrix
		/// </summary>
		bool? NaeherungsrechnungDurchZVE { get; set; }
		/// <summary>
		/// SVB:End Versicherungen
		/// </summary>
		decimal? SonstigjalveNexJahr { get; set; }
		/// <summary>
		/// Jahr für Steuer
		/// </summary>
		int? SteuerJahr { get; set; }
		/// <summary>
		/// Monat für Steuer
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat? SteuerMonat { get; set; }
		/// <summary>
		/// Steuerdaten:Veranlagungsgrundlage
		/// </summary>
		BT_ST_Veranlagung? Veranlagung { get; set; }
		/// <summary>
		/// Steuerdaten:SteuerVerheiratetZveJahr
		/// </summary>
		decimal? ZuVersteuerndesEinkommen { get; set; }
		/// <summary>
		/// Multiplikationsfaktor
		/// </summary>
		decimal? LohnsteuerFaktor { get; set; }
	}
	/// <summary>
	/// Free medical care from an employer. The period is given by the two nullable dates and the
	/// flag Versichert, which are independent members, so a set date does not on its own imply
	/// Versichert is true.
	/// </summary>
	public interface IBT_FreieHeilfuersorge
	{
		/// <summary>
		/// Dienstherr
		/// </summary>
		string HeilfuersorgeName { get; set; }
		/// <summary>
		/// Freie Heilfürsorge seit
		/// </summary>
		System.DateTime? VersichertSeit_DateTime { get; set; }
		/// <summary>
		/// Freie Heilfürsorge bis
		/// </summary>
		System.DateTime? VersichertBis_DateTime { get; set; }
		/// <summary>
		/// Freie Heilfürsorge ist vorhanden
		/// </summary>
		bool? Versichert { get; set; }
	}
	/// <summary>
	/// Extra statutory health insurance data. MonatlicherZusatzBeitrag is read together with
	/// ZusatzBeitragEinheit, since the unit decides whether the number is a rate or an amount.
	/// </summary>
	public interface IBT_GesetzlicheKrankenversicherungErweiterung
	{
		/// <summary>
		/// Beitragssatz Pflege
		/// </summary>
		decimal? BeitragssatzPflege { get; set; }
		/// <summary>
		/// Krankenkasse
		/// </summary>
		string ZalrorixName { get; set; }
		/// <summary>
		/// Zusatzbeitrag in Prozent
		/// </summary>
		decimal? MonatlicherZusatzBeitrag { get; set; }
		/// <summary>
		/// Einheit des Zusatzbeitrags
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Berechnungseinheit? ZusatzBeitragEinheit { get; set; }
		/// <summary>
		/// Bezuegsdauer seit
		/// </summary>
		System.DateTime? VersichertSeit_DateTime { get; set; }
		/// <summary>
		/// Versicherung besteht über eine Familienversicherung
		/// </summary>
		bool? Familienversichert { get; set; }
		/// <summary>
		/// Bezug besteht nicht mehr seit
		/// </summary>
		System.DateTime? VersichertBis_DateTime { get; set; }
		/// <summary>
		/// Beitragsrückstand vorhanden
		/// </summary>
		bool? Beitragsrueckstand { get; set; }
		/// <summary>
		/// Beitragsrückstand seit
		/// </summary>
		System.DateTime? BeitragsrueckstandSeit_DateTime { get; set; }
		/// <summary>
		/// AG:Hinweise>auf mögliche Ersparnis durch Wechsel angesprochen
		/// </summary>
		bool? KrankenkassenwechselAngesprochen { get; set; }
		/// <summary>
		/// Mitglied Krankenversicherung (RVO-Mitglieder)
		/// </summary>
		BT_Mitglied Mitglied { get; set; }
	}
	/// <summary>
	/// Membership data for a group contract partner.
	/// </summary>
	public interface IBT_GruppenvertragspartnerErweiterung
	{
		/// <summary>
		/// Mitgliedsstatus
		/// </summary>
		BT_ST_Mitgliedsstatus? Mitgliedsstatus { get; set; }
		/// <summary>
		/// PSONNGRP:PERSONENGRUPPENDATEN_EXTERN
		/// </summary>
		string NameSonstigerGruppenvertragspartner { get; set; }
	}
	/// <summary>
	/// AlterDerKinder is held as a single string, not a list of numbers, so the format of the ages
	/// is not checked by this type.
	/// </summary>
	public interface IBT_HaushaltErweiterung
	{
		/// <summary>
		/// Alter der ersten drei mit/ohne Kindergeld versicherten Kinder vor dem Berufseinstieg.
		/// </summary>
		string AlterDerKinder { get; set; }
	}
	/// <summary>
	/// Turnover for one year, kept as a list on the legal person; the type itself does nothing to
	/// keep years unique.
	/// </summary>
	public interface IBT_Jahresumsatz
	{
		/// <summary>
		/// Jahr
		/// </summary>
		int? Jahr { get; set; }
		/// <summary>
		/// Umsatz
		/// </summary>
		decimal? Umsatz { get; set; }
	}
	/// <summary>
	/// Extra data for a company partner. Staff groups and yearly turnover are lists; an empty list
	/// and a null list can both occur and should be handled alike by readers.
	/// </summary>
	public interface IBT_JuristischePersonErweiterung
	{
		/// <summary>
		/// Unternehmens-Abteilung
		/// </summary>
		string Abteilung { get; set; }
		/// <summary>
		/// Durchschnittlich vereinbarter Steuersatz
		/// </summary>
		decimal? Steuersatz { get; set; }
		/// <summary>
		/// Anzahl der Mitarbeiter
		/// </summary>
		int? AnzahlMitarbeiter { get; set; }
		/// <summary>
		/// Anzahl der geringfuegig Beschaeftigten
		/// </summary>
		int? AnzahlGeringfuegigBeschaeftigte { get; set; }
		/// <summary>
		/// Freie Angaben zur Branche
		/// </summary>
		string SonstigeBranche { get; set; }
		/// <summary>
		/// Unternehmensbeschreibung
		/// </summary>
		string UnternehmensBeschreibung { get; set; }
		/// <summary>
		/// Mitarbeitergruppen
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_Mitarbeitergruppe> Mitarbeitergruppe { get; set; }
		/// <summary>
		/// NRVDATEN_EXTERN
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_Jahresumsatz> Jahresumsatz { get; set; }
	}
	/// <summary>
	/// Extra partner data. Vertragsnummer holds contract numbers as plain strings with no check on
	/// format or duplicates.
	/// </summary>
	public interface IBT_PartnerErweiterung
	{
		/// <summary>
		/// Partner ist bereits Kunde
		/// </summary>
		bool? BereitsKunde { get; set; }
		/// <summary>
		/// Nummern der bestehenden Verträge
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<string> Vertragsnummer { get; set; }
		/// <summary>
		/// Namenszusatz Teil 3
		/// </summary>
		string Namenszusatz3 { get; set; }
		/// <summary>
		/// Ordnungsnummer
		/// </summary>
		string Ordnungsnummer { get; set; }
		/// <summary>
		/// Besteuerungsgrundlagen
		/// </summary>
		BT_Besteuerung Besteuerung { get; set; }
		/// <summary>
		/// Zuständiges Finanzamt
		/// </summary>
		BT_ZustaendigesFinanzamt ZustaendigesFinanzamt { get; set; }
	}
	/// <summary>
	/// Extra data on a relationship between partners.
	/// </summary>
	public interface IBT_PartnerbeziehungErweiterung
	{
		/// <summary>
		/// TXT:Sonstige Partnerbeziehung
		/// </summary>
		string SonstigePartnerbeziehung { get; set; }
		/// <summary>
		/// Beziehung besteht seit
		/// </summary>
		System.DateTime? BeziehungBestehtSeit_DateTime { get; set; }
	}
	/// <summary>
	/// Extra personal data. It bundles the private care insurance, private health insurance,
	/// compulsory private care insurance and free medical care records, each of which may be null
	/// when not given.
	/// </summary>
	public interface IBT_PersonErweiterung
	{
		/// <summary>
		/// Freie Angabe zur Staatsangehörigkeit
		/// </summary>
		string SonstigeStaatsangehoerigkeit { get; set; }
		/// <summary>
		/// Sozialversicherungsnummer
		/// </summary>
		string Sozialversicherungsnummer { get; set; }
		/// <summary>
		/// Steuer-Nr
		/// </summary>
		string Steuernummer { get; set; }
		/// <summary>
		/// Position im Unternehmen
		/// </summary>
		string Funktion { get; set; }
		/// <summary>
		/// Arbeitsgenehmigung gültig bis
		/// </summary>
		System.DateTime? ArbeitsgenehmigungGueltigBis_DateTime { get; set; }
		/// <summary>
		/// Alter
		/// </summary>
		int? Alter { get; set; }
		/// <summary>
		/// AK:Status ist gesetzlich betreut
		/// </summary>
		bool? GesetzlichBetreut { get; set; }
		/// <summary>
		/// Private Pflegeversicherung (gemeinsame Abbildung mit PP-Versicherung)
		/// </summary>
		BT_PrivatePflegeversicherung PrivatePflegeversicherung { get; set; }
		/// <summary>
		/// Private Krankenversicherung (gemeinsame Abbildung mit PKV)
		/// </summary>
		BT_PrivateKrankenversicherung PrivateKrankenversicherung { get; set; }
		/// <summary>
		/// Private Pflege-Pflichtversicherung
		/// </summary>
		BT_PrivatePflegepflichtversicherung PrivatePflegepflichtversicherung { get; set; }
		/// <summary>
		/// Freie Heilfürsorge
		/// </summary>
		BT_FreieHeilfuersorge FreieHeilfuersorge { get; set; }
	}
	/// <summary>
	/// Group of persons. PersonengruppenID is the key that IBT_Personengruppenrolle refers to, so
	/// changing it breaks those links. AlterAb and AlterBis are not checked against each other
	/// here.
	/// </summary>
	public interface IBT_Personengruppe
	{
		/// <summary>
		/// Identifikations-Nummer der Personengruppe aus dem beauftragenden Systems.
		/// </summary>
		string PersonengruppenID { get; set; }
		/// <summary>
		/// Anzahl Personen
		/// </summary>
		int? AnzahlPersonen { get; set; }
		/// <summary>
		/// Alter ab
		/// </summary>
		int? AlterAb { get; set; }
		/// <summary>
		/// Alter bis
		/// </summary>
		int? AlterBis { get; set; }
		/// <summary>
		/// Mitglider
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<BT_Mitglieder> Mitglieder { get; set; }
	}
	/// <summary>
	/// Points to an IBT_Personengruppe by matching PersonengruppenID; a value with no matching
	/// group is not rejected by this type.
	/// </summary>
	public interface IBT_Personengruppenrolle
	{
		/// <summary>
		/// Identifikations-Nummer der Personengruppe, auf welche verwiesen wird.
		/// </summary>
		string PersonengruppenID { get; set; }
	}
	/// <summary>
	/// Private health insurance. Tarife is a single free string, while special cover is a list of
	/// VersicherungssummeOderLeistung entries.
	/// </summary>
	public interface IBT_PrivateKrankenversicherung
	{
		/// <summary>
		/// Private Krankenversicherung Name
		/// </summary>
		string PkvName { get; set; }
		/// <summary>
		/// Private Krankenversicherung besteht seit
		/// </summary>
		System.DateTime? VersichertSeit_DateTime { get; set; }
		/// <summary>
		/// Private Krankenversicherung besteht bis
		/// </summary>
		System.DateTime? VersichertBis_DateTime { get; set; }
		/// <summary>
		/// Vollversicherung
		/// </summary>
		bool? Vollversicherung { get; set; }
		/// <summary>
		/// Beitragsrückstand
		/// </summary>
		bool? Beitragsrueckstand { get; set; }
		/// <summary>
		/// Beitragsrückstand seit
		/// </summary>
		System.DateTime? BeitragsrueckstandSeit_DateTime { get; set; }
		/// <summary>
		/// Tarife Krankenversicherung
		/// </summary>
		string Tarife { get; set; }
		/// <summary>
		/// Private Krankenversicherung ist vorhanden
		/// </summary>
		bool? Versichert { get; set; }
		/// <summary>
		/// Personendaten-Architektur: Besondere Versicherungen / besondere Leistungen
		/// </summary>
		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung { get; set; }
	}
	/// <summary>
	/// Compulsory private care insurance. IstPrivate and Versichert are separate flags, so one does
	/// not set the other.
	/// </summary>
	public interface IBT_PrivatePflegepflichtversicherung
	{
		/// <summary>
		/// Beitragsbegrenzung Pflegeversicherung berufl.
		/// </summary>
		BT_ST_BeitragsbegrenzungPflegeversicherung? BeitragsbegrenzungPflegeversicherung { get; set; }
		/// <summary>
		/// Beitragsfreiheit PV beruf. in AV beschaeftigt
		/// </summary>
		BT_ST_BeitragsfreiheitPflegeversicherung? BeitragsfreiheitPflegeversicherung { get; set; }
		/// <summary>
		/// Art der Pflegeversicherung Studententarif
		/// </summary>
		bool? StudententarifPflegeversicherung { get; set; }
		/// <summary>
		/// Bezuegsdauer seit
		/// </summary>
		System.DateTime? VersichertSeit_DateTime { get; set; }
		/// <summary>
		/// Private Pflege-Pflichtversicherung ist vorhanden
		/// </summary>
		bool? Versichert { get; set; }
		/// <summary>
		/// Versichert bei beruflich
		/// </summary>
		string VersichertBei { get; set; }
		/// <summary>
		/// Kunde ist Privatversicherter in der PPV
		/// </summary>
		bool? IstPrivate { get; set; }
		/// <summary>
		/// beruflich
		/// </summary>
		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag Beitrag { get; set; }
	}
	/// <summary>
	/// Private care insurance. Unlike the health insurance type, VersicherungssummeOderLeistung
	/// here is a single value, not a list.
	/// </summary>
	public interface IBT_PrivatePflegeversicherung
	{
		/// <summary>
		/// Pflegeversicherung Name
		/// </summary>
		string PpvName { get; set; }
		/// <summary>
		/// Bezuegsdauer seit
		/// </summary>
		System.DateTime? VersichertSeit_DateTime { get; set; }
		/// <summary>
		/// Bezug besteht nicht mehr seit
		/// </summary>
		System.DateTime? VersichertBis_DateTime { get; set; }
		/// <summary>
		/// Beitragsrückstand vorhanden
		/// </summary>
		bool? Beitragsrueckstand { get; set; }
		/// <summary>
		/// Beitragsrückstand seit
		/// </summary>
		System.DateTime? BeitragsrueckstandSeit_DateTime { get; set; }
		/// <summary>
		/// Personendaten-Architektur: Besondere Versicherungen / besondere Leistungen
		/// </summary>
		SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung VersicherungssummeOderLeistung { get; set; }
	}
	/// <summary>
	/// Part-time data. The ratio of StundenTeilzeit to StundenVollzeit gives the part-time share,
	/// for example 1000 to 2000 hours a year is one half; a zero or null full-time value leaves
	/// that ratio undefined.
	/// </summary>
	public interface IBT_Teilzeitdaten
	{
		/// <summary>
		/// Teilzeit-Bruttostunden pro Jahr
		/// </summary>
		decimal? StundenTeilzeit { get; set; }
		/// <summary>
		/// Vollzeit-Bruttostunden pro Jahr
		/// </summary>
		decimal? StundenVollzeit { get; set; }
		/// <summary>
		/// Teilzeit ab Berufseinstieg bis Pension in Jahren
		/// </summary>
		int? JahreTeilzeitBisPension { get; set; }
		/// <summary>
		/// Berechnung mit TZ - Bezügen
		/// </summary>
		bool? BerechnungMitTeilzeitbezuegen { get; set; }
	}
	/// <summary>
	/// Salary for one earlier year. Jahr and the Von and Bis dates are independent members, so a
	/// period need not match the year.
	/// </summary>
	public interface IBT_VorjahresGehalt
	{
		/// <summary>
		/// Jahr
		/// </summary>
		int? Jahr { get; set; }
		/// <summary>
		/// Bruttojahresgehalt
		/// </summary>
		decimal? BruttoJahresgehalt { get; set; }
		/// <summary>
		/// Gehalt für Art
		/// </summary>
		BT_ST_GehaltArt? ArtID { get; set; }
		/// <summary>
		/// Von
		/// </summary>
		System.DateTime? Von_DateTime { get; set; }
		/// <summary>
		/// Bis
		/// </summary>
		System.DateTime? Bis_DateTime { get; set; }
		/// <summary>
		/// Nummer Alterskasse
		/// </summary>
		string NummerAlterskasse { get; set; }
		/// <summary>
		/// Währung
		/// </summary>
		SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel? Waehrung { get; set; }
	}
}
