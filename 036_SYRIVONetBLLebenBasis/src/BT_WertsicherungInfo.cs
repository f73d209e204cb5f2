/*
 * Defines a fixed set of value-protection levels, "keine" with key 0 and "80 " with key 80, and
 * maps them to and from two data models: the fund portfolio of an elementary product and the
 * surplus block of a tariff optimisation. The Create overloads resolve an entry from a key, a text
 * or one of those models, and the FuelleBipro overloads write a key back after checking that it
 * belongs to the set. KorrigiereWertsicherung combines the two: it reads the stored level, checks
 * permission, then clamps or clears it and reports any change as a hint message. Each access to
 * Keine or AchtzigProzent builds a new object, so entries are compared by key or text, never by
 * reference.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis {
	public class BT_WertsicherungInfo : BT_InfoBasis {
		#region Konstruktor

		/// <summary>
		/// The constructor is private, so Keine and AchtzigProzent are the only ways to obtain
		/// instances.
		/// </summary>
		private BT_WertsicherungInfo(string _text, int? _schluessel) : base(_text) {
			Schluessel = _schluessel;
		}

		#endregion

		#region Properties

		public int? Schluessel { get; set; }

		#endregion

		#region Instanzen

		public static BT_WertsicherungInfo Keine => new BT_WertsicherungInfo("keine", 0);
		public static BT_WertsicherungInfo AchtzigProzent => new BT_WertsicherungInfo("80 ", 80);

		#endregion

		#region Methoden

		public static IEnumerable<BT_WertsicherungInfo> Alle() {
			yield return Keine;
			yield return AchtzigProzent;
		}

		/// <summary>
		/// A null key gives null, and a key outside the set (for example 50) also gives null
		/// because no entry matches.
		/// </summary>
		public static BT_WertsicherungInfo Create(int? _schluessel) {
			if(_schluessel == null)
				return null;

			return Alle().FirstOrDefault(_info => {
												     if (_info.Schluessel != _schluessel)
													     return false;

												     return (_info.Schluessel == null) == (_schluessel == null);
											     });
		}

		/// <summary>
		/// Matching is exact and case-sensitive, so "80" without the trailing space does not find
		/// AchtzigProzent.
		/// </summary>
		public static BT_WertsicherungInfo Create(string _text) {
			if(string.IsNullOrWhiteSpace(_text))
				return null;

			return Alle().FirstOrDefault(_info => _info.Text == _text);
		}

		#region Bipro

		public static BT_WertsicherungInfo Create(BT_Elementarprodukt _elementarprodukt) {
			if (_elementarprodukt == null)
				return null;

			var tempWert = _elementarprodukt.GetWertsicherung();

			return !tempWert.HasValue ? null : Create((int?) tempWert);
		}

		#endregion

		#region Nvg

		/// <summary>
		/// The flag selects which of the two surplus fields is read, and FuelleBipro must be called
		/// with the same flag to write back to that field.
		/// </summary>
		public static BT_WertsicherungInfo Create(BT_TarifOptimierung _top, bool _istOptimumGarant) {
			if (_top == null || _top.Ueberschuss == null)
				return null;

			decimal? tempWert = null;
			if (_istOptimumGarant) {
				tempWert = _top.Ueberschuss.HoechstandsicherungOptimumGarant;
			}
			else {
				tempWert = _top.Ueberschuss.HoechstandsicherungDoppelInvest;
			}

			// Casting decimal? to int? drops the fraction, so a stored 80.9 resolves to the 80
			// entry.
			return !tempWert.HasValue ? null : Create((int?)tempWert);
		}
		#endregion

		#endregion

		#region Fuelle

		/// <summary>
		/// Does nothing if the product has no portfolio entries or no investment portfolio. A
		/// non-null key that is not in the set leaves the field unchanged, and a null key clears
		/// it.
		/// </summary>
		public static void FuelleBipro(int? _schluessel, BT_Elementarprodukt _elementarprodukt) {
			if (_elementarprodukt == null || _elementarprodukt.FondsPortfolio == null || _elementarprodukt.FondsPortfolio.Count == 0)																						
				return;	

			SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio fondsPorfolio = _elementarprodukt.GetInvestmentanlagePortfolio();

			if (fondsPorfolio == null)
				return;

			if (_schluessel.HasValue) {
				var info = Alle().FirstOrDefault(_info => {
															if (_info.Schluessel != _schluessel)
																return false;

															return (_info.Schluessel == null) == (_schluessel == null);
														});
				if (info == null) return;
				fondsPorfolio.Hoechststandsicherung = _schluessel == null ? (decimal?) null : _schluessel.Value;
			}
			else {
				fondsPorfolio.Hoechststandsicherung = null;
			}
		}

		public static void FuelleBipro(int? _schluessel, BT_TarifOptimierung _top, bool _istOptimumGarant) {
			if (_top == null || _top.Ueberschuss == null)
				return;

			if (_schluessel.HasValue) {
				var info = Alle().FirstOrDefault(_info => {
															if (_info.Schluessel != _schluessel)
																return false;

															return (_info.Schluessel == null) == (_schluessel == null);
														});
				if (info == null) return;
				if (_istOptimumGarant)
					_top.Ueberschuss.HoechstandsicherungOptimumGarant = _schluessel == null ? (decimal?) null : _schluessel.Value;
				else
					_top.Ueberschuss.HoechstandsicherungDoppelInvest = _schluessel == null ? (decimal?)null : _schluessel.Value;
			}
			else {
				if (_istOptimumGarant)
					_top.Ueberschuss.HoechstandsicherungOptimumGarant = null;
				else
					_top.Ueberschuss.HoechstandsicherungDoppelInvest = null;
			}

		}
		#endregion

		#region Liste
		/// <summary>
		/// Yields selection items in the order of Alle, so the value-0 entry comes first.
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<int?>> Liste() {
			foreach (var info in Alle())
				yield return info.AuswahlEintrag;
		}

		public BT_AuswahlEintrag<int?> AuswahlEintrag => new BT_AuswahlEintrag<int?>(Schluessel, Text);

		#endregion

		#region Korrektur

		#region Hilfsmethoden

		/// <summary>
		/// Permission needs both the product rule and the absence of the user right that locks
		/// value protection.
		/// </summary>
		public static bool IstWertsicherungErlaubt(BT_Elementarprodukt _elementarprodukt, IBT_Benutzer _aktuellerBenutzer) {
			if (_elementarprodukt == null)
				return false;

			if (!_elementarprodukt.IstWertsicherungErlaubt())
				return false;

			return !_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WertsicherungSperren);
		}

		private static string Feldtext = "Wertsicherung";

		#endregion

		/// <summary>
		/// Returns true only when it changed the stored level, and then _meldung carries the hint.
		/// Every other path returns false with a null message.
		/// </summary>
		public static bool KorrigiereWertsicherung(BT_Elementarprodukt _elementarprodukt, IBT_Benutzer _aktuellerBenutzer, out IBT_Meldung _meldung) {
			IBT_Meldung meldung = null;
			var wertsicherung = Create(_elementarprodukt);

			if (IstWertsicherungErlaubt(_elementarprodukt, _aktuellerBenutzer))
			{
                var liste = Liste();
				var tempCountKeineWertssicherung = liste.Count();
				if (tempCountKeineWertssicherung == 0)
				{
					_meldung = meldung;
                    // With no levels to offer, any stored value is cleared.
                    FuelleBipro(null, _elementarprodukt);
					return false;
				}
				// With the current entries, min is 0 and max is 80.
				var min = liste.Min(_x => _x.Schluessel);
				var max = liste.Max(_x => _x.Schluessel);
				var gespeichert = (int?) _elementarprodukt.GetWertsicherung();
				// Because the lowest level is 0, a missing value is treated as "keine" and is left
				// unset without a message.
				if (min == 0 && gespeichert == null)
				{
					_meldung = meldung;
					return false;
				}

				// A level inside the range that is not listed reads back as null here and is raised
				// to the minimum. With levels 0 and 80, a stored value of 50 therefore becomes 0.
				if (gespeichert == null || gespeichert < min || (wertsicherung == null && gespeichert <= max))
				{
					FuelleBipro(min, _elementarprodukt);
                    string meldungText = string.Format(Resources.HinweisWertssicherung, Feldtext, min);
				    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungText);
                    return true;
				}

				// A stored 95 has no matching entry and is above 80, so it is lowered to 80.
				if (gespeichert > max)
				{
					FuelleBipro(max, _elementarprodukt);
                    string meldungText = string.Format(Resources.HinweisWertssicherung, Feldtext, max);
				    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungText);
                    return true;
				}

				// A stored value that matches an entry (0 or 80) is kept unchanged.
				_meldung = null;
				return false;
			}


			// When protection is not permitted, only a value that resolves to an entry triggers
			// the message naming the tariff. Unmatched values such as 50 fall through and are
			// cleared silently.
			if (wertsicherung?.Schluessel != null) {
				FuelleBipro(null, _elementarprodukt);
                string meldungText = string.Format("Der Einschluss einer Wertsicherung ist bei Tarif '{0}' nicht zugelassen und wurde gelöscht.", _elementarprodukt.Bezeichnung);
                _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungText);
                return true;
			}


			_meldung = meldung;
            FuelleBipro(null, _elementarprodukt);
			return false;
		}
		#endregion
	}
}
