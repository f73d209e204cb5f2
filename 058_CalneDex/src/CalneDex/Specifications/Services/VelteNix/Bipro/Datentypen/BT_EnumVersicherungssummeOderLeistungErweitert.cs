/*
 * Extends BT_EnumVersicherungssummeOderLeistungBasis with items typed by
 * BT_STE_VersicherungssummeOderLeistungErweitert, and resolves strings across both sets. Every
 * static property builds a new instance on each read, setting Wert to one value and EnumTyp to
 * that enum type. GetEnumItem walks the properties in declaration order and compares the input
 * with each Wert.ToString(). Any string it does not match goes to the base class's GetEnumItem, so
 * base strings can still be looked up through this class. Adding a value takes both a property and
 * a matching check; without the check, its string falls through to the base lookup.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using CalneDex.Specifications.Services.VelteNix.Basis;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	[BT_EnumKlasse]
	public class BT_EnumVersicherungssummeOderLeistungErweitert : BT_EnumVersicherungssummeOderLeistungBasis
	{
		/// <summary>
		/// Like every property here, this getter allocates a fresh object. Two reads are therefore
		/// different references, and a caller that changes Wert on its copy does not affect later
		/// reads.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert BestattungGrabstaette
		{
			get
			{
                // EnumTyp is set to the same enum type that Wert belongs to. GetEnumItem ignores
                // EnumTyp and matches only on Wert.ToString().
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungGrabstaette, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// This is the second check in GetEnumItem, whose checks follow the same order as these
		/// properties. That order decides the result only if two values share a string form.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert BestattungFreiesKapital
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungFreiesKapital, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// This property and the next two differ only in the enum value they assign. Each has its
		/// own check in GetEnumItem, third to fifth.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert VersicherungssummeZumWiederbeschaffungswert
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.VersicherungssummeZumWiederbeschaffungswert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert VersicherungssummeZuGemeinenWert
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.VersicherungssummeZuGemeinenWert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert VersicherungssummeZumNeuwertWiederbeschaffungswert
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.VersicherungssummeZumNeuwertWiederbeschaffungswert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// GetEnumItem reads this property in order to compare, so a string matched at this sixth
		/// check has already built six throwaway objects, plus the one returned.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert BruchteilBetriebseinrichtung
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BruchteilBetriebseinrichtung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert BruchteilVorraete
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BruchteilVorraete, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// Rentengarantiefaktor through RentenfaktorInvestmentBasis are checks eight to thirteen in
		/// GetEnumItem, in the same order as they are declared here.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert Rentengarantiefaktor
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Rentengarantiefaktor, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert Glaettungsfaktor
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Glaettungsfaktor, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert RentenfaktorGesamt
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.RentenfaktorGesamt, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert Bonusrente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Bonusrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert MaxMinderungAnfangsrente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert RentenfaktorInvestmentBasis
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// Kapitalwert is the fourteenth check. An input equal to its Wert.ToString() costs
		/// fourteen comparisons and fifteen allocations, counting the returned instance.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert Kapitalwert
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Kapitalwert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteKapitalabfindungHVP
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteKapitalabfindungHVP, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteHinterbliebenenrente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GesamteHinterbliebenenrente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// This property and the three that follow are checked eighteenth to twenty-first. Each
		/// needs its own line in GetEnumItem to be found by string.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteBeginnAbrufphase
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GesamteRenteBeginnAbrufphase
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GesamteRenteBeginnAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteEndeAbrufphase
		{
			get
			{
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GesamteRenteEndeAbrufphase
		{
			get
			{
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GesamteRenteEndeAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// This property and the next are separate values with separate checks, twenty-second and
		/// twenty-third. The comparison needs the whole string to be equal, so an input that starts
		/// with one value's text but is longer does not match that value.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteBeiAblauf
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteBeiAblaufOhneZulagen
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteTeilEA
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert UeberschussBeiAblauf
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert Gewinnrente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Gewinnrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert WertBUAbsicherung
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.WertBUAbsicherung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert SummeTeilauszahlungenGesamt
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// GarantierteTodesfallleistungZweiteVP is the twenty-ninth check, so with its return a
		/// match here allocates thirty objects.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert GarantierteTodesfallleistungZweiteVP
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteTodesfallleistungZweiteVP, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert MonatlicheEntlastung
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.MonatlicheEntlastung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert SummeZinsertraegeBeitragsdepot
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceErleben
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceErleben, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceMtlRente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceMtlRente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceHinterbliebenenRente
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert SummeDerBruttobeitraege
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert JaehrlicheBeitragssumme
		{
			get
			{
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.JaehrlicheBeitragssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceKapitalabfindung
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// PoliceTod, PoliceTod_VP2 and PoliceTod_Rumpfjahr are three distinct values, checked
		/// thirty-eighth to fortieth. Whatever their ToString texts are, a match needs the whole
		/// input to equal one of them, so sharing a leading part causes no mix-up.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceTod
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTod, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceTod_VP2
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTod_VP2, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert PoliceTod_Rumpfjahr
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// Rendite_Prozentsatz is the forty-first check. The input must reproduce its
		/// Wert.ToString() exactly, underscore and letter case included, because == on strings is
		/// ordinal.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert Rendite_Prozentsatz
		{
			get
			{
				return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Rendite_Prozentsatz, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		/// <summary>
		/// Beitragssumme matches only its own full Wert text, at the forty-second check, no matter
		/// what other values' texts contain.
		/// </summary>
		public static BT_EnumVersicherungssummeOderLeistungErweitert Beitragssumme
		{
			get
			{
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Beitragssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

		public static BT_EnumVersicherungssummeOderLeistungErweitert DeckungssummeTaetigkeitsschaden
		{
			get
			{
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.DeckungssummeTaetigkeitsschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
			}
		}

        /// <summary>
        /// The last three properties are checked forty-fourth to forty-sixth. An unmatched string
        /// therefore runs through all 46 checks, building 46 instances, before it reaches the base
        /// lookup.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungErweitert BestattungVorsorge
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungVorsorge, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
            }
        }

        public static BT_EnumVersicherungssummeOderLeistungErweitert BestattungGebuehr
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungGebuehr, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
            }
        }

        public static BT_EnumVersicherungssummeOderLeistungErweitert BestattungGrabpflege
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungErweitert { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungGrabpflege, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) };
            }
        }

        /// <summary>
        /// Hides the base static method rather than overriding it. A call written as
        /// BT_EnumVersicherungssummeOderLeistungBasis.GetEnumItem never reaches these checks; only
        /// calls through this class name search both sets.
        /// </summary>
        public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			// Each comparison reads a property and so builds a throwaway instance, and the first
			// match wins. A text that also equals a base value's text resolves to this class's
			// item, carrying this class's EnumTyp.
			if (enumItem == BestattungGrabstaette.Wert.ToString())   return BestattungGrabstaette;
			if (enumItem == BestattungFreiesKapital.Wert.ToString())   return BestattungFreiesKapital;
			if (enumItem == VersicherungssummeZumWiederbeschaffungswert.Wert.ToString())   return VersicherungssummeZumWiederbeschaffungswert;
			if (enumItem == VersicherungssummeZuGemeinenWert.Wert.ToString())   return VersicherungssummeZuGemeinenWert;
			if (enumItem == VersicherungssummeZumNeuwertWiederbeschaffungswert.Wert.ToString())   return VersicherungssummeZumNeuwertWiederbeschaffungswert;
			if (enumItem == BruchteilBetriebseinrichtung.Wert.ToString())   return BruchteilBetriebseinrichtung;
			if (enumItem == BruchteilVorraete.Wert.ToString())   return BruchteilVorraete;
			if (enumItem == Rentengarantiefaktor.Wert.ToString())   return Rentengarantiefaktor;
			if (enumItem == Glaettungsfaktor.Wert.ToString())   return Glaettungsfaktor;
			if (enumItem == RentenfaktorGesamt.Wert.ToString())   return RentenfaktorGesamt;
			if (enumItem == Bonusrente.Wert.ToString())   return Bonusrente;
			if (enumItem == MaxMinderungAnfangsrente.Wert.ToString())   return MaxMinderungAnfangsrente;
			if (enumItem == RentenfaktorInvestmentBasis.Wert.ToString())   return RentenfaktorInvestmentBasis;
			if (enumItem == Kapitalwert.Wert.ToString())   return Kapitalwert;
			if (enumItem == GarantierteKapitalabfindungHVP.Wert.ToString())   return GarantierteKapitalabfindungHVP;
			if (enumItem == GarantierteHinterbliebenenrente.Wert.ToString())   return GarantierteHinterbliebenenrente;
			if (enumItem == GesamteHinterbliebenenrente.Wert.ToString())   return GesamteHinterbliebenenrente;
			if (enumItem == GarantierteRenteBeginnAbrufphase.Wert.ToString())   return GarantierteRenteBeginnAbrufphase;
			if (enumItem == GesamteRenteBeginnAbrufphase.Wert.ToString())   return GesamteRenteBeginnAbrufphase;
			if (enumItem == GarantierteRenteEndeAbrufphase.Wert.ToString())   return GarantierteRenteEndeAbrufphase;
			if (enumItem == GesamteRenteEndeAbrufphase.Wert.ToString())   return GesamteRenteEndeAbrufphase;
			if (enumItem == GarantierteRenteBeiAblauf.Wert.ToString())   return GarantierteRenteBeiAblauf;
			if (enumItem == GarantierteRenteBeiAblaufOhneZulagen.Wert.ToString())   return GarantierteRenteBeiAblaufOhneZulagen;
			if (enumItem == GarantierteRenteTeilEA.Wert.ToString())   return GarantierteRenteTeilEA;
			if (enumItem == UeberschussBeiAblauf.Wert.ToString())   return UeberschussBeiAblauf;
			if (enumItem == Gewinnrente.Wert.ToString())   return Gewinnrente;
			if (enumItem == WertBUAbsicherung.Wert.ToString())   return WertBUAbsicherung;
			if (enumItem == SummeTeilauszahlungenGesamt.Wert.ToString())   return SummeTeilauszahlungenGesamt;
			if (enumItem == GarantierteTodesfallleistungZweiteVP.Wert.ToString())   return GarantierteTodesfallleistungZweiteVP;
			if (enumItem == MonatlicheEntlastung.Wert.ToString())   return MonatlicheEntlastung;
			if (enumItem == SummeZinsertraegeBeitragsdepot.Wert.ToString())   return SummeZinsertraegeBeitragsdepot;
			if (enumItem == PoliceErleben.Wert.ToString())   return PoliceErleben;
			if (enumItem == PoliceMtlRente.Wert.ToString())   return PoliceMtlRente;
			if (enumItem == PoliceHinterbliebenenRente.Wert.ToString())   return PoliceHinterbliebenenRente;
			if (enumItem == SummeDerBruttobeitraege.Wert.ToString())   return SummeDerBruttobeitraege;
			if (enumItem == JaehrlicheBeitragssumme.Wert.ToString())   return JaehrlicheBeitragssumme;
			if (enumItem == PoliceKapitalabfindung.Wert.ToString())   return PoliceKapitalabfindung;
			if (enumItem == PoliceTod.Wert.ToString())   return PoliceTod;
			if (enumItem == PoliceTod_VP2.Wert.ToString())   return PoliceTod_VP2;
			if (enumItem == PoliceTod_Rumpfjahr.Wert.ToString())   return PoliceTod_Rumpfjahr;
			if (enumItem == Rendite_Prozentsatz.Wert.ToString())   return Rendite_Prozentsatz;
			if (enumItem == Beitragssumme.Wert.ToString())   return Beitragssumme;
			if (enumItem == DeckungssummeTaetigkeitsschaden.Wert.ToString())   return DeckungssummeTaetigkeitsschaden;
			if (enumItem == BestattungVorsorge.Wert.ToString())   return BestattungVorsorge;
			if (enumItem == BestattungGebuehr.Wert.ToString())   return BestattungGebuehr;
			// This is the last explicit check. A property added after it needs its own line placed
			// before the fallback, or its text is handed to the base lookup instead.
			if (enumItem == BestattungGrabpflege.Wert.ToString())   return BestattungGrabpflege;
			// Strings not matched above, null included, go unchanged to the base class's lookup.
			// Whatever that lookup returns or throws is what the caller of this method gets.
			return BT_EnumVersicherungssummeOderLeistungBasis.GetEnumItem(enumItem);
		}
			
	}
}
