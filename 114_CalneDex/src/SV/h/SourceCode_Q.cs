using System;
using System.Linq;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h {
    
    public sealed partial class Store : System.IDisposable {
    }
    
    /// <summary>
    /// container für besucher
    /// </summary>
    public static class StoreContainer {
        public static bool ContainsKey(System.Guid key) {
            return _store.ContainsKey(key);
        }

        /// <summary>
        /// Entfernt Besucher aus dem Store
        /// </summary>
        /// <param name="key">ContainerKey</param>
        public static void remove(System.Guid key) {
            lock(_store) {
                if (_store.ContainsKey(key)) {
                    _store.Remove(key);
                }
            }
        }

        /// <summary>
        /// liefert eine Session von Datenbank oder aus Container
        /// </summary>
        /// <param name="key">schlüssel</param>
        /// <returns>Session-Objekt</returns>
        public static CalneDex.SV.h.Store get(System.Guid key) {
            if (!_store.ContainsKey(key)) {
                // wenn noch nicht im Memory -> in Datenbank nach gucken
                DateTime d1 = DateTime.Now;
                Store s = Store.Session_get(key);
                
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4391, "StoreContainer.get", "Session_get:" + (DateTime.Now - d1).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), key.ToString());

                if (s.sID == key) {
                    set(key, s); // nur setzen wenn existiert
                }
            }

            lock(_store) {
                if (_store.ContainsKey(key)) {
                    _store[key].ts = DateTime.Now; // zeitstempel refreshen
                    return _store[key];
                }
            }

            return null;
        }
        
        /// <summary>
        /// Registriert Besucher im Store
        /// </summary>
        /// <param name="key">ContainerKey</param>
        /// <param name="value">Besucherobjekt</param>
        public static void set (System.Guid key, CalneDex.SV.h.Store value) {
            lock(_store) {
                _store[key] = value;
                value.sID = key;
                value.ts = DateTime.Now;
                var cuid = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["myCUID"];
                if (!string.IsNullOrWhiteSpace(cuid) && cuid.Contains("||")) {
                    var split = cuid.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                    Store.initUser(split[0].Substring(5), split[1]);
                    value.initDB(split[0].Substring(5), split[1]);
                }
                value.StartSessionSaving();
                if (_cleaner.ThreadState == System.Threading.ThreadState.Unstarted) {
                    _cleaner.Start();
                }
            }
        }

        /// <summary>
        /// liefert ein Session-Objekt aus der Datenbank oder aus dem Speicher
        /// </summary>
        /// <param name="cuid"></param>
        /// <returns></returns>
        public static CalneDex.SV.h.Store get(string cuid) {
            CalneDex.SV.h.Store s = null;
            if (!string.IsNullOrWhiteSpace(cuid) && cuid.Contains("||")) {
                var split = cuid.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                Store.initUser(split[0].Substring(5), split[1]);

                using (SYRIVO.Logger x = new SYRIVO.Logger()) {
                    Guid g;
                    string gs = x.get_Tnet_sdat_sid(split[0].Substring(5), "Session");
                    if (!string.IsNullOrWhiteSpace(gs)) { // wenn bereits in der Datenbank vorhanden -> von der Datenbank holen
                        g = new Guid(gs);
                        if (ContainsKey(g)) { // wenn im Memory - vom Memory nehmen
                            s = get(g);
                        } else {
                            s = Store.Session_get(g);
                            set(g, s); // in Memory setzen
                        }
                    } else {
                        g = Guid.NewGuid();
                        s = new Store();
                        set(g, s); // in Memory ablegen aber nicht in der Datenbank speichern
                    }
                }
            }
            return s;
        }
        

        /// <summary>
        /// receipt for changes
        /// already flush on concurrent request id's
        /// </summary>
        private static System.Collections.Generic.List<Guid> _tokens = new System.Collections.Generic.List<Guid>();

        /// <param name="token">Neues Token</param>
        /// <returns>implizit</returns>
        public static bool tokenInsert(Guid token) {
            lock(_ivalidTokens) {
                if (_tokens.Contains(token)) {
                    return false;
                } else {
                    _tokens.Add(token);
                    return true;
                }
            }
        }

        private static System.Collections.Generic.Dictionary<Guid, DateTime> _ivalidTokens = new System.Collections.Generic.Dictionary<Guid, DateTime>();

        /// <param name="token">Tokencheck</param>
        /// <returns>implizit</returns>
        public static bool tokenCheck(Guid token) {
            lock(_ivalidTokens) {
                foreach (var item in _ivalidTokens.OrderByDescending(x=>x.Value).Skip(8).ToList()) { // skip -> die letzten 8 tokens stehen zur Verfügung -> Client hat mehrere Ajax Parallele Calls rausgelassen
                    _tokens.Remove(item.Key);
                    _ivalidTokens.Remove(item.Key);
                }

                if (_tokens.Contains(token) && !_ivalidTokens.ContainsKey(token)) {
                    _ivalidTokens[token] = DateTime.Now;
                }
            }
            return true;
        }




        /// <summary>
        /// dictionary,....
        /// </summary>
        private static System.Collections.Generic.Dictionary<Guid, CalneDex.SV.h.Store> _store = new System.Collections.Generic.Dictionary<Guid, CalneDex.SV.h.Store>();

        /// <summary>
        /// cleanup thread
        /// </summary>
        private static System.Threading.Thread _cleaner = new System.Threading.Thread(() => {
            while (true) {
                try {
                    System.DateTime t3 = DateTime.Now;
                    lock(_store) {
                        System.DateTime t2 = DateTime.Now;
                        foreach (var k in _store.Keys.ToList()) {
                            if (_store[k].ts < (DateTime.Now - new TimeSpan(0, 20, 0))) {
                                Store store2Rem = _store[k];
                                _store.Remove(k);
                                helper.doDB(x => x.in_up_Tnet_sdat_close(store2Rem.sID.ToString()), false);
                                store2Rem.Dispose();
                            }
                        }
                        if (hlp.flw != null) {
                            hlp.flw.Flush();
                        }
                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4391, "StoreContainer._cleaner", "cleanALL:" + (DateTime.Now - t3).TotalMilliseconds.ToString() + "ms cleanInnerLOCK:" + (DateTime.Now - t2).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), "");
                    }
                } catch { }
                System.Threading.Thread.Sleep(60 * 1000); // fine -> all 60 secs
            }
        });
    }
    
    /// <summary>
    /// 2nd Level Datenbank Interface
    /// </summary>
    public class DB_store{
        /// <summary>
        /// Besuchsdaten
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> items = new System.Collections.Generic.Dictionary<string, string>();
        public System.DateTime Ts { get; set; }
        public DB_store(System.Collections.Generic.Dictionary<string, string> i) {
            this.Ts = DateTime.Now;
            this.items = i;
        }

        public void set(string tp,string str_data) {
            this.items[tp] = str_data;
        }
        public string get(string tp) {
            if (this.items.ContainsKey(tp)) { return this.items[tp]; } else { return null; }
        }
    }

    /// <summary>
    /// StringCache mit sperrung der accessorID, somit kann xmlHelp per Zugriff auf Session den Accessor löschen
    /// </summary>
    public class StringCacheAc {
        private int key = -1;
        private string AccID = "";
        public StringCacheAc(int k, string a) {
            key = k;
            this.AccID = a;
        }
        public int K { get { return key; } }
        public bool isAcc { get{ return AccID == null; } }
        public void setAcc(string a) {
            if (a != null && this.AccID!=null && this.AccID == a ) {// löschen den accessor, von xmelhelp
                this.AccID = null;
            }
        }
        /// <summary>
        /// Setzt Accessor-ID zurück
        /// </summary>
        /// <param name="a"></param>
        public void resetAcc(string a) {
            if (a != null && this.AccID != null) {
                this.AccID =a;
            }
        }

        public StringCacheAc() { }
        public int sK { get  { return this.key; } set   { this.key = value; } }
        public string sAccID { get   {  return this.AccID;  } set {  this.AccID = value; } }
    }




    /// <summary>
    /// Benutzerdaten für den XmlHelper
    /// </summary>
    public class UserData {
        private string _A00_Profile;
        private string _B00_Name;
        private string _B01_Name2;
        private string _B02_Name3;
        private string _B02_Strasse;
        private string _B03_HNr;
        private string _B04_PLZ;
        private string _B05_Ort;
        private string _B06_Tel_T1;// {Telefon:}
        private string _B06_Tel1;// {Telefon:}
        private string _B07_Tel_T2;// {Telefon:}
        private string _B07_Tel2;// {Telefon:}
        private string _B08_Fax;// {Fax:}
        private string _B09_Mail;// {eMail:}
        private string _B10_Ansp;// {Ansprechpartner:}
        private string _B11_Img;
        //gp
        private string _C00_Ab;
        private string _C01_In;
        private string _C02_Be;
        private string _C03_Au;
        private string _C04_MB;
        private string _C05_Ke;
        private string _C06_KO;
        private string _C07_KN;
        private string _C08_VW;
        private string _C09_AT;
        private string _C10_Re;
        private string _C11_HN;
        private string _C12_Ge;
        private string _C13_Re;
        private string _C14_VS;

        //geschaft
        private string _D00_0; // allgemein
        private string _D01_2; // zahlung
        private string _D02_3; // status
        private string _D03_4;// zurückweisen
        private string _D04_5;
        private string _D05_6;
        private string _D06_8;
        private string _D07_9;

        //core_Abteilung
        private string _E00_Name;
        private string _E02_Strasse;
        private string _E03_HNr;
        private string _E04_PLZ;
        private string _E05_Ort;
        
        //core_Kanzlei
        private string _F00_Name;
        private string _F02_Strasse;
        private string _F03_HNr;
        private string _F04_PLZ;
        private string _F05_Ort;
        
        //org
        private string _G00_NameDirektion;
        private string _G01_GpNummerDirektion;
        private string _G02_ProvisionDirektion;
        private string _G03_NameOrgaLeiter;
        private string _G04_GpNummerOrgaLeiter;
        private string _G05_ProvisionOrgaLeiter;
        private string _G06_NameKfm;
        private string _G07_GpNummerKfm;
        private string _G08_ProvisionKfm;

        public string A00_Profile {get {return _A00_Profile;}set {_A00_Profile = value != null ? helper.eB64(value) : null;}}
        public string B00_Name {get {return _B00_Name;}set {_B00_Name = (value != null ? helper.eB64(value) : null);}}
        public string B01_Name2 {get {return _B01_Name2;} set {_B01_Name2 = (value != null ? helper.eB64(value): null); }}
        public string B02_Name3 {get {return _B02_Name3;} set {_B02_Name3 = (value != null ? helper.eB64(value) : null); }}
        public string B02_Strasse{get {return _B02_Strasse;} set {_B02_Strasse = (value != null ? helper.eB64(value): null);}}
        public string B03_HNr {get {return _B03_HNr;} set {_B03_HNr = (value != null ? helper.eB64(value) : null); }}
        public string B04_PLZ {get {return _B04_PLZ;} set {_B04_PLZ = (value != null ? helper.eB64(value) : null); }}
        public string B05_Ort {get {return _B05_Ort;} set {_B05_Ort =(value != null ? helper.eB64(value) : null);}}
        public string B06_Tel_T1 {get {return _B06_Tel_T1;} set {_B06_Tel_T1 = (value != null ? helper.eB64(value) : null); }}
        public string B06_Tel1 {get {return _B06_Tel1;} set {_B06_Tel1 =(value != null ? helper.eB64(value) : null);}}
        public string B07_Tel_T2 {get {return _B07_Tel_T2;} set {_B07_Tel_T2 =(value != null ? helper.eB64(value) : null);}}
        public string B07_Tel2 {get {return _B07_Tel2;} set {_B07_Tel2 =(value != null ? helper.eB64(value) : null);}}
        public string B08_Fax {get {return _B08_Fax;} set {_B08_Fax = ( value != null ? helper.eB64(value) : null);}}
        public string B09_Mail {get {return _B09_Mail;}set { _B09_Mail =(value != null ? helper.eB64(value) : null);}}
        public string B10_Ansp {get {return _B10_Ansp;}set {_B10_Ansp = (value != null ? helper.eB64(value) : null);}}
        public string B11_Img {get {return _B11_Img;}set {_B11_Img =(value != null ? helper.eB64(value) : null);}}
        //gp
        public string C00_Ab {get {return _C00_Ab;}set {_C00_Ab =(value != null ? helper.eB64(value) : null); }}
        public string C01_In {get {return _C01_In;}set {_C01_In = (value != null ? helper.eB64(value) : null);}}
        public string C02_Be {get {return _C02_Be;}set {_C02_Be = (value != null ? helper.eB64(value) : null); }}
        public string C03_Au {get {return _C03_Au;}set {_C03_Au =(value != null ? helper.eB64(value) : null);}}
        public string C04_MB {get {return _C04_MB;}set {_C04_MB = (value != null ? helper.eB64(value) : null); }}
        public string C05_Ke {get {return _C05_Ke;}set {_C05_Ke = (value != null ? helper.eB64(value) : null);}}
        public string C06_KO {get {return _C06_KO;}set {_C06_KO = (value != null ? helper.eB64(value) : null);}}
        public string C07_KN {get {return _C07_KN;}set {_C07_KN = (value != null ? helper.eB64(value) : null);}}
        public string C08_VW {get {return _C08_VW;}set {_C08_VW = (value != null ? helper.eB64(value) : null);}}
        public string C09_AT {get {return _C09_AT;}set {_C09_AT = (value != null ? helper.eB64(value) : null);}}
        public string C10_Re {get {return _C10_Re;}set {_C10_Re = (value != null ? helper.eB64(value) : null);}}
        public string C11_HN {get {return _C11_HN;}set {_C11_HN = (value != null ? helper.eB64(value) : null);}}
        public string C12_Ge {get {return _C12_Ge;}set {_C12_Ge = (value != null ? helper.eB64(value) : null);}}
        public string C13_Re {get {return _C13_Re;}set {_C13_Re = (value != null ? helper.eB64(value) : null);}}
        public string C14_VS {get {return _C14_VS;}set {_C14_VS = (value != null ? helper.eB64(value) : null);}}

        //geschaeft
        public string D00_0 { get { return _D00_0; } set { _D00_0 = (value != null ? helper.eB64(value) : null); } }
        public string D01_2 { get { return _D01_2; } set { _D01_2 = (value != null ? helper.eB64(value) : null); } }
        public string D02_3 { get { return _D02_3; } set { _D02_3 = (value != null ? helper.eB64(value) : null); } }
        public string D03_4 { get { return _D03_4; } set { _D03_4 = (value != null ? helper.eB64(value) : null); } }
        public string D04_5 { get { return _D04_5; } set { _D04_5 = (value != null ? helper.eB64(value) : null); } }
        public string D05_6 { get { return _D05_6; } set { _D05_6 = (value != null ? helper.eB64(value) : null); } }
        public string D06_8 { get { return _D06_8; } set { _D06_8 = (value != null ? helper.eB64(value) : null); } }
        public string D07_9 { get { return _D07_9; } set { _D07_9 = (value != null ? helper.eB64(value) : null); } }

        //core_Abteilung
        public string E00_Name {get {return _E00_Name;}set {_E00_Name = (value != null ? helper.eB64(value) : null);}}
        public string E02_Strasse {get {return _E02_Strasse;}set {_E02_Strasse = (value != null ?  helper.eB64(value) : null);}}
        public string E03_HNr {get {return _E03_HNr;}set {_E03_HNr =(value != null ? helper.eB64(value) : null);}}
        public string E04_PLZ {get {return _E04_PLZ;}set {_E04_PLZ =(value != null ? helper.eB64(value) : null);}}
        public string E05_Ort {get {return _E05_Ort;}set {_E05_Ort =(value != null ? helper.eB64(value) : null);}}
        //core_Kanzlei
        public string F00_Name {get {return _F00_Name;}set {_F00_Name =(value != null ? helper.eB64(value) : null);}}
        public string F02_Strasse {get {return _F02_Strasse;}set {_F02_Strasse =(value != null ? helper.eB64(value) : null);}}
        public string F03_HNr {get {return _F03_HNr;}set {_F03_HNr =(value != null ? helper.eB64(value) : null);}}
        public string F04_PLZ {get {return _F04_PLZ;}set {_F04_PLZ =(value != null ? helper.eB64(value) : null);}}
        public string F05_Ort { get { return _F05_Ort; } set { _F05_Ort = (value != null ? helper.eB64(value) : null); } }

        //org
        public string G00_NameDirektion { get { return _G00_NameDirektion; } set { _G00_NameDirektion = (value != null ? helper.eB64(value) : null); } }
        public string G01_GpNummerDirektion { get { return _G01_GpNummerDirektion; } set { _G01_GpNummerDirektion = (value != null ? helper.eB64(value) : null); } }
        public string G02_ProvisionDirektion { get { return _G02_ProvisionDirektion; } set { _G02_ProvisionDirektion = (value != null ? helper.eB64(value) : null); } }
        public string G03_NameOrgaLeiter { get { return _G03_NameOrgaLeiter; } set { _G03_NameOrgaLeiter = (value != null ? helper.eB64(value) : null); } }
        public string G04_GpNummerOrgaLeiter { get { return _G04_GpNummerOrgaLeiter; } set { _G04_GpNummerOrgaLeiter = (value != null ? helper.eB64(value) : null); } }
        public string G05_ProvisionOrgaLeiter { get { return _G05_ProvisionOrgaLeiter; } set { _G05_ProvisionOrgaLeiter = (value != null ? helper.eB64(value) : null); } }
        public string G06_NameKfm { get { return _G06_NameKfm; } set { _G06_NameKfm = (value != null ? helper.eB64(value) : null); } }
        public string G07_GpNummerKfm { get { return _G07_GpNummerKfm; } set { _G07_GpNummerKfm = (value != null ? helper.eB64(value) : null); } }
        public string G08_ProvisionKfm { get { return _G08_ProvisionKfm; } set { _G08_ProvisionKfm = (value != null ? helper.eB64(value) : null); } }
    }
}
namespace CalneDex.AgenturWS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.insurer.example/sales/AgenturService/14/06/")]
    public class getStammDatenRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vermittlerNummerField;
        
        private VermittlerAuswahlType vermittlerAuswahlField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string VermittlerNummer {
            get {
                return this.vermittlerNummerField;
            }
            set {
                this.vermittlerNummerField = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VermittlerAuswahlType VermittlerAuswahl {
            get {
                return this.vermittlerAuswahlField;
            }
            set {
                this.vermittlerAuswahlField = value;
                this.RaisePropertyChanged("VermittlerAuswahl");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
