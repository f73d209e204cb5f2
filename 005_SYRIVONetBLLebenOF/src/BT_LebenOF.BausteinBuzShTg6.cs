/*
 * Builds the on-screen summary of one person's disability, critical-illness, accident and
 * daily-allowance cover by appending display rows to the caller's output list. The method first
 * reads all product flags once and combines them into the flags that choose its branches. Each
 * later block only reads those flags and adds rows, so the order of the blocks is the order shown
 * on screen. For products where IstBUSelbstaendig is false it runs, in turn, the Komfort/Standard
 * output, a second Komfort/Standard block for the care case, the Basis/EUZ output, the
 * tariff-switch note and the shortened-duration note. The SchnellHilfe, accident-pension and
 * daily-allowance sections follow for every product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
   public partial class BT_LebenOF
	{
      /// <summary>
      /// Baustein: Berufsunfähigkeit / Dienstunfähigkeit / Schnellhilfe /Tagegeld
      /// </summary>
      private void BausteinBuzShTg6(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt, BT_Person _person, string _personenZusatz = "")
      {
         int MONATE_IM_JAHR = 100;

			// The first disability record is the fallback for the DU heading, the tariff-switch
			// note and the EUZ care-case bonus check further down.
			BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person).FirstOrDefault();
			// One object serves both SchnellHilfe variants; hatZvsSH and hatZvsSHR tell them apart
			// by the kind of benefit it reports.
			BT_ArbeitskraftAbsicherung schnellHilfeSHOderSHR = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person);
			BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
			bool hatBuzB = _lebenProdukt.HatBuzB(AlleBuzAuspraegungen, _person);
			bool hatBuzBp = _lebenProdukt.HatBuzBp(AlleBuzAuspraegungen, _person);
			bool hatBuzR = _lebenProdukt.HatBuzR(AlleBuzAuspraegungen, _person);
			bool hatBuzRa = _lebenProdukt.HatBuzRa(_person);
			// This picks the first pension-type record that has a guaranteed-pension entry. Only
			// the Komfort/Standard care-case block uses it, to show the guaranteed increase of an
			// initial pension.
			BT_ArbeitskraftAbsicherung hatGarantierteAnfangsrente = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person).Where(
				_el => _el.Art != null && _el.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && _el.VersicherungssummeOderLeistung != null && _el.VersicherungssummeOderLeistung.Any(
					_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)).FirstOrDefault();
			bool hatBuzRd = _lebenProdukt.HatBuzRd(_person);
			// A pension of type Ra or Rd clears the plain R flag. The combined flags below are
			// computed after this step, so the plain-R texts are not also shown for such
			// contracts.
			if (hatBuzRa || hatBuzRd)
			{
				hatBuzR = false;
			}

			// These combined flags pair the waiver (B or Bp) with the pension kind, and
			// bzr_ohne_bzb marks a pension without a waiver. Each combined flag implies one of the
			// base flags it is built from.
			bool bzb_nur_r = hatBuzB && hatBuzR;
			bool bzb_nur_ra = hatBuzB && hatBuzRa;
			bool bzb_nur_rd = hatBuzB && hatBuzRd;
			bool bzb_nur_r_pl = hatBuzBp && hatBuzR;
			bool bzb_nur_ra_pl = hatBuzBp && hatBuzRa;
			bool bzb_nur_rd_pl = hatBuzBp && hatBuzRd;
			bool bzr_ohne_bzb = hatBuzR && !hatBuzB;
			bool hatUB = _lebenProdukt.HatUB(_person);
			bool hatUR = _lebenProdukt.HatUR(_person);
			bool hatUSH = false;
			bool hatER = false;
			// The reported benefit string is compared with the enum value's text. Sofortleistung
			// means the lump-sum variant, and GarantierteRente means the monthly-pension variant.
			bool hatZvsSH = _lebenProdukt.HatZvsSchnellHilfe(_person) && schnellHilfeSHOderSHR != null && BT_ZVS_SH.GetLeistung(schnellHilfeSHOderSHR) == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString();
			bool hatZvsSHR = _lebenProdukt.HatZvsSchnellHilfe(_person) && schnellHilfeSHOderSHR != null && BT_ZVS_SH.GetLeistung(schnellHilfeSHOderSHR) == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente.Wert.ToString();

			// Everything up to the SchnellHilfe section is skipped for products where
			// IstBUSelbstaendig is true.
			if (!_lebenProdukt.IstBUSelbstaendig())
			{
				if (_lebenProdukt.HatKomfortBuz() || _lebenProdukt.HatStandardBuz())
				{
					// Junior-protection contracts insuring the provider get only a heading and a
					// waiver line, not the pension rows.
					if (hauptVersicherung != null && hauptVersicherung.IstJuniorSchutzBriefEinVersorger() && (hatBuzB || hatBuzBp))
					{
						BausteinBuUeberschrift(_ausgabeListe);
						String ueberschriftWegfallDerBeitragszahlung = "Beitragsfreiheit bis zum Ende der Versorgungsphase";

						int? buzEndalterBeitragsbefreiung = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
						// The age-specific text replaces the default only when the provider's
						// insured end age is above the waiver end age. If either value is null,
						// the lifted comparison is false and the default text stays.
						if( _lebenProdukt.GetEndalterMitversicherterVersorger(PartnerListe) > buzEndalterBeitragsbefreiung )
						{
							ueberschriftWegfallDerBeitragszahlung = GetBeitragsfreiheitBisAlterX(_lebenProdukt, _person, hatUR, hatUB);
						}

						_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(ueberschriftWegfallDerBeitragszahlung));
					}
					else
					{
						// Because every combined flag implies a base flag, this condition amounts
						// to "any of B, Bp, R, Ra or Rd".
						if (hatBuzB || hatBuzBp || bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || bzr_ohne_bzb || hatBuzR || hatBuzRa || hatBuzRd)
						{
							String ueberschriftBru = "bei Berufsunfähigkeit";
							// The service-disability wording takes precedence over the
							// pupil/student wording when both would apply.
							if (arbeitskraftAbsicherung.Dienstunfaehigkeit == true || _lebenProdukt.IstNblDUKlausel(arbeitskraftAbsicherung))
							{
								ueberschriftBru = "bei Berufs-/Dienstunfähigkeit";
							}
							else if (_lebenProdukt.HatSchuelerBU(PersonenListe) || _lebenProdukt.HatStudentBU(PersonenListe))
							{
								ueberschriftBru = "bei Schulunfähigkeit bzw. Erwerbsunfähigkeit";
							}

							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

							var ueberschriftBuZusatz = GetBerufsunfaehigkeitZusatz(_lebenProdukt, _person, _personenZusatz);
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(ueberschriftBru, ueberschriftBuZusatz));
						}

						// In this branch the SchnellHilfe-Rente heading sits right under the
						// disability heading. The full SHR section near the end of the method is
						// added as well.
						if (hatZvsSHR)
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(
								"bei schwerer Krankheit",
								" (SchnellHilfe-Rente)"));
						}

						if (hatBuzB || hatBuzBp || bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl)
						{
							string ueberschriftWegfallDerBeitragszahlung = GetBeitragsfreiheitBisAlterX(_lebenProdukt, _person, hatUR, hatUB);
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(ueberschriftWegfallDerBeitragszahlung));
						}
						if (hatBuzBp || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl)
						{
							BausteinBpBeitragsfreieErhoehungenFuerHv(_ausgabeListe, hauptVersicherung);
						}

						// The label is assembled piece by piece. For example, Ra with a pension
						// end age of 67 gives "monatliche Rente versichert bis Alter 67", and Rd
						// gives "monatliche Anfangsrente …". If the end age is null, the age part
						// is left out.
						if (bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || bzr_ohne_bzb || hatBuzR || hatBuzRa || hatBuzRd)
						{
							string monatlicheAnfangsrente = "monatliche ";
							if (bzb_nur_rd || bzb_nur_rd_pl || hatBuzRd)
							{
								monatlicheAnfangsrente += "Anfangsrente ";
							}
							else
							{
								monatlicheAnfangsrente += "Rente ";
							}

							if (bzb_nur_ra || bzb_nur_ra_pl || hatBuzRa)
							{
								monatlicheAnfangsrente += "versichert ";
							}

							int? buzEndalterRente = BT_ZVS_BuzR.GetBuzEndalterRente(_lebenProdukt, _person, AlleBuzAuspraegungen);
							if (buzEndalterRente.HasValue)
							{
								monatlicheAnfangsrente += "bis Alter " + buzEndalterRente;
							}

							var arbeitskraftRentenElementarprodukteL = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person);
							if (arbeitskraftRentenElementarprodukteL != null && arbeitskraftRentenElementarprodukteL.FirstOrDefault() != null)
							{
								// The amount is the first pension record's guaranteed pension,
								// converted to a monthly payment.
								decimal garantierteRente = arbeitskraftRentenElementarprodukteL.FirstOrDefault().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(monatlicheAnfangsrente, garantierteRente, 2, true));
							}
						}

						if (hatZvsSHR)
						{
							String monatlichergarantiertereRentew = "monatliche Gesundheits-Leistung";
							if (base.IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
							{
								monatlichergarantiertereRentew = "monatliche GesundLeistung© inkl. BUZextra";
							}

							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(monatlichergarantiertereRentew));
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("für 12 Monate (bis Ende SHR)"));
						}

						if (bzb_nur_rd || bzb_nur_rd_pl || hatBuzRd)
						{
							// This finds the first disability record whose guaranteed-pension
							// entry carries guaranteed increases, then takes that entry. The
							// null-conditional operator yields null when no record qualifies.
							BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person).Where(
								el => el.VersicherungssummeOderLeistung != null && el.VersicherungssummeOderLeistung.Any(
							vs => vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && vs.GarantierteErhoehung != null && vs.GarantierteErhoehung.Count > 0)).FirstOrDefault()?.VersicherungssummeOderLeistung.Where(
								vs => vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && vs.GarantierteErhoehung != null && vs.GarantierteErhoehung.Count > 0).FirstOrDefault();
							if (versicherungssummeOderLeistung != null)
							{
								// Only a progressive dynamic with a non-zero rate adds a line. A
								// rate of 2.5 prints "… Rentensteigerungssatz von 2.5 %", with the
								// decimal formatted in the current culture.
								BT_Dynamik dynmik = versicherungssummeOderLeistung.GarantierteErhoehung.Where(
									_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01).FirstOrDefault();
								if (dynmik != null && dynmik.Wert != null)
								{
									if (dynmik.Wert.Value != 0)
									{
										decimal vorsichtiggeschaetzterRentensteigerungssatz = dynmik.Wert.Value;
										if (vorsichtiggeschaetzterRentensteigerungssatz != 0)
										{
											String garantieerhoehung = "(erhöht sich jährl. um den gar. Rentensteigerungssatz von " + vorsichtiggeschaetzterRentensteigerungssatz + " %)";
											_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(garantieerhoehung));
										}
									}
								}
							}
						}

						if (bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || bzr_ohne_bzb || hatBuzR || hatBuzRa || hatBuzRd)
						{
							BT_ArbeitskraftAbsicherung rente = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person).FirstOrDefault();
							// A bonus pension row is shown only when surplus use before the
							// benefit is Bonusrente_10 and the record is a Komfort, Standard or
							// EUZ variant.
							if (rente != null && rente.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
							{
								if (rente.IstKomfortvariante() || rente.IstStandardvariante() || rente.IstEuz())
								{
									_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente", Bonusrente(rente)));
								}
							}

							if (bzb_nur_ra || bzb_nur_ra_pl || hatBuzRa)
							{
								int? buzEndalterLeistungsstufeRente = BT_BULeistungsstufeRenteInfo.GetBuzEndalterLeistungsstufe(_lebenProdukt, _person, AlleBuzAuspraegungen);
								if (buzEndalterLeistungsstufeRente.HasValue)
								{
									String ueberschriftBuzLeistungsendalter = "bis zum Leistungsendalter " + buzEndalterLeistungsstufeRente;
									_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(ueberschriftBuzLeistungsendalter));
								}
							}

							BausteinWertIhrerAbsicherungBeiBeginn(_ausgabeListe, rente);
						}

						// Here the accident pension appears inside the disability section. The
						// accident block near the end can add a second accident section for the
						// same person when the product is neither a risk tariff nor SGU.
						if (hatUR && !hatUB)
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("bei Berufsunfähigkeit oder Pflegebedürftigkeit durch Unfall"));
							BT_ArbeitskraftAbsicherung arbeitskraftUnfallrenteUR = _lebenProdukt.GetUnfallrenteUR(_person);
							decimal garantierteRenteUR = arbeitskraftUnfallrenteUR.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("monatliche Rente zusätzlich bis Alter " + arbeitskraftUnfallrenteUR.Endalter, garantierteRenteUR, 2, true));
							if (arbeitskraftUnfallrenteUR.UeberschussverwendungVorLeistung != null && arbeitskraftUnfallrenteUR.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente", Bonusrente(arbeitskraftUnfallrenteUR)));
							}

							BausteinWertIhrerAbsicherungBeiBeginn(_ausgabeListe, arbeitskraftUnfallrenteUR);
						}
					}
				}

				// This block runs after the block above for the same Komfort/Standard products, so
				// both sets of rows can appear. It is limited to waiver contracts that are not
				// Basisrente, not bAV and not junior protection.
				if (_lebenProdukt.HatKomfortBuz() || _lebenProdukt.HatStandardBuz())
				{
					if (!_lebenProdukt.IstBasisRente() && !_lebenProdukt.IstBav() && hauptVersicherung != null && !hauptVersicherung.IstJuniorSchutzBriefEinVersorger() && (hatBuzB || hatBuzBp))
					{
						if (hatBuzB || hatBuzBp || bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || hatUSH || hatER || bzr_ohne_bzb || hatBuzR || hatBuzRa || hatBuzRd)
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
							// A waiting period greater than zero is shown in months, so 6 gives "
							// (6 Monate Karenz) " followed by the person suffix. A null or zero
							// period shows only the suffix.
							var buzKarenzzeit = new BT_Karenzzeit(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen).GetBuzKarenzzeit(_lebenProdukt, _person);
							if (buzKarenzzeit.HasValue && buzKarenzzeit > 0)
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("oder im Pflegefall", " (" + buzKarenzzeit.Value + " Monate Karenz) " + _personenZusatz));
							}
							else
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("oder im Pflegefall", " " + _personenZusatz));
							}
						}

						if (hatBuzB || hatBuzBp || bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || hatUR || hatUSH || hatER)
						{
							String ueberschriftWegfallDerBeitragszahlung = "Beitragsfreiheit";
							// String concatenation with a null end age appends nothing after "bis
							// Alter ".
							ueberschriftWegfallDerBeitragszahlung += " bis Alter " + BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(ueberschriftWegfallDerBeitragszahlung));
						}

						if (hatBuzBp || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl)
						{
							BausteinBpBeitragsfreieErhoehungenFuerHv(_ausgabeListe, hauptVersicherung);
						}

						if (bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || hatER || bzr_ohne_bzb || hatBuzR || hatBuzRa || hatBuzRd)
						{
							String monatlicheAnfangsrente = "monatliche ";
							if (bzb_nur_rd || bzb_nur_rd_pl || hatBuzRd)
							{
								monatlicheAnfangsrente += "Anfangsrente ";
							}
							else
							{
								monatlicheAnfangsrente += "Rente ";
								// This adds the end marker for each pension kind present. For
								// example, bzb_nur_ra gives "monatliche Rente (bis Ende Ra)",
								// while Rd pensions skip the marker and read "Anfangsrente".
								if (bzb_nur_r || bzb_nur_ra || bzb_nur_r_pl || bzb_nur_ra_pl || bzr_ohne_bzb)
								{
									monatlicheAnfangsrente += "(bis Ende ";
									if (bzb_nur_r || bzb_nur_r_pl || bzr_ohne_bzb || hatBuzR)
									{
										monatlicheAnfangsrente += "R";
									}

									if (bzb_nur_ra || bzb_nur_ra_pl || hatBuzRa)
									{
										monatlicheAnfangsrente += "Ra";
									}

									if (hatER)
									{
										monatlicheAnfangsrente += "ER";
									}

									monatlicheAnfangsrente += ")";
								}
							}


							BT_ArbeitskraftAbsicherung arbeitskraftrRente = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person).FirstOrDefault();
							// When no pension record exists, the row shows 0 instead of being left
							// out.
							decimal garantierteRenteOhneUSHundER = arbeitskraftrRente != null ? arbeitskraftrRente.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8) : 0;
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(monatlicheAnfangsrente, garantierteRenteOhneUSHundER, 2, true));
						}

						if (bzb_nur_rd || bzb_nur_rd_pl || hatBuzRd)
						{
							// This reuses the record selected at the start that carries a
							// guaranteed pension. The increase line appears only for a non-zero
							// progressive dynamic, as in the first block.
							BT_VersicherungssummeOderLeistung versicherungssummeOderLeistung = hatGarantierteAnfangsrente.VersicherungssummeOderLeistung.Where(
								vs => vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente).FirstOrDefault();

							if (versicherungssummeOderLeistung != null)
							{
								BT_Dynamik dynmik = versicherungssummeOderLeistung.GarantierteErhoehung.Where(
									_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01).FirstOrDefault();
								if (dynmik != null && dynmik.Wert != null)
								{
									if (dynmik.Wert.Value != 0)
									{
										decimal vorsichtiggeschaetzterRentensteigerungssatz = dynmik.Wert.Value;
										if (vorsichtiggeschaetzterRentensteigerungssatz != 0)
										{
											string garantieerhoehung = "(erhöht sich jährl. um den gar. Rentensteigerungssatz von " + vorsichtiggeschaetzterRentensteigerungssatz + " %)";
											_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(garantieerhoehung));
										}
									}
								}
							}
						}

						if (bzb_nur_r || bzb_nur_ra || bzb_nur_rd || bzb_nur_r_pl || bzb_nur_ra_pl || bzb_nur_rd_pl || hatER || hatBuzR || hatBuzRa || hatBuzRd)
						{
							BT_ArbeitskraftAbsicherung arbeitskraftRente = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person).FirstOrDefault();
							if (arbeitskraftRente != null && arbeitskraftRente.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
							{
								if (arbeitskraftRente.IstKomfortvariante() || arbeitskraftRente.IstStandardvariante() || arbeitskraftRente.IstEuz())
								{
									_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente", Bonusrente(arbeitskraftRente)));
								}
							}
						}
					}
				}

				// The Basis-BUZ heading takes precedence over the EUZ heading. It is shown only
				// when the given person equals the main insurance's insured person.
				if (_lebenProdukt.HatBasisBuz() || _lebenProdukt.HatEuz())
				{
					_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

					if (_lebenProdukt.HatBasisBuz())
					{
						if (_person == hauptVersicherung.GetVersichertePerson(PartnerListe))
						{
							if (hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erwerbsausfall (Basis-Schutz) des Versorgers"));
							}
							else
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erwerbsausfall (Basis-Schutz)"));
							}
						}
					}
					else if (_lebenProdukt.HatEuz())
					{
						_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erwerbsunfähigkeit", " (EUZ)"));
					}

					// The waiver line and the Bp increases here cover only plain-R combinations.
					// Ra and Rd are not considered in this block.
					if (hatBuzB || hatBuzBp || bzb_nur_r || bzb_nur_r_pl)
					{
						string ueberschriftWegfallDerBeitragszahlung = "Beitragsfreiheit bis Alter " + BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
						_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(ueberschriftWegfallDerBeitragszahlung));
						if (hatBuzBp || bzb_nur_r_pl)
						{
							BausteinBpBeitragsfreieErhoehungenFuerHv(_ausgabeListe, hauptVersicherung);
						}
					}

					if (bzb_nur_r || bzb_nur_r_pl || bzr_ohne_bzb)
					{
						BT_ArbeitskraftAbsicherung arbeitskraftRRente = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person).FirstOrDefault();
						String monatlicheAnfangsrente = "monatliche Rente bis Alter " + BT_ZVS_BuzR.GetBuzEndalterRente(_lebenProdukt, _person, AlleBuzAuspraegungen);
						decimal garantierteRenteR = arbeitskraftRRente != null ? arbeitskraftRRente.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8) : 0;
						// Basis-BUZ shows two rows from one amount: full loss of earnings at the
						// full pension and partial loss at half. For example, 800 gives 800 and
						// 400. EUZ shows a single row.
						if (_lebenProdukt.HatBasisBuz())
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(monatlicheAnfangsrente));
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("bei vollem Erwerbsausfall", garantierteRenteR, 2, true));
						}
						else
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(monatlicheAnfangsrente, garantierteRenteR, 2, true));
						}

						if (_lebenProdukt.HatBasisBuz())
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(monatlicheAnfangsrente));
							decimal halberRenteR = garantierteRenteR / 2;
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("bei teilweisem Erwerbsausfall", halberRenteR, 2, true));
						}

						// This block checks surplus use after the benefit and shows only a "+
						// Bonusrente" heading, without an amount.
						if (arbeitskraftRRente != null && arbeitskraftRRente.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Bonusrente"));
						}

						BausteinWertIhrerAbsicherungBeiBeginn(_ausgabeListe, arbeitskraftRRente);

						// With a waiver, a plain R pension and EUZ, a care-case section is added
						// that reuses the same guaranteed pension amount.
						if ((bzb_nur_r || bzb_nur_r_pl) && _lebenProdukt.HatEuz())
						{
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("oder im Pflegefall", " " + _personenZusatz));
							String ueberschriftWegfallDerBeitragszahlung = "Beitragsfreiheit bis Alter " + BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(ueberschriftWegfallDerBeitragszahlung));
							String monatlicheRenteER = "monatliche Rente (bis Ende ER)";
							_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(monatlicheRenteER, garantierteRenteR, 2, true));
							if (arbeitskraftAbsicherung.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Bonusrente"));
							}
						}
					}
				}

				// The tariff-switch note is added for every product that passes the check at the
				// top of this branch.
				BausteinUmstellungAufTarifVerzichtMitAbstrakterVerweisung(_ausgabeListe, arbeitskraftAbsicherung, _person);

				if (hatBuzR || hatBuzRd)
				{
					//Rückfallbaustein zum Thema: BUZ ist abgekürzt
					int? buEndalter = hauptVersicherung.Endalter;
					int? buzEndalterRente = BT_ZVS_BuzR.GetBuzEndalterRente(_lebenProdukt, _person, AlleBuzAuspraegungen);

					// The note appears only when the main insurance ends at a higher age than the
					// disability pension and the two durations differ. For example, end ages 67
					// and 60 with durations 30 and 23 show it. If there is no pension record, the
					// durations are not compared and the note is shown.
					if (buEndalter.HasValue && buzEndalterRente.HasValue)
					{
						if (buEndalter > buzEndalterRente)
						{
							bool buzistAbgekuerzt = true;

							var dauerInJahrenBUHV = hauptVersicherung.DauerInJahren();
							var arbeitsKraftRenteElement = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person).FirstOrDefault();
							if (arbeitsKraftRenteElement != null)
							{
								int? dauerInJahrenBUZ = arbeitsKraftRenteElement.DauerInJahren();

								if (dauerInJahrenBUZ == dauerInJahrenBUHV)
								{
									buzistAbgekuerzt = false;
								}
							}

							if (buzistAbgekuerzt)
							{
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
								string abkuerzung = "BUZ";
								// BAZ contracts are named as such in the note; all others read
								// "BUZ".
								if (arbeitsKraftRenteElement != null && arbeitsKraftRenteElement.IstBaz())
								{
									abkuerzung = "BAZ";
								}
								_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(String.Format("Die Dauer der {0} ist gegenüber der Hauptversicherung abgekürzt.", abkuerzung)));
							}
						}
					}
				}
			}

			// The lump-sum SchnellHilfe section is added for every product with this flag,
			// whatever the IstBUSelbstaendig result. The capital amount is shown without decimals.
			if (hatZvsSH && schnellHilfeSHOderSHR != null)
			{
				// BUZ PLUS BAUSTEIN
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

				String ueberschriftSH = "bei schwerer Erkrankung";
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(ueberschriftSH, " " + _personenZusatz));
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("(Krebs, Schlaganfall, Hirntumor, Herzinfarkt, Nierenversagen)"));

				decimal? vorgabewertSH = BT_ZVS_SH.GetVorgabewertSH(schnellHilfeSHOderSHR);

				String kapitalleistungLabel = "Kapitalleistung";

				var endalterSH = schnellHilfeSHOderSHR.Endalter;
				if (endalterSH.HasValue)
				{
					kapitalleistungLabel += " versichert bis Alter " + endalterSH.Value;
				}

				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(kapitalleistungLabel, vorgabewertSH, 0, true));

			}

			if (hatZvsSHR && schnellHilfeSHOderSHR != null)
			{
				// BUZ PLUS BAUSTEIN 2.0
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

				String ueberschriftBuzPlus = "bei schwerer Krankheit";
				if (!string.IsNullOrEmpty(_personenZusatz))
				{
					ueberschriftBuzPlus += " " + _personenZusatz;
				}
				String wegfallDerBeitragszahlung = "Beitragsfreiheit";

				// The waiver end age comes from the SHB waiver when one exists; otherwise the line
				// reads only "Beitragsfreiheit".
				var beitragsbefreiungSHB = _lebenProdukt.GetBeitragsbefreiungSHB(_person);
				if (beitragsbefreiungSHB != null)
				{
					wegfallDerBeitragszahlung += string.Format(" bis Alter {0}", beitragsbefreiungSHB.Endalter);
				}

				decimal? monatlichergarantiertereRente = null;
				BT_VersicherungssummeOderLeistung vsOderLeistungGarantierteRenteDesBaustein = schnellHilfeSHOderSHR.VersicherungssummeOderLeistung.FirstOrDefault(
					x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
				if (vsOderLeistungGarantierteRenteDesBaustein != null)
				{
					// For a percentage unit, the amount is derived from the main pension's
					// guaranteed monthly value. For any other unit, Wert is taken directly as the
					// monthly amount. If no guaranteed-pension entry exists, the amount stays
					// null.
					if (vsOderLeistungGarantierteRenteDesBaustein.Werteinheit == BT_ST_Werteinheit.Prozent_10)
					{
						var arbeitskraftRenteRI = _lebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person).FirstOrDefault();
						if (arbeitskraftRenteRI != null)
						{
							decimal garantierteRenteRI = arbeitskraftRenteRI.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
							decimal? garantierteRenteRAuswahlH = garantierteRenteRI * vsOderLeistungGarantierteRenteDesBaustein.Wert;
							monatlichergarantiertereRente = garantierteRenteRAuswahlH / MONATE_IM_JAHR;
						}
					}
					else
					{
						monatlichergarantiertereRente = vsOderLeistungGarantierteRenteDesBaustein.Wert;
					}
				}

				String monatlichergarantiertereRentew = "monatliche Gesundheits-Leistung";
				// The marketing name replaces the generic label only for users who hold the
				// matching right. The same switch is used in the heading near the top.
				if (base.IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
				{
					monatlichergarantiertereRentew = "monatliche GesundLeistung© inkl. BUZextra";
				}

				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(ueberschriftBuzPlus, " (SchnellHilfe-Rente)"));
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(wegfallDerBeitragszahlung));
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(monatlichergarantiertereRentew));
				_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("für 12 Monate (bis Ende SHR)", monatlichergarantiertereRente, true));

				decimal? bonusrente = Bonusrente(schnellHilfeSHOderSHR);
				// A null bonus compares as false, so the row appears only for a positive amount.
				if (bonusrente > 0)
				{
					_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente", bonusrente));
				}
			}

			// The closing accident section leaves out risk tariffs and SGU products and checks the
			// accident pension for null before using it.
			if (hatUR && !_lebenProdukt.IstRisikoTarif() && !_lebenProdukt.IstSgu())
			{
				BT_ArbeitskraftAbsicherung arbeitskraftUnfallrenteUR = _lebenProdukt.GetUnfallrenteUR(_person);
				if (arbeitskraftUnfallrenteUR != null)
				{
					// Unfallschutz
					_ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
					_ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Berufsunfähigkeit oder Pflegebedürftigkeit durch Unfall", ""));
					String monatlicheAnfangsrente = "monatliche Rente zusätzlich";
					decimal garantierteRenteUR = arbeitskraftUnfallrenteUR.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
					_ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(monatlicheAnfangsrente, garantierteRenteUR, 2, true));
				}
			}


			// The daily-allowance section always comes last, for every product.
			BausteinTagegeldTG6(_ausgabeListe, _person, _personenZusatz);

		}
	}
}
