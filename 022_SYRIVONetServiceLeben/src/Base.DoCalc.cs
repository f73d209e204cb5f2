/*
 * Runs one calculation for a call. doCalc checks the result type, logs the input, gets the
 * business object of type T from DoRoundTrip and hands it to inner_doCalc. inner_doCalc turns one
 * tab's screen output into a single result of type R and adds it to the list. After that, the
 * object's state is written back into the CallPara. The helpers join mail addresses, look up
 * values in data pairs and set an HTTP Basic Authorization header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Service;
using SYRIVO.Service.Helper;
using System.ServiceModel;
using SYRIVO.Net.DM.Schnittstelle;
using System.Diagnostics;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Konfiguration;
using iTextSharp.text.pdf;
namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        #region Helper

        /// <summary>
        /// Builds "a; b" from ["a", "b"]: the loop gives "a; b; ", the trailing space is trimmed,
        /// then the trailing semicolon. An empty list gives an empty string.
        /// </summary>
        private static string GetMailStringFromList(List<string> mailList)
        {
            string _ret = String.Empty;

            foreach (string s in mailList)
                _ret += s + "; ";

            _ret = _ret.TrimEnd(' ');
            _ret = _ret.TrimEnd(';');

            return _ret;
        }

        /// <summary>
        /// Returns an empty string on missing inputs or when no pair matches. With duplicate keys,
        /// the first match wins.
        /// </summary>
        private static string GetWertAusDatenPaar(BT_ErfassungsfeldInfo _efi, string _schluessel)
        {
            if (_efi == null || String.IsNullOrWhiteSpace(_schluessel) || _efi.DatenPaare == null)
                return String.Empty;

            BT_AuswahlEintrag<string> _de = _efi.DatenPaare.FirstOrDefault(_dp => _dp.Schluessel == _schluessel);

            if (_de != null)
                return _de.Wert;
            
            return String.Empty;
        }

        /// <summary>
        /// Throws if the service configuration cannot be loaded. Otherwise it sets Basic
        /// credentials: user and password joined by a colon, encoded with the default encoding,
        /// then Base64.
        /// </summary>
        private static void AddAuth(System.Net.WebRequest rq)
        {
            ServiceConfig config = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;

            if (config == null)
                throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
            else
            {
                if (config.DS_Is2Test)
                    rq.Headers["Authorization"] = "Basic " + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("controller" + ":" + "YOUR_PASSWORD"));
                else
                    rq.Headers["Authorization"] = "Basic " + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("controller" + ":" + "YOUR_PASSWORD"));
            }
        }


        #endregion


        #region doCalc

        /// <summary>
        /// R is checked by reflection because the generic signature does not constrain it. A type
        /// that is neither calcReturn nor derived from it throws before any work is done.
        /// </summary>
        public static List<R> doCalc<R>(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel, string CorrsTabSchluessel, doCalcAddXTraData<R> xtra, getBL eBL = null)
        {
            if (typeof(R) != typeof(calcReturn) && !typeof(R).IsSubclassOf(typeof(calcReturn)))
                throw new Exception("Der Rückgabewert R " + typeof(R).FullName + " muss von " + typeof(calcReturn).FullName + " abgeleitet sein.");

            var hm = storeHouse.GetStore(cp);
            hm.shrunk(dt);

            // Walks up the stack from the caller to the first method whose first parameter is a
            // CallPara and that has more than one parameter, skipping DoRoundTrip. Its name labels
            // the debug log entry.
            var callingMeth = new StackTrace(1).GetFrames().FirstOrDefault(x =>
            {
                var prms = x.GetMethod().GetParameters();
                return prms.Length > 1
                    && prms[0].ParameterType == typeof(CallPara)
                    && x.GetMethod().Name != nameof(DoRoundTrip);/// schon im schluss-ausstieg!
            });

            if (callingMeth != null && dt != null) {
                string aes = dt.Log();

                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 12, callingMeth.GetMethod().ReflectedType.Name + " " + callingMeth.GetMethod().Name + " eingabe:", aes);
            }

            // Item1 of the tuple from DoRoundTrip is the business object. The same instance is
            // passed as both the output source and the correction source.
            T oLeben = (T)DoRoundTrip(cp, dt, null, false, null, eBL).Item1;

            var ret = new List<R>();
            inner_doCalc(TabSchluessel, CorrsTabSchluessel, xtra, ret, oLeben, oLeben);

            GetCalcMethods<R>();

            // Runs after the calculation so that state changed on the business object reaches the
            // caller's CallPara.
            BL2CallPara(oLeben, cp);

            return ret;
        }

        private static void inner_doCalc<R>(string TabSchluessel, string CorrsTabSchluessel, doCalcAddXTraData<R> xtra, List<R> ret, dynamic ofs, dynamic cor_ofs)
        {
            dynamic __bl = ofs;
            dynamic st = __bl.ErzeugeBildschirmausgabe(TabSchluessel);
            // R is created through the constructor that GetCalcMethods returns, invoked with no
            // arguments.
            R rl = (R)GetCalcMethods<R>().Constructor.Invoke(new object[0]);
            calcReturn hC = rl as calcReturn;

            // No screen output (null: a tab without one), null output or null errors become empty
            // lists, so callers can enumerate them without checks.
            if (st != null && st.Item1 != null)
                hC.Ausgabe = st.Item1;
            else
                hC.Ausgabe = new List<BT_AusgabeObjekt>();

            if (st != null && st.Item2 != null)
                hC.ErrsAndHints = st.Item2;
            else
                hC.ErrsAndHints = new List<BT_ErfassungsfeldInfo>();

            hC.Corrs = new List<BT_ErfassungsfeldInfo>();
            // A "Korrektur" entry among the errors makes Corrs a one-element list holding the
            // correction tab's field. In every other case Corrs stays empty.
            if (hC.ErrsAndHints.Any(x => x.Schluessel.Equals("Korrektur")))
            {
                dynamic cbl = cor_ofs;
                BT_ErfassungsfeldInfo BDtoCor = cbl.GetTabErfassungsfeld(CorrsTabSchluessel, false);
                hC.Corrs = new List<BT_ErfassungsfeldInfo> { BDtoCor };
            }

            // The extra-data callback sees the finished lists before reorgAusg reorganizes the
            // output.
            if (xtra!=null)
                xtra((T)ofs, rl);

            reorgAusg(hC);
            ret.Add(rl);
            return;
        }

        #endregion
    }
}
