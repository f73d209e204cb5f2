/*
 * Builds the partner's group of input fields for the insurance entry form and adjusts the
 * partner's stored data along the way. GetGruppePartner takes the group template from
 * BT_KrankenEfiFactory and reads the partner and customer through getPartner and getKunde. Each
 * field is attached with AddTo, bound to GetWertPersonObj and SetWertPersonObj. The three flags
 * decide which fields are built, and some branches attach an error or info message and return
 * early. Outside the Kranken module the method also writes to the partner: it sets the Bundesland
 * and copies ErgaenzungWahlleistungen from the customer, or clears the state and children values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenOF.Rechner.Auslandsreise;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.BasisOF;
namespace SYRIVO.Net.BL.KrankenOF
{
	public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		/// _istPflege drops the Geschlecht field, the state extras and the AngabenEinkommen field,
		/// while _istBeihilfe relabels the group and adds the birth-date limit, Beihilfe income,
		/// state and children fields; the returned group's KindInfos hold the fields in the order
		/// they were added.
		/// </summary>
		protected BT_ErfassungsfeldInfo GetGruppePartner(bool _mitEinkommensdaten = true, BT_PflegerechnerDaten _pflegeDaten = null, bool _mitKV = false, bool _istBeihilfe = false, bool _istPflege = false)
		{
			BT_ErfassungsfeldInfo gruppePartnerEfi = BT_KrankenEfiFactory.GruppePartnerEfi;
			if (_istBeihilfe)
			{
				gruppePartnerEfi.AnzeigeText = "Ehegatte";
			}
			BT_Person partner = getPartner();
			BT_Person kunde = getKunde();
			if (!_istPflege)
			{
				BT_ErfassungsfeldInfo<string> geschlechtEfi = BT_KrankenEfiFactory.GeschlechtEfi;
				// The error is raised only if the customer is married and lives in BerlinOst_BLO,
				// BerlinWest_BLW or Hessen_HES, and at least one partner value is missing: sex,
				// birth date, Berufstaetigkeit, KVBeruf or StellungImBeruf. The message goes on
				// the sex field, which is still added.
				if (kunde.IstVerheiratet() && (kunde.GetBundesland() == BT_ST_Bundesland.BerlinOst_BLO || kunde.GetBundesland() == BT_ST_Bundesland.BerlinWest_BLW || kunde.GetBundesland() == BT_ST_Bundesland.Hessen_HES) && (!partner.Geschlecht.HasValue || partner.Geburtsdatum == null || partner.Berufstaetigkeit == null || partner.Berufstaetigkeit.KVBeruf == null || string.IsNullOrEmpty(partner.Berufstaetigkeit.KVBeruf) || partner.Berufstaetigkeit.StellungImBeruf == null || string.IsNullOrEmpty(Convert.ToString(partner.Berufstaetigkeit.StellungImBeruf.Wert))))
				{
					BT_DMSchnittstelleErweiterungen.AddMeldung(geschlechtEfi, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, new BT_ST_Meldung?(BT_ST_Meldung.c_EingabeSinnvoll), "Die Daten für den Ehegatten sind erforderlich, um den richtigen Beihilfesatz bzw. die richtigen Beihilfetarife zu ermitteln."));
				}
				geschlechtEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, SetWertPersonObj);
			}
			BT_ErfassungsfeldInfo<DateTime?> geburtsdatumEfi = BT_KrankenEfiFactory.GeburtsdatumEfi(partner, base.AktuellerBenutzer);
			if (_istBeihilfe)
			{
				// The maximum entry age for c_Beihilfetarif sets the earliest allowed birth date:
				// with an age of 40, Min is MonatsErster() moved back 40 years, and MinFehlerText
				// shows that age.
				int maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(base.AktuellerBenutzer, BT_Tarif.KV_TARIFE.c_Beihilfetarif, null, null, null);
				geburtsdatumEfi.UpdateNoetig = true;
				geburtsdatumEfi.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-maxEintrittsalter);
				geburtsdatumEfi.MinFehlerText = string.Format(global::SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerNichtUeberCalneDexRechenbar, maxEintrittsalter);
			}
			geburtsdatumEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, SetWertPersonObj);
			// Auslandsreise forms stop here, so they carry at most the sex and birth-date fields.
			if (this is BT_AuslandsreiseOF)
			{
				return gruppePartnerEfi;
			}
			if (base.TAA.IstAngebotPlus())
			{
				// Occupation fields appear only for Angebot Plus; the fourth argument is true for
				// both Pflege and Beihilfe.
				AddBerufEfis(gruppePartnerEfi, partner, _mitKV, _istPflege || _istBeihilfe, _istPflege);
			}
			if (_istBeihilfe)
			{
				if (partner.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString() || partner.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() || partner.GetBerufsstand() == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())
				{
					BT_ST_Bundesland? bundesland = kunde.GetBundesland();
					BT_ErfassungsfeldInfo<string> einkommenBeihilfeEfi = BT_KrankenEfiFactory.EinkommenBeihilfeEfi;
					einkommenBeihilfeEfi.UpdateNoetig = true;
					einkommenBeihilfeEfi.AuswahlListe = BT_EinkommenInfo.Liste(bundesland, GetVerbeamtungVorStichtagFuerBeihilfe(partner)).ToList();
					if (partner.IstAnwaerter() || (partner.IstPolizist() && partner.IstAzubi() && partner.Geburtsdatum_DateTime.HasValue))
					{
						// Age is taken at the product's Beginn_DateTime, or at the next month's
						// first day if that is unset. If lebensalter is null, the comparison below
						// is false and no message is raised.
						int? lebensalter = partner.Lebensalter(KrankenProdukt(partner).Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster());
						int maxEintrittsalterAnwaerter = KrankenEintrittsalter.GetMaxEintrittsalter(base.AktuellerBenutzer, BT_Tarif.KV_TARIFE.c_Anwaertertarif, false, false, false);
						if (lebensalter > maxEintrittsalterAnwaerter)
						{
							BT_DMSchnittstelleErweiterungen.AddMeldung(einkommenBeihilfeEfi, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, new BT_ST_Meldung?(BT_ST_Meldung.c_EingabeSinnvoll), "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
							// Over the Anwärter entry age, the field is added with its
							// StandardWert and the method returns at once, skipping the state,
							// children and income-data sections.
							einkommenBeihilfeEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, einkommenBeihilfeEfi.StandardWert, SetWertPersonObj);
							return gruppePartnerEfi;
						}
					}
					einkommenBeihilfeEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, SetWertPersonObj);
				}
			}
			if (base.Daten.Modulname != Modul.c_Kranken.ToString())
			{
				// In Beihilfe the state field requires a known Berufsstand outside the three
				// income cases, so a null Berufsstand shows neither field.
				if (!_istBeihilfe || (partner.GetBerufsstand() != null && partner.GetBerufsstand() != BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString() && partner.GetBerufsstand() != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() && partner.GetBerufsstand() != BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString()))
				{
					// Voreinstellungen are passed to the factory only when IstVoreinstellungBl is
					// false.
					BT_ErfassungsfeldInfo<string> bundeslandEfi = BT_KrankenEfiFactory.BundeslandPflegeEfi(IstVoreinstellungBl ? null : VoreinstellungenEfiListe);
					if (!_istBeihilfe)
					{
						bundeslandEfi.UpdateNoetig = false;
					}
					if (bundeslandEfi.StandardWert == null)
					{
						BT_ST_Bundesland? bundeslandKunde = kunde.Berufstaetigkeit == null ? null : kunde.Berufstaetigkeit.Bundesland;
						bundeslandEfi.StandardWert = bundeslandKunde.ToString();
						// TagessaetzeFestJN is compared with != false, so both true and null make
						// the field optional.
						if (_pflegeDaten != null && _pflegeDaten.TagessaetzeFestJN != false)
						{
							bundeslandEfi.PflichtFeld = false;
						}
					}
					if (_istBeihilfe)
					{
						if (partner.GetBerufsstand() == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())
						{
							// Soldiers and Bundespolizei get Bund as their only choice, while
							// police officers lose Bund from the list.
							bundeslandEfi.AuswahlListe.Clear();
							bundeslandEfi.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bund_BUN.ToString(), "Bund"));
						}
						else if (partner.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())
						{
							bundeslandEfi.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_ST_Bundesland.Bund_BUN.ToString());
							if (partner.IstAzubi() && partner.Geburtsdatum_DateTime.HasValue)
							{
								int? lebensalterPolizist = partner.Lebensalter(KrankenProdukt(partner).Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster());
								int maxEintrittsalterPolizist = KrankenEintrittsalter.GetMaxEintrittsalter(base.AktuellerBenutzer, BT_Tarif.KV_TARIFE.c_Anwaertertarif, false, false, false);
								if (lebensalterPolizist > maxEintrittsalterPolizist)
								{
									switch (partner.GetBundesland())
									{
										case BT_ST_Bundesland.Brandenburg_BB:
										case BT_ST_Bundesland.Niedersachsen_NDS:
										case BT_ST_Bundesland.NordrheinWestfalen_NW:
										case BT_ST_Bundesland.RheinlandPfalz_RP:
										case BT_ST_Bundesland.Sachsen_SC:
										case BT_ST_Bundesland.SchleswigHolstein_SH:
											BT_DMSchnittstelleErweiterungen.AddMeldung(bundeslandEfi, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.c_Info, new BT_ST_Meldung?(BT_ST_Meldung.c_EingabeSinnvoll), "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
											bundeslandEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, bundeslandEfi.StandardWert, SetWertPersonObj);
											return gruppePartnerEfi;
									}
								}
							}
						}
						bundeslandEfi.AnzeigeText = "Bundesland";
					}
					// The field is always added with its StandardWert, which may have been filled
					// from the customer's state above.
					bundeslandEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, bundeslandEfi.StandardWert, SetWertPersonObj);
					if (!_istPflege)
					{
						AddBundeslandBesonderheiten(gruppePartnerEfi, partner, _istBeihilfe);
					}
				}
				if (_istBeihilfe)
				{
					if (partner.IstBeamter())
					{
						BT_ErfassungsfeldInfo<int?> beruecksichtigungsfaehigeKinderEfi = BT_KrankenEfiFactory.BeruecksichtigungsfaehigeKinderEfi;
						// If no children are entered but the partner's first BT_Partnerdaten
						// counts eligible children above zero, the user is told to add them on the
						// customer.
						if (AnzahlKinder == 0 && partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
						{
							int? anzahlBeruecksichtigungsfaehigerKinder = partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().AnzahlBeruecksichtigungsfaehigerKinder;
							if (anzahlBeruecksichtigungsfaehigerKinder > 0)
							{
								BT_DMSchnittstelleErweiterungen.AddMeldung(beruecksichtigungsfaehigeKinderEfi, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, new BT_ST_Meldung?(BT_ST_Meldung.c_feldAUB), "Um das Kind auch zu versichern bitte das Feld \"zu versichernde Kinder\" beim Kunden ergänzen!"));
							}
						}
						beruecksichtigungsfaehigeKinderEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, SetWertPersonObj);
					}
					else if (kunde.Berufstaetigkeit != null && kunde.Berufstaetigkeit.Bundesland.HasValue)
					{
						partner.SetBundesland(kunde.Berufstaetigkeit.Bundesland.Value.ToString());
						if (kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
						{
							if (!partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
							{
								partner.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten
								{
									ErgaenzungWahlleistungen = kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().ErgaenzungWahlleistungen
								});
							}
							else
							{
								partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().ErgaenzungWahlleistungen = kunde.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().ErgaenzungWahlleistungen;
							}
						}
					}
				}
				else if (!_istPflege)
				{
					// Outside Beihilfe and Pflege, the partner's state, Bedarf state and eligible
					// children are reset to null every time the group is built in a non-Kranken
					// module.
					partner.SetBundesland(null);
					SetWertBedarfBundesland(partner, null);
					SetBeruecksichtigungsfaehigeKinder(partner, null);
				}
			}
			if (!_istBeihilfe && !_istPflege)
			{
				BT_ErfassungsfeldInfo<bool?> angabenEinkommenEfi = BT_KrankenEfiFactory.AngabenEinkommenEfi(partner);
				if (base.Daten.Modulname == Modul.c_Kranken.ToString() && !base.TAA.IstAngebotPlus())
				{
					// In the Kranken module without Angebot Plus, the AngabenEinkommen field is
					// shown read-only.
					angabenEinkommenEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
				}
				angabenEinkommenEfi.AddTo(gruppePartnerEfi, partner, GetWertPersonObj, SetWertPersonObj);
			}
			// Income-data fields are appended only when requested, when BedarfsgerechteAngaben
			// holds for the partner and when the Berufsstand is Angestellter_01,
			// Selbststaendiger_04 or Freiberufler_05.
			if (_mitEinkommensdaten && BedarfsgerechteAngaben(partner.PartnerID) && (partner.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString() || partner.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() || partner.GetBerufsstand() == BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString()))
			{
				gruppePartnerEfi.KindInfos.AddRange(GruppeEinkommensdaten(partner));
			}
			return gruppePartnerEfi;
		}
	}
}
