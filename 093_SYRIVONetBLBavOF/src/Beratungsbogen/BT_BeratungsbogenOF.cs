/*
 * Builds the entry-field tree for the company-pension advice form. The public entry point creates
 * one top node and fills it via AddBeratungsbogenBav, which adds, depending on what the product
 * and the capture and print checks allow, the employer and employee documentation fields, waiver
 * notes, the employer and employee sub-forms and a preview group. Field values are read and
 * written through getter and setter delegates passed to AddTo. Helper methods create missing
 * conversation partners and existing pension contracts on the employer consultation on demand and
 * keep them linked by generated IDs in PartnerListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
	public partial class BT_BeratungsbogenOF : BT_BavBasis
	{
		/// <summary>
		/// Stores the business case and the current user; the field builders below read both, and
		/// the developer-button check tolerates either being null.
		/// </summary>
		public BT_BeratungsbogenOF(BT_Geschaeftsvorgang daten, IBT_Benutzer benutzer)			
		{
			Daten = daten;
			AktuellerBenutzer = benutzer;		
		}		

		/// <summary>
		/// Hole alle Erfassungsfelder des Beratungsbogens
		/// </summary>
		/// <param name="pruefen"></param>
		/// <returns></returns>
		public List<BT_ErfassungsfeldInfo> GetBeratungsbogenErfassungsfelder(bool pruefen)
		{
			// The returned list holds only this top node; every other field is nested under it, so
			// callers walk the tree rather than the list.
			var oberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("bAVBB", "Beratungsbogen");
			var efis = new List<BT_ErfassungsfeldInfo>();
			efis.Add(oberpunkt);

			// Adds all regular form content before the optional debug group, so the debug buttons
			// end up last under the top node.
			AddBeratungsbogenBav(oberpunkt, pruefen);

			// Button Entwickleransicht
			if ((AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)) ||
				(Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler()))
			{
				// Reached only when the user has the developer-view right or the broker has the
				// special developer password.
				var gruppeButtonZeileDebug = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeileDebug", "Button Zeile");
				gruppeButtonZeileDebug.Typ = BT_Typ.Button;

				//Biprodruck 
				var btnBiproApp = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "ButtonBiPROMitErgebnissen", AnzeigeText = "BiPRO für Druck", PflichtFeld = false, Wert = false, Typ = BT_Typ.CheckBox };
				// The checkbox carries a data pair keyed "BiproFuerDruck" with an empty value.
				btnBiproApp.AddDatenPaar("BiproFuerDruck", "");
				gruppeButtonZeileDebug.Add(btnBiproApp);

				oberpunkt.Add(gruppeButtonZeileDebug);
			}
			
			//Pruefung beim Druck, ob Beratung vorhanden ist
			Daten.BeratungsbogenJN = true;

			return efis;
		}

		private void AddBeratungsbogenBav(BT_ErfassungsfeldInfo expander, bool pruefen)
		{
			// The capture flags for the employer form, the employee display and the employee
			// capture are read once here and decide which sections follow; the print flags are
			// checked separately in AddVorschauButton.
			var produkt = BavProdukt();
			var arbeitgeberbogen = IstBeratungsbogenAgErfassbar();
			var anzeigeAnbogen = IstBeratungsbogenAnAnzeigbar();
			var eingabeAnbogen = IstBeratungsbogenAnErfassbar();
			// Stays null unless the employee documentation field is shown;
			// AddHinweisBeratungsverzicht checks for that null.
			BT_ErfassungsfeldInfo<string> efiAnBeratungDoku = null;

			//Dokumentation je nach Bedarf erfassbar
			var efiAgBeratungDoku = BT_BavEFIs.BeratungAgVorhanden(produkt);
			// Value reads go through GetWertEfiBeratungsbogen and writes through
			// SetWertEfiBeratungsbogenVorschau; addPrefix is set for both documentation fields.
			efiAgBeratungDoku.AddTo(expander, GetWertEfiBeratungsbogen, SetWertEfiBeratungsbogenVorschau, addPrefix: true);

			//Besonderheit: Anzeige Button bei Nichterfassung für Mitarbeitertarif
			if (anzeigeAnbogen)
			{
				//Dokumentation des Anbogen je nach Bedarf erfassbar
				efiAnBeratungDoku = BT_BavEFIs.BeratungAnVorhanden();
				// Added only when the employee form may be displayed, even if it may not be
				// captured.
				efiAnBeratungDoku.AddTo(expander, GetWertEfiBeratungsbogen, SetWertEfiBeratungsbogenVorschau, addPrefix: true);
			}

			//Hinweis Beratungsverzicht
			AddHinweisBeratungsverzicht(efiAgBeratungDoku, efiAnBeratungDoku);

			//Arbeitgeber
			if (arbeitgeberbogen)
			{
				// The employer sub-form is added only when the employer form is capturable; the
				// waiver note above is added in either case.
				AddBeratungsbogenArbeitgeber(expander, pruefen);
			}
			
			//Arbeitnehmer
			if (eingabeAnbogen)
			{
				// The employee sub-form depends on the capture flag, not on the display flag used
				// for the documentation field.
				AddBeratungsbogenArbeitnehmer(expander, pruefen);
			}

			//Zeile Buttons
			AddVorschauButton(expander);

			//Hinweis Verzicht des Arbeitgeberbogens bei Mitarbeitertarifen ...
			if (efiAgBeratungDoku.IstUnsichtbar() && produkt.IstMitarbeiterTarif() && produkt.IstArbeitgeberfinanzierteBav()) { 
				// Shown when the employer documentation field is invisible and the product is both
				// an employee tariff and employer-funded.
				BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("HinweisBeratungsbogen", "Der Arbeitgeberberatungsbogen ist aufgrund es Mitarbeitertarifs bereits vorhanden. Der Arbeitnehmerberatungsbogen ist bei einer AG-finanzierten bAV nicht erforderlich.")
					.AddTo(expander);
			}
		}

		private void AddHinweisBeratungsverzicht(BT_ErfassungsfeldInfo<string> efiAgBeratungVorhanden, BT_ErfassungsfeldInfo<string> efiAnBeratungVorhanden)
		{
			string hinweisVerzicht = "Die ordnungsgemäße Dokumentation eines gesetzlich vorgeschriebenen Beratungsgespräches ist von besonderer Bedeutung. Versicherungsunternehmen und ihre Vermittler gehen hierbei mit besonderer Sorgfalt vor. " +
				"Der Gesetzgeber hat die Möglichkeit des Verzichts auf Beratung/Dokumentation als Ausnahme vorgesehen. Die Verzichtserklärung muss eigenhändig unterschrieben sein.";

			// Passes false here, and both results are null-checked before use.
			var beratungAg = GetBeratungArbeitgeber(false);
			var beratungAn = GetBeratung();
			// The waiver note goes on the employer field when the employer waived advice.
			if(beratungAg != null && beratungAg.Beratungsverzicht == true){
				efiAgBeratungVorhanden.AddHinweis(hinweisVerzicht);
			}
			// The employee field gets the note only if it exists, an employer consultation exists
			// without a waiver, and the employee waived; so the note appears at most once.
			// Example: employer waiver true and employee waiver true puts it only on the employer
			// field; employer waiver null and employee true puts it on the employee field.
			if (efiAnBeratungVorhanden != null && beratungAg != null && beratungAg.Beratungsverzicht != true && beratungAn != null && beratungAn.Beratungsverzicht == true)
			{
				efiAnBeratungVorhanden.AddHinweis(hinweisVerzicht);
			}
		}

		private void AddVorschauButton(BT_ErfassungsfeldInfo expander)
		{
			// Uses the print checks, which are separate from the capture checks used in
			// AddBeratungsbogenBav.
			var arbeitgeberbogen = IstBeratungsbogenAgDruckbar();
			var anzeigeAnbogen = IstBeratungsbogenAnDruckbar();

			// If neither document is printable, no preview group is added at all.
			if (arbeitgeberbogen || anzeigeAnbogen)
			{
				//Button
				var grpButtons = new BT_ErfassungsfeldInfo() { Schluessel = "GruppeBeratungVorschau", AnzeigeText = "Vorschau Beratungsdokumente" };
				grpButtons.AddTo(expander);

				//Vorschau-GUI
				var efiUmfangAusgabe = BT_BasisEfiFactory.UmfangAusgabeEfi;
				// The choice list depends on which of the two documents are printable.
				efiUmfangAusgabe.AuswahlListe = BT_BBVorschauInfo.GetAuswahlliste(arbeitgeberbogen, anzeigeAnbogen);
				efiUmfangAusgabe.AnzeigeText = "Welche Dokumente sollen angezeigt werden?";
				// The first entry of the choice list is passed as the default value.
				efiUmfangAusgabe.AddTo(grpButtons, GetWertEfiBeratungsbogen, efiUmfangAusgabe.AuswahlListe.First().Schluessel, SetWertEfiBeratungsbogenVorschau, addPrefix: true);

				//Buttonzeile
				BT_LebenOF.GetButtonZeileSpeichernVorschau()
					.AddTo(grpButtons);
			}
		}

		/// <summary>
		/// Adds the section on ending existing contracts to either the employer or the employee
		/// consultation; which variant is built depends only on the runtime type of beratungDaten.
		/// </summary>
		private void AddBeendigungBestehenderVersicherungenEfi(BT_ErfassungsfeldInfo gruppe, BT_Beratung beratungDaten)
		{
			//Ausnahme Arbeitgeber
			bool isBeratungArbeitgeberbogen = false;
			// Only an employer consultation gets the employer liability checkbox, its own binding
			// delegates and the longer free-text label.
			if (beratungDaten is BT_BeratungArbeitgeber)
			{
				isBeratungArbeitgeberbogen = true;
			}

			BT_ErfassungsfeldInfo gruppeBeendigungBestehendeVerträge = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("BeendigungBestehenderVersicherungen",
																								"Beendigung bestehender Gruppenverträge und Versicherungen");
			gruppe.Add(gruppeBeendigungBestehendeVerträge);

			// Defaults to false.
			var efiSollVersicherungWeiterbestehen = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegungUpdate("SollenVersicherungenWeiterbestehen",
																	"Die neue bAV soll die bestehende bAV ersetzen.", false);
			// The employer variant reads and writes through the company wishes and
			// existing-pension delegates.
			if (isBeratungArbeitgeberbogen)
			{
				//Feld Kunde weiterversichern -> wird in Schnittstelle BT_BeratungArbeitgeber
				efiSollVersicherungWeiterbestehen.AddTo(gruppe, GetWertEfiUnternehmenWuenscheBeduerfnisse, SetWertEfiBestehendeBav, addPrefix: true);
			}
			else
			{
				// The employee variant changes the label and binds through the advice result and
				// customer delegates.
				efiSollVersicherungWeiterbestehen.AnzeigeText = "Die empfohlene Versorgung ersetzt die bestehende Versorgung";
				//Feld Kunde weiterversichern -> wird in Schnittstelle BT_BeratungArbeitnehmerbogen
				efiSollVersicherungWeiterbestehen.AddTo(gruppe, GetWertEfiBeratungsergebnis, SetWertEfiBeratungKunde, addPrefix: true);
			}

			//Prüfung aktuelle Daten
			bool? aktSollVorhanden = null;
			// Without an existing BeratungBeendigungVersicherung the answer stays null and the
			// disadvantage fields stay hidden.
			if (beratungDaten.BeratungBeendigungVersicherung != null)
				aktSollVorhanden = beratungDaten.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen;

			//Wenn Beendigung von bestehender BAV, sollen weitere EFI sichtbar werden
			if (aktSollVorhanden == false)
			{
				//Infotext
				var efiHinweisNachteile = new BT_ErfassungsfeldInfo("HinweisNachteile", "Der Kunde wurde auf folgende Nachteile hingewiesen");
				// The heading gets the bold display flag.
				efiHinweisNachteile.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
				efiHinweisNachteile.AddTo(gruppe);

				if (isBeratungArbeitgeberbogen)
				{
					// These checkboxes read and write the matching properties on beratungDaten
					// through the shared BeendigungVersicherung delegates, defaulting to false.
					BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilHaftungArbeitgeber", "Arbeitsrechtliche Versorgungsverpflichtung kann weiterbestehen (Haftung des Arbeitgebers)")
						.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);
				}

				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilNeueAbschlusskosten", "Neue Abschlusskosten")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilNeueProvisionskosten", "Neue Provisionskosten")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);
				
				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilStornokosten", "Stornokosten")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilVerlustGarantieverzinsung", "Verlust der höheren Garantieverzinsung")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilWegfallVersicherterRisiken", "Wegfall versicherter Risiken und Änderung wesentlicher Leistungsinhalte")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilNeueGesundheitspruefung", "Neue Gesundheitsprüfung / Risikoeinstufung")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilHoehererBeitrag", "Höherer Beitrag für die Risikoabdeckung")
								.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				var efiSteuerlicheAuswirkungen = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("NachteilSteuerlicheAuswirkungen", "Steuerliche und sozialversicherungsrechtliche Auswirkungen");
				// Only this checkbox gets the Information flag.
				efiSteuerlicheAuswirkungen.AddKennzeichen(BT_Kennzeichen.Information);
				efiSteuerlicheAuswirkungen.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj, new bool?(false), BT_LebenOF.SetWertBeendigungVersicherung);

				var efiNachteilFreieEingabe = BT_ErfassungsfeldFabrik.InfoString("NachteilFreieEingabe", "Weitere");
				// The maximum length is taken from the field definition on
				// BT_BeratungBeendigungVersicherung, so the input limit follows the model.
				efiNachteilFreieEingabe.Max = BT_Basis.GetMaxFeldlaenge("NachteilFreieEingabe", typeof(BT_BeratungBeendigungVersicherung));
				if (isBeratungArbeitgeberbogen)
					efiNachteilFreieEingabe.AnzeigeText = "Weitere Hinweise / Besonderheiten / Nachteile";
				// The free text is bound without a setter delegate or default, unlike the
				// checkboxes.
				efiNachteilFreieEingabe.AddTo(gruppe, beratungDaten, BT_LebenOF.GetWertBeendigungVersicherungObj);
			}
			else
			{
				// Clears every disadvantage answer when the list is hidden so that answers from an
				// earlier false no longer remain in the data; HaftungArbeitgeber is cleared only
				// for the employer form, the only variant that shows it.
				if (beratungDaten.BeratungBeendigungVersicherung != null)
				{
					if (isBeratungArbeitgeberbogen)
						beratungDaten.BeratungBeendigungVersicherung.HaftungArbeitgeber = null;
					beratungDaten.BeratungBeendigungVersicherung.NeueAbschlusskosten = null;
					beratungDaten.BeratungBeendigungVersicherung.NeueProvisionskosten = null;
					beratungDaten.BeratungBeendigungVersicherung.Stornokosten = null;
					beratungDaten.BeratungBeendigungVersicherung.VerlustHoherGarantieverzinsung = null;
					beratungDaten.BeratungBeendigungVersicherung.WegfallVersicherterRisiken = null;
					beratungDaten.BeratungBeendigungVersicherung.NeueGesundheitspruefung = null;
					beratungDaten.BeratungBeendigungVersicherung.HoehererBeitrag = null;
					beratungDaten.BeratungBeendigungVersicherung.SteuerlicheAuswirkung = null;
					beratungDaten.BeratungBeendigungVersicherung.NachteilFreieEingabe = null;
				}
			}

		}

		private BT_Person GetGespraechspartnerBeratungArbeitgeber(bool legeGespraechspartnerAn)
		{
			// Called with true, and the result is dereferenced without a null check.
			var beratung = GetBeratungArbeitgeber(true);

			BT_Partner partner = Daten.GetPartner(beratung.Gespraechspartner);
			// Creates a partner only when none is linked and the caller asked for it; otherwise
			// null may come back.
			if (partner == null && legeGespraechspartnerAn)
			{
				partner = LegeGespraechspartnerBeratungArbeitgeberAn();
			}

			// Returns null if the partner found is not a BT_Person.
			return partner as BT_Person;
		}

		/// <summary>
		/// Each call makes a new person with a fresh GUID and replaces any partner already linked
		/// to the employer consultation.
		/// </summary>
		private BT_Person LegeGespraechspartnerBeratungArbeitgeberAn()
		{
			var beratung = GetBeratungArbeitgeber(true);

			BT_GespraechsPartner gespraechspartner = new BT_GespraechsPartner();
			BT_Person person = new BT_Person()
			{
				PartnerID = Guid.NewGuid().ToString(),
			};

			// The person lives in PartnerListe; the consultation keeps only its PartnerID, so both
			// steps are needed for GetPartner to find it later.
			PartnerListe.Add(person);
			gespraechspartner.PartnerID = person.PartnerID;
			beratung.Gespraechspartner = gespraechspartner;

			return person;
		}

		/// <summary>
		/// Like LegeGespraechspartnerBeratungArbeitgeberAn, but appends to
		/// WeitereGespraechsTeilnehmer, so each call adds one more participant.
		/// </summary>
		private BT_Person LegeWeiterenGespraechsteilnehmerAn()
		{
			var beratung = GetBeratungArbeitgeber(true);

			BT_GespraechsPartner gespraechspartner = new BT_GespraechsPartner();
			BT_Person person = new BT_Person()
			{
				PartnerID = Guid.NewGuid().ToString(),
			};

			PartnerListe.Add(person);
			gespraechspartner.PartnerID = person.PartnerID;
			beratung.WeitereGespraechsTeilnehmer.Add(gespraechspartner);

			return person;
		}

		/// <summary>
		/// Returns null when there is no employer consultation, even if legeVertragAn is true,
		/// because that check comes first.
		/// </summary>
		private BT_BestehenderBavVertrag GetBestehenderBavVertrag(bool legeVertragAn)
		{
			var beratung = GetBeratungArbeitgeber(false);
			if (beratung == null)
				return null;

			// Creating first ensures the lookup below finds at least one contract.
			if (legeVertragAn)
				LegeBestehenderBavVertragAn();

			if (beratung.BestehendeBav != null)
			{
				var bestehendeVertraege = beratung.BestehendeBav.BestehenderBavVertrag;
				// Only the first existing contract is used.
				if (bestehendeVertraege.Any())
					return bestehendeVertraege.FirstOrDefault();
			}

			return null;
		}

		/// <summary>
		/// Safe to repeat: it creates the BestehendeBav container and one contract only when they
		/// are missing, and always returns the first contract.
		/// </summary>
		private BT_BestehenderBavVertrag LegeBestehenderBavVertragAn()
		{
			var beratung = GetBeratungArbeitgeber(true);
			BT_BestehenderBavVertrag bestehenderVertrag;

			if (beratung.BestehendeBav == null)
			{
				beratung.BestehendeBav = new BT_BestehendeBav();
			}

			var bestehendeVertraege = beratung.BestehendeBav.BestehenderBavVertrag;
			if (!bestehendeVertraege.Any())
			{
				bestehendeVertraege.Add(new BT_BestehenderBavVertrag());
			}

			bestehenderVertrag = bestehendeVertraege.FirstOrDefault();

			return bestehenderVertrag;
		}
	}
}
