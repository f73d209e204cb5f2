/*
 * Checks a car insurance request for plausibility, adding each finding as a message to the list
 * inherited from the base class and writing derived values back into the product.
 * ValidiereFahrzeug is the entry point. It first requires liability cover on the vehicle, either
 * in this product or in another product for the same vehicle. It returns early when the elementary
 * product contains a disallowed benefit. Otherwise it runs the checks in a fixed order. Along the
 * way it looks up type and regional classes through the DAO, forces the mileage class for season
 * plates, and removes add-on options whose conditions fail.
 */
using System;
using System.Linq;
using BiPROEnumModell.Allgemein;
using BiPROEnumModell.Kraftfahrt;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using BusinesslogikDAO;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt
{
	/// <summary>
	/// Plausibilisierung von Fahrzeugdaten.
	/// </summary>
	internal class PlausiPKW : PlausiKFZ, IPlausiFahrzeug
	{
		/// <summary>
		/// Referenz auf das Fahrzeug.
		/// </summary>
		protected IBiPROZugriffPKW PkwZugriff
		{
			get
			{
				// The direct cast throws InvalidCastException when the vehicle access is not a PKW
				// access; a null vehicle access passes through as null.
				return (IBiPROZugriffPKW) KFZProduktZugriff.FahrzeugZugriff;
			}
		}

		/// <summary>
		/// Every message raised by the checks of this instance goes into meldungsListe, which is
		/// handed to the base class.
		/// </summary>
		public PlausiPKW(IBiPROZugriffProduktKFZ produktZugriff, BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung> meldungsListe)
			: base(produktZugriff, meldungsListe)
		{
		}

		/// <summary>
		/// Only the first branch reports a missing liability cover; in that case none of the other
		/// checks run.
		/// </summary>
		public virtual void ValidiereFahrzeug()
		{
			if (!hatAuchHaftpflicht())
			{
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FahrzeugOhneHpNichtModellierbar);
			}
			else
			{
				// Returns before any derived value is written, so the product keeps its type
				// classes, regional classes and options unchanged.
				if (ElementarproduktBeinhaltetUnzulässigeLeistung())
				{
					return;
				}

				ValidiereTarifgeneration();
				// The start date may be null; then both the type class and the regional class
				// lookups are skipped, because both need a date.
				var beginn = ValidiereVersicherungsBeginn();
				if (beginn != null) BestimmeTypklassen(beginn.Value);
				ValidiereErstzulassung();

				// Die Validierungen von Saisonkennzeichen und Kilometerklasse müssen in dieser Reihenfolge ablaufen,
				// da die Kilometerklasse auf 4 (0,1-30000) gezwungen wird, falls ein Saisonkennzeichen angegeben wurde.
				SetKilometerklasseBeiSaisonkennzeichen();
				ValidiereSaisonkennzeichen();

				ValidiereVersicherungsAblauf();

				ValidiereZahlweg();
				ValidiereZahlweise();

				ValidiereObKaskoVersicherungenGleichzeitigVorkommen();

				// Receives the start date so that the regional class lookup inside the address
				// check can use it.
				ValidiereAnschriftDesVNs(beginn);
				ValidiereObHalterAbwchVonVNIstGesetzt();
				FühreSFKEinstufungDurch();
				ErgänzeUndValidiereZusatzOptionen();
				ValidiereWohnungseigentum();
				ValidiereFahrzeugNutzer();

				// Tariff level and contribution rate are determined last, after the classes, the
				// SF classification and the option changes above have been written into the
				// product.
				BestimmeTarifstufe();
				BestimmeBeitragssatz();
			}			
		}

		/// <summary>
		/// Reports only when the flag is unset (null); a stored false passes.
		/// </summary>
		private void ValidiereObHalterAbwchVonVNIstGesetzt()
		{
			if (KFZProduktZugriff.FahrzeugZugriff.GetHalterAbweichendVonVersicherungsnehmer() == null)
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzHalterNichtSpezifiziert);
		}

		/// <summary>
		/// A missing address yields a single message and skips the postcode, town and regional
		/// class steps.
		/// </summary>
		private void ValidiereAnschriftDesVNs(DateTime? beginn)
		{
			if (!KFZProduktZugriff.HatDerVersicherungsnehmerEineAdresse())
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzVnWohnsitznahmeNichtModellierbar);
			else
			{
				var plz = ProduktZugriff.GetPlzDesVersicherungsNehmers();
				var wohnort = ProduktZugriff.GetWohnortDesVersicherungsNehmers();

				if (String.IsNullOrEmpty(plz))
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VnAdressePlzFehlt);

				// The null-conditional makes a null postcode fail this length test too, so an
				// empty or null postcode produces both the missing and the wrong message. "1234"
				// produces only the wrong message.
				if (plz?.Length != 5)
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VnAdressePlzFalsch);
				}

					if (String.IsNullOrEmpty(wohnort))
						FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VnAdresseOrtFehlt);

					// The lookup still runs for a postcode of the wrong length, such as "1234",
					// because only emptiness and a missing date block it.
					if (beginn != null && !string.IsNullOrEmpty(plz) && !string.IsNullOrEmpty(wohnort)) BestimmeRegionalklassen(beginn.Value, plz, wohnort);
			}
		}

		/// <summary>
		/// Flags partial cover in this product combined with comprehensive cover anywhere on the
		/// vehicle, or the reverse. It also flags a product holding both parts, because
		/// hatAuchVollkasko returns true at once when this product has comprehensive cover.
		/// </summary>
		private void ValidiereObKaskoVersicherungenGleichzeitigVorkommen()
		{
			if ((KFZProduktZugriff.ElementarproduktKfzKTZugriff != null && hatAuchVollkasko()) ||
				(KFZProduktZugriff.ElementarproduktKfzKVZugriff != null && hatAuchTeilkasko()))
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NurEineKaskoversicherungZulaessig);
		}

		/// <summary>
		/// Applies only to official season plates. The first failing check adds its message and
		/// returns false, so later checks are skipped.
		/// </summary>
		private bool ValidiereSaisonkennzeichen()
		{
			var kennzeichenart = PkwZugriff.GetKennzeichenart();
			if (BT_ST_Kennzeichenart.AmtlichesSaisonkennzeichen_ZS.Equals(kennzeichenart))
			{
				var monatVon = PkwZugriff.GetSaisonKennzeichenVon();
				if (monatVon == null)
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzSaisonkennzeichenFehltSaisonkennzeichenVon);
					return false;
				}

				var monatBis = PkwZugriff.GetSaisonKennzeichenBis();
				if (monatBis == null)
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzSaisonkennzeichenFehltSaisonkennzeichenBis);
					return false;
				}

				// Months 5 to 5 give a difference of 0 and are rejected as equal.
				if (monatVon.Equals(monatBis) || (monatBis - monatVon == 0))
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzSaisonkennzeichenMonateGleich);
					return false;
				}

				// A span covering the whole year is rejected in both directions. 1 to 12 gives 11,
				// and 5 to 4 wraps around to give -1.
				if (monatBis - monatVon == 11 || monatBis - monatVon == -1)
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzSaisonkennzeichenMonateHaben12MonateAbstand);
					return false;
				}

				// Runs after SetKilometerklasseBeiSaisonkennzeichen, so it reports when the
				// mileage class read back is not 4 or is null.
				if (PkwZugriff?.GetKilometerklasse() != 4 || PkwZugriff?.GetKilometerklasse() == null)
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzSaisonkennzeichenFahrleistungGeaendert);
				}
			}

			return true;
		}

		/// <summary>
		/// Must run before ValidiereSaisonkennzeichen, whose last step reads this value back.
		/// </summary>
		private void SetKilometerklasseBeiSaisonkennzeichen()
		{
			var kennzeichenart = PkwZugriff.GetKennzeichenart();
			if (BT_ST_Kennzeichenart.AmtlichesSaisonkennzeichen_ZS.Equals(kennzeichenart))
			{
				PkwZugriff?.SetKilometerklasse(4);
			}
		}

		/// <summary>
		/// TSN is checked first, so when both keys are empty only the TSN message is added.
		/// </summary>
		private bool ValidiereHsnUndTsn(string hsn, string tsn)
		{
			if (String.IsNullOrEmpty(tsn))
			{
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzTypenschluesselTsnNichtBelegt);
				return false;
			}
			if (String.IsNullOrEmpty(hsn))
			{
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KfzTypenschluesselHsnNichtBelegt);
				return false;
			}
			return true;
		}

		private void BestimmeTypklassen(DateTime beginn)
		{
			var hsn = PkwZugriff.GetHSN();
			var tsn = PkwZugriff.GetTSN();
			ValidiereHsnUndTsn(hsn, tsn);

			// Without liability cover in this product, stored partial and comprehensive classes on
			// the vehicle are reused without a lookup. Both classes must be present for this to
			// happen.
			if (KFZProduktZugriff.ElementarproduktKfzKHZugriff == null && PkwZugriff.GetTypklasseKT() != null && PkwZugriff.GetTypklasseKV() != null)
			{
				KFZProduktZugriff.ElementarproduktKfzKTZugriff?.SetTypklasse((int)PkwZugriff.GetTypklasseKT());
				KFZProduktZugriff.ElementarproduktKfzKVZugriff?.SetTypklasse((int)PkwZugriff.GetTypklasseKV());
			}
			else
			{
				// The lookup uses the start date and the HSN and TSN exactly as read above.
				ITypOderRegionalKlassen typOderRegionalKlassen = businesslogikDao.BestimmeTypklassen(beginn, hsn, tsn);

				if (typOderRegionalKlassen == null)
				{
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NeuesKfzTypenschluesselNichtAuffindbar);
				}
				else
				{
					KFZProduktZugriff.ElementarproduktKfzKHZugriff?.SetTypklasse(typOderRegionalKlassen.KlasseKH);
					KFZProduktZugriff.ElementarproduktKfzKTZugriff?.SetTypklasse(typOderRegionalKlassen.KlasseKT);
					KFZProduktZugriff.ElementarproduktKfzKVZugriff?.SetTypklasse(typOderRegionalKlassen.KlasseKV);

					// Stores the partial and comprehensive classes on the vehicle, so a later
					// product for it without liability cover can take the reuse branch above.
					PkwZugriff.SetTypklasseKT(typOderRegionalKlassen.KlasseKT);
					PkwZugriff.SetTypklasseKV(typOderRegionalKlassen.KlasseKV);
				}
			}
		}

		private void BestimmeRegionalklassen(DateTime beginn, string plz, string ort)
		{
			// Follows the same pattern as BestimmeTypklassen: classes already stored on the
			// vehicle are reused only when this product has no liability part.
			if (KFZProduktZugriff.ElementarproduktKfzKHZugriff == null && PkwZugriff.GetRegionalklasseKT() != null &&
				PkwZugriff.GetRegionalklasseKV() != null)
			{
				KFZProduktZugriff.ElementarproduktKfzKTZugriff?.SetRegionalklasse(PkwZugriff.GetRegionalklasseKT());
				KFZProduktZugriff.ElementarproduktKfzKVZugriff?.SetRegionalklasse(PkwZugriff.GetRegionalklasseKV());
			}
			else
			{
				ITypOderRegionalKlassen typOderRegionalKlassen = businesslogikDao.BestimmeRegionalklassen(beginn,
					112,
					plz, ort);

				if (typOderRegionalKlassen == null)
				{
					// A failed lookup reports the liability and partial cover messages; no
					// comprehensive message is added.
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.RegionalklassenNichtBestimmbarKH);
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.RegionalklassenNichtBestimmbarKT);
				}
				else
				{
					// The numeric classes are turned into strings by concatenating with "", so 12
					// becomes "12".
					KFZProduktZugriff.ElementarproduktKfzKHZugriff?.SetRegionalklasse(typOderRegionalKlassen.KlasseKH+"");
					KFZProduktZugriff.ElementarproduktKfzKTZugriff?.SetRegionalklasse(typOderRegionalKlassen.KlasseKT+"");
					KFZProduktZugriff.ElementarproduktKfzKVZugriff?.SetRegionalklasse(typOderRegionalKlassen.KlasseKV+"");

					PkwZugriff.SetRegionalklasseKT(typOderRegionalKlassen.KlasseKT+"");
					PkwZugriff.SetRegionalklasseKV(typOderRegionalKlassen.KlasseKV+"");
				}
			}
		}

		/// <summary>
		/// The three hatAuch methods check this product first and then every other product found
		/// for the same vehicle. They return true as soon as one of them carries the part.
		/// </summary>
		private bool hatAuchVollkasko()
		{
			if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null) return true;
			var gefundenerAnderePoduktVK = KFZProduktZugriff.FindeAlleAnderenProdukteZumFahrzeug();
			return gefundenerAnderePoduktVK.Where(prod => prod.ElementarproduktKfzKVZugriff != null).Any();
		}

		private bool hatAuchTeilkasko()
		{
			if (KFZProduktZugriff.ElementarproduktKfzKTZugriff != null) return true;
			var gefundenerAnderePoduktVK = KFZProduktZugriff.FindeAlleAnderenProdukteZumFahrzeug();
			return gefundenerAnderePoduktVK.Where(prod => prod.ElementarproduktKfzKTZugriff != null).Any();
		}

		private bool hatAuchHaftpflicht()
		{
			if (KFZProduktZugriff.ElementarproduktKfzKHZugriff != null) return true;
			var gefundenerAnderePoduktVK = KFZProduktZugriff.FindeAlleAnderenProdukteZumFahrzeug();
			return gefundenerAnderePoduktVK.Where(prod => prod.ElementarproduktKfzKHZugriff != null).Any();
		}

		/// <summary>
		/// The option lists come from the vehicle's liability, partial and comprehensive products,
		/// which may be other products. The checks below run only for parts present in this
		/// product.
		/// </summary>
		private void ErgänzeUndValidiereZusatzOptionen()
		{
			var optionenKH = GetGesetzteOptionenKH();
			var optionenKT = GetGesetzteOptionenKT();
			var optionenKV = GetGesetzteOptionenKV();

			// KH-Validierung
			if (KFZProduktZugriff.ElementarproduktKfzKHZugriff != null)
			{
				ValidiereFahrerSchutz(optionenKH);
				ValidiereRabattSchutzKH(optionenKH);
			}

			// KV-Validierung
			if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null)
			{
				// Comprehensive rebate protection depends on the liability options, so it also
				// receives the KH list.
				ValidiereRabattSchutzKV(optionenKH, optionenKV);
				ValidiereKaskoPlus(optionenKV);
			}

			// KT-/KV-Validierung
			if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null || KFZProduktZugriff.ElementarproduktKfzKTZugriff != null)
			{
				ValidiereUnfallHilfe(optionenKT, optionenKV);
				ValidiereUnfallHelfer(optionenKT, optionenKV);
			}
		}

		/// <summary>
		/// Returns null when the vehicle has no liability product or that product has no liability
		/// part; the KT and KV getters below behave the same way.
		/// </summary>
		private BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetGesetzteOptionenKH()
		{
			var kHProdukt = KFZProduktZugriff.FindeHaftpflichtProduktZumFahrzeug();
			return kHProdukt?.ElementarproduktKfzKHZugriff?.GetGesetzteOptionen();
		}

		private BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetGesetzteOptionenKT()
		{
			var kTProdukt = KFZProduktZugriff.FindeTeilkaskoProduktZumFahrzeug();
			return kTProdukt?.ElementarproduktKfzKTZugriff?.GetGesetzteOptionen();
		}
		private BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetGesetzteOptionenKV()
		{
			var kVProdukt = KFZProduktZugriff.FindeVollkaskoProduktZumFahrzeug();
			return kVProdukt?.ElementarproduktKfzKVZugriff?.GetGesetzteOptionen();
		}

		private void ValidiereFahrerSchutz(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKH)
		{
			if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz, optionenKH))
			{
				var haftpflichtProdukt = KFZProduktZugriff.FindeHaftpflichtProduktZumFahrzeug();
				BT_EnumSFKlasseKHBasis sfKklasseKH = haftpflichtProdukt?.ElementarproduktKfzKHZugriff.GetSFKlasse();

				bool erlaubt = true;

				// The non-short-circuit &= on bool evaluates every check, so each failing
				// condition adds its own message before the option is removed. For example,
				// coverage that is not the comfort type together with an SF class below 1 adds two
				// messages.
				erlaubt &= PrüfeIstDeckungsartKomfort(haftpflichtProdukt, PlausiMeldungsID.FahrerSchutzZusatzVGesperrtEscpektvDeckungsartNichtKomfort);
				erlaubt &= PrüfeIstSFKlasseWenigerAls1(sfKklasseKH, PlausiMeldungsID.FahrerschutzNichtMoeglichwegenSFKlasse);
				erlaubt &= PrüfeSonstigeAbweichenderHalter(PlausiMeldungsID.FahrerschutzNichtZulaessig);

				if (!erlaubt)
				{
					// Removes the option only from this product's liability part, even if the
					// options were read from another product.
					KFZProduktZugriff.ElementarproduktKfzKHZugriff?.LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
				}
			}
		}

		private void ValidiereRabattSchutzKH(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKH)
		{
			if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH, optionenKH))
			{
				if (!AuswahlRabattSchutzKHMöglich())
				{
					KFZProduktZugriff.ElementarproduktKfzKHZugriff?.LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH);
				}
			}
		}

		/// <summary>
		/// Prüft, ob die Option RabattSchutzKH ausgewählt werden darf.
		/// 
		/// Bedingungen: SFKlasse in KH<=1, Alle Nutzer 25 Jahre, keine SA
		/// </summary>
		private bool AuswahlRabattSchutzKHMöglich()
		{
			var haftpflichtProdukt = KFZProduktZugriff.FindeHaftpflichtProduktZumFahrzeug();
			BT_EnumSFKlasseKHBasis sfKklasseKH = haftpflichtProdukt?.ElementarproduktKfzKHZugriff.GetSFKlasse();

			bool erlaubt = true;

			// All three checks always run and report. This method is also called from
			// HaftpflichtHatRabattschutz, so its messages can appear again while comprehensive
			// rebate protection is checked.
			erlaubt &= PrüfeIstSFKlasseWenigerAls1(sfKklasseKH, PlausiMeldungsID.RabattSchutzKHNichtMoeglichWegenSFKlasse);
			erlaubt &= PrüfeSindNutzerAlleMind25Jahre(PlausiMeldungsID.RabattschutzNichtMoeglichFahrer25Jahre);
			erlaubt &= PrüfeSonstigeAbweichenderHalter(PlausiMeldungsID.RabattSchutzKHNichtMoeglichSAHalter);

			return erlaubt;
		}

		private void ValidiereRabattSchutzKV(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKH, BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKV)
		{
			if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV, optionenKV))
			{
				// Requires permitted and selected liability rebate protection, a comprehensive
				// deductible of at least 300 and a comprehensive SF class not below 1. Each
				// failure reports separately.
				bool erlaubt = true;
				erlaubt &= PrüfeHaftpflichtHatRabattSchutz(optionenKH);
				erlaubt &= PrüfeIstSebstbeteiligungVKMind300();
				erlaubt &= PrüfeIstSFKlasseWenigerAls1(PlausiMeldungsID.KFZ_RS_VK_1_NutzungDerPKWundAehnlicheExistiertNichtMehr);

				if (!erlaubt)
				{
					KFZProduktZugriff.ElementarproduktKfzKVZugriff?.LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV);
				}
			}
		}

		private void ValidiereKaskoPlus(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKV)
		{
			if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus, optionenKV))
			{
				var haftpflichtProdukt = KFZProduktZugriff.FindeHaftpflichtProduktZumFahrzeug();
				var sfKklasseKH = haftpflichtProdukt.ElementarproduktKfzKHZugriff.GetSFKlasse();

				bool erlaubt = true;

				// As with the driver protection option, all four checks run and report before the
				// option is removed.
				erlaubt &= PrüfeSonstigeAbweichenderHalter(PlausiMeldungsID.KaskoPlusNichtZulaessigWegenSHalterAbweichung);
				erlaubt &= PrüfeIstDeckungsartKomfort(haftpflichtProdukt, PlausiMeldungsID.KaskoPlusZusatzVGesperrtEscpektvDeckungsartNichtKomfort);
				erlaubt &= PrüfeIstSFKlasseWenigerAls1(sfKklasseKH, PlausiMeldungsID.KaskoPlusSFKlasseZuHoch);
				erlaubt &= PrüfeSindNutzerAlleMind25Jahre(PlausiMeldungsID.KaskoPlusNichtZulaessigWegenAlterdesNutzers);

				if (!erlaubt)
				{
					KFZProduktZugriff.ElementarproduktKfzKVZugriff.LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
				}
			}
		}
		private bool AuswahlSchutzbriefMöglich()
		{
			// True when the vehicle has a comprehensive or a partial cover product, in this
			// product or in another one.
			return KFZProduktZugriff.FindeVollkaskoProduktZumFahrzeug() != null ||
			KFZProduktZugriff.FindeTeilkaskoProduktZumFahrzeug() != null;
		}

		/// <summary>
		/// Each list is checked on its own and the option is removed only from that part. If both
		/// lists contain accident help and it is not allowed, the message is added twice.
		/// </summary>
		private void ValidiereUnfallHilfe(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKT, BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKV)
		{
			if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe, optionenKT))
			{
				if (!AuswahlUnfallHilfeMöglich(optionenKT, optionenKV))
				{
					KFZProduktZugriff.ElementarproduktKfzKTZugriff?.LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
				}
			}
			if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe, optionenKV))
			{
				if (!AuswahlUnfallHilfeMöglich(optionenKT, optionenKV))
				{
					KFZProduktZugriff.ElementarproduktKfzKVZugriff?.LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
				}
			}
		}

		/// <summary>
		/// Gibt an, ob die Unfallhilfe ausgewählt werden darf.
		/// </summary>
		protected bool AuswahlUnfallHilfeMöglich(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKT, BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKV
			)
		{
			bool erlaubt = true;

			// FH-551 / 4.2.42
			if (!AuswahlSchutzbriefMöglich() ||
				!(HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief, optionenKT) ||
				HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief, optionenKV))
				)
			{
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NurWennSchutzbriefWirdUnfallhilfeAngeboten);
				erlaubt = false;
			}
			return erlaubt;
		}

		private void ValidiereUnfallHelfer(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKT, BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKV)
		{
			// The ?? false treats a missing partial cover part as no accident helper. The flag is
			// cleared when accident help is absent from the same part's options.
			if (KFZProduktZugriff.ElementarproduktKfzKTZugriff?.UnfallHelferWirdAbgeschlossen ?? false)
			{
				if (!HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe, optionenKT))
				{
					KFZProduktZugriff.ElementarproduktKfzKTZugriff.UnfallHelferWirdAbgeschlossen = false;
					// FH-551 / 4.2.41 => Nicht im KAD vorgesehen, ansonsten das Kennzeichen nicht gelöscht wird.
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NurWennUnfallhilfeVertraegUnfallhelferZulaessig);
				}
			}
			if (KFZProduktZugriff.ElementarproduktKfzKVZugriff?.UnfallHelferWirdAbgeschlossen ?? false)
			{
				if (!HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe, optionenKV))
				{
					KFZProduktZugriff.ElementarproduktKfzKVZugriff.UnfallHelferWirdAbgeschlossen = false;
					// FH-551 / 4.2.41 => Nicht im KAD vorgesehen, ansonsten das Kennzeichen nicht gelöscht wird.
					FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NurWennUnfallhilfeVertraegUnfallhelferZulaessig);
				}
			}
		}

		private bool PrüfeIstDeckungsartKomfort(IBiPROZugriffProduktKFZ haftpflichtProdukt, PlausiMeldungsID meldungsId)
		{
			// Passes only when a liability product exists and its coverage type equals this
			// specific enum value. A null product fails and adds the message.
			if (haftpflichtProdukt == null || !BT_EnumDeckungsartKHErweitert.Euro100MioPauschal15MioJe_55.Equals(haftpflichtProdukt.ElementarproduktKfzKHZugriff.GetDeckungsart()))
			{
				FügeDerMeldungslisteEineMeldungHinzu(meldungsId);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true when the check passes; any other abweichender Halter blocks the option and
		/// adds the message.
		/// </summary>
		private bool PrüfeSonstigeAbweichenderHalter(PlausiMeldungsID meldungsId)
		{
			if (KFZProduktZugriff.FahrzeugZugriff.HatSonstigenAbweichendenHalter())
			{
				FügeDerMeldungslisteEineMeldungHinzu(meldungsId);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Converts the liability SF class with the helper and reports through the bool overload
		/// below.
		/// </summary>
		private bool PrüfeIstSFKlasseWenigerAls1(BT_EnumSFKlasseKHBasis sfKlasse, PlausiMeldungsID meldungsId)
		{
			return PrüfeIstSFKlasseWenigerAls1(SFKlasseHelper.IstSFKlasseWenigerAls1(sfKlasse), meldungsId);
		}

		/// <summary>
		/// Prüft, ob die SF-Klasse der Vollkasko-AKP weniger als 1 beträgt.
		/// </summary>
		/// <param name="meldungsId">Id der auszugebenden Meldung, falls die Prüfung nicht besteht.</param>
		private bool PrüfeIstSFKlasseWenigerAls1(PlausiMeldungsID meldungsId)
		{
			// Always reads the comprehensive part of this product, not one found among the
			// vehicle's other products.
			BT_EnumSFKlasseKFVBasis sfKlasseKV = KFZProduktZugriff.ElementarproduktKfzKVZugriff.GetSFKlasse();
			return PrüfeIstSFKlasseWenigerAls1(SFKlasseHelper.IstSFKlasseWenigerAls1(sfKlasseKV), meldungsId);
		}

		/// <summary>
		/// Gibt eine Meldung aus, falls die SF-Klasse weniger als 1 beträgt.
		/// </summary>
		/// <param name="istSFKlasseWenigerAls1">Gibt an, ob die SF-Klasse weniger als 1 beträgt.</param>
		/// <param name="meldungsId">Id der auszugebenden Meldung, falls die Prüfung nicht besteht.</param>
		private bool PrüfeIstSFKlasseWenigerAls1(bool istSFKlasseWenigerAls1, PlausiMeldungsID meldungsId)

		{
			// A true flag means the check fails, so the method returns false; a class of 1 or more
			// returns true without a message.
			if (istSFKlasseWenigerAls1)
			{
				FügeDerMeldungslisteEineMeldungHinzu(meldungsId);
				return false;
			}
			return true;
		}

		private bool PrüfeHaftpflichtHatRabattSchutz(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKH)
		{
			// Any failure adds this message in addition to the messages from
			// AuswahlRabattSchutzKHMöglich.
			if (!HaftpflichtHatRabattschutz(optionenKH))
			{
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KaskoPlusRabattschutzNichtModellierbarKeinRabattschutzInHaftpflicht);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gibt an, ob der Haftpflichtversicherung Rabattschutz im Produkt hinterlegt ist.
		/// Hinreichende Bedingung ist hierfür, dass die Haftpflichtversicherung die Option Rabattschutz hat und dass die SF-Klasse in KH maximal 1 ist.
		/// Beides sind hinreichende, aber nicte notwendige Bedingungen für das Prüfen von Rabatt KH im Produkt.
		/// </summary>
		/// <param name="optionenKH">Optionen des Haftpflichtelementarproduktes</param>
		private bool HaftpflichtHatRabattschutz(BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionenKH)
		{
			// The selected option counts only when its preconditions also hold. A selected option
			// with an SF class below 1 therefore returns false.
			if (AuswahlRabattSchutzKHMöglich())
			{
				return HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH, optionenKH);
			}
			return false;
		}

		/// <summary>
		/// Prüft ob die Selbstbeteiligung im VK-Produkt in [300;]EURO liegt.
		/// </summary>
		private bool PrüfeIstSebstbeteiligungVKMind300()
		{
			BT_EnumSelbstbeteiligungKfzBasis selbstbeteiligung = KFZProduktZugriff.ElementarproduktKfzKVZugriff.GetSelbstbeteiligungVK();

			// Whether a deductible counts as at least 300 is decided entirely by the helper.
			if (!SelbstbeteiligungHelper.IstSebstbeteiligungMind300(selbstbeteiligung))
			{
				FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.KaskoPlusRSNurWennVkSelbstbeteiligung300GroesserUeberschrittenerFreibetrag);
				return false;
			}
			return true;
		}

		private bool PrüfeSindNutzerAlleMind25Jahre(PlausiMeldungsID meldungsId)

		{
			if (!SindNutzerAlleMind25Jahre())
			{
				FügeDerMeldungslisteEineMeldungHinzu(meldungsId);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Ist der jüngste und der älteste Nutzer mind. 25 Jahre alt? Allgemein.
		/// </summary>
		private bool SindNutzerAlleMind25Jahre()
		{
			// Unknown ages count as 99. If the youngest user is under 25, the oldest is set to 0
			// so the result is false. Youngest 22 gives false; youngest 30 with oldest unknown
			// gives true; a missing vehicle access gives true.
			var altersjuengsterNutzer = KFZProduktZugriff.FahrzeugZugriff?.GetAlterJüngsterNutzer();
			var altersÄltesterNutzer = (altersjuengsterNutzer ?? 99) >= 25 ? KFZProduktZugriff.FahrzeugZugriff?.GetAlterÄltesterNutzer() : 0;
			return (altersÄltesterNutzer ?? 99) >= 25;
		}

		private bool IstDeckungsartKHEntwederKompaktOderKomfort(BiPROZugriffProduktKFZ produkt)
		{
			// A null product counts as neither compact nor comfort cover.
			if (produkt != null)
				return produkt.ElementarproduktKfzKHZugriff.IstDeckungsartKompaktOderKomfort();
			return false;
		}
	}
}
