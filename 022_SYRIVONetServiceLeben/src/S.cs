using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.Service.Leben
{
    /// <summary>
    /// Basis der Rechner-Dienste: T ist das Geschäftsobjekt der Sitzung, R der Ergebnistyp der
    /// Berechnungen. Die Instanzmethoden sind die typisierte Fassade von Base&lt;T&gt;; die
    /// Reiter-Operationen des Vertrags rechnen den gleichnamigen Reiter und liefern ihn mit aus.
    /// </summary>
    public abstract class S<T, R> : SessionServiceBase, ICalculationService<T, R> where R : calcReturn
    {
        /// <summary>
        /// Zusatzdaten, die jede Berechnung über die Operationen dieser Basis ins Ergebnis füllt.
        /// </summary>
        protected Base<T>.doCalcAddXTraData<R> xtraBedarf;

        #region Fassade von Base<T>

        public List<X> doCalc<X>(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel, string CorrsTabSchluessel, Base<T>.doCalcAddXTraData<X> xtra, Base<T>.getBL eBL = null)
        {
            return Base<T>.doCalc<X>(cp, dt, TabSchluessel, CorrsTabSchluessel, xtra, eBL);
        }

        /// <summary>
        /// Item1 ist das Geschäftsobjekt nach dem Rundlauf (dynamisch, damit seine Methoden direkt
        /// aufgerufen werden können), Item2 der gelesene Reiter.
        /// </summary>
        public Tuple<dynamic, BT_ErfassungsfeldInfo> DoRoundTrip(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel, bool withCheck, Base<T>.DoSetData doSetData, Base<T>.getBL eBL = null)
        {
            var r = Base<T>.DoRoundTrip(cp, dt, TabSchluessel, withCheck, doSetData, eBL);
            return new Tuple<dynamic, BT_ErfassungsfeldInfo>(r.Item1, r.Item2);
        }

        public Tuple<string, Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, Base<T>.chain ch, Base<T>.getBL eBL = null)
        {
            return Base<T>.ProcessBiproOffer(cp, dt, Bipro, ch, eBL);
        }

        public byte[] save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Base<T>.getBL eBL = null)
        {
            return Base<T>.save(cp, dt, eBL);
        }

        #endregion

        #region Reiter

        /// <summary>
        /// Übernimmt die Eingaben, liest den Reiter TabSchluessel (mit Prüfung, wenn withCheck) und
        /// erzeugt seine Bildschirmausgabe; der Reiter selbst geht in Corrs zurück, wenn keine
        /// Korrektur ihn schon dorthin gelegt hat.
        /// </summary>
        protected Response<List<calcReturn>> GetTab(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string TabSchluessel, bool withCheck)
        {
            var ret = new Response<List<calcReturn>>(cp);
            ret.data = new List<calcReturn>();
            try
            {
                BT_ErfassungsfeldInfo reiter = null;
                ret.data = Base<T>.doCalc_e<R>(cp, dt, TabSchluessel, TabSchluessel, withCheck, xtraBedarf, null, null,
                    (bl, preResult, ef) => { reiter = ef; }).Select(x => (calcReturn)x).ToList();
                foreach (var r in ret.data)
                    if ((r.Corrs == null || r.Corrs.Count == 0) && reiter != null)
                        r.Corrs = new List<BT_ErfassungsfeldInfo> { reiter };
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "GetTab" + TabSchluessel + ":");
            }
            return ret;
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

        #endregion

        /// <summary>
        /// Sneak-Einchecken: übernimmt die Eingaben des Reiters curTab schon vor dessen nächstem
        /// Abruf in das Geschäftsobjekt der Sitzung. Liefert 1, wenn der Reiter danach die Prüfung
        /// besteht, 0, wenn nicht, und -1, wenn Sneak abgeschaltet ist (DS_UseSneak).
        /// </summary>
        public Response<int> DoSneak(CallPara cp, List<BT_ErfassungsfeldInfo> dt, string curTab)
        {
            var ret = new Response<int>(cp);
            ret.data = -1;
            try
            {
                var cfg = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
                if (cfg == null)
                    throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
                if (cfg.DS_UseSneak)
                {
                    var reiter = Base<T>.DoRoundTrip(cp, dt, curTab, false, null, null).Item2;
                    ret.data = (reiter != null && helper.check(reiter, null)) ? 1 : 0;
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "DoSneak:");
            }
            return ret;
        }

        /// <summary>
        /// Führt eine Methode des Geschäftsobjekts der Sitzung aus: para[0] ist ihr Name, die
        /// übrigen Einträge sind ihre (Zeichenketten-)Argumente. Ein int-Ergebnis wird geliefert,
        /// ein bool als 1/0, sonst 0.
        /// </summary>
        public Response<int> ExecuteOperation(CallPara cp, List<string> para)
        {
            var ret = new Response<int>(cp);
            try
            {
                object bl = Base<T>.DoRoundTrip(cp, null, null, false, null, null).Item1;
                var args = para.Skip(1).ToArray();
                var m = typeof(T).GetMethod(para[0], args.Select(x => typeof(string)).ToArray());
                if (m == null)
                    throw new MissingMethodException(typeof(T).FullName, para[0]);
                var r = m.Invoke(bl, args);
                ret.data = r is int ? (int)r : (r is bool && (bool)r ? 1 : 0);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "ExecuteOperation:");
            }
            return ret;
        }

        public Response<List<calcReturn>> CalculateWithExtraData(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            return calc(cp, dt, addData);
        }

        /// <summary>
        /// Berechnung für Dienste ohne eigenes calc: "TabPage:&lt;Reiter&gt;" in addData nennt den
        /// Reiter der Ausgabe, "Check" nimmt für Korrekturen den Reiter "Gesundheit" statt "Produkt".
        /// </summary>
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            var ret = new Response<List<calcReturn>>(cp);
            ret.data = new List<calcReturn>();
            try
            {
                var tab = addData.OfType<string>().FirstOrDefault(x => x.StartsWith("TabPage:"));
                ret.data = Base<T>.doCalc<R>(cp, dt, tab != null ? tab.Substring(8) : null,
                    addData.Contains("Check") ? "Gesundheit" : "Produkt", xtraBedarf, null).Select(x => (calcReturn)x).ToList();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "calc:");
            }
            return ret;
        }
    }

    /// <summary>
    /// Gibt dem DataContractSerializer jeder SOAP-Operation eines Dienstes ihre bekannten Typen: die des
    /// Vertrags ([ServiceKnownType]) und bei einem Rechner-Dienst S&lt;T, R&gt; dessen Ergebnistyp R. Monos WCF
    /// reicht die bekannten Typen einer synchronen Operation nicht an den Serialisierer weiter (und die von
    /// ICalculationService geerbten Reiter-Operationen erhalten die [ServiceKnownType] des abgeleiteten
    /// Vertrags nicht); ohne sie scheitert jede Antwort eines abgeleiteten Typs (calcErfassungsfeldInfos_Return_*)
    /// mit "Type ... is not expected". Eingetragen als Dienstverhalten (ErgebnisTypBekanntElement, Web.config).
    /// </summary>
    public sealed class ErgebnisTypBekannt : IServiceBehavior
    {
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            var vertrag = serviceDescription.ServiceType == null ? null : serviceDescription.ServiceType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICalculationService<,>));
            foreach (var endpoint in serviceDescription.Endpoints.Where(e => e.Binding.MessageVersion != MessageVersion.None))
            {
                foreach (var operation in endpoint.Contract.Operations.Where(o => o.Behaviors.Find<XmlSerializerOperationBehavior>() == null))
                {
                    if (vertrag != null && !operation.KnownTypes.Contains(vertrag.GetGenericArguments()[1]))
                        operation.KnownTypes.Add(vertrag.GetGenericArguments()[1]);
                    var bisher = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                    if (!(bisher is Serialisierung))
                    {
                        operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                        operation.Behaviors.Add(new Serialisierung(operation, bisher != null ? bisher.DataContractFormatAttribute : new DataContractFormatAttribute()));
                    }
                }
            }
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        /// <summary>
        /// Der DataContractSerializer einer Operation mit ihren bekannten Typen.
        /// </summary>
        private sealed class Serialisierung : DataContractSerializerOperationBehavior
        {
            private readonly OperationDescription operation;

            public Serialisierung(OperationDescription _operation, DataContractFormatAttribute _format) : base(_operation, _format)
            {
                operation = _operation;
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return base.CreateSerializer(type, name, ns, (knownTypes ?? new List<Type>()).Union(operation.KnownTypes).ToList());
            }

            public override XmlObjectSerializer CreateSerializer(Type type, System.Xml.XmlDictionaryString name, System.Xml.XmlDictionaryString ns, IList<Type> knownTypes)
            {
                return base.CreateSerializer(type, name, ns, (knownTypes ?? new List<Type>()).Union(operation.KnownTypes).ToList());
            }
        }
    }

    /// <summary>
    /// Konfigurationselement des Dienstverhaltens ErgebnisTypBekannt (behaviorExtensions).
    /// </summary>
    public sealed class ErgebnisTypBekanntElement : System.ServiceModel.Configuration.BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(ErgebnisTypBekannt); }
        }

        protected override object CreateBehavior()
        {
            return new ErgebnisTypBekannt();
        }
    }
}
