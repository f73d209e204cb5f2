/*
 * Calculates the household glass premium for this tariff version. BerechneProdukt runs a fixed
 * sequence inside one HaushaltGlasRechenFunktionen scope. It first builds the calculation path and
 * the table lookup data (premium set, group and subgroup), then looks up the base premium, applies
 * the special surcharge or discount rounded commercially to two places, derives gross premiums per
 * payment mode and closes the calculation. letztesZwischenergebnis carries the running result from
 * one step to the next.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.HaushaltGlas.TarifVersion201501
{
	/// <summary>
	/// Der Produkrechner für das Produkt HaushaltsGlas.
	/// </summary>
	internal class Produktrechner : AllgemeinerFAProduktrechner
	{
		#region Instanzfelder

		private DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;

		private BiPROZugriffProduktHausrat hausratZugriff;

		private Zwischenergebnis letztesZwischenergebnis;

		private HaushaltGlasRechenFunktionen rechenFunktionen;

		#endregion

		#region Konstruktoren

		public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
		{
			hausratZugriff = new BiPROZugriffProduktHausrat(produktDaten);
		}

		#endregion

		#region Methoden

		#region geerbte Methoden

		public override void BerechneProdukt()
		{
			// The using statement assigns the field rechenFunktionen and disposes it at the end of
			// the block, so the helpers may only be called inside this block.
			using (rechenFunktionen = new HaushaltGlasRechenFunktionen())
			{
				// Must run first, because BerechneGrundbeitrag reads
				// datenFürBeitragstabellenZugriff, which this call fills with group and subgroup.
				InitialisiereProduktBerechnung();

				BerechneGrundbeitrag();

				letztesZwischenergebnis = BerechneSonderZuAbschlag(letztesZwischenergebnis,
					ERundungsart.KaufmännischAufZweiStellenRunden);

				BerechneBruttobeiträgeNachZahlweisen(letztesZwischenergebnis.Ergebnis);

				SchliesseBerechnungAb();
			}
		}

		#endregion

		#region Hilfsmethoden

		private void BerechneGrundbeitrag()
		{
			IElementIdFabrik elementIdFabrik = new ElementIdFabrik(hausratZugriff);

			// The base premium stays unrounded here; the surcharge step that follows rounds to two
			// places.
			letztesZwischenergebnis = rechenFunktionen.BerechneGrundbeitragFAHaushaltGlas(
				datenFürBeitragstabellenZugriff, elementIdFabrik, ERundungsart.NichtRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
		}

		private void InitialisiereProduktBerechnung()
		{
			rechenWeg = new Rechenweg();
			rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();

			IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(hausratZugriff);
			datenFürBeitragstabellenZugriff =
				StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);

			IGruppeFabrik gruppenFabrik = new Gruppenfabrik(hausratZugriff);
			datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();

			IUntergruppeFabrik unternehmenFabrik = new Untergruppenfabrik(hausratZugriff);
			datenFürBeitragstabellenZugriff.Untergruppe = unternehmenFabrik.BestimmeUntergruppe();
		}

		#endregion

		#endregion
	}
}
