/*
 * Wraps each member of the BT_STE_SelbstbeteiligungKfzBasis enum in a BT_EnumItem subclass and
 * converts a string back into such a wrapper. Each static property returns a newly built instance
 * whose Wert holds one enum member and whose EnumTyp names the enum type. GetEnumItem compares the
 * input with the string form of every property's Wert, from ohne to Selbstbeteiligung7500_7500,
 * and returns the first match; input that matches none of them ends in a BT_Exception built from a
 * resource text.
 */
using System;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse]
    public class BT_EnumSelbstbeteiligungKfzBasis : BT_EnumItem
    { 
        /// <summary>
        /// The name is lowercase, and the lookup is case-sensitive, so only "ohne" matches it,
        /// never "Ohne". Like every property here, each read builds a new instance.
        /// </summary>
        public static BT_EnumSelbstbeteiligungKfzBasis ohne
        {
            get 
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.ohne, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        /// <summary>
        /// The trailing number is part of the member name; the lookup compares the whole name, so
        /// "150" on its own does not select this item.
        /// </summary>
        public static BT_EnumSelbstbeteiligungKfzBasis EuroSelbstbeteiligung150_150
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.EuroSelbstbeteiligung150_150, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        public static BT_EnumSelbstbeteiligungKfzBasis EuroSelbstbeteiligung300_300
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.EuroSelbstbeteiligung300_300, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        public static BT_EnumSelbstbeteiligungKfzBasis EuroSelbstbeteiligung500_500
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.EuroSelbstbeteiligung500_500, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        public static BT_EnumSelbstbeteiligungKfzBasis EuroSelbstbeteiligung750_750
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.EuroSelbstbeteiligung750_750, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        /// <summary>
        /// From here on the names lack the Euro prefix; a string has to use exactly these names, so
        /// "EuroSelbstbeteiligung1000_1000" matches nothing.
        /// </summary>
        public static BT_EnumSelbstbeteiligungKfzBasis Selbstbeteiligung1000_1000
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.Selbstbeteiligung1000_1000, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        public static BT_EnumSelbstbeteiligungKfzBasis Selbstbeteiligung2500_2500
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.Selbstbeteiligung2500_2500, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        public static BT_EnumSelbstbeteiligungKfzBasis Selbstbeteiligung5000_5000
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.Selbstbeteiligung5000_5000, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }

        public static BT_EnumSelbstbeteiligungKfzBasis Selbstbeteiligung7500_7500
        {
            get
            {
                return (new BT_EnumSelbstbeteiligungKfzBasis() { Wert = BT_STE_SelbstbeteiligungKfzBasis.Selbstbeteiligung7500_7500, EnumTyp = typeof(BT_STE_SelbstbeteiligungKfzBasis) });
            }
        }
        
        /// <summary>
        /// Compares the input ordinally and case-sensitively with each Wert.ToString(), which for
        /// an enum value is its member name, and returns a fresh wrapper on the first match. A
        /// failed test builds one wrapper and the hit builds two. Example:
        /// "Selbstbeteiligung7500_7500" fails eight tests and matches on the ninth, building ten
        /// wrappers.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // A null input is unequal to every name under string ==, so it falls through all nine
            // tests to the exception.
            if (enumItem == ohne.Wert.ToString()) return ohne;
            if (enumItem == EuroSelbstbeteiligung150_150.Wert.ToString()) return EuroSelbstbeteiligung150_150;
            if (enumItem == EuroSelbstbeteiligung300_300.Wert.ToString()) return EuroSelbstbeteiligung300_300;
            if (enumItem == EuroSelbstbeteiligung500_500.Wert.ToString()) return EuroSelbstbeteiligung500_500;
            if (enumItem == EuroSelbstbeteiligung750_750.Wert.ToString()) return EuroSelbstbeteiligung750_750;
            if (enumItem == Selbstbeteiligung1000_1000.Wert.ToString()) return Selbstbeteiligung1000_1000;
            if (enumItem == Selbstbeteiligung2500_2500.Wert.ToString()) return Selbstbeteiligung2500_2500;
            if (enumItem == Selbstbeteiligung5000_5000.Wert.ToString()) return Selbstbeteiligung5000_5000;
            if (enumItem == Selbstbeteiligung7500_7500.Wert.ToString()) return Selbstbeteiligung7500_7500;

            // Exception werfen falls kein String gefunden wird
            string s = string.Format(global::SYRIVO.Net.DM.Properties.Resources.EnummemberNichtGefunden, enumItem);
            // The unmatched input goes into the EnummemberNichtGefunden text, and the error
            // message from the BT_MeldungsFactory singleton is thrown as a BT_Exception, so no
            // call ends without either a wrapper or an exception.
            throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, s));
        }
    }
}
