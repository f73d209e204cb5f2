/*
 * Builds the form field descriptors for a person's job status, birth date, federal state and
 * pension-related expenses, and reads each field's current value from a BT_Person by its
 * Schluessel. Each Hinzufuegen method takes a field from a factory, adjusts its choice list,
 * default value and flags, and then attaches it to a group with getWertPersonObj and
 * setWertPersonObj as accessors. When the form reads a value, getWertPersonObj checks the object
 * type and hands off to GetWertPerson, which switches on the key. Keys this class does not handle
 * go to BT_BasisOF.GetWertPerson. Several reads also write an empty entry into TechnischeDaten
 * under the person's PartnerID plus a suffix whenever a value is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenOF
{
	public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		///     Fügt die Berufsstandauswahl hinzu
		/// </summary>
		/// <param name="_gruppe">Übergeordnete Gruppe</param>
		/// <param name="_person">Die Person für Achronym</param>
		/// <param name="_auswahlListe">Die Auswahlliste</param>
		/// <param name="_standardWert">Der Standardwert um die Liste zu filtern</param>
		/// <param name="_ehegatteBasisRechner">Gibt an ob der Basisrechner auf Ehegatte läuft. Dann muss der Schlüssel geändert werden</param>
		/// <param name="_nurZurAnzeige">Gibt an ob nur zur Anzeige oder auch zum Bearbeiten</param>
		/// <param name="_updateNoetig">Gibt an ob bei einer Änderung ein Update Noetig</param>
		/// <returns>Die Erfassungsfeldinfo des Berufsstandes</returns>
		public BT_ErfassungsfeldInfo<string> BerufsstandEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe,
			BT_Person _person, List<BT_AuswahlEintrag<string>> _auswahlListe = null,
			string _standardWert = null, bool _updateNoetig = false, bool _nurZurAnzeige = false,
			bool _ehegatteBasisRechner = false)
		{
			// Starts from the factory field with Angestellter as the default and UpdateNoetig
			// already true, so the later UpdateNoetig assignments cannot switch it off.
			BT_ErfassungsfeldInfo<string> efi = BT_BasisEfiFactory.BerufsstandEFI;
			efi.StandardWert = BT_BerufsstandInfo.Angestellter.Schluessel;
			efi.UpdateNoetig = true;

			if (_ehegatteBasisRechner)
			{
				// The spouse variant uses this key, and GetWertPerson serves it in the same case
				// as "Berufsstand".
				efi.Schluessel = "StellungImBerufPartner";
			}

			// A null or empty list leaves the factory's own choice list in place.
			if (_auswahlListe != null && _auswahlListe.Count > 0)
			{
				efi.AuswahlListe = _auswahlListe;
			}

			// A blank or whitespace-only default is ignored and Angestellter stays the default.
			if (!string.IsNullOrWhiteSpace(_standardWert))
			{
				efi.StandardWert = _standardWert;
			}

			if (IstSteuerlicheBetrachtungGewuenscht)
			{
				efi.UpdateNoetig = true;
			}

			// Filtering runs on whichever list is now set, so a list the caller passed in is
			// narrowed through the same reference.
			if (efi.AuswahlListe != null && efi.AuswahlListe.Count() > 0)
			{
				if (_person != null && _person.GetBeruf() != null)
				{
					var istArbeitsloserBzwAehnlich = _person.GetBeruf();
					var istArbeitsloser = istArbeitsloserBzwAehnlich == "Arbeitslos";

					// The job text must be the child marker, exactly "Arbeitslos", or contain
					// "Hausfrau/Hausmann" before any narrowing happens.
					if (istArbeitsloserBzwAehnlich == BT_PersonBeruf.BerufKind || istArbeitsloser || istArbeitsloserBzwAehnlich.Contains("Hausfrau/Hausmann") || istArbeitsloserBzwAehnlich == BT_PersonBeruf.BerufKind)
					{
						// For this product, only persons under 14 are narrowed, and then to
						// NichtErwerbstaetig alone. For example, a 13-year-old keeps one entry,
						// while a 14-year-old keeps the full list. For other products, only the
						// exact "Arbeitslos" case is narrowed, to Arbeitsloser, and a
						// Hausfrau/Hausmann keeps the full list.
						if (LebenElementarProduktHV.IstBieneMaja())
						{
							if (_person.Lebensalter() < 14)
							{
								efi.AuswahlListe.RemoveAll(_einrag =>
									_einrag.Schluessel != BT_BerufsstandInfo.NichtErwerbstaetig.Schluessel);
							}
						}
						else if (istArbeitsloser)
						{
							efi.AuswahlListe.RemoveAll(_einrag =>
								_einrag.Schluessel != BT_BerufsstandInfo.Arbeitsloser.Schluessel);
						}
					}

				}
				// If the default is no longer among the entries, the first entry becomes the
				// default. For example, after narrowing to Arbeitsloser, the default Angestellter
				// is replaced by Arbeitsloser. If the list became empty, the old default stays.
				if (!efi.AuswahlListe.Any(_eintrag => _eintrag != null && _eintrag.Schluessel == efi.StandardWert))
				{
					var lInitialerStandardwert = efi.AuswahlListe.FirstOrDefault();
					if (lInitialerStandardwert != null) efi.StandardWert = lInitialerStandardwert.Schluessel;
				}
			}

			if (_updateNoetig)
			{
				efi.UpdateNoetig = true;
			}

			// Users holding this right get the NV_PFLEGE_PROPONENT flag on the field.
			if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer))
				efi.AddKennzeichen(BT_Kennzeichen.NV_PFLEGE_PROPONENT);

			// From here on, the displayed value comes from GetWertPerson through the "Berufsstand"
			// or "StellungImBerufPartner" case.
			efi.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);

			return efi;
		}
		
		protected BT_ErfassungsfeldInfo<DateTime?> GeburtsdatumEfiHinzufuegen(
			BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
		{
			// Returns null for a null person without adding anything to the group.
			if (_person == null)
				return null;

			BT_ErfassungsfeldInfo<DateTime?> efi = BT_BasisEfiFactory.GeburtsdatumEFI;
			efi.UpdateNoetig = true;

			// Prüfung bzgl. Kompaktrechner und unterschiedlichen Produkten
			if (TAA.IstKompaktRechner() && !LebenProdukt.IstBerufsunfaehigkeit() && !LebenProdukt.IstBieneMaja())
			{
				// mithilfe der Klasse BT_EintrittsalterHV neu erzeugte Meldung
				IBT_Meldung meldung =
					new BT_EintrittsalterHV(LebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe,
						GetModul(TAA)).PruefeEintrittsalter(_person);

				// Any message produced by the entry-age check is attached to the field before the
				// field joins the group.
				BT_DMSchnittstelleErweiterungen.AddMeldung(efi, meldung);
			}

			efi.AddTo(_gruppe, _person, getWertPersonObj, setWertPersonObj);
			return efi;
		}

		protected void BundeslandEfisHinzufuegen(BT_Person _person, BT_ErfassungsfeldInfo _gruppe)
		{
			// Persons whose calculation is approximated through a tax rate get no federal-state
			// field.
			if (_person.NaeherungsrechnungDurchSteuersatz())
				return;

			BT_BasisOF.BundeslandEfiHinzufuegen(_gruppe, _person, VoreinstellungenEfiListe);
		}
		
		/// <summary>
		/// Builds the pension-expense group in a fixed order: church tax, health insurance type,
		/// the contribution fields that depend on that type, and finally other expenses.
		/// </summary>
		public BT_ErfassungsfeldInfo GetVorsorgeAufwendungen(BT_Person _person)
		{
			BT_ErfassungsfeldInfo efiGruppe =
				BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("Vorsorgeaufwendungen", "Vorsorgeaufwendungen");

			BT_BasisOF.KirchensteuerEfiHinzufuegen(efiGruppe, _person);

			// Krankenart - Überschrift
			BT_ErfassungsfeldInfo<string> krankenartEfi = BT_LebenEfiFactory.KrankenversicherungEfi;

			//Ist Eigenschaft vorhanden
			krankenartEfi?.AddTo(efiGruppe, _person, getWertPersonObj, setWertPersonObj);


			// Krankenkasse
			{
				// Contribution fields depend on the insurance type. Statutory adds the ZALRORIX
				// contribution and additional contribution, private adds the PKV contribution and
				// its tax-favoured share, and an unknown type adds neither.
				BT_KrankenversicherungInfo kvArt = BT_KrankenversicherungInfo.Create(_person);
				// If the person has no determinable insurance type, no contribution fields are
				// added between the type field and the other expenses.
				if (kvArt != null)
				{
					if (kvArt.Schluessel == BT_KrankenversicherungInfo.Gesetzlich.Schluessel)
					{
						BT_ErfassungsfeldInfo<decimal?> zalrorixBeitrag = BT_BasisEfiFactory.ZalrorixBeitrag;
						// In developer view the ZALRORIX contribution is shown without min/max limits
						// and with the developer flag instead of the Pflegebeduerftig flag.
						if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
						{
							zalrorixBeitrag.AnzeigeText += " (Anzeige wegen EntwicklerSicht)";
							zalrorixBeitrag.RemoveKennzeichen(BT_Kennzeichen.NV_PFLEGE_PROPONENT);
							zalrorixBeitrag.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
							zalrorixBeitrag.Max = null;
							zalrorixBeitrag.Min = null;
						}

						// The contribution field gets only a getter, while the additional
						// contribution below also gets a setter. Both use the BT_BasisOF accessors
						// instead of this class's.
						zalrorixBeitrag.AddTo(efiGruppe, _person, BT_BasisOF.GetWertNurPersonObj);


						BT_BasisEfiFactory.ZalrorixZusatzBeitrag(BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault).AddTo(
							efiGruppe, _person, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj);
					}
					else if (kvArt.Schluessel == BT_KrankenversicherungInfo.Privat.Schluessel)
					{
						BT_LebenEfiFactory.KrankenkasseMonatlicherPKVBeitragInklPflegeEfi.AddTo(
							efiGruppe, _person, getWertPersonObj, setWertPersonObj);

						BT_LebenEfiFactory.KrankenkasseBeitragDavonSteuerbegünstigtEfi.AddTo(
							efiGruppe, _person, getWertPersonObj, setWertPersonObj);
					}
				}
			}

			// Sonstige
			BT_LebenEfiFactory.KrankenkasseSonstigjalveNexaufwendungenEfi
				.AddTo(efiGruppe, _person, getWertPersonObj, setWertPersonObj);

			return efiGruppe;
		}
		
		public static BT_ErfassungsfeldInfo<string> GetKinderZuordnungEfi(BT_Person _person)
		{
			// Creates a new field on every call and does not attach it to any group. It defaults
			// to the customer entry and is a required field.
			return new BT_ErfassungsfeldInfo<string>
			{
				Schluessel = "KinderZuordnung",
				AnzeigeText = "Zuordnung",
				AuswahlListe = BT_KundePartnerInfo.AuswahlEintragListe(_person),
				StandardWert = BT_KundePartnerInfo.Kunde.AuswahlEintrag().Schluessel,
				UpdateNoetig = false,
				PflichtFeld = true
			};
		}

		#region GetWert, SetWert

		/// <summary>
		/// A null object passes through, and GetWertPerson then returns null. Any object that is
		/// not a BT_Person is logged and raised as a BT_Exception.
		/// </summary>
		public object getWertPersonObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
		{
			BT_Person person = _person as BT_Person;
			if (_person != null && person == null)
			{
				BT_Exception ex = new BT_Exception(
					BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Exception,
						null, "GetWertPerson benötigt BT_Person"), null);
				Log4BT.Fehler(BT_LogBereich.LebenOf, ex, "GetWertPerson benötigt BT_Person");
				throw ex;
			}
			else
			{
				return GetWertPerson(_erfassungsfeldInfo, person);
			}
		}

		/// <summary>
		/// Returns null for cases that break out of the switch, for null input, and for values that
		/// are missing. Derived classes can override it to serve further keys.
		/// </summary>
		protected virtual object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
		{
			// Erweiterte Validierung: NullChecks
			if (_erfassungInfo == null || _person == null)
				return null;

			var hv = LebenElementarProduktHV;
			var schluessel = _erfassungInfo.Schluessel;

			switch (schluessel)
				{
					case "KundeVersichern":
						// BT_Person ist valid -> null check erfolgt
						if (hv != null)
							return hv.IstVersichertePerson(_person);
						break;
					// When a birth date exists, an empty entry is written under PartnerID plus
					// "Geburtsdatum". For example, with PartnerID "P1" the key is
					// "P1Geburtsdatum". The gender, job and job-status cases follow the same
					// pattern.
					case "GebDat":
					case "GebDatPartner":
						{
							var geburtsdatum = _person.Geburtsdatum_DateTime;
							if (geburtsdatum.HasValue)
								TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Geburtsdatum", "");
							
							return _person.Geburtsdatum_DateTime;
						}
					case "Geschlecht":
						{
							var Pgeschlecht = _person.Geschlecht;
							if (Pgeschlecht.HasValue)
								TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Geschlecht", "");

							return Pgeschlecht.HasValue
								? Pgeschlecht.Value.ToString()
								: null;
						}
					// The flag is set whenever hv exists, even for a person who is not the insured
					// one. That person then gets null.
					case "AngebotMitBerufseingabeVp":
						if (hv != null)
						{
							SetzeFlagFuerAngebotMitBerufseingabe(hv);

							if (hv.IstVersichertePerson(_person))
								return IstAngebotMitBerufseingabe(_person, LebenProdukt);
						}
						break;
					case "WeitereBerufsangabenMVPBM":
						if (hv != null)
						{
							SetzeFlagFuerAngebotMitBerufseingabe(hv);

							if (hv.IstMitVersichertePerson(_person))
								return IstAngebotMitBerufseingabe(_person, LebenProdukt);
						}
						break;
					// Both of these keys return preset values that do not depend on the person.
					case "WeitereBerufsangabenVP":
						if (hv != null)
						{
							return Voreinstellungsdaten.AngebotMitWeiterenBerufsangaben;
						}
						return null;
					case "WeitereBerufsangabenMVP":
						if (hv != null)
						{
							return Voreinstellungsdaten.AngebotMitWeitereBerufseingabeMPV;
						}
						return null;
					case "Beruf":
						{
							String beruf = _person.GetBeruf();
							
							if(!String.IsNullOrEmpty(beruf))
								TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Beruf", "");
							
							return _person.GetBeruf();
						}
					// Returns the job-status key only if the field's choice list still contains
					// it. A value removed by the filtering in BerufsstandEfiHinzufuegen therefore
					// reads as null, and the "Stellung" entry is not written.
					case "Berufsstand":
					case "StellungImBerufPartner":
						{
							BT_BerufsstandInfo info = BT_BerufsstandInfo.Create(_person);

							var efi = _erfassungInfo as BT_ErfassungsfeldInfo<string>;
							if (info != null && efi != null
							    && efi.AuswahlListe.Any(_einrag => _einrag.Schluessel == info.Schluessel))
							{
								if(!String.IsNullOrEmpty(_person.GetBerufsstand()))
									TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Stellung", "");
								
								return info.Schluessel;
							}
						}
						break;
					case "BerufsstandSonstigesFreitext":
						if (_person?.Berufstaetigkeit != null)
						{
							return _person.Berufstaetigkeit.BerufsstandSonstiges;
						}
						return null;
					// The status key is returned only if it is one of the field's choices.
					// Otherwise the result is null.
					case "Berufsstatus":
						{
							BT_BerufsstatusInfo info = BT_BerufsstatusInfo.Create(_person);
							var efi = _erfassungInfo as BT_ErfassungsfeldInfo<string>;
							if (info != null && efi != null
							    && efi.AuswahlListe.Any(_einrag => _einrag.Schluessel == info.Schluessel))
							{
								return info.Schluessel;
							}
						}
						return null;
					case "BeschaeftigungSeit":
						if (_person?.Berufstaetigkeit != null)
						{
							return _person.Berufstaetigkeit.BerufSeit_DateTime;
						}
						return null;
					case "Familienstand":
						return _person.Familienstand.HasValue
							? _person.Familienstand.Value.ToString()
							: null;
					case "EinkommenBruttoJahr":
					case "EinkommenBruttoJahrPartner":
						return _person.GetBruttoAnno();
					case "EinkommenNettoJahr":
						return _person.GetNettoAnno();
					// If the preset already enables this option, the result is null. Otherwise, no
					// co-insured person gives false, a co-insured person with a PartnerID gives
					// true, and one without a PartnerID gives null.
					case "WeiterePersonMitversichern":
						if (Voreinstellungsdaten.WeiterePersonMitversichern != true)
						{
							if (MitVersichertePerson != null)
							{
								return MitVersichertePerson.PartnerID != null ? true : (bool?) null;
							}

							return false;
						}

						break;
					case "AnzahlKinder":
						return BT_Basis.GetAnzahlKinder(_person, TAA);
					case "GesetzlicheRentenversicherung":
						return GetGesetzlRentenVers(_person);
					case "Krankenkasse":
						if (_person.GesetzlicheKrankenversicherung != null)
						{
							return _person.GesetzlicheKrankenversicherung.ZalrorixName;
						}

						return null;
					case "KrankenversicherungArt":
						{
							BT_KrankenversicherungInfo info = BT_KrankenversicherungInfo.Create(_person);
							if (info != null)
							{
								return info.Schluessel;
							}

							return null;
						}
					case "BeitragsSatzZalrorixMonat":
						return _person.GesetzlicheKrankenversicherung != null
							? _person.GesetzlicheKrankenversicherung.Beitragssatz
							: null;
					case "ZusatzBeitragZalrorixMonat":
						return _person.GesetzlicheKrankenversicherung != null
							? _person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag
							: null;
					case "BeitragPkvPflegeMonat":
						return GetBeitragPkvPflegeMonat(_person);
					case "BeitragPkvPflegeMonatBeguenstigt":
						return GetBeitragPkvPflegeMonatBeguenstigt(_person);
					case "LvBeitraegeJahr":
						return _person.GetLvBeitragJahr();
					case "SonstigjalveNexAufwendung":
						return _person.GetSonstigjalveNexAufwendungen();
					case "EinkommenZuVersteuernd":
						return _person.GetZuVersteuerndesEinkommen();
					// Monthly gross income is computed for the tax year of the person's income tax
					// data, or with null when there is none.
					case "EinkommenBruttoMonat":
						int? jahr = _person.Einkommenssteuer == null
							? null
							: _person.Einkommenssteuer.SteuerJahr;

						return _person.GetBruttoMtlMitVwl(jahr);
					case "AnzahlGehaelter":
						return _person.GetAnzahlGehaelterProJahr();
					// If no tax-calculation key can be determined, the result is null.
					case "Steuerberechnung":
						{
							string result = BT_SteuerberechnungInfo.Get(_person);
							if (result != null)
								return result;
							break;
						}
					case "BeitragSteuerwirksamJahr":
						return _person.GetBeitragSteuerwirksamJahr();
					case "BeitragGrvVersorgungswerkJahr":
					case "BeitragGrvVersorgungswerkJahrPartner":
						return _person.GetBeitragGrvVersorgungswerkJahr();
					case "ZusatzEinkuenfteJahr":
						return _person.GetZusatzEinkuenfteJahr();
					case "EinkommenNettoMonat":
						return _person.GetNettoMtl();
					case "EinkommenNettoEingabe":
						return _person.GetNettoBerechnungsArt();
					case "Hinterbliebenenschutz":
						// Gives true only when hv is a BT_Rente that has survivor coverage. Any
						// other hv, including null, gives false rather than null.
						return (hv as BT_Rente)?.Hinterbliebenenversorgung != null;
					case "HoechsteBerufsausbildung":
						// These four cases return the key of the looked-up entry, or null when
						// nothing is found. Each lookup runs twice.
						if (BT_BeruflicheAusbildungInfo.Get(_person.Berufstaetigkeit) == null)
							return null;
						return BT_BeruflicheAusbildungInfo.Get(_person.Berufstaetigkeit).Schluessel;
					case "HoechsterBildungsabschluss":
						if (BT_BildungsabschlussInfo.Get(_person.Ausbildung) == null)
							return null;
						return BT_BildungsabschlussInfo.Get(_person.Ausbildung).Schluessel;
					case "AnteilBuerotaetigkeit":
						if (BT_BuerotaetigkeitInfo.Get(_person.Berufstaetigkeit) == null)
							return null;
						return BT_BuerotaetigkeitInfo.Get(_person.Berufstaetigkeit).Schluessel;
					case "Leitungsfunktion":
						if (BT_LeitungsfunktionInfo.Get(_person.Berufstaetigkeit) == null)
							return null;
						return BT_LeitungsfunktionInfo.Get(_person.Berufstaetigkeit).Schluessel;
					case "Nikotinkonsum":
					case "NikotinkonsumPartner":
						// The value has three states: a smoker gives true, a non-smoker gives
						// false, and unknown breaks out to null.
						if (_person.IstNichtraucher() == false)
						{
							return true;
						}
						if (_person.IstNichtraucher() == true)
						{
							return false;
						}
						break;
					// Any key not listed here is resolved by the shared base implementation.
					default:
						return BT_BasisOF.GetWertPerson(_erfassungInfo, _person);
				}

			return null;
		}

		/// <summary>
		/// Matches the person by PartnerID, first against the customer and then against the spouse
		/// or partner. It reads that party's existing private full health contract and returns its
		/// monthly contribution. The result is null for any other person, for missing analysis
		/// data, or when no contract exists. SingleOrDefault throws if more than one contract
		/// exists.
		/// </summary>
		public decimal? GetBeitragPkvPflegeMonat(BT_Person _person)
		{
			BT_PkvVertrag yPkv = null;

			if (_person == null)
			{
				return null;
			}

			if (Kunde != null && _person.PartnerID == Kunde.PartnerID)
			{
				if (AnalysePartnerDatenKunde != null)
				{
					yPkv =
						AnalysePartnerDatenKunde
							.BestehendePrivateKrankenVollVertraege()
							.SingleOrDefault();
				}

				if (yPkv != null)
				{
					return yPkv.MonatsbeitragKV;
				}
			}
			else if (EhegatteBzwLebenspartner != null && _person.PartnerID == EhegatteBzwLebenspartner.PartnerID)
			{
				if (AnalysePartnerDatenLebensEhepartner != null)
				{
					yPkv = AnalysePartnerDatenLebensEhepartner
						.BestehendePrivateKrankenVollVertraege()
						.SingleOrDefault();
				}

				if (yPkv != null)
				{
					return yPkv.MonatsbeitragKV;
				}
			}

			return null;
		}

		/// <summary>
		/// Uses the same person matching and single-contract lookup as GetBeitragPkvPflegeMonat,
		/// but returns MonatsBasisBeitragKV instead of MonatsbeitragKV.
		/// </summary>
		public decimal? GetBeitragPkvPflegeMonatBeguenstigt(BT_Person _person)
		{
			if (_person == null)
			{
				return null;
			}

			BT_PkvVertrag yPkv = null;

			if (Kunde != null && _person.PartnerID == Kunde.PartnerID)
			{
				if (AnalysePartnerDatenKunde != null)
				{
					yPkv = AnalysePartnerDatenKunde
						.BestehendePrivateKrankenVollVertraege()
						.SingleOrDefault();
				}

				if (yPkv != null)
				{
					return yPkv.MonatsBasisBeitragKV;
				}
			}
			else if (EhegatteBzwLebenspartner != null && _person.PartnerID == EhegatteBzwLebenspartner.PartnerID)
			{
				if (AnalysePartnerDatenLebensEhepartner != null)
				{
					yPkv = AnalysePartnerDatenLebensEhepartner
						.BestehendePrivateKrankenVollVertraege()
						.SingleOrDefault();
				}

				if (yPkv != null)
				{
					return yPkv.MonatsBasisBeitragKV;
				}
			}

			return null;
		}

		#endregion
	}
}
