/*
 * Derives the allowed range for the age at which premium increases (dynamics) of a life main
 * insurance must end, applies that range as a check and a correction, and offers static helpers
 * that read or write the dynamic end date on products. The constructor computes limits in a fixed
 * order: first for the insured person, then for the co-insured person, then a combined range that
 * the check and correction members read. The static helpers turn an end age into the first
 * dynamic's expiry date and back, using each person's age at a given date. Messages are built from
 * resource templates and the reason texts kept beside each limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
	public class BT_DynamikEndalterHV : BT_LebenPruefung
	{
		/// <summary>
		/// Field label inserted as the first placeholder of every limit and hint message built
		/// here.
		/// </summary>
		private const string Feldtext = "Dynamik-Endalter";

		#region Prüfparameter

		/// <summary>
		/// Final lower bound for the dynamic end age, filled by InitKombiniert and used by
		/// KorrigiereDynamikEndalter; stays null when no insured person could be evaluated.
		/// </summary>
		public int? MinWertKombiniert { get; set; }

		/// <summary>
		/// Final upper bound, paired with MinWertKombiniert; comparisons against a null bound are
		/// false in C#, so a null bound disables that side of the correction.
		/// </summary>
		public int? MaxWertKombiniert { get; set; }

		public string MaxFehlertextKombiniert { get; set; }

		public string MinFehlertextKombiniert { get; set; }

		public string GrundTextFuerMaxBegrenzungKombiniert { get; set; }

		#endregion Prüfparameter

		#region VP

		/// <summary>
		/// Limits for the insured person alone; null when InitVP returned early, which later turns
		/// the checks that read them into no-ops.
		/// </summary>
		private int? MinVP { get; set; }
		private int? MaxVP { get; set; }

		private string GrundTextFuerMinBegrenzungVP { get; set; }
		private string GrundTextFuerMaxBegrenzungVP { get; set; }

		private string MaxFehlertextVP { get; set; }
		private string MinFehlertextVP { get; set; }

		#endregion VP

		#region MVP

		/// <summary>
		/// Limits for the co-insured person alone, computed by InitMVP in the same way as the
		/// insured person's limits but with a narrower cap rule.
		/// </summary>
		private int? MinMVP { get; set; }
		private int? MaxMVP { get; set; }

		private string GrundTextFuerMaxBegrenzungMVP { get; set; }

		private string MaxFehlertextMVP { get; set; }
		private string MinFehlertextMVP { get; set; }

		#endregion MVP

		public BT_DynamikEndalterHV(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
			: base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
		{
			// Order matters: InitKombiniert reads the limits and texts left by InitVP and InitMVP.
			InitVP();
			InitMVP();
			InitKombiniert();
		}

		private void InitVP()
		{
			// Any missing input (person, birth date, tariff limits, product, main insurance)
			// leaves every VP limit null.
			if (VP == null)
				return;

			DateTime? gebDatum = VP.Geburtsdatum_DateTime;
			if (gebDatum == null)
				return;

			if (TarifBegrenzungen == null)
				return;

			BT_Produkt lProdukt = Lebenprodukt;
			if (lProdukt == null)
				return;
			BT_Elementarprodukt hv = LebenHv;
			if (hv == null)
				return;

			int? _minAlter;
			int? _maxAlter;

			// Only the upper value from the tariff lookup is used here; it is the number of years
			// that must remain between the last increase and the reference end.
			TarifBegrenzungen.SucheDynamikEndalter(lProdukt, out _minAlter, out _maxAlter);

			int? endalter = lProdukt.GetEndalterBeitragszahlung();
			// First estimate: end age of premium payment minus the tariff gap; nullable arithmetic
			// yields null if either operand is null.
			if (endalter != null)
				MaxVP = endalter - _maxAlter;

			int? beitrz = LebenHv.GetBeitragszahlungsdauerInJahren();
			int? beitrzMonate = LebenHv.GetBeitragszahlungsdauerLaufzeitMonate();
			// Partial years are rounded up, e.g. 20 years plus 6 months of premium payment count
			// as 21.
			int? endalterBeitrz = beitrz + ((beitrzMonate > 0) ? 1 : 0);

			int? laufzeit = 0;
			if (LebenHv.Dauer != null)
				laufzeit = LebenHv.Dauer.LaufzeitMonate;
			// Contract term rounded up the same way, so both durations are compared in whole
			// years.
			int? yLaufzeit = LebenHv.DauerInJahren() + ((laufzeit > 0) ? 1 : 0);

			// Only when premiums stop before the contract ends is the limit tied to the premium
			// period; a null on either side makes the comparison false and skips this branch.
			if (endalterBeitrz < yLaufzeit)
			{
				// Example: entry age 30, premium period 21 years, tariff gap 5 gives a latest end
				// age of 46.
				var letztenmaxDynabis = EintrittsalterVP + endalterBeitrz - _maxAlter;

				MaxVP = letztenmaxDynabis;
				GrundTextFuerMaxBegrenzungVP = string.Format("Die letzte Erhöhung darf spätestens {0} Jahre vor Ablauf der Beitragszahlungsdauer erfolgen.", _maxAlter);
				MaxFehlertextVP = string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextVP, MaxVP) + GrundTextHuelle(GrundTextFuerMaxBegrenzungVP);
			}
			// For these tariff kinds the end age is additionally capped at a fixed age, which also
			// supplies a limit when none was derived above.
			if (hv.IstRisikoOderTodesfallversicherung() || hv.IstKapitallebensTarif() || hv is BT_KapitalbildendeVersicherung || hv.IstNES())
			{
				int ablaufDynaMax = 65;
				if (hv.IstN() && hv.IstLebenslangerTarif())
					ablaufDynaMax = 75;
				// The cap only lowers the limit or fills a null one; a smaller derived value, such
				// as 46, is kept.
				if (MaxVP == null || MaxVP > ablaufDynaMax)
				{
					MaxVP = ablaufDynaMax;
					GrundTextFuerMaxBegrenzungVP = string.Format("Die letzte Erhöhung muss spätestens im Alter {0} {1} erfolgen.", MaxVP, AnspracheTextVP);
					MaxFehlertextVP = string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextVP, MaxVP) + GrundTextHuelle(GrundTextFuerMaxBegrenzungVP);
				}
			}

			// Rebuilds the max text so it matches the final MaxVP, whichever branch set it.
			if (MaxVP != null)
				MaxFehlertextVP = string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextVP, MaxVP) + GrundTextHuelle(GrundTextFuerMaxBegrenzungVP);
			// The earliest allowed end age is one year above the entry age.
			MinVP = EintrittsalterVP + 1;
			MinFehlertextVP = string.Format(Properties.Resources.FehlerMinAllgemein, Feldtext, AnspracheTextVP, MinVP) + GrundTextHuelle(GrundTextFuerMinBegrenzungVP);
		}

		private void InitMVP()
		{
			if (MVP == null)
				return;

			DateTime? gebDatum = MVP.Geburtsdatum_DateTime;
			if (gebDatum == null)
				return;

			if (TarifBegrenzungen == null)
				return;

			BT_Produkt lProdukt = Lebenprodukt;
			if (lProdukt == null)
				return;
			BT_Elementarprodukt hv = LebenHv;
			if (hv == null)
				return;

			int? _minAlter;
			int? _maxAlter;

			// Same derivation as InitVP, but based on the co-insured person's entry age.
			TarifBegrenzungen.SucheDynamikEndalter(lProdukt, out _minAlter, out _maxAlter);

			int? eintrittEndalter = EintrittsalterMVP;

			int? endalter = lProdukt.GetEndalterBeitragszahlung();
			if (endalter != null)
				MaxMVP = endalter - _maxAlter;


			int? beitrz = LebenHv.GetBeitragszahlungsdauerInJahren();
			int? beitrzMonate = LebenHv.GetBeitragszahlungsdauerLaufzeitMonate();
			int? endalterBeitrz = beitrz + ((beitrzMonate > 0) ? 1 : 0);

			int? laufzeit = 0;
			if (LebenHv.Dauer != null)
				laufzeit = LebenHv.Dauer.LaufzeitMonate;
			int? yLaufzeit = LebenHv.DauerInJahren() + ((laufzeit > 0) ? 1 : 0);

			if (endalterBeitrz < yLaufzeit)
			{
				var letztenmaxDynabis = eintrittEndalter + endalterBeitrz - _maxAlter;

				MaxMVP = letztenmaxDynabis;
				GrundTextFuerMaxBegrenzungMVP = string.Format("Die letzte Erhöhung darf spätestens {0} Jahre vor Ablauf der Beitragszahlungsdauer erfolgen.", _maxAlter);
				MaxFehlertextMVP = string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextMVP, MaxMVP) + GrundTextHuelle(GrundTextFuerMaxBegrenzungMVP);
			}
			// Only a fixed cap of 65 applies here, and only for these two tariff kinds.
			if (hv.IstRisikoOderTodesfallversicherung() || hv.IstBieneMaja())
			{
				if (MaxMVP == null || MaxMVP > 65)
				{
					MaxMVP = 65;
					GrundTextFuerMaxBegrenzungMVP = string.Format("Die letzte Erhöhung muss spätestens im Alter {0} {1} erfolgen.", MaxMVP, AnspracheTextMVP);
					MaxFehlertextMVP = string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextMVP, MaxMVP) + GrundTextHuelle(GrundTextFuerMaxBegrenzungMVP);
				}
			}

			MinMVP = EintrittsalterMVP + 1;
			// Unlike the VP min text, no reason text is appended.
			MinFehlertextMVP = string.Format(Properties.Resources.FehlerMinAllgemein, Feldtext, AnspracheTextMVP, MinMVP);
		}

		private void InitKombiniert()
		{
			// The combined rules run only when both persons exist and both upper limits are
			// positive.
			if (VP != null && MVP != null && MaxVP != null && MaxMVP != null && MaxMVP > 0 && MaxVP > 0)
			{
				// With joint lives the insured person's limits are the starting point.
				if (LebenHv.HatVerbundeneLeben())
				{
					MinWertKombiniert = MinVP;
					MaxWertKombiniert = MaxVP;
					MinFehlertextKombiniert = MinFehlertextVP;
					MaxFehlertextKombiniert = MaxFehlertextVP;

					if (AltersdifferenzVPzuMVPZumEintrittstermin > 0)
					{
						// falls Versicherte Personen unterschiedliche alt sind, begrenzte Maximumsermittlung ausführen
						int? yBeitrz = LebenHv.GetBeitragszahlungsdauerInJahren();
						int? mBeitrz = LebenHv.GetBeitragszahlungsdauerLaufzeitMonate();
						int? yBeitrzGerundet = yBeitrz + ((mBeitrz > 0) ? 1 : 0);
						// Example: entry ages 40 and 45, 25 premium years, tariff gap 3:
						// GetMaxAbzug returns 5, so the combined maximum is 40 + 25 - 5 = 60.
						int? _maxZuAbzuziehen = GetMaxAbzug();

						int? _maxTemp = EintrittsalterVP + yBeitrzGerundet;
						int? _maxWert = _maxTemp - _maxZuAbzuziehen;

						if (_maxWert != null)
						{
							MaxWertKombiniert = (int)_maxWert;
							GrundTextFuerMaxBegrenzungKombiniert = "Dynamik-Endalter aufgrund Altersdifferenz der versicherten Personen beschränkt.";
							MaxFehlertextKombiniert = string.Format(Properties.Resources.FehlerMaxAllgemeinKurz, Feldtext, MaxWertKombiniert) + GrundTextHuelle(GrundTextFuerMaxBegrenzungKombiniert);
						}
					}
				}

				// This check runs after the joint-lives branch, so for this tariff the co-insured
				// person's limits replace whatever was set there.
				if (LebenHv.IstJuniorSchutzBriefEinVersorger())
				{
					MinWertKombiniert = MinMVP;
					MaxWertKombiniert = MaxMVP;
					MaxFehlertextKombiniert = string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextMVP, MaxWertKombiniert) + GrundTextHuelle(GrundTextFuerMaxBegrenzungKombiniert);
					MinFehlertextKombiniert = string.Format(Properties.Resources.FehlerMinAllgemein, Feldtext, AnspracheTextMVP, MinWertKombiniert);
				}
			}

			// Fallback when neither branch produced a full range; if only one bound is null, both
			// bounds and both texts are replaced by the insured person's values.
			if (VP != null && (MinWertKombiniert == null || MaxWertKombiniert == null))
			{
				// Dyna-Endalter soll nicht überschrieben werden, wenn bereits Werte berechnet wurden von den Einzelwerten
				MinWertKombiniert = MinVP;
				MaxWertKombiniert = MaxVP;
				MinFehlertextKombiniert = MinFehlertextVP;
				MaxFehlertextKombiniert = MaxFehlertextVP;
			}
		}

		/// <summary>
		/// Returns the number of years to subtract from the end of premium payment: the larger of
		/// the tariff gap and the years by which either person would pass age 65 at the end of
		/// premium payment. If a value is null, the tariff gap alone is returned.
		/// </summary>
		private int? GetMaxAbzug()
		{
			int? yBeitrz = LebenHv.GetBeitragszahlungsdauerInJahren();
			int? mBeitrz = LebenHv.GetBeitragszahlungsdauerLaufzeitMonate();
			int? yBeitrzGerundet = yBeitrz + ((mBeitrz > 0) ? 1 : 0);

			int? minDynaVP;
			int? maxDynaVP;

			TarifBegrenzungen.SucheDynamikEndalter(Lebenprodukt, out minDynaVP, out maxDynaVP);

			int? maxAblaufVP = this.EintrittsalterVP + yBeitrzGerundet - 65;
			int? maxAblaufMVP = this.EintrittsalterMVP + yBeitrzGerundet - 65;

			if (maxAblaufVP != null && maxAblaufMVP != null && maxDynaVP != null)
			{
				// Example: ages 40 and 45 with 25 premium years give 0 and 5; the result is then
				// max(tariff gap, 5).
				int maxAblauf = Math.Max((int)maxAblaufVP, (int)maxAblaufMVP);
				return Math.Max((int)maxDynaVP, maxAblauf);
			}
			else
				return maxDynaVP;
		}

		#region Statische Methoden

		/// <summary>
		/// Applies the same end age to each elementary product of the product; a null product does
		/// nothing.
		/// </summary>
		public static void SetDynamikEndalter(BT_Produkt _produkt, IList<BT_Partner> _partnerListe, int? _dynamikEndAlter)
		{
			if (_produkt == null)
				return;
			foreach (BT_Elementarprodukt elProdukt in _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>())
				SetDynamikEndalter(elProdukt, _partnerListe, _dynamikEndAlter);

		}

		/// <summary>
		/// Converts an end age into the first dynamic's dates, based on the insured person's age at
		/// the product start; does nothing if the person, birth date, end age or start date is
		/// missing.
		/// </summary>
		public static void SetDynamikEndalter(BT_Elementarprodukt _elProdukt, IList<BT_Partner> _partnerListe, int? _dynamikEndAlter)
		{
			BT_Person versPerson = null;
			if (_elProdukt != null && _elProdukt.VersichertePerson != null)
				versPerson = BT_Geschaeftsvorgang.GetPartner(_partnerListe, _elProdukt.VersichertePerson.PartnerID) as BT_Person;

			if (versPerson != null && versPerson.Geburtsdatum_DateTime != null && _dynamikEndAlter != null && _elProdukt.Beginn_DateTime != null)
			{
				int lebensalter = versPerson.Geburtsdatum_DateTime.Value.Lebensalter(_elProdukt.Beginn_DateTime.Value);
				// Example: age 35 at start and end age 63 set the expiry 28 years after the start.
				if (lebensalter < _dynamikEndAlter.Value)
				{
					if (_elProdukt.Dynamik.FirstOrDefault() != null)
					{
						_elProdukt.Dynamik.FirstOrDefault().Beginn_DateTime = _elProdukt.Beginn_DateTime;
						_elProdukt.Dynamik.FirstOrDefault().Ablauf_DateTime = _elProdukt.Beginn_DateTime.Value.AddYears(_dynamikEndAlter.Value - lebensalter);
					}
				}
				else if (_elProdukt.Dynamik != null)
				{
					if (_elProdukt.Dynamik.FirstOrDefault() != null)
					{
						// Dynamikbeitrag ist nur zu zahlen, wenn DynaAblauf <> null; hiermit Dynamikbeitrag aus VS NICHT versenden
						_elProdukt.Dynamik.FirstOrDefault().Ablauf_DateTime = null;
					}
				}
			}
		}

		/// <summary>
		/// Unlike SetDynamikEndalter, the expiry is set relative to the main insurance's own expiry
		/// and end age rather than the person's birth date.
		/// </summary>
		public static void SetDynamikEndalterHv(BT_Elementarprodukt _hv, int? _dynamikEndalter)
		{
			if (_hv == null)
				throw new NullReferenceException("SetDynamikEndalterHv benötigt gültiges Leben-Elementarprodukt");

			if (_hv.Beginn_DateTime != null && _hv.Dynamik != null && _hv.Dynamik.Count > 0)
			{
				BT_Dynamik _dyna = _hv.Dynamik.FirstOrDefault();
				if (_dyna == null)
					return;

				// A null end age clears the dynamic expiry.
				if (_dynamikEndalter == null)
				{
					_dyna.Ablauf_DateTime = null;
					return;
				}

				if (_hv.Ablauf_DateTime != null)
				{
					if (_hv.Endalter != null)
					{
						// Example: insurance end age 67 and dynamic end age 60 put the dynamic
						// expiry 7 years before the insurance expiry; without an expiry or end age
						// nothing changes.
						int endalterDifferenz = _dynamikEndalter.Value - _hv.Endalter.Value;
						_dyna.Ablauf_DateTime = _hv.Ablauf_DateTime.Value.AddYears(endalterDifferenz);
					}
				}
			}
		}

		/// <summary>
		/// For company pension products, returns the single end age shared by all elementary
		/// products, or null as soon as two of them disagree.
		/// </summary>
		public static int? GetDynamikEndalterBav(BT_Produkt _produkt, IList<BT_Partner> _partnerListe)
		{
			int? ret = null;

			if (_produkt != null)
			{
				BT_Person hvVersPerson = null;

				foreach (BT_Elementarprodukt elProdukt in _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>())
				{
					int? dynaAlterEp = GetDynamikEndalter(elProdukt, _partnerListe);
					if (dynaAlterEp != null)
					{
						if (ret == null)
							ret = dynaAlterEp;
						else
						{
							int? _ret = ret;
							int? _dynaAlterEp = dynaAlterEp;
							if (_ret != _dynaAlterEp)
							{
								_dynaAlterEp = null;
								return _dynaAlterEp;
							}
						}
					}

					var _isHv = elProdukt.IstHauptversicherung;
					// Remembers the insured person of the main insurance; with several such
					// products the last one wins.
					if (_isHv == true && elProdukt.VersichertePerson != null)
						hvVersPerson = BT_Geschaeftsvorgang.GetPartner(_partnerListe, elProdukt.VersichertePerson.PartnerID) as BT_Person;
				}

				// A product-level dynamic expiry is checked against the value from the elementary
				// products: a mismatch returns null, otherwise the age at that expiry is returned
				// even when no elementary product had a value.
				if (hvVersPerson != null)
				{
					if (hvVersPerson.Geburtsdatum_DateTime != null && _produkt.Dynamik != null && _produkt.Dynamik.Count > 0)
					{
						if (_produkt.Dynamik.FirstOrDefault().Ablauf_DateTime != null)
						{
							int temp = hvVersPerson.Geburtsdatum_DateTime.Value.Lebensalter(_produkt.Dynamik.FirstOrDefault().Ablauf_DateTime.Value);
							if (ret != null)
							{
								if (ret != temp)
								{
									ret = null;
									return ret;
								}
							}
							return temp;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Reads the end age from the first dynamic that has an expiry; null when none has one.
		/// </summary>
		public static int? GetDynamikEndalter(BT_Elementarprodukt _epLeben, IList<BT_Partner> _partnerListe)
		{
			if (_epLeben == null)
				throw new NullReferenceException("GetDynamikEndalter benötigt gültiges Leben-Elementarprodukt");

			if (_partnerListe == null)
				throw new ArgumentNullException("_partnerListe", "GetDynamikEndalter benötigt gültige Partner-Liste");

			BT_Dynamik dynaTemp = _epLeben.Dynamik.FirstOrDefault(_dyn => _dyn.Ablauf_DateTime != null);
			if (dynaTemp == null)
				return null;

			BT_Person vp;
			// For this tariff the co-insured person's age is decisive, otherwise the insured
			// person's.
			if (_epLeben.IstJuniorSchutzBriefEinVersorger())
				vp = _epLeben.GetMitVersichertePerson(_partnerListe);
			else
				vp = _epLeben.GetVersichertePerson(_partnerListe);

			if (vp != null)
			{
				if (vp.Geburtsdatum_DateTime != null)
					return vp.Lebensalter(dynaTemp.Ablauf_DateTime.Value);
			}
			// Without a usable person the result is the difference between the calendar years of
			// dynamic expiry and product start.
			if (_epLeben.Beginn_DateTime != null)
				return dynaTemp.Ablauf_DateTime.Value.Year - _epLeben.Beginn_DateTime.Value.Year;

			return null;
		}

		/// <summary>
		/// Like GetDynamikEndalter, but always uses the co-insured person and has no fallback
		/// without a birth date.
		/// </summary>
		public static int? GetDynamikEndalterMVP(BT_Elementarprodukt _epLeben, IList<BT_Partner> _partnerListe)
		{
			if (_epLeben == null)
				throw new NullReferenceException("GetDynamikEndalterMVP benötigt gültiges Leben-Elementarprodukt");

			if (_partnerListe == null)
				throw new ArgumentNullException("_partnerListe", "GetDynamikEndalterMVP benötigt gültige Partner-Liste");

			BT_Dynamik dynaTemp = _epLeben.Dynamik.FirstOrDefault(_dyn => _dyn.Ablauf_DateTime != null);
			if (dynaTemp == null)
				return null;

			BT_Person versPerson = _epLeben.GetMitVersichertePerson(_partnerListe);
			if (versPerson != null)
			{
				if (versPerson.Geburtsdatum_DateTime != null)
					if (dynaTemp.Ablauf_DateTime != null)
						return versPerson.Lebensalter(dynaTemp.Ablauf_DateTime.Value);
			}

			return null;
		}

		/// <summary>
		/// Fixed default end age of 63, independent of product and persons.
		/// </summary>
		public static int? GetStandardwertDynamikEndalter()
		{
			return 63;
		}

		#endregion Statische Methoden

		/// <param name="_meldung">Gibt über Outputparameter zurück, ob eine Meldung erstellt wurde</param>
		/// <returns>Boolean, ob Endalter geändert wurde.</returns>
		public bool KorrigiereDynamikEndalter(out IBT_Meldung _meldung)
		{
			// Remains null on every path that returns false, so callers get a message only when a
			// value was changed.
			IBT_Meldung meldung = null;
			BT_DynamikHV prueferDyna = new BT_DynamikHV(this.Lebenprodukt, this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.Modul);
			// No correction when dynamics are not allowed for this product or no dynamic option is
			// selected.
			if (!prueferDyna.IstErlaubt())
			{
				_meldung = meldung;
				return false;
			}

			BT_DynamikAuswahl _dyna = BT_DynamikAuswahl.Create(Lebenprodukt);
			if (_dyna == null || _dyna.Schluessel == BT_DynamikAuswahl.KeineDynamik.Schluessel)
			{
				_meldung = meldung;
				return false;
			}

			int? _dynaAlter = null;
			// Company pension products compare the value shared by all elementary products, other
			// products only the main insurance.
			if (Lebenprodukt.IstBav())
				_dynaAlter = GetDynamikEndalterBav(this.Lebenprodukt, this.PartnerListe);
			else
				_dynaAlter = GetDynamikEndalter(this.LebenHv, this.PartnerListe);

			string meldungsText;

			// A missing current value is set to the minimum; if MinWertKombiniert is also null,
			// SetDynamikEndalterHv clears the expiry.
			if (_dynaAlter == null)
			{
				SetDynamikEndalterHv(LebenHv, MinWertKombiniert);
				meldungsText = string.Format(Properties.Resources.HinweisDynamikEndalter, Feldtext, MinWertKombiniert);
				_meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
				return true;
			}

			// Out-of-range values are clamped to the nearer bound; comparisons with a null bound
			// are false and leave the value unchanged.
			if (_dynaAlter < MinWertKombiniert)
			{
				string meldungsTextTemplateDI1 = Properties.Resources.HinweisDynamikEndalter;
				string meldungsTextDI1 = string.Format(meldungsTextTemplateDI1, Feldtext, MinWertKombiniert);
				SetDynamikEndalterHv(LebenHv, MinWertKombiniert);

				_meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsTextDI1);
				return true;
			}
			else if (_dynaAlter > MaxWertKombiniert)
			{
				SetDynamikEndalterHv(LebenHv, MaxWertKombiniert);
				string meldungsTextTemplateDI = Properties.Resources.HinweisDynamikEndalter;
				string meldungsTextDI = string.Format(meldungsTextTemplateDI, Feldtext, MaxWertKombiniert);

				_meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsTextDI);
				return true;
			}

			_meldung = meldung;
			return false;
		}

		/// <summary>
		/// Reports an error when any dynamic runs past the latest allowed end date derived from
		/// MaxVP, or from MaxMVP for the junior protection tariff.
		/// </summary>
		public IBT_Meldung PruefeDynamikEndalter()
		{
			BT_Elementarprodukt teGesetzt = LebenHv;
			BT_Produkt lProdukt = this.Lebenprodukt;
			BT_Person vp = VP;
			int? _minAlter = MaxVP;

			if (_minAlter == null)
				return null;

			// Only runs for a contribution that is not a single payment and has a term in years;
			// otherwise no message.
			BT_Beitrag gueltigerBeitrag = teGesetzt.Beitrag.FirstOrDefault(_x => _x.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6);
			if (gueltigerBeitrag == null || gueltigerBeitrag.Dauer == null || gueltigerBeitrag.Dauer.LaufzeitJahre == 0)
				return null;

			int? _maxAlterPruefwertVersicherung = EintrittsalterVP;

			if (this.LebenHv.IstJuniorSchutzBriefEinVersorger())
			{
				_maxAlterPruefwertVersicherung = EintrittsalterKind;
				vp = MVP;
				_minAlter = MaxMVP;
			}

			if (_maxAlterPruefwertVersicherung != null && _minAlter != null)
			{
				// Years allowed from the start to the latest end, e.g. limit 60 with entry age 35
				// gives 25 years after the main insurance's start.
				int _temp = _minAlter.Value - (int)_maxAlterPruefwertVersicherung;

				//werden Dynamikzeitraum durch die Vertragslaufzeit begrenzt? Wird das spätestmögliche Ende der Dynamik überschritten, erfolgt keine Berechnung
				if (teGesetzt.Beginn_DateTime != null)
				{
					//maximal mögliches Ende der Dynamik
					DateTime maxDynamikAblauf = teGesetzt.Beginn_DateTime.Value.AddYears(_temp);

					//existiert mindestens eine Dynamik mit einem Ablaufdatum, welches später als die maximal mögliche Dynamik ist?
					if (lProdukt.Dynamik.Union(teGesetzt.Dynamik).Any(_dyn => _dyn.Ablauf_DateTime > maxDynamikAblauf))
					{
						// Product-level and main-insurance dynamics are both searched; dynamics
						// without an expiry never match. The message reports the person's age at
						// the latest allowed end date.
						if (vp.Geburtsdatum_DateTime != null)
						{
							int _temp2 = vp.Geburtsdatum_DateTime.Value.Lebensalter(maxDynamikAblauf);
							return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format("PruefeDynamikEndalter: MaxDynamikEndalter: {0}.", _temp2));
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gives a hint when the relevant entry age already reaches MaxVP, leaving no year in which
		/// increases could still run.
		/// </summary>
		public IBT_Meldung PruefeObEintrittsalterHoeherWieErlaubt()
		{
			// For this tariff the child's entry age is compared, but still against the insured
			// person's limit MaxVP.
			if (LebenHv.IstBieneMaja())
			{
				int? _temp = EintrittsalterKind;

				if (MaxVP != null && _temp >= MaxVP)
				{
					string meldungsText = string.Format(Properties.Resources.HinweisMaxEndalterDynamik, MaxVP);

					return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.HinweisDynamikEndaltersManuellKorrigiert, meldungsText);
				}
			}
			else
			{
				int? _temp = EintrittsalterVP;

				if (MaxVP != null && _temp >= MaxVP)
				{
					string meldungsText = string.Format(Properties.Resources.HinweisMaxEndalterDynamik, MaxVP);

					return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.HinweisDynamikEndaltersManuellKorrigiert, meldungsText);
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the person's age at the first possible increase, i.e. the dynamic start plus a
		/// tariff-dependent offset in years; null without birth date or dynamic start.
		/// </summary>
		public static int? DynamikBeginnAlter(BT_Person _person, BT_Elementarprodukt _elProd)
		{
			if (_person != null && _person.Geburtsdatum_DateTime != null)
			{
				DateTime? dynaAlter = BT_DynamikHV.DynamikBeginn(_elProd);
				if (dynaAlter == null)
					return null;

				// Offset defaults to 1 year, 5 for this BU tariff and 2 for funeral cover; a
				// broken insurance year with extra term months also gives 2.
				int dynaDiffToBeginn = 1;
				if (_elProd != null)
				{
					if (_elProd.IstEinsteigerBU())
						dynaDiffToBeginn = 5;
					else if (_elProd.IstBestattungsversorgung())
						dynaDiffToBeginn = 2;
					else if(_elProd.HatGebrochenesVersJahr() && _elProd.Dauer!=null && _elProd.Dauer.LaufzeitMonate>0)               
						dynaDiffToBeginn ++;
				}				
				
				dynaAlter = dynaAlter.Value.AddYears(dynaDiffToBeginn);

				return _person.Lebensalter(dynaAlter.Value);
			}
			return null;
		}

		/// <summary>
		/// Returns the person's age at the dynamic expiry of the elementary product; null when the
		/// birth date or expiry is missing.
		/// </summary>
		public static int? DynamikEndalter(BT_Person _person, BT_Elementarprodukt _elProd)
		{
			if (_person.Geburtsdatum_DateTime != null)
			{
				DateTime? dynaAlter = BT_DynamikHV.DynamikAblauf(_elProd);
				if (dynaAlter != null)
					return _person.Lebensalter(dynaAlter.Value);
			}
			return null;
		}
	}
}
