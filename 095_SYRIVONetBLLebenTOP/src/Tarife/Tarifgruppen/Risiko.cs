/*
 * Calculates a risk (term life) tariff with a single main death-benefit element. The constructor
 * fills Properties and creates a VorgabeBerechnung that points to a fresh object id. AddVsoL later
 * tags the sum insured with the same id, which links the two. BerechneKombo resets Leben and runs
 * the path with or without BUZ. That path derives the sum from the largest death wish, rebuilds
 * the tariff data through BelegeDatenDefault, clamps and writes the sum, and calls RechneAngebot.
 * Any messages returned go to Fehlermeldungen, and the combination then yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using Attribute = SYRIVO.Net.BL.LebenTOP.Tarife.Basis.Attribute;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
	internal class Risiko : ITarif
	{
		#region Properties
		public Tarifproperties Properties { get; set; }
		#endregion

		#region Konstruktoren
		public Risiko(string bezeichnung, Vorgaben vorgabe, Attribute attribute)
		{
			Properties = new Tarifproperties()
				{
					Attribute = attribute,
					Bezeichnung = bezeichnung,
					Szenario = BT_ST_Szenario.VonKundemVorgegebenerTarifDerGesellschaftImAngebot,
					ProzentZvs = new EinschlussProzentZvs(),
					Vorgabe = vorgabe,
					Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
				};

			BelegeVorgabeBerechnung();
		}
		#endregion

		#region Methoden

		#region Interface
		public BT_Verkaufsprodukt BerechneTarif()
		{
			var tarifRechner = new TarifRechner(this);
			return tarifRechner.BerechneTarif();
		}
		public BT_Leben BerechneKombo(IZvKombination kombo)
		{
			// On the paths that reach BelegeDatenDefault this object is replaced. On an early
			// rejection it is discarded, because null is returned.
			Properties.Leben = new BT_Leben();
			return !Berechne(kombo) ? null : Properties.Leben;
		}
		public BT_Leben BelegeDatenDefault()
		{
			BelegeTarifDaten();
			return Properties.Leben;
		}
		public BT_Leben BelegeDatenNeu(IZvKombination kombo)
		{
			BelegeTarifDaten();
			SetzeWerteNeu();
			return Properties.Leben;
		}

		/// <summary>
		/// Returns the value unchanged; this tariff applies no capitalisation conversion.
		/// </summary>
		public decimal Kapitalisierung(decimal wert)
		{
			return wert;
		}
		#endregion

		#region Berechnung
		private bool Berechne(IZvKombination kombo)
		{
			bool erg;
			if (kombo.Buz)
			{ erg = BerechneMitBuz(kombo); }
			else
			{ erg = BerechneOhneBuz(kombo); }
			return erg;
		}

		private bool BerechneMitBuz(IZvKombination kombo)
		{
			var erg = false;
			//Einmalbeitrag gewählt?
			if (Properties.Vorgabe.Daten.Zahlweisen.Einmalbeitrag
				&& Properties.TempUeberschussVerwendung.Wert == "Todesfallbonus")
				return false;

			// Takes the largest death wish, with a seed of 0. An empty wish list, or only negative
			// values, yields 0 before clamping.
			var versicherungssumme = Properties.Vorgabe.Wunsch.Todeswunsch.Aggregate(0.0m, Math.Max);
			if (Properties.TempUeberschussVerwendung.Wert == "Todesfallbonus")
			{//ACHTUNG: Falls im nächsten Durchgang erneut das TFR gewählt wird, würde dann 10% + 25%
				// Example: a wish of 125000 divided by 1.25 gives 100000. Math.Round on decimal
				// rounds halves to even, so 80000.5 becomes 80000.
				versicherungssumme /= 1.25m; //10% Todesfallbonus werden später gezogen => 25% vorher aufteilen
				versicherungssumme = Math.Round(versicherungssumme);
			}

			// Rebuilds Leben and the tariff data before the sum is written. SetzeWerteNeu looks up
			// the main insurance element created here.
			BelegeDatenDefault();
			versicherungssumme = Math.Max(versicherungssumme, Properties.Begrenzungen.HvMinsum); //unterste erlaubte Grenze setzen
			// With this floor the sum is at least 5000, so the ProzBuz division below never
			// divides by zero.
			versicherungssumme = Math.Max(versicherungssumme, 5000); //unterste erlaubte Grenze setzen
			if (versicherungssumme == 0.0m)
			{ return false; }
			Properties.TempVersicherungssumme = versicherungssumme;
			SetzeWerteNeu();
			// Example: Invalidenwunsch 500 and a sum of 100000 give 500 * 100 * 12 / 100000 = 6.
			Properties.ProzentZvs.ProzBuz = (Properties.Vorgabe.Wunsch.Invalidenwunsch * 100 * 12) / versicherungssumme;

			// Rounding and limiting must happen before BelegeZvDatenNeu copies the percentages
			// into Leben.
			Properties.ProzentZvs.RundenUndBegrenzen(Properties, kombo, true);
			kombo.BelegeZvDatenNeu(Properties
				.Leben, Properties.ProzentZvs);
			var meldungen = Properties.Leben.RechneAngebot();
			// Success requires no messages at all. A non-empty result is logged and counts as
			// failure.
			if (meldungen == null || meldungen.Count() == 0)
			{ erg = true; }
			else
			{ AddMeldungen(meldungen, kombo); }
			return erg;
		}

		private bool BerechneOhneBuz(IZvKombination kombo)
		{
			var erg = false;
			//Einmalbeitrag gewählt?
			if (Properties.Vorgabe.Daten.Zahlweisen.Einmalbeitrag
				&& Properties.TempUeberschussVerwendung.Wert == "Todesfallbonus")
				return false;

			var versicherungssumme = Properties.Vorgabe.Wunsch.Todeswunsch.Aggregate(0.0m, Math.Max);
			if (Properties.TempUeberschussVerwendung.Wert == "Todesfallbonus")
			{
				versicherungssumme /= 1.25m; //10% Todesfallbonus werden später gezogen => 25% vorher aufteilen
				versicherungssumme = Math.Round(versicherungssumme);
			}

			BelegeDatenDefault();
			versicherungssumme = Math.Max(versicherungssumme, Properties.Begrenzungen.HvMinsum); //unterste erlaubte Grenze setzen
			versicherungssumme = Math.Max(versicherungssumme, 5000); //unterste erlaubte Grenze setzen
			Properties.TempVersicherungssumme = versicherungssumme;
			// Unlike the BUZ path, no ProzBuz is computed and no supplementary data is written via
			// the combination.
			SetzeWerteNeu(); //auch die Absicherung setzen
			var meldungen = Properties.Leben.RechneAngebot();
			if (meldungen == null || meldungen.Count() == 0)
			{ erg = true; }
			else
			{ AddMeldungen(meldungen, kombo); }
			return erg;
		}

		private void SetzeWerteNeu()
		{
			// Writes the current TempVersicherungssumme. BelegeDatenNeu therefore reuses whatever
			// sum the last calculation stored.
			AddVsoL(Properties.TempVersicherungssumme);
		}
		#endregion

		#region Hilfsmethoden
		private void BelegeTarifDaten()
		{
			InitTarifDaten();
			BelegeTarifDatenAllgemein();
		}

		private void BelegeTarifDatenAllgemein()
		{
			//BU überschreibt später
			var belegung = new Tarifbelegung(this);
			belegung.BelegeTarifDaten();
		}

		private void InitTarifDaten()
		{
			// Leben is built over the data of a BT_BavBasis created from an empty BT_Antrag. A BAV
			// object is then added to its product if missing.
			var bavel = new BT_BavBasis(new BT_Antrag());
			var produkt = bavel.BavProdukt();

			Properties.Leben = new BT_Leben(bavel.Daten);
			produkt = Properties.Leben.LebenProdukt;
			if (produkt.BAV == null)
			{ produkt.BAV = new BT_BAV(); }
			var todesfallAbsich = new BT_TodesfallAbsicherung()
				{
					IstHauptversicherung = true,
					Beginn_DateTime = produkt.Beginn_DateTime
				};
			var hv = todesfallAbsich;

			//Default Elementarprodukt (falls benötigt)
			produkt.Elementarprodukt.Clear();
			produkt.Elementarprodukt.Add(hv);
		}

		private void BelegeVorgabeBerechnung()
		{
			// The GUID is created once per instance. VorgabeBerechnung refers to it, and AddVsoL
			// tags every sum with it as ObjektID.
			Properties.ObjectIdHv = Guid.NewGuid().ToString();
			Properties.VorgabeBerechnung = new BT_VorgabeBerechnung()
			{
				ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
				Kontext = BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung
			};
			var erw = new BT_VorgabeBerechnungErweiterung
			{
				ReferenzAufObjektID = Properties.ObjectIdHv
			};
			Properties.VorgabeBerechnung.Erweiterung = erw;
		}

		private void AddVsoL(decimal wert)
		{
			var prod = Properties.Leben.LebenProdukt;
			var hvEle = prod.GetHauptVersicherung();
			var obId = Properties.ObjectIdHv;

			var erw = new BT_VersicherungssummeOderLeistungErweiterung
			{
				ObjektID = obId
			};
			var hv = new BT_VersicherungssummeOderLeistung
			{
				Wert = wert,
				Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
				Waehrung = BT_ST_Waehrungsschluessel.Euro,
				ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
				Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
				Erweiterung = erw
			};
			// Without a main insurance element neither the sum nor the VorgabeBerechnung is added,
			// and RechneAngebot runs without them.
			if (hvEle != null)
			{
				hvEle.VersicherungssummeOderLeistung.Add(hv);
				prod.VorgabeBerechnung.Add(Properties.VorgabeBerechnung);
			}
		}

		private void AddMeldungen(IEnumerable<IBT_Meldung> meldungen, IZvKombination kombo)
		{
			foreach (var meldung in meldungen)
			{
				// Example message: "N2901 Todesfallbonus + BUZ: " followed by the message text,
				// written once per message.
				var msg = Properties.Bezeichnung + " ";
				msg += Properties.TempUeberschussVerwendung.Wert;
				if (kombo.Buz)
				{ msg += " + BUZ"; }
				Fehlermeldungen.AddMeldung(msg + ": " + meldung.Text);
			}
		}
		#endregion
		#endregion
	}
}
