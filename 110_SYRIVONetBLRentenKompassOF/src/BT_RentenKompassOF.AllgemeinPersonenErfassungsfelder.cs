/*
 * Builds the input-field trees for the pension compass's general settings page and its personal
 * data page. GetAllgemeinErfassungsfelder nests program settings inside the user-control group and
 * adds a presets group under the module header. The presets group is built against a temporary
 * product and person assembled from the stored presets list, so its company, end-age and state
 * fields start from saved choices. GetPersonenErfassungsfelder adds customer and tax groups, then
 * public-service, civil-servant, partner, children and debug groups only when the customer's data
 * calls for them. Field values flow through the Get/SetWert delegates passed to each AddTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.CytaVio;
using System.IO;
using SYRIVO.Net.BL.AngestellteOed;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.RentenKompass;

namespace SYRIVO.Net.BL.RentenKompassOF
{
	public partial class BT_RentenKompassOF: BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
	{
		#region neue Daten

		private List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool pruefen)
		{
			// The user-control group and the presets group are appended as children of the first
			// header entry returned here.
			var liste = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

			// Program settings are nested inside the user-control group rather than placed beside
			// it.
			BT_ErfassungsfeldInfo benutzereinstellungen = BT_BasisOF.GetGruppeBenutzersteuerung();
			benutzereinstellungen.Add(GetGruppeProgrammeinstellungen());

			var allgGruppen = new List<BT_ErfassungsfeldInfo>()
			{
				benutzereinstellungen,
				GetGruppeVoreinstellungen()
			};

			liste.FirstOrDefault().KindInfos.AddRange(allgGruppen);
			return liste;
		}

		private BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen()
		{
			var alles = BT_LebenEfiFactory.GruppeProgrammeinstellungen;
			BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
				.AddTo(alles, GetWertProgrammeinstellung, SetWertProgrammeinstellung, true);

			var inflationseinstellungen = new BT_ErfassungsfeldInfo<bool?>()
			{
				Schluessel = "Inflationsbetrachtung",
				AnzeigeText = "Berechnung mit Inflation",
			};
			// The inflation switch defaults to false, so without a stored value both rate fields
			// below start out switched off.
			inflationseinstellungen.AddTo(alles, GetWertProgrammeinstellung, false, SetWertProgrammeinstellung, true);

			var inflation = new BT_ErfassungsfeldInfo<decimal?>()
			{
				Schluessel = "Inflationsrate",
				AnzeigeText = "Angenommene jährliche Inflationsrate",
				Einheit = "Prozent",
				PflichtFeld = true,
				Max = 5m,
			};
			// Inflation rate defaults to 2 percent and is capped at 5 percent.
			inflation.AddTo(alles, GetWertProgrammeinstellung, 2m, SetWertProgrammeinstellung, true);

			var grv = new BT_ErfassungsfeldInfo<decimal?>()
			{
				Schluessel = "SteigerungGrv",
				AnzeigeText = "Angenommene jährliche Steigerung der gesetzlichen Rente / Pension",
				Einheit = "Prozent",
				PflichtFeld = true,
				Max = 3m,
			};
			// Pension increase defaults to 1 percent and is capped at 3 percent.
			grv.AddTo(alles, GetWertProgrammeinstellung, 1m, SetWertProgrammeinstellung, true);

			// The condition ties both rate fields to the switch being equal to true, so toggling
			// the switch changes their visibility and required state without manual handling here.
			alles.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert(
				inflationseinstellungen.Schluessel, BT_Vergleich.Gleich, true, new[] { inflation.Schluessel, grv.Schluessel }));
			// The condition only reacts to later changes, so the initial state is set here. A
			// false or null switch leaves both rate fields unmarked as required and flagged as
			// unevaluated errors, so they don't block a page that ignores inflation.
			if (inflationseinstellungen.Wert != true)
			{
				inflation.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
				inflation.PflichtFeld = false;
				grv.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
				grv.PflichtFeld = false;
			}
			BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(alles, Programmeinstellung, TAA);

			return alles;
		}

		private BT_ErfassungsfeldInfo GetGruppeVoreinstellungen()
		{
			// The temporary product carries the stored company and fund presets, so the company
			// and end-age fields built from it reflect saved choices.
			var tempProdukt = ErstelleTempProdukt();
			var alles = BT_LebenEfiFactory.GruppeVoreinstellungen;

			// This BT_LebenOF is only used to produce preset fields; the two flags switch it to
			// preset and pension compass behaviour.
			var lebenOF = new BT_LebenOF(LegeAntragAn())
			{
				IstVoreinstellungBl = true,
				IstRentenkompass = true,
			};
			lebenOF.GesellschaftEfiHinzufuegen(alles, tempProdukt, null);
			var versicherungEfi = lebenOF.GetVersichertBisAlterEfi(tempProdukt, null, AktuellerBenutzer);
			if (versicherungEfi != null)
			{
				versicherungEfi.UpdateNoetig = false;
				// End age is limited to 55 to 75 in this group.
				versicherungEfi.Min = 55;
				versicherungEfi.Max = 75;
				versicherungEfi.AddTo(alles, GetWertVoreinstellungen, SetWertVoreinstellungen, true);
			}
			BT_LebenEfiFactory.RentengarantiezeitEfi.AddTo(alles, GetWertVoreinstellungen, SetWertVoreinstellungen, true);
			// The tax-rate field is added only if the presets list yields one; it is then limited
			// to 20 to 50 percent with a default of 30.
			var steuersatzEfi = BT_BasisOF.GetSteuersatzRentenphaseEfi(VoreinstellungenEfiListe);
			if (steuersatzEfi != null)
			{
				steuersatzEfi.Min = 20;
				steuersatzEfi.Max = 50;
				steuersatzEfi.StandardWert = 30;
				steuersatzEfi.AddTo(alles, GetWertVoreinstellungen, SetWertVoreinstellungen, true);
			}

			// The temporary person holds the stored state preset, so the state field starts from
			// that value.
			var tempPerson = ErstelleTempPerson();
			BT_BasisOF.BundeslandEfiHinzufuegen(alles, tempPerson, null);

			var buttonZeileZuruecksetzen = BT_LebenOF.GetButtonZeileZuruecksetzen();
			alles.Add(buttonZeileZuruecksetzen);


			// Called once on the finished group so the group's values are passed to the presets
			// setter.
			SetWertVoreinstellungen(alles);
			return alles;
		}

		private BT_Produkt ErstelleTempProdukt()
		{
			var produkt = new BT_Produkt();
			BT_Elementarprodukt elem = null;
			// The main insured element's type follows the calculator: a BT_ZulagenRenteRechner
			// gets a BT_ZulagenRente, any other calculator gets a BT_Rente.
			if (BlLebenOF is BT_ZulagenRenteRechner)
				elem = new BT_ZulagenRente { IstHauptversicherung = true };
			else
				elem = new BT_Rente { IstHauptversicherung = true };
			produkt.Elementarprodukt.Add(elem);
			elem.Produktattribut.Add(0);
			elem.Produktattribut.Add((BT_ST_Produktattribut)47);
			// The insured person is linked to the current customer only through PartnerID.
			elem.VersichertePerson = new BT_VersichertePerson()
			{
				PartnerID = Kunde.PartnerID,
			};

			// Each stored preset is copied into the product only when it exists in the presets
			// list.
			var gesellschaftEfi = VoreinstellungenEfiListe.FirstOrDefault(x => x.Schluessel == "Gesellschaft");
			if (gesellschaftEfi != null)
			{
				BlLebenOF.setWertInVersicherungsschutzObj(gesellschaftEfi, produkt);
			}
			var portfolioartEfi = VoreinstellungenEfiListe.FirstOrDefault(x => x.Schluessel == "Portfolioart");
			if (portfolioartEfi != null)
			{
				BlLebenOF.setWertInUeberschussInvestObj(portfolioartEfi, produkt);
			}

			// A portfolio type equal to the profi depot key copies the depot choice. Any other
			// type copies the fund selection instead.
			if (portfolioartEfi.WertText() == BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel)
			{
				var profiDepotEfi = VoreinstellungenEfiListe.FirstOrDefault(x => x.Schluessel == "ProfiAuswahlDepots");
				if (profiDepotEfi != null)
				{
					BlLebenOF.setWertInUeberschussInvestObj(profiDepotEfi, produkt);
				}
			}
			else
			{
				var fondAuswahlEfi = VoreinstellungenEfiListe.FirstOrDefault(x => x.Schluessel == "FondsAnlageIn");
				if (fondAuswahlEfi != null)
				{
					BlLebenOF.setWertInUeberschussInvestObj(fondAuswahlEfi, produkt);
				}
			}
			return produkt;
		}

		private BT_Person ErstelleTempPerson()
		{
			var tempPerson = new BT_Person();
			// Reads the stored state preset by its key "Bundesland".
			string bundesland = GetWertVoreinstellung<string>("Bundesland");
			tempPerson.SetBundeslandWohnortArbeitsstaette(bundesland);
			return tempPerson;
		}

		private List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _pruefen)
		{
			var gruppen = new List<BT_ErfassungsfeldInfo>();
			var persoenlicheUeberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, null);
			gruppen.Add(persoenlicheUeberschrift);
			//Kunde
			BT_Person kunde = KundeAlsPerson;
			persoenlicheUeberschrift.Add(GetGruppeKunde(kunde));
			persoenlicheUeberschrift.Add(GetGruppeSteuerdaten(kunde));
			// Public-service and civil-servant groups are added independently, so a customer
			// matching both gets both groups.
			if (kunde.IstOeffentlicherDienst())
				persoenlicheUeberschrift.Add(BT_AngestellteOedOF.GetGruppeAngOeD(kunde, true));
			if (kunde.IstBeamter())
				persoenlicheUeberschrift.Add(BT_BeamtenEfis.GetGruppeBesoldung(kunde, _pruefen, false));
			// Married customers and registered partners both get the partner group; it is titled
			// accordingly.
			if (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft())
				persoenlicheUeberschrift.Add(GetGruppeEhegatte(kunde));
			// The children group appears only for a positive child count.
			if (AnzahlKinder > 0)
				persoenlicheUeberschrift.Add(GetGruppeKinder(kunde));
			// Debug buttons are added only when the calculator supplies them.
			var debugEfi = BlLebenOF.GetDebugButtonsFuerEinstellungenAngebotPlus();
			if (debugEfi != null)
				persoenlicheUeberschrift.Add(debugEfi);

			return gruppen;
		}

		private BT_ErfassungsfeldInfo GetGruppeKunde(BT_Person kunde)
		{
			var grpKunde = new BT_ErfassungsfeldInfo("GruppeKunde", "Kunde");

			// GeburtsdatumEFI
			var geburtsdatum = BT_BasisEfiFactory.GeburtsdatumEFI;
			var jetzt = DateTime.Now;
			// The earliest allowed birth date is today minus 61 years plus one day. A customer
			// whose 61st birthday is today is rejected, while one turning 61 tomorrow is accepted,
			// which keeps the entry age at 60 or below.
			geburtsdatum.Min = new DateTime(jetzt.Year, jetzt.Month, jetzt.Day).AddYears(-61).AddDays(1);
			geburtsdatum.MinFehlerText = "Das Eintrittsalter für den Rentenkompass darf höchstens 60 Jahre betragen.";
			geburtsdatum.AddTo(grpKunde, kunde, GetWertPerson, SetWertPerson, false);
			// BerufsstandEFI
			var berufsstand = BT_BasisEfiFactory.BerufsstandEFI;
			berufsstand.AuswahlListe = BT_BerufsstandInfo.ListeRentenkompassKunde();
			// Without the configured BrainForce XML file, civil servant is removed from the
			// choices and a warning is attached to the field.
			if (!File.Exists(BT_BeamtenFunktionen.BrainForceXmlPfadAusConfig))
			{
				berufsstand.AuswahlListe.RemoveAll(x => x.Schluessel == BT_BerufsstandInfo.Beamter.Schluessel);
				berufsstand.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance
					.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "BrainForce nicht gefunden. Berechnung von Beamten nicht möglich."));
			}
			// Employee is the default profession. Unlike the partner's field, this one is flagged
			// with UpdateNoetig.
			berufsstand.StandardWert = BT_BerufsstandInfo.Angestellter.Schluessel;
			berufsstand.UpdateNoetig = true;
			berufsstand.AddTo(grpKunde, kunde, GetWertPerson, SetWertPerson, false);
			// Familienstand
			var famInfo = BT_BasisOF.GetFamilienstandEfi(kunde);
			if (famInfo != null)
			{
				famInfo.AddTo(grpKunde, kunde, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj, false);
				// Family status conditions are registered on the customer group after the field is
				// added, keyed by the field's own key.
				BT_LebenOF.FuegeBedingungenFuerFamilienstandHinzu(grpKunde, famInfo.Schluessel, kunde);
			}
			//AnzahlKinder
			BT_LebenEfiFactory.AnzahlKinderEFI.AddTo(grpKunde, kunde, GetWertPerson, SetWertPerson, false);

			return grpKunde;
		}

		private BT_ErfassungsfeldInfo GetGruppeSteuerdaten(BT_Person _kunde)
		{
			var klasseIII = 12;
			var splittungsverfahren = 15;
			var grpSteuerdaten = new BT_ErfassungsfeldInfo("GruppeSteuerdaten", "Steuerdaten");

			// A null customer yields an empty tax group.
			if(_kunde is null)
				return grpSteuerdaten;

			// Gross income and salary count are asked for only when the customer is not a civil
			// servant.
			if(!_kunde.IstBeamter())
			{
				var oEinkommenBruttoJahr = new BT_ErfassungsfeldInfo<decimal?>("EinkommenBruttoJahr", "Jahresbrutto")
				{
					AnzeigeFormat = "#,##0"
				};
				oEinkommenBruttoJahr.AddTo(grpSteuerdaten, _kunde, GetWertSteuerdaten, SetWertSteuerdaten, false);

					// The salary count is required, defaults to klasseIII (12) and is bounded from
					// klasseIII to splittungsverfahren, so 12 to 15 salaries per year.
					var oAnzahlGehaelter = new BT_ErfassungsfeldInfo<decimal?>()
				{
					Schluessel = "AnzahlGehaelter",
					AnzeigeText = "Anzahl Gehälter",
					StandardWert = klasseIII,
					PflichtFeld = true,
					Min = klasseIII,
					Max = splittungsverfahren,
				};
				oAnzahlGehaelter.AddTo(grpSteuerdaten, _kunde, GetWertSteuerdaten, SetWertSteuerdaten, false);
			}

			var lstSteuerberechnung = new BT_ErfassungsfeldInfo<string>("Steuerberechnung", "Steuerberechnung")
			{
				AuswahlListe = BT_SteuerberechnungInfo.ListeKompass(_kunde),
				StandardWert = BT_SteuerberechnungInfo.GetStandardwertKompass(_kunde)
			};
			lstSteuerberechnung.AddTo(grpSteuerdaten, _kunde, GetWertSteuerdaten, SetWertSteuerdaten, false);

			//Bundesland
			BT_BasisOF.BundeslandEfiHinzufuegen(grpSteuerdaten, _kunde, VoreinstellungenEfiListe);

			// Pension-provision expenses for the customer are appended last.
			grpSteuerdaten.Add(BasisRechner.GetVorsorgeAufwendungen(_kunde));

			return grpSteuerdaten;
		}

		private BT_ErfassungsfeldInfo GetGruppeEhegatte(BT_Person kunde)
		{
			var grpPartner = new BT_ErfassungsfeldInfo("GruppeEhegatte", kunde.IstInEingetragenerLebenspartnerschaft() ? "Lebenspartner" : "Ehegatte");
			var pBedeutung = EhegatteBzwLebenspartner;
			// When no partner exists yet, the ref call may create one from PartnerListe before the
			// partner's fields bind to it.
			if (pBedeutung == null)
			{
				if (kunde.IstVerheiratet())
				{
					kunde.SetVerheiratet(ref pBedeutung, PartnerListe);
				}
				else if (kunde.IstInEingetragenerLebenspartnerschaft())
				{
					kunde.SetEingetrageneLebenspartnerschaft(ref pBedeutung, PartnerListe);
				}
			}
			var geburtsdatumPartnerEFI = BT_LebenEfiFactory.GeburtsdatumPartnerEFI;
			geburtsdatumPartnerEFI.AnzeigeText = "Geburtsdatum";
			geburtsdatumPartnerEFI.UpdateNoetig = false;
			geburtsdatumPartnerEFI.AddTo(grpPartner, pBedeutung, GetWertPerson, SetWertPerson, false);

			// Berufsstand
			var oBerufsstand = BT_BasisEfiFactory.BerufsstandEFI;
			// The partner uses its own profession list, also defaulting to employee.
			oBerufsstand.AuswahlListe = BT_BerufsstandInfo.ListeRentenkompassPartner();
			oBerufsstand.StandardWert = BT_BerufsstandInfo.Angestellter.Schluessel;
			oBerufsstand.AddTo(grpPartner, pBedeutung, GetWertPerson, SetWertPerson, false);
			// Brutto
			var lstEinkommenBruttoJahr = BT_LebenEfiFactory.EinkommenBruttoJahrEFI;
			lstEinkommenBruttoJahr.AddTo(grpPartner, pBedeutung, GetWertPerson, SetWertPerson, false);

			return grpPartner;
		}

		#endregion
	}
}
