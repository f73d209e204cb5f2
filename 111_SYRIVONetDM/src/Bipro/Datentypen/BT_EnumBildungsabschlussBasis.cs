/*
 * Wraps the fourteen values of BT_STE_BildungsabschlussBasis as BT_EnumItem objects and turns
 * their text form back into such an object. Each static property builds a fresh item that holds
 * one value in Wert and the type object in EnumTyp. GetEnumItem reads those same properties and
 * compares the input with Wert.ToString(). Text that matches no property raises a BT_Exception
 * carrying an error message from the shared message factory. Adding a value means adding both a
 * property and a matching check; without the check, the lookup rejects that value's text.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasseAttribute()]
    public class BT_EnumBildungsabschlussBasis : BT_EnumItem
    {
        /// <summary>
        /// The property uses =&gt; with new, so every read returns a distinct object. Two reads of
        /// the same property are never the same reference, and a change made to one returned item
        /// never shows up in later reads.
        /// </summary>
        public static BT_EnumBildungsabschlussBasis KeinAbschluss_01 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.KeinAbschluss_01, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis Hauptschulabschluss_02 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.Hauptschulabschluss_02, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis QualifizierterHauptschulabschluss_03 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.QualifizierterHauptschulabschluss_03, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis MittlereReife_04 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.MittlereReife_04, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis Fachabitur_05 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.Fachabitur_05, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis Abitur_06 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.Abitur_06, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis BachelorFachhochschule_07 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.BachelorFachhochschule_07, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis BachelorUniversitaet_08 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.BachelorUniversitaet_08, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis MasterFachhochschule_09 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.MasterFachhochschule_09, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis MasterUniversitaet_10 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.MasterUniversitaet_10, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis DiplomFachhochschule_11 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.DiplomFachhochschule_11, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis DiplomMagister_12 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.DiplomMagister_12, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis StaatsexamenUniversitaet_13 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.StaatsexamenUniversitaet_13, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

        public static BT_EnumBildungsabschlussBasis Promotion_14 => new BT_EnumBildungsabschlussBasis { Wert = BT_STE_BildungsabschlussBasis.Promotion_14, EnumTyp = typeof(BT_STE_BildungsabschlussBasis) };

		/// <summary>
		/// Compares the input, in declaration order, with the text of each item's Wert and returns
		/// a newly built item on the first hit. Every check reads a property, so each comparison
		/// allocates an item. An input matching Promotion_14 goes through 13 failed checks and
		/// builds 15 items in all: 14 for the comparisons and one for the result.
		/// </summary>
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			// String == is ordinal and case-sensitive, so letter case must match exactly. A null
			// input compares unequal to every item text.
			if (enumItem == KeinAbschluss_01.Wert.ToString()) return KeinAbschluss_01;
			if (enumItem == Hauptschulabschluss_02.Wert.ToString()) return Hauptschulabschluss_02;
			if (enumItem == QualifizierterHauptschulabschluss_03.Wert.ToString()) return QualifizierterHauptschulabschluss_03;
			if (enumItem == MittlereReife_04.Wert.ToString()) return MittlereReife_04;
			if (enumItem == Fachabitur_05.Wert.ToString()) return Fachabitur_05;
			if (enumItem == Abitur_06.Wert.ToString()) return Abitur_06;
			if (enumItem == BachelorFachhochschule_07.Wert.ToString()) return BachelorFachhochschule_07;
			if (enumItem == BachelorUniversitaet_08.Wert.ToString()) return BachelorUniversitaet_08;
			if (enumItem == MasterFachhochschule_09.Wert.ToString()) return MasterFachhochschule_09;
			if (enumItem == MasterUniversitaet_10.Wert.ToString()) return MasterUniversitaet_10;
			if (enumItem == DiplomFachhochschule_11.Wert.ToString()) return DiplomFachhochschule_11;
			if (enumItem == DiplomMagister_12.Wert.ToString()) return DiplomMagister_12;
			if (enumItem == StaatsexamenUniversitaet_13.Wert.ToString()) return StaatsexamenUniversitaet_13;
			if (enumItem == Promotion_14.Wert.ToString()) return Promotion_14;
			// Reached when none of the fourteen checks matched. The resource text
			// EnummemberNichtGefunden is formatted with the input, and a null input fills the
			// placeholder with an empty string.
			throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
		}
		}
}
