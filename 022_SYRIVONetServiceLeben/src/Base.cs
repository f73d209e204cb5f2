/*
 * Converts dynamically typed business objects to and from text for Base<T>. An object is written
 * either by its own XML writer, or, for the customer form, by saving its business transaction
 * under a "KND_DATA:" prefix. String2BL reads both forms back and picks the path by that prefix.
 * Handler sets come from a per-type cache and a lazily created Antrag method set.
 */
using System;
using System.Dynamic;
using System.Text;
using System.IO;
using SYRIVO.Service;
using System.Xml.Serialization;
namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        internal static Methods Handlers
        {
            get
            {
                Type t = typeof(T);
                // One Methods instance is cached per T on first access, under a lock on the cache.
                lock (methodCache)
                {
                    if (methodCache.ContainsKey(t))
                    {
                        return methodCache[t];
                    }
                    Methods m = new Methods();
                    methodCache[t] = m;
                    return m;
                }
            }
        }
        internal static Methods_BT_Antrag AntragMethods
        {
            get
            {
                if (antragMethods == null)
                {
                    antragMethods = new Methods_BT_Antrag();
                }
                return antragMethods;
            }
        }
        private static string BL2String(dynamic bl)
        {
            MemoryStream ms = new MemoryStream();
            bl.XmlSchreiben(ms);
            // GetBuffer returns the whole internal array, so the stream length limits decoding to
            // the bytes actually written; the default encoding matches the one String2BL uses to
            // read.
            return Encoding.Default.GetString(ms.GetBuffer(), 0, (int)ms.Length);
        }
        private static string BLPerson2String(dynamic bl)
        {
            MemoryStream ms = new MemoryStream();
            Methods m = Base<T>.Handlers;
            dynamic gvm = bl.LiefereGeschaeftsvorgangMitKunden();
            gvm.Speichern(ms);
            string s = Encoding.Default.GetString(ms.GetBuffer(), 0, (int)ms.Length);
            // A 751-character result comes back as "KND_DATA:" plus the text, while 750 characters
            // or fewer give an empty string.
            if (s.Length > 750)
            {
                return "KND_DATA:" + s;
            }
            return "";
        }
        private static void BL2CallPara(dynamic bl, CallPara cp)
        {
        }
        internal static dynamic String2BL(String dataStr, getBL eBL)
        {
            Methods m = Base<T>.Handlers;
            if (String.IsNullOrWhiteSpace(dataStr))
            {
                // Blank or whitespace input gives a freshly built object and reads no data.
                return (T)(m.CreateOrConstruct(eBL));
            }
            else
            {

                dynamic bl = m.CreateOrConstruct(eBL);
                if (dataStr.StartsWith("KND_DATA:"))
                {
                    // For "KND_DATA:<x/>", i is 9, which leaves "<x/>". With no "<", i is -1 and
                    // the string stays whole.
                    int i = dataStr.IndexOf("<");
                    if(i > 0)
                    {
                        dataStr = dataStr.Substring(i, dataStr.Length - i);
                    }
                    MemoryStream ms = new MemoryStream(System.Text.Encoding.Default.GetBytes(dataStr));
                    StreamReader mSR = new StreamReader(ms);
                    Methods_BT_Antrag m1 = AntragMethods;
                    // The loader is a static method called by reflection with a null target and
                    // given the stream. Its result goes through Logger.vC before it is set on the
                    // object.
                    bl.SetzeKundeAusGeschaeftsvorgang(Logger.vC(m1.LadeGeschaeftsvorgang.Invoke(null, new object[] { ms })));
                }
                else
                {
                    MemoryStream ms = new MemoryStream(System.Text.Encoding.Default.GetBytes(dataStr));
                    StreamReader mSR = new StreamReader(ms);
                    bl.XmlLesen(ms);
                    mSR.Close();
                }
                return bl;
            }
        }
    }
}
