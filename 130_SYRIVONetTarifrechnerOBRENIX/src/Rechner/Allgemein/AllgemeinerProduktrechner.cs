/*
 * Abstract base for product calculators. The constructor rejects null, validates the product data
 * and stores it for subclasses, which implement BerechneProdukt. Shared helpers decide whether an
 * optional input should trigger a calculation, merge several calculation traces under headings,
 * and build the common table lookup data from the product data.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using System.Collections;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
	internal abstract class AllgemeinerProduktrechner : IProduktrechner
	{
		public AllgemeinerProduktrechner(BiPROZugriffProdukt produktDaten)
		{
			if (produktDaten == null)
			{
				throw new ArgumentNullException("produktDaten");
			}
			AllgemeinesPrüfungsModul.PrüfeAllgemeineStandardEingangsgrößen(produktDaten);
			this.Produktdaten = produktDaten;
		}
		
		public BiPROZugriffProdukt Produktdaten {  get;  set; }
		
		public abstract void BerechneProdukt();
		
		protected BitArray rechenVektor;
		
		/// <summary>
		/// Each trace adds a heading step carrying its name, followed by all of its steps, in input
		/// order.
		/// </summary>
		protected static Rechenweg AggregiereRechenWegDokumentationen(IEnumerable<Rechenweg> dokumentationen, string aggregatBezeichnung)
		{
			var rechenwegTemp = new Rechenweg();
			rechenwegTemp.Bezeichnung = aggregatBezeichnung;
			foreach (var item in dokumentationen)
			{
				var rechenschrittMitÜberschriftBeginnTemp = new Zwischenergebnis()
				{
					Text = item.Bezeichnung,
					Typ = EZwischenergebnistyp.Überschrift
				};
				rechenwegTemp.FügeRechenschrittHinzu(rechenschrittMitÜberschriftBeginnTemp);
				rechenwegTemp.FügeAlleRechenschritteHinzu(item);
			}
			return rechenwegTemp;
		}
		
		/// <summary>
		/// True only for a value that is present and non-zero; null and 0 both skip the
		/// calculation.
		/// </summary>
		protected static bool SollBerechnetWerden(decimal? entscheidungsgröße)
		{
			return entscheidungsgröße != null && entscheidungsgröße != 0.0M;
		}
		
		protected static bool SollBerechnetWerden(bool? entscheidungsgröße)
		{
			return entscheidungsgröße != null && entscheidungsgröße != false;
		}
		
		/// <summary>
		/// Fills company, tariff year, generation and variant but not ElementId, which the
		/// AllgemeineRechenfunktionen methods set for each lookup.
		/// </summary>
		protected DatenFürBeitragstabellenzugriff StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit()
		{
			var rückgabeTemp = new DatenFürBeitragstabellenzugriff();
			IKonzerngesellschaftFabrik konzerngesellschaftFabrik = new KonzerngesellschaftFabrik(Produktdaten);
			rückgabeTemp.Konzerngesellschaft = konzerngesellschaftFabrik.BestimmeKonzerngesellschaft();
			rückgabeTemp.Tarifjahr = Produktdaten.GetTarifjahr().Value;
			rückgabeTemp.Tarifgeneration = Produktdaten.GetTarifgeneration().Value;
			rückgabeTemp.Tarifvariante = TarifvarianteAlsIntegerFabrik.konvertiereZuInteger(Produktdaten.GetTarifvariante());
			return rückgabeTemp;
		}
	}
}
