namespace SYRIVO.Net.Service.Leben
{
    using System;
    using System.Collections.Generic;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Service;

    public static partial class Base<T>
    {
        /// <summary>
        /// Rundlauf mit Vor- und Nachbehandlung: übernimmt die Eingaben, liest den Reiter
        /// TabSchluessel (mit Prüfung, wenn withCheck), ruft pre (z.B. Button-Aktionen) mit dem
        /// Geschäftsobjekt und dem Reiter, erzeugt die Bildschirmausgabe wie doCalc und ruft
        /// danach post mit dem Ergebnis von pre (null ohne pre). ctx liefert das Geschäftsobjekt.
        /// </summary>
        public static List<R> doCalc_e<R>(CallPara cp, List<BT_ErfassungsfeldInfo> dt, String TabSchluessel,
            String CorrsTabSchluessel,
            bool withCheck, doCalcAddXTraData<R> xtra, getBL eBL, doCalc_aPre pre, doCalc_aPost post, out object ctx)
        {
            // Wie doCalc: R muss calcReturn sein oder davon erben.
            if (typeof(R) != typeof(calcReturn) && !typeof(R).IsSubclassOf(typeof(calcReturn)))
                throw new Exception("Der Rückgabewert R " + typeof(R).FullName + " muss von " + typeof(calcReturn).FullName + " abgeleitet sein.");

            var hm = storeHouse.GetStore(cp);
            hm.shrunk(dt);

            Tuple<Object, BT_ErfassungsfeldInfo> rundlauf = DoRoundTrip(cp, dt, TabSchluessel, withCheck, null, eBL);
            T bl = (T)rundlauf.Item1;
            BT_ErfassungsfeldInfo reiter = rundlauf.Item2;

            bool? preResult = null;
            if (pre != null)
                preResult = pre(bl, reiter);

            var ret = new List<R>();
            inner_doCalc(TabSchluessel, CorrsTabSchluessel, xtra, ret, bl, bl);

            if (post != null)
                post(bl, preResult, reiter);

            BL2CallPara(bl, cp);
            ctx = bl;
            return ret;
        }
    }
}
