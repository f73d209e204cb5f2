/*
 * Calculates the allowance-pension offer, alone or together with a partner contract that has its
 * own calculator. RechneAngebot wraps RechneAngebotMitZulagen: in the webservice case it switches
 * eligibility from Ja to Nein for the run, restores it afterwards, and adds a hint when the base
 * allowance is zero. With a partner contract, each contract is calculated first, then allowances
 * are computed over both products and applied. Partner and customer instances share the TAA; the
 * partner's TAA sits in slot 0 of WeitereTAAs. The file also builds developer debug button groups
 * and passes BiPRO exports through to the partner calculator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
	public partial class BT_ZulagenRenteRechner : BT_LebenOF
	{
		/// <summary>
		/// Berechnung der Zulagen im Zulagenrente-FondsRente-Rechner
		/// </summary>
		public override IEnumerable<Global.Meldung.IBT_Meldung> RechneAngebot()
		{
			try
			{
				// Records whether eligibility was switched, so the finally block restores it only
				// in that case.
				var _webserviceFallDurchgefuehrt = false;

				if (IstWebservice && LebenProdukt != null)
				{
					var _hauptVersicherung = LebenProdukt.GetHauptVersicherung();

					if (_hauptVersicherung != null)
					{
						var _zr = _hauptVersicherung as BT_ZulagenRente;

						if (_zr != null && _zr.ZulagenDaten != null && _zr.ZulagenDaten.Foerderungsberechtigung != null)
						{
							// Only Ja is switched to Nein; any other value is left alone and the
							// flag stays false.
							if (_zr.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung._1_Ja)
							{
								_zr.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung._0_Nein;
								_webserviceFallDurchgefuehrt = true;
							}
						}
					}
				}

				IEnumerable<Global.Meldung.IBT_Meldung> _meldungenKunde;

				try
				{
					_meldungenKunde = RechneAngebotMitZulagen();
				}
				finally
				{
					// Runs even when the calculation throws, so the caller's product always gets
					// Ja back. The main insurance is looked up again rather than reusing the
					// earlier reference.
					if (_webserviceFallDurchgefuehrt && IstWebservice && LebenProdukt != null)
					{
						var _hauptVersicherung = LebenProdukt.GetHauptVersicherung();

						if (_hauptVersicherung != null)
						{
							var _zr = _hauptVersicherung as BT_ZulagenRente;

							if (_zr != null &&
								_zr.ZulagenDaten != null &&
								_zr.ZulagenDaten.Foerderungsberechtigung != null)
							{
								_zr.ZulagenDaten.Foerderungsberechtigung =
									BT_ST_Foerderungsberechtigung._1_Ja;
							}
						}
					}
				}

				// The post-calculation checks run only when no message has type Fehler.
				if (!_meldungenKunde.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
				{
					PruefungenNachRechnung(_meldungenKunde);
				}

				return _meldungenKunde;
			}
			catch (Exception _ex)
			{
				// Any exception becomes one message for log area 04 Rechnung. It is added only if
				// no message with the same text exists, so repeated failures do not pile up. The
				// whole Meldungen list is returned.
				var _meldung = FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich._04_Rechnung, _ex);

				if (!Meldungen.Exists(_meld => _meld.Text == _meldung.Text))
				{
					Meldungen.Add(_meldung);
				}

				return Meldungen;
			}
		}

		/// <summary>
		/// Fetches the allowance values for the main insurance's start year and adds hint 76 when
		/// the base allowance is zero.
		/// </summary>
		private void PruefungenNachRechnung(IEnumerable<Global.Meldung.IBT_Meldung> _meldungenKunde)
		{
			var _hv = LebenElementarProduktHV;

			decimal _zulgf, _zulkg, _zulkk, _zulehg;
			decimal? _zultgf, _zultkk;

			// Stays null when the start date is missing, and null is then passed as the year.
			int? _jahr = null;

			if (_hv.Beginn_DateTime != null)
			{
				_jahr = _hv.Beginn_DateTime.Value.Year;
			}

			new BT_ZulagenRechner(TAA).GetZulagenWerte(_jahr, LebenProdukt.ID, out _zulgf, out _zulkg, out _zulkk, out _zulehg,
			out _zultgf, out _zultkk);

			// Only the first out value, _zulgf, decides whether the hint is added.
			if (_zulgf == 0)
			{
				var _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
					BT_ST_Meldungsart.Hinweis,
					BT_ST_Meldung._76_HinweisZulageNull,
					SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisZulageNull);
				MeldungHinzufuegen(_meldung);
			}
		}

		/// <summary>
		/// Berechnung des Angebots mit Zulagen, bei vorhandenem Partnervertrag unter Einbeziehung des Partnervertrags.
		/// </summary>
		public override IEnumerable<Global.Meldung.IBT_Meldung> RechneAngebotMitZulagen()
		{
			// Messages from an earlier run are discarded, so the list reflects only this run.
			Meldungen.Clear();

			// An instance created as BLPartnerVertrag takes this short path. It calculates only
			// its own contract and never goes on to partner handling, which prevents recursion.
			if (IstPartnerBl)
			{
				AktionenVorRechnung();

				AufrufRechnung(true);

				if (IstSteuerlicheBetrachtungGewuenscht)
				{
					BerechneVersorgung(LebenProdukt.ID, BT_ST_Versorgungsart.Alter, true);
				}

				return Meldungen;
			}

			// Without a partner contract, net-course entries whose ProduktID contains this
			// product's ID are removed before the base calculation.
			if (!VertragFuerPartnerVorhanden)
			{
				AnalyseDaten.NettoVerlauf.RemoveAll(x => x.ProduktID.Contains(LebenProdukt.ID));
				return base.RechneAngebotMitZulagen();
			}

			AktionenVorRechnung();

			// The own error messages take precedence over the partner's; either one stops the run
			// before any calculation.
			if (FehlerMeldungen != null && FehlerMeldungen.Count() > 0) return FehlerMeldungen;

			if (BLPartnerVertrag != null && BLPartnerVertrag.FehlerMeldungen != null && BLPartnerVertrag.FehlerMeldungen.Count() > 0)
			{
				return BLPartnerVertrag.FehlerMeldungen;
			}

			IEnumerable<Global.Meldung.IBT_Meldung> _meldungenKunde = new List<Global.Meldung.IBT_Meldung>();

			// When the automatic net contribution applies, the net course is filled directly and
			// _meldungenKunde stays an empty list.
			if (AutoNettoBeitragMoeglich(LebenProdukt))
			{
				BelegeNettoBeitragsVerlauf(LebenProdukt);
			}
			else
			{
				_meldungenKunde = AufrufRechnung(false);
			}

			if (BLPartnerVertrag != null)
			{
				IEnumerable<Global.Meldung.IBT_Meldung> _meldungenPartner = new List<Global.Meldung.IBT_Meldung>();

				var _partnerVertragZR = BLPartnerVertrag.LebenProdukt;

				var _bAutoNettoBeitragMoeglich = AutoNettoBeitragMoeglich(_partnerVertragZR);

				if (_bAutoNettoBeitragMoeglich)
				{
					BelegeNettoBeitragsVerlauf(_partnerVertragZR);
				}
				else
				{
					BLPartnerVertrag.PruefeErfassung();
					_meldungenPartner = BLPartnerVertrag.AufrufRechnung(true);

					// The product is read again after the partner calculator has run, so the
					// allowance step uses the product the partner holds now.
					_partnerVertragZR = BLPartnerVertrag.LebenProdukt;
				}

				// Allowances are computed only if neither side reported Fehler and FehlerMeldungen
				// is non-null and empty.
				if (!_meldungenKunde.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
				{
					if (!_meldungenPartner.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
					{
						if (FehlerMeldungen != null && FehlerMeldungen.Count() == 0)
						{
							// Order matters here: allowances over both products, then a new
							// calculation of this contract, then the partner's allowances. A
							// partner on automatic net contribution was not calculated earlier, so
							// it is calculated only now.
							new BT_ZulagenRechner(TAA).BerechneZulagen(LebenProdukt, _partnerVertragZR);
							AufrufRechnung(false);

							BelegeZulagenDesPartnerVertrags();

							if (_bAutoNettoBeitragMoeglich)
							{
								BLPartnerVertrag.AufrufRechnung(true);
							}

							if (IstSteuerlicheBetrachtungGewuenscht)
							{
								BerechneVersorgung(LebenProdukt.ID, BT_ST_Versorgungsart.Alter, true);
							}
						}
					}
				}

				// Whether or not the allowance step ran, the partner's TAA is written to slot 0,
				// the slot BLPartnerVertrag reads when creating the partner calculator.
				TAA.WeitereTAAs[0] = BLPartnerVertrag.TAA;
			}
			return Meldungen;
		}

		/// <summary>
		/// Returns null when the compact calculator is allowed, otherwise a hint explaining why
		/// not. The default type is checked before RiesterBUZ, so the first reason found wins.
		/// Throws when no product is present.
		/// </summary>
		private Global.Meldung.IBT_Meldung ZulagenKompaktRechnerErlaubt()
		{
			var _produkt = LebenProdukt;

			if (_produkt == null)
			{
				throw new ArgumentNullException("_produkt", "interner Fehler: ZulagenKompaktRechnerErlaubt benötigt gültiges BiPRO-Leben-Produkt!");
			}

			var _vorgabeArt = BT_VorgabeArtInfo.Create(_produkt);

			// A missing default type passes this check; only a non-null type other than
			// BruttoBeitrag blocks it.
			if (null != _vorgabeArt && _vorgabeArt.Schluessel != BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
			{
				var _grund = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisBieneMajaKompaktRechnerNichtErlaubtVorgabeArtArbeitskraftabsicherung, _vorgabeArt.Text);

				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
					BT_ST_Meldungsart.Hinweis,
					BT_ST_Meldung._4_EPruefungRegel,
					_grund);
			}

			if (RiesterBUZ != null)
			{
				var _grund = SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisKompaktRechnerNichtErlaubtBuz;

				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
					BT_ST_Meldungsart.Hinweis,
					BT_ST_Meldung._4_EPruefungRegel,
					_grund);
			}

			return null;
		}

		public override bool AufwandsUndLeistungsrechnungSeiteErlaubt(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
		{
			// A partner instance with the tax view requested never shows the expense and benefit
			// page.
			if (IstPartnerBl && IstSteuerlicheBetrachtungGewuenscht)
			{
				return false;
			}

			return base.AufwandsUndLeistungsrechnungSeiteErlaubt(_lebenProdukt);
		}

		public string HoleBiPROMitErgebnissenPartnerVertrag(string _tempPfad)
		{
			// Returns null when there is no partner contract.
			if (VertragFuerPartnerVorhanden)
			{
				return BLPartnerVertrag.HoleBiPROMitErgebnissen(_tempPfad);
			}
			else
			{
				return null;
			}
		}

		public string HoleBiPROohneErgebnissePartnerVertrag(string _tempPfad)
		{
			if (VertragFuerPartnerVorhanden)
			{
				return BLPartnerVertrag.HoleBiPROohneErgebnisse(_tempPfad);
			}
			else
			{
				return null;
			}
		}

		public override BT_ErfassungsfeldInfo GetDebugButtonsFuerKompaktseite()
		{
			// The && binds tighter than ||, so the Daten null check guards only the password test.
			if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) || Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler())
			{
				var _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
				_gruppe.Typ = BT_Typ.Gruppierung;

				GetDebugButtonsOhneMitErgebnissen(_gruppe, false);

				GetDebugButtonsPartnerOhneMitErgebnissen(_gruppe);

				return _gruppe;
			}

			return null;
		}

		public override BT_ErfassungsfeldInfo GetDebugButtonsFuerAngebotPlusReiter()
		{
			// Unlike the compact page, the rights check goes through AktuellerBenutzer, and the
			// BiPRO-for-print button is placed between the two debug button sets.
			if ((AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)) || Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler())
			{
				var _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeileDebug", "Button Zeile");
				_gruppe.Typ = BT_Typ.Gruppierung;

				GetDebugButtonsOhneMitErgebnissen(_gruppe, false);

				BT_BasisOF.BiproFuerDruckButtonHinzu(_gruppe);

				GetDebugButtonsPartnerOhneMitErgebnissen(_gruppe);

				return _gruppe;
			}

			return null;
		}

		private void GetDebugButtonsPartnerOhneMitErgebnissen(BT_ErfassungsfeldInfo _gruppe)
		{
			// Both partner buttons are added only when a partner contract exists; each starts with
			// the value false.
			if (VertragFuerPartnerVorhanden)
			{
				var _partnerOhneErgebnisse = BT_ErfassungsfeldFabrik.InfoBool("ButtonPartnerBiPROOhneErgebnisse", "Partner BiPRO ohne Ergebnisse");
				_partnerOhneErgebnisse.Typ = BT_Typ.Button;
				_partnerOhneErgebnisse.Wert = false;
				_gruppe.Add(_partnerOhneErgebnisse);

				var _partnerMitErgebnisse = BT_ErfassungsfeldFabrik.InfoBool("ButtonPartnerBiPROMitErgebnissen", "Partner BiPRO mit Ergebnissen");
				_partnerMitErgebnisse.Typ = BT_Typ.Button;
				_partnerMitErgebnisse.Wert = false;
				_gruppe.Add(_partnerMitErgebnisse);
			}
		}

		/// <summary>
		/// Because of Conditional("DEBUG"), calls to this method are removed in release builds.
		/// </summary>
		[Conditional("DEBUG")]
		protected void AddDebugFoerderungsberechtigungEfi(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _gruppe, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
		{
			var _auswahlenFb = BT_FoerderungsberechtigungInfo.Liste().ToList();

			var _foerderungsberechtigungEfi = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Foerderungsberechtigung", "DEBUG => ZulagenDaten:Förderungsberechtigung", _auswahlenFb);
			_foerderungsberechtigungEfi.UpdateNoetig = false;
			_foerderungsberechtigungEfi.AddNurAnzeigeUndKeinSetter();
			var _info = BT_FoerderungsberechtigungInfo.Create(_lebenProdukt);

			// The value is null when no eligibility info or no selection entry exists, otherwise
			// the entry's key.
			if (_info == null || _info.AuswahlEintrag() == null)
			{
				_foerderungsberechtigungEfi.Wert = null;
			}
			else
			{
				_foerderungsberechtigungEfi.Wert = _info.AuswahlEintrag().Schluessel;
			}

			_gruppe.Add(_foerderungsberechtigungEfi);
		}

		/// <summary>
		/// The maximum end age comes from the occupation list for KomfortBU. The minimum is one
		/// above the insured person's entry age, for example 41 at entry age 40. For InvestGarant
		/// or Vorteilsrente the minimum is set to 62, whatever value was computed.
		/// </summary>
		protected override void HoleBegrenzungBuzEndalterRente(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, DM.Bipro.Partner.BT_Person _person, DM.Schnittstelle.BT_ErfassungsfeldInfo<int?> _endalterRenteEfi)
		{
			_endalterRenteEfi.AnzeigeText = "Versichert bis Alter";
			_endalterRenteEfi.UpdateNoetig = false;
			MaxEndalterAusBerufelisteZurBestueckungEfi(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, _endalterRenteEfi);

			_endalterRenteEfi.Min = EintrittsalterVp(_lebenProdukt) + 1;
			var _zr = _lebenProdukt.GetZulagenRenteHV(); // wegen invest und oder vorteilsrente auf 62 setzen.

			if (_zr != null)
			{
				if (_zr.IstInvestGarant() || _zr.IstVorteilsRente())
				{
					_endalterRenteEfi.Min = 62;
				}
			}
		}

		/// <summary>
		/// Returns false when the main insurance is not a BT_ZulagenRente, has no ZulagenDaten, or
		/// the flag is null.
		/// </summary>
		public bool IstPartnerUnmittelbarFoerderberechtigt
		{
			get
			{
				SYRIVO.Net.DM.Bipro.Leben.BT_ZulagenRente _zr = LebenElementarProduktHV as SYRIVO.Net.DM.Bipro.Leben.BT_ZulagenRente;
				if (_zr != null && _zr.ZulagenDaten != null)
				{
					if (_zr.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt != null)
					{
						return (bool)_zr.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Created lazily from the first entry of WeitereTAAs, and only when a partner contract
		/// exists. Otherwise it returns whatever was stored, possibly null.
		/// </summary>
		public BT_ZulagenRenteRechner BLPartnerVertrag
		{
			get
			{
				if (VertragFuerPartnerVorhanden)
				{
					if (m_blPartnervertrag == null)
					{
						var _taa = TAA.WeitereTAAs.FirstOrDefault();
						BLPartnerVertrag = BT_LebenFactory.CreateZulagenRente(_taa);
					}
				}
				return m_blPartnervertrag;
			}
			set
			{
				// Null is ignored. Any assigned calculator is marked IstPartnerBl, which sends it
				// down the short path in RechneAngebotMitZulagen.
				if (value != null)
				{
					m_blPartnervertrag = value;
					m_blPartnervertrag.IstPartnerBl = true;
				}
			}
		}
	}
}
