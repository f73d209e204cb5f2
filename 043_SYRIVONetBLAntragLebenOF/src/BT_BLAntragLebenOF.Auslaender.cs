/*
 * Builds the capture fields and show/hide conditions for foreign nationals in a life insurance
 * application, plus the fields for the preliminary risk check of insured persons.
 * GetEfisfuerAuslaender creates three mandatory person fields whose values are read through
 * GetWertPersonObj. SetztBedingungfuerAuslaender adds conditions to a parent that hide these
 * fields, make them mandatory or clear them, depending on nationality, country and permit type.
 * GetWertPersonObj shares Daten with the allgAntragOF helper by copying it there before each call
 * and back afterwards. GetErfassungsfelderVorabPruefung runs the risk check on a second instance
 * of this class, copies its Daten back, and attaches a button row, hints and a condition to the
 * first returned group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;

namespace SYRIVO.Net.BL.AntragLebenOF
{
	/// <summary>
	/// OF-Erweiterung der BL-Antragsklasse fuer Leben
	/// </summary>
	public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
	{
		/// <summary>
		/// Erfassungsfelder im Bezug an Auslaender
		/// </summary>
		/// <param name="_eltern"></param>
		/// <param name="_person"></param>
		void GetEfisfuerAuslaender(BT_ErfassungsfeldInfo _eltern, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
		{
			// Seit wann ist der Versicherungsnehmer in der Bundesrepublik Deutschland?
			BT_ErfassungsfeldInfo<DateTime?> _inDeutschlandSeit = BT_ErfassungsfeldFabrik.InfoDatumPflicht("InDeutschlandSeit", "Seit wann ist der Versicherungsnehmer in der Bundesrepublik Deutschland?");
			// The arrival date is accepted only between the person's birth date and today; the
			// texts below are shown when either bound is crossed.
			_inDeutschlandSeit.Max = DateTime.Today;
			_inDeutschlandSeit.MaxFehlerText = "Das Datum kann nicht in der Zukunft liegen.";
			_inDeutschlandSeit.Min = _person.Geburtsdatum_DateTime;
			_inDeutschlandSeit.MinFehlerText = "Das Datum kann nicht früher als Geburtsdatum sein.";
			// The field gets the Information mark when the nationality needs no research
			// questions, or when a first address exists and its country is not Mexiko_MEX.
			// Example: a nationality that requires research, with a first address in Mexiko_MEX,
			// leaves the field unmarked.
			if (!IstRecherchefragenErforderlich(_person.Staatsangehoerigkeit)
				|| (_person.Anschrift.FirstOrDefault() != null
					&& _person.Anschrift.FirstOrDefault().Land != BT_ST_Laenderkennzeichen.Mexiko_MEX))
			{
				_inDeutschlandSeit.AddKennzeichen(BT_Kennzeichen.Information);
			}
			// Registering GetWertPersonObj means the value is read from _person through the
			// AntragOF helper, not directly.
			_inDeutschlandSeit.AddTo(_eltern, _person, GetWertPersonObj);

			//Wie lange gilt die Aufenthalts- bzw. Arbeitserlaubnis
			List<BT_AuswahlEintrag<string>> _arbeitsgenehmigung = new List<BT_AuswahlEintrag<string>>() 
			{
				new BT_AuswahlEintrag<string>("unbegrenzt", "unbegrenzt"),
				new BT_AuswahlEintrag<string>("begrenzt", "begrenzt bis")
			};
			// The stored value is the entry key, so a limited permit is saved as begrenzt while
			// the user sees begrenzt bis.
			BT_ErfassungsfeldInfo<string> _typDerArbeitsgenehmigung = BT_ErfassungsfeldFabrik.InfoStringPflicht("TypDerArbeitsgenehmigung", "Wie lange gilt die Aufenthalts- bzw. Arbeitserlaubnis");
			_typDerArbeitsgenehmigung.AuswahlListe = _arbeitsgenehmigung;
			if (!IstRecherchefragenErforderlich(_person.Staatsangehoerigkeit))
			{
				_typDerArbeitsgenehmigung.AddKennzeichen(BT_Kennzeichen.Information);
			}
			_typDerArbeitsgenehmigung.AddTo(_eltern, _person, GetWertPersonObj);

			//Wegen der Dauer des Aufenthaltes hat der Versicherungsnehmer folgende Angabe gemacht
			BT_ErfassungsfeldInfo<DateTime?> _dauerDesAufenthaltsLeben = BT_ErfassungsfeldFabrik.InfoDatumPflicht("DauerDesAufenthaltsLeben", "");
			// A missing permit end date and one equal to DateTime.MaxValue.Date are handled alike:
			// in both cases the field gets the Information mark, as it does when no research
			// questions are needed.
			if (!IstRecherchefragenErforderlich(_person.Staatsangehoerigkeit) 
				|| _person.ArbeitsgenehmigungGueltigBis_DateTime == null 
				|| _person.ArbeitsgenehmigungGueltigBis_DateTime == DateTime.MaxValue.Date)
			{
				_dauerDesAufenthaltsLeben.AddKennzeichen(BT_Kennzeichen.Information);
			}
			// Unlike the arrival date, this date must lie between today and 100 years ahead.
			_dauerDesAufenthaltsLeben.Min = DateTime.Today;
			_dauerDesAufenthaltsLeben.MinFehlerText = "Das Datum kann nicht in der Vergangenheit liegen.";
			_dauerDesAufenthaltsLeben.Max = DateTime.Today.AddYears(100);
			_dauerDesAufenthaltsLeben.MaxFehlerText = "Bitte geben Sie ein gültiges Datum ein.";
			_dauerDesAufenthaltsLeben.AddTo(_eltern, _person, GetWertPersonObj);
		}
		/// <summary>
		/// Setzt die Bedingungen, die die Erfassungsfelder für Ausländer ein- und ausblenden.
		/// </summary>
		/// <param name="_eltern"></param>
		static void SetztBedingungfuerAuslaender(BT_ErfassungsfeldInfo _eltern)
		{
			BT_BedingungGenerator _generator;

			// First condition: it targets InDeutschlandSeit when Laenderkuerzel is not Mexiko_MEX,
			// Or-linked with one equality test on Staatsangehoerigkeit per country from
			// RecherchefragenNichtErforderlich. This mirrors the Information mark set in
			// GetEfisfuerAuslaender.
			_generator = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen("Laenderkuerzel", BT_Vergleich.Ungleich, BT_ST_Laenderkennzeichen.Mexiko_MEX.ToString(), new List<string>() { "InDeutschlandSeit" });
			foreach (BT_ST_Laenderkennzeichen? _abfragewert in BT_LebenBasis.RecherchefragenNichtErforderlich())
			{
				BT_EfiBedingung _bedingung = new BT_EfiBedingung("Staatsangehoerigkeit", BT_Zugriff.Wert, BT_Vergleich.Gleich, _abfragewert.ToString());
				_generator.Bedingung.WeitereBedingungen.Add(new System.Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Oder, _bedingung));
			}
			_eltern.AddBedingung(_generator);

			// Second condition: it starts from nationality Deutschland_D and adds an Or branch for
			// each country that requires research questions. Deutschland_D is skipped in the loop
			// because it is already the base comparison, so no duplicate branch is added.
			_generator = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Staatsangehoerigkeit", BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Deutschland_D.ToString(), new List<string>() { "TypDerArbeitsgenehmigung", "DauerDesAufenthaltsLeben" });
			foreach (BT_ST_Laenderkennzeichen? _tmpLand in BT_LebenBasis.RecherchefragenErforderlich())
			{
				if (_tmpLand != BT_ST_Laenderkennzeichen.Deutschland_D)
				{
					BT_EfiBedingung _bedingung = new BT_EfiBedingung("Staatsangehoerigkeit", BT_Zugriff.Wert, BT_Vergleich.Gleich, _tmpLand.ToString());
					_generator.Bedingung.WeitereBedingungen.Add(new System.Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Oder, _bedingung));
				}
			}
			// When the condition is false, both permit fields are set to null, so values entered
			// under an earlier nationality do not stay in the data.
			_generator.AnweisungenFalse.Add(new BT_Anweisung("TypDerArbeitsgenehmigung", BT_Zugriff.Wert, BT_Methode.Zuweisen, null));
			_generator.AnweisungenFalse.Add(new BT_Anweisung("DauerDesAufenthaltsLeben", BT_Zugriff.Wert, BT_Methode.Zuweisen, null));
			_eltern.AddBedingung(_generator);

			// Third condition: the end date depends on the stored key begrenzt, not on the display
			// text begrenzt bis.
			_generator = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("TypDerArbeitsgenehmigung", BT_Vergleich.Gleich, "begrenzt", new List<string>() { "DauerDesAufenthaltsLeben" });
			_eltern.AddBedingung(_generator);
		}
		/// <summary>
		/// Ermittelt alle Erfassungsgruppen, die das Kennzeichen besitzen, um sie aufzuklappen.
		/// </summary>
		/// <param name="_erfassungsfelder">Erfassungsgruppe, die auf Kennzeichen geprüft wird und die Kleinger auf Kennzeichen prüfen.</param>
		static void SetAufklappen(BT_ErfassungsfeldInfo _erfassungsfelder)
		{
			// Walks the tree recursively. A child carrying ExpanderAufklappen marks its parent
			// once, and each child that has children of its own is checked the same way.
			foreach (BT_ErfassungsfeldInfo _kennzeichenGruppe in _erfassungsfelder.KindInfos)
			{
				if (_kennzeichenGruppe.HatKennzeichen(BT_Kennzeichen.ExpanderAufklappen) && (!_erfassungsfelder.HatKennzeichen(BT_Kennzeichen.ExpanderAufklappen)))
				{
					_erfassungsfelder.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
				}
				if (_kennzeichenGruppe.KindInfos.Count > 0)
				{
					SetAufklappen(_kennzeichenGruppe);
				}
			}
			return;
		}
		/// <summary>
		/// Fragt die Liste der Staatsangehörigkeitseinträgeb beim Datenservice ab.
		/// </summary>
		/// <param name="_staatsangehoerigkeit">Suchtext der Staatsangehörigkeit</param>
		/// <returns>Liste der Einträge</returns>
		public List<string> GetStaatsangehoerigkeitListe(string _staatsangehoerigkeit)
		{
			List<string> _listeLaender = new List<string>();
			// A null or empty search text returns an empty list without calling the Compass
			// search.
			if (!String.IsNullOrEmpty(_staatsangehoerigkeit))
			{
				BT_BLCompassSocket _zugriffModus = BT_BLAntragLeben.GetSocketSearchMode();
				// Searches the Land-DB source and keeps only each candidate's text, in the order
				// returned.
				List<candidate> _liste = RufeCompassSuche(ref _zugriffModus, "Land-DB", _staatsangehoerigkeit);
				foreach (candidate _eintrag in _liste)
				{
					_listeLaender.Add(_eintrag.text);
				}
			}
			return _listeLaender;
		}
		/// <summary>
		/// Teilt den Kennzeichen-Wert abhängig vom Objekt zu.
		/// </summary>
		/// <param name="_erfassungsfeldInfo">Das zu gebende Erfassungsfeld</param>
		/// <param name="_person">BT_Person-Objekt aus dem der Wert holen</param>
		/// <returns>Wert des Objektes</returns>
		public object GetWertPersonObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, Object _person)
		{
			BT_Person _personBT = _person as BT_Person;
			// A null _person is passed on unchanged. Only a non-null object of another type is
			// logged as a system error and thrown as BT_Exception.
			if (_person != null && _personBT == null) //Wert is nicht null, aber als BT_Person umwandeln fehlgeschlagen
			{
				//Interner Systemfehler. getWertPerson benötigt BT_Person
				Global.Meldung.BT_Exception _exp = new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Systemfehler, null, "getWertPerson benötigt BT_Person"), null);
				Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.BL, _exp, "getWertPerson benötigt BT_Person");
				throw _exp;
			}

			//Kopieren der Daten in das AntragOF-Objekt
			allgAntragOF.Daten = Daten;
			//Aufruf der Methode aus der AntragOF
			object _wert = allgAntragOF.GetWertPersonObj(_erfassungsfeldInfo, _personBT);

			// Copying Daten back keeps any data changes the helper made while reading the value.
			Daten = allgAntragOF.Daten;

			return _wert;
		}

		/// <summary>
		/// Befüllt die BT_efisErfassungsfelderVorabpruefung (OF_VORABPRUEFUNG)
		/// Ermittelt und fügt Erfassungsfelder für die Risikoprüfung für die Person als Versichertem hinzu.
		/// </summary>
		/// <returns>Liste an Erfassungsfeldern der Vorabprüfungserfassung. Kommt wie die GetErfassungsfelder(), muss aber andere Erfassungsfelder liefern.</returns>
		List<BT_ErfassungsfeldInfo> GetErfassungsfelderVorabPruefung()
		{
			List<BT_ErfassungsfeldInfo> _erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

			//LebensAntrag-OF Objekt erstellen und initialisieren
			BT_BLAntragLebenOF _antragLeben = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
			_antragLeben.AktuellerBenutzer = AktuellerBenutzer;

			try
			{
				List<BT_ErfassungsfeldInfo> _erfSammlungPruefung; // Erfassungsfelder für alle Risikoprüfung der versicherten Personen
				//Erstellt die Erfassungsfelder zur Risikoprüfung für alle versicherten Personen
				_erfSammlungPruefung = _antragLeben.GetErfassungsfelderVorabPruefung(false, false, false);

				// Copied back right away, so data the risk check created is kept even if a later
				// step throws.
				Daten = _antragLeben.Daten;
				// Extra controls are added only to a non-empty result, all of them under the first
				// group. The output list holds the same objects, so these later changes show up in
				// the returned fields.
				if (_erfSammlungPruefung != null
					&& _erfSammlungPruefung.Count > 0)
				{
					// enthält Erfassungsfelder für alle Risikoprüfung der versicherten Personen
					_erfassungsfelder.AddRange(_erfSammlungPruefung);
					BT_ErfassungsfeldInfo _buttonZeileRisikoInfo = BT_BasisOF.GetButtonZeile();
					_buttonZeileRisikoInfo.Schluessel += "Risikopruefung";
					if (_buttonZeileRisikoInfo != null)
					{
						_erfSammlungPruefung[0].KindInfos.Add(_buttonZeileRisikoInfo);
					}

					// buttonPruefen, der zu Risikopruefung führt
					var _buttonRisikoPruefung = BT_ErfassungsfeldFabrik.InfoBool("ButtonPruefen", "Risikoprüfung");
					BT_ErfassungsfeldFabrik.InfoString("ButtonPruefen", "Risikoprüfung");
					// The risk check button is a bool field of type Button that starts as false,
					// stored under the key ButtonPruefen in the button row.
					_buttonRisikoPruefung.Typ = BT_Typ.Button;
					_buttonRisikoPruefung.Wert = false;
					_buttonZeileRisikoInfo.Add(_buttonRisikoPruefung);

					bool _sperrenVorhanden = false;
					List<BT_Person> _versichertePersonen = GetVersichertePersonen();
					BT_Gliederungspunkt _risikoPruefungErfassungsanlass = null;
					// Stops at the first insured person whose risk check carries a lock flag; only
					// that person's outline point is used for the hint.
					foreach (BT_Person versicherterPerson in _versichertePersonen)
					{
						List<BT_Fragenkomplex> _risikoPruefungZwischenspeicher = BT_BLAntragLeben.SucheErstelleRisikopruefungFuerVP(versicherterPerson);

						//Entweder einer der Prüfungen hat eine Sperre gesetzt 
						if (_antragLeben.HatSperrenFlag(_risikoPruefungZwischenspeicher))
						{
							_sperrenVorhanden = true;
							_risikoPruefungErfassungsanlass = new BT_BLAntragLeben().SucheGliederungspunktMitOkOhneWeitereAnlegen(_risikoPruefungZwischenspeicher, true);
							break;
						}
					}
					if (_sperrenVorhanden)
					{
						// With a lock, the button is marked NachfrageErforderlich, and the hint
						// tells the user which entry to finish before confirming with Übernehmen.
						_buttonRisikoPruefung.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
						if (_risikoPruefungErfassungsanlass != null)
						{
							BT_ErfassungsfeldInfo _hinweis = new BT_ErfassungsfeldInfo();
							_hinweis.Schluessel = "HinweisUebernehmen";
							_hinweis.AnzeigeText = "";

							_hinweis.AddHinweis("Bitte beenden Sie zunächst die Erfassung zu " + _risikoPruefungErfassungsanlass.Text + ". Bestätigen Sie danach Ihre Eingaben mit Übernehmen.");

							// The group to expand is the one whose display text equals the outline
							// point text. If none matches, only the hint is inserted.
							BT_ErfassungsfeldInfo _aktuelleErfassung = _erfSammlungPruefung[0].KindInfos.FirstOrDefault(_k => _k.AnzeigeText == _risikoPruefungErfassungsanlass.Text);

							if (_aktuelleErfassung != null)
							{
								_aktuelleErfassung.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
							}
							// Inserting at index 5 needs the first group to have at least five
							// children; otherwise List.Insert throws ArgumentOutOfRangeException,
							// which the BT_Exception handler does not catch.
							_erfSammlungPruefung[0].KindInfos.Insert(5, _hinweis);
						}

					}
					else
					{
						// ist die Risikoprüfung appliziert
						BT_ErfassungsfeldInfo _wohnortInfo = _erfSammlungPruefung[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Erkrankung"));
						// Each lookup takes the last child whose key contains the given parts. The
						// condition below reads KindInfos[0] of all four groups, so each of them
						// must exist and have a child.
						BT_ErfassungsfeldInfo _freizeitInfo = _erfSammlungPruefung[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Freizeitrisiko"));
						BT_ErfassungsfeldInfo _landInfo = _erfSammlungPruefung[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Land"));
						BT_ErfassungsfeldInfo _fahrzeugInfo = _erfSammlungPruefung[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("GruppeButtonZeileRisikopruefung"));
						// füge Bedingung hinzu, die erkennt, dass Frage ist fertig ist
						BT_BedingungGenerator _generator = BT_BedingungFabrik.AddKennzeichen(
							new BT_EfiBedingung(_wohnortInfo.Schluessel + "." + _wohnortInfo.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null)
							{
								WeitereBedingungen =
								{
									new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung(_wohnortInfo.Schluessel + "." + _wohnortInfo.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, "")), 
									new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Oder, new BT_EfiBedingung(_freizeitInfo.Schluessel + "." + _freizeitInfo.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null)),
									new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung(_freizeitInfo.Schluessel + "." + _freizeitInfo.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, "")), 
									new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Oder, new BT_EfiBedingung(_landInfo.Schluessel + "." + _landInfo.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null)), 
									new Tuple<BT_Verknuepfung, BT_EfiBedingung>(BT_Verknuepfung.Und, new BT_EfiBedingung(_landInfo.Schluessel + "." + _landInfo.KindInfos[0].Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, "")), 
								}
							},
							new List<string>() { _fahrzeugInfo.Schluessel + "." + _fahrzeugInfo.KindInfos[0].Schluessel },
							new BT_Kennzeichen[] { BT_Kennzeichen.NachfrageErforderlich });
						// The condition checks that the first child values of the Erkrankung,
						// Freizeitrisiko and Land groups are neither null nor empty, with Or
						// between the groups. It then sets NachfrageErforderlich on the first
						// child of the button row group.
						_erfSammlungPruefung[0].AddBedingung(_generator);
					}
				}
			}
			catch (Global.Meldung.BT_Exception _exp)
			{
				// Only BT_Exception is caught. Its message is shown in a CompassWarnung heading
				// group that is appended after any fields already added, so the caller still gets
				// a list.
				BT_ErfassungsfeldInfo _hinweisInfo = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("CompassWarnung", "");
				_hinweisInfo.AddHinweis(_exp.Message);
				_erfassungsfelder.Add(_hinweisInfo);
			}

			return _erfassungsfelder;
		}
	}
}
