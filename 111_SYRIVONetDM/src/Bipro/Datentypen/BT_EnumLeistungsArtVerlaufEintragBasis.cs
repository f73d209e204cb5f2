/*
 * Represents the thirteen members of the BT_STE_LeistungsArtVerlaufEintragBasis enumeration, whose
 * names end in the numbers 1 to 13, as BT_EnumItem objects. Each static property creates an item
 * combining one member as Wert with the enum type as EnumTyp. GetEnumItem turns a string back into
 * one of these items by comparing it with each property's Wert.ToString() in declaration order. It
 * throws a BT_Exception with an error message when no property matches.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500205</para>
    /// </summary>
    /// <remarks>
    /// <para>Berechnung (BiPRO): /PRODUKTINFORMATION/BONUSINFO/BEITRAGSERH/VERLAUFFOLGE/VERLAUFFOLGE11
    /// Berechnung (BiPRO): /ALTERNATIVTARIF/BEITRAGSERH/VERLAUFFOLGE/VERLAUFFOLGE11</para>
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumLeistungsArtVerlaufEintragBasis : BT_EnumItem
    {
        /// <summary>
        /// Like every property here, this getter returns a newly built object, so two reads yield
        /// two distinct instances and an edit to one is not seen through the other.
        /// </summary>
        public static BT_EnumLeistungsArtVerlaufEintragBasis BruttobeitragGemaess_1
        {
            get
            {
                // EnumTyp is set to typeof the same enumeration that Wert comes from, so each item
                // carries the type of its value.
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis NettobeitragGemaess_2
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GarantierteMonatliche_3
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GesamteMonatlicheRente_4
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GarantierteKapitalzahlung_5
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GesamteKapitalzahlungBei_6
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GarantierterRueckkaufswert_7
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GesamterRueckkaufswert_8
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        /// <summary>
        /// GarantierteBeitragsfreie_9 and GarantierteBeitragsfreie_13 have the same property name
        /// up to the underscore, and only the number suffix separates them. Keep the suffixes
        /// distinct when editing either one.
        /// </summary>
        public static BT_EnumLeistungsArtVerlaufEintragBasis GarantierteBeitragsfreie_9
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GarantierteBeitragsfreie_9, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GesamteBeitragsfreieNach_10
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GesamteBeitragsfreieNach_10, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GarantierteTodesfallleistung_11
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GesamteTodesfallleistung_12
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }

        public static BT_EnumLeistungsArtVerlaufEintragBasis GarantierteBeitragsfreie_13
        {
            get
            {
                return new BT_EnumLeistungsArtVerlaufEintragBasis { Wert = BT_STE_LeistungsArtVerlaufEintragBasis.GarantierteBeitragsfreie_13, EnumTyp = typeof(BT_STE_LeistungsArtVerlaufEintragBasis) };
            }
        }
        
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Tests run top to bottom and stop at the first hit, so input matching
            // GarantierteMonatliche_3 is compared three times before it returns. Every test reads
            // a property that allocates a new item, so a match at position n builds n+1 objects.
            if (enumItem == BruttobeitragGemaess_1.Wert.ToString())
            {
                return BruttobeitragGemaess_1;
            }
            // Each comparison calls Wert.ToString() afresh, and no text is cached between calls or
            // across branches.
            if (enumItem == NettobeitragGemaess_2.Wert.ToString())
            {
                return NettobeitragGemaess_2;
            }
            if (enumItem == GarantierteMonatliche_3.Wert.ToString())
            {
                return GarantierteMonatliche_3;
            }
            if (enumItem == GesamteMonatlicheRente_4.Wert.ToString())
            {
                return GesamteMonatlicheRente_4;
            }
            if (enumItem == GarantierteKapitalzahlung_5.Wert.ToString())
            {
                return GarantierteKapitalzahlung_5;
            }
            if (enumItem == GesamteKapitalzahlungBei_6.Wert.ToString())
            {
                return GesamteKapitalzahlungBei_6;
            }
            if (enumItem == GarantierterRueckkaufswert_7.Wert.ToString())
            {
                return GarantierterRueckkaufswert_7;
            }
            if (enumItem == GesamterRueckkaufswert_8.Wert.ToString())
            {
                return GesamterRueckkaufswert_8;
            }
            // This branch matches member 9. The near-identical member 13 is tested separately at
            // the end, so this branch returns only the member-9 item.
            if (enumItem == GarantierteBeitragsfreie_9.Wert.ToString())
            {
                return GarantierteBeitragsfreie_9;
            }
            if (enumItem == GesamteBeitragsfreieNach_10.Wert.ToString())
            {
                return GesamteBeitragsfreieNach_10;
            }
            if (enumItem == GarantierteTodesfallleistung_11.Wert.ToString())
            {
                return GarantierteTodesfallleistung_11;
            }
            if (enumItem == GesamteTodesfallleistung_12.Wert.ToString())
            {
                return GesamteTodesfallleistung_12;
            }
            // Final check, for GarantierteBeitragsfreie_13. A match here comes after twelve failed
            // comparisons and thirteen object creations before the returned one.
            if (enumItem == GarantierteBeitragsfreie_13.Wert.ToString())
            {
                // The returned item is built anew, separate from the object read for the
                // comparison above.
                return GarantierteBeitragsfreie_13;
            }
				// Only input that equals none of the thirteen Wert texts gets here, null included.
				// The resource string EnummemberNichtGefunden receives the input as its format
				// argument, so the message shows what was rejected.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// An error-type BT_Meldung is obtained from the singleton BT_MeldungsFactory and
				// wrapped in a BT_Exception. The method therefore has no fallback value, and
				// callers that accept unknown text must catch this exception.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
