/*
 * Calculates the household glass premium for the later tariff version on top of the shared
 * property calculator base class, which declares the fields used here. After the base premium, it
 * adds the glass-ceramic hob element when that cover is insured, then the unemployment waiver
 * surcharge and the duration discount. It records the annual net premium and derives monthly net,
 * per-item commission and insurance tax. Last come the pre-discount premiums, the additive
 * discounts and the gross premiums per payment mode. Each step reads letztesZwischenergebnis from
 * the one before, so the order is fixed.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Übergreifend.AbTarifVersion201707;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.HaushaltGlas.TarifVerson201707
{
	/// <summary>
	/// Der Produkrechner für das Produkt HaushaltsGlas.
	/// </summary>
	internal class Produktrechner : AllgemeinerSachFAProduktrechner
	{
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
			// The helpers cast rechenfunktionen to HaushaltGlasRechenFunktionen; those casts hold
			// because this block assigns that type before any helper runs.
			using (rechenfunktionen = new HaushaltGlasRechenFunktionen())
			{
				InitialisiereProduktBerechnung();

				BerechneGrundbeitrag();
				BerechneElektronikGlaskeramikKochfläche();
				BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeit();
				BerechneDauernachlass();

				// The annual net premium is named from the result after the duration discount and
				// before the monthly, commission and tax steps.
				SetzeBenannteZwischensumme(letztesZwischenergebnis.Ergebnis,
					AllgemeineMeldungstexte.Jahresnettobeitrag);

				BerechneMonatsnettobeitrag();
				BerechneStückprovision();
				BerechneVersicherungssteuer();

				SetzeBeiträgeVorNachlass(letztesZwischenergebnis.Ergebnis);

				BerechneAdditiveNachlässe();

				BerechneBruttobeiträgeNachZahlweisen(letztesZwischenergebnis.Ergebnis);

				SchliesseBerechnungAb();
			}
		}

		#endregion

		#region Hilfsmethoden

		private void BerechneElektronikGlaskeramikKochfläche()
		{
			// Without hob cover this step adds no calculation step, and the previous result passes
			// on unchanged.
			if (hausratZugriff.IstElektronikGlaskeramikVersichert())
			{
				letztesZwischenergebnis = ((HaushaltGlasRechenFunktionen) rechenfunktionen).BerechneElektronikGlaskeramikfläche(
					letztesZwischenergebnis.Ergebnis, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);

				rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
			}
		}

		private void BerechneGrundbeitrag()
		{
			// Reuses the element id rules of the earlier tariff version, so the same invalid cover
			// combinations are rejected here as well.
			IElementIdFabrik elementIdFabrik = new HaushaltGlas.TarifVersion201501.ElementIdFabrik(hausratZugriff);

			letztesZwischenergebnis = ((HaushaltGlasRechenFunktionen) rechenfunktionen).BerechneGrundbeitragFAHaushaltGlas(datenFürBeitragstabellenZugriff,
				elementIdFabrik, ERundungsart.NichtRunden);

			rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
		}

		#endregion

		#endregion
	}
}
