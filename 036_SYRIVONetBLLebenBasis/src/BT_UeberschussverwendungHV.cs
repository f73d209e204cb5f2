/*
 * Decides, for the main insurance LebenHv of a life product, whether an Ueberschussverwendung
 * before and after the benefit must be chosen, and whether the chosen one is allowed. The choice
 * lists come from BT_UeberschussInfo and are built from the product, the current user and either
 * the analysis risk profile or the person. Each Ist… check fetches a list, compares it with the
 * value set on LebenHv, and on a gap or mismatch writes a German message with the allowed entries
 * into m_fmeldung, which Meldung exposes. A passing check never clears the message, so read
 * Meldung right after the call that reported the problem.
 */
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
	public class BT_UeberschussverwendungHV : BT_LebenPruefung
	{
		#region private Member

		/// <summary>
		/// The two flags and the analysis data are fixed at construction and only steer which list
		/// AuswahllisteUeberschussverwendungVorLeistung requests.
		/// </summary>
		private readonly Boolean m_istSerienangebotBav;
		private readonly Boolean m_istRentenkompass;
		private readonly BT_AnalysePartnerDaten m_analysePartnerDaten;
		/// <summary>
		/// Stays null until a check fails, so Meldung can return null.
		/// </summary>
		private String m_fmeldung;

		#endregion

		#region Konstruktor(on)

		/// <summary>
		/// Konstruktor für BT_UeberschussverwendungHV
		/// </summary>
		public BT_UeberschussverwendungHV(BT_Produkt _lebenProdukt,
											IBT_Benutzer _aktuellerBenutzer,
											BT_List<BT_Partner> _partnerListe,
											Modul _modul,
											Boolean _istSerienangebotBav,
											Boolean _istRentenkompass,
											BT_AnalysePartnerDaten _analysepartnerdaten)
			: base(_lebenProdukt, null, _aktuellerBenutzer, _partnerListe, _modul)
		{
			m_istSerienangebotBav = _istSerienangebotBav;
			m_istRentenkompass = _istRentenkompass;
			m_analysePartnerDaten = _analysepartnerdaten;
		}

		#endregion

		#region public Properties

		/// <summary>
		/// Gibt die aktuelle Statusmeldung zurück
		/// </summary>
		public String Meldung
		{
			get
			{
				return m_fmeldung;
			}
		}

		#endregion

		#region public Methods

		/// <summary>
		/// Gibt die mögliche(n) Ueberschussverwendung(en) vor Beitragsrente zurück
		/// </summary>
		public List<BT_AuswahlEintrag<String>> AuswahllisteUeberschussverwendungVorLeistung()
		{
			List<BT_AuswahlEintrag<String>> fAuswUeberschussVwd = null;
			// Möglichkeiten bei Überschussverwendung
			if (m_istRentenkompass)
			{
				// In the Rentenkompass case the risk profile replaces the person, so
				// m_analysePartnerDaten must not be null here or the property access throws.
				fAuswUeberschussVwd = BT_UeberschussInfo.AuswahllisteLV(Lebenprodukt, AktuellerBenutzer, m_analysePartnerDaten.Risikoprofil, null, false);
			}
			else
			{
				// Outside the Rentenkompass case, the VP and the serial-offer flag are passed
				// instead of a risk profile.
				fAuswUeberschussVwd = BT_UeberschussInfo.AuswahllisteLV(Lebenprodukt, AktuellerBenutzer, null, VP, m_istSerienangebotBav);
			}
			return fAuswUeberschussVwd;
		}

		/// <summary>
		/// Gibt die mögliche(n) Ueberschussverwendung(en) nach Beitragsrente zurück
		/// </summary>
		public List<BT_AuswahlEintrag<String>> AuswahllisteUeberschussverwendungNachLeistung()
		{
			BT_Person fVP = this.VP;
			// ab 3.0.3: Auswahlliste ist abhängig von Person
			BT_Elementarprodukt hv = Lebenprodukt.GetHauptVersicherung();
			if (hv != null)
			{
				// For this main insurance kind the list is built for MVP instead of VP.
				if (hv.IstJuniorSchutzBriefEinVersorger())
				{
					fVP = this.MVP;
				}
				return BT_UeberschussInfo.UeberschussListeNachRentenbeginn(Lebenprodukt, fVP, AktuellerBenutzer, m_istSerienangebotBav).
					ToList();
			}
			// Null without a main insurance: the need check then returns false and the validity
			// check returns false.
			return null;
		}

		/// <summary>
		/// Prüft, ob UeberschussverwendungVorLeistung nötig ist.
		/// </summary>
		public Boolean IstUeberschussverwendungVorLeistungNoetig()
		{
			Boolean fIstNoetig = false;
			// A choice is needed as soon as any one of the three conditions holds.
			if (AnlageDerUeberschuesseErlaubt() || LebenHv.IstInvestmentAnlageErlaubt() || LebenHv.IstDaxRente())
			{
				fIstNoetig = true;
			}
			if (fIstNoetig)
			{
				// The method still returns true when the value is missing; only the message
				// signals the gap.
				if (LebenHv.UeberschussverwendungVorLeistung == null)
				{
					// Example: with Kurzbeschreibung "A" and two options X and Y the message
					// becomes "A: UeberschussverwendungVorLeistung ist nicht belegt. Erlaubt
					// sind:\n- X\n- Y"; with a blank Kurzbeschreibung the prefix is dropped.
					this.m_fmeldung = (String.IsNullOrWhiteSpace(LebenHv.Kurzbeschreibung) ? "" : LebenHv.Kurzbeschreibung + ": ")
						+ "UeberschussverwendungVorLeistung ist nicht belegt. ";
					var fAuswUeberschussVwd = this.AuswahllisteUeberschussverwendungVorLeistung();
					if (fAuswUeberschussVwd != null && fAuswUeberschussVwd.Any())
					{
						// Chooses the plural or singular wording from the list size.
						if (fAuswUeberschussVwd.Count > 1)
						{
							this.m_fmeldung += "Erlaubt sind:";
						}
						else
						{
							this.m_fmeldung += "Erlaubt ist:";
						}
						foreach (var fOption in fAuswUeberschussVwd)
						{
							m_fmeldung += String.Format("\n- {0}", fOption.Wert);
						}
					}
				}
			}
			return fIstNoetig;
		}

		/// <summary>
		/// Prüft, ob UeberschussverwendungNachLeistung nötig ist.
		/// </summary>
		public Boolean IstUeberschussverwendungNachLeistungNoetig()
		{
			Boolean fIstNoetig = false;
			// Here the need depends only on a non-empty list, unlike the before-benefit check.
			var fAuswUeberschussVwd = this.AuswahllisteUeberschussverwendungNachLeistung();
			if (fAuswUeberschussVwd != null && fAuswUeberschussVwd.Any())
			{
				fIstNoetig = true;
				if (LebenHv.UeberschussverwendungNachLeistung == null)
				{
					this.m_fmeldung = (String.IsNullOrWhiteSpace(LebenHv.Kurzbeschreibung) ? "" : LebenHv.Kurzbeschreibung + ": ")
						+ "UeberschussverwendungNachLeistung ist nicht belegt. ";
					if (fAuswUeberschussVwd.Count > 1)
					{
						this.m_fmeldung += "Erlaubt sind:";
					}
					else
					{
						this.m_fmeldung += "Erlaubt ist:";
					}
					foreach (BT_AuswahlEintrag<String> fOption in fAuswUeberschussVwd)
					{
						m_fmeldung += String.Format("\n- {0}", fOption.Wert);
					}
				}
			}
			return fIstNoetig;
		}

		/// <summary>
		/// Prüft, ob die gewählte Überschussverwendung vor Leistung erlaubt ist.
		/// nicht fondsgebunden: Jede Überschussverwendung aus der angebotenen Liste ist erlaubt.
		/// fondsgebunden: wie nicht fondsgebunden oder Standardsauswahl Investmentanlage.
		/// </summary>
		public Boolean IstGewaehlteUeberschussverwendungVorLeistungErlaubt()
		{
			Boolean fIstErlaubt = true;
			var fAuswUeberschussVwd = this.AuswahllisteUeberschussverwendungVorLeistung();
			if (LebenHv.IstFondsgebunden())
			{
				// es ist auch der Fall zu berücksichtigen, dass im Produkt auch die Standard-Sonderüberschussbeteiligung eingestellt wird
				// 12: Investmentanlage ist die einzige zulässige Überschussverwendung bei Investsofort- Fondspolicen
				if (fAuswUeberschussVwd == null || !fAuswUeberschussVwd.Any())
				{
					if (LebenHv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
					{
						fIstErlaubt = false;
						this.m_fmeldung = (String.IsNullOrWhiteSpace(LebenHv.Kurzbeschreibung) ? "" : LebenHv.Kurzbeschreibung + ": ")
								+ "UeberschussverwendungVorLeistung ist nicht gültig. ";
						this.m_fmeldung += "Erlaubt ist nur:";
						this.m_fmeldung += String.Format("\n- {0}", "Investmentanlage");

					}
					return fIstErlaubt;
				}
			}
			// Each list key is turned into an info object (false selects the before-benefit
			// variant) and its UeberschussVerwd is compared with the chosen value; a null list
			// always fails.
			if (fAuswUeberschussVwd == null ||
				!fAuswUeberschussVwd.Exists(
					x => BT_UeberschussInfo.Create(x.Schluessel, LebenHv, false).UeberschussVerwd == LebenHv.UeberschussverwendungVorLeistung))
			{
				fIstErlaubt = false;
				this.m_fmeldung = (String.IsNullOrWhiteSpace(LebenHv.Kurzbeschreibung) ? "" : LebenHv.Kurzbeschreibung + ": ")
						+ "UeberschussverwendungVorLeistung ist nicht gültig. ";
				// With an empty or null list the message ends after "nicht gültig." and names no
				// alternatives.
				if (fAuswUeberschussVwd != null && fAuswUeberschussVwd.Any())
				{
					if (fAuswUeberschussVwd.Count > 1)
					{
						this.m_fmeldung += "Erlaubt sind nur:";
					}
					else
					{
						this.m_fmeldung += "Erlaubt ist nur:";
					}
					foreach (BT_AuswahlEintrag<String> fOption in fAuswUeberschussVwd)
					{
						m_fmeldung += String.Format("\n- {0}", fOption.Wert);
					}
				}
			}
			return fIstErlaubt;
		}

		/// <summary>
		/// Prüft, ob die gewählte Überschussverwendung nach Leistung erlaubt ist.
		/// </summary>
		public Boolean IstGewaehlteUeberschussverwendungNachLeistungErlaubt()
		{
			Boolean fIstErlaubt = true;
			var fAuswUeberschussVwd = this.AuswahllisteUeberschussverwendungNachLeistung();
			if (fAuswUeberschussVwd == null ||
				!fAuswUeberschussVwd.Exists(
					   x => BT_UeberschussInfo.Create(x.Schluessel, LebenHv, true).UeberschussVerwd ==
							LebenHv.UeberschussverwendungNachLeistung))
			{
				fIstErlaubt = false;
				this.m_fmeldung = (String.IsNullOrWhiteSpace(LebenHv.Kurzbeschreibung) ? "" : LebenHv.Kurzbeschreibung + ": ")
						 + "UeberschussverwendungNachLeistung ist nicht gültig. ";
				if (fAuswUeberschussVwd != null && fAuswUeberschussVwd.Any())
				{
					if (fAuswUeberschussVwd.Count > 1)
					{
						this.m_fmeldung += "Erlaubt sind nur:";
					}
					else
					{
						this.m_fmeldung += "Erlaubt ist nur:";
					}
					foreach (BT_AuswahlEintrag<String> fOption in fAuswUeberschussVwd)
					{
						m_fmeldung += String.Format("\n- {0}", fOption.Wert);
					}
				}
			}
			return fIstErlaubt;
		}

		/// <summary>
		/// Prüft, ob die Anlage der Ueberschüsse erlaubt ist
		/// </summary>
		public Boolean AnlageDerUeberschuesseErlaubt()
		{
			// Without a product or main insurance nothing may be invested.
			if (Lebenprodukt == null)
			{
				return false;
			}
			if (LebenHv == null)
			{
				return false;
			}

			// For this product kind only three main insurance kinds allow it, and the later rules
			// are not consulted.
			if (Lebenprodukt.IstHauptversicherungBieneMaja())
			{
				// 1643: Angebot Überschussverwendung VOR Beitragsrente
				if (LebenHv.IstSbuS() || LebenHv.IstKonventionelleRenteEinmalbeitrag())
				{
					return true;
				}
				if (LebenHv.IstDaxRente())
				{
					return true;
				}
				return false;
			}

			// This product kind allows it without further conditions.
			if (Lebenprodukt.IstSgu())
			{
				return true;
			}

			// For BU products outside BAV, the product line key must equal one of four line keys.
			if (Lebenprodukt.IstBerufsunfaehigkeit() && !Lebenprodukt.IstBav())
			{
				// 333: Angebot Überschussverwendung VOR NACH Beitragsrente
				// nur mit Risiko (mit BU, mit ComfBU, UBUZ, SBUF-C)
				String fId = BT_BUProduktlinieInfo.Create(Lebenprodukt, false);
				if (fId == BT_BUProduktlinieInfo.RisikoMitBU().Schluessel ||
					fId == BT_BUProduktlinieInfo.RisikoMitComfortBU(false, null).Schluessel ||
					fId == BT_BUProduktlinieInfo.RisikoMitUBUZ.Schluessel ||
					fId == BT_BUProduktlinieInfo.SBUFC(false).Schluessel)
				{
					return true;
				}
				return false;
			}

			if (LebenHv.IstNES())
			{
				return true;
			}

			// Fallback: only conventional main insurances that are neither concept tariffs nor
			// immediately starting annuities qualify.
			return LebenHv.IstKonventionell() &&
				!LebenHv.IstKonzeptTarif() &&
				!LebenHv.IstSofortbeginnendeRente(); // 3.0.2: SBR hinzugefügt
		}

		#endregion
	}
}
