/*
 * Builds the list of tariff identifiers that fit the customer's wishes and contract data. The
 * static ErzeugeListe creates a short-lived instance around the given Vorgaben, and ErstelleListe
 * picks exactly one wish branch. Each branch narrows its result by the civil-servant flag,
 * immediate start and single premium, and returns a fresh list. Every result, including the empty
 * list when no wish is set, then passes through BeachteGarantierteRentensteigerung, which sorts
 * entries by the guaranteed pension increase option.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
	internal class AllePassendeTarifeFactory
	{
		private readonly Vorgaben _vorgabe;

		private AllePassendeTarifeFactory(Vorgaben vorgabe)
		{
			_vorgabe = vorgabe;
		}

		private Vorgaben Vorgabe
		{
			get { return _vorgabe; }
		}

		/// <summary>
		/// A new instance is created per call, so nothing is carried over from one call to the
		/// next.
		/// </summary>
		public static List<string> ErzeugeListe(Vorgaben vorgabe)
		{
			var factory = new  AllePassendeTarifeFactory(vorgabe);
			return factory.ErstelleListe();
		}

		private List<string> ErstelleListe()
		{
			var allePassendenTarife = new List<string>();

			var istBeamter = Vorgabe.Daten.Konzerndaten.Beamten;

			// The order of checks sets the priority: an Ablaufleistung or TodesfallleistungRente
			// wish wins over Todesfallleistung, which wins over Invalidenleistung. If none is set,
			// the list stays empty.
			if (Vorgabe.Wunsch.Ablaufleistung || Vorgabe.Wunsch.TodesfallleistungRente) 
			{
				allePassendenTarife = istBeamter ? GetBeamtenAblaufTarife() : GetAblaufTarife();
			}
			else if (Vorgabe.Wunsch.Todesfallleistung)
			{
				allePassendenTarife = GetRisikoTarife();
			}
			else if (Vorgabe.Wunsch.Invalidenleistung)
			{
				allePassendenTarife = GetInvalidenTarife();
			}
			// Runs for every branch, so the D/non-D selection applies to risk and invalidity
			// tariffs as well.
			allePassendenTarife = BeachteGarantierteRentensteigerung(allePassendenTarife);

			return allePassendenTarife;
		}

		private List<string> GetBeamtenAblaufTarife()
		{
			var hinterbliebenenrente = Vorgabe.Wunsch.TodesfallleistungRente;
			var sofortbeginnend = Vorgabe.Daten.TermineUndDauern.Sofortbeginnend;
			var einmalbeitrag = Vorgabe.Daten.Zahlweisen.Einmalbeitrag;

			// The checks run in a fixed order: survivor pension, then immediate start, then single
			// premium. A civil servant with a survivor pension wish therefore gets an empty list,
			// even with immediate start or single premium.
			if (hinterbliebenenrente)
			{
				return new List<string>();
			}
			// The single-premium variants with suffix "E" are only reached when the contract does
			// not start immediately.
			if (sofortbeginnend)
			{
				return new List<string> { "NBR2904" };
			}
			if (einmalbeitrag)
			{
				return new List<string> { "NBR2901E" };
			}
			return new List<string> { "NBR2901", "NBR2901BIV", "NBFR2910S", "NBFR2910" };
		}

		private List<string> GetAblaufTarife()
		{
			var hinterbliebenenrente = Vorgabe.Wunsch.TodesfallleistungRente;
			var ablaufrente = Vorgabe.Wunsch.AblaufleistungRente;
			var sofortbeginnend = Vorgabe.Daten.TermineUndDauern.Sofortbeginnend;
			var einmalbeitrag = Vorgabe.Daten.Zahlweisen.Einmalbeitrag;

			// A survivor pension wish is handed to its own sub-selection before the
			// immediate-start and single-premium checks run.
			if (hinterbliebenenrente)
			{
				return GetHinterbliebeneRentenAblaufTarife();
			}
			if (sofortbeginnend)
			{
				return new List<string> {"NR2903", "NR2904" };
			}

			if (einmalbeitrag)
			{
				return new List<string> { "NR2901VE",
                                      "NR2901E",
                                      "NR2901BIVE",
                                      "NFR2970VSE",
                                      "NFR2910E",
                                      "NR2961E",
                                      "NR2961VE",
                                      "NR2961BIVE",
                                      "NIR2901VE",
                                      "NIR2901BIVE" };
			}

			if (ablaufrente)
			{
				return new List<string> { "NR2901V",
                                      "NR2901",
                                      "NR2951",
                                      "NR2951V",
                                      "NR2901BIV",
                                      "NFR2910",
                                      "NFR2970VS",
                                      "NFR2970BIVS",
                                      "NR2961V",
                                      "NR2961DV",
                                      "NR2961",
                                      "NR2961BIV",
                                      "NIR2901V", 
                                      "NIR2901BIV" };
			}

			return new List<string> { "NR2901V",
                                   "NR2901",
                                   "NR2951",
                                   "NR2951V",
                                   "NR2901BIV",
                                   "NFR2910",
                                   "NFR2970VS",
                                   "NFR2970BIVS",
                                   "NR2961V",
                                   "NR2961DV",
                                   "NR2961",
                                   "NR2961BIV",
                                   "NIR2901V", 
                                   "NIR2901BIV" };
		}

		private List<string> GetHinterbliebeneRentenAblaufTarife()
		{
			var sofortbeginnend = Vorgabe.Daten.TermineUndDauern.Sofortbeginnend;
			var einmalbeitrag = Vorgabe.Daten.Zahlweisen.Einmalbeitrag;

			// The same precedence as the other branches: immediate start beats single premium.
			if (sofortbeginnend)
			{
				return new List<string> { "NR2906" };
			}
			if (einmalbeitrag)
			{
				return new List<string> { "NR2905E" };
			}

			return new List<string> { "NR2905" };
		}

		private List<string> GetRisikoTarife()
		{
			var einmalbeitrag = Vorgabe.Daten.Zahlweisen.Einmalbeitrag;

			// Civil servants get "NB2901" whether or not a single premium is chosen. For everyone
			// else, a single premium yields no risk tariff.
			if (Vorgabe.Daten.Konzerndaten.Beamten)
			{
				return new List<string> { "NB2901" };
			}
			if (einmalbeitrag)
			{
				return new List<string>();
			}
			return new List<string> { "N2901"};
		}

		private List<string> GetInvalidenTarife()
		{
			var beamter = Vorgabe.Daten.Konzerndaten.Beamten;
			var einmalbeitrag = Vorgabe.Daten.Zahlweisen.Einmalbeitrag;
			// True only when BuAuspraegung equals EM_EM. In that case the BSBU/SBU tariffs are
			// left out and only the risk tariff is returned.
			var istGesetzlichBeamter = Vorgabe.Daten.BuDaten.BuAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM;

			if (beamter)
			{
				if (istGesetzlichBeamter)
				{
					return new List<string> { "NB2901" };
				}
				return new List<string> { "BSBU2900C", "NB2901" };
			}
			if (einmalbeitrag)
			{
				return new List<string>();
			}

			if (istGesetzlichBeamter)
			{
				return new List<string> { "N2901" };
			}
			return new List<string> { "SBU2900C","SBU2900DC", "N2901" };
		}

		/// <summary>
		/// First keeps the identifiers containing "D" if GarantierteRentensteigerung is set,
		/// otherwise those without "D". It then appends, in input order, every identifier
		/// containing "N" but not "BU" that is not already present. Example:
		/// {"SBU2900C","SBU2900DC","N2901"} with the flag set gives {"SBU2900DC"}, then "N2901" is
		/// appended. Without the flag it gives {"SBU2900C","N2901"} and the loop adds nothing.
		/// </summary>
		private List<string> BeachteGarantierteRentensteigerung(IEnumerable<string> alleTarife)
		{
			List<string> entgegenWunschTarife;

			if (Vorgabe.Daten.Tarifauswahl.GarantierteRentensteigerung)
			{
				entgegenWunschTarife = alleTarife.Where(x => x.Contains("D")).ToList();
			}
			else
			{
				entgegenWunschTarife = alleTarife.Where(x => !x.Contains("D")).ToList();
			}

			// The test is ordinal and case-sensitive. Entries added here land at the end, so the
			// output order can differ from the input order.
			foreach (var tarif in alleTarife.Where(x => x.Contains("N") && !x.Contains("BU")))
			{
				if (!entgegenWunschTarife.Contains(tarif))
				{
					entgegenWunschTarife.Add(tarif);
				}
			}
			return entgegenWunschTarife;
		}
	}
}
