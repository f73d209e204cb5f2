/*
 * Packs a serialized payload into a gzip-compressed DataContract XML dictionary and returns its
 * bytes. TryGeneriereCalneDexDatei checks its inputs, fills a string dictionary with the data
 * type, id, the payload as UTF-8 text (via ByteArrayToString) and an optional last tab, then
 * writes it through a GZipStream into a memory stream. The bytes and any message come back through
 * out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Logging;
using System.IO.Compression;

namespace SYRIVO.Net.BL.Basis
{
    public class CalneDexDateiGenerator
    {
        #region Konstanten

        private const string CalneDexDateiId = "00000000-0000-0000-0000-000000000000";      
        
        #endregion Konstanten

        public bool TryGeneriereCalneDexDatei(
            byte[] serialisierterAntragAlsByteArray,
            string calnedexDateiId,
            string navigationsZuordnung,
            string letzteraktivierterTab,
            out byte[] calneDexDateiContent,
            out string meldung)
            {
            meldung = string.Empty;
            calneDexDateiContent = null;
            bool erfolg = false;

            try
            {
                // A null payload is rejected, but an empty array passes and becomes an empty
                // dataObject string.
                if (serialisierterAntragAlsByteArray == null)
                {
                    meldung = "antrag ist null";
                    return false;
                }

                // An empty id is not an error; the class constant is used instead.
                if (string.IsNullOrEmpty(calnedexDateiId))
                {
                    calnedexDateiId = CalneDexDateiId;
                }

                if (String.IsNullOrEmpty(navigationsZuordnung))
                {
                    meldung = "navigationsZuordnung ist null";
                    return false;
                }

                var serializer = new DataContractSerializer(typeof(Dictionary<string, string>));

                using (var ms = new MemoryStream())
                {
                    using (var gzip = new GZipStream(ms, CompressionMode.Compress))
                    {
                        var dictOhneAntrag = new Dictionary<string, string>();
                        dictOhneAntrag["DataType"] = navigationsZuordnung;
                        dictOhneAntrag["id"] = calnedexDateiId;
                        // The payload must be UTF-8 text; UTF8.GetString replaces invalid byte
                        // sequences, so arbitrary binary data would not come back unchanged.
                        dictOhneAntrag["dataObject"] = ByteArrayToString(serialisierterAntragAlsByteArray);
                        // A null or whitespace-only tab leaves the LastSelectedTab key out
                        // entirely rather than storing an empty value.
                        if (!string.IsNullOrWhiteSpace(letzteraktivierterTab))
                        {
                            dictOhneAntrag["LastSelectedTab"] = letzteraktivierterTab;
                        }

                        serializer.WriteObject(gzip, dictOhneAntrag);
                    }

                    // Read only after the GZipStream is disposed, since disposal flushes the final
                    // compressed block and footer; ToArray still works on the closed MemoryStream.
                    calneDexDateiContent = ms.ToArray();
                    erfolg = true;
                   }


                return erfolg;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported through meldung with a false result;
                // calneDexDateiContent stays null then.
                Log4BT.Fehler(BT_LogBereich.Exceptions, ex, "Fehler"+" "+ MethodBase.GetCurrentMethod().Name);
                meldung = "Fehler"+ex.Message;
                return false;
            }

        }

        public static string ByteArrayToString(byte[] _arr)
        {
            try
            {
                return Encoding.UTF8.GetString(_arr);
            }
            catch (Exception ex)
            {
                // A null array makes GetString throw, which is logged here and passed on to the
                // caller.
                Log4BT.Fehler(BT_LogBereich.Exceptions, ex, "Fehler"+" "+ MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

    }
}
