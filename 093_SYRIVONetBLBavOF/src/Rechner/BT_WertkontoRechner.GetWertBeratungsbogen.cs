/*
 * Looks up the recommended value for one input field of the consultation form, picked by the
 * field's key string. Each case reads from the object's current state: the employer consultation
 * form, the employee consultation form, the employer, the company data, the partner list and the
 * insured person. Some groups of keys are handed to the helpers GetWertWunsch,
 * GetWertErlaeuterung, GetWertPersonObj and GetWertAnalyseEinkommen. Missing data usually gives
 * null rather than a default. Enumeration values are turned into the strings the form expects.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
	public partial class BT_WertkontoRechner : BT_BavOF
	{
		#region GetWert

		/// <summary>
		///     Schlüssel wie im Erfassungsfeld definiert
		/// </summary>
		/// <param name="efi">Erfassungsfeld-Info</param>
		/// <returns>Emepfohlenen Wert für das Erfassungsfeld</returns>
		private object GetWertBeratungsbogen(BT_ErfassungsfeldInfo efi)
		{
			// Declared once before the switch because all switch sections share one scope. The
			// same holds for i, j, k, kommunikationsverbindung, ansprechpartner, empfehlung and
			// grund, which later cases assign again without declaring them.
			BT_BeratungArbeitgeber ba;
			string s = efi.Schluessel;

			// The key decides which source is read. Keys with no case fall through to the final
			// return null.
			switch (s)
			{
				// Vorhanden has three states: true gives "vorhanden", false gives
				// "nichtVorhanden", and an unset value gives null.
				case "beratungsprotokollEingereicht":
					if (BeratungsbogenArbeitgeber.Vorhanden == true)
						return "vorhanden";
					if (BeratungsbogenArbeitgeber.Vorhanden == false)
						return "nichtVorhanden";
					return null;
				case "name":
					ba = BeratungsbogenArbeitgeber;
					if (null == ba.Gespraechspartner)
						return null;
					// The conversation partner holds only a PartnerID, so the full record comes
					// from PartnerListe. The first entry with that ID is used, and the as-cast
					// yields null when it is not a BT_Person. A missing partner and a non-person
					// partner therefore both return null.
					BT_Person i = PartnerListe.FirstOrDefault(x => x.PartnerID == ba.Gespraechspartner.PartnerID) as BT_Person;
					if (null == i)
						return null;
					return i.Name;
				case "vorname":
					ba = BeratungsbogenArbeitgeber;
					if (null == ba.Gespraechspartner)
						return null;
					// Same lookup as for "name", repeated so that this key can be read on its own;
					// only the returned property differs.
					i = PartnerListe.FirstOrDefault(x => x.PartnerID == ba.Gespraechspartner.PartnerID) as BT_Person;
					if (null == i)
						return null;
					return i.Vorname;
				case "funktion":
					ba = BeratungsbogenArbeitgeber;
					if (null == ba.Gespraechspartner)
						return null;
					i = PartnerListe.FirstOrDefault(x => x.PartnerID == ba.Gespraechspartner.PartnerID) as BT_Person;
					if (null == i)
						return null;
					return i.Funktion;
				case "weitereGespraechsteilnehmer1":
					ba = BeratungsbogenArbeitgeber;
					// The count check comes before indexing, so an empty participant list returns
					// null instead of throwing.
					if (0 == ba.WeitereGespraechsTeilnehmer.Count)
						return null;
					BT_Person j = null;
					// An entry with no PartnerID skips the lookup, so j stays null and the case
					// returns null.
					if (ba.WeitereGespraechsTeilnehmer[0].PartnerID != null)
						j =
							PartnerListe.FirstOrDefault(
								x => x.PartnerID == ba.WeitereGespraechsTeilnehmer[0].PartnerID) as BT_Person;
					if (null == j)
						return null;
					return j.Name;
				case "weitereGespraechsteilnehmer2":
					ba = BeratungsbogenArbeitgeber;
					// A second participant exists only when the count is at least 2. For example,
					// a count of 1 satisfies 1 >= 1 and returns null before index 1 is read.
					if (1 >= ba.WeitereGespraechsTeilnehmer.Count)
						return null;
					BT_Person k = null;
					if (ba.WeitereGespraechsTeilnehmer[1].PartnerID != null)
						k =
							PartnerListe.FirstOrDefault(
								x => x.PartnerID == ba.WeitereGespraechsTeilnehmer[1].PartnerID) as BT_Person;
					if (null == k)
						return null;
					return k.Name;

				// Each prior-knowledge key returns one property of BeratungVorkenntnisKunde. When
				// that object is absent, the result is null for all of them.
				case "KundeBenoetigtUmfassendeBeratung":
					if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde != null)
						return BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung;
					return null;
				case "KundeVertrautAufgrundBerufserfahrung":
					if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde != null)
						return BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.VertrautAufgrundBeruf;
					return null;
				case "KundeBereitsDurchSpezialistenAufgeklaert":
					if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde != null)
						return BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert;
					return null;
				case "KundeAufgeklaertFallsJaDurch":
					if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde != null)
						return BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.AufgeklaertDurch;
					return null;
				case "KundeAufgeklaertAm":
					if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde != null)
						return BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.AufgeklaertAm_DateTime;
					return null;
				case "KundeBeratungVerwendeteInformationen":
					if (BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde != null)
						return BeratungsbogenArbeitgeber.BeratungVorkenntnisKunde.VerwendeteInformation;
					return null;

				case "Auswahl":
					// Takes the first entry, in list order, whose type is Telefon or Telefax_40,
					// so one entry decides both this key and "Telefon".
					BT_Kommunikationsverbindung kommunikationsverbindung = Arbeitgeber.Kommunikationsverbindung
					                                                          .FirstOrDefault(
						                                                          x =>
						                                                          x.ArtID == BT_ST_Kommunikationstyp.Telefon ||
						                                                          x.ArtID == BT_ST_Kommunikationstyp.Telefax_40);
					if (null != kommunikationsverbindung)
					{
						// Maps the entry's type to a field key: Telefon becomes
						// "TelefonnummerGeschaeftlich_20" and Telefax_40 becomes
						// "TelefonnummerMobil_30". Any other type cannot reach here because of the
						// filter above.
						switch (kommunikationsverbindung.ArtID)
						{
							case BT_ST_Kommunikationstyp.Telefon:
								return "TelefonnummerGeschaeftlich_20";
							case BT_ST_Kommunikationstyp.Telefax_40:
								return "TelefonnummerMobil_30";
						}
					}
					return null;
				case "Telefon":
					// Uses the same predicate as "Auswahl", so the number returned here belongs to
					// the entry whose type was reported there.
					kommunikationsverbindung = Arbeitgeber.Kommunikationsverbindung
					                                      .FirstOrDefault(
						                                      x =>
						                                      x.ArtID == BT_ST_Kommunikationstyp.Telefon ||
						                                      x.ArtID == BT_ST_Kommunikationstyp.Telefax_40);
					if (null != kommunikationsverbindung)
						return kommunikationsverbindung.Kommunikationsadresse;
					return null;
				case "EMail":
					// Only entries of type EMail_50 count; the address of the first one is
					// returned.
					kommunikationsverbindung = Arbeitgeber.Kommunikationsverbindung
					                                      .FirstOrDefault(x => x.ArtID == BT_ST_Kommunikationstyp.EMail_50);
					if (null != kommunikationsverbindung)
						return kommunikationsverbindung.Kommunikationsadresse;
					return null;
				case "Branche":
					return Unternehmensdaten.Branche;
				case "Gruendungsdatum":
					return Arbeitgeber.Gruendungsdatum_DateTime;
				case "Ansprechpartner":
					// The contact person is the first partner with a relationship of type
					// Ansprechpartner_15 whose PartnerID is the employer's. The as-cast turns a
					// non-person match into null.
					BT_Person ansprechpartner = PartnerListe.FirstOrDefault(
						x => x.Partnerbeziehung.Any(
							y =>
							y.Art == BT_EnumPartnerbeziehungBasis.Ansprechpartner_15 &&
							y.PartnerID == Arbeitgeber.PartnerID)) as BT_Person;
					if (null != ansprechpartner)
						return ansprechpartner.Name;
					return null;
				case "FunktionAnsprechpartner":
					// Repeats the contact-person search and returns the function instead of the
					// name.
					ansprechpartner = PartnerListe.FirstOrDefault(
						x => x.Partnerbeziehung.Any(
							y =>
							y.Art == BT_EnumPartnerbeziehungBasis.Ansprechpartner_15 &&
							y.PartnerID == Arbeitgeber.PartnerID)) as BT_Person;
					if (null != ansprechpartner)
						return ansprechpartner.Funktion;
					return null;
				case "Betriebsrat":
					return Unternehmensdaten.Betriebsrat;
				case "bestehendeTarifbindung":
					return Unternehmensdaten.Tarifvertrag;
				case "mindestlohn":
					return Unternehmensdaten.Mindestlohn;
				case "anzahlHaupterwerb":
					return Unternehmensdaten.AnzahlHaupterwerb;
				case "anzahlUeberBBGGRV":
					return Unternehmensdaten.AnzahlUeberBbgGrv;
				case "anzahlFamilienangehoerige":
					return Unternehmensdaten.AnzahlFamilienangehoerige;
				case "anzahlGeschaeftsfuehrer":
					return Unternehmensdaten.AnzahlGeschaeftsfuehrer;
				case "anzahlSonstigeArbeitnehmer":
					return Unternehmensdaten.AnzahlSonstigerArbeitnehmer;
				case "vwlAGBeitrag":
					return Unternehmensdaten.VwlArbeitgeberBeitrag;
				case "arbeitgeberbetragAzubis":
					return Unternehmensdaten.VwlAzubis;
				case "fluktuationsrate":
					// An unset rate returns null before Value is read.
					if (!Unternehmensdaten.Fluktuationsrate.HasValue)
						return null;
					// The rate is compared by its ToString text against each info entry's
					// Schluessel. For example, a value whose text equals KleinerZehn.Schluessel
					// gives "AWEniedrig". A value matching none of the three keys returns null.
					if (Unternehmensdaten.Fluktuationsrate.Value.ToString() == BT_FluktuationsrateInfo.KleinerZehn.Schluessel)
						return "AWEniedrig";
					if (Unternehmensdaten.Fluktuationsrate.Value.ToString() ==
					    BT_FluktuationsrateInfo.KleinerFuenfundzwanzig.Schluessel)
						return "AWEmittel";
					if (Unternehmensdaten.Fluktuationsrate.Value.ToString() ==
					    BT_FluktuationsrateInfo.GroesserFuenfundzwanzig.Schluessel)
						return "AWEhoch";
					return null;
				case "sonderzahlungKeine":
					// Each special-payment key is true when any entry has that type. An empty list
					// gives false, not null.
					return Unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Keine);
				case "sonderzahlungUrlaubsgeld":
					return Unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Urlaubsgeld);
				case "sonderzahlungWeihnachtsgeld":
					return Unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Weihnachtsgeld);
				case "sonderzahlungTantiemen":
					return Unternehmensdaten.Sonderzahlung.Any(x => x.ArtId == BT_ST_Sonderzahlung.Tantiemen);

				case "bestehendeBAV":
					return Unternehmensdaten.BavVorhanden;
				case "vereinbarungWertkonten":
					// This key reports only whether a current value account exists, as a bool.
					return BeratungsbogenArbeitgeber.BestehendesWertkonto != null;
				case "vereinbarungBestehendeWertkonten":
					return BeratungsbogenArbeitgeber.BestehendesWertkonto.DatumVereinbarung_DateTime;
				case "anzahlMitarbeiterWertkonto":
					return BeratungsbogenArbeitgeber.BestehendesWertkonto.AnzahlMitarbeiter;
				case "rueckdeckungWertkonto":
					return BeratungsbogenArbeitgeber.BestehendesWertkonto.ArtRueckdeckung;
				case "informationMitarbeiterWertkonto":
					// A missing employee-information object returns null; otherwise its Form is
					// returned.
					BT_InformationArbeitnehmer ia = BeratungsbogenArbeitgeber.BestehendesWertkonto.InformationArbeitnehmer;
					return ia != null ? ia.Form : null;
				case "vereinbarungAltersteilzeit":
					return BeratungsbogenArbeitgeber.BestehendesWertkonto.VereinbarungAltersteilzeit;
					
				case "bestehendesZeitwertkonto":
					// Each wish key forwards the matching BT_ST_Wunsch kind to GetWertWunsch and
					// returns its result unchanged.
					return GetWertWunsch(BT_ST_Wunsch.BehalteBestehendesWertkonto);
				case "wertkontoArbeitgeberleistung":
					return GetWertWunsch(BT_ST_Wunsch.BeitragsbeteiligungAgVb);
				case "ueberpruefung":
					return GetWertWunsch(BT_ST_Wunsch.Ueberpruefung);
				case "installationWertkonto":
					return GetWertWunsch(BT_ST_Wunsch.InstallationWertkonto);
				case "vorzeitigerRuhestand":
					return GetWertWunsch(BT_ST_Wunsch.VorzeitigerRuhestand);
				case "rueckdeckungAltersteilzeit":
					return GetWertWunsch(BT_ST_Wunsch.RueckdeckungAltersteilzeit);

				case "geplAnslaufendeGehaltsteile":
					// The saving-method keys each test membership of one kind in ArtDesAnsparens.
					// Several can be true at once, and an empty list makes all of them false.
					return BeratungsbogenArbeitgeber.ArtDesAnsparens.Contains(BT_ST_ArtDesAnsparens.LaufendeGehaltsteile);
				case "geplAnsTantiemenBonifikation":
					return BeratungsbogenArbeitgeber.ArtDesAnsparens.Contains(BT_ST_ArtDesAnsparens.Tantiemen);
				case "geplAnsSonderzahlungen":
					return BeratungsbogenArbeitgeber.ArtDesAnsparens.Contains(BT_ST_ArtDesAnsparens.Sonderzahlungen);
				case "geplAnsUrlaubstage":
					return BeratungsbogenArbeitgeber.ArtDesAnsparens.Contains(BT_ST_ArtDesAnsparens.Urlaubstage);
				case "geplAnsUeberstunden":
					return BeratungsbogenArbeitgeber.ArtDesAnsparens.Contains(BT_ST_ArtDesAnsparens.Ueberstunden);
				case "geplAnsArbeitgeberzuschuss":
					return BeratungsbogenArbeitgeber.ArtDesAnsparens.Contains(BT_ST_ArtDesAnsparens.Arbeitgeberzuschuss);

				case "zahlweiseMonatlich":
					// The payment-mode keys each test whether Zahlweisen contains one mode,
					// independently of the other modes.
					return BeratungsbogenArbeitgeber.Zahlweisen.Contains(BT_ST_Zahlungsweise.Monatlich_8);
				case "zahlweiseVierteljaehrlich":
					return BeratungsbogenArbeitgeber.Zahlweisen.Contains(BT_ST_Zahlungsweise.Vierteljaehrlich_4);
				case "zahlweiseHalbjaehrlich":
					return BeratungsbogenArbeitgeber.Zahlweisen.Contains(BT_ST_Zahlungsweise.Halbjaehrlich_2);
				case "zahlweiseJaehrlich":
					return BeratungsbogenArbeitgeber.Zahlweisen.Contains(BT_ST_Zahlungsweise.Jaehrlich_1);
				case "zahlweiseEinmalig":
					return BeratungsbogenArbeitgeber.Zahlweisen.Contains(BT_ST_Zahlungsweise.Einmalig_6);
				case "entsparenVorzRuhe":
					return BeratungsbogenArbeitgeber.EntsparenVorzeitigerRuhestand;
				case "entsparenSabbatical":
					return BeratungsbogenArbeitgeber.EntsparenSabbatical;
				case "entsparenUebertragungBAV":
					return BeratungsbogenArbeitgeber.UebertragungBAV;
				case "wertkontoBezuschusst":
					// Three-state mapping: an unset value returns null, true returns "ja", and
					// false returns "nein".
					if (!beratungsbogenArbeitgeber.BestehendeVereinbarungBezuschussen.HasValue)
						return null;
					if (BeratungsbogenArbeitgeber.BestehendeVereinbarungBezuschussen == true)
						return "ja";
					return "nein";
				case "wertkontenModell":
					// An empty list returns null before FirstOrDefault, so the switch below sees
					// only a real first entry.
					if (0 == beratungsbogenArbeitgeber.RegelungNeueBav.Count)
						return null;
					// Only the first regulation counts. A kind outside the three listed returns
					// null.
					switch (BeratungsbogenArbeitgeber.RegelungNeueBav.FirstOrDefault())
					{
						case BT_ST_RegelungBav.Einzelzusage:
							return "AWEeinzelvereinbarung";
						case BT_ST_RegelungBav.Versorgungsordnung:
							return "AWEversorgungsordnung";
						case BT_ST_RegelungBav.Betriebsvereinbarung:
							return "AWEbetriebsvereinbarung";
						default:
							return null;
					}

				case "insolvenzsicherung":
					// The employer-side explanation keys pass true as the second argument; the
					// employee-side block further down passes false. For the same kind dStoerfall,
					// "stoerfaelle" and "beendigungStoerfall" differ only in this flag.
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dInsolvenz, true);
				case "einzelheitenWertkonto":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.ArtDerObjekte_45, true);
				case "svLuft":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dSvLabsEr, true);
				case "insolvenzsicherungSVBeitrag":
					return BeratungsbogenArbeitgeber.InsolvenzsicherungSVBeitrag;
				case "insolvenzsicherungTreuhandmodell":
					return BeratungsbogenArbeitgeber.InsolvenzsicherungTreuhandmodell;
				case "gebuehrenordnung":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dGebO, true);
				case "stoerfaelle":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dStoerfall, true);
				case "bilanzielleAuswirkungen":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dBilaAusw, true);
				case "werterhaltungsgarantie":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.DesVerbleibens_43, true);
				case "gesetzlicheVorgaben":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dGesetzlVorg, true);
				case "kostenKapitalanlage":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.Verwaltung_9, true);
				case "weitereBesonderheiten":
					return BeratungsbogenArbeitgeber.WeitereVereinbarungen;
				case "treuhandvertragVon":
					return BeratungsbogenArbeitgeber.DatumTreuhandvertrag_DateTime;

				case "entgegenEmpfehlungVermittler":
					// Only the first recommendation is examined. Among its reasons, the first
					// BT_GrundContra of type GrundMeinungAbweichung_0 supplies the description. No
					// recommendation, or no such reason, returns null.
					BT_Empfehlung empfehlung = BeratungsbogenArbeitgeber.Empfehlung.FirstOrDefault();
					BT_GrundContra grund = null;
					if (null != empfehlung)
						grund = empfehlung.Grund.OfType<BT_GrundContra>().FirstOrDefault(x => x.ArtID == BT_ST_GrundContra.GrundMeinungAbweichung_0);
					if (null != grund)
						return grund.Beschreibung;
					return null;

				// From here on, values come from the insured person and the employee consultation
				// form instead of the employer.
				case "titel":
					return VersichertePerson.Titel;
				case "Beruf":
					// The field info is passed through so that the helper can choose the property
					// by the same key.
					return GetWertPersonObj(efi, VersichertePerson);
				case "LstKl":
					return GetWertAnalyseEinkommen(efi);
				case "Familienstand":
					// The marital status is returned as the text of its value, not as the
					// enumeration itself.
					return VersichertePerson.Familienstand.ToString();
				case "AnalyseNSteuerKinder":
					return VersichertePerson.GetAnzahlKinderfreibetag();
				case "wertkontoAN":
					// The (object) cast gives the conditional operator a common type for null and
					// the property value. A missing Anlass returns null for all three reason keys.
					return BeratungsbogenArbeitnehmer.Anlass == null ? (object)null : BeratungsbogenArbeitnehmer.Anlass.Wertkonto;
				case "absicherungRente":
					return BeratungsbogenArbeitnehmer.Anlass == null ? (object)null : BeratungsbogenArbeitnehmer.Anlass.Bav;
				case "absicherungArbeitskraft":
					return BeratungsbogenArbeitnehmer.Anlass == null ? (object)null : BeratungsbogenArbeitnehmer.Anlass.BavBu;
				case "interesseLebensversicherung":
					return BeratungsbogenArbeitnehmer.InteresseTerminLeben;
				case "interesseKrankenversicherung":
					return BeratungsbogenArbeitnehmer.InteresseTerminKranken;
				case "interesseSchadenversicherung":
					return BeratungsbogenArbeitnehmer.InteresseTerminSchaden;
				case "weitererThemenbereich":
					return BeratungsbogenArbeitnehmer.InteresseTerminBeschreibung;
				case "folgeterminAN":
					return BeratungsbogenArbeitnehmer.FolgeTermin_DateTime;

				case "rahmenbedingungen":
					// Employee-side explanations pass false to GetWertErlaeuterung; compare the
					// employer-side block above.
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dRahmenbedWk, false);
				case "wertkontoSTSVfrei":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.WertguthabenBasiertAufBruttolohn_26, false);
				case "AuswirkungenSozVersFreiheit":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dAuswirkungen, false);
				case "beendigungStoerfall":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dStoerfall, false);
				case "stoerfallFolgearbeitgeber":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dKapitaluebert, false);
				case "vererbbarkeit":
					return GetWertErlaeuterung(BT_ST_Erlaeuterung.dKapVererb, false);

				case "entgegenEmpfehlungVermitterAN":
					// Same contra-reason search as the employer version, but on the employee
					// form's first recommendation, reusing the variables declared there.
					empfehlung = BeratungsbogenArbeitnehmer.Empfehlung.FirstOrDefault();
					grund = null;
					if (null != empfehlung)
						grund = empfehlung.Grund.OfType<BT_GrundContra>().FirstOrDefault(x => x.ArtID == BT_ST_GrundContra.GrundMeinungAbweichung_0);
					if (null != grund)
						return grund.Beschreibung;
					return null;
				case "zusaetzlicheHinweisean":
					return BeratungsbogenArbeitnehmer.Hinweise;
				case "GespraechBeginn":
					// Start and end of the conversation are returned as separate values; their
					// order is not checked here.
					return BeratungsbogenArbeitnehmer.GespraechBeginn_DateTime;
				case "GespraechEnde":
					return BeratungsbogenArbeitnehmer.GespraechEnde_DateTime;
				case "ortBeratungAN":
					return BeratungsbogenArbeitnehmer.OrtDerBeratung;
				case "ortUnterschriftsfeldAN":
					return BeratungsbogenArbeitnehmer.OrtUnterschriftKunde;
				case "datumUnterschriftsfeldAN":
					return BeratungsbogenArbeitnehmer.DatumUnterschriftKunde_DateTime;
			}
			// Any key without a case returns null, the same result as a known key with no data.
			return null;
		}
		#endregion

	}
}
