/*
 * Declares delegate types nested in the generic Base<T>, so any signature using T is bound to
 * Base's type argument.
 */
namespace SYRIVO.Net.Service.Leben
{
    using System.Collections.Generic;
    using SYRIVO.Net.DM.Schnittstelle;
    public static partial class Base<T>
    {
        public delegate bool DoSetData(T r);
        public delegate Dictionary<string, string> chain();
        /// <summary>
        /// R is a separate type parameter, chosen wherever this delegate is used and independent of
        /// T.
        /// </summary>
        public delegate void doCalcAddXTraData<R>(T a, R r);
        public delegate object getBL();
        public delegate void doCalc_aPost(T a, bool? preResult, BT_ErfassungsfeldInfo ef);
        public delegate bool doCalc_aPre(T a, BT_ErfassungsfeldInfo ef);
    }
}
