/*
 * Static helpers for a WCF service: they turn exceptions into error entries on a generic response
 * while logging them, build SQL Server connection strings from the service configuration, write
 * diagnostic text to a table on selected machines, render nested output and input-field trees as
 * indented text, read the host base address, and convert objects to and from XML. The methods are
 * mostly independent: LogTemp opens its connection through getConString, the two Log overloads
 * recurse into themselves, and the field overload calls TypeString to name generic arguments. They
 * share no state of their own, only the external configuration, the Logger and ConfigCollection
 * logging, and the current OperationContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Security.Cryptography;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.ServiceModel;
using System.Net.Mail;
using System.Web;
using System.Runtime.Serialization;
using System.IO;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Basis;
using System.Reflection;
using System.Xml;
using System.Data;
using System.Collections;
using SYRIVO.Net.BL;

namespace SYRIVO.Service
{
    /// <summary>
    /// allg_helper
    /// </summary>
    public static class allg_helper
    {

        /// <summary>
        /// Logs the exception and writes one error entry for errS into ret, keyed by
        /// validate_para.nix. Any failure inside, including a null ret.err or cp, is swallowed by
        /// the outer catch, and the response may then carry no error entry.
        /// </summary>
        public static void Handle_Exception<T>(CallPara cp, Guid Data_id, Response<T> ret, Exception ex, ErrorSources errS, String MessageAdd)
        {
            try
            {
                String log = "";
                // For BT_Exception the stack trace is appended after ToString(). Other exceptions
                // use ToString() alone.
                if (ex is global::SYRIVO.Net.Global.Meldung.BT_Exception)
                {
                    log = ex.ToString() + "\n" + ex.StackTrace;
                }
                else
                {
                    log = ex.ToString();
                }
                // A separate try ensures that a database logging failure does not keep the error
                // entry from being written into the response.
                try
                {
                    if (!Logger.noDB)
                    {
                        using (Logger logger = new Logger())
                        {
                            logger.log_Msg(cp.client_id, (Int32)errS, log);
                        }
                    }
                }
                catch
                {
                }

                // A fresh dictionary is assigned for errS, so entries already stored under that
                // error source are not kept.
                ret.err[errS] = new Dictionary<validate_para, List<validate_result>>();
                ret.err[errS][validate_para.nix] = new List<validate_result>();
                // The entry carries only ex.Message. Index 0 below is valid because the list was
                // created two lines earlier with exactly this element.
                ret.err[errS][validate_para.nix].Add(new validate_result(Data_id, "", validate_para.nix, ex.Message));
                // FullException gets the caller's MessageAdd prefix glued directly onto the full
                // log text.
                ret.err[errS][validate_para.nix][0].FullException = MessageAdd + log;
                ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, MessageAdd, log, false);

            }
            // um keinen Fehler auszulösen, just in case ..
            catch { }
        }

        /// <summary>
        /// Datasource_User must hold "user;password". With fewer than two parts, cred[1] throws
        /// IndexOutOfRangeException. The cases are: master=true connects to the configured
        /// Datasource, database master, with no failover partner (secondTry is ignored).
        /// master=false with secondTry=false uses Datasource as primary and SqlServerSpiegel as
        /// failover. master=false with secondTry=true swaps the two.
        /// </summary>
        public static string getConString(bool master,bool secondTry)
        {

            ServiceConfig config = global::SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            string[] cred = config.Datasource_User.Split(';');


            string secDatasource = null;
            string failoverPartner = null;


            if (!master)
            {
                if (secondTry)
                {
                    secDatasource = "SqlServerSpiegel";
                    failoverPartner = config.Datasource;
                }
                else
                {
                    failoverPartner = "SqlServerSpiegel";
                }
            }

            global::System.Data.SqlClient.SqlConnectionStringBuilder conBuilder = new global::System.Data.SqlClient.SqlConnectionStringBuilder()
            {
                // Pooling is off, so every connection built from this string is opened and closed
                // physically.
                DataSource = secDatasource ?? config.Datasource,
                InitialCatalog = master ? "master" : "Analyse_Tool",
                IntegratedSecurity = false,
                UserID =cred[0],
                Password = cred[1],
                Pooling = false,
                FailoverPartner=(failoverPartner ?? string.Empty)

            };
            return conBuilder.ConnectionString;
        }

        /// <summary>
        /// Returns without doing anything unless the machine name contains "067141" or,
        /// case-insensitively, "TEST". All database errors are discarded.
        /// </summary>
        public static void LogTemp(string _text)
        {
            if (!Environment.MachineName.Contains("067141") && !Environment.MachineName.ToUpper().Contains("TEST"))
            {
                return;
            }

            try
            {
                // Uses the non-master string, so it targets Analyse_Tool with SqlServerSpiegel as
                // failover partner.
                using (SqlConnection con = new SqlConnection(getConString(false,false)))
                {
                    con.Open();

                    // The table is created on first use. The text column holds varchar(255), so a
                    // longer _text makes the insert fail and the catch drops it.
                    if ((int)new SqlCommand("select count(*) from sys.tables where name = 'T_LogTemp'", con).ExecuteScalar() == 0)
                    {
                        new SqlCommand("create table dbo.T_LogTemp (schluessel varchar(255) CONSTRAINT PK_T_LogTemp PRIMARY KEY, zeit varchar(255), text varchar(255))", con).ExecuteScalar();
                    }

                    // Each row is keyed by a new Guid. The time is the local DateTime.Now rendered
                    // with the current culture's format. The text goes in as a parameter, with
                    // null stored as an empty string.
                    SqlCommand insert = new SqlCommand("INSERT INTO [T_LogTemp] VALUES('" + Guid.NewGuid() + "', '" + DateTime.Now + "', @text)", con);
                    insert.Parameters.AddWithValue("@text", _text ?? string.Empty);
                    insert.ExecuteScalar();

                    con.Close();
                }
            }
            // just in case ..
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Writes one line per element as tabs, "&lt;TypeName&gt;", text and optional attribute
        /// block, then CRLF. Children follow one tab deeper: table rows, group words, row groups. A
        /// null list yields "". A null element throws at GetType(). Example: a BT_Tabelle holding
        /// one BT_Zeile at tabs=0 produces "&lt;BT_Tabelle&gt;…" followed by a line starting
        /// "\t&lt;BT_Zeile&gt;".
        /// </summary>
        public static string Log(List<BT_AusgabeObjekt> ls, int tabs)
        {
            if (ls == null) return "";
            string ret = "";

            foreach (BT_AusgabeObjekt aeFi in ls)
            {

                for (int i = 0; i < tabs; i++) ret += "\t";
                ret += "<" + aeFi.GetType().Name + ">";

                // BT_Wort shows its Text instead of ToString(). Whitespace-only text is left out.
                string so = aeFi.ToString();
                if (aeFi is BT_Wort)
                    so = (aeFi as BT_Wort).Text;
                if (!string.IsNullOrWhiteSpace(so))
                    ret += so;

                if (aeFi is BT_Wortgruppe)
                    ret += "<<Umbruch=" + (aeFi as BT_Wortgruppe).Umbruch + ";Ausrichtung=" + (aeFi as BT_Wortgruppe).Ausrichtung + ";FarbigHinterlegen=" + (aeFi as BT_Wortgruppe).FarbigHinterlegen + ";HorizontaleGroesse=" + (aeFi as BT_Wortgruppe).HorizontaleGroesse + ";HorizontalTrenner=" + (aeFi as BT_Wortgruppe).HorizontalTrenner + ";RandLinks=" + (aeFi as BT_Wortgruppe).RandLinks + ";RandOben=" + (aeFi as BT_Wortgruppe).RandOben + ";RandRechts=" + (aeFi as BT_Wortgruppe).RandRechts + ";RandUnten=" + (aeFi as BT_Wortgruppe).RandUnten + ">>";

                // A null VertikaleGroesse is printed as "<null>".
                if (aeFi is BT_Zeile)
                    ret += "<<VertikaleGroesse=" + ((aeFi as BT_Zeile).VertikaleGroesse != null ? (aeFi as BT_Zeile).VertikaleGroesse.ToString() : "<null>") + ";Ausrichtung=" + (aeFi as BT_Zeile).Ausrichtung + ";FarbigHinterlegen=" + (aeFi as BT_Zeile).FarbigHinterlegen + ";HorizontalTrenner=" + (aeFi as BT_Zeile).HorizontalTrenner + ";GleicheHoeheWieExpander=" + (aeFi as BT_Zeile).GleicheHoeheWieExpander + ";RandLinks=" + (aeFi as BT_Zeile).RandLinks + ";RandOben=" + (aeFi as BT_Zeile).RandOben + ";RandRechts=" + (aeFi as BT_Zeile).RandRechts + ";RandUnten=" + (aeFi as BT_Zeile).RandUnten + ">>";

                ret += "\r\n";


                if (aeFi is BT_Tabelle)
                    ret += Log((aeFi as BT_Tabelle).ZeilenListe.Cast<BT_AusgabeObjekt>().ToList(), tabs + 1);

                if (aeFi is BT_Wortgruppe)
                    ret += Log((aeFi as BT_Wortgruppe).WortListe.Cast<BT_AusgabeObjekt>().ToList(), tabs + 1);

                if (aeFi is BT_Zeile)
                    ret += Log((aeFi as BT_Zeile).WortgruppenListe.Cast<BT_AusgabeObjekt>().ToList(), tabs + 1);

            }

            return ret;
        }

        /// <summary>
        /// Unlike the output overload, a null list throws at the foreach. Null elements print
        /// "EFI=&lt;null&gt;". Properties such as Wert, StandardWert, Min and AuswahlListe are
        /// looked up by name on the runtime type, so types lacking them simply skip those parts.
        /// </summary>
        public static string Log(List<BT_ErfassungsfeldInfo> ls, int tabs)
        {
            string ret = "";

            foreach (BT_ErfassungsfeldInfo erfFi in ls)
            {

                for (int i = 0; i < tabs; i++) ret += "\t";

                if (erfFi != null)
                {
                    ret += erfFi.Schluessel;
                    PropertyInfo pro;

                    // A non-null Wert gives "=value". Otherwise a non-null StandardWert gives
                    // "{Std}=value" plus a ValType name. GenType is always added. Example: key
                    // "A", Wert 5, runtime type a generic field type over int gives "A=5
                    // GenType=Int32 (text)(Wert : 5)".
                    pro = erfFi.GetType().GetProperty("Wert");
                    if (pro != null)
                    {
                        object o = pro.GetValue(erfFi, null);
                        if (o != null)
                        {

                            ret += "=" + o.ToString();
                        }
                        else
                        {
                            pro = erfFi.GetType().GetProperty("StandardWert");
                            if (pro != null)
                            {
                                o = pro.GetValue(erfFi, null);
                                if (o != null)
                                {
                                    ret += "{Std}=" + o.ToString();
                                    ret = TypeString(ret, erfFi, "ValType");
                                }
                            }
                            
                        }
                    }

                    ret = TypeString(ret, erfFi, "GenType");

                    ret = ret + " (" + erfFi.AnzeigeText + ")";


                    // Wert is printed a second time here, and as "<null>" when it is null.
                    pro = erfFi.GetType().GetProperty("Wert");
                    if (pro != null)
                    {
                        object o = pro.GetValue(erfFi, null);
                        if (o != null)
                        {

                            ret += "(Wert : " + o.ToString() + ")";
                        }
                        else
                        {
                            ret += "(Wert : <null>)";
                        }
                    }


                    pro = erfFi.GetType().GetProperty("Min");
                    if (pro != null)
                    {
                        object o = pro.GetValue(erfFi, null);
                        if (o != null)
                        {

                            ret += "(Min Wert : " + o.ToString() + ")";
                        }
                    }


                                        
                    if (erfFi.Kennzeichen != null)
                    {
                        ret = ret + "(Kennzeichen: " + erfFi.Kennzeichen + ")";
                    }

                    if (erfFi.Typ != null)
                    {
                        ret = ret + "(ControlTyp: " + erfFi.Typ + ")";
                    }



                    // Every pair adds "->" and ";", so DP is empty only when the list has no
                    // pairs. The whitespace check therefore drops only empty lists.
                    if (erfFi.DatenPaare != null)
                    {
                        string DP = "";

                        erfFi.DatenPaare.ForEach(x =>
                        {
                            DP = DP + (x.Schluessel ?? "<null>") + "->" + (x.Wert ?? "<null>") + ";";
                        });

                        if (!string.IsNullOrWhiteSpace(DP))
                            ret = ret + "(DatenPaare: " + DP + ")";

                    }


                    pro = erfFi.GetType().GetProperty("AuswahlListe");
                    if (pro != null)
                    {
                        object o = pro.GetValue(erfFi, null);
                        if (o != null)
                        {



                            ret += "(Ausw : ";

                            // Entries are read through dynamic, so each must expose Schluessel and
                            // Wert at runtime or a binder exception is thrown. A value that is not
                            // IEnumerable gives a null sequence and throws here.
                            foreach (dynamic eintrag in o as IEnumerable)
                            {
                                ret += (eintrag != null && eintrag.Schluessel != null ? eintrag.Schluessel.ToString() : "<null>") + ":";
                                ret += (eintrag != null && eintrag.Wert != null ? eintrag.Wert.ToString() : "<null>") + ";";
                            }

                            ret += ")";

                        }
                    }

                    ret = ret + "\r\n";


                    // Child infos are rendered recursively one tab deeper, directly after the
                    // parent's line.
                    if (erfFi.KindInfos != null && erfFi.KindInfos.Count > 0)
                    {
                        ret = ret + allg_helper.Log(erfFi.KindInfos, tabs + 1);
                    }
                }
                else
                {
                    ret = ret + "EFI=<null>";
                    ret += "\r\n";
                }
            }

            return ret;
        }

        /// <summary>
        /// Appends " tpName=Name" of the first generic argument of the runtime type, or of the type
        /// itself when it is not generic. If that argument is generic too, its own first argument
        /// follows in brackets. Example: a field type over List&lt;string&gt; gives "
        /// GenType=List`1[String]".
        /// </summary>
        private static string TypeString(string ret, BT_ErfassungsfeldInfo e, string tpName)
        {
            System.Type t = e.GetType();
            if (t.IsGenericType)
            {
                System.Type[] gType = t.GetGenericArguments();

                if (gType.Length > 0)
                {
                    t = gType[0];

                    ret = ret + " " + tpName + "=" + t.Name;

                    if (t.IsGenericType)
                    {
                        gType = t.GetGenericArguments();

                        if (gType.Length > 0)
                        {
                            t = gType[0];

                            ret = ret + "[" + t.Name + "]";
                        }
                    }
                }
            }
            else
            {

                ret = ret + " " + tpName + "=" + t.Name;
            }
            return ret;
        }

        /// <summary>
        /// Gives the first base address of the current service host. Outside an operation,
        /// OperationContext.Current is null and the resulting exception is caught, so the result is
        /// "".
        /// </summary>
        public static string Host_BaseAdress
        {
            get
            {
                string ret = "";
                try
                {
                    OperationContext oc = OperationContext.Current;
                    if (oc.Host != null && oc.Host.BaseAddresses.Count > 0)
                        ret = oc.Host.BaseAddresses.First().ToString();
                }
                catch
                {

                }
                return ret;
            }
        }

        public static class XML
        {
            /// <summary>
            /// ObjektZuXmlString
            /// </summary>
            /// <typeparam name="T">T generisch.</typeparam>
            /// <param name="obj">obj</param>
            /// <returns>string Rückgabewert</returns>
            public static string ObjektZuXmlString<T>(T obj)
            {
                // Serializes with the declared type T, not the runtime type. Because the target is
                // a StringWriter, the XML declaration names utf-16.
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                StringWriter sw = new StringWriter();
                XmlWriter writer = XmlWriter.Create(sw);

                if (writer == null)
                    throw new System.ApplicationException("Fehler beim Erzeugen der XmlWriter Instanz zum Serialisieren.");

                serializer.WriteObject(writer, obj);
                // Flush is required because the writer buffers, and without it the string would be
                // incomplete.
                writer.Flush();

                return sw.GetStringBuilder().ToString();
            }

            /// <summary>
            /// XmlStringZuObjekt
            /// </summary>
            /// <typeparam name="T">T generisch.</typeparam>
            /// <param name="xmlString">xmlString</param>
            /// <returns>T Rückgabewert</returns>
            public static T XmlStringZuObjekt<T>(string xmlString)
            {
                // A null input gives ArgumentNullException. An empty or whitespace-only input
                // gives ArgumentException.
                if (string.IsNullOrWhiteSpace(xmlString))
                {
                    if (xmlString == null)
                        throw new ArgumentNullException("xmlString");

                    throw new ArgumentException(string.Format("Der Parameter xmlString enthält einen leere Zeichenfolge oder nur Leerzeichen. Es wurde jedoch eine XML Zeichenfolge erwartet."), "xmlString");
                }

                // A utf-16 declaration is put in front of the input unless xmlString already starts
                // with its own declaration. Two declarations make the reader fail.
                StringBuilder sbXml = new StringBuilder(xmlString.StartsWith("<?xml", StringComparison.Ordinal) ? "" : "<?xml version=\"1.0\" encoding=\"utf-16\"?>");

                sbXml.Append(xmlString);

                // The serializer is chosen by text search: input containing either of the two
                // namespace declarations goes to DataContractSerializer, anything else to
                // XmlSerializer. Output of ObjektZuXmlString normally carries the data contract
                // namespace and therefore takes the first branch.
                if ((xmlString.Contains("xmlns=\"http://www.kunde.example\"") || xmlString.Contains("xmlns=\"http://schemas.datacontract.org")))
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(T));

                    XmlReader reader = XmlReader.Create(new StringReader(sbXml.ToString()));

                    // verifyObjectName=false skips checking the root element name against the
                    // contract of T.
                    return (T)serializer.ReadObject(reader, false);
                }
                else
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    StringReader reader = new StringReader(sbXml.ToString());

                    // DTDs are prohibited and no resolver is set, so input with a DOCTYPE throws
                    // XmlException and no external entities are loaded.
                    return (T)serializer.Deserialize(XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                }

            }


        }

    }
}
