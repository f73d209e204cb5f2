/*
 * Computes a residential building insurance premium step by step: per-peril base contributions
 * from per-mille rates and the sum insured, then deductibles, multi-family adjustments,
 * building-type surcharges, discounts, inclusions, payment-mode surcharges, and finally net and
 * gross premiums per payment mode. BerechneProdukt runs the steps in a fixed order. Each step
 * reads and updates shared fields, above all the running total aktuelleZwischensumme and the last
 * step result letztesZwischenErgebnis, and records itself in rechenWeg, which is handed to
 * Produktdaten at the end. The per-peril base steps also accumulate per-mille rates and inclusion
 * contributions that later steps consume, so the base contribution must be computed before
 * surcharges and inclusions.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
	#region uses

	using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
	using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
	using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
	using System.Collections.Generic;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

	#endregion

	/// <summary>
	/// Tariff calculator built on AllgemeinerProduktrechner. Produktdaten, SollBerechnetWerden and
	/// StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit are not declared here and come
	/// from the base class.
	/// </summary>
	internal class Produktrechner : AllgemeinerProduktrechner
	{
		#region fields

		/// <summary>
		/// Net premium per payment mode. It is created empty with capacity 4 at initialisation and
		/// filled with exactly four keys in BerechneNettoBeiträgeNachZahlweisen; the gross step
		/// reads it afterwards.
		/// </summary>
		protected Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge;

		/// <summary>
		/// Running total of the calculation. Percentage and table steps replace it with their
		/// result, while inclusions and type surcharges add their amount to it.
		/// </summary>
		private decimal aktuelleZwischensumme;
		/// <summary>
		/// Multiplier applied, together with neuwertfaktor, by
		/// ErweitereUmNeuwertFaktorUndBeitragssatzIndex to every per-mille based amount.
		/// </summary>
		private decimal beitragssatzindex;
		/// <summary>
		/// Lookup data passed to every premium table read. Beitragsset is set once at
		/// initialisation; Gruppe and Untergruppe are zeroed before the post-annual steps.
		/// </summary>
		private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
		/// <summary>
		/// Sum of the euro reductions from every peril's deductible step. It is subtracted once
		/// from the combined base contribution, not from each peril's amount.
		/// </summary>
		private decimal gesamterGewährterSelbstbehalt;
		/// <summary>
		/// Base contribution after deductibles and the multi-family adjustment. It is passed as a
		/// reference value to the new-building and construction-type steps.
		/// </summary>
		private decimal grundbeitrag2;
		/// <summary>
		/// Snapshot of the running total after the new-building and construction-type steps.
		/// BerechneZuschlägeAufGrundbeitrag rebuilds the running total from this value.
		/// </summary>
		private decimal grundbeitragInklusiveNachlässe;
		private IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsfabrik;
		/// <summary>
		/// Result of the most recent step. Several methods read it right after a callee has set it,
		/// so inserting a call in between changes what they read.
		/// </summary>
		private Zwischenergebnis letztesZwischenErgebnis;
		private decimal neuwertfaktor;
		/// <summary>
		/// Building-specific view over the same product access object as Produktdaten. Inputs are
		/// read from it and per-step results are written back to it.
		/// </summary>
		private BiPROZugriffProduktWohngebäude produktDatenWohngebäude;
		/// <summary>
		/// Summed from the fire and storm tables, and only when tree-clearing cover is chosen.
		/// </summary>
		private decimal promilleSatzAufräumkostenBäume;
		/// <summary>
		/// Per-mille surcharge per building type, summed over the insured perils. It is indexed by
		/// the enum value cast to byte and sized by the enum's name count, so the enum values must
		/// run from zero without gaps.
		/// </summary>
		private decimal[] promillesatzGebäudetyp;
		/// <summary>
		/// Sum of the raw per-mille rates of all insured perils. It is converted into one amount in
		/// BerechneGrundbeitrag.
		/// </summary>
		private decimal promilleSatzGrundbeitrag;
		private decimal promilleSatzKomplettSchutz;
		/// <summary>
		/// Sum of the building-type and business-premises per-mille values. It is converted into
		/// the single surcharge amount that actually enters the running total.
		/// </summary>
		private decimal promilleSatzZuAbschlägeGebäudetyp;
		/// <summary>
		/// Only valid while BerechneProdukt runs, because the instance is disposed when its using
		/// block ends.
		/// </summary>
		private WohngebäudeRechenFunktionen rechenFunktionen;
		private Rechenweg rechenWeg;
		/// <summary>
		/// Amount reported as the sum of inclusions. It is added to by the inclusion steps that
		/// include it, not by every step that raises the running total.
		/// </summary>
		private decimal summeEinschlüsse;
		/// <summary>
		/// Sum insured used as the base for every per-mille calculation.
		/// </summary>
		private decimal versicherungssumme;
		/// <summary>
		/// Sum of the multi-family euro adjustments of all perils. It is applied once to the
		/// combined base contribution.
		/// </summary>
		private decimal zuAbschlagMehrfamilienhausGesamt;
		/// <summary>
		/// Table access factory currently in use. The per-peril steps overwrite it, and the
		/// deductible step replaces it again. Later reads in the same peril step therefore use
		/// whichever factory was set last.
		/// </summary>
		private IBeitragstabellenZugriffsdatenFabrik zugriffsFabrik;
		/// <summary>
		/// Contribution per inclusion, indexed like promillesatzGebäudetyp and summed over the
		/// insured perils. BerechneEinschlüsse adds these amounts to the total.
		/// </summary>
		private decimal[] zusatzbeitragEinschlüsse;
		#endregion

		#region constructors

		/// <summary>
		/// Wraps the same product access object a second time in a building-specific view. Both
		/// views then see the same data.
		/// </summary>
		public Produktrechner(BiPROZugriffProdukt produktZugriff)
			: base(produktZugriff)
		{
			produktDatenWohngebäude = new BiPROZugriffProduktWohngebäude(produktZugriff);
		}

		#endregion

		#region methods

		/// <summary>
		/// Runs the whole calculation in a fixed order, because each step works on the running
		/// total left by the previous one. The named subtotals only record a labelled value; they
		/// do not change the running total.
		/// </summary>
		public override void BerechneProdukt()
		{
			// The calculation helper is disposed when this block ends. The private steps may
			// therefore only run from inside this method.
			using (var rechenFunktionen = new WohngebäudeRechenFunktionen())
			{
				// Stored in a field so every private step can reach the helper without passing it
				// as a parameter.
				this.rechenFunktionen = rechenFunktionen;

				// Must come first: it validates the inputs and resets every accumulator. Without
				// it, a second call would add onto the totals from the previous run.
				InitialisiereProduktBerechnung();
				BerechneGrundbeitrag();
				BerechneNachlässeAufGrundbeitrag();
				BerechneZuschlägeAufGrundbeitrag();
				BerechneZuAbschlagTarifniveau();
				BerechneEinschlüsse();

				// The running total now includes base contributions, surcharges, tariff level and
				// inclusions.
				SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifgrundbeitrag);

				BerechneZuschlagNichtGleitenderNeuwert();

				SetzeBenannteZwischensumme(aktuelleZwischensumme, WohngebäudeSpezifischeMeldungsTexte.TarifgrundbeitragMitZuschlagNichtGleitend);

				BerechneZuAbschlägeVorTarifjahresbeitrag();

				SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Tarifjahresbeitrag);

				// Runs after the annual tariff premium has been recorded, so these adjustments are
				// not part of that value.
				BerechneZuAbschlägeNachTarifjahresbeitrag();
				// The net step must precede the gross step: it fills nettobeiträge and leaves the
				// premium for the contract's own payment mode in letztesZwischenErgebnis.
				BerechneNettoBeiträgeNachZahlweisen();
				BerechneBruttoBeiträgeNachZahlweisen();
				SchliesseBerechnungAb();
			}
		}

		/// <summary>
		/// Derives the gross premium and the tax for each payment mode. The helper's values are
		/// stored as gross amounts, and the tax is rounded gross minus rounded net. For example, a
		/// value of 119.00 against a net of 100.00 stores a gross of 119.00 and a tax of 19.00.
		/// </summary>
		protected void BerechneBruttoBeiträgeNachZahlweisen()
		{
			Dictionary<BT_ST_Zahlungsweise, decimal> versicherungsteuern = AllgemeineRechenfunktionen.BerechneVersicherungssteuern(
				nettobeiträge, Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value,
				ERundungsart.KaufmännischAufZweiStellenRunden
			);

			// At this point the last result is the premium for the contract's chosen payment mode
			// from the net step. Only this value is added to the calculation record.
			letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(
				StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis, ERundungsart.KaufmännischAufZweiStellenRunden),
				Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			// The keys are copied into an array first, so the loop iterates over a fixed snapshot
			// of the payment modes.
			BT_ST_Zahlungsweise[] zahlweisen = new BT_ST_Zahlungsweise[versicherungsteuern.Keys.Count];
			versicherungsteuern.Keys.CopyTo(zahlweisen, 0);

			foreach (BT_ST_Zahlungsweise zahlweise in zahlweisen)
			{
				Produktdaten.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(versicherungsteuern[zahlweise], ERundungsart.KaufmännischAufZweiStellenRunden), zahlweise);
				Produktdaten.SetSteuernFürZahlweise(
					StandardRechenmodul.RundeGemäßRundungsart(versicherungsteuern[zahlweise], ERundungsart.KaufmännischAufZweiStellenRunden) -
					StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[zahlweise], ERundungsart.KaufmännischAufZweiStellenRunden),
					Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1), zahlweise, BT_ST_Steuerart.Versicherungsteuer_1
				);
			}
		}

		/// <summary>
		/// Turns the annual net total into one net premium per payment mode. Each of the four modes
		/// starts from the same annual value, gets its payment-mode surcharge from the table and is
		/// then converted by BerechneBeitragNachZahlweise. Afterwards the same two steps are
		/// repeated for the contract's own mode; only those are recorded, and they become the new
		/// running total.
		/// </summary>
		protected void BerechneNettoBeiträgeNachZahlweisen()
		{
			// Records the annual net premium before any payment-mode surcharge is applied.
			SetzeBenannteZwischensumme(aktuelleZwischensumme, AllgemeineMeldungstexte.Jahresnettobeitrag);

			// These four keys are the whole set of payment modes that are priced. A mode missing
			// here gets no net or gross premium.
			nettobeiträge[BT_ST_Zahlungsweise.Jaehrlich_1] = aktuelleZwischensumme;
			nettobeiträge[BT_ST_Zahlungsweise.Halbjaehrlich_2] = aktuelleZwischensumme;
			nettobeiträge[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = aktuelleZwischensumme;
			nettobeiträge[BT_ST_Zahlungsweise.Monatlich_8] = aktuelleZwischensumme;

			// Iterates over a copy of the keys because the loop writes new values into
			// nettobeiträge.
			BT_ST_Zahlungsweise[] zahlweisen = new BT_ST_Zahlungsweise[nettobeiträge.Keys.Count];
			nettobeiträge.Keys.CopyTo(zahlweisen, 0);

			foreach (BT_ST_Zahlungsweise zahlweise in zahlweisen)
			{
				// The per-mode results are stored in the product data only. They are not added to
				// rechenWeg.
				nettobeiträge[zahlweise] = rechenFunktionen.BerechneZahlweiseZuAbschlag(
					nettobeiträge[zahlweise],
					new ZahlweiseZuAbschlagElementIdFabrik(zahlweise),
					datenFürBeitragstabellenZugriff,
					ERundungsart.KaufmännischAufZweiStellenRunden
				).Ergebnis;

				nettobeiträge[zahlweise] = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
					nettobeiträge[zahlweise],
					zahlweise,
					ERundungsart.KaufmännischAufZweiStellenRunden
				).Ergebnis;

				Produktdaten.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(nettobeiträge[zahlweise], ERundungsart.KaufmännischAufZweiStellenRunden), zahlweise);
			}

			// Repeats the surcharge for the contract's chosen payment mode, read from
			// Produktdaten. Euro and percent values are kept for output.
			letztesZwischenErgebnis = rechenFunktionen.BerechneZahlweiseZuAbschlag(
				aktuelleZwischensumme, new ZahlweiseZuAbschlagElementIdFabrik(Produktdaten), datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			produktDatenWohngebäude.SetZahlweisezuschlagInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
			produktDatenWohngebäude.SetZahlweisezuschlagInProzent(letztesZwischenErgebnis.Prozentwert);

			letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(
				letztesZwischenErgebnis.Ergebnis, Produktdaten.GetZahlweise().Value, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			// From here on the running total is the per-installment premium for the contract's
			// payment mode.
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Runs unconditionally. The helper receives both the running total, which may already
		/// include the new-building discount, and grundbeitrag2 as a reference value.
		/// </summary>
		private void BerechneAbschlagBauausführung()
		{
			IElementIdFabrik elementIdFabrik = new AbschlagBauausführungElementIdFabrik(produktDatenWohngebäude);
			letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagBauausführung(
				aktuelleZwischensumme, grundbeitrag2, elementIdFabrik, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			produktDatenWohngebäude.SetZuAbschlagBauausführung(letztesZwischenErgebnis.ÄnderungInEuro, letztesZwischenErgebnis.Prozentwert);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Skipped when SollBerechnetWerden rejects the input value. Otherwise the input percentage
		/// is applied to the running total.
		/// </summary>
		private void BerechneAktionsnachlass()
		{
			if (!SollBerechnetWerden(produktDatenWohngebäude.GetAktionsnachlass()))
			{
				return;
			}

			letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneAktionsnachlass(
				aktuelleZwischensumme, produktDatenWohngebäude.GetAktionsnachlass().Value, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
			Produktdaten.SetAktionsnachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
		}

		/// <summary>
		/// The amount comes from the tree-clearing per-mille rate accumulated from the fire and
		/// storm tables and the input value. It is used as returned, without the new-value factor
		/// and index.
		/// </summary>
		private void BerechneAufräumkostenBäume()
		{
			if (!SollBerechnetWerden(produktDatenWohngebäude.GetAufräumkostenBäume()))
			{
				return;
			}

			letztesZwischenErgebnis = WohngebäudeRechenFunktionen.BerechneAufräumkostenBäume(
				promilleSatzAufräumkostenBäume, produktDatenWohngebäude.GetAufräumkostenBäume().Value, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			produktDatenWohngebäude.SetGrundbeitragAufräumkostenBäume(letztesZwischenErgebnis.Ergebnis);
			summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Adds a business-premises surcharge for fire and for water damage, each only if that
		/// peril is insured. Both the amount and its per-mille value are added; the per-mille value
		/// later decides the combined surcharge.
		/// </summary>
		private void BerechneBetriebeImGebäude()
		{
			if (!produktDatenWohngebäude.SindBetriebeImGebäudeEnthalten())
			{
				return;
			}

			BetriebeImGebäudeFabrikenErmittler betriebeImGebäudeFabrikenErmittler =
				new BetriebeImGebäudeFabrikenErmittler(produktDatenWohngebäude);

			// Each peril gets its own table factory from the resolver, while the sum insured and
			// lookup data are shared.
			if (produktDatenWohngebäude.IstFeuerVersichert())
			{
				letztesZwischenErgebnis = rechenFunktionen.BerechneBetriebImGebäude(
					versicherungssumme, betriebeImGebäudeFabrikenErmittler.GetZugriffsFabrikFeuer(),
					datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
				);
				letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
				promilleSatzZuAbschlägeGebäudetyp += letztesZwischenErgebnis.Promillewert;
				aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
			}

			if (produktDatenWohngebäude.IstLeitungswasserVersichert())
			{
				letztesZwischenErgebnis = rechenFunktionen.BerechneBetriebImGebäude(
					versicherungssumme, betriebeImGebäudeFabrikenErmittler.GetZugriffsFabrikLeitungswasser(),
					datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
				);
				letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
				promilleSatzZuAbschlägeGebäudetyp += letztesZwischenErgebnis.Promillewert;
				aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
			}
		}

		/// <summary>
		/// Controlled by a yes/no input; the percentage itself comes from the premium table.
		/// </summary>
		private void BerechneDauernachlass()
		{
			if (!produktDatenWohngebäude.GetDauernachlass())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneDauernachlass(
				aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
			produktDatenWohngebäude.SetDauernachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
			produktDatenWohngebäude.SetDauernachlassInProzent(letztesZwischenErgebnis.Prozentwert);
		}

		/// <summary>
		/// Adds every selected table-based inclusion using the contributions summed over the perils
		/// in BerechneGefahrenGrundbeitrag. It then runs the special inclusions in a fixed order
		/// and records their sum.
		/// </summary>
		private void BerechneEinschlüsse()
		{
			foreach (EEinschluss einschluss in System.Enum.GetValues(typeof(EEinschluss)))
			{
				if (EinschlussDatenMapper.IstEinschlussGewählt(einschluss, produktDatenWohngebäude))
				{
					IEnumZugriffsdatenMapper datenMapper = new EinschlussDatenMapper(einschluss);
					// The amount is used as summed, with no further table read, rounding or
					// scaling here. The label comes from the mapper.
					letztesZwischenErgebnis = new Zwischenergebnis
					{
						Ergebnis = zusatzbeitragEinschlüsse[(byte) einschluss],
						Text = datenMapper.GetBezeichnung(),
						Typ = EZwischenergebnistyp.AusweisungWert
					};
					summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
					rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
					aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
					EinschlussDatenMapper.SetZuschlagImBiPROModell(letztesZwischenErgebnis.Ergebnis, einschluss, produktDatenWohngebäude);
				}
			}

			BerechneZusatzSchutzRohre();
			BerechneAufräumkostenBäume();
			BerechneZusatzSchutzSolar();
			BerechneKomplettSchutz();
			BerechneRückstauElementar();
			BerechneZusatzSchutzFotovoltaik();
			BerechneFreieEinschlüsse();
			SetzeBenannteZwischensumme(summeEinschlüsse, SachSpezifischeMeldungsTexte.SummeDerEinschlüsse);
		}

		/// <summary>
		/// Adds each free inclusion without rounding and writes the resulting net contribution back
		/// to that inclusion.
		/// </summary>
		private void BerechneFreieEinschlüsse()
		{
			if (!produktDatenWohngebäude.SindFreieEinschlüsseEnthalten())
			{
				return;
			}

			foreach (BiPROZugriffFreierEinschluss freierEinschluss in produktDatenWohngebäude.GetAlleFreienEinschlüsse())
			{
				letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneBeitragFreierEinschluss(freierEinschluss, ERundungsart.NichtRunden);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
				summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
				aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
				freierEinschluss.SetNettoBeitrag(letztesZwischenErgebnis.Ergebnis);
			}
		}

		/// <summary>
		/// Computes the deductible reduction for one peril from that peril's base contribution. It
		/// leaves the running total untouched; the reductions are collected and subtracted together
		/// in BerechneGrundbeitrag.
		/// </summary>
		private void BerechneGefahrenbezogenenSelbstbehalt(decimal berechnungsbasis, BT_EnumGefahrBasis gefahr)
		{
			if (!SollBerechnetWerden(produktDatenWohngebäude.GetSelbstbeteiligungWert(gefahr)))
			{
				return;
			}

			// Replaces the peril's base factory, so the later reads in the same peril step use
			// this deductible factory.
			zugriffsFabrik = new SelbstbehaltZugriffsdatenFabrik(produktDatenWohngebäude, gefahr);
			letztesZwischenErgebnis = rechenFunktionen.BerechneSelbstbehaltNachlass(
				berechnungsbasis, zugriffsFabrik, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			gesamterGewährterSelbstbehalt += letztesZwischenErgebnis.ÄnderungInEuro;
			produktDatenWohngebäude.SetBeitragsvorteilDurchSelbstbehalt(
				letztesZwischenErgebnis.ÄnderungInEuro, letztesZwischenErgebnis.Prozentwert, gefahr
			);
		}

		/// <summary>
		/// Only for multi-family houses. It uses whatever factory zugriffsFabrik holds at this
		/// moment, and the euro amount is collected for a single adjustment later.
		/// </summary>
		private void BerechneGefahrenbezogenenZuAbschlagMehrfamilienhaus(decimal berechnungsbasis, BT_EnumGefahrBasis gefahr)
		{
			if (!produktDatenWohngebäude.IstMehrfamilienhaus())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagMehrfamilienhaus(
				berechnungsbasis, zugriffsFabrik, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			produktDatenWohngebäude.SetZuAbschlagMehrfamilienhaus(letztesZwischenErgebnis.ÄnderungInEuro, letztesZwischenErgebnis.Prozentwert, gefahr);
			zuAbschlagMehrfamilienhausGesamt += letztesZwischenErgebnis.ÄnderungInEuro;
		}

		/// <summary>
		/// Needs zugriffsFabrik set to the peril's base factory by the caller. It computes the
		/// peril's base contribution and, from the same tables, adds the peril's building-type
		/// rates, inclusion contributions and complete-cover rate to the accumulators. These end up
		/// summed over all insured perils.
		/// </summary>
		private void BerechneGefahrenGrundbeitrag()
		{
			kostenfaktorZugriffsfabrik = new KostenfaktorZugriffsdatenfabrik(zugriffsFabrik);
			letztesZwischenErgebnis = rechenFunktionen.BerechneGefahrenGrundbeitrag(
				versicherungssumme, zugriffsFabrik, datenFürBeitragstabellenZugriff, kostenfaktorZugriffsfabrik, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			// The peril amount is scaled here for output, while the raw per-mille rate is what
			// gets accumulated. That rate is scaled again only when the total is converted.
			letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			promilleSatzGrundbeitrag += letztesZwischenErgebnis.Promillewert;

			IEnumZugriffsdatenMapper datenMapper;
			foreach (EGebäudetyp gebäudetyp in System.Enum.GetValues(typeof(EGebäudetyp)))
			{
				if (GebäudetypenDatenMapper.IstGebäudetypVorhanden(gebäudetyp, produktDatenWohngebäude))
				{
					datenMapper = new GebäudetypenDatenMapper(gebäudetyp);
					promillesatzGebäudetyp[(byte) gebäudetyp] +=
						rechenFunktionen.LesePromillesatzGebäudetyp(zugriffsFabrik, datenMapper, datenFürBeitragstabellenZugriff);
				}
			}

			foreach (EEinschluss einschluss in System.Enum.GetValues(typeof(EEinschluss)))
			{
				if (EinschlussDatenMapper.IstEinschlussGewählt(einschluss, produktDatenWohngebäude))
				{
					datenMapper = new EinschlussDatenMapper(einschluss);
					zusatzbeitragEinschlüsse[(byte) einschluss] +=
						rechenFunktionen.LeseBeitragEinschluss(zugriffsFabrik, datenMapper, datenFürBeitragstabellenZugriff);
				}
			}

			if (produktDatenWohngebäude.IstKomplettSchutzAbgeschlossen())
			{
				promilleSatzKomplettSchutz +=
					rechenFunktionen.LesePromillesatzKomplettSchutz(zugriffsFabrik, datenFürBeitragstabellenZugriff);
			}
		}

		/// <summary>
		/// Computes the combined base contribution in three recorded stages. First the summed
		/// per-mille rate of all perils is converted (base contribution 1). The deductibles are
		/// then subtracted and the multi-family adjustment applied, giving base contribution 2. The
		/// per-peril amounts are for output only.
		/// </summary>
		private void BerechneGrundbeitrag()
		{
			BerechneGrundbeitragFeuer();
			BerechneGrundbeitragLeitungswasser();
			BerechneGrundbeitragSturm();
			BerechneGrundbeitragElementar();
			BerechneZwischensummeAusPromillesatz(
				promilleSatzGrundbeitrag, string.Format(AllgemeinesPrüfungsModul.Kultur, WohngebäudeSpezifischeMeldungsTexte.Grundbeitrag, 1)
			);

			// Starts the running total from base contribution 1 and discards any earlier value.
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
			letztesZwischenErgebnis = WohngebäudeRechenFunktionen.ZieheSelbstbehaltVonSummeAb(
				aktuelleZwischensumme, gesamterGewährterSelbstbehalt, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			letztesZwischenErgebnis = WohngebäudeRechenFunktionen.WendeZuAbschlagMehrfamilienhausAufSummeAn(
				aktuelleZwischensumme, zuAbschlagMehrfamilienhausGesamt, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			// From here on the running total and grundbeitrag2 are equal until the new-building
			// step changes the total.
			grundbeitrag2 = aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			SetzeBenannteZwischensumme(grundbeitrag2, string.Format(AllgemeinesPrüfungsModul.Kultur, WohngebäudeSpezifischeMeldungsTexte.Grundbeitrag, 2));
		}

		/// <summary>
		/// Elementar has no deductible step; only the multi-family adjustment follows its base
		/// contribution.
		/// </summary>
		private void BerechneGrundbeitragElementar()
		{
			if (!produktDatenWohngebäude.IstElementarVersichert())
			{
				return;
			}

			zugriffsFabrik = new GrundbeitragElementarZugriffsDatenFabrik(produktDatenWohngebäude);
			BerechneGefahrenGrundbeitrag();
			produktDatenWohngebäude.SetGrundbeitragElementar(letztesZwischenErgebnis.Ergebnis);
			BerechneGefahrenbezogenenZuAbschlagMehrfamilienhaus(
				letztesZwischenErgebnis.Ergebnis, BT_EnumGefahrBasis.ElementarschaedenAlle_M
			);
		}

		/// <summary>
		/// Fire base contribution, followed by the deductible and multi-family adjustments based on
		/// the stored fire amount.
		/// </summary>
		private void BerechneGrundbeitragFeuer()
		{
			if (!produktDatenWohngebäude.IstFeuerVersichert())
			{
				return;
			}

			zugriffsFabrik = new GrundbeitragFeuerZugriffsDatenFabrik(produktDatenWohngebäude);
			BerechneGefahrenGrundbeitrag();
			produktDatenWohngebäude.SetGrundbeitragFeuer(letztesZwischenErgebnis.Ergebnis);
			BerechneGefahrenbezogenenSelbstbehalt(produktDatenWohngebäude.GetGrundbeitragFeuer().Value, BT_EnumGefahrBasis.Feuer_F);
			BerechneGefahrenbezogenenZuAbschlagMehrfamilienhaus(produktDatenWohngebäude.GetGrundbeitragFeuer().Value, BT_EnumGefahrBasis.Feuer_F);

			// This read uses the factory left by the preceding steps, which is the deductible
			// factory if a fire deductible was computed.
			if (SollBerechnetWerden(produktDatenWohngebäude.GetAufräumkostenBäume()))
			{
				promilleSatzAufräumkostenBäume +=
					rechenFunktionen.LesePromillesatzAufräumkostenBäume(zugriffsFabrik, datenFürBeitragstabellenZugriff);
			}
		}

		/// <summary>
		/// Same pattern as fire, with no tree-clearing rate for this peril.
		/// </summary>
		private void BerechneGrundbeitragLeitungswasser()
		{
			if (!produktDatenWohngebäude.IstLeitungswasserVersichert())
			{
				return;
			}

			zugriffsFabrik = new GrundbeitragLeitungswasserZugriffsDatenFabrik(produktDatenWohngebäude);
			BerechneGefahrenGrundbeitrag();
			produktDatenWohngebäude.SetGrundbeitragLeitungswasser(letztesZwischenErgebnis.Ergebnis);
			BerechneGefahrenbezogenenSelbstbehalt(produktDatenWohngebäude.GetGrundbeitragLeitungswasser().Value, BT_EnumGefahrBasis.Leitungswasser_L);
			BerechneGefahrenbezogenenZuAbschlagMehrfamilienhaus(
				produktDatenWohngebäude.GetGrundbeitragLeitungswasser().Value, BT_EnumGefahrBasis.Leitungswasser_L
			);
		}

		/// <summary>
		/// Same pattern as fire. Storm is the second source of the tree-clearing per-mille rate.
		/// </summary>
		private void BerechneGrundbeitragSturm()
		{
			if (!produktDatenWohngebäude.IstSturmVersichert())
			{
				return;
			}

			zugriffsFabrik = new GrundbeitragSturmZugriffsDatenFabrik(produktDatenWohngebäude);
			BerechneGefahrenGrundbeitrag();
			produktDatenWohngebäude.SetGrundbeitragSturm(letztesZwischenErgebnis.Ergebnis);
			BerechneGefahrenbezogenenSelbstbehalt(produktDatenWohngebäude.GetGrundbeitragSturm().Value, BT_EnumGefahrBasis.Sturm_S);
			BerechneGefahrenbezogenenZuAbschlagMehrfamilienhaus(produktDatenWohngebäude.GetGrundbeitragSturm().Value, BT_EnumGefahrBasis.Sturm_S);

			if (SollBerechnetWerden(produktDatenWohngebäude.GetAufräumkostenBäume()))
			{
				promilleSatzAufräumkostenBäume +=
					rechenFunktionen.LesePromillesatzAufräumkostenBäume(zugriffsFabrik, datenFürBeitragstabellenZugriff);
			}
		}

		/// <summary>
		/// Controlled by a yes/no input; the percentage comes from the table and is applied to the
		/// running total.
		/// </summary>
		private void BerechneKombinachlass()
		{
			if (!produktDatenWohngebäude.GetKombinachlass())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneKombinachlass(
				aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			produktDatenWohngebäude.SetKombinachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
			produktDatenWohngebäude.SetKombinachlassInProzent(letztesZwischenErgebnis.Prozentwert);
		}

		/// <summary>
		/// Converts the complete-cover per-mille rate, summed over the insured perils, with the sum
		/// insured, and scales the result like a base contribution.
		/// </summary>
		private void BerechneKomplettSchutz()
		{
			if (!produktDatenWohngebäude.IstKomplettSchutzAbgeschlossen())
			{
				return;
			}

			letztesZwischenErgebnis = WohngebäudeRechenFunktionen.BerechneKomplettSchutz(
				promilleSatzKomplettSchutz, versicherungssumme, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);

			produktDatenWohngebäude.SetGrundbeitragKomplettSchutz(letztesZwischenErgebnis.Ergebnis);
			summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// The new-building discount comes before the construction-type adjustment, and the result
		/// is kept as the base for the type surcharges.
		/// </summary>
		private void BerechneNachlässeAufGrundbeitrag()
		{
			BerechneNeubaunachlass();
			BerechneAbschlagBauausführung();
			SetzeBenannteZwischensumme(aktuelleZwischensumme, WohngebäudeSpezifischeMeldungsTexte.GrundbeitragMitNachlässen);

			grundbeitragInklusiveNachlässe = aktuelleZwischensumme;
		}

		/// <summary>
		/// When this runs, the running total still equals grundbeitrag2, so both arguments carry
		/// the same value.
		/// </summary>
		private void BerechneNeubaunachlass()
		{
			if (!produktDatenWohngebäude.NeubaunachlassEnthalten())
			{
				return;
			}

			zugriffsFabrik = new NeubaunachlassZugriffsDatenFabrik(produktDatenWohngebäude);
			letztesZwischenErgebnis = rechenFunktionen.BerechneNeubaunachlass(
				aktuelleZwischensumme, grundbeitrag2, zugriffsFabrik, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
			produktDatenWohngebäude.SetNeubachnachlass(letztesZwischenErgebnis.ÄnderungInEuro, letztesZwischenErgebnis.Prozentwert);
		}

		private void BerechneRahmenvereinbarung()
		{
			if (!SollBerechnetWerden(produktDatenWohngebäude.GetRahmenvertragsnachlassInProzent()))
			{
				return;
			}

			letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneRahmenvertragsnachlass(
				aktuelleZwischensumme, produktDatenWohngebäude.GetRahmenvertragsnachlassInProzent().Value, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			produktDatenWohngebäude.SetRahmenvertragsnachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
		}

		/// <summary>
		/// Always uses the Elementar table factory, whether or not that peril is insured. The
		/// result is added to the totals but is not written to the product data.
		/// </summary>
		private void BerechneRückstauElementar()
		{
			if (!produktDatenWohngebäude.IstRückstauElementarEnthalten())
			{
				return;
			}

			zugriffsFabrik = new GrundbeitragElementarZugriffsDatenFabrik(produktDatenWohngebäude);
			kostenfaktorZugriffsfabrik = new KostenfaktorZugriffsdatenfabrik(zugriffsFabrik);
			letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagRückstauElementar(
				versicherungssumme, datenFürBeitragstabellenZugriff, kostenfaktorZugriffsfabrik, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
			summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Skipped unless SollBerechnetWerden accepts the input percentage. Otherwise the
		/// percentage is applied to the running total.
		/// </summary>
		private void BerechneSonderZuAbschlag()
		{
			if (!SollBerechnetWerden(produktDatenWohngebäude.GetSonderZuAbschlagInProzent()))
			{
				return;
			}

			letztesZwischenErgebnis = AllgemeineRechenfunktionen.BerechneSonderZuAbschlag(
				aktuelleZwischensumme, produktDatenWohngebäude.GetSonderZuAbschlagInProzent().Value, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
			produktDatenWohngebäude.SetSonderZuAbschlagInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
		}

		private void BerechneTreueBonus()
		{
			if (!produktDatenWohngebäude.GetTreuenachlass())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneTreuenachlass(
				aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			produktDatenWohngebäude.SetTreuenachlassInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
			produktDatenWohngebäude.SetTreuenachlassInProzent(letztesZwischenErgebnis.Prozentwert);
		}

		private void BerechneZahlwegZuschlag()
		{
			if (!produktDatenWohngebäude.GetZahlwegzuschlag())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneZahlwegzuschlag(
				aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;

			produktDatenWohngebäude.SetZahlwegzuschlagInEuro(letztesZwischenErgebnis.ÄnderungInEuro);
			produktDatenWohngebäude.SetZahlwegzuschlagInProzent(letztesZwischenErgebnis.Prozentwert);
		}

		/// <summary>
		/// Group and subgroup are zeroed so that these table reads, and the payment-mode surcharge
		/// reads in the net step, all use group 0.
		/// </summary>
		private void BerechneZuAbschlägeNachTarifjahresbeitrag()
		{
			datenFürBeitragstabellenZugriff.Gruppe = 0;
			datenFürBeitragstabellenZugriff.Untergruppe = 0;
			BerechneZahlwegZuschlag();
			BerechneDauernachlass();
		}

		/// <summary>
		/// Each step works on the result of the previous one. For example, a 10 % and then a 5 %
		/// reduction on 100.00 give 90.00 and then 85.50, not 85.00.
		/// </summary>
		private void BerechneZuAbschlägeVorTarifjahresbeitrag()
		{
			BerechneSonderZuAbschlag();
			BerechneRahmenvereinbarung();
			BerechneAktionsnachlass();
			BerechneKombinachlass();
			BerechneTreueBonus();
		}

		/// <summary>
		/// Always applied; the table decides the percentage.
		/// </summary>
		private void BerechneZuAbschlagTarifniveau()
		{
			letztesZwischenErgebnis = rechenFunktionen.BerechneZuAbschlagTarifniveau(
				aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// The amount comes from the table alone, without the sum insured or scaling.
		/// </summary>
		private void BerechneZusatzSchutzFotovoltaik()
		{
			if (!produktDatenWohngebäude.IstZusatzSchutzFotovoltaikAbgeschlossen())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneZusatzSchutzFotovoltaik(
				datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);

			produktDatenWohngebäude.SetGrundbeitragZusatzSchutzFotovoltaik(letztesZwischenErgebnis.Ergebnis);
			summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Uses its own table factory and is not rounded. The amount enters the running total but
		/// not summeEinschlüsse.
		/// </summary>
		private void BerechneZusatzSchutzRohre()
		{
			if (!produktDatenWohngebäude.IstZusatzSchutzRohreAbgeschlossen())
			{
				return;
			}

			zugriffsFabrik = new ZusatzschutzRohreZugriffsdatenFabrik(produktDatenWohngebäude);
			letztesZwischenErgebnis = rechenFunktionen.BerechneZusatzSchutzRohre(
				zugriffsFabrik, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden
			);

			produktDatenWohngebäude.SetGrundbeitragZusatzSchutzRohre(letztesZwischenErgebnis.Ergebnis);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Table-only amount, like photovoltaics, added to both totals.
		/// </summary>
		private void BerechneZusatzSchutzSolar()
		{
			if (!produktDatenWohngebäude.IstZusatzSchutzSolarAbgeschlossen())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneZusatzSchutzSolar(
				datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);

			produktDatenWohngebäude.SetGrundbeitragZusatzSchutzSolar(letztesZwischenErgebnis.Ergebnis);
			summeEinschlüsse += letztesZwischenErgebnis.Ergebnis;
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Records each present building type's surcharge, computed from its per-mille rate summed
		/// over the perils. It then adds business premises and converts the combined per-mille
		/// value into a single surcharge.
		/// </summary>
		private void BerechneZuschlägeAufGrundbeitrag()
		{
			IEnumZugriffsdatenMapper datenMapper;
			foreach (EGebäudetyp gebäudetyp in System.Enum.GetValues(typeof(EGebäudetyp)))
			{
				if (GebäudetypenDatenMapper.IstGebäudetypVorhanden(gebäudetyp, produktDatenWohngebäude))
				{
					datenMapper = new GebäudetypenDatenMapper(gebäudetyp);
					letztesZwischenErgebnis = WohngebäudeRechenFunktionen.BerechneZuschlagGebäudetyp(
						versicherungssumme, datenMapper, promillesatzGebäudetyp[(byte) gebäudetyp], ERundungsart.KaufmännischAufZweiStellenRunden
					);
					letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);
					rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);

					aktuelleZwischensumme += letztesZwischenErgebnis.Ergebnis;
					promilleSatzZuAbschlägeGebäudetyp += letztesZwischenErgebnis.Promillewert;
					GebäudetypenDatenMapper.SetZuschlagImBiPROModell(letztesZwischenErgebnis.Ergebnis, letztesZwischenErgebnis.Promillewert, gebäudetyp, produktDatenWohngebäude);
				}
			}

			BerechneBetriebeImGebäude();
			BerechneZwischensummeAusPromillesatz(promilleSatzZuAbschlägeGebäudetyp, WohngebäudeSpezifischeMeldungsTexte.ZuAbschlägeGebäudetyp);
			produktDatenWohngebäude.SetZuschlagAufGrundbeitragGesamt(letztesZwischenErgebnis.Ergebnis, letztesZwischenErgebnis.Promillewert);

			// Overwrites the per-type additions made above. Only the surcharge converted from the
			// summed per-mille rate counts, added to the total after discounts.
			aktuelleZwischensumme = grundbeitragInklusiveNachlässe + letztesZwischenErgebnis.Ergebnis;

			SetzeBenannteZwischensumme(aktuelleZwischensumme, WohngebäudeSpezifischeMeldungsTexte.ZwischensummeNachTypZuAbschlag);
		}

		/// <summary>
		/// Applied only when the input marks the surcharge as due. The percentage comes from the
		/// table and is applied to the running total.
		/// </summary>
		private void BerechneZuschlagNichtGleitenderNeuwert()
		{
			if (!produktDatenWohngebäude.IstZuschlagNichtGleitenderNeuwertFällig())
			{
				return;
			}

			letztesZwischenErgebnis = rechenFunktionen.BerechneZuschlagNichtGleitenderNeuwert(
				aktuelleZwischensumme, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			aktuelleZwischensumme = letztesZwischenErgebnis.Ergebnis;
		}

		/// <summary>
		/// Converts a per-mille rate and the sum insured into an amount, scales it, labels it and
		/// records it. The result stays in letztesZwischenErgebnis for the caller.
		/// </summary>
		private void BerechneZwischensummeAusPromillesatz(decimal promillesatz, string bezeichnung)
		{
			letztesZwischenErgebnis = WohngebäudeRechenFunktionen.BerechneZwischenergebnisAusPromillesatz(
				promillesatz, versicherungssumme, ERundungsart.KaufmännischAufZweiStellenRunden
			);
			letztesZwischenErgebnis = ErweitereUmNeuwertFaktorUndBeitragssatzIndex(letztesZwischenErgebnis);
			letztesZwischenErgebnis.Text = bezeichnung;
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
		}

		/// <summary>
		/// Changes the given result in place and returns it. Rounding happens once after both
		/// multiplications, e.g. 100.00 with index 1.2 and factor 1.5 becomes 180.00.
		/// </summary>
		private Zwischenergebnis ErweitereUmNeuwertFaktorUndBeitragssatzIndex(Zwischenergebnis zwischenergebnis)
		{
			zwischenergebnis.Ergebnis *= beitragssatzindex;
			zwischenergebnis.Ergebnis *= neuwertfaktor;
			zwischenergebnis.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(zwischenergebnis.Ergebnis, ERundungsart.KaufmännischAufZweiStellenRunden);
			return zwischenergebnis;
		}

		/// <summary>
		/// Validates the inputs first, so invalid data stops the calculation before any field is
		/// changed. It then builds the lookup data and calculation bases and resets all
		/// accumulators for a fresh run.
		/// </summary>
		private void InitialisiereProduktBerechnung()
		{
			WohngebäudeSpezifischesPrüfungsModul.PrüfeSpezifischeUndAllgemeineEingangsgrößen(produktDatenWohngebäude);

			rechenWeg = new Rechenweg();
			rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();

			nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>(4);

			IBeitragssetFabrik beitragsSetFabrik = new BeitragsSetFabrik(produktDatenWohngebäude);
			// The base class supplies the general lookup data; the tariff-specific premium set is
			// added afterwards.
			datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit();
			datenFürBeitragstabellenZugriff.Beitragsset = beitragsSetFabrik.BestimmeBeitragsSet();

			versicherungssumme = RechnungsgrundlagenFabrik.BestimmeRechnungssumme(produktDatenWohngebäude);
			neuwertfaktor = RechnungsgrundlagenFabrik.BestimmeNeuwertfaktor(produktDatenWohngebäude);
			beitragssatzindex = RechnungsgrundlagenFabrik.BestimmeBeitragssatzindex(produktDatenWohngebäude);

			aktuelleZwischensumme = 0;
			promilleSatzGrundbeitrag = 0;
			promilleSatzZuAbschlägeGebäudetyp = 0;
			promilleSatzAufräumkostenBäume = 0;
			promilleSatzKomplettSchutz = 0;
			summeEinschlüsse = 0;
			gesamterGewährterSelbstbehalt = 0;
			zuAbschlagMehrfamilienhausGesamt = 0;

			// Sized by the number of enum names and indexed by the enum value, which requires
			// contiguous values starting at zero.
			promillesatzGebäudetyp = new decimal[System.Enum.GetNames(typeof(EGebäudetyp)).Length];
			foreach (EGebäudetyp gebäudetyp in System.Enum.GetValues(typeof(EGebäudetyp)))
			{
				promillesatzGebäudetyp[(byte) gebäudetyp] = 0;
			}

			zusatzbeitragEinschlüsse = new decimal[System.Enum.GetNames(typeof(EEinschluss)).Length];
			foreach (EEinschluss einschluss in System.Enum.GetValues(typeof(EEinschluss)))
			{
				zusatzbeitragEinschlüsse[(byte) einschluss] = 0.0m;
			}
		}

		/// <summary>
		/// Hands the complete calculation record to the product data as detailed results.
		/// </summary>
		private void SchliesseBerechnungAb()
		{
			Produktdaten.DetaillierteErgebnisse = rechenWeg;
		}

		/// <summary>
		/// Records a labelled value without changing the running total. It overwrites
		/// letztesZwischenErgebnis, so later reads of it see this value.
		/// </summary>
		private void SetzeBenannteZwischensumme(decimal wert, string benennung)
		{
			letztesZwischenErgebnis = new Zwischenergebnis
			{
				Typ = EZwischenergebnistyp.AusweisungWert,
				Text = benennung,
				Ergebnis = wert
			};
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
		}

		#endregion
	}
}
