/*
 * Exposes a SOAP web service that runs pension and coverage calculations and logs a login call.
 * rechne and rechne2 pass the request values as string key/value fields to BT_AnalyseApp, log the
 * call under the sID Guid and return the result, either as the raw field list or mapped into
 * Rechne2Success or Rechne2Error. rechnePAD instead drives BT_AnalyseOF tab by tab. It sets the
 * general and person fields, adjusts the gross pay until the computed net matches the requested
 * net, and then reads needs and gaps from the need tabs into name/value rows. The static
 * BndLand2Enum map is shared by all requests and is filled under a lock on the first rechnePAD
 * call.
 */
namespace Dialyse.Web.REST
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using System.Web.Services;
    using System.Xml.Serialization;
    using SYRIVO.Net.BL.AnalyseApp;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Service;
    using SYRIVO.Net.BL.AnalyseOF;

    /// <summary>
    /// Binds the service to the WS-I Basic Profile 1.1, and ToolboxItem(false) keeps the class out
    /// of the designer toolbox.
    /// </summary>
    [WebService(Namespace = "http://vorsorge.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Vorsorge : System.Web.Services.WebService
    {
        /// <summary>
        /// Maps the upper-case state names sent by clients, with umlauts written as UE, to the
        /// values rechnePAD sends as AdresseBundesland. The lookup uses the default case-sensitive
        /// comparer, so "Bayern" is not found and the indexer throws KeyNotFoundException, which
        /// rechnePAD turns into an error row.
        /// </summary>
        private static Dictionary<String, String> BndLand2Enum = new Dictionary<String, String>();

        /// <summary>
        /// Attaches the log handler to ConfigCollection at most once per process, as
        /// GeoWebService.InitLogging does. Every web method calls this before logging.
        /// </summary>
        public static void init()
        {
            GeoWebService.InitLogging();
        }

        /// <summary>
        /// Returns SERVER_STADIUM with a leading space, or an empty string when the variable is
        /// unset, so it can be appended to the log source name: with the variable set to X, the
        /// source becomes "VorsorgeApp X". The variable is read again on every access.
        /// </summary>
        public static string ServerStadium
        {
            get
            {
                var ret = System.Environment.GetEnvironmentVariable("SERVER_STADIUM");
                // A variable that is set but empty still yields a single space.
                if (ret == null)
                {
                    ret = "";
                }
                else
                {
                    ret = " " + ret;
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns the analysis fields unchanged. MtlBrutto is an int here, while rechne2 takes a
        /// float. There is no try/catch, so a malformed sID (new Guid throws FormatException) or a
        /// failure in Create or Rechnen reaches the client as a SOAP fault.
        /// </summary>
        [System.Obsolete("rechne ist veraltet, bitte rechne2 verwenden")]
        [WebMethod()]
        public List<BT_ErfassungsfeldInfoApp> rechne(int anzKinder, string Bundesland, string GebDat, bool Kirche, string SteuerKlasse, int MtlBrutto, string sID)
        {
            init();
            // Every input travels as a string: Kirche becomes "True" or "False" through
            // bool.ToString, and the numbers are formatted with the current culture.
            var AnalyseApp = BT_AnalyseApp.Create(new List<BT_ErfassungsfeldInfoApp>
            {
                new BT_ErfassungsfeldInfoApp(){ Schluessel="AnzahlKinder", Wert=anzKinder.ToString()},
                new BT_ErfassungsfeldInfoApp(){ Schluessel="Bundesland", Wert=Bundesland},
                new BT_ErfassungsfeldInfoApp(){ Schluessel="GebDat", Wert=GebDat},
                new BT_ErfassungsfeldInfoApp(){ Schluessel="Kirchensteuerpflichtig", Wert=Kirche.ToString()},
                new BT_ErfassungsfeldInfoApp(){ Schluessel="Lohnsteuerklasse", Wert=SteuerKlasse},
                new BT_ErfassungsfeldInfoApp(){ Schluessel="MtlBrutto", Wert=MtlBrutto.ToString()},
            });
            // Logging comes after Create, so a call whose Create throws is never logged.
            ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.InfoExtended, 0, "VorsorgeApp" + ServerStadium, "VorsorgeApp[]: rechne", false, true);
            return AnalyseApp.Rechnen();
        }

        /// <summary>
        /// Error result of rechne2. IsPretty true marks a readable message, such as the
        /// outdated-version notice, while false means ErrorStr holds ex.ToString() with type,
        /// message and stack trace.
        /// </summary>
        public class Rechne2Error
        {
            private string errorStr;

            public string ErrorStr
            {
                get { return errorStr; }
                set { errorStr = value; }
            }
            private bool isPretty;

            public bool IsPretty
            {
                get { return isPretty; }
                set { isPretty = value; }
            }
        }

        /// <summary>
        /// Success result of rechne2: the monthly net plus one Versorgung for Gesetzlich and one
        /// for Privat.
        /// </summary>
        public class Rechne2Success
        {
            private float nettoeinkommen;
            private Versorgung gesetzlich;
            private Versorgung privat;

            /// <summary>
            /// Creates both Versorgung objects up front, so rechne2 can assign their members
            /// without null checks.
            /// </summary>
            public Rechne2Success()
            {
                gesetzlich = new Versorgung();
                privat = new Versorgung();
            }

            public float Nettoeinkommen
            {
                get
                {
                    return nettoeinkommen;
                }
                set
                {
                    nettoeinkommen = value;
                }
            }

            public Versorgung Gesetzlich
            {
                get
                {
                    return gesetzlich;
                }
                set
                {
                    gesetzlich = value;
                }
            }

            public Versorgung Privat
            {
                get
                {
                    return privat;
                }
                set
                {
                    privat = value;
                }
            }
        }

        /// <summary>
        /// Holds five float amounts, one per coverage area. Any member that is never assigned keeps
        /// its default of 0.
        /// </summary>
        public class Versorgung
        {
            private float krank;

            public float Krank
            {
                get { return krank; }
                set { krank = value; }
            }
            private float bu;

            public float Bu
            {
                get { return bu; }
                set { bu = value; }
            }
            private float alter;

            public float Alter
            {
                get { return alter; }
                set { alter = value; }
            }
            private float pflege;

            public float Pflege
            {
                get { return pflege; }
                set { pflege = value; }
            }
            private float tod;

            public float Tod
            {
                get { return tod; }
                set { tod = value; }
            }
        }

        /// <summary>
        /// Returns object so that one SOAP operation can answer with either Rechne2Success or
        /// Rechne2Error. The XmlInclude attributes let the XML serializer write those types with
        /// their xsi:type. A version below 1 is rejected before init, logging or any calculation.
        /// </summary>
        [WebMethod]
        [XmlInclude(typeof(Rechne2Error))]
        [XmlInclude(typeof(Rechne2Success))]
        [XmlInclude(typeof(Versorgung))]
        public object rechne2(int version, int anzKinder, string Bundesland, string GebDat, bool Kirche, string SteuerKlasse, float MtlBrutto, float vKrank, float vBu, float vAlter, float vPflege, float vTod, string sID)
        {
            if (version < 1)
            {
                // A client sending version 0 or a negative version gets only this readable notice.
                return new Rechne2Error() { IsPretty = true, ErrorStr = "Bitte aktualisieren Sie die App um weiterhin Berechnungen durchführen zu können." };
            }
            // Everything from here on, including a malformed sID Guid and float.Parse failures, is
            // caught and returned as a Rechne2Error with IsPretty false.
            try
            {
                init();
                // MtlBrutto is a float, so float.ToString uses the current culture: 2500.5 becomes
                // "2500,5" under a German culture and "2500.5" under an invariant one.
                var AnalyseApp = BT_AnalyseApp.Create(new List<BT_ErfassungsfeldInfoApp>
                {
                    new BT_ErfassungsfeldInfoApp(){ Schluessel="AnzahlKinder", Wert=anzKinder.ToString()},
                    new BT_ErfassungsfeldInfoApp(){ Schluessel="Bundesland", Wert=Bundesland},
                    new BT_ErfassungsfeldInfoApp(){ Schluessel="GebDat", Wert=GebDat},
                    new BT_ErfassungsfeldInfoApp(){ Schluessel="Kirchensteuerpflichtig", Wert=Kirche.ToString()},
                    new BT_ErfassungsfeldInfoApp(){ Schluessel="Lohnsteuerklasse", Wert=SteuerKlasse},
                    new BT_ErfassungsfeldInfoApp(){ Schluessel="MtlBrutto", Wert=MtlBrutto.ToString()},
                });
                // Uses the same source and message text as rechne.
                ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.InfoExtended, 0, "VorsorgeApp" + ServerStadium, "VorsorgeApp[]: rechne", false, true);
                var tmp_erg = AnalyseApp.Rechnen();

                var erg = new Rechne2Success();
                // Copies the known result keys onto the success object. Unknown keys are ignored,
                // a missing key leaves its member at 0, and a repeated key keeps the later value.
                // Tod is taken from ErgTodBrutto, while the other figures come from the Netto
                // keys. float.Parse uses the current culture, and an unparsable Wert throws into
                // the catch.
                foreach (var t in tmp_erg)
                {
                    if (t.Schluessel == "ErgMtlNetto") erg.Nettoeinkommen = float.Parse(t.Wert);
                    else if (t.Schluessel == "ErgBuNetto") erg.Gesetzlich.Bu = float.Parse(t.Wert);
                    else if (t.Schluessel == "ErgAlterNetto") erg.Gesetzlich.Alter = float.Parse(t.Wert);
                    else if (t.Schluessel == "ErgPflegeNetto") erg.Gesetzlich.Pflege = float.Parse(t.Wert);
                    else if (t.Schluessel == "ErgKrankNetto") erg.Gesetzlich.Krank = float.Parse(t.Wert);
                    else if (t.Schluessel == "ErgTodBrutto") erg.Gesetzlich.Tod = float.Parse(t.Wert);
                }
                // On success the Privat figures are returned as 0, set here explicitly on top of
                // the zeros the constructor already leaves.
                erg.Privat.Alter = 0;
                erg.Privat.Bu = 0;
                erg.Privat.Krank = 0;
                erg.Privat.Pflege = 0;
                erg.Privat.Tod = 0;
                return erg;
            }
            catch (Exception ex)
            {
                return new Rechne2Error() { IsPretty = false, ErrorStr = ex.ToString() };
            }
        }

        /// <summary>
        /// Only logs the call and answers "OK". Here cID is the Guid given to the log, and sID and
        /// OS go into the message text. Any exception, such as a cID that is not a Guid, comes back
        /// as a string starting with "EX:" rather than as a SOAP fault.
        /// </summary>
        [WebMethod()]
        public string Login(string cID, string sID, string OS)
        {
            try
            {
                init();
                ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, new Guid(cID), Guid.Empty, ConfigCollection.Log_severity.InfoExtended, 0, "VorsorgeApp" + ServerStadium, "VorsorgeApp[" + OS + "]: Login " + sID, false, true);
                return "OK";
            }
            catch (Exception ex)
            {
                return "EX:" + ex.ToString();
            }
        }

        /// <summary>
        /// Returns rows of {string name, double value}. If an exception occurs, the rows added
        /// before it stay in the list, and a row whose name begins with "[ignore] EXC:" and whose
        /// value is -1 is appended.
        /// </summary>
        [WebMethod()]
        public List<object[]> rechnePAD(int anzKinder, string Bundesland, string GebDat, bool Kirche, string SteuerKlasse, int MtlBrutto, int MtlNetto, int geschlecht, string sID)
        {
            // Locks the shared static map so that concurrent first calls cannot both fill it. A
            // second fill would make Dictionary.Add throw on the duplicate key, and Dictionary is
            // not safe for concurrent writes. A count of 0 means the map is not filled yet.
            lock (BndLand2Enum)
            {
                if(BndLand2Enum.Count == 0)
                {
                    BndLand2Enum.Add("HAMBURG","Hamburg_HBG");
                    BndLand2Enum.Add("SCHLESWIG-HOLSTEIN","SchleswigHolstein_SH");
                    BndLand2Enum.Add("NIEDERSACHSEN","Niedersachsen_NDS");
                    BndLand2Enum.Add("HESSEN","Hessen_HES");
                    BndLand2Enum.Add("BADEN-WUERTTEMBERG","BadenWuerttemberg_BW");
                    BndLand2Enum.Add("MECKLENBURG-VORPOMMERN","MecklenburgVorpommern_MV");
                    BndLand2Enum.Add("SACHSEN-ANHALT","SachsenAnhalt_SA");
                    BndLand2Enum.Add("SACHSEN","Sachsen_SC");
                    BndLand2Enum.Add("THUERINGEN","Thueringen_TH");
                    BndLand2Enum.Add("SAARLAND","Saarland_SL");
                    BndLand2Enum.Add("BERLIN-OST","BerlinOst_BLO");
                    BndLand2Enum.Add("BERLIN-WEST","BerlinWest_BLW");
                    BndLand2Enum.Add("BRANDENBURG","Brandenburg_BB");
                    BndLand2Enum.Add("RHEINLAND-PFALZ","RheinlandPfalz_RP");
                    BndLand2Enum.Add("BAYERN","Bayern_BY");
                    BndLand2Enum.Add("BREMEN","Bremen_BR");
                    BndLand2Enum.Add("NORDRHEIN-WESTFALEN","NordrheinWestfalen_NW");
                }
            }
            init();
            var erg = new List<object[]>();
            // This call sits outside the try, so a malformed sID throws out of the method as a
            // SOAP fault instead of becoming an error row.
            ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.InfoExtended, 0, "VorsorgePADApp" + ServerStadium, "VorsorgePADApp[]: rechnePAD", false, true);
            try
            {
                // The parameter list accumulates tab trees. Each SetWert call passes the whole
                // list, so TabAllgemein is passed again together with TabPersonen later.
                List<BT_ErfassungsfeldInfo> parameter = new List<BT_ErfassungsfeldInfo>();
                parameter.Add(
                                new BT_ErfassungsfeldInfo
                                {
                                    Schluessel = "TabAllgemein",
                                    KindInfos = new[] { 
                                        new BT_ErfassungsfeldInfo { Schluessel="GruppeVersorgungssituation",
                                            KindInfos = new BT_ErfassungsfeldInfo[]{
                                                new BT_ErfassungsfeldInfo<Boolean?> { Schluessel="SituationVersorgung", Wert=true, Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR} ,
                                                new BT_ErfassungsfeldInfo<Boolean?> { Schluessel="SituationGesundheit", Wert=true, Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR} ,
                                            }.ToList()
                                        }
                                    }.ToList()
                                }
                                );
                // Each tab is fetched from LeadMiner before values for it are set. The calls run
                // in the order TabAllgemein, TabPersonen, then the Vorhanden tab before each
                // Bedarf tab.
                BT_AnalyseOF LeadMiner = new BT_AnalyseOF();
                LeadMiner.GetTabErfassungsfeld("TabAllgemein", false);
                LeadMiner.SetWert(parameter);
                var stammdatenFamilienstand = "Ledig_1";
                // Tax classes III, IV and V are mapped to married. Every other class, including
                // VI, is sent as single.
                if ((SteuerKlasse == "III") || (SteuerKlasse == "IV") || (SteuerKlasse == "V")) stammdatenFamilienstand = "Verheiratet_2";
                // DateTime.Parse reads GebDat with the current culture and throws into the catch
                // if it cannot. geschlecht 0 maps to Weiblich_2 and any other value to
                // Maennlich_1. MtlBrutto converts implicitly from int to decimal and is the
                // starting point of the gross search below.
                parameter.Add(
                                new BT_ErfassungsfeldInfo
                                {
                                    Schluessel = "TabPersonen",
                                    KindInfos = new[] { 
                                        new BT_ErfassungsfeldInfo { Schluessel="GruppeKunde", 
                                            KindInfos = 
                                            new BT_ErfassungsfeldInfo[]{
                                                new BT_ErfassungsfeldInfo<DateTime?> { Schluessel="PersonGebDat", Wert=DateTime.Parse(GebDat), Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<string> { Schluessel="PersonGeschlecht", Wert=(geschlecht==0)?"Weiblich_2":"Maennlich_1", Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<string> { Schluessel="PersonStellung", Wert="Angestellter_01", Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<string> { Schluessel="PersonFamilienstand", Wert=stammdatenFamilienstand, Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<int?> { Schluessel="PersonAnzahlKinder", Wert=anzKinder, Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<string>  { Schluessel="AdresseBundesland", Wert=BndLand2Enum[Bundesland], Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<decimal?> { Schluessel="GehaltBruttoMtl", Wert=MtlBrutto, Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                                new BT_ErfassungsfeldInfo<string> { Schluessel="VorgabeArt", Wert="Näherung", Kennzeichen=BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR},
                                            }.ToList()
                                        },
                                        
                                        new BT_ErfassungsfeldInfo { Schluessel="GruppeKundeGehalt",
                                            KindInfos = new BT_ErfassungsfeldInfo[]{
                                                new BT_ErfassungsfeldInfo<string> { Schluessel="GehaltSteuerklasse", Wert=SteuerKlasse },
                                                new BT_ErfassungsfeldInfo<Boolean?> { Schluessel="GehaltKiSt", Wert=Kirche}
                                            }.ToList()
                                        }
                                    }.ToList()
                                }
                                );
                // Keeps a reference to the GehaltBruttoMtl field object held in parameter, so
                // changing its Wert in the loop changes what the next SetWert passes.
                var GehaltBruttoMtl = (BT_ErfassungsfeldInfo<decimal?>)parameter.Single(x => x.Schluessel == "TabPersonen")
                                                                                .KindInfos.Single(x => x.Schluessel == "GruppeKunde")
                                                                                .KindInfos.Single(x => x.Schluessel == "GehaltBruttoMtl");
                LeadMiner.GetTabErfassungsfeld("TabPersonen", false);
                LeadMiner.SetWert(parameter);
                // Reads back the net computed for the current gross. Wert.Value throws if the net
                // was left null.
                var GehaltNettoMtl = (BT_ErfassungsfeldInfo<decimal?>)LeadMiner.GetTabErfassungsfeld("TabPersonen", false)
                                                                                .KindInfos.Single(x => x.Schluessel == "GruppeKunde")
                                                                                .KindInfos.Single(x => x.Schluessel == "GehaltNettoMtl");
                // Searches for the gross pay that gives the target net pay by scaling the gross
                // down by a step (initially 20%) while the net is too high and up by it while it is
                // too low. It stops once the net is within 10 of MtlNetto. Example: gross 3000 with
                // net 2100 against a target of 1800 gives a gross of 2400 on the next pass. The
                // step is halved whenever the direction changes, so the search narrows in.
                decimal schritt = (decimal)0.2;
                bool? bisherZuHoch = null;
                // i counts passes but does not bound the loop. The loop ends only when the net
                // lies within 10 of MtlNetto, where a difference of exactly 10 already stops it,
                // or when rounding leaves the gross unchanged. Example of halving: gross 3000 with
                // net 2100 against a target of 1800 gives 2400. If 2400 then yields a net of 1700,
                // the direction flips, the step drops to 0.1, and the next gross is 2640.
                for (int i = 0; Math.Abs(GehaltNettoMtl.Wert.Value - MtlNetto) > 10; i++)
                {
                    var bisherBruttoMtl = GehaltBruttoMtl.Wert.Value;
                    var zuHoch = GehaltNettoMtl.Wert.Value > MtlNetto;
                    if (bisherZuHoch.HasValue && bisherZuHoch.Value != zuHoch)
                        schritt = schritt / 2;
                    bisherZuHoch = zuHoch;
                    if (zuHoch)
                        GehaltBruttoMtl.Wert = Math.Round(GehaltBruttoMtl.Wert.Value * (1 - schritt) * 100) / 100;
                    else
                        GehaltBruttoMtl.Wert = Math.Round(GehaltBruttoMtl.Wert.Value * (1 + schritt) * 100) / 100;
                    // Once the step is so small that the rounded gross stays the same, further
                    // passes could not move it. The loop then stops even though the net may still
                    // be more than 10 away.
                    if (GehaltBruttoMtl.Wert.Value == bisherBruttoMtl)
                        break;
                    // Recalculates with the new gross and fetches the net field again for the next
                    // check.
                    LeadMiner.SetWert(parameter);
                    GehaltNettoMtl = (BT_ErfassungsfeldInfo<decimal?>)LeadMiner.GetTabErfassungsfeld("TabPersonen", false)
                                                                                    .KindInfos.Single(x => x.Schluessel == "GruppeKunde")
                                                                                    .KindInfos.Single(x => x.Schluessel == "GehaltNettoMtl");
                }
                LeadMiner.GetTabErfassungsfeld("TabVersorgungVorhanden", false);
                // Reads the BU and Alter figures from fixed paths in the need tab. First throws if
                // a group or field is missing, which ends in the catch, and a null Wert is
                // reported as 0.
                var TabVersorgungBedarf = LeadMiner.GetTabErfassungsfeld("TabVersorgungBedarf", false);
                var w = TabVersorgungBedarf.KindInfos.First(x => x.Schluessel == "BedarfGruppeBU").KindInfos.OfType<BT_ErfassungsfeldInfo<decimal?>>().First(x => x.Schluessel == "BedarfNettoRente");
                // The decimal is cast to double, so every result value is a double.
                erg.Add(new object[] { "BU_Netto_Rente", (double)(w.Wert ?? 0) });
                w = TabVersorgungBedarf.KindInfos.First(x => x.Schluessel == "BedarfGruppeBU").KindInfos.OfType<BT_ErfassungsfeldInfo<decimal?>>().First(x => x.Schluessel == "BedarfNettoLuecke");
                erg.Add(new object[] { "BU_Netto_Luecke", (double)(w.Wert ?? 0) });
                w = TabVersorgungBedarf.KindInfos.First(x => x.Schluessel == "BedarfGruppeAlter").KindInfos.First(x => x.Schluessel == "BedarfZeileVersorgung").KindInfos.OfType<BT_ErfassungsfeldInfo<decimal?>>().First(x => x.Schluessel == "BedarfNettoRente");
                erg.Add(new object[] { "ALTER_Netto_Rente", (double)(w.Wert ?? 0) });
                w = TabVersorgungBedarf.KindInfos.First(x => x.Schluessel == "BedarfGruppeAlter").KindInfos.First(x => x.Schluessel == "BedarfZeileLuecke").KindInfos.OfType<BT_ErfassungsfeldInfo<decimal?>>().First(x => x.Schluessel == "BedarfNettoLuecke");
                erg.Add(new object[] { "ALTER_Netto_Luecke", (double)(w.Wert ?? 0) });
                LeadMiner.GetTabErfassungsfeld("TabGesundheitVorhanden", false);
                var TabGesundheitBedarf = LeadMiner.GetTabErfassungsfeld("TabGesundheitBedarf", false);
                // The TA rows come from the Krankentagegeld entry of GruppeKundePkvBedarf,
                // following the same path rules as the BU and Alter rows.
                w = TabGesundheitBedarf.KindInfos.First(x => x.Schluessel == "GruppeKundePkvBedarf").KindInfos.First(x => x.Schluessel == "VertragKrankentagegeldAnJN").KindInfos.OfType<BT_ErfassungsfeldInfo<decimal?>>().First(x => x.Schluessel == "BedarfNettoRente");
                erg.Add(new object[] { "TA_Netto_Rente", (double)(w.Wert ?? 0) });
                w = TabGesundheitBedarf.KindInfos.First(x => x.Schluessel == "GruppeKundePkvBedarf").KindInfos.First(x => x.Schluessel == "VertragKrankentagegeldAnJN").KindInfos.OfType<BT_ErfassungsfeldInfo<decimal?>>().First(x => x.Schluessel == "BedarfNettoLuecke");
                erg.Add(new object[] { "TA_Netto_Luecke", (double)(w.Wert ?? 0) });

                // Reports the gross the search settled on, or MtlBrutto converted to decimal if
                // the field is null.
                erg.Add(new object[] { "BruttoGehalt", (double)(GehaltBruttoMtl.Wert ?? MtlBrutto) });

            }
            catch (Exception ex)
            {
                // The -1 is boxed as an int, unlike the double values of the other rows.
                erg.Add(new object[] { "[ignore] EXC:" + ex.ToString(), -1 });
            }
            // On failure this list may hold some valid rows followed by the error row.
            return erg;
        }
    }
}
