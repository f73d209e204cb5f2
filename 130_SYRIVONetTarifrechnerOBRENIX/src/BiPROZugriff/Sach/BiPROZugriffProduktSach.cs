/*
 * Answers insurance questions about a property product: which perils, deductible, earthquake zone
 * and insured object its coverages hold. A subclass names one coverage kind through
 * GetGefahrenDeckung, and most queries read from that coverage via the inherited coverage lookups.
 * Earthquake zone and backflow are read from the Elementar coverage instead. Missing coverages,
 * lists or IDs generally give null or false.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach
{
	internal abstract class BiPROZugriffProduktSach : Allgemein.BiPROZugriffProdukt
	{
		/// <summary>
		/// Chosen by each subclass, this coverage kind is the source for the deductible, the
		/// insured object and most peril checks.
		/// </summary>
		internal abstract BT_EnumDeckungBasis GetGefahrenDeckung();

		public BiPROZugriffProduktSach(BT_Produkt produktDaten) : base(produktDaten)
		{
		}

		/// <summary>
		/// Null when there is no Elementar coverage or it lists no earthquake zone.
		/// </summary>
		internal int? GetErdbebenzone() => GetGefahrenzone(GetDeckungMitArtId(BT_EnumDeckungBasis.Elementar_1201), BT_ST_Gefahrenzone.Erdbebenzone_020);

		internal BT_EnumSelbstbeteiligungBasis GetSelbstbeteiligungsArt() => GetSelbstbehalt(GetGefahrenDeckung())?.ArtID;

		internal decimal? GetSelbstbeteiligungWert() => GetSelbstbehalt(GetGefahrenDeckung())?.Wert;

		internal decimal? GetVersicherungssumme() => HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

		internal bool IstElementarVersichert()
			=> IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Elementar_1201);

		internal bool IstFeuerVersichert()
				=> IstGefahrVersichert(BT_EnumGefahrBasis.Feuer_F);

		internal bool IstLeitungswasserVersichert()
				=> IstGefahrVersichert(BT_EnumGefahrBasis.Leitungswasser_L);

		/// <summary>
		/// Backflow is searched in Elementar coverages, not in the subclass's own coverage kind.
		/// </summary>
		internal bool IstRückstauElementarEnthalten()
				=> IstGefahrVersichert(BT_EnumGefahrBasis.Rueckstau_M07, BT_EnumDeckungBasis.Elementar_1201);

		internal bool IstSturmVersichert()
				=> IstGefahrVersichert(BT_EnumGefahrBasis.Sturm_S);

		internal bool IstÜberspannungVersichert()
				=> IstGefahrVersichert(BT_EnumGefahrBasis.Ueberspannungsschaeden_U);

		/// <summary>
		/// The first zone of the requested type wins, so duplicates after it are ignored.
		/// </summary>
		protected static int? GetGefahrenzone(BT_Deckung deckung, BT_ST_Gefahrenzone gesuchteZone)
				=> deckung?.Gefahrenzone
						.Where(zone => zone.ArtID == gesuchteZone)
						.FirstOrDefault()?.Wert;

		protected static BT_Selbstbeteiligung GetSelbstbehalt(BT_Deckung deckung)
		{
			if (deckung == null)
				return null;
			// Only the first listed deductible counts; an empty list yields null.
			if (deckung.Selbstbeteiligung.Count < 1)
				return null;
			return deckung.Selbstbeteiligung[0];
		}

		protected BT_Selbstbeteiligung GetSelbstbehalt(BT_EnumDeckungBasis vonWelcherDeckung)
		{
			var deckung = GetDeckungMitArtId(vonWelcherDeckung);
			return GetSelbstbehalt(deckung);
		}

		protected BT_Gebaeude GetVersichertesGebäude() => GetVersichertesObjekt() as BT_Gebaeude;

		protected BT_Gegenstand GetVersichertesObjekt()
		{
			var deckung = GetDeckungMitArtId(GetGefahrenDeckung());
			var versichertesObjekt = deckung?.VersichertesObjekt;
			// Only the first insured-object entry is used, and its ID is resolved through
			// Angebotsdaten.
			if (versichertesObjekt == null || versichertesObjekt.Count < 1)
				return null;
			var objektId = versichertesObjekt[0].GegenstandID;
			return string.IsNullOrEmpty(objektId) ? null : Angebotsdaten.GetGegenstandMitId(objektId);
		}

		protected bool IstGefahrVersichert(BT_EnumGefahrBasis gesuchteGefahr) => IstGefahrVersichert(gesuchteGefahr, GetGefahrenDeckung());

		private bool IstGefahrVersichert(BT_EnumGefahrBasis gesuchteGefahr, BT_EnumDeckungBasis enthaltendeDeckung)
		{
			// Any coverage of this kind listing the peril is enough to return true.
			foreach (var deckung in GetAlleDeckungenMitArtId(enthaltendeDeckung))
			{
				foreach (var gefahr in deckung.Gefahr)
				{
					if (gefahr == gesuchteGefahr)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
