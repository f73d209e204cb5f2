/*
 * Offers eleven values of BT_STE_BerufsgruppeErweitert as static properties. Each property builds
 * a new BT_EnumBerufsgruppeErweitert, sets its Wert to the matching member and sets its EnumTyp to
 * the BT_STE_BerufsgruppeErweitert type. GetEnumItem turns a string back into one of these items
 * by comparing it with the string form of each Wert in declaration order. Any string it does not
 * recognise goes on to the BT_EnumBerufsgruppeBasis lookup, so callers resolve both the extended
 * and the base values through this one method.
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
    public class BT_EnumBerufsgruppeErweitert : BT_EnumBerufsgruppeBasis
    {
        #region Methoden (Properties mit Rückgabewerten)

        /// <summary>
        /// Every read runs the getter again and returns a new instance, so two reads of _1 have the
        /// same content but are different objects; compare Wert rather than references. The ten
        /// properties below follow the same pattern.
        /// </summary>
        public static BT_EnumBerufsgruppeErweitert _1
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._1;
                // Each property sets both Wert and EnumTyp, so the item carries the type its value
                // comes from; a property added here should set both to match the others.
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _2
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._2;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _3
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._3;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _4
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._4;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _5
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._5;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _6
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._6;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _7
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._7;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _8
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._8;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _9
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._9;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _10
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._10;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

                return returnValue;
            }
        }

        public static BT_EnumBerufsgruppeErweitert _11
        {
            get
            {
                var returnValue = new BT_EnumBerufsgruppeErweitert();
                returnValue.Wert = BT_STE_BerufsgruppeErweitert._11;
                returnValue.EnumTyp = typeof(BT_STE_BerufsgruppeErweitert);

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
            // Checks run top to bottom and the first match returns. Each test builds one instance
            // just to read Wert, and on a match the return builds another. The comparison is
            // ordinal and case-sensitive. Example: if enumItem equals the string form of _3.Wert,
            // the first two tests fail and a fresh _3 is returned.
            if (enumItem == (_1.Wert).ToString())
                return _1;

            if (enumItem == (_2.Wert).ToString())
                return _2;

            if (enumItem == (_3.Wert).ToString())
                return _3;

            if (enumItem == (_4.Wert).ToString())
                return _4;

            if (enumItem == (_5.Wert).ToString())
                return _5;

            if (enumItem == (_6.Wert).ToString())
                return _6;

            if (enumItem == (_7.Wert).ToString())
                return _7;

            if (enumItem == (_8.Wert).ToString())
                return _8;

            if (enumItem == (_9.Wert).ToString())
                return _9;

            if (enumItem == (_10.Wert).ToString())
                return _10;

            if (enumItem == (_11.Wert).ToString())
                return _11;

            // Strings not matched above go to the base class's GetEnumItem. Because the extended
            // values are tested first, a string that both would recognise resolves to the extended
            // item. What comes back for a string neither knows is decided by that base method.
            return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBerufsgruppeBasis.GetEnumItem(enumItem);
        }
        #endregion
    }
}
