using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.Service.Leben
{
    /// <summary>
    /// Base of the calculation services (contract ICalculationService&lt;T, R&gt;): T is the
    /// business object of the session, R the result type of calc. The tab operations read the
    /// tab of that name after taking over the entered values; the derived services call the
    /// round trip, calc, load and save of Base&lt;T&gt; through the members below.
    /// </summary>
    public abstract class S<T, R> : SessionServiceBase, ICalculationService<T, R>
    {
        protected Tuple<dynamic, BT_ErfassungsfeldInfo> DoRoundTrip(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel = null, bool withCheck = false, Base<T>.DoSetData doSetData = null, Base<T>.getBL eBL = null)
        {
            return Base<T>.DoRoundTrip(cp, dt, TabSchluessel, withCheck, doSetData, eBL);
        }

        protected List<R2> doCalc<R2>(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel, string CorrsTabSchluessel, Base<T>.doCalcAddXTraData<R2> xtra, Base<T>.getBL eBL = null)
        {
            return Base<T>.doCalc<R2>(cp, dt, TabSchluessel, CorrsTabSchluessel, xtra, eBL);
        }

        protected Tuple<string, Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, Base<T>.chain ch, Base<T>.getBL eBL = null)
        {
            return Base<T>.ProcessBiproOffer(cp, dt, Bipro, ch, eBL);
        }

        protected byte[] save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Base<T>.getBL eBL = null)
        {
            return Base<T>.save(cp, dt, eBL);
        }

        /// <summary>
        /// Takes over the entered values, reads the tab (checked when withCheck) and returns it as
        /// the correction list of one result; errors are reported in the response.
        /// </summary>
        protected Response<List<calcReturn>> GetTab(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel, bool withCheck)
        {
            var r = new Response<List<calcReturn>>(cp) { data = new List<calcReturn>() };
            try
            {
                BT_ErfassungsfeldInfo reiter = DoRoundTrip(cp, dt, TabSchluessel, withCheck).Item2;
                calcReturn c = (calcReturn)(object)Activator.CreateInstance<R>();
                c.Corrs = new List<BT_ErfassungsfeldInfo> { reiter };
                c.Ausgabe = new List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>();
                c.ErrsAndHints = new List<BT_ErfassungsfeldInfo>();
                r.data.Add(c);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "GetTab" + TabSchluessel + ":");
            }
            return r;
        }

        public Response<List<calcReturn>> GetTabAuswahl(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Auswahl", withCheck); }
        public Response<List<calcReturn>> GetTabAusgabe(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Ausgabe", withCheck); }
        public Response<List<calcReturn>> GetTabAllgemein(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Allgemein", withCheck); }
        public Response<List<calcReturn>> GetTabRechner(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Rechner", withCheck); }
        public Response<List<calcReturn>> GetTabPersonen(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Personen", withCheck); }
        public Response<List<calcReturn>> GetTabBedarf(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Bedarf", withCheck); }
        public Response<List<calcReturn>> GetTabProdukt(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Produkt", withCheck); }
        public Response<List<calcReturn>> GetTabBeratung(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Beratung", withCheck); }
        public Response<List<calcReturn>> GetTabAngebot(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Angebot", withCheck); }
        public Response<List<calcReturn>> GetTabGesundheit(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Gesundheit", withCheck); }
        public Response<List<calcReturn>> GetTabAntrag(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Antrag", withCheck); }
        public Response<List<calcReturn>> GetTabAbschluss(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Abschluss", withCheck); }
        public Response<List<calcReturn>> GetTabKompakt(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Kompakt", withCheck); }
        public Response<List<calcReturn>> GetTabAnalyse(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Analyse", withCheck); }
        public Response<List<calcReturn>> GetTabKompass(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Kompass", withCheck); }
        public Response<List<calcReturn>> GetTabAntragRaldator(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "AntragRaldator", withCheck); }
        public Response<List<calcReturn>> GetTabAntragTaldaza(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "AntragTaldaza", withCheck); }
        public Response<List<calcReturn>> GetTabVersorgung(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Versorgung", withCheck); }
        public Response<List<calcReturn>> GetTabRisiko(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Risiko", withCheck); }
        public Response<List<calcReturn>> GetTabVermoegen(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Vermoegen", withCheck); }
        public Response<List<calcReturn>> GetTabDatev(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Datev", withCheck); }
        public Response<List<calcReturn>> GetTabMotivNavigator(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "MotivNavigator", withCheck); }
        public Response<List<calcReturn>> GetTabEinwilligungen(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Einwilligungen", withCheck); }
        public Response<List<calcReturn>> GetTabPersoenlicheDaten(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "PersoenlicheDaten", withCheck); }
        public Response<List<calcReturn>> GetTabEinnahmenAusgaben(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "EinnahmenAusgaben", withCheck); }
        public Response<List<calcReturn>> GetTabGesetzlicheRente(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "GesetzlicheRente", withCheck); }
        public Response<List<calcReturn>> GetTabRundumSchutzMobil(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "RundumSchutzMobil", withCheck); }
        public Response<List<calcReturn>> GetTabSchutzHabUndGut(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "SchutzHabUndGut", withCheck); }
        public Response<List<calcReturn>> GetTabExistenzsicherheit(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Existenzsicherheit", withCheck); }
        public Response<List<calcReturn>> GetTabKundenprofil(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Kundenprofil", withCheck); }
        public Response<List<calcReturn>> GetTabVersorgungszusage(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Versorgungszusage", withCheck); }
        public Response<List<calcReturn>> GetTabRueckdeckung(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Rueckdeckung", withCheck); }
        public Response<List<calcReturn>> GetTabSpezial(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Spezial", withCheck); }
        public Response<List<calcReturn>> GetTabStartseite(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Startseite", withCheck); }
        public Response<List<calcReturn>> GetTabSituation(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Situation", withCheck); }
        public Response<List<calcReturn>> GetTabLebensplan(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Lebensplan", withCheck); }
        public Response<List<calcReturn>> GetTabRealitaet(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Realitaet", withCheck); }
        public Response<List<calcReturn>> GetTabAbsicherung(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Absicherung", withCheck); }
        public Response<List<calcReturn>> GetTabCSVEingabe(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "CSVEingabe", withCheck); }
        public Response<List<calcReturn>> GetTabVorsorge(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Vorsorge", withCheck); }
        public Response<List<calcReturn>> GetTabAngebotAngebotPlus(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "AngebotAngebotPlus", withCheck); }
        public Response<List<calcReturn>> GetTabKundendaten(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Kundendaten", withCheck); }
        public Response<List<calcReturn>> GetTabFirmendaten(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck) { return GetTab(cp, dt, "Firmendaten", withCheck); }

        /// <summary>
        /// Checks the tab curTab with the entered values on a copy of the session's business
        /// object, so the session keeps its state: 1 when the tab passes the check, else 0.
        /// </summary>
        public Response<int> DoSneak(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string curTab)
        {
            var r = new Response<int>(cp);
            try
            {
                Store store = storeHouse.GetStore(cp);
                dynamic kopie;
                lock (store.lock_bl_)
                {
                    store.checkBLType(typeof(T));
                    kopie = store.copyOfBL();
                }
                if (kopie != null)
                {
                    if (dt != null && dt.Count > 0)
                        kopie.SetWert(dt);
                    BT_ErfassungsfeldInfo reiter = kopie.GetTabErfassungsfeld(curTab, true);
                    r.data = (reiter != null && helper.check(reiter, null)) ? 1 : 0;
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "DoSneak:");
            }
            return r;
        }

        /// <summary>
        /// Keeps the operation parameters in the session's store and returns their number.
        /// </summary>
        public Response<int> ExecuteOperation(CallPara cp, List<string> para)
        {
            var r = new Response<int>(cp);
            try
            {
                Store store = storeHouse.GetStore(cp);
                store.parameters = para ?? new List<string>();
                r.data = store.parameters.Count;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "ExecuteOperation:");
            }
            return r;
        }

        /// <summary>
        /// calc with extra data: the output page comes from the first "TabPage:" entry of
        /// addData (default "Angebot"), corrections from "Produkt".
        /// </summary>
        public Response<List<calcReturn>> CalculateWithExtraData(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            var r = new Response<List<calcReturn>>(cp) { data = new List<calcReturn>() };
            try
            {
                string seite = (addData ?? new object[0]).OfType<string>().FirstOrDefault(x => x.StartsWith("TabPage:"));
                r.data = doCalc<R>(cp, dt, seite != null ? seite.Substring(8) : "Angebot", "Produkt", null).Select(x => (calcReturn)(object)x).ToList();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "CalculateWithExtraData:");
            }
            return r;
        }
    }
}
