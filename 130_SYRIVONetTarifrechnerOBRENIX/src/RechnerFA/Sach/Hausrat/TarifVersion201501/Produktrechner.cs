/*
 * Calculates the home contents premium for this tariff version. The premium is built from two sums
 * kept in fields. Per-mille rates of covers priced against the sum insured add up in
 * promillesatzGrundbeitrag, and fixed-amount covers add up in festbeiträgeGrundbeitrag. Each cover
 * helper returns early when its cover is not chosen. Otherwise it installs its own element id
 * factory, runs the lookup, appends the step to rechenWeg and writes the cover's premium back to
 * the product data. BerechneTarifGrundbeitrag then turns the rate sum into an amount and combines
 * it with the fixed part, and the special surcharge or discount and the gross premiums per payment
 * mode follow.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201501
{
	/// <summary>
	/// Berechnet das Hausrat Produkt.
	/// </summary>
	internal class Produktrechner : AllgemeinerFAProduktrechner
	{
		#region Instanzfelder

		/// <summary>
		/// Subtotal handed to the named tariff base premium and to the gross premium step; the
		/// surcharge step replaces it before the gross premiums are computed.
		/// </summary>
		private decimal aktuelleZwischensumme;

		private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;

		/// <summary>
		/// Each cover helper replaces this factory before it calls a lookup, so it always holds the
		/// factory of the cover that ran last.
		/// </summary>
		private IElementIdFabrik elementIdFabrik;

		/// <summary>
		/// Sum of the fixed-amount cover results; it is reset to 0 at the start of each
		/// calculation.
		/// </summary>
		private decimal festbeiträgeGrundbeitrag;

		private BiPROZugriffProduktHausrat hausratZugriff;

		private IBeitragstabellenZugriffsdatenFabrik kostenfaktorBeitragstabellenZugriffsdaten;

		private Zwischenergebnis letztesZwischenErgebnis;

		/// <summary>
		/// Sum of the per-mille rates of all covers priced against the sum insured;
		/// BerechneTarifGrundbeitrag turns it into an amount.
		/// </summary>
		private decimal promillesatzGrundbeitrag;

		private HausratRechenFunktionen rechenFunktionen;

		/// <summary>
		/// Step width taken from the basic or complete cover lookup; it stays 1 when neither cover
		/// is taken.
		/// </summary>
		private decimal schrittweite;

		#endregion

		#region Konstruktoren

		public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
		{
			hausratZugriff = new BiPROZugriffProduktHausrat(produktDaten);
		}

		#endregion

		#region Methoden

		public override void BerechneProdukt()
		{
			using (rechenFunktionen = new HausratRechenFunktionen())
			{
				InitialisiereProduktBerechnung();

				BerechneGrundbeitrag();
				BerechneZusatzleistungen();
				// Must come after both calls before it, because it reads the rate sum, the
				// fixed-amount sum and schrittweite that they fill.
				BerechneTarifGrundbeitrag();

				SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifgrundbeitrag);

				// Only this step rounds the surcharge result, to two places; its result becomes
				// the subtotal for the gross premiums.
				letztesZwischenErgebnis = BerechneSonderZuAbschlag(letztesZwischenErgebnis, ERundungsart.KaufmännischAufZweiStellenRunden);

				aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

				BerechneBruttobeiträgeNachZahlweisen(aktuelleZwischensumme);

				SchliesseBerechnungAb();
			}
		}

		/// <summary>
		/// A fixed-amount cover: its result counts towards festbeiträgeGrundbeitrag instead of the
		/// rate sum, so only the amount is written back.
		/// </summary>
		private void BerechneAssistanceSchutz()
		{
			if (!hausratZugriff.IstAssistanceLeistungVersichert())
			{
				return;
			}

			elementIdFabrik = new AssistanceSchutzElementIdFabrik(hausratZugriff);

			BerechneStandardDeckungMitFestbeitrag();

			hausratZugriff.SetDeckungsBeitragFAAssistanceSchutz(letztesZwischenErgebnis.Ergebnis);
		}

		/// <summary>
		/// A rate-based cover priced against the sum insured; its step width is kept for the tariff
		/// base premium.
		/// </summary>
		private void BerechneBasisSchutz()
		{
			if (!hausratZugriff.IstFABasisSchutzAbgeschlossen())
			{
				return;
			}

			elementIdFabrik = new BasisSchutzElementIdFabrik(hausratZugriff);

			BerechneStandardDeckung();

			schrittweite = letztesZwischenErgebnis.Schrittweite;

			hausratZugriff.SetDeckungsBeitragFABasisSchutz(letztesZwischenErgebnis.Ergebnis,
				letztesZwischenErgebnis.Promillewert, BT_ST_Berechnungseinheit.Promille_11);
		}

		private void BerechneElektronikSchutz()
		{
			if (!hausratZugriff.IstElektronikSchutzVorhanden())
			{
				return;
			}

			elementIdFabrik = new ElektronikSchutzElementIdFabrik(hausratZugriff);

			BerechneStandardDeckungMitFestbeitrag();

			hausratZugriff.SetDeckungsBeitragFAElektronikSchutz(letztesZwischenErgebnis.Ergebnis);
		}

		/// <summary>
		/// Skipped when theft cover is off or SollBerechnetWerden rejects the bicycle count. Its
		/// rate joins the rate sum like the standard covers, but its result is rounded to two
		/// places.
		/// </summary>
		private void BerechneFahrradSchutz()
		{
			if (!hausratZugriff.IstFahrraddiebstahlVersichert() ||
			    !SollBerechnetWerden(hausratZugriff.GetAnzahlDerVersichertenFahrräder()))
			{
				return;
			}

			elementIdFabrik = new FahrradSchutzElementIdFabrik(hausratZugriff);

			letztesZwischenErgebnis = rechenFunktionen.BerechneFahrradSchutz(
				hausratZugriff.GetVersicherungssumme().Value,
				(int) hausratZugriff.GetAnzahlDerVersichertenFahrräder().Value, elementIdFabrik,
				kostenfaktorBeitragstabellenZugriffsdaten, datenFürBeitragstabellenZugriff,
				ERundungsart.KaufmännischAufZweiStellenRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			promillesatzGrundbeitrag += letztesZwischenErgebnis.Promillewert;

			hausratZugriff.SetDeckungsBeitragFAFahrradSchutz(letztesZwischenErgebnis.Ergebnis,
				letztesZwischenErgebnis.Promillewert, BT_ST_Berechnungseinheit.Promille_11);
		}

		private void BerechneGrundbeitrag()
		{
			BerechneBasisSchutz();
			// If both basic and complete protection are taken, both rates add up, and schrittweite
			// comes from the complete cover because it runs last.
			BerechneKomplettSchutz();
		}

		private void BerechneKomplettSchutz()
		{
			if (!hausratZugriff.IstFAKomplettSchutzAbgeschlossen())
			{
				return;
			}

			elementIdFabrik = new KomplettSchutzElementIdFabrik(hausratZugriff);

			BerechneStandardDeckung();

			schrittweite = letztesZwischenErgebnis.Schrittweite;

			hausratZugriff.SetDeckungsBeitragFAKomplettSchutz(letztesZwischenErgebnis.Ergebnis,
				letztesZwischenErgebnis.Promillewert, BT_ST_Berechnungseinheit.Promille_11);
		}

		private void BerechneReiseSchutz()
		{
			if (!hausratZugriff.IstReiseSchutzVorhanden())
			{
				return;
			}

			elementIdFabrik = new ReiseSchutzElementIdFabrik(hausratZugriff);

			BerechneStandardDeckungMitFestbeitrag();

			hausratZugriff.SetDeckungsBeitragFAReiseSchutz(letztesZwischenErgebnis.Ergebnis);
		}

		private void BerechneRückstauSchutz()
		{
			if (!hausratZugriff.IstRückstauElementarEnthalten())
			{
				return;
			}

			elementIdFabrik = new RückstauElementIdFabrik(hausratZugriff);

			BerechneStandardDeckung();

			hausratZugriff.SetDeckungsBeitragFARückstauSchutz(letztesZwischenErgebnis.Ergebnis,
				letztesZwischenErgebnis.Promillewert, BT_ST_Berechnungseinheit.Promille_11);
		}

		/// <summary>
		/// Shared step for rate-based covers: it looks up by sum insured through the current
		/// elementIdFabrik, unrounded, and adds the returned per-mille value to the rate sum.
		/// Callers must set elementIdFabrik first.
		/// </summary>
		private void BerechneStandardDeckung()
		{
			letztesZwischenErgebnis = rechenFunktionen.BerechneFAStandardDeckung(
				hausratZugriff.GetVersicherungssumme().Value, elementIdFabrik,
				kostenfaktorBeitragstabellenZugriffsdaten, datenFürBeitragstabellenZugriff,
				ERundungsart.NichtRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			promillesatzGrundbeitrag += letztesZwischenErgebnis.Promillewert;
		}

		/// <summary>
		/// Shared step for fixed-amount covers: this overload takes no sum insured, and its result
		/// is added to festbeiträgeGrundbeitrag rather than to the rate sum.
		/// </summary>
		private void BerechneStandardDeckungMitFestbeitrag()
		{
			letztesZwischenErgebnis = rechenFunktionen.BerechneFAStandardDeckung(elementIdFabrik,
				kostenfaktorBeitragstabellenZugriffsdaten, datenFürBeitragstabellenZugriff,
				ERundungsart.NichtRunden);

			festbeiträgeGrundbeitrag += letztesZwischenErgebnis.Ergebnis;

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
		}

		/// <summary>
		/// Runs two steps, both rounded to two places. It first computes the variable part from the
		/// rate sum, the sum insured and schrittweite, then combines that part with the
		/// fixed-amount sum. Both steps appear in rechenWeg.
		/// </summary>
		private void BerechneTarifGrundbeitrag()
		{
			letztesZwischenErgebnis = HausratRechenFunktionen.BerechneVariablenAnteilTarifgrundbeitrag(
				promillesatzGrundbeitrag, hausratZugriff.GetVersicherungssumme().Value, schrittweite,
				ERundungsart.KaufmännischAufZweiStellenRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			letztesZwischenErgebnis = HausratRechenFunktionen.BerechneFestbeitragsanteilAmTarifgrundbeitrag(
				letztesZwischenErgebnis.Ergebnis, festbeiträgeGrundbeitrag,
				ERundungsart.KaufmännischAufZweiStellenRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Runs only when SollBerechnetWerden accepts the surge percentage of the sum insured; the
		/// same percentage also selects the element id.
		/// </summary>
		private void BerechneÜberspannungsSchutz()
		{
			if (!SollBerechnetWerden(hausratZugriff.GetÜberspannungsschädenInProzentDerVersicherungssumme()))
			{
				return;
			}

			elementIdFabrik = new ÜberspannungsSchutzElementIdFabrik(hausratZugriff);

			letztesZwischenErgebnis = rechenFunktionen.BerechneDeckungserweiterungÜberspannungsschäden(
				hausratZugriff.GetVersicherungssumme().Value,
				hausratZugriff.GetÜberspannungsschädenInProzentDerVersicherungssumme().Value, elementIdFabrik,
				kostenfaktorBeitragstabellenZugriffsdaten, datenFürBeitragstabellenZugriff,
				ERundungsart.NichtRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			promillesatzGrundbeitrag += letztesZwischenErgebnis.Promillewert;

			hausratZugriff.SetDeckungsBeitragFAÜberspannungsSchutz(letztesZwischenErgebnis.Ergebnis,
				letztesZwischenErgebnis.Promillewert, BT_ST_Berechnungseinheit.Promille_11);
		}

		/// <summary>
		/// Each extra cover overwrites elementIdFabrik and letztesZwischenErgebnis, and none reads
		/// the previous cover's result, only the shared sums.
		/// </summary>
		private void BerechneZusatzleistungen()
		{
			BerechneElektronikSchutz();

			BerechneAssistanceSchutz();

			BerechneFahrradSchutz();

			BerechneReiseSchutz();

			BerechneRückstauSchutz();

			BerechneÜberspannungsSchutz();
		}

		private void InitialisiereProduktBerechnung()
		{
			// Input validation runs before the calculation path and the lookup data are built.
			HausratFAPrüfungsModul.PrüfeAllgemeineUndHausratSpezifischeStandardEingangsgrößen(hausratZugriff);

			rechenWeg = new Rechenweg();
			rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();

			IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(hausratZugriff);
			datenFürBeitragstabellenZugriff =
				StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);

			IUntergruppeFabrik untergruppenFabrik = new UntergruppenFabrik(hausratZugriff);
			datenFürBeitragstabellenZugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();

			// One instance serves every cover lookup in this run.
			kostenfaktorBeitragstabellenZugriffsdaten = new KostenfaktorZugriffsdatenFabrik();

			// Resetting the sums and the step width here keeps a second BerechneProdukt call from
			// adding to the previous run's values.
			festbeiträgeGrundbeitrag = 0;
			promillesatzGrundbeitrag = 0;

			schrittweite = 1;
		}

		#endregion
	}
}
