/*
 * Provides five extended values of BT_STE_DynamikErweitert as static properties. Each one creates
 * a new BT_EnumDynamikErweitert with Wert set to that member and EnumTyp set to the
 * BT_STE_DynamikErweitert type. GetEnumItem maps a string back to one of these items by comparing
 * it with each Wert's string form in declaration order, and passes anything unmatched to
 * BT_EnumDynamikBasis.GetEnumItem.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Klasse für ein Aufzählungsfeld von Echttypen
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumDynamikErweitert : BT_EnumDynamikBasis
    {
        #region Methoden (Properties mit Rückgabewerten)

        /// <summary>
        /// Each read builds a new object, so items from separate reads are distinct instances with
        /// the same Wert and EnumTyp. The four properties below work the same way.
        /// </summary>
        public static BT_EnumDynamikErweitert BBGDynamik_50
        {
            get
            {
                var returnValue = new BT_EnumDynamikErweitert();
                returnValue.Wert = BT_STE_DynamikErweitert.BBGDynamik_50;
                returnValue.EnumTyp = typeof(BT_STE_DynamikErweitert);

                return returnValue;
            }
        }

        public static BT_EnumDynamikErweitert MitDynamikOhneBerechnung_51
        {
            get
            {
                var returnValue = new BT_EnumDynamikErweitert();
                returnValue.Wert = BT_STE_DynamikErweitert.MitDynamikOhneBerechnung_51;
                returnValue.EnumTyp = typeof(BT_STE_DynamikErweitert);

                return returnValue;
            }
        }

        public static BT_EnumDynamikErweitert BUplus_52
        {
            get
            {
                var returnValue = new BT_EnumDynamikErweitert();
                returnValue.Wert = BT_STE_DynamikErweitert.BUplus_52;
                returnValue.EnumTyp = typeof(BT_STE_DynamikErweitert);

                return returnValue;
            }
        }

        public static BT_EnumDynamikErweitert ProzentMitSondervereinbarung_101
        {
            get
            {
                var returnValue = new BT_EnumDynamikErweitert();
                returnValue.Wert = BT_STE_DynamikErweitert.ProzentMitSondervereinbarung_101;
                returnValue.EnumTyp = typeof(BT_STE_DynamikErweitert);

                return returnValue;
            }
        }

        public static BT_EnumDynamikErweitert Angestelltenversicherung_104
        {
            get
            {
                var returnValue = new BT_EnumDynamikErweitert();
                returnValue.Wert = BT_STE_DynamikErweitert.Angestelltenversicherung_104;
                returnValue.EnumTyp = typeof(BT_STE_DynamikErweitert);

                return returnValue;
            }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Methode zur Ermittlung eines BT_EnumItems wenn der Wert des Items bekannt ist.
        /// </summary>
        /// <param name="enumItem">Value des EnumItems als string</param>
        /// <returns>Wenn value als string nicht bekannt, lautet das Ergebnis <b>null</b>.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // The first equal string wins and returns a freshly built item. Comparison is ordinal
            // and case-sensitive, so a value that differs only in case does not match here and
            // goes on to the base lookup.
            if (enumItem == (BBGDynamik_50.Wert).ToString())
                return BBGDynamik_50;

            if (enumItem == (MitDynamikOhneBerechnung_51.Wert).ToString())
                return MitDynamikOhneBerechnung_51;

            if (enumItem == (BUplus_52.Wert).ToString())
                return BUplus_52;

            if (enumItem == (ProzentMitSondervereinbarung_101.Wert).ToString())
                return ProzentMitSondervereinbarung_101;

            if (enumItem == (Angestelltenversicherung_104.Wert).ToString())
                return Angestelltenversicherung_104;

            // Extended values are tested before the base ones, so a string known to both resolves
            // to the extended item. The result for an unknown string comes from the base method.
            return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDynamikBasis.GetEnumItem(enumItem);
        }
        #endregion
    }
}
