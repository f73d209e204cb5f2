/*
 * Computes the single contribution items of the accident tariff by pointing a table-access record
 * at a table element and passing it to one lookup of standardRechenModul. The class declares no
 * such field, so it comes from AllgemeineRechenfunktionen. Most methods set ElementId on the
 * passed DatenFürBeitragstabellenzugriff, some also Gruppe, Untergruppe or Tarifvariante, and then
 * call one lookup; the previous ElementId is replaced each time. Overload pairs differ in where
 * the element id comes from: a fixed constant used with a cost-factor factory, or an
 * IElementIdFabrik used without one. The two static surcharges and the age-class sum adjustment
 * only work on values.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall
{
	/// <summary>
	/// Instance methods need the standardRechenModul of the base class, while the static methods
	/// can be called without an instance.
	/// </summary>
	internal class UnfallspezifischeRechenfunktionen : AllgemeineRechenfunktionen
	{
		/// <summary>
		/// Kein Beitrag: Ausgangswert (Zwischensumme bzw. Additionsbasis) 0 €.
		/// </summary>
		private const decimal BEITRAG_NULL = 0m;

		#region Methoden

		/// <summary>
		/// Applies a percentage surcharge to the Ergebnis of the incoming intermediate result only;
		/// its other fields are not carried over. The Text is overwritten afterwards so the result
		/// is labelled as the rider surcharge rather than with whatever text the module set.
		/// </summary>
		internal static Zwischenergebnis BerechneReiterzuschlag(Zwischenergebnis zwischenergebnis, decimal reiterzuschlag, ERundungsart rundungsart)
		{
			Zwischenergebnis neuesErgebnis = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischenergebnis.Ergebnis, reiterzuschlag, rundungsart);
			neuesErgebnis.Text = UnfallspezifischeMeldungstexte.Reiterzuschlag;

			return neuesErgebnis;
		}

		/// <summary>
		/// Same percentage path as the rider surcharge, but with the risk surcharge rate and its
		/// own label text.
		/// </summary>
		internal static Zwischenergebnis BerechneRisikozuschlag(Zwischenergebnis zwischenergebnis, decimal risikozuschlag, ERundungsart rundungsart)
		{
			Zwischenergebnis neuesErgebnis = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischenergebnis.Ergebnis, risikozuschlag, rundungsart);
			neuesErgebnis.Text = UnfallspezifischeMeldungstexte.Risikozuschlag;

			return neuesErgebnis;
		}

		/// <summary>
		/// Rescales an insured sum so that, at the rate of the new age class, it costs the same as
		/// the previous sum did at the old rate. Example: old rate 3, new rate 4, previous sum
		/// 10000 gives 3 × (10000 / 4) = 7500, which is then rounded up with the given step width.
		/// </summary>
		internal static decimal BestimmeVersicherungssummeFürAltersklassenanpassung(decimal beitragssatzVorhergehendeAltersklasse, decimal beitragssatzNeueAltersklasse, decimal vorhergehendeVersicherungssumme, decimal schrittweite)
		{
			decimal versicherungssumme = vorhergehendeVersicherungssumme;
			// If either rate is 0, the previous sum is kept unchanged. Checking the new rate
			// avoids a DivideByZeroException from decimal division, and checking the old rate
			// keeps the sum from collapsing to 0.
			if ((beitragssatzNeueAltersklasse != 0) && (beitragssatzVorhergehendeAltersklasse != 0))
			{
				// Dividing before multiplying keeps the intermediate value on the scale of an
				// insured sum.
				versicherungssumme = beitragssatzVorhergehendeAltersklasse * (vorhergehendeVersicherungssumme / beitragssatzNeueAltersklasse);
			}

			// Rounding always uses Aufrunden at this step width, even when the sum was left
			// unchanged, so an off-step previous sum is also moved onto the step grid.
			return StandardRechenmodul.RundeGemäßRundungsart(versicherungssumme, schrittweite, ERundungsart.Aufrunden);
		}

		/// <summary>
		/// Flat euro contribution with the element id taken from the factory and no cost-factor
		/// factory; the zero start value means nothing is added to the table amount.
		/// </summary>
		internal Zwischenergebnis BerechneAktivSchadenhilfe(IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// Uses a fixed element id with the sum-and-step variant of the lookup. The
		/// KaufmännischAufZweiStellenRunden constant is passed next to the caller's rundungsart, so
		/// callers cannot change one of the two rounding modes inside the module.
		/// </summary>
		internal Zwischenergebnis BerechneAktivSchadenhilfe(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5018055;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;

			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		/// <summary>
		/// Applies the surcharge or discount that the table holds for this element to the given
		/// intermediate sum, rounded as the caller requests.
		/// </summary>
		internal Zwischenergebnis BerechneZentaTorNachlass(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 7001000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenzugriff, rundungsart);
		}

		/// <summary>
		/// Same table-driven surcharge or discount path as the previous method, using its own fixed
		/// element id.
		/// </summary>
		internal Zwischenergebnis BerechneElektronischesEinzugsverfahrenEEVNachlass(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 7004000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenzugriff, rundungsart);
		}

		/// <summary>
		/// A contribution-free cover returns a ready-made contribution-free result without any
		/// table lookup, so the element-id factory is only consulted when a contribution is due.
		/// </summary>
		internal Zwischenergebnis BerechneFamilienSchutzbrief(IElementIdFabrik elementIdFabrik, bool beitragsfrei, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			Zwischenergebnis zwischenergebnis;
			if (beitragsfrei)
			{
				zwischenergebnis = ErstelleRechenergebnisBeitragsfrei(UnfallspezifischeMeldungstexte.DeckungFamilienSchutzbrief);
			}
			else
			{
				// The element id is only written on the paid path, so in the free case the access
				// record keeps its previous ElementId.
				datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();
				zwischenergebnis = standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
			}

			return zwischenergebnis;
		}

		/// <summary>
		/// Cost-factor variant with a fixed element id; unlike the factory overload it has no
		/// contribution-free branch.
		/// </summary>
		internal Zwischenergebnis BerechneFamilienSchutzbrief(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5032000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart);
		}

		/// <summary>
		/// Base contribution plus an increase on the insured sum minus the contribution-free share,
		/// with this fixed element id chosen for the increase part.
		/// </summary>
		internal Zwischenergebnis BerechneInvaliditätsleistung(decimal grundsumme, decimal? beitragsfreierAnteil, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5101005;
			return BerechneGrundbeitragMitBeitragserhöhung(grundsumme, beitragsfreierAnteil, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart, ELEMENT_ID);
		}

		/// <summary>
		/// Table contribution on the insured sum with a zero start value and the element id taken
		/// from the factory; no cost factor is applied.
		/// </summary>
		internal Zwischenergebnis BerechneInvaliditätsleistung(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// Sum-and-step variant with a fixed element id and the fixed commercial two-place rounding
		/// mode, like the other cost-factor overloads.
		/// </summary>
		internal Zwischenergebnis BerechneInvaliditätsschutzBeiKrankheitFürKinder(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 1006000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;

			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		/// <summary>
		/// Looks up the contribution for the insured sum directly from the table with a fixed
		/// element id, without a cost-factor factory.
		/// </summary>
		internal Zwischenergebnis BerechneInvaliditätsschutzBeiKrankheitFürKinder(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5015000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// Flat euro amount for a fixed element id, starting from zero and using no cost factor.
		/// </summary>
		internal Zwischenergebnis BerechneKomfortPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5034000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
		}

		internal Zwischenergebnis BerechneKomplettSchutz(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5035000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart);
		}

		/// <summary>
		/// Cost-factor overload: fixed element id, step width taken into account, commercial
		/// two-place rounding fixed.
		/// </summary>
		internal Zwischenergebnis BerechneKosmetischeOperationen(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5019005;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;

			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		/// <summary>
		/// Factory overload: element id from the factory, plain table lookup on the insured sum.
		/// </summary>
		internal Zwischenergebnis BerechneKosmetischeOperationen(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		internal Zwischenergebnis BerechneKrankenhaustagegeld(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5004005;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;
			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		internal Zwischenergebnis BerechneKrankenhaustagegeld(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// The record passed in is the one for the insured person; only its ElementId is changed
		/// before the flat euro lookup.
		/// </summary>
		internal Zwischenergebnis BerechneKundenPlusMobil(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriffVersichertePerson, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5027000;
			datenFürBeitragstabellenzugriffVersichertePerson.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriffVersichertePerson, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// Selects the table row by percentage: Tarifvariante and Untergruppe are forced to 0 and
		/// Gruppe takes the percentage. For example, a prozentsatz of 50 looks up Gruppe 50,
		/// Untergruppe 0. Any earlier values in these fields are overwritten and not restored
		/// afterwards.
		/// </summary>
		internal Zwischenergebnis BerechneLeistungsbeispiel(decimal grundsumme, int prozentsatz, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.Tarifvariante = 0;
			datenFürBeitragstabellenzugriff.Untergruppe = 0;
			datenFürBeitragstabellenzugriff.Gruppe = prozentsatz;

			// Gruppe and the other row keys are set before the element id and the lookup, so the
			// lookup sees the full row key.
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();
			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, grundsumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// Flat euro amount for a fixed element id with zero start value and no cost factor.
		/// </summary>
		internal Zwischenergebnis BerechneOberschenkelhalsbruch(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5035000;
			datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, BEITRAG_NULL, rundungsart);
		}

		internal Zwischenergebnis BerechneRehaPlus(IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// Same flat euro lookup as the previous overload, but the cost-factor factory is used
		/// instead of a zero start value.
		/// </summary>
		internal Zwischenergebnis BerechneRehaPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IElementIdFabrik elementIdFabrik, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart);
		}

		internal Zwischenergebnis BerechneRente(IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart);
		}

		/// <summary>
		/// Delegates to the shared base-plus-increase computation with this fixed element id for
		/// the increase part. A null contribution-free share counts as 0.
		/// </summary>
		internal Zwischenergebnis BerechneRente(decimal versicherungssumme, decimal? beitragsfreierAnteil, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5017010;
			return BerechneGrundbeitragMitBeitragserhöhung(versicherungssumme, beitragsfreierAnteil, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart, ELEMENT_ID);
		}

		/// <summary>
		/// Plain table lookup on the insured sum for the insured person's record, with the element
		/// id from the factory.
		/// </summary>
		internal Zwischenergebnis BerechneRente(decimal versicherungsSumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriffVersichertePerson, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriffVersichertePerson.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungsSumme, datenFürBeitragstabellenzugriffVersichertePerson, rundungsart);
		}

		/// <summary>
		/// Unlike most fixed-id methods, this one looks up by insured sum without a cost-factor
		/// factory.
		/// </summary>
		internal Zwischenergebnis BerechneRoomingIn(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5005000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);
		}

		/// <summary>
		/// Flat euro contribution on the insured person's record, with the element id from the
		/// factory.
		/// </summary>
		internal Zwischenergebnis BerechneSchutzbrief(IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriffVersichertePerson, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriffVersichertePerson.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriffVersichertePerson, BEITRAG_NULL, rundungsart);
		}

		internal Zwischenergebnis BerechneSofortService(IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// Cost-factor variant of the flat euro lookup with a fixed element id.
		/// </summary>
		internal Zwischenergebnis BerechneSofortService(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5032001;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, rundungsart);
		}

		internal Zwischenergebnis BerechneTorraniaDeckung(IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// The row key is fixed to Gruppe 19 and Untergruppe 0, while the group from the factory
		/// shifts the element id instead. For example, a factory result of 3 gives element id
		/// 1001003.
		/// </summary>
		internal Zwischenergebnis BerechneStationäreZusatzversicherungBeiUnfall(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IGruppeFabrik gruppenfabrik, ERundungsart rundungsart)
		{
			const int FESTELE_KOMPONENTSE_ELEMENTID = 1001000;
			const int GRUPPE = 19;
			const int UNTERGRUPPE = 0;

			datenFürBeitragstabellenzugriff.Gruppe = GRUPPE;
			datenFürBeitragstabellenzugriff.Untergruppe = UNTERGRUPPE;
			datenFürBeitragstabellenzugriff.ElementId = FESTELE_KOMPONENTSE_ELEMENTID + gruppenfabrik.BestimmeGruppe();

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// Fills Gruppe and Untergruppe from the two factories and leaves ElementId as it is, then
		/// hands over to the two-argument overload. No rounding mode is passed along.
		/// </summary>
		internal Zwischenergebnis BerechneStückprovisionFA(decimal summeZurAddition, IGruppeFabrik gruppenfabrik, IUntergruppeFabrik untergruppenfabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
		{
			datenFürBeitragstabellenZugriff.Gruppe = gruppenfabrik.BestimmeGruppe();
			datenFürBeitragstabellenZugriff.Untergruppe = untergruppenfabrik.BestimmeUntergruppe();

			return BerechneStückprovisionFA(summeZurAddition, datenFürBeitragstabellenZugriff);
		}

		/// <summary>
		/// Sum-and-step lookup for a fixed element id, with the same two-mode rounding as the other
		/// cost-factor overloads.
		/// </summary>
		internal Zwischenergebnis BerechneTagegeld(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5003008;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;

			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		/// <summary>
		/// Factory overload: plain table lookup on the insured sum with a zero start value.
		/// </summary>
		internal Zwischenergebnis BerechneTagegeld(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// Fixed element id plus cost-factor factory, with the step width taken into account.
		/// </summary>
		internal Zwischenergebnis BerechneTodesfallleistung(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5008000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;

			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		internal Zwischenergebnis BerechneTodesfallleistung(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// Cost-factor overload with a fixed element id and commercial two-place rounding fixed for
		/// the inner step.
		/// </summary>
		internal Zwischenergebnis BerechneÜbergangsleistung(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5002000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			const ERundungsart runden = ERundungsart.KaufmännischAufZweiStellenRunden;

			return standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, runden, rundungsart);
		}

		/// <summary>
		/// Element id from the factory; the contribution comes from the table for the insured sum.
		/// </summary>
		internal Zwischenergebnis BerechneÜbergangsleistung(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			datenFürBeitragstabellenzugriff.ElementId = elementIdFabrik.BestimmeElementId();

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelle(BEITRAG_NULL, versicherungssumme, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// Flat euro amount for a fixed element id, with no insured sum involved.
		/// </summary>
		internal Zwischenergebnis BerechneVerletzungsgeld(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 5036000;
			datenFürBeitragstabellenZugriff.ElementId = ELEMENT_ID;

			return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, BEITRAG_NULL, rundungsart);
		}

		/// <summary>
		/// Uses the four-argument table surcharge lookup, which receives both the intermediate sum
		/// to add to and the base contribution of the invalidity benefit.
		/// </summary>
		internal Zwischenergebnis BerechneZuschlagHeilberufe(decimal grundbeitragInvaliditätsleistung, decimal zwischensummeZurAddition, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			const int ELEMENT_ID = 7008000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition, grundbeitragInvaliditätsleistung, datenFürBeitragstabellenzugriff, rundungsart);

			return zwischenergebnis;
		}

		/// <summary>
		/// All three row keys come from the one factory, and the record must hold them before the
		/// read. The returned pair matches the rate and step parameters of
		/// BestimmeVersicherungssummeFürAltersklassenanpassung.
		/// </summary>
		internal BeitragssatzUndSchrittweite LeseBeitragssatzFürAltersklassenumstellung(IBeitragstabellenZugriffsdatenFabrik zugriffsdatenfabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff)
		{
			datenFürBeitragstabellenzugriff.ElementId = zugriffsdatenfabrik.BestimmeElementId();
			datenFürBeitragstabellenzugriff.Gruppe = zugriffsdatenfabrik.BestimmeGruppe();
			datenFürBeitragstabellenzugriff.Untergruppe = zugriffsdatenfabrik.BestimmeUntergruppe();

			DatenAusBeitragstabelle datenausBeitragstabelle = standardRechenModul.LeseDatenAusDatenbank(datenFürBeitragstabellenzugriff);
			// The per-mille rate and the euro rate are added into a single Beitragssatz, so a
			// table row that fills only one of them still yields a usable rate.
			return new BeitragssatzUndSchrittweite()
			{
				Beitragssatz = datenausBeitragstabelle.BeitragssatzPromille + datenausBeitragstabelle.BeitragssatzEuro,
				Schrittweite = datenausBeitragstabelle.Schrittweite
			};
		}

		/// <summary>
		/// Builds a base contribution from a fixed element id, then adds an increase computed on
		/// the insured sum minus the contribution-free share, and rounds the total once at the end.
		/// </summary>
		private Zwischenergebnis BerechneGrundbeitragMitBeitragserhöhung(decimal versicherungssumme, decimal? beitragsfreierAnteil, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdatenFabrik, ERundungsart rundungsart, int elementIdErhöhungsanteil)
		{
			const int ELEMENT_ID = 5001000;
			datenFürBeitragstabellenzugriff.ElementId = ELEMENT_ID;

			// The base contribution is truncated to two places here rather than rounded with the
			// caller's mode; that mode is applied only to the final total.
			Zwischenergebnis zwischenergebnis = standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, ERundungsart.AbschneidenAufZweiStellen);

			// A null contribution-free share counts as 0. Example: sum 100000 with share 20000
			// leaves 80000 for the increase.
			versicherungssumme -= beitragsfreierAnteil ?? BEITRAG_NULL;
			// If nothing is left to increase, because the share is at least as large as the sum,
			// only the base contribution is returned, rounded as the caller requests.
			if (versicherungssumme <= 0)
			{
				zwischenergebnis.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(zwischenergebnis.Ergebnis, rundungsart);
				return zwischenergebnis;
			}

			// The same access record is pointed at the increase element, so the base lookup must
			// already be complete when this happens.
			datenFürBeitragstabellenzugriff.ElementId = elementIdErhöhungsanteil;

			// NichtRunden keeps the increase unrounded so that base and increase are rounded only
			// once, as a sum.
			Zwischenergebnis erhöhungsanteil = standardRechenModul.BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabellenzugriff, kostenfaktorZugriffsdatenFabrik, ERundungsart.KaufmännischAufZweiStellenRunden, ERundungsart.NichtRunden);

			// The new result keeps the base in BasisAddition and takes the step, factor, euro
			// value and text from the increase part. Example: base 12.34 plus an unrounded
			// increase of 5.678 gives 18.018 before the caller's rounding.
			return new Zwischenergebnis()
			{
				BasisAddition = zwischenergebnis.Ergebnis,
				BasisZurProzentwertermittlung = erhöhungsanteil.BasisZurProzentwertermittlung,
				Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(zwischenergebnis.Ergebnis + erhöhungsanteil.Ergebnis, rundungsart),
				Eurowert = erhöhungsanteil.Eurowert,
				Schrittweite = erhöhungsanteil.Schrittweite,
				Faktor = erhöhungsanteil.Faktor,
				Promillewert = BEITRAG_NULL,
				Text = erhöhungsanteil.Text,
				Typ = EZwischenergebnistyp.StandardBeitragstabellenoperation
			};
		}

		#endregion

		/// <summary>
		/// As a struct, this pair is copied on assignment, so changing a copy's properties does not
		/// affect the value it was copied from.
		/// </summary>
		internal struct BeitragssatzUndSchrittweite
		{
			public decimal Beitragssatz
			{
				get;
				set;
			}

			public decimal Schrittweite
			{
				get;
				set;
			}
		}

	}
}
