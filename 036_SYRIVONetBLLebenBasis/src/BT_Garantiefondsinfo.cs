using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Stellt Informationen über einen Garantiefonds bereit, der als Portfolioanteil abgebildet wird.
	/// </summary>
	public class BT_GarantiefondsInfo
	{
		/// <summary>
		/// Für Synchronisieren von Instanzen bzw. Zugriff dieser.
		/// </summary>
		private static readonly object synchronisationLockInstance = new object();

		/// <summary>
		/// FondsInfos müssen einmalig abgerufen werden.
		/// </summary>
		private static BT_FondsInfo _mFondsInfo;

        protected BT_GarantiefondsInfo(string _text, int? _fondsnummer)
		{
			Fondsnummer = _fondsnummer;
			GuiText = _text;
		}

		protected BT_GarantiefondsInfo()
		{
		}

		/// <summary>
		/// Zugriff auf FondsInfo einmalig sicherstellen.
		/// </summary>
		private static BT_FondsInfo FondsInfo
		{
			get
			{
				lock (synchronisationLockInstance)
				{
					if (_mFondsInfo == null)
					{
						// Built on first access under the lock, then shared by all fund getters.
						// Every getter call reads it again but never rebuilds it.
						_mFondsInfo = new BT_FondsInfo(null, null);
					}
					return _mFondsInfo;
				}
			}
		}

		/// <summary>
		/// Soll für Auswahlfeld einen Eintrag mit angegeben Text darstellen.
		/// </summary>
		public BT_AuswahlEintrag<int?> AuswahlEintrag
		{
			get
			{
				return new BT_AuswahlEintrag<int?>(Fondsnummer, GuiText);
			}

		}

		/// <summary>
		/// Wird verwendet für die Auflistung benutzbarer Garantiefondsinstanzen.
		/// </summary>
		public int? Fondsnummer { get; set; }

		/// <summary>
		/// Wird verwendet für die Auflistung benutzbarer Garantiefondsinstanzen.
		/// </summary>
		public string ISIN { get; set; }
		
		/// <summary>
		/// Wird verwendet für die Auflistung benutzbarer Garantiefondsinstanzen.
		/// </summary>
		public string Fondsnamen { get; set; }

		/// <summary>
		/// Wird verwendet für die Auflistung benutzbarer Garantiefondsinstanzen.
		/// </summary>
		public string GuiText { get; set; }

		public string Drucktext { get; set; }
		
		public string DruckstueckNummer { get; set; }

		/// <summary>
		/// Soll Ausprägungen des entsprechenden Fonds aufnehmen.
		/// </summary>
		public static BT_GarantiefondsInfo EvradorGarantiefonds
		{
			get
			{
				// Each access builds a new instance. Compare funds by Fondsnummer, never by
				// reference.
				BT_GarantiefondsInfo garantiefondsInfo = new BT_GarantiefondsInfo();
				garantiefondsInfo.Fondsnummer = 211;
				garantiefondsInfo.ISIN = @"LU0282180107";
				garantiefondsInfo.DruckstueckNummer = @"GNF090102";
				garantiefondsInfo.Drucktext = @"NÜRNBERGER Garantiefonds";

				if (garantiefondsInfo.Fondsnummer.HasValue)
				{
					// The name is looked up by fund number in the shared fund info. The number
					// must exist there for this getter to work.
					garantiefondsInfo.Fondsnamen = FondsInfo.FondsInfos[garantiefondsInfo.Fondsnummer.Value];
				}
				// GuiText comes from the fund name here and for most funds, but from the print
				// text for GarantDynamikIT.
				garantiefondsInfo.GuiText = garantiefondsInfo.Fondsnamen;
				return garantiefondsInfo;
			}
		}

		/// <summary>
		/// Soll Ausprägungen des entsprechenden Fonds aufnehmen.
		/// </summary>
		public static BT_GarantiefondsInfo GarantDynamikIT
		{
			get
			{
				BT_GarantiefondsInfo garantiefondsInfo = new BT_GarantiefondsInfo();
				garantiefondsInfo.Fondsnummer = 199;
				garantiefondsInfo.ISIN = @"LU0253954332";
				garantiefondsInfo.DruckstueckNummer = @"GNF090101";
				garantiefondsInfo.Drucktext = @"Garant Dynamic IT";

				if (garantiefondsInfo.Fondsnummer.HasValue)
				{
					garantiefondsInfo.Fondsnamen = FondsInfo.FondsInfos[garantiefondsInfo.Fondsnummer.Value];
				}
				// Unlike the other funds, the selection text is the print text, not the looked-up
				// fund name.
				garantiefondsInfo.GuiText = garantiefondsInfo.Drucktext;
				return garantiefondsInfo;
			}
		}

		/// <summary>
		/// Soll Ausprägungen des entsprechenden Fonds aufnehmen.
		/// </summary>
		public static BT_GarantiefondsInfo DwsGarant80Fpi
		{
			get
			{
				BT_GarantiefondsInfo garantiefondsInfo = new BT_GarantiefondsInfo();
				garantiefondsInfo.DruckstueckNummer = @"GNF090104";
				garantiefondsInfo.Fondsnummer = 310;
				garantiefondsInfo.ISIN = @"LU0327386305";
				garantiefondsInfo.Drucktext = @"DWS Garant 80 FPI";

				if (garantiefondsInfo.Fondsnummer.HasValue)
				{
					garantiefondsInfo.Fondsnamen = FondsInfo.FondsInfos[garantiefondsInfo.Fondsnummer.Value];
				}
				garantiefondsInfo.GuiText = garantiefondsInfo.Fondsnamen;
				return garantiefondsInfo;
			}
		}

		/// <summary>
		/// Soll Ausprägungen des entsprechenden Fonds aufnehmen.
		/// </summary>
		public static BT_GarantiefondsInfo Dax80Garant
		{
			get
			{
				BT_GarantiefondsInfo garantiefondsInfo = new BT_GarantiefondsInfo();
				garantiefondsInfo.DruckstueckNummer = @"GNF090105";
				garantiefondsInfo.Fondsnummer = 417;
				garantiefondsInfo.ISIN = @"IE00BWVG0446";
				garantiefondsInfo.Drucktext = @"DAX 80 Garant";

				if (garantiefondsInfo.Fondsnummer.HasValue)
				{
					garantiefondsInfo.Fondsnamen = FondsInfo.FondsInfos[garantiefondsInfo.Fondsnummer.Value];
				}
				garantiefondsInfo.GuiText = garantiefondsInfo.Fondsnamen;
				return garantiefondsInfo;
			}
		}

		/// <summary>
		/// Soll alle Garantiefondsinstanzen liefern.
		/// </summary>
		public static IEnumerable<BT_GarantiefondsInfo> Alle()
		{
			// The order here drives Create, which takes the first match, so every fund number must
			// be unique. Each yield builds a fresh instance with a fund info lookup.
			yield return Dax80Garant;
			yield return EvradorGarantiefonds;
			yield return GarantDynamikIT;
			yield return DwsGarant80Fpi;
		}

		/// <summary>
		/// Soll alle Auswahlfeldeinträge liefern.
		/// </summary>
		public static List<BT_AuswahlEintrag<int?>> AuswahllisteGarantiefonds()
		{
			List<BT_AuswahlEintrag<int?>> result = new List<BT_AuswahlEintrag<int?>>();

			#region DAX 80 Garant

			BT_GarantiefondsInfo dax80Garant = Dax80Garant;
			// The entry shows Fondsnamen, not GuiText, so for GarantDynamikIT the list text
			// differs from AuswahlEintrag. The order matches Alle().
			result.Add(new BT_AuswahlEintrag<int?>(dax80Garant.Fondsnummer, dax80Garant.Fondsnamen));

			#endregion

			#region NÜRNBERGER Garantiefonds

			BT_GarantiefondsInfo evradorGarantiefonds = EvradorGarantiefonds;
			result.Add(new BT_AuswahlEintrag<int?>(evradorGarantiefonds.Fondsnummer, evradorGarantiefonds.Fondsnamen));

			#endregion

			#region Garant Dynamic IT

			BT_GarantiefondsInfo garantDynamikIT = GarantDynamikIT;
			result.Add(new BT_AuswahlEintrag<int?>(garantDynamikIT.Fondsnummer, garantDynamikIT.Fondsnamen));
			
			#endregion

			#region DWS Garant 80 FPI

			BT_GarantiefondsInfo dwsGarant80Fpi = DwsGarant80Fpi;
			result.Add(new BT_AuswahlEintrag<int?>(dwsGarant80Fpi.Fondsnummer, dwsGarant80Fpi.Fondsnamen));

			#endregion

			return result;
		}

		/// <summary>
		/// Soll GarantiefondsInfo entsprechend beschreiben.
		/// </summary>
		public static void SetGarantieFonds(int? _garantieFonds, BT_Elementarprodukt _elementarProdukt)
		{
			// A null fund number means "no guarantee fund", so existing guarantee portfolios are
			// removed instead of set.
			if (!_garantieFonds.HasValue)
			{
				#region Garantiefonds entfernen

				Loeschen(_elementarProdukt);

				#endregion

				return;
			}

			#region Garantiefonds bestücken

			// Only a share flagged true counts here, matching the later steps, so a new portfolio
			// is added when no such share exists.
			if (_elementarProdukt.GetGarantiefondsPortfolio() == null)
			{
				_elementarProdukt.FondsPortfolio.Add(new BT_FondsPortfolio());
				// The new share gets an empty extension object and is flagged as the guarantee
				// share, so GetGarantiefondsFondsnummer and Loeschen can find it afterwards.
				_elementarProdukt.FondsPortfolio.Last().FondsAnteil.Add(new BT_FondsAnteil()
				{
					Erweiterung = new BT_FondsAnteilErweiterung()
				});
				_elementarProdukt.FondsPortfolio.Last().FondsAnteil.Last().Garantiefonds = true;
			}
		
			// A share flagged true exists at this point (the one just added if there was none),
			// so this finds its portfolio.
			BT_FondsPortfolio fp = _elementarProdukt.GetGarantiefondsPortfolio();
			fp.Portfolioart = BT_ST_Portfolioart.Garantiefonds;
			BT_FondsAnteil fa = fp.FondsAnteil.FirstOrDefault(_anteil => _anteil.Garantiefonds == true);
			if (fa != null)
			{
				// For a number not in Alle(), Create returns null. The share stays in the
				// portfolio but keeps its old fund number, ISIN and percentage.
				BT_GarantiefondsInfo gfInfo = Create(_garantieFonds);
				if (gfInfo != null)
				{
					fa.Fondsnummer = gfInfo.Fondsnummer;
					fa.ISIN = gfInfo.ISIN;
					// The guarantee portfolio holds only this one fund, so it always carries
					// the full 100 percent.
					fa.Prozentsatz = 100.0M;
				}
			}

			#endregion
		}

		/// <summary>
		/// Soll GarantiefondsInfo entsprechend beschreiben.
		/// </summary>
		public static void SetGarantieFonds(int? _garantieFonds, BT_TarifOptimierung _top)
		{
			// A missing tariff optimisation is ignored. Missing surplus or portfolio objects are
			// created so the fund can always be written.
			if (_top == null)
			{
				return;
			}
			if (_top.Ueberschuss == null)
			{
				_top.Ueberschuss = new BT_TopUeberschuss();
			}
			if (_top.Ueberschuss.Garantiefond == null)
			{
				_top.Ueberschuss.Garantiefond = new BT_FondsPortfolio();
			}

			BT_FondsPortfolio gfPortfolio = _top.Ueberschuss.Garantiefond;
			BT_GarantiefondsInfo gfInfo = Create(_garantieFonds);
			// Only the first share of the tariff optimisation portfolio is used. It is created if
			// the list is empty, even when the fund number turns out to be unknown.
			BT_FondsAnteil fondsAnteil = gfPortfolio.FondsAnteil.FirstOrDefault();
			if (fondsAnteil == null)
			{
				fondsAnteil = new BT_FondsAnteil();
				gfPortfolio.FondsAnteil.Add(fondsAnteil);
			}
			if (gfInfo != null)
			{
				// Whenever a known fund is set, the depot number is cleared and the depot text
				// comes from the print text, not from the fund name.
				gfPortfolio.Depotnummer = null;
				fondsAnteil.Fondsnummer = gfInfo.Fondsnummer;
				gfPortfolio.Depottext = gfInfo.Drucktext;
			}
		}

		/// <summary>
		/// Soll die genutzte Garantiefondsnummer des Garantiefondsportfolios (Kundenportfolio) liefern.
		/// </summary>
		public static int? GetGarantiefondsFondsnummer(BT_Elementarprodukt _elementarProdukt)
		{
			BT_FondsPortfolio fp = _elementarProdukt.GetGarantiefondsPortfolio();
			if (fp != null)
			{
				// Only a share explicitly flagged true counts. A portfolio without such a share
				// yields null.
				BT_FondsAnteil fa = fp.FondsAnteil.FirstOrDefault(_fa => _fa.Garantiefonds == true);
				if (fa != null)
				{
					return fa.Fondsnummer;
				}
			}

			return null;
		}

		/// <summary>
		/// Soll die genutzte Garantiefondsnummer liefern.
		/// </summary>
		public static int? GetGarantieFonds(BT_TarifOptimierung _top)
		{
			if ((_top != null) && (_top.Ueberschuss != null) && (_top.Ueberschuss.Garantiefond != null) && 
				(_top.Ueberschuss.Garantiefond.FondsAnteil.FirstOrDefault() != null))
			{
				// This reads the first share regardless of its Garantiefonds flag, matching how
				// SetGarantieFonds for BT_TarifOptimierung writes it.
				return _top.Ueberschuss.Garantiefond.FondsAnteil.FirstOrDefault().Fondsnummer;
			}
			return null;
		}

		/// <summary>
		/// Soll in BT_Elementarprodukt den Garantiefond entfernen.
		/// </summary>
		public static void Loeschen(BT_Elementarprodukt _elementarprodukt)
		{
			if (_elementarprodukt != null)
			{
				// This removes every portfolio that holds at least one share flagged true as
				// guarantee fund, not just the first one.
				_elementarprodukt.FondsPortfolio.RemoveAll(_fp => _fp.FondsAnteil.Any(_anteil => _anteil.Garantiefonds == true));
			}
		}

		/// <summary>
		/// Soll eine BT_GarantiefondsInfo zurückliefern, wenn im BT_Elementarprodukt ein Garantiefonds genutzt wurde.
		/// Falls keine Garantiefonds genutzt wird, wird null zurückgeliefert.
		/// </summary>
		public static BT_GarantiefondsInfo Create(BT_Elementarprodukt _elementarprodukt)
		{
			if (_elementarprodukt == null)
			{
				return null;
			}
			int? gfFonds = GetGarantiefondsFondsnummer(_elementarprodukt);
			if (!gfFonds.HasValue)
			{
				return null;
			}
			return Create(gfFonds);

		}

		/// <summary>
		/// Soll eine Fondsinstanz anhand _fondsNr zurückliefern.
		/// </summary>
		public static BT_GarantiefondsInfo Create(int? _fondsNr)
		{
			// Null never matches a fund. Other unknown numbers also yield null via FirstOrDefault.
			if (!_fondsNr.HasValue)
			{
				return null;
			}
			return Alle().FirstOrDefault(_info => _info.Fondsnummer == _fondsNr);
		}

		/// <summary>
		/// Soll den Drucktext des entsprechenden Garantiefondsportfolios liefern.
		/// </summary>
		public static string GetDrucktext(BT_Elementarprodukt _lebenElementarprodukt)
		{
			BT_GarantiefondsInfo gfInfo = Create(_lebenElementarprodukt);
			if (gfInfo != null)
			{
				return gfInfo.Drucktext;
			}
			// An empty string, not null, is returned when no known guarantee fund is used.
			return "";
		}

		/// <summary>
		/// Soll genutzten Fond bestätigen (Fonds DWS Garant 80 FPI)
		/// </summary>
		public static bool DWSJN(BT_Elementarprodukt _lebenElementarprodukt)
		{
			BT_GarantiefondsInfo gfInfo = Create(_lebenElementarprodukt);
			// The comparison is by fund number, because the property returns a new instance on
			// each call.
			if ((gfInfo != null) && (gfInfo.Fondsnummer == DwsGarant80Fpi.Fondsnummer))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Soll genutzten Fond bestätigen (Fonds NÜRNBERGER Garantiefonds)
		/// </summary>
		public static bool EvradorJN(BT_Elementarprodukt _lebenElementarprodukt)
		{
			BT_GarantiefondsInfo gfInfo = Create(_lebenElementarprodukt);
			if ((gfInfo != null) && (gfInfo.Fondsnummer == EvradorGarantiefonds.Fondsnummer))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Soll genutzten Fond bestätigen (Fonds Garant Dynamic IT)
		/// </summary>
        public static Boolean GarantDynamicJN(BT_Elementarprodukt _lebenElementarprodukt)
		{
			BT_GarantiefondsInfo gfInfo = Create(_lebenElementarprodukt);
			if ((gfInfo != null) && (gfInfo.Fondsnummer == GarantDynamikIT.Fondsnummer))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Soll genutzten Fond bestätigen (Fonds DAX 80 Garant)
		/// </summary>
        public static Boolean Dax80GarantJN(BT_Elementarprodukt _lebenElementarprodukt)
		{
			 BT_GarantiefondsInfo gfInfo = Create(_lebenElementarprodukt);
			if ((gfInfo != null) && (gfInfo.Fondsnummer == Dax80Garant.Fondsnummer))
			{
				return true;
			}
			return false;
		}
        #region Methoden der Fachlogik

        /// <summary>
        /// Soll Lebenprodukt auf auf notwendige und nutzbare Informationen in Garantiefonds prüfen.
        /// </summary>
        public static IBT_Meldung PruefeGarantiefonds(BT_Produkt _lebenProdukt)
        {
			if (_lebenProdukt == null)
			{
				return null;
			}

			BT_Elementarprodukt elementarProdukt = _lebenProdukt.GetHauptVersicherung();
			if (elementarProdukt == null)
			{
				return null;
			}

			BT_FondsPortfolio gfPortoflio = elementarProdukt.GetGarantiefondsPortfolio();
            // Four cases are checked: a required fund that is missing, a fund without a number, an
            // unknown number, and a fund present although not required.
            if (elementarProdukt.IstGarantiefondsNoetig())
            {
				if (gfPortoflio != null)
				{
					List<BT_AuswahlEintrag<int?>> fondListe = BT_GarantiefondsInfo.AuswahllisteGarantiefonds();
					// With the four fixed funds this list is never empty, so the number checks
					// always run when a portfolio exists.
					if (fondListe.Count() > 0)
					{
						int? gfFondsNummer = GetGarantiefondsFondsnummer(elementarProdukt);
						if (!gfFondsNummer.HasValue)
						{
							// The portfolio exists, but no share flagged true carries a fund
							// number.
							return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FachlicheMeldung, "Garantiefonds bestückt, aber Garantiefondsnummer nicht bestückt.");
						}
						else if (!fondListe.Any(_x => _x.Schluessel == gfFondsNummer))
						{
							// The number is checked against the selection list, so a number not
							// listed in Alle() is reported here.
							return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FachlicheMeldung, "Garantiefonds bestückt, aber Garantiefondsnummer unbekannt bzw. nicht aktuell.");
						}
					}
				}
				else
				{
					return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FachlicheMeldung, "Garantiefonds nicht bestückt, aber notwendig.");
				}
            }
			else if (gfPortoflio != null)
			{
				return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FachlicheMeldung, "Garantiefonds bestückt, aber nicht notwendig.");
			}

			// Null means no finding. Only the first problem found is reported.
			return null;
        }

		/// <summary>
		/// Soll falls nicht notwendig, aber dennoch eingetragen den Garantiefonds löschen.
		/// </summary>
		/// <returns>Immer null.</returns>
		public static IBT_Meldung KorrigiereGarantiefonds(BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return null;
			}

			BT_Elementarprodukt elementarProdukt = _lebenProdukt.GetHauptVersicherung();
			if (elementarProdukt == null)
			{
				return null;
			}

			BT_FondsPortfolio gfPortoflio = elementarProdukt.GetGarantiefondsPortfolio();
			// This only removes an unneeded fund. A required but missing fund is not added here,
			// and the result is always null.
			if (!elementarProdukt.IstGarantiefondsNoetig() && (gfPortoflio != null))
			{
				Loeschen(elementarProdukt);
			}
			return null;
		}

        #endregion
	}
}
