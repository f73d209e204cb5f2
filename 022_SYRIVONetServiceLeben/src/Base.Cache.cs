/*
 * Reflection caches and a save entry point for a generic business-logic accessor. The nested
 * Methods type finds how to obtain a T by assembly-qualified type names: a parameterless public
 * factory method returning T, else T's parameterless constructor, while a caller-supplied delegate
 * takes precedence when an instance is created. Other nested types hold method handles for loading
 * a business process from a stream and for the BiPRO transform, and GetPrintMethods caches, per R,
 * a print constructor and three methods of T. save locks the client's store, may rebuild its
 * business object from persisted session data, runs a round trip over the input fields and returns
 * the serialized offer as UTF-8 bytes.
 */
using System.IO;
using System;
using SYRIVO.Service;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SYRIVO.Net.BL.Kundendaten;
using System.Net.Mail;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Drawing.Imaging;
using System.Threading;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.Service.Leben
{
    /// <summary>
    /// Zugriffsklasse auf zentrale BL-Parameter. 
    /// </summary>
    public static partial class Base<T>
    {

        #region Cache
        /// <summary>
        /// Static fields of a generic class exist once per closed Base&lt;T&gt;, so this and the
        /// other caches below are separate for every T.
        /// </summary>
        static Dictionary<Type, Methods> methodCache = new Dictionary<Type, Methods>();
        internal class Methods
        {
            MethodInfo method;
            ConstructorInfo defaultConstructor;
            internal ConstructorInfo AntragConstructor;

            /// <summary>
            /// The factory method is searched first in the LebenOF factory and then in the
            /// Kundendaten factory; the parameterless constructor is looked up only when neither
            /// yields a method.
            /// </summary>
            internal Methods()
            {
#pragma warning disable 618
                var lf = Type.GetType("SYRIVO.Net.BL.LebenOF.BT_LebenFactory,SYRIVO.Net.BL.LebenOF");
                if (lf != null)
                {
                    // SingleOrDefault returns null when no public parameterless method returns T,
                    // and throws InvalidOperationException when more than one does.
                    method = lf.GetMethods().SingleOrDefault(x => x.ReturnType == typeof(T) && x.IsPublic && x.GetParameters().Length == 0);
                    if (method == null)
                    {
                        // The Kundendaten factory is tried only if the LebenOF factory type was
                        // loaded but had no match; if that type cannot be loaded, the constructor
                        // is used directly.
                        lf = Type.GetType("SYRIVO.Net.BL.Kundendaten.BT_KundendatenFirmendatenFactory,SYRIVO.Net.BL.Kundendaten");
                        if (lf != null)
                        {
                            method = lf.GetMethods().SingleOrDefault(x => x.ReturnType == typeof(T) && x.IsPublic && x.GetParameters().Length == 0);
                        }
                    }
                }
                if (method == null)
                {
                    defaultConstructor = typeof(T).GetConstructor(new Type[0]);
                }
                var At = Type.GetType("SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag,SYRIVO.Net.DM");
                // AntragConstructor is filled whichever creation path was chosen, and it is null
                // when T has no public constructor taking that one parameter type.
                AntragConstructor = typeof(T).GetConstructor(new Type[] { At });
            }

            /// <summary>
            /// Precedence is delegate, then factory method, then default constructor; with none of
            /// them the result is default(T), which is null for a reference type.
            /// </summary>
            internal object CreateOrConstruct(getBL eBL)
            {
                if (eBL != null)
                {
                    return eBL();
                }
                T bl = default(T);
                if (method != null)
                {
                    bl = (T)method.Invoke(null, new object[0]);
                }
                else if (defaultConstructor != null)
                {
                    bl = (T)defaultConstructor.Invoke(new object[0]);
                }

                return bl;
#pragma warning restore 618
            }
        }

        internal class Methods_BT_Antrag
        {
            internal MethodInfo LadeGeschaeftsvorgang;

            internal Methods_BT_Antrag()
            {
                var GVt = Type.GetType("SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang,SYRIVO.Net.DM");

                // First throws if no public static LadeGeschaeftsvorgang taking exactly one Stream
                // exists.
                this.LadeGeschaeftsvorgang = GVt.GetMethods().First(x => x.Name == "LadeGeschaeftsvorgang" && x.IsPublic && x.IsStatic && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == typeof(Stream));
            }
        }
        static Methods_BT_Antrag antragMethods = null;

        static Dictionary<Type, calcMethods> calcCache = new Dictionary<Type, calcMethods>();
        internal class sBT_Transformator
        {
            internal MethodInfo BiproTransformieren;
            internal sBT_Transformator()
            {
                var gt = Type.GetType("SYRIVO.Net.Global.Transformation.BT_Transformator,SYRIVO.Net.Global");
                // GetMethod by name throws AmbiguousMatchException if several public static
                // overloads exist and returns null if there is none.
                this.BiproTransformieren = gt.GetMethod("BiproTransformieren", BindingFlags.Static | BindingFlags.Public);
            }
        }
        static sBT_Transformator gTrans = null;
        static Dictionary<Type, printMethods> printCache = new Dictionary<Type, printMethods>();
        /// <summary>
        /// Print lookups are keyed by R alone, but the three Hole… methods are looked up on T; the
        /// dictionary is read and filled under a lock on itself.
        /// </summary>
        private static printMethods GetPrintMethods<R>()
        {
            // Because printCache belongs to the closed Base<T>, an entry is effectively per pair
            // of T and R; a missing method is cached as null and not looked up again.
            var t = typeof(R);
            lock (printCache)
            {
                if (!printCache.ContainsKey(t))
                {
                    var nu = new printMethods();

                    nu.PrintConstructor = t.GetConstructor(new Type[0]);
                    Type tt = typeof(T);
                    nu.HoleBiPROFuerDruck = tt.GetMethod("HoleBiPROFuerDruck");
                    nu.HoleBiPROMitErgebnissen = tt.GetMethod("HoleBiPROMitErgebnissen");
                    nu.HoleBiPROohneErgebnisse = tt.GetMethod("HoleBiPROohneErgebnisse");

                    printCache[t] = nu;

                }
                return printCache[t];
            }
        }
        #endregion
        #region C2Daten
        /// <summary>
        /// Reads or rebuilds the store's business object under its lock, then runs DoRoundTrip with
        /// dt and eBL and returns the offer written by AngebotSpeichern.
        /// </summary>
        public static byte[] save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, getBL eBL = null)
        {
            var store = storeHouse.GetStore(cp);

            string jn;
            // Only the business-object replacement is guarded by the per-store lock; shrinking,
            // the round trip and serialization run after it is released.
            lock (store.lock_bl_)
            {
                store.checkBLType(typeof(T));

                var cfg = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
                if (cfg == null)
                {
                    throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
                }

                if (cfg.DS_AlwaysCleanBL && store.BusinessObject != null)
                { // setze den save Stream in ein neus BL und bringe das hinaus
                    // The event is removed from saveSync under its lock, so only one save for the
                    // client waits on it.
                    AutoResetEvent nichtgewechselt = null;
                    lock (storeHouse.saveSync)
                    {
                        if (storeHouse.saveSync.ContainsKey(store.ClientID))
                        {
                            nichtgewechselt = storeHouse.saveSync[store.ClientID];
                            storeHouse.saveSync.Remove(store.ClientID);
                        }
                    }
                    if (nichtgewechselt != null)
                    {
                        // WaitOne returns after one second even without a signal, and the save
                        // continues in either case.
                        nichtgewechselt.WaitOne(1000);
                    }

                    Dictionary<string, string> xparams;
                    // Online the session data come from the logger's session table, offline from
                    // the store's persistence data; both are keyed by the client ID.
                    if (ConfigCollection.isonline)
                    {
                        using (var lo = new Logger())
                        {
                            xparams = lo.get_T_sessDat(store.ClientID.ToString());
                        }
                    }
                    else
                    {
                        xparams = Store.getPersistanceData(store.ClientID);
                    }

                    if (xparams.Count > 0) // irgend etwas was an die DB gesendet wurde..
                    {
                        // "typ" holds a type name resolved with Type.GetType, and storeHouse.getC
                        // creates the new business object of that type.
                        dynamic nBL = storeHouse.getC(Type.GetType(xparams["typ"]));
                        // An empty "BL" string leaves the current BusinessObject in place.
                        if (xparams["BL"].Length > 0)
                        {
                            // The stored XML text is turned into bytes with Encoding.Default, the
                            // process's default encoding, before XmlLesen reads it.
                            var pbl = new MemoryStream(System.Text.Encoding.Default.GetBytes(xparams["BL"]));
                            nBL.XmlLesen(pbl);
                            store.BusinessObject = nBL;

                            if (store.AllgEfi != null) // jetzt noch die A_EFI in das BL uebertragen - das muss vorher passieren da die langhaus nur vollstaendige Transporte verarbeitet
                                nBL.SetWert(new List<BT_ErfassungsfeldInfo> { store.AllgEfi }.ToList());
                        }
                    }
                }

                // This reload does not depend on DS_AlwaysCleanBL and does not wait on saveSync;
                // when both conditions hold, the session data are read and parsed twice.
                if (cp.commands != null && cp.commands.Contains("NoCacheOnUpdate"))
                {
                    Dictionary<string, string> sessionData;
                    if (ConfigCollection.isonline)
                    {
                        using (var sessionLogger = new Logger())
                        {
                            sessionData = sessionLogger.get_T_sessDat(store.ClientID.ToString());
                        }
                    }
                    else
                    {
                        sessionData = Store.getPersistanceData(store.ClientID);
                    }

                    if (sessionData.Count > 0)
                    {
                        dynamic freshBL = storeHouse.getC(Type.GetType(sessionData["typ"]));
                        if (sessionData["BL"].Length > 0)
                        {
                            var blStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(sessionData["BL"]));
                            freshBL.XmlLesen(blStream);
                            store.BusinessObject = freshBL;

                            if (store.AllgEfi != null)
                                freshBL.SetWert(new List<BT_ErfassungsfeldInfo> { store.AllgEfi }.ToList());
                        }
                    }
                }
            }

            // The configuration is fetched again here, outside the lock, and the same
            // missing-configuration error applies.
            var cw = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            if (cw == null)
            {
                throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
            }

            if (cw.DS_UseSHRINK)
            {
                // Shrinking alters the field list before it is passed to the round trip.
                store.shrunk(dt);
            }

            // Only the first tuple element, the resulting business object, is used.
            dynamic AusgabeWert = DoRoundTrip(cp, dt, null, false, null, eBL).Item1;

            // saveAsync is called before the offer is serialized.
            store.saveAsync();
            var mem = new MemoryStream();
            AusgabeWert.AngebotSpeichern(mem);
            // GetBuffer returns the whole internal buffer, so the length bounds decoding to the
            // written bytes; with 300 bytes written into a 512-byte buffer, only 300 are decoded.
            jn = System.Text.Encoding.UTF8.GetString(mem.GetBuffer(), 0, (int)mem.Length);
            mem.Close();

            // Decoding and re-encoding as UTF-8 replaces any invalid byte sequence with U+FFFD and
            // otherwise returns the same bytes.
            return System.Text.Encoding.UTF8.GetBytes(jn);
        }
        #endregion
    }
}
