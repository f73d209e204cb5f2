/*
 * Works out premium figures for a health insurance product: a conversion discount for a mandatory
 * care tariff built from transferred values, an estimated conversion discount from forecast net
 * premiums, and the premium history of a product's tariffs. The history path reads premium-history
 * entries through GetBeitraege, matches each tariff to an entry by a composed key in
 * TarifEntwicklung, and hands the matched entries to BeitragsentwicklungHilfsmethode. It produces
 * two developments, one for reference tariffs and one for the booked tariffs, and stores them on
 * the product in place of any earlier ones.
 */
namespace SYRIVO.Net.BL.Kranken
{
	using SYRIVO.Net.BL.KrankenBasis;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using SYRIVO.Net.DM.Basis;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Kranken;
	using SYRIVO.Net.DM.Bipro.Partner;
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using SYRIVO.Net.DM.Zendelio.Kranken;

	public partial class BT_Kranken : BT_KrankenBasis
	{
		/// <summary>
		/// Returns the conversion discount for a care tariff as the current premium minus a premium
		/// that excludes the transferred care reserve, floored by the premium at an earlier entry
		/// age. Zero is returned when the person has no partner data with care transfer values, or
		/// when a divisor would be zero.
		/// </summary>
		private static decimal BerechneUmstellungsRabattPflegePflicht(BT_BTRG _beitraege, BT_Person _person, BT_BTRG.Rabatt _rabatt, int _geschlecht, BT_Tarif _tarif, int _alter)
		{
			// ///////////////////////////////////////////////////////////////////
			Decimal erg = new Decimal(0, 0, 0, false, 1);
			// ///////////////////////////////////////////////////////////////////

			// Fiktiven Umstellungsrabatt ermitteln
			// ///////////////////////////////////////////////////////////////////
			BT_Partnerdaten partnerdaten = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
			// Only the first BT_Partnerdaten entry of the person is used; any further entries are
			// ignored.
			if (
				(partnerdaten != null)
				&&
				(partnerdaten.Uebertragungswerte != null)
				&&
				(partnerdaten.Uebertragungswerte.Pflege != null)
				)
			{
				// All lookups use the tariff, gender and age, except RentenbarwertGesamt, which is
				// always read with gender 0; a null field name yields the premium itself.
				Decimal ksf = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, _alter, _rabatt, true, null, "Kostensatzfaktor"));
				Decimal renteGesamt = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, 0, _alter, _rabatt, true, null, "RentenbarwertGesamt"));
				Decimal kostenpflege = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, _alter, _rabatt, true, null, "StueckkostenPflege"));
				Decimal beitrag = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, _alter, _rabatt, true, null, null));
				Decimal umlage = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, _alter, _rabatt, true, null, "Umlage"));
				Decimal faktorC = Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, _alter, _rabatt, true, null, "FaktorC"));
				// Guards the three divisors used below: the annuity factor renteGesamt / faktorC
				// rounded to four places, and ksf.
				if ((faktorC > 0M) && (Math.Round(renteGesamt / faktorC, 4, MidpointRounding.AwayFromZero) > 0M) && (ksf > 0M))
				{
					// Takes the loaded premium less 12 times care costs and levy, rounded to
					// cents, then subtracts the transferred reference value divided by the annuity
					// factor. It adds the levy back, divides by ksf, and finally adds the care
					// costs divided by ksf. Every intermediate step is rounded to two places away
					// from zero, so changing the order of steps changes the cents.
					Decimal beitragOhnePflege =
						Math.Round(
						(
							Math.Round
							(
								Math.Round
								(
									ksf * beitrag - 12M * kostenpflege - 12M * umlage
								, 2, MidpointRounding.AwayFromZero)
								- Convert.ToDecimal(partnerdaten.Uebertragungswerte.Pflege.Referenzwert) / Math.Round(renteGesamt / faktorC, 4, MidpointRounding.AwayFromZero)
							, 2, MidpointRounding.AwayFromZero)
							+ 12M * umlage
						) / ksf, 2, MidpointRounding.AwayFromZero) + Math.Round((12M * kostenpflege) / ksf, 2, MidpointRounding.AwayFromZero);
					// Entry age comes from calendar years only. For a care start in 2000 and a
					// birth year of 1970 this gives 30; a missing start date gives 0.
					int alterEintritt = partnerdaten.Uebertragungswerte.Pflege.Beginn_DateTime.HasValue ? partnerdaten.Uebertragungswerte.Pflege.Beginn_DateTime.Value.Year - (_person.Geburtsdatum_DateTime.HasValue ? _person.Geburtsdatum_DateTime.Value.Year : 0) : 0;
					// Änderung ->Hinzufügen der Abfrage Teilvollversicherung, PVN1
					int jahre = alterEintritt - ((_tarif.IstPVB() || _tarif.TarifID == BT_Tarif.KV_TARIFE.PVN.ToString() + (1)) ? 2 : 1);
					// Clamps the comparison age to at least 19, which also catches the negative
					// value from a missing start date.
					if (jahre < 19)
					{
						jahre = 19;
					}
					// The premium at the earlier age is a lower bound. Because of this floor, the
					// discount never exceeds beitrag minus that premium.
					Decimal beitragOhnePflege275 =
						Math.Max(beitragOhnePflege,
							Convert.ToDecimal(_beitraege.Beitrag(_tarif.TarifID, _geschlecht, jahre, _rabatt, true, null, null)));
					erg = beitrag - beitragOhnePflege275;
				}
			}
			// ///////////////////////////////////////////////////////////////////
			return erg;
		}
		/// <summary>
		/// Estimates a conversion discount from the BTN0 forecast as the average of two present
		/// values. Each is the net premium increase from the insured-since age to the later age,
		/// times the annuity value at that later age. Returns 0 when no insured-since date is
		/// given.
		/// </summary>
		private double SchaetzeUmstellungsRabatt(DateTime? _versichertSeit, BT_Person _person, BT_KrankenProdukt _produkt)
		{
			// ///////////////////////////////////////////////////////////////////
			double erg = 0;
			// ///////////////////////////////////////////////////////////////////

			BT_BTRG beitraege = GetBeitraege();

			// ///////////////////////////////////////////////////////////////////
			// Fiktiven Umstellungsrabatt ermitteln
			if (_versichertSeit.HasValue)
			{
				// Born 1995 and insured since 2010 gives 15, which the next step raises to 21.
				int alter = _versichertSeit.Value.Year - _person.Geburtsdatum_DateTime.Value.Year;
				if (alter < 21)
				{
					alter = 21;
				}
				// Years between insured-since and product start. For 2010 and 2024 this is 14, so
				// with age 21 the lookups use ages 35 and 34.
				int wartezeit = _produkt.Beginn_DateTime.Value.Year - _versichertSeit.Value.Year;
				// Maps male to 0 and every other value to 1, the same coding the forecast tables
				// expect.
				int geschlecht = _person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;
				String braenche = "BTN0";
				Double betragNeu = beitraege.Prognose(braenche, geschlecht, alter + wartezeit, "Nettopraemie");
				Double betragAlt = beitraege.Prognose(braenche, geschlecht, alter, "Nettopraemie");
				Double barwert1 = beitraege.Prognose(braenche, geschlecht, alter + wartezeit, "Rentenbarwert");
				Double prag1 = (betragNeu - betragAlt) * barwert1;
				Double betragNeu2 = beitraege.Prognose(braenche, geschlecht, alter + wartezeit - 1, "Nettopraemie");
				Double barwert2 = beitraege.Prognose(braenche, geschlecht, alter + wartezeit - 1, "Rentenbarwert");
				Double prag2 = (betragNeu2 - betragAlt) * barwert2;
				// Averaging the values at the two neighbouring ages smooths the estimate between
				// whole years.
				erg = (Double)0.5 * (prag1 + prag2);
			}
			// ///////////////////////////////////////////////////////////////////
			return erg;
		}

		/// <summary>
		/// Finds a tariff's history entry by the key tariff name + M/W + discount code. Names not
		/// in the exclusion list get a U appended, so for an Einzel tariff X and gender 0 the key
		/// is XUMEIN. When nothing matches, the default pair with a null key is returned.
		/// </summary>
		private KeyValuePair<String, BT_BTRG.Beitragsentwicklung>
			TarifEntwicklung(BT_Tarif _tar, int _geschlecht, Dictionary<String, BT_BTRG.Beitragsentwicklung> _wert)
		{
			String tarifname = _tar.TarifID;
			// PLUS in the ID is written as + in the keys, so TOP3PLUS matches TOP3+.
			if (tarifname.Contains("PLUS"))
			{
				tarifname = tarifname.Replace("PLUS", "+");
			} ;
			if (tarifname != BT_Tarif.KV_TARIFE.TOP3.ToString() && tarifname != "TOP3+"
				&& tarifname != BT_Tarif.KV_TARIFE.TOP6.ToString() && tarifname != "TOP6+"
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_NEU.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_NEU_EB.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_NEU_EW.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.TKL_EW.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.TZ_EBEW.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.TZ_EW.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_EB.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.PVB.ToString() && tarifname != "PVN1"
				&& tarifname != BT_Tarif.KV_TARIFE.KIND.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_PLUS.ToString().Replace("PLUS", "+") && tarifname != "MITAKF"
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_BASIS.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_BASIS_EB.ToString()
				&& tarifname != BT_Tarif.KV_TARIFE.KIND_BASIS_PREMIUM.ToString() && tarifname != "SZU"
				&& tarifname != BT_Tarif.KV_TARIFE.WMF.ToString() && !_tar.IstBeihilfeTarif())
				tarifname = tarifname + "U";

			String geschlecht = _geschlecht == 0 ? "M" : "W";
			// Einzel maps to EIN, Gruppen to GRU, Nettotarife to GOP, and anything else to MIT;
			// the same mapping is repeated in Beitragsentwicklung, so both must change together.
			String rabatt = ErmittleRabatt(_tar) == BT_BTRG.Rabatt.Einzel ? "EIN" :
				 ErmittleRabatt(_tar) == BT_BTRG.Rabatt.Gruppen ? "GRU" :
				 ErmittleRabatt(_tar) == BT_BTRG.Rabatt.Nettotarife ? "GOP" : "MIT";

			return _wert.FirstOrDefault(td => td.Key == tarifname + geschlecht + rabatt);
		}

		/// <summary>
		/// Builds the reference and booked-tariff premium developments for one gender and replaces
		/// the product's list with exactly these two, reference first.
		/// </summary>
		private void Beitragsentwicklung(BT_KrankenProdukt _kprodukt, int _geschlecht)
		{
			Dictionary<String, BT_BTRG.Beitragsentwicklung> kranken = new Dictionary<string, BT_BTRG.Beitragsentwicklung>();
			Dictionary<String, BT_BTRG.Beitragsentwicklung> kranken_ohne = new Dictionary<string, BT_BTRG.Beitragsentwicklung>();
			BT_BTRG beitraege = GetBeitraege();
			// The first read with 0 serves only to find the latest introduction year among the
			// product's tariffs.
			Dictionary<String, BT_BTRG.Beitragsentwicklung> dictuni = beitraege.BeitragsHistorieLesen(
				"bthist_dat",
				0);
			// ///////////////////////////////////////////////////////////////////
			// Beitragsentwicklung: ermittle Beginn der Beitragsentwicklungskalkulation
			int jahr = DateTime.Now.Year;
			// Calculation starts in the current year, or in the product's start year if that lies
			// later.
			if (_kprodukt.Beginn_DateTime.HasValue && jahr < _kprodukt.Beginn_DateTime.Value.Year)
			{
				jahr = _kprodukt.Beginn_DateTime.Value.Year;
			}
			int jahrBeitrag = 0;
			// UNDEFINED, PVB, PVN and care tariffs are left out here and in the second loop; both
			// filters must stay identical.
			foreach (BT_Tarif dieser in _kprodukt.Elementarprodukt.OfType<BT_Tarif>().Where(_tar => BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.UNDEFINED && BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.PVB && BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.PVN && !_tar.IstPflegeTarif()))
			{
				KeyValuePair<String, BT_BTRG.Beitragsentwicklung> dictdieser = TarifEntwicklung(dieser, _geschlecht, dictuni);
				// Keeps the largest introduction year seen, starting from 0.
				jahrBeitrag = dictdieser.Value.EinfuehrungsDatum.Year <= jahrBeitrag ? jahrBeitrag : dictdieser.Value.EinfuehrungsDatum.Year;
			}
			// The second read passes that year, and these entries feed both developments.
			Dictionary<String, BT_BTRG.Beitragsentwicklung> dict = beitraege.BeitragsHistorieLesen(
				"bthist_dat",
				jahrBeitrag);
			foreach (BT_Tarif dieser in _kprodukt.Elementarprodukt.OfType<BT_Tarif>().Where(_tar => BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.UNDEFINED && BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.PVB && BT_KrankenBasis.KV_TarifID(_tar.TarifID) != BT_Tarif.KV_TARIFE.PVN && !_tar.IstPflegeTarif()))
			{
				KeyValuePair<String, BT_BTRG.Beitragsentwicklung> dictdieser = TarifEntwicklung(dieser, _geschlecht, dict);
				// A null key means no entry matched, and the tariff is skipped.
				if (dictdieser.Key != null)
				{
					// Tagegeld oder Entlastungsbetrag
					if (dieser.IstTagegeld())
					{
						// KeyValuePair cannot be changed in place, so the edited value is wrapped
						// in a new pair. When a tariff has both a daily allowance and a monthly
						// relief, the relief is written last and wins.
						var x = dictdieser.Value;
						x.Tagegeld = Convert.ToDecimal(dieser.HoleTagegeld());
						dictdieser = new KeyValuePair<String, BT_BTRG.Beitragsentwicklung>(dictdieser.Key, x);
					}
					if (dieser.HoleMonatlicheEntlastung() > 0)
					{
						var x = dictdieser.Value;
						x.Tagegeld = Convert.ToDecimal(dieser.HoleMonatlicheEntlastung());
						dictdieser = new KeyValuePair<String, BT_BTRG.Beitragsentwicklung>(dictdieser.Key, x);
					}
					// Dictionary.Add throws if two tariffs produce the same key.
					kranken_ohne.Add(dictdieser.Key, dictdieser.Value);
					String geschlecht = _geschlecht == 0 ? "M" : "W";
					String rabatt = ErmittleRabatt(dieser) == BT_BTRG.Rabatt.Einzel ? "EIN" :
						 ErmittleRabatt(dieser) == BT_BTRG.Rabatt.Gruppen ? "GRU" :
						 ErmittleRabatt(dieser) == BT_BTRG.Rabatt.Nettotarife ? "GOP" : "MIT";
					// The reference tariff's entry is looked up with the same gender and discount
					// suffix, but without the U.
					if (dictdieser.Value.ReferenzTarif != String.Empty)
					{
						KeyValuePair<String, BT_BTRG.Beitragsentwicklung> dictdieser_ohne =
							dict.FirstOrDefault(_eintrag => _eintrag.Key == dictdieser.Value.ReferenzTarif + geschlecht + rabatt);
						if (dictdieser_ohne.Key != null)
						{
							if (dieser.IstTagegeld())
							{
								var x = dictdieser_ohne.Value;
								x.Tagegeld = Convert.ToDecimal(dieser.HoleTagegeld());
								dictdieser_ohne = new KeyValuePair<String, BT_BTRG.Beitragsentwicklung>(dictdieser_ohne.Key, x);
							}
							if (dieser.HoleMonatlicheEntlastung() > 0)
							{
								var x = dictdieser_ohne.Value;
								x.Tagegeld = Convert.ToDecimal(dieser.HoleMonatlicheEntlastung());
								dictdieser_ohne = new KeyValuePair<String, BT_BTRG.Beitragsentwicklung>(dictdieser_ohne.Key, x);
							}
							kranken.Add(dictdieser_ohne.Key, dictdieser_ohne.Value);
						}
					}
				}
			}
			// Referenztarif
			BT_Beitragsentwicklung referenztarif = new BT_Beitragsentwicklung();
			// The flag separates the reference development from the booked-tariff development
			// built next.
			referenztarif.Referenztarifentwicklung = true;
			referenztarif.Tarifstring = "";
			BT_List<BT_Beitrag> beitragRef = referenztarif.Beitrag;
			BeitragsentwicklungHilfsmethode(beitragRef, kranken, referenztarif, jahr);
			// Mehrleistungstarif
			BT_Beitragsentwicklung mehrleistungstarif = new BT_Beitragsentwicklung();
			mehrleistungstarif.Referenztarifentwicklung = false;
			mehrleistungstarif.Tarifstring = "";
			BT_List<BT_Beitrag> beitragMeh = mehrleistungstarif.Beitrag;
			BeitragsentwicklungHilfsmethode(beitragMeh, kranken_ohne, mehrleistungstarif, jahr);
			// speichere Beitragsentwicklung ab
			if (_kprodukt.Beitragsentwicklung.Count > 0)
			{
				// Clearing first keeps repeated calls from piling up entries.
				_kprodukt.Beitragsentwicklung.Clear();
			}
			_kprodukt.Beitragsentwicklung.Add(referenztarif);
			_kprodukt.Beitragsentwicklung.Add(mehrleistungstarif);
			// ///////////////////////////////////////////////////////////////////
		}
	}
}
