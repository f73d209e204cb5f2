/*
 * Gives the earliest and latest allowed start dates: two months before and six months after the
 * date BT_AllgemeineFunktionen.MonatsErster returns.
 */
namespace SYRIVO.Net.BL.Basis.Plausibilitäten
{
    using System;

    public class BT_Begrenzungen
    {
        #region Standardprodukte

        public static DateTime MinVersicherungsBeginnKVAllgemein()
        {
            return BT_AllgemeineFunktionen.MonatsErster().AddMonths(-2);
        }

        public static DateTime MaxVersicherungsBeginnKVAllgemein()
        {
            return BT_AllgemeineFunktionen.MonatsErster().AddMonths(6);
        }

        #endregion
    }
}
