/*
 * Builds the input tree for the single "Beratung" tab, moves values between its fields and the
 * customer's person and analysis partner data, and produces the XML and CalneDex exports. SetWert
 * receives the edited tree, records which module-switch buttons were found and sends each group to
 * its setter. The next GetTabVorsorgeInfoErfassungsfeld call reads the values back through the
 * getter callbacks. If a switch flag is set, it also attaches a generated CalneDex file to that
 * button. The two flags carry state from one SetWert call to the next tree build, so that order of
 * calls is required.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.RentenKompassOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.VorsorgeInfoOF {
	// ReSharper disable once InconsistentNaming
	public partial class BT_VorsorgeInfoOF {
		/// <summary>
		/// Set only by SetWert; while true, the next tree build serializes a prepared compass
		/// application and attaches it to the "ButtonModulBUKompassWechsel" button.
		/// </summary>
		private bool ModulWechselButtonBUKompassGedrueckt { get; set; }

		/// <summary>
		/// Set only by SetWert; checked only after the BU flag, so when both are true only the BU
		/// compass file is produced.
		/// </summary>
		private bool ModulWechselButtonRentenkompassGedrueckt { get; set; }

		/// <summary>
		/// bestückt Dokumentanforderung
		/// </summary>
		private void BestueckeDokAnforderung() {
			// The request asks for the BerufDemographie page from the customer calculator source,
			// as an ergänzungsmodul part of the PDF output.
			var dokAnforderung = new BT_Dokumentanforderung {Dokumentquelle = BT_ST_Dokumentquelle.Kundenrechner};
			dokAnforderung.ArtID.Add(BT_ST_DokumentartID._13_Biproergänzungsmodul_ist_im_PDF_ausgabe);
			dokAnforderung.DokumentID.Add(BT_Enumerationen.SeitenID.BerufDemographie.ToString());
			// Clearing first leaves exactly one request in Daten, so repeated print or export
			// calls do not stack duplicate requests.
			Daten.Dokumentanforderung.Clear();
			Daten.Dokumentanforderung.Add(dokAnforderung);
		}

		/// <summary>
		/// Writes the calculated case as XML into a new file under _tempPfad and returns its full
		/// path; the caller owns the file afterwards.
		/// </summary>
		public string HoleBiPROMitErgebnissen(string _tempPfad) {
			// A fresh Guid per call gives every export its own file name, so parallel or repeated
			// exports in the same folder do not overwrite each other.
			string tempFile = Path.Combine(_tempPfad, string.Format("Vorsorge_{0}.xml", Guid.NewGuid()));
			// Rechnen and the document request run before serializing so that the XML carries the
			// computed results and the page request, not stale values.
			Rechnen();
			BestueckeDokAnforderung();
			try {
				using (var fs = new FileStream(tempFile, FileMode.Create)) {
					XmlSchreiben(fs);
				}
			} catch (Exception ex) {
				// Any failure while creating or writing the file is rethrown as a BT_Exception
				// whose text is the serialization error resource followed by the original message.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.XmlUngueltigInhalt, string.Format("{0} {1}", Basis.Properties.Resource.FehlerSerialisierung, ex.Message)));
			}
			return tempFile;
		}

		// ReSharper disable InconsistentNaming
		public byte[] CalneDexDateiBUKompassErzeugen(Modul _modul, BT_Antrag _antrag) {
			// Maps the module to the name the CalneDex generator expects; the same helper is used
			// for printing in ErzeugeDruckausgabe.
			var modulOrDirektlink = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(_modul);
			byte[] gezippteDatei;
			string ausgabeHinweis;
			const string quellGuidNurFuerVersionsanalyse = null;
			const string VID = "00000000-0000-0000-0000-000000000000";
			// The application is serialized to bytes with BT_Basis.ToByteArray; if the generator
			// reports failure the method returns null instead of throwing, and callers pass that
			// null on unchanged.
			if (!new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(BT_Basis.ToByteArray(_antrag), VID, modulOrDirektlink, quellGuidNurFuerVersionsanalyse, out gezippteDatei, out ausgabeHinweis)) {
				return null;
			}
			return gezippteDatei;
		}

		/// <summary>
		/// Same steps as CalneDexDateiBUKompassErzeugen, but it serializes a whole business case
		/// instead of an application; it is used for the pension compass switch.
		/// </summary>
		public byte[] CalneDexDateiRentenkompassErzeugen(Modul _modul, BT_Geschaeftsvorgang _daten) {
			var modulOrDirektlink = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(_modul);
			byte[] gezippteDatei;
			string ausgabeHinweis;
			const string quellGuidNurFuerVersionsanalyse = null;
			const string VID = "00000000-0000-0000-0000-000000000000";
			if (!new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(BT_Basis.ToByteArray(_daten), VID, modulOrDirektlink, quellGuidNurFuerVersionsanalyse, out gezippteDatei, out ausgabeHinweis)) {
				return null;
			}
			return gezippteDatei;
		}

		// ReSharper restore InconsistentNaming
		/// <summary>
		/// liefert dynamischen Dateinamen zurück
		/// </summary>
		public override string ZielPdfDateiname {
			get {
				// The module is read from Daten on every access, so the name follows whatever case
				// is loaded at that moment.
				var modul = BT_Basis.GetModul(Daten);
				// The prefix is the module name followed by an underscore; the rest of the file
				// name comes from the helper.
				return BT_AllgemeineFunktionen.GetDatumGuidFuerZielPdfDateiname(modul + "_");
			}
		}

		/// <summary>
		/// Returns a frame with the one-step workflow from GetWorkFlow and an instruction object
		/// with an empty step list.
		/// </summary>
		public virtual RahmenKundenrechner GetRahmenKundenrechner() {
			var rahmenKundenrechner = new RahmenKundenrechner();
			rahmenKundenrechner.Workflow = GetWorkFlow();
			rahmenKundenrechner.Anleitung = new Anleitung();
			rahmenKundenrechner.Anleitung.Arbeitsschritte = new List<string>();
			return rahmenKundenrechner;
		}

		public virtual List<WorkFlowSchrittDaten> GetWorkFlow() {
			// EfiName "Beratung" matches the tab key built in GetTabVorsorgeInfoErfassungsfeld and
			// checked in SetWert, so the three must stay in step.
			return new List<WorkFlowSchrittDaten> {new WorkFlowSchrittDaten{WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Beratung, DisplayName = "VorsorgeInfo", IstVoreinstellungsSeite = false, EfiName = "Beratung"}};
		}

		#region Struktur GetTab*

		/// <summary>
		/// liefert die Oberflächenbeschreibung für einen Schlüssel
		/// </summary>
		/// <param name="_tabSchluessel">Schlüssel für den der Inhalt geliefert werden soll</param>
		/// <param name="_pruefen">Prüfen oder Laden?</param>
		/// <returns>das entsprechende EFI</returns>
		public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen) {
			// The key is ignored: every tab key gets the same VorsorgeInfo tree.
			return GetTabVorsorgeInfoErfassungsfeld(_pruefen);
		}

		/// <summary>
		/// liefert das EFI für die BU-Analyse
		/// </summary>
		/// <param name="_pruefen">Prüfen oder Laden?</param>
		/// <returns>das entsprechende EFI</returns>
		public BT_ErfassungsfeldInfo GetTabVorsorgeInfoErfassungsfeld(bool _pruefen) {
			// Resulting tree: tab "Beratung" holds one module header expander, and that expander
			// holds the personal data group, the existing provision group and the button rows.
			// SetWert relies on this shape by walking the children of the tab's first child.
			var efiTab = new BT_ErfassungsfeldInfo();
			efiTab.Schluessel = "Beratung";
			// Every group below is added to this header expander, not to the tab itself.
			var efi = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
			efiTab.Add(efi);

			#region Persönliche Daten

			// Built before the existing-provision group; that group's getter values depend on the
			// customer data the personal group loads.
			efi.Add(GetExpanderPersoenlicheDaten(_pruefen));

			#endregion

			#region Bestehende Versorgung

			// This call may also delete a stored survivor provision; see
			// GetExpanderBestehendeVersorgung.
			efi.Add(GetExpanderBestehendeVersorgung());

			#endregion

			#region ButtonZeile

			// The button row keys must stay listed in SetWertVorsorgeInfo, which skips them; an
			// unlisted group key makes it throw.
			var buttonZeile = new BT_ErfassungsfeldInfo {Schluessel = "GruppeButtonZeile", AnzeigeText = "ButtonZeile", Typ = BT_Typ.ButtonZeile};
			buttonZeile.AddTo(efi);
			var speichern = new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonSpeichern", AnzeigeText = "Speichern", Wert = false, Typ = BT_Typ.ButtonSchreiben};
			buttonZeile.Add(speichern);

			var ansehen = new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonDrucken", AnzeigeText = "PDF anzeigen", Wert = false, Typ = BT_Typ.ButtonDrucken};
			buttonZeile.Add(ansehen);

			// SetterNichtAufrufen makes SetWertPersoenlicheDaten return at once for this field, so
			// pressing Berechnen writes no value back.
			var berechnen = new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonBerechnen", AnzeigeText = "Berechnen", Wert = false, Typ = BT_Typ.Button, Kennzeichen = BT_Kennzeichen.SetterNichtAufrufen};
			buttonZeile.Add(berechnen);

			//entwicklerbetrachtung
			if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) || (Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler())) {
				// The debug row appears only with the developer view right or the broker's special
				// developer password, and gets the BiPRO download button plus the print BiPRO
				// button.
				var buttonZeileDebug = new BT_ErfassungsfeldInfo {Schluessel = "GruppeButtonZeileDebug", AnzeigeText = "ButtonZeile", Typ = BT_Typ.ButtonZeile};
				buttonZeileDebug.AddTo(efi);

				var biproMitErgebnissen = new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonBiPROMitErgebnissen", AnzeigeText = "BiPRO", Typ = BT_Typ.Dateianzeigen, Wert = false};
				biproMitErgebnissen.AddDatenPaar("BiproMitErgebnissen", "");
				biproMitErgebnissen.AddTo(buttonZeileDebug);
				BT_BasisOF.BiproFuerDruckButtonHinzu(buttonZeileDebug);
			}

			#endregion

			#region Weiterleitung zu Modulen

			// The second button row holds the two compass switch buttons; its key
			// "GruppeButtonZeile2" is skipped by both setter dispatchers.
			var buttonZeileWeiterleitung = new BT_ErfassungsfeldInfo {Schluessel = "GruppeButtonZeile2", AnzeigeText = "ButtonZeile", Typ = BT_Typ.ButtonZeile};
			buttonZeileWeiterleitung.AddTo(efi);

			//Kompassrechner BU
			var holeWechsel = "Arbeitskraft";
			var buttonModulWechsel = new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonModulBUKompassWechsel", AnzeigeText = "Kompass " + holeWechsel, Wert = false, PflichtFeld = false, UpdateNoetig = false};
			buttonModulWechsel.AddDatenPaar("NaviButton", "");
			buttonModulWechsel.AddTo(buttonZeileWeiterleitung);

			//Rentnkompassrechner
			holeWechsel = "Altersvorsorge";
			var buttonRentenkompassWechsel = new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonModulRentenkompassWechsel", AnzeigeText = "Kompass " + holeWechsel, Wert = false, PflichtFeld = false, UpdateNoetig = false};
			buttonRentenkompassWechsel.AddDatenPaar("NaviButton", "");
			buttonRentenkompassWechsel.AddTo(buttonZeileWeiterleitung);

			// The flags come from the preceding SetWert call, so the file is built only in the
			// response to the request that carried the button.
			if (ModulWechselButtonBUKompassGedrueckt) {
				var kompassRechner = BT_LebenFactory.CreateKompassArbeitskraft();
				// The module and sales products of the freshly created compass are saved first,
				// because the next line replaces the whole application with a clone of the
				// analysis.
				var kompassModul = BT_Basis.GetModul(kompassRechner.Antrag);
				var verkaufsprodukte = kompassRechner.Antrag.Verkaufsprodukt;
				kompassRechner.Antrag = Analyse.CloneBasisObjektInZielTyp(typeof(BT_Antrag)) as BT_Antrag;
				// Partner, policyholder and sales products are assigned after Vorbelegungen, so
				// these values are the ones the file ends up with.
				kompassRechner.Vorbelegungen();
				kompassRechner.Antrag.Partner = Analyse.Partner;
				kompassRechner.Antrag.Versicherungsnehmer = new BT_Versicherungsnehmer {PartnerID = Kunde.PartnerID};
				kompassRechner.Antrag.Verkaufsprodukt = verkaufsprodukte;
				// Every life elementary product in the restored sales products gets the customer
				// as insured person; elementary products of other types are skipped by OfType.
				foreach (var verkaufsprodukt in kompassRechner.Antrag.Verkaufsprodukt) {
					foreach (var produkt in verkaufsprodukt.Produkt) {
						foreach (var elementarprodukt in produkt.Elementarprodukt.OfType<DM.Bipro.Leben.BT_Elementarprodukt>()) {
							elementarprodukt.VersichertePerson.PartnerID = Kunde.PartnerID;
						}
					}
				}
				var kompassDatei = CalneDexDateiBUKompassErzeugen(kompassModul, kompassRechner.Antrag);
				// The serialized compass file, or null when generation failed, is attached to the
				// switch button as file data.
				BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(buttonModulWechsel, kompassDatei);
			} else if (ModulWechselButtonRentenkompassGedrueckt) {
				// When Daten is not an analysis, an empty BT_Analyse is used, so the pension
				// compass then starts without this case's data.
				var analyse = Daten as BT_Analyse;
				if (analyse == null) {
					analyse = new BT_Analyse();
				}
				var rentenKompass = new BT_RentenKompassOF(analyse);
				var rentenModul = BT_Basis.GetModul(rentenKompass.Daten);
				var rentenDatei = CalneDexDateiRentenkompassErzeugen(rentenModul, rentenKompass.Daten);
				BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(buttonRentenkompassWechsel, rentenDatei);
			}

			#endregion
			return efiTab;
		}

		/// <summary>
		/// Builds the "GruppeKunde" group: birth date, children, income note, monthly gross, tax
		/// class, federal state and church tax. Every input field reads through
		/// GetWertPersoenlicheDaten, and most write back through SetWertPersoenlicheDaten.
		/// </summary>
		private BT_ErfassungsfeldInfo GetExpanderPersoenlicheDaten(bool _pruefen) {
			// Standard-MIN-Wert für Bruttogehalt
			const int standardMinBruttogehalt = 2500;
			// Standard-MAX-Wert für Bruttogehalt
			const decimal standardMaxBruttogehalt = 20000;
			// Used as minimum age: the latest allowed birth date is today minus 16 years, and the
			// same number fills the error text.
			const int lebensJahr = 16;

			BT_Person kunde = KundeAlsPerson;
			if (kunde == null) {
				throw new NullReferenceException("interner Fehler: VorsorgeInfoOF.GetTabVorsorgeInfoErfassungsfeld(..) benötigt gültigen Kunden");
			}
			BT_ErfassungsfeldInfo efiExpanderPersoenlicheDaten = new BT_ErfassungsfeldInfo();
			efiExpanderPersoenlicheDaten.Schluessel = "GruppeKunde";
			efiExpanderPersoenlicheDaten.AnzeigeText = "Persönliche Daten";

			// Geburtsdatum min 01.01.1900
			DateTime minGeburtsdatum = new DateTime(1900, 1, 1);
			var efiGeburtsdatum = new BT_ErfassungsfeldInfo<DateTime?> {
				Schluessel = "Geburtsdatum",
				AnzeigeText = "Geburtsdatum",
				PflichtFeld = true,
				Min = minGeburtsdatum,
				MinFehlerText = string.Format(Resource.FehlerMinGebDat, minGeburtsdatum),
				Max = DateTime.Today.AddYears(-lebensJahr),
				MaxFehlerText = string.Format(Resource.FehlerMaxGebDat, lebensJahr)
			};
			// Birth date is registered with a getter only; it is written back through SetGebDat
			// when SetWertPersoenlicheDaten sees its key.
			efiGeburtsdatum.AddTo(efiExpanderPersoenlicheDaten, GetWertPersoenlicheDaten);

			// Anzahl Kinder, muss vor der Steuerklasse stehen, weil sie zur Vorbelegung der Steuerklasse benötigt wird
			const int minSteuerlicheKinderAnzeige = 0;
			const int maxSteuerlicheKinderAnzeige = 9;
			var efiAnzahlKinder = new BT_ErfassungsfeldInfo<int?>{
				Schluessel =  "AnzahlKinder",
				AnzeigeText =  "Anzahl Kinder",
				PflichtFeld = true,
				UpdateNoetig = true,
				Min = minSteuerlicheKinderAnzeige,
				MinFehlerText = Resource.FehlerMinAnzahlKinder,
				Max = maxSteuerlicheKinderAnzeige,
				MaxFehlerText = string.Format(Resource.FehlerMaxAnzahlKinder, maxSteuerlicheKinderAnzeige)
			};
			// Default 0 applies when the getter yields no value; the value loaded here feeds the
			// tax class choices below, which is why this field comes first.
			efiAnzahlKinder.AddTo(efiExpanderPersoenlicheDaten, GetWertPersoenlicheDaten, 0, SetWertPersoenlicheDaten, true);

			// Hinweis zum Bruttogehalt
			var efiEinkommenText = new BT_ErfassungsfeldInfo
			{
				Schluessel =  "EinkommenText",
				AnzeigeText =  "Einkommen als Arbeitnehmer",
				Kennzeichen = BT_Kennzeichen.Information
			};
			efiEinkommenText.AddTo(efiExpanderPersoenlicheDaten);

			// Bruttogehalt als Pflichtfeld
			// monatliches Bruttoeinkommen
			decimal standardMinBruttogehaltDecimal = BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(DateTime.Today, BT_ST_Zahlungsweise.Monatlich_8) + 1;
			var efiBrutto = new BT_ErfassungsfeldInfo<decimal?> {
				Schluessel = "MtlBrutto",
				AnzeigeText = "monatliches Bruttoeinkommen",
				Einheit = "EUR",
				PflichtFeld = true,
				Typ = BT_Typ.WaehrungsFeld,
				Min = standardMinBruttogehaltDecimal,
				MinFehlerText = string.Format(Resource.FehlerMinMtlBrutto, standardMinBruttogehaltDecimal),
				Max = standardMaxBruttogehalt,
				MaxFehlerText = string.Format(Resource.FehlerMaxMtlBrutto, standardMaxBruttogehalt)
			};
			// The integer 2500 is passed as default value for this field, while Min and Max come
			// from the limit and from 20000 above.
			efiBrutto.AddTo(efiExpanderPersoenlicheDaten, GetWertPersoenlicheDaten, standardMinBruttogehalt, SetWertPersoenlicheDaten, true);
			efiBrutto.DatenPaare = new List<BT_AuswahlEintrag<string>> {
				new BT_AuswahlEintrag<string>("Step", "2000"),
				new BT_AuswahlEintrag<string>("StepStart", "2000"),
				new BT_AuswahlEintrag<string>("StepValue", "50"),
			};
			// Runs after AddTo, so StandardWert ends up null whatever AddTo may have set.
			efiBrutto.StandardWert = null;

			// Steuerklasse
			var lohnsteuerklasseAuswahlEintraege = BT_SteuerklasseInfo.ListjalveNexInfo(efiAnzahlKinder.WertZahl());
			var efiLohnsteuerklasse = new BT_ErfassungsfeldInfo<string> {
				Schluessel =  "LstKl",
				AnzeigeText =  "Lohnsteuerklasse",
				AuswahlListe = lohnsteuerklasseAuswahlEintraege,
				PflichtFeld = true,
				UpdateNoetig = true
			};
			// nur anzeigen wenn Steuerklassen wählbar sind
			if (lohnsteuerklasseAuswahlEintraege.Any()) {
				// The first allowed entry is the default when the customer has no stored tax
				// class.
				efiLohnsteuerklasse.AddTo(efiExpanderPersoenlicheDaten, GetWertPersoenlicheDaten, lohnsteuerklasseAuswahlEintraege[0].Schluessel, SetWertPersoenlicheDaten, true);
				var lohnsteuerklasseAuswahlEintrag = BT_SteuerklasseInfo.Create(kunde)?.AuswahlEintrag();
				if (lohnsteuerklasseAuswahlEintrag != null) {
					//Wenn die gespeicherte Steuerklasse aus BiPro irgendwie gesetzt ist aber nicht in der Liste der erlaubten Steuerklassen dann Meldung ausgeben und Wert null setzen
					if (!(lohnsteuerklasseAuswahlEintraege.Any(_info => _info.Schluessel == lohnsteuerklasseAuswahlEintrag.Schluessel))) {
						if (_pruefen) {
							string meldungText = string.Format(Resource.FehlerLohnsteuerklasseNichtErlaubt, lohnsteuerklasseAuswahlEintrag.Wert);
							BT_ErfassungsfeldFabrik.InfoFehler(meldungText).AddTo(efiLohnsteuerklasse);
						} 
						efiLohnsteuerklasse.Wert = null;
					}
				}
			} else {
				// With no allowed classes the field is shown disabled and without getter or
				// setter, so it neither reads nor writes the customer's tax class.
				efiLohnsteuerklasse.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
				efiLohnsteuerklasse.AddTo(efiExpanderPersoenlicheDaten);
			}

			// Bundesland
			var efiBundesland = new BT_ErfassungsfeldInfo<string> {
				Schluessel =  "Bundesland",
				AnzeigeText =  "Bundesland",
				AuswahlListe = BT_Auswahllisten.Bundeslaender,
				PflichtFeld = true
			};
			// The default uses the enum's ToString, the same text form GetWertPersoenlicheDaten
			// returns and SetBundeslandWohnortArbeitsstaette receives.
			efiBundesland.AddTo(efiExpanderPersoenlicheDaten, GetWertPersoenlicheDaten, BT_ST_Bundesland.BadenWuerttemberg_BW.ToString(), SetWertPersoenlicheDaten, true);

			// KiSt
			var efiKiSt = new BT_ErfassungsfeldInfo<bool?>{
				Schluessel =  "KiSt",
				AnzeigeText =  "Kirchensteuerpflichtig",
				PflichtFeld = true
			};
			efiKiSt.AddTo(efiExpanderPersoenlicheDaten, GetWertPersoenlicheDaten, true, SetWertPersoenlicheDaten, true);

			return efiExpanderPersoenlicheDaten;
		}

		/// <summary>
		/// Builds the "GruppeBestehend" group of monthly amounts in EUR; each field reads through
		/// GetWertBestehend and is written back by SetWertBestehend via the group dispatch in
		/// SetWertVorsorgeInfo.
		/// </summary>
		private BT_ErfassungsfeldInfo GetExpanderBestehendeVersorgung() {
			var efiExpanderBestehend = new BT_ErfassungsfeldInfo {Schluessel = "GruppeBestehend", AnzeigeText = "Bestehende Versorgung mtl. in EUR"};

			var efiKv = new BT_ErfassungsfeldInfo<decimal?> {Schluessel = "BestehendKv", AnzeigeText = "Im Krankheitsfall"};
			efiKv.AddTo(efiExpanderBestehend, GetWertBestehend);

			var efiBu = new BT_ErfassungsfeldInfo<decimal?>{Schluessel =  "BestehendBu", AnzeigeText =  "Bei Erwerbsminderung"};
			efiBu.AddTo(efiExpanderBestehend, GetWertBestehend);

			var efiAlter = new BT_ErfassungsfeldInfo<decimal?> {Schluessel = "BestehendAlter", AnzeigeText = "Im Alter"};
			efiAlter.AddTo(efiExpanderBestehend, GetWertBestehend);

			if ((KundeAlsPerson.Einkommenssteuer != null) && ((KundeAlsPerson.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.I) && (AnzahlSteuerlicheKinderKunde() == 0))) {
				SetBestehendeVersorgung(0, BT_ST_Versorgungsart.LeistungBeiTodOderRente);
			} else {
				// Hinterbliebenrente
				var efiTod = new BT_ErfassungsfeldInfo<decimal?>{Schluessel =  "BestehendTod", AnzeigeText =  "Im Todesfall"};
				efiTod.AddTo(efiExpanderBestehend, GetWertBestehend);
			}
			return efiExpanderBestehend;
		}

		/// <summary>
		/// Liefert den Wert zu dem ausgewählten EFI
		/// </summary>
		/// <param name="_efi">Das Element zu dem der Wert gesucht wird</param>
		/// <returns>der ermittelte Wert</returns>
		private object GetWertPersoenlicheDaten(BT_ErfassungsfeldInfo _efi) {
			// Getter callback for the personal data fields; the key must be one of the cases
			// below, otherwise it throws, so any new field using this getter needs a case.
			if (_efi == null) {
				throw new ArgumentNullException("_efi", "GetWert benötigt gültiges EFI");
			}
			if (string.IsNullOrWhiteSpace(_efi.Schluessel)) {
				throw new NullReferenceException("EFI in GetWert benötigt Schlüssel");
			}
			switch (_efi.Schluessel) {
				case "Geburtsdatum":
					var geburtsdatum = KundeAlsPerson;
					return geburtsdatum != null ? geburtsdatum.Geburtsdatum_DateTime : null;
				case "AnzahlKinder":
					// keine Speicherung der in BiPro, da steuerliche Kinder ausgewertet werden
					return AnzahlSteuerlicheKinderKunde();
				case "MtlBrutto":
					var bruttoKunde = KundeAlsPerson;
					// Returns the monthly gross including the part the getter's name refers to;
					// SetWertPersoenlicheDaten writes it back with the matching setter.
					return bruttoKunde != null ? bruttoKunde.GetBruttoMtlMitVwl() : null;
				case "LstKl":
					var lohnsteuerklasseAuswahlEintrag = BT_SteuerklasseInfo.Create(KundeAlsPerson);
					// Returns the key of the selection entry, the same key form used by the list
					// from ListjalveNexInfo and by FuelleBipro.
					return lohnsteuerklasseAuswahlEintrag != null ? lohnsteuerklasseAuswahlEintrag.AuswahlEintrag().Schluessel : null;
				case "Bundesland":
					// Reads through Kunde, not KundeAlsPerson, so the federal state is returned
					// even when the customer is not a person.
					var bundeslandKunde = Kunde;
					var bundesland = bundeslandKunde != null ? bundeslandKunde.GetBundesland() : null;
					return bundesland != null ? bundesland.ToString() : null;
				case "KiSt":
					var bundeslandKistKunde = KundeAlsPerson;
					return bundeslandKistKunde != null ? bundeslandKistKunde.IstKirchensteuerpflichtig() : null;
				default:
					throw new ArgumentException("EFI in GetWert benötigt gültigen Schlüssel, <" + _efi.Schluessel + "> ist nicht erlaubt");
			}
		}

		/// <summary>
		/// Liefert den Wert zu dem ausgewählten EFI
		/// </summary>
		/// <param name="_efi">Das Element zu dem der Wert gesucht wird</param>
		/// <returns>der ermittelte Wert</returns>
		private object GetWertBestehend(BT_ErfassungsfeldInfo _efi) {
			if (_efi == null) {
				throw new ArgumentNullException("_efi", "interner Fehler: GetWertBestehend benötigt gültiges EFI");
			}
			if (string.IsNullOrWhiteSpace(_efi.Schluessel)) {
				throw new NullReferenceException("interner Fehler in GetWertBestehend: EFI benötigt Schlüssel");
			}
			// Getter callback for the existing-provision fields; the keys pair with
			// SetWertBestehend, with private legal form for disability and old age and social for
			// death.
			switch (_efi.Schluessel) {
				case "BestehendKv":
				// "BestehendPflege" shares the health call: both amounts come from one
				// BestehendeKrankenLeistungProMonat call and the key picks which is returned.
				case "BestehendPflege":
					var vorhKv = AnalysePartnerDatenKunde;
					//ReSharper disable once JoinDeclarationAndInitializer
					decimal kv, pf;
					if (vorhKv != null) {
						vorhKv.BestehendeKrankenLeistungProMonat(out kv, out pf);
						return _efi.Schluessel == "BestehendKv" ? kv : pf;
					}
					// Without analysis partner data the health case falls through to return 0m;
					// the other cases return integer 0 directly.
					break;
				case "BestehendBu":
					//ReSharper disable once InconsistentNaming
					var vorhAn = AnalysePartnerDatenKunde;
					return vorhAn != null ? vorhAn.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Arbeitskraftsicherung, BT_ST_RechtlicheGestaltung.Privat_08, false) : 0;
				case "BestehendAlter":
					var vorhAlter = AnalysePartnerDatenKunde;
					return vorhAlter != null ? vorhAlter.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Privat_08, false) : 0;
				case "BestehendTod":
					var vorhTod = AnalysePartnerDatenKunde;
					return vorhTod != null ? vorhTod.GetMonatlicheVersorgung(BT_ST_Versorgungsart.LeistungBeiTodOderRente, BT_ST_RechtlicheGestaltung.Sozial, false) : 0;
				default:
					throw new ArgumentException("interner Fehler in GetWertBestehend: EFI benötigt gültigen Schlüssel, <" + _efi.Schluessel + "> ist nicht erlaubt");
			}
			// Reached only from the health case when no partner data exist.
			return 0m;
		}

		#endregion

		public void SetExterneDaten(string externeInformationenBase64codiert) {
		}

		public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang) {
			// The base sets the new customer; InitKunde then applies the VorsorgeInfo defaults
			// again, such as employee status, monthly tax view, statutory health insurance and the
			// default extra contribution, so a newly loaded customer is prepared the same way as
			// in the constructor.
			base.SetzeKundeAusGeschaeftsvorgang(_geschaeftsvorgang);
			InitKunde();
		}

		#region Struktur SetWert*

		/// <summary>
		/// Ruft die Setter-Funktionen des Moduls VorsorgeInfo auf
		/// </summary>
		/// <param name="_efiExpanderPersoenlicheDaten">der Expander für persönliche Daten</param>
		private void SetWertVorsorgeInfo(BT_ErfassungsfeldInfo _efiExpanderPersoenlicheDaten) {
			// Receives one child of the header expander and sends its fields to the matching
			// setter; only the personal data group, the existing provision group and the three
			// button rows are accepted, and any other key throws.
			if (_efiExpanderPersoenlicheDaten == null) {
				throw new ArgumentNullException("_efiExpander", "SetWertVorsorgeInfo benötigt EFI für Expander Persönliche Daten");
			}
			// Struktur erzwingen
			switch (_efiExpanderPersoenlicheDaten.Schluessel) {
				case "GruppeKunde":
					foreach (BT_ErfassungsfeldInfo efi in _efiExpanderPersoenlicheDaten.KindInfos) {
						SetWertPersoenlicheDaten(efi);
					}
					break;

				case "GruppeBestehend":
					foreach (BT_ErfassungsfeldInfo efi in _efiExpanderPersoenlicheDaten.KindInfos) {
						SetWertBestehend(efi);
					}
					break;

				case "GruppeButtonZeile":
				case "GruppeButtonZeile2":
				case "GruppeButtonZeileDebug":
					break;

				default:
					throw new ArgumentException("SetWertVorsorgeInfo benötigt EFI mit Schlüssel GruppeKunde", "_efiExpander");
			}
		}

		/// <summary>
		/// Setter callback for the personal data fields. Fields flagged SetterNichtAufrufen return
		/// before the key check, so they may carry any key.
		/// </summary>
		private void SetWertPersoenlicheDaten(BT_ErfassungsfeldInfo _efi) {
			if (_efi == null) {
				throw new ArgumentNullException("_efi", "SetWert benötigt gültiges EFI");
			}
			if (_efi.IstSetterNichtAufrufen()) {
				return;
			}
			if (string.IsNullOrWhiteSpace(_efi.Schluessel)) {
				throw new NullReferenceException("EFI in SetWert benötigt Schlüssel");
			}
			switch (_efi.Schluessel) {
				case "Geburtsdatum":
					SetGebDat(_efi);
					break;
				case "AnzahlKinder":
					// A missing child count is stored as 0.
					int? kinder = _efi.WertZahl();
					// keine Speicherung der in BiPro, da steuerliche Kinder ausgewertet werden
					SetKinder(kinder ?? 0);
					break;
				case "MtlBrutto":
					var kunde = KundeAlsPerson;
					if (kunde != null) {
						kunde.SetBruttoMtlMitVwl(_efi.WertDezimal());
						// The yearly gross is derived as 12 times the monthly value, e.g. 3000
						// gives 36000; a null monthly value gives a null yearly value through
						// lifted multiplication.
						kunde.SetEinkommenBruttoJahr(12 * _efi.WertDezimal());
					}
					break;
				case "LstKl":
					// The selected key is written into the customer's BiPRO tax data by
					// BT_SteuerklasseInfo, the same helper that turns stored data back into a key
					// in the getter.
					BT_SteuerklasseInfo.FuelleBipro(_efi.WertText(), KundeAlsPerson);
					break;
				case "Bundesland":
					var bundeslandKunde = KundeAlsPerson;
					if (bundeslandKunde != null) {
						bundeslandKunde.SetBundeslandWohnortArbeitsstaette(_efi.WertText());
					}
					break;
				case "KiSt":
					var kunde2 = KundeAlsPerson;
					if (kunde2 != null) {
						kunde2.SetKiSt(_efi.WertBool());
					}
					break;
				case "GruppeBestehend":
					foreach (BT_ErfassungsfeldInfo efi in _efi.KindInfos) {
						SetWertBestehend(efi);
					}
					break;
				// The information text and the button rows carry no value and are skipped.
				case "EinkommenText":
				case "GruppeButtonZeile":
				case "GruppeButtonZeile2":
					break;
				default:
					throw new ArgumentException(string.Format("interner Fehler: VorsorgeinfoOF.SetWertPersönlicheDaten(..)EFI benötigt gültigen Schlüssel ({0} ist nicht erlaubt)", _efi.Schluessel));
			}
		}

		/// <summary>
		/// setzt Geburtsdatum des Kunden
		/// </summary>
		/// <param name="_efi">EFI mit Inhalt für Person</param>
		private void SetGebDat(BT_ErfassungsfeldInfo _efi) {
			if (_efi == null) {
				throw new ArgumentNullException("_efi", "interner Fehler: VorsorgeInfoOF.SetGebDat benötigt gültiges EFI");
			}
			// Without a person customer the birth date is dropped silently.
			var kunde = KundeAlsPerson;
			if (kunde != null) {
				kunde.Geburtsdatum_DateTime = _efi.WertDatum();
			}
		}

		private void SetWertBestehend(BT_ErfassungsfeldInfo _efi) {
			if (_efi == null) {
				throw new ArgumentNullException("_efi", "interner Fehler: SetWertBestehend benötigt gültiges EFI");
			}
			if (string.IsNullOrWhiteSpace(_efi.Schluessel)) {
				throw new NullReferenceException("interner Fehler in SetWertBestehend: EFI benötigt Schlüssel");
			}
			switch (_efi.Schluessel) {
				case "BestehendKv":
				case "BestehendPflege":
					// Health and care amounts share one provision record; partner data are created
					// only for a positive amount, so 0 with no existing data writes nothing.
					var vorhKv = AnalysePartnerDatenKunde;
					// bei ungültiger Eingabe wird 0 genommen
					//ReSharper disable once RedundantAssignment
					decimal wert = _efi.WertDezimal() ?? 0;
					if ((vorhKv == null) && wert > 0) {
						vorhKv = NeueAnalysePartnerDatenKunde();
					}
					if (vorhKv != null) {
						// Only the amount of the edited key is set; the other is passed as null.
						decimal? kv = null, pf = null;
						switch (_efi.Schluessel) {
							case "BestehendKv":
								kv = wert;
								break;
							case "BestehendPflege":
								pf = wert;
								break;
						}
						vorhKv.SetBestehendeKrankenLeistungProMonat(kv, pf);
					}
					break;
				case "BestehendBu":
					//ReSharper disable once InconsistentNaming
					// bei ungültiger Eingabe wird 0 genommen
					decimal wertAn = _efi.WertDezimal() ?? 0;
					SetBestehendeVersorgung(wertAn, BT_ST_Versorgungsart.Arbeitskraftsicherung);
					break;
				case "BestehendAlter":
					// bei ungültiger Eingabe wird 0 genommen
					decimal wertAlter = _efi.WertDezimal() ?? 0;
					SetBestehendeVersorgung(wertAlter, BT_ST_Versorgungsart.Alter);
					break;
				case "BestehendTod":
					// bei ungültiger Eingabe wird 0 genommen
					decimal wertTod = _efi.WertDezimal() ?? 0;
					SetBestehendeVersorgung(wertTod, BT_ST_Versorgungsart.LeistungBeiTodOderRente);
					break;
				default:
					throw new ArgumentException("interner Fehler in SetWertBestehend: EFI benötigt gültigen Schlüssel, <" + _efi.Schluessel + "> ist nicht erlaubt");
			}
		}

		/// <summary>
		/// Creates, updates or removes one existing provision entry. For example, 300 with no
		/// partner data creates the partner data and an entry holding 300 EUR monthly. A later 0
		/// removes that entry. A 0 with no partner data returns at once. Death uses the social
		/// legal form and all other kinds private, matching GetWertBestehend.
		/// </summary>
		private void SetBestehendeVersorgung(decimal _wert, BT_ST_Versorgungsart _versArt) {
			var partner = AnalysePartnerDatenKunde;
			if (partner == null && _wert > 0) {
				partner = NeueAnalysePartnerDatenKunde();
			}
			if (partner == null) {
				return;
			}
			var recht = BT_ST_RechtlicheGestaltung.Privat_08;
			if (_versArt == BT_ST_Versorgungsart.LeistungBeiTodOderRente) {
				recht = BT_ST_RechtlicheGestaltung.Sozial;
			}
			var versorgung = partner.GetVorhandenVersorgung(_versArt, recht);
			// A new entry is only created for a positive amount, so zero never leaves an empty
			// entry behind.
			if (versorgung == null && _wert > 0) {
				versorgung = new BT_VorhandenerVersorgungsbaustein {ArtID = _versArt, RechtlicheGestaltung = recht};
				partner.VorhandeneVersorgung.Add(versorgung);
			}
			if (versorgung != null) {
				if (_wert > 0) {
					versorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
					versorgung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
					versorgung.Wert = _wert;
				} else {
					partner.VorhandeneVersorgung.Remove(versorgung);
				}
			}
		}

		/// <summary>
		/// Entry point for values from the screen: it first records the switch buttons, then walks
		/// the children of the first child of every "Beratung" tab and sends them to
		/// SetWertVorsorgeInfo.
		/// </summary>
		public void SetWert(List<BT_ErfassungsfeldInfo> _efis) {
			if (_efis == null) {
				throw new ArgumentNullException("_efis", "interner Fehler in VorsorgeInfoOF: SetWert muss eine gültige EFI-Liste erhalten!");
			}
			//ReSharper disable once IdentifierTypo
			var efiModulWechsel = _efis.SucheEfiMitAktualisiertenKindInfos("ButtonModulBUKompassWechsel", false);
			var efiRentenkompassWechsel = _efis.SucheEfiMitAktualisiertenKindInfos("ButtonModulRentenkompassWechsel", false);

			// Both flags are reset first, so each call reflects only the buttons found in its own
			// list and a file is not built again on the next request.
			ModulWechselButtonBUKompassGedrueckt = false;
			ModulWechselButtonRentenkompassGedrueckt = false;
			//ReSharper disable once IdentifierTypo
			if (efiModulWechsel != null) {
				ModulWechselButtonBUKompassGedrueckt = true;
			}
			if (efiRentenkompassWechsel != null) {
				ModulWechselButtonRentenkompassGedrueckt = true;
			}

			foreach (BT_ErfassungsfeldInfo tab in _efis) {
				if (tab.Schluessel == "Beratung") {
					// First() throws on a "Beratung" tab without children; the tree from
					// GetTabVorsorgeInfoErfassungsfeld always has the module header expander
					// there.
					foreach (BT_ErfassungsfeldInfo expander in tab.KindInfos.First().KindInfos) {
						SetWertVorsorgeInfo(expander);
					}
				}
			}
		}

		#endregion
	}
}
