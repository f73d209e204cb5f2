using System;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Klasse BT_StufeHV
	/// </summary>
	public class BT_StufeHV
	{
		#region private Member

		private List<BT_AuswahlEintrag<String>> m_tarifStufen;

		#endregion

		#region public Member

		/// <summary>
		/// Gibt das aktuelle Lebensprodukt zurück oder legt das Lebensprodukt fest.
		/// </summary>
		public BT_Produkt Lebenprodukt { get; set; }

		/// <summary>
		/// Hauptversicherung des Lebensprodukts
		/// </summary>
		public BT_Elementarprodukt LebenHv { get; set; }

		#endregion

		#region Konstruktor(on)

		/// <summary>
		/// Konstruktor für BT_StufeHV
		/// </summary>
		public BT_StufeHV(BT_Produkt _lebenProdukt)
		{
			Lebenprodukt = _lebenProdukt;
			// A null product leaves LebenHv null; the Erlaubt checks return false then, but
			// IstStufeNoetig and IstGewaehlteStufeErlaubt dereference the product directly.
			if (Lebenprodukt != null)
			{
				LebenHv = Lebenprodukt.GetHauptVersicherung();
			}
		}

		#endregion

		#region public Properties

		/// <summary>
		/// Gibt die Liste der möglichen Tarifstufen zurück
		/// </summary>
		public List<BT_AuswahlEintrag<String>> TarifStufen
		{
			get
			{
				if (m_tarifStufen == null)
				{
					m_tarifStufen = new List<BT_AuswahlEintrag<String>>();
				}

				return m_tarifStufen;
			}
		}

		#endregion

		#region public Methods

		/// <summary>
		/// Prüft, ob eine Stufenangabe notwendig ist.
		/// </summary>
		public bool IstStufeNoetig()
		{
			// Prüfung auf korrekte Tarifstufe bei BAV-Tarifen
			if (Lebenprodukt.IstBav())
			{
				// Side effect: for BAV products this call replaces the cached TarifStufen list, so
				// callers reading TarifStufen see the BAV levels only after IstStufeNoetig has
				// run; for other product types the list stays as it was.
				m_tarifStufen = BT_StufeInfo.TarifStufeListe(Lebenprodukt).ToList();
				if (m_tarifStufen.Any())
				{
					return true;
				}
				// andere Stufen bei Comfort-Rente möglich
				if (LebenHv.IstComfortRente() && !LebenHv.HatNiedrigenGarantiezins())
				{
					return true;
				}
			}
			else if (Lebenprodukt.IstRententarif())
			{
				// HoeheTodesfallleistung
				if (HoeheTodesfallleistungErlaubt())
				{
					return true;
				}

				// StufeTodesfallsumme
				if (StufeTodesfallsummeErlaubt())
				{
					return true;
				}
			}
			else if (Lebenprodukt.IstRisikoTarif())
			{
				// TarifStufe
				if (LebenHv.HatTodesfallleistungFallend() ||
					!LebenHv.HatTodesfallleistungKonstant())
				{
					return true;
				}
			}
			else if (Lebenprodukt.IstKapitalLebensversicherung())
			{
				// beide Stufenauswahlen sind unabhängig
				if (!LebenHv.HatTodesfallleistungKonstant() &&
					 !LebenHv.HatFestenAblauftermin())
				{
					return true;
				}

				// Operator grouping: the fund-linked branch and the 40 check bind together, and
				// the linked-lives-with-constant-benefit clause stands alone, so it also returns
				// true for fund-linked policies; a maintainer regrouping these parentheses changes
				// which products require a level.
				if (LebenHv.IstFondsgebunden() ||
					 (!LebenHv.IstFondsgebunden() &&
					  (LebenHv.HatErlebensfallleistung40()) ||
					  (LebenHv.HatVerbundeneLeben() &&
					   LebenHv.HatTodesfallleistungKonstant() &&
					   !LebenHv.IstNV()
					)))
				{
					return true;
				}
			}

			return false;
		}


		/// <summary>
		/// Prüft, ob die gewählte Stufe erlaubt ist.
		/// </summary>
		public bool IstGewaehlteStufeErlaubt(Int32 _stufe)
		{
			// Prüfung auf korrekte Tarifstufe bei BAV-Tarifen
			if (Lebenprodukt.IstBav())
			{
				var stufeInfo = BT_StufeInfo.Create(LebenHv);
				// BAV: the chosen level must match the level derived from the main policy; a null
				// info counts as a mismatch, with Comfort-Rente at level 100 as the only
				// exception.
				if (stufeInfo == null || stufeInfo.Stufe != _stufe)
				{
					// andere Stufen bei Comfort-Rente möglich
					if (LebenHv.IstComfortRente() && !LebenHv.HatNiedrigenGarantiezins() && _stufe == 100)
					{
						return true;
					}

					return false;
				}
			}
			else if (Lebenprodukt.IstRententarif())
			{
				// Stufe = HöheTodesfallLeistung
				var stufeInfo = BT_HoeheTodesfallLeistungInfo.Create(Lebenprodukt);
				if (stufeInfo == null || stufeInfo.Stufe != _stufe)
				{
					return false;
				}
			}
			else if (Lebenprodukt.IstRisikoTarif())
			{
				var stufeInfo = BT_RisikotarifeStufeInfo.Create(Lebenprodukt);
				if (stufeInfo == null || stufeInfo.Stufe != _stufe)
				{
					return false;
				}
			}
			else if (Lebenprodukt.IstKapitalLebensversicherung() && LebenHv.IstFondsgebunden())
			{
				// This checks the passed _stufe against the level required by the policy type.
				if (LebenHv.IstVWL() && _stufe != 50)
				{
					return false;
				}

				if (LebenHv.IstLebenslangerTarif() && _stufe != 10)
				{
					return false;
				}
			}
			// Product types without a rule here accept any level.
			return true;
		}

		/// <summary>
		/// Prüft ob Todesfallleistung bzw. Stufe Todesfalleistung erlaubt ist.
		/// </summary>
		protected Boolean TodesfallleistungErlaubt()
		{
			if (Lebenprodukt == null)
			{
				return false;
			}

			if (LebenHv == null)
			{
				return false;
			}

			// For Nbl products only fund-linked policies or a Comfort-Rente get past this point.
			if (Lebenprodukt.IstNbl() && !LebenHv.IstFondsgebunden() && !LebenHv.IstComfortRente())
			{
				return false;
			}

			// 22: Kapitalwahlrecht Renten- in Kapitalversicherung
			// 37: Altersgrenze f. Leistung ist Rentengarantiedauer
			if (LebenHv.Produktattribut.Contains(BT_ST_Produktattribut.IN_22) &&
				LebenHv.Produktattribut.Contains(BT_ST_Produktattribut.IN_37))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Prüft ob Todesfallleistung erlaubt ist
		/// </summary>
		public Boolean HoeheTodesfallleistungErlaubt()
		{
			if (Lebenprodukt == null)
			{
				return false;
			}

			if (LebenHv == null)
			{
				return false;
			}

			// 1: Beitragsrueckgewaehr
			// 2: Kapitalwahlrecht auf Todesfall
			if (LebenHv.IstFondsgebunden())
			{
				// Fund-linked: the general death-benefit check decides, but with attribute 50 a
				// single-premium payment rules it out unless it is a Doppel-Invest immediate
				// annuity.
				bool tdlAllg = TodesfallleistungErlaubt();
				if (tdlAllg &&
					LebenHv.Produktattribut.Contains(
						BT_ST_Produktattribut.IN_50) &&
					!LebenHv.IstDoppelInvestSofortRente())
				{
					var gewuenschteZahlung =
						LebenHv.GewuenschteZahlungsweise;
					if (gewuenschteZahlung.HasValue &&
						gewuenschteZahlung.Value ==
						BT_ST_Zahlungsweise.Einmalig_6)
					{
						return false;
					}
				}

				return tdlAllg;
			}
			// Non-fund-linked: either premium refund (1) or capital option on death (2) is enough.
			return LebenHv.Produktattribut.Contains(BT_ST_Produktattribut.IN_1) ||
				   LebenHv.Produktattribut.Contains(BT_ST_Produktattribut.IN_2);
		}

		/// <summary>
		/// Prüft ob Tarifstufe erlaubt ist.
		/// </summary>
		public Boolean StufeTodesfallsummeErlaubt()
		{
			if (Lebenprodukt == null)
			{
				return false;
			}
			if (LebenHv == null)
			{
				return false;
			}

			// For Nbl the Comfort-Rente is the only way through, and the fund-linked and
			// care-option check below still applies.
			if (Lebenprodukt.IstNbl())
			{
				if (!LebenHv.IstComfortRente() || LebenHv.IstFondsgebunden())
				{
					return false;
				}
			}
			if (LebenHv.IstFondsgebunden() || LebenHv.HatPflegeoption())
			{
				return false;
			}

			// 50: Mindestabrufzeiten bzgl. d. Abrufes der Versorgungen erlaubt
			return LebenHv.Produktattribut.Contains(BT_ST_Produktattribut.IN_50);
		}

		#endregion
	}
}
