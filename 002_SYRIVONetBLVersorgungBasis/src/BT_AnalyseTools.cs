/*
 * Groups insurance lines into families so that existing contracts and recommendations can be
 * filtered by a related line, and turns one contract into a fixed row of display strings. Both
 * filters rely on AehnlicheSpartenID. VertragsSpiegel builds its row from Text and
 * BeginnAblaufText, each of which returns exactly two entries, so every non-null row has the same
 * eight positions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.VersorgungBasis
{
	public static class BT_AnalyseTools
	{
		public static IEnumerable<BT_KompositVertrag> GleichartigeBestehendeVertraege(IEnumerable<BT_KompositVertrag> _bestehendeVertraege, BT_ST_RisikoSparte _sparte)
		{
			// Where is lazy, so the matching runs only when the caller enumerates the result.
			return _bestehendeVertraege.Where(_vtrg => AehnlicheSpartenID(_vtrg.ArtID, _sparte));
		}

		public static IEnumerable<BT_Handlungsempfehlung> GleichartigeStatusampeln(IEnumerable<BT_Handlungsempfehlung> _empfehlungen, BT_ST_RisikoSparte _sparte)
		{
			return _empfehlungen.Where(_empf => AehnlicheSpartenID(_empf.RisikoSparte, _sparte));
		}

		/// <summary>
		/// If either side is null, the result is false, so two unset lines never match. Otherwise
		/// the lines match if they are equal or both sit in one of the hard-coded groups below. For
		/// example, Hausrat and HaushaltGlas match, but Hausrat and KFZHaftpflicht do not, because
		/// no group holds both.
		/// </summary>
		private static bool AehnlicheSpartenID(BT_ST_RisikoSparte? _sparte1, BT_ST_RisikoSparte? _sparte2)
		{
			if (!_sparte1.HasValue || !_sparte2.HasValue)
				return false;

			// Equal lines match even when neither belongs to any group.
			if (_sparte1 == _sparte2)
				return true;

			// Hausrat
			BT_ST_RisikoSparte[] _hausrats = new[]{ BT_ST_RisikoSparte.Wohngebaeude,
						  				   			BT_ST_RisikoSparte.Hausrat,
										   			BT_ST_RisikoSparte.HaushaltGlas };
			if (_hausrats.Contains(_sparte1.Value) && _hausrats.Contains(_sparte2.Value))
				return true;

			// Kraftfahrt
			BT_ST_RisikoSparte[] _kraftfahrt = new[]{ BT_ST_RisikoSparte.KFZHaftpflicht,
													  BT_ST_RisikoSparte.Lkw_Versicherung,
													  BT_ST_RisikoSparte.Wohnmobil_Versicherung };
			if (_kraftfahrt.Contains(_sparte1.Value) && _kraftfahrt.Contains(_sparte2.Value))
				return true;

			// Rechtsschutz
			BT_ST_RisikoSparte[] _rechtsschutz = new[]{ BT_ST_RisikoSparte.Rechtschutz,
														BT_ST_RisikoSparte.RechtsschutzGrundstueckMiete,
														BT_ST_RisikoSparte.RechtsschutzVerkehr };
			if (_rechtsschutz.Contains(_sparte1.Value) && _rechtsschutz.Contains(_sparte2.Value))
				return true;

			// Unfall
			BT_ST_RisikoSparte[] _unfall = new[]{ BT_ST_RisikoSparte.PrivateUnfallversicherung,
												  BT_ST_RisikoSparte.PrivateUnfallversicherungMitGewisserGesundBeeintraechtigung,
												  BT_ST_RisikoSparte.UnfallzusatzVersicherung };
			if (_unfall.Contains(_sparte1.Value) && _unfall.Contains(_sparte2.Value))
				return true;

			// Gesundheit
			BT_ST_RisikoSparte[] _gesundheit = new[]{ BT_ST_RisikoSparte.PrivateKrankenversicherungSelbststaendige,
													  BT_ST_RisikoSparte.KrankenversicherungAngestellte,
													  BT_ST_RisikoSparte.PrivateKrankenzusatzversicherung,
													  BT_ST_RisikoSparte.AuslandsKrankenversicherung };
			if (_gesundheit.Contains(_sparte1.Value) && _gesundheit.Contains(_sparte2.Value))
				return true;

			return false;
		}

		/// <summary>
		/// Positions are label, company, sum, deductible, payment mode, amount, start and end. A
		/// missing value is added as null instead of being skipped, so the columns stay aligned. A
		/// null contract leaves the list empty, and the method then returns null.
		/// </summary>
		public static List<string> VertragsSpiegel(this BT_KompositVertrag _risikoVertrag, int? _vertragsIndex)
		{
			List<string> _verg = new List<string>();

			if (_risikoVertrag != null)
			{
				BT_KfzVertrag _kfzVertrag = _risikoVertrag as BT_KfzVertrag;

				string _sparteKennzeichen = "";
				// With index 2, for example, the label becomes "2. " followed by the line's text.
				if (_vertragsIndex.HasValue)
					_sparteKennzeichen = string.Format("{0}. {1}", _vertragsIndex.Value, _risikoVertrag.ArtID.RisikoSparte());
				else
					_sparteKennzeichen = _risikoVertrag.ArtID.RisikoSparte();
				if (_kfzVertrag != null && !string.IsNullOrWhiteSpace(_kfzVertrag.Kennzeichen))
					_sparteKennzeichen += " " + _kfzVertrag.Kennzeichen;
				// This replaces the whole label, including any index prefix, with a fixed text.
				if (_risikoVertrag.ArtID == BT_ST_RisikoSparte.Hausrat_InventarUndGebaeudeversicherung)
					_sparteKennzeichen = "Hausrat";

				_verg.Add(_sparteKennzeichen);
				_verg.Add(_risikoVertrag.Gesellschaft());
				_verg.Add(_risikoVertrag.Vertragssumme.HasValue ? _risikoVertrag.Vertragssumme.Value.ToString("N0") : null);

				if (_kfzVertrag != null)
				{
					// Shows the partial and full cover deductibles, each rounded to whole numbers.
					// With TK 150 and VK 500 the result is "TK 150, VK 500". With only VK set it
					// is "VK 500". The full cover check comes first, so the partial-only branch
					// runs only when that check fails.
					StringBuilder _teilVollkasko = null;
					if (_kfzVertrag.IstHaftpflichtTeilkaskoVollkasko())
					{
						if (_kfzVertrag.SelbstbeteiligungTK.HasValue)
						{
							_teilVollkasko = new StringBuilder("TK ");
							_teilVollkasko.Append(_kfzVertrag.SelbstbeteiligungTK.Value.ToString("N0"));
						}
						if (_kfzVertrag.SelbstbeteiligungVK.HasValue)
						{
							if (_teilVollkasko == null)
								_teilVollkasko = new StringBuilder("VK ");
							else
								_teilVollkasko.Append(", VK ");
							_teilVollkasko.Append(_kfzVertrag.SelbstbeteiligungVK.Value.ToString("N0"));
						}
					}
					else if (_kfzVertrag.IstHaftpflichtTeilkasko())
					{
						if (_kfzVertrag.SelbstbeteiligungTK.HasValue)
						{
							_teilVollkasko = new StringBuilder("TK ");
							_teilVollkasko.Append(_kfzVertrag.SelbstbeteiligungTK.Value.ToString("N0"));
						}
					}

					// Adds null when no deductible applies, so the column is kept.
					_verg.Add(_teilVollkasko == null ? null : _teilVollkasko.ToString());
				}
				else
					_verg.Add(_risikoVertrag.Selbstbeteiligung.HasValue ? _risikoVertrag.Selbstbeteiligung.Value.ToString("N2") : null);

				// Prefers the gross total premium. If it is missing, the next step falls back to
				// the net premium.
				BT_Beitrag _betrag = _risikoVertrag.Beitrag.Where(_btrg => _btrg.ArtID == (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)).FirstOrDefault();
				if (_betrag == null)
					_betrag = _risikoVertrag.Beitrag.Where(_btrg => _btrg.ArtID == (BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)).FirstOrDefault();
				if (_betrag != null)
					_verg.AddRange(_betrag.Text(false));
				else
				{
					// These two nulls stand in for the payment mode and amount that Text would
					// have returned.
					_verg.Add(null);
					_verg.Add(null);
				}

				_verg.AddRange(_risikoVertrag.BeginnAblaufText());
			}

			// If every entry is null or whitespace, the method returns null instead of an empty
			// row.
			if (!_verg.Any(_eintrag => !string.IsNullOrWhiteSpace(_eintrag)))
				return null;

			return _verg;
		}

		/// <summary>
		/// Index 0 holds the payment mode and index 1 the amount with two decimals. " EUR" is added
		/// only when requested and the currency is Euro or unset. A null premium yields two nulls.
		/// </summary>
		public static string[] Text(this BT_Beitrag _beitrag, bool _mitWaehrung)
		{
			string[] _text = new string[2];

			if (_beitrag != null)
			{
				_text[0] = _beitrag.Zahlungsweise.Zahlweise();
				if (_beitrag.Betrag.HasValue)
				{
					StringBuilder _betragText = new StringBuilder(_beitrag.Betrag.Value.ToString("N2"));
					if (_mitWaehrung && (_beitrag.Waehrung == BT_ST_Waehrungsschluessel.Euro_EUR || _beitrag.Waehrung == null))
						_betragText.Append(" EUR");
					_text[1] = _betragText.ToString();
				}
			}

			return _text;
		}

		public static string[] BeginnAblaufText(this BT_Produktbaustein _produktBaustein)
		{
			// Index 0 holds the start date as day.month.year, and index 1 holds the end text. Both
			// stay null for a null module.
			string[] _ablaufText = new string[2] { null, null };

			if (_produktBaustein != null)
			{
				if (_produktBaustein.Beginn_DateTime.HasValue)
					_ablaufText[0] = _produktBaustein.Beginn_DateTime.Value.ToString("dd.MM.yyyy");
				_ablaufText[1] = _produktBaustein.AblaufText();
			}

			return _ablaufText;
		}
	}
}
