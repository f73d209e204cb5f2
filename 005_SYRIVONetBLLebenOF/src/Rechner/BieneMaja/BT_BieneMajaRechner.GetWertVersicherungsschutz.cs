/*
 * Builds the entry-field trees for the BieneMaja calculator and maps field keys to display values
 * read from the BiPRO product data. The preset groups for the Vermögensaufbau and reine
 * Schulunfähigkeit concepts, and for the sales concepts, are built from a separate preset
 * calculator. Its product is passed by ref into each field's AddToMitRefLebenProdukt together with
 * a getter/setter pair, so a field may replace the product that later fields read.
 * GetTabErfassungsfeld picks a tab by key and wraps every failure in a BT_Exception.
 * GetAngebotPlusErfassungsfelder builds the main AngebotPlus group in a fixed order and strips
 * supplementary insurances from the product when their groups come back empty.
 * GetWertVersicherungsschutz answers the keys it knows from the main insurance, supplementary
 * insurances and preset data, and passes all other keys to the base class.
 */
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using System.IO;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Antrag;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
	public partial class BT_BieneMajaRechner : BT_LebenOF
	{
		/// <summary>
		/// generiert das Erfassungsfeld "Voreinstellungen" für das Konzept "Vermögensaufbau".
		/// </summary>
		/// <param name="_pruefen">Das Erfassungsfeld mit Prüfinformation versehen (Pflichtfeld)?</param>
		/// <returns>das generierte Erfassungsfeld "Voreinstellungen" für Vermögensaufbau</returns>
		/// <remarks>
		/// Bitte die Reihenfolge der Komponenten im Vorsorgeerfassungsfeld berücksichtigen. eFin XML referenziert auf die sich
		/// aus der Reihenfolge ergebenden Positionsnummern der Vorsorge-Komponenten.
		/// </remarks>
		private BT_ErfassungsfeldInfo GetGruppeVoreinstellungenVermoegensaufbau(bool _pruefen)
		{
			// Fields are built against the preset calculator's own product and main insurance, not
			// against this calculator's LebenProdukt.
			BT_BieneMajaRechner rechnerVermoegensaufbau = RechnerFuerVoreinstellungenVermoegensaufbau;
			BT_Produkt lebenProdukt = rechnerVermoegensaufbau.LebenProdukt;
			// The main insurance is only used when it is a BT_Rente; for any other type the begin
			// date is left untouched.
			BT_Rente rente = rechnerVermoegensaufbau.LebenElementarProduktHV as BT_Rente;
			// No summary list is passed for this concept, so each Efi getter below receives null.
			List<BT_ErfassungsfeldInfo> listeZusammenfassung = null;
			if (rente != null)
			{
				rente.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(rente);
			}

			// Fields land in this group in call order, and the nested Überschuss fields are
			// appended last.
			var gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeVermoegensaufbau;

			BT_ErfassungsfeldInfo<bool?> versorgerMitversichern = rechnerVermoegensaufbau.GetVersorgerMitversichernEfi(ref lebenProdukt, listeZusammenfassung);
			if (versorgerMitversichern != null)
			{
				// Passing lebenProdukt by ref lets the field swap the product instance that every
				// later getter in this method reads.
				versorgerMitversichern.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, rechnerVermoegensaufbau.getWertVersicherungsschutzObj, rechnerVermoegensaufbau.setWertInVersicherungsschutz);
			}
			rechnerVermoegensaufbau.GesellschaftEfiHinzufuegen(gruppeVoreinstellungen, lebenProdukt, listeZusammenfassung);
			BT_ErfassungsfeldInfo produktlinie = rechnerVermoegensaufbau.GetProduktlinieEfi(lebenProdukt, listeZusammenfassung, this.Voreinstellungsdaten);
			if (produktlinie != null)
			{
				produktlinie.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, rechnerVermoegensaufbau.getWertVersicherungsschutzObj, rechnerVermoegensaufbau.setWertInVersicherungsschutz);
			}

			rechnerVermoegensaufbau.VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(gruppeVoreinstellungen, lebenProdukt, listeZusammenfassung);
			rechnerVermoegensaufbau.BeitragsgarantieStufeEfiHinzufuegen(gruppeVoreinstellungen, lebenProdukt, listeZusammenfassung);

			var todesfallSchutz = rechnerVermoegensaufbau.GetTodesfallschutzEfi(lebenProdukt, listeZusammenfassung);
			if (todesfallSchutz != null)
			{
				// Unlike most fields here, the death-cover fields bind to this calculator's getter
				// and setter rather than to the preset calculator's.
				todesfallSchutz.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}

			var hauptVersicherung = lebenProdukt.GetHauptVersicherung();
			// The death benefit is only shown when a tariff level is set and positive: Tarifstufe
			// 2 adds it, while Tarifstufe 0 or null leaves it out.
			if (hauptVersicherung.Tarifstufe.HasValue)
			{
				if (hauptVersicherung.Tarifstufe.Value > 0)
				{
					var todesfallLeitung = rechnerVermoegensaufbau.GetTodesfallleistungEfi(lebenProdukt);
					if (todesfallLeitung != null)
					{
						// The field is display-only, so its mandatory flag, its bounds and their
						// error texts are cleared so that validation does not reject the shown
						// value.
						todesfallLeitung.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
						todesfallLeitung.PflichtFeld = false;
						todesfallLeitung.Min = null;
						todesfallLeitung.Max = null;
						todesfallLeitung.MinFehlerText = null;
						todesfallLeitung.MaxFehlerText = null;
						todesfallLeitung.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
					}
				}
			}

			// The death benefit amount and the Versorgungsphase age come from this calculator's
			// getters; the current user is passed in for the amount.
			var hoeheTodesfallLeistung = GetHoeheTodesfallLeistungEfi(lebenProdukt, AktuellerBenutzer, listeZusammenfassung);
			if (hoeheTodesfallLeistung != null)
			{
				hoeheTodesfallLeistung.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}

			var versichertBisAlter = rechnerVermoegensaufbau.GetVersichertBisAlterEfi(lebenProdukt, listeZusammenfassung);
			if (versichertBisAlter != null)
			{
				versichertBisAlter.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, rechnerVermoegensaufbau.getWertVersicherungsschutzObj, rechnerVermoegensaufbau.setWertInVersicherungsschutz);
			}

			var versorgungsphaseBisAlter = GetVersorgungsphaseBisAlterEfi(lebenProdukt, listeZusammenfassung);
			if (versorgungsphaseBisAlter != null)
			{
				versorgungsphaseBisAlter.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, rechnerVermoegensaufbau.getWertVersicherungsschutzObj, rechnerVermoegensaufbau.setWertInVersicherungsschutz);
			}

			rechnerVermoegensaufbau.RentengarantiezeitEfiHinzufuegen(gruppeVoreinstellungen, ref lebenProdukt, listeZusammenfassung);
			rechnerVermoegensaufbau.DynamikEfisHinzufuegen(gruppeVoreinstellungen, ref lebenProdukt, listeZusammenfassung, false);

			// _pruefen only reaches the Überschuss/Investment subgroup. Its children are copied
			// flat into the preset group, and the subgroup node itself is dropped.
			var gruppeSichtUeberschussinvestmentAnlage = rechnerVermoegensaufbau.GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, listeZusammenfassung, _pruefen);
			if (gruppeSichtUeberschussinvestmentAnlage != null)
			{
				foreach (var efi in gruppeSichtUeberschussinvestmentAnlage.KindInfos)
				{
					gruppeVoreinstellungen.Add(efi);
				}
			}
			return gruppeVoreinstellungen;
		}

		/// <summary>
		/// generiert das Erfassungsfeld "Voreinstellungen" für das Konzept "Schulunfähigkeit".
		/// </summary>
		/// <param name="_pruefen">Das Erfassungsfeld mit Prüfinformation versehen (Pflichtfeld)?</param>
		/// <returns>das generierte Erfassungsfeld "Voreinstellungen" für Schulunfähigkeit</returns>
		/// <remarks>
		/// Bitte die Reihenfolge der Komponenten im Vorsorgeerfassungsfeld berücksichtigen. eFin XML referenziert auf die sich
		/// aus der Reihenfolge ergebenden Positionsnummern der Vorsorge-Komponenten.
		/// </remarks>
		private BT_ErfassungsfeldInfo GetGruppeVoreinstellungenReineSchulunfaehigkeit(bool _pruefen)
		{
			// Fields are built against the Schulunfähigkeit preset calculator. Unlike the
			// Vermögensaufbau variant, its preset summary list is passed to every getter.
			BT_BieneMajaRechner rechnerReineSchulunfaehigkeit = RechnerFuerVoreinstellungenSchulunfaehigkeit;
			BT_Elementarprodukt schulunfaehigkeit = rechnerReineSchulunfaehigkeit.LebenElementarProduktHV;
			BT_Produkt lebenProdukt = rechnerReineSchulunfaehigkeit.LebenProdukt;
			List<BT_ErfassungsfeldInfo> listeZusammenfassung = VoreinstellungListeSchulunfaehigkeit;
			// The begin date is set on the main insurance without a type or null check, so that
			// calculator must provide a main elementary product.
			schulunfaehigkeit.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(schulunfaehigkeit);

			// Only the product line, the insured-until age, the dynamics and the Überschuss
			// children are added, in that order.
			var gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeReineSchulunfaehigkeit;
			var produktlinie = rechnerReineSchulunfaehigkeit.GetProduktlinieEfi(lebenProdukt, listeZusammenfassung, this.Voreinstellungsdaten);
			if (produktlinie != null)
			{
				produktlinie.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, rechnerReineSchulunfaehigkeit.getWertVersicherungsschutzObj, rechnerReineSchulunfaehigkeit.setWertInVersicherungsschutz);
			}

			var versichertBisAlter = rechnerReineSchulunfaehigkeit.GetVersichertBisAlterEfi(lebenProdukt, listeZusammenfassung);
			if (versichertBisAlter != null)
			{
				versichertBisAlter.AddToMitRefLebenProdukt(gruppeVoreinstellungen, ref lebenProdukt, rechnerReineSchulunfaehigkeit.getWertVersicherungsschutzObj, rechnerReineSchulunfaehigkeit.setWertInVersicherungsschutz);
			}

			rechnerReineSchulunfaehigkeit.DynamikEfisHinzufuegen(gruppeVoreinstellungen, ref lebenProdukt, listeZusammenfassung, false);

			// As in the Vermögensaufbau preset, the children of the subgroup are merged flat into
			// the preset group.
			var gruppeSichtUeberschussinvestmentAnlage = rechnerReineSchulunfaehigkeit.GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, listeZusammenfassung, _pruefen);
			if (gruppeSichtUeberschussinvestmentAnlage != null)
			{
				foreach (var efi in gruppeSichtUeberschussinvestmentAnlage.KindInfos)
				{
					gruppeVoreinstellungen.Add(efi);
				}
			}
			return gruppeVoreinstellungen;
		}

		// siehe Ancestor

		protected override BT_ErfassungsfeldInfo getVoreinstellungenVerkaufskonzepte(bool _pruefen)
		{
			var gruppeVorkaufskonzepte = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;

			// The preset calculator supplies both the product and the getter/setter pair that each
			// field is bound to.
			var rechnerVoreinstellungen = RechnerFuerVoreinstellungen;

			var efProdukt = RechnerFuerVoreinstellungen.LebenProdukt;

			// The fields are built by this calculator with no summary list and then bound to the
			// preset calculator's value accessors.
			var efiBieneMajaKrankenZusatzversicherung = GetBieneMajaKrankenZusatzversicherungEfi(efProdukt, null);
			if (efiBieneMajaKrankenZusatzversicherung != null)
			{
				efiBieneMajaKrankenZusatzversicherung.AddToMitRefLebenProdukt(gruppeVorkaufskonzepte, ref efProdukt, rechnerVoreinstellungen.getWertVersicherungsschutzObj, rechnerVoreinstellungen.setWertInVersicherungsschutz);
			}

			var efiBieneMajaUnfallSchutzKompakt = GetBieneMajaUnfallSchutzKompaktEfi(efProdukt, null);
			if (efiBieneMajaUnfallSchutzKompakt != null)
			{
				efiBieneMajaUnfallSchutzKompakt.AddToMitRefLebenProdukt(gruppeVorkaufskonzepte, ref efProdukt, rechnerVoreinstellungen.getWertVersicherungsschutzObj, rechnerVoreinstellungen.setWertInVersicherungsschutz);
			}

			return gruppeVorkaufskonzepte;
		}

		/// <summary>
		/// Five tab keys are built here. Any other key goes to the base class, and a null result
		/// from there counts as an invalid key.
		/// </summary>
		public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
		{
			BT_ErfassungsfeldInfo efTab = null;

			try
			{
				switch (_tabSchluessel)
				{
					case "Allgemein":
						// Allgemein
						efTab = new BT_ErfassungsfeldInfo()
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "Einstellungen",
							KindInfos = this.GetAllgemeinErfassungsfelder(_pruefen)
						};
						break;
					case "Ausgabe":
						// Ausgabe
						efTab = new BT_ErfassungsfeldInfo()
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "Ausgabe",
							KindInfos = this.GetAusgabeErfassungsfelder(_pruefen)
						};
						break;
					// The Antrag tab is always display-only here.
					case "Antrag":
						// Antrag
						efTab = new BT_ErfassungsfeldInfo()
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "Antrag",
							Kennzeichen = BT_Kennzeichen.NurAnzeige,
							KindInfos = this.GetAntragErfassungsfelder(_pruefen)
						};
						break;
					case "Gesundheit":
						// Gesundheit
						efTab = new BT_ErfassungsfeldInfo()
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "Gesundheit",
							KindInfos = this.GetGesundheitErfassungsfelder(_pruefen)
						};
						if (this.GesundheitsfragenNoetig())
						{
							efTab.AddKennzeichen(BT_Kennzeichen.NurAnzeige); // Tab vor Eingabe in GUI noch inaktiv
							efTab.AddKennzeichen(BT_Kennzeichen.DatenLoeschenErwuenscht); // aber loeschbar, damit Angebotsfehlerb. / Gesundheitsfragen i.O. Sonderfaelle dargestellt werden koennen
						}
						break;
					case "Abschluss":
						// Abschluss
						efTab = new BT_ErfassungsfeldInfo()
						{
							Schluessel = _tabSchluessel,
							AnzeigeText = "Abschluss",
							KindInfos = this.GetAbschlussErfassungsfelder(_pruefen)
						};
						break;
					default:
						// Andere sind in Ancestor
						efTab = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
						break;
				}

				if (efTab == null)
				{
					// This ArgumentException is caught by the handler below, so callers only see
					// it as the inner exception of a BT_Exception.
					throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
				}
				else
				{
					return efTab;
				}
			}
			catch (Exception _e)
			{
				// Every failure, including an unknown key or an error in a field builder, is
				// rethrown as a BT_Exception. Its message comes from
				// FehlerBiproDatenUnvollstaendigOderFehlerhaft, and the original exception is kept
				// as the inner one.
				throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.LEBEN_OF_, _e), _e);
			}
		}

		/// <summary>
		/// liefert den Anzeige Wert eines Erfassungsfeldes, welches in der Gruppe Versicherungsschutz enthalten ist (welche sichtbar zur Verfügung steht).
		/// </summary>
		/// <param name="_erfassungInfo">Erfassungsfeld-Info Objekt, für welches der Anzeigewert aus Biprodaten bestimmt werden soll.</param>
		/// <param name="_lebenProdukt">Bipro-Daten Container</param>
		/// <returns>Anzeigewert für Erfassungsfeld</returns>
		public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
		{
			// Cases that break reach the final return null, so a recognised key with missing data
			// yields null rather than the base value.
			var efiKey = _erfassungInfo.Schluessel;
			var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

			switch (efiKey)
			{
				// Maps the main insurance type to a concept value: BT_Rente gives
				// Vermoegensaufbau, BT_ArbeitskraftAbsicherung gives the school/occupational
				// disability option, and anything else gives null.
				case "GewuenschtjalveNex":
					if (hauptVersicherung == null)
					{
						return null;
					}
					if (hauptVersicherung is BT_Rente)
					{
						return "Vermoegensaufbau";
					}
					else if (hauptVersicherung is BT_ArbeitskraftAbsicherung)
					{
						return "reine Schul-/Berufsunfaehigkeitsabsicherung";
					}
					break;

				case "Abrufphase":
					// Only a pension that has an Abrufphase yields the length of that phase in
					// years.
					var rente = hauptVersicherung as BT_Rente;
					if (rente != null && rente.Abrufphase != null)
					{
						return rente.Abrufphase.LaufzeitJahre;
					}
					break;

				case "VersorgerMitversichern":
					if (_lebenProdukt.BieneMajaDaten != null)
					{
						return _lebenProdukt.BieneMajaDaten.VersorgerMitversichern;
					}
					break;

				case "VersorgungsphaseBisAlter":
					// Returned directly from the product, without falling back to the base class.
					return _lebenProdukt.GetUebergangsalterKind();

				case "AnlageDerUeberschuesse":
					// The surplus text is only produced for an SBU-S main insurance that is a
					// BT_ArbeitskraftAbsicherung and not fund-linked; a fund-linked one gives
					// null.
					if (hauptVersicherung != null && hauptVersicherung.IstSbuS() && (hauptVersicherung is BT_ArbeitskraftAbsicherung) && !hauptVersicherung.IstFondsgebunden())
					{
						BT_UeberschussInfo ueberschussinfo_SBUS = BT_UeberschussInfo.Create(hauptVersicherung);
						if (ueberschussinfo_SBUS != null)
						{
							return ueberschussinfo_SBUS.Text;
						}
					}
					break;

				case "AnlageDerUeberschuesseKindBuzRente":
					if (hauptVersicherung is BT_Rente)
					{
						// For a pension main insurance, the surplus text comes from the BUZ
						// pension rider of the insured person.
						var buzRenteR = _lebenProdukt.GetBuzRenteR(this.VersichertePerson);
						if (buzRenteR != null)
						{
							BT_UeberschussInfo ueberschussinfo_SBUS = BT_UeberschussInfo.Create(buzRenteR);
							if (ueberschussinfo_SBUS != null)
							{
								return ueberschussinfo_SBUS.Text;
							}
						}
					}
					break;

				case "Beruf":
					// The insured person is resolved from the main insurance through the TAA
					// partner list, and the person-based lookup supplies the value.
					var versichertePerson = hauptVersicherung.GetVersichertePerson(TAA.Partnerliste());
					return GetWertPerson(_erfassungInfo, versichertePerson);

				case "BuVersorger":
					// Returns, as text, the first supplementary disability insurance whose
					// Auspraegung has a value; if none has one, the result is null.
					var zusatzversicherungen = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung();
					if (zusatzversicherungen.Count > 0)
					{
						foreach (var zusatzVersicherung in zusatzversicherungen)
						{
							if (zusatzVersicherung.Auspraegung != null && zusatzVersicherung.Auspraegung.Wert != null)
							{
								return zusatzVersicherung.Auspraegung.Wert.ToString();
							}
						}
					}
					break;

				case "AnlageDerUeberschuesseMitversicherterVersorger":
					// For a junior protection letter with one provider, the surplus text comes
					// from the premium waiver of the insured person.
					if (hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
					{
						var beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiung(VersichertePerson);
						if (beitragsbefreiung != null)
						{
							BT_UeberschussInfo ueberschussinfo_SBUS = BT_UeberschussInfo.Create(beitragsbefreiung);
							if (ueberschussinfo_SBUS != null)
							{
								return ueberschussinfo_SBUS.Text;
							}
						}
					}
					break;
				case "BieneMajaKrankenZusatzversicherung":
					var vorhanden = this.Voreinstellungsdaten.KrankenSchutz;
					// When the preset flag for health cover is true, the field gets null;
					// otherwise it shows whether the TAA holds a health insurance.
					if (vorhanden == true) { break; }
					return this.TAA.HatKrankenVersicherung();

				case "BieneMajaUnfallSchutzKompakt":
					var vorhandenuz = this.Voreinstellungsdaten.UnfallSchutz;
					// The same rule applies to accident cover, checked against the TAA's accident
					// supplementary insurance.
					if (vorhandenuz == true) { break; }
					return this.TAA.HatUnfallZusatzVersicherung();


				default:
					// Keys not handled here are resolved by the base class.
					return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
			}
			return null;
		}





		public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
		{
			// Messages from an earlier build are cleared, and the technical Compass data is
			// removed from the application before any field is created.
			Meldungen.Clear();

			BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);
			var erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

			// efiProdukt is passed by ref through the builders below, so each one sees the product
			// as the previous step left it.
			var efiProdukt = LebenProdukt;

			// Gruppe Antragssteller / Vorsorge
			var gruppjalveNex = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);

			GewuenschtjalveNexEfiHinzufuegen(gruppjalveNex, ref efiProdukt);

			gruppjalveNex.Add(GetPersonendatenExpander(_pruefen));

			// die -Werte aller nach-folgenden Erfassungsfelder hängen von der Vorbelegungsliste ab
			var voreinstellungsliste = AktuelleVoreinstellungsEfiListe(efiProdukt);

			// Both groups get the preset list computed just before them, after the
			// desired-provision field and the person data are in place.
			gruppjalveNex.Add(GetGruppeVersicherungsschutz(ref efiProdukt, voreinstellungsliste, _pruefen));
			gruppjalveNex.Add(GetGruppeUeberschussInvestmentanlage(ref efiProdukt, voreinstellungsliste, _pruefen));

			// Gruppe Reiter berechnen

			if (!this.AufrufAusSerienangebot)
			{
				// Top-up payments are left out when the call comes from a series offer.
				var zuzahlungen = new BT_ZuzahlungenOF(efiProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
				gruppjalveNex.Add(zuzahlungen.GetGruppeZuzahlungen(_pruefen));
			}

			var zusaetzlicheAbsicherungenKind = GetGruppeZusaetzlicheAbsicherungKind(ref efiProdukt, KindBieneMaja, _pruefen);
			// An empty child group means no supplementary insurance is selected. In that case the
			// Kranken and Unfall add-ons and every supplementary insurance of the child are
			// removed from the product.
			if (zusaetzlicheAbsicherungenKind != null && zusaetzlicheAbsicherungenKind.KindInfos != null && zusaetzlicheAbsicherungenKind.KindInfos.Count > 0)
			{
				gruppjalveNex.Add(zusaetzlicheAbsicherungenKind);
			}
			else
			{
				// Entferne Zusatzversicherungen Kind aus BIPRO, falls Nutzer alle SH-Haken entfernt hat
				LoescheBieneMajaKrankenZusatzversicherung();
				LoescheBieneMajaUnfallSchutzKompakt();

				var zvsTmpKind = efiProdukt.GetZusatzVersicherungen(KindBieneMaja);
				foreach (var zus in zvsTmpKind)
				{
					efiProdukt.Elementarprodukt.Remove(zus);
				}
			}

			var zusaetzlicheAbsicherungenMitvers = GetGruppeZusaetzlicheAbsicherungMitversicherterVersorger(MitversicherterVersorger, _pruefen);
			if ( zusaetzlicheAbsicherungenMitvers != null && zusaetzlicheAbsicherungenMitvers.KindInfos != null && zusaetzlicheAbsicherungenMitvers.KindInfos.Count > 0)
			{
				gruppjalveNex.Add(zusaetzlicheAbsicherungenMitvers);
			}
			else
			{
				// The same cleanup applies to the co-insured provider, including its SH data via
				// BT_ZVS_SH.LoescheSH.
				var zvsTmpMitvers = efiProdukt.GetZusatzVersicherungen(MitversicherterVersorger);
				foreach (var zus in zvsTmpMitvers)
				{
					efiProdukt.Elementarprodukt.Remove(zus);
				}
				BT_ZVS_SH.LoescheSH(efiProdukt, MitversicherterVersorger);
			}
			// Manual risk surcharges for the insured person are appended after the supplementary
			// groups.
			FuegeGruppeManuellerRisikozuschlagHinzu(efiProdukt, VersichertePerson, gruppjalveNex, _pruefen);
            // The second flag is true only outside a series offer, and the third only when the
            // calculation mode is not ANGEBOT.
            var buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, !AufrufAusSerienangebot, TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.ANGEBOT);
			if (buttonZeile != null)
			{
				gruppjalveNex.Add(buttonZeile);
			}
			// The result holds this single main group plus a debug tab when one is available, so
			// it has one or two entries.
			erfassungsfelder.Add(gruppjalveNex);

			var debugReiter = GetDebugButtonsFuerAngebotPlusReiter();
			if (debugReiter != null)
			{
				erfassungsfelder.Add(debugReiter);
			}

			return erfassungsfelder;
		}

		protected BT_ErfassungsfeldInfo GetPersonendatenExpander(bool _pruefen)
		{
			// The expander is display-only; its child and co-insured-provider subgroups are added
			// only when they are built.
			var gruppeEinstBieneMaju = BT_LebenEfiFactory.PersonendatenExpander;
			gruppeEinstBieneMaju.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

			var kinderListe = new List<BT_ErfassungsfeldInfo>();

			var efiProdukt = LebenProdukt;
			var gruppeZuVersorgendesKind = GetGruppeZuVersorgendesKindFuerAngebotPlus(ref efiProdukt, _pruefen);
			if (gruppeZuVersorgendesKind != null)
			{
				kinderListe.Add(gruppeZuVersorgendesKind);
			}
			var gruppeMitversichterVersorger = GetGruppeMitversicherterVersorgerFuerAngebotPlus(ref efiProdukt, _pruefen);
			if (gruppeMitversichterVersorger != null)
			{
				kinderListe.Add(gruppeMitversichterVersorger);
			}

			if (kinderListe.Count > 0)
			{
				gruppeEinstBieneMaju.KindInfos.AddRange(kinderListe);
			}

			var debugButtons = GetDebugButtonsFuerEinstellungenAngebotPlus();
			if (debugButtons != null)
			{
				gruppeEinstBieneMaju.Add(debugButtons);
			}

			return gruppeEinstBieneMaju;
		}

		private BT_ErfassungsfeldInfo GetGruppeZuVersorgendesKindFuerAngebotPlus(ref BT_Produkt _lebenProdukt, bool _pruefen)
		{
			var kind = this.KindBieneMaja;
			// The heading group reuses the key name of GruppeZuVersorgendesKind and is shown
			// display-only, without an expander.
			var infoOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt(nameof(BT_LebenEfiFactory.GruppeZuVersorgendesKind), AnzeigetextUberschriftKind());
			infoOberpunkt.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
			infoOberpunkt.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
			this.KindErfassungsfelderHinzufuegen(infoOberpunkt, _lebenProdukt, false);

			// The main insurance is read before the ref calls below, which may replace
			// _lebenProdukt.
			var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

			BerufsstandAusgeuebteTaetigkeitHinzu(infoOberpunkt, _lebenProdukt, _pruefen, kind);

			// The provider co-insurance field is computed with the current preset list of the
			// product.
			var efiVersorgerMitversichernVorsorger = GetVersorgerMitversichernEfi(ref _lebenProdukt, AktuelleVoreinstellungsEfiListe(_lebenProdukt));
			if (efiVersorgerMitversichernVorsorger != null)
			{
				efiVersorgerMitversichernVorsorger.AddToMitRefLebenProdukt(infoOberpunkt, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
			}

			// With the family-protection special right and a junior protection letter with one
			// provider, the Beruf and Berufsstand fields of this group are locked to display-only.
			// Only the first field with each key is changed.
			if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SonderbehandlungenFamilienschutz))
			{
				if (hauptVersicherung != null && hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
				{
					var efiBeruf = infoOberpunkt.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "Beruf");
					if (efiBeruf != null)
					{
						efiBeruf.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
					}
					var efiBerufsstand = infoOberpunkt.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "Berufsstand");
					if (efiBerufsstand != null)
					{
						efiBerufsstand.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
					}
				}
			}

			return infoOberpunkt;
		}
	}
}
