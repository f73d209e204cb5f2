/*
 * Builds the JSON reply sent when the process ends and appends it to the caller's result list. The
 * caller's status flag and text go in as they are. A details entry is added with a display name
 * from blInfo, a payment-frequency label and an amount taken from the first product's
 * contributions. The store is then saved under its lock, and the method waits for the last
 * serialization and clears the session flag before attaching st.data. A failure after the status
 * is set leaves an empty details array, while a failure outside that block returns false with the
 * exception text.
 */
using CalneDex.SV.h;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.Text;
using System.Xml.Serialization;

using System.ServiceModel;
using System.ServiceModel.Activation;

using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using SYRIVO.Net;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Helper.Common;

using static SYRIVO.Service.ConfigCollection;
using SYRIVO.Service.Config;

using System.Dynamic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {

        static void a_faEnd(bool result, string resultText, EiM ret, Store st)
        {
            string json = "";

            try
            {
                FA_Interface_Result rs = new FA_Interface_Result {
                    p1 = result,
                    p2 = resultText,
                };
                try
                {
                    // zw stays null when the product list is empty or the cast throws, and a null
                    // zw means the fallback search below ignores frequency.
                    BT_ST_Zahlungsweise? zw = null;
                    try
                    {
                        zw = (BT_ST_Zahlungsweise?)(st.OBL.produkte[0].GewuenschteZahlungsweise);
                    }
                    catch { }

                    double h = 0;
                    string z = "";
                    try { 
                        var was = st.OBL.produkte[0].Produkt.Verkaufsprodukt.TAA.Beitrag as List<BT_Beitrag>;
                        // Takes the last Nettobeitrag_ZuZahlender_02 entry whatever its amount.
                        // Failing that, it takes the last GesamtbeitragGemaessInkl_01 entry with a
                        // positive amount whose frequency matches zw when zw is known. If was is
                        // null this throws into the empty catch, leaving h at 0 and z empty.
                        var bt = was.LastOrDefault(x => x.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02) ??
                            was.LastOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && x.Betrag.HasValue && x.Betrag.Value > 0 && (!zw.HasValue || (x.Zahlungsweise.HasValue && x.Zahlungsweise.Value == zw.Value))); ;
                        if (bt != null)
                        {
                            h = (double)(bt.Betrag ?? 0) ;
                            if (bt.Zahlungsweise.HasValue)
                            {
                                z = bt.Zahlungsweise.ToString();
                                // The enum name is cut at its first underscore unless that
                                // underscore is at index 0, so "Abc_01" becomes "Abc", and then
                                // "ae" turns into "ä".
                                int i = z.IndexOf("_");
                                if (i > 0)
                                    z = z.Substring(0, i);
                                z = z.Replace("ae", "ä");
                            }    
                        }
                        // Falls back to the frequency from GetZahlweise when the chosen
                        // contribution has none or none was found.
                        if (string.IsNullOrWhiteSpace(z))
                        {
                            try {
                                z = st.OBL.produkte[0].Produkt.Verkaufsprodukt.TAA.GetZahlweise().ToString();
                            }
                            catch { }
                        }
                    }
                    catch {}
                    rs.p3 = new FA_Interface_Details[]{ 
                        new FA_Interface_Details {
                        // First throws when no blInfo entry matches st.bl, which sends control to
                        // the catch that empties p3.
                        p1 = blInfo.First(x => x.hereName == st.bl).clearName,
                        p2 = z,
                            p3 = h
                        }
                    };
                    // The lock is taken before storing and released in finally, so it is freed
                    // even if storeBL throws.
                    st.Wait4OBL();
                    try { st.storeBL(st.OBL, st.bl); }
                    finally { st.releaseOBL(); }
                    st.Wait4LastSerialize();
                    st.Session_set(false);

                    // st.data is read only after Wait4LastSerialize returns.
                    rs.p4 = st.data;

                    hlp.LOG(SVConfig.LogTypes.LOG_bipro_fa_end, "D.a_faEnd", "bipro:" + rs.p4);
                    try
                    {
                        System.IO.File.WriteAllText(@"C:\Users\user01\Documents" + @"\bipro_fa_end.txt", st.data);
                    }
                    catch { }
                }
                catch (Exception e)
                {
                    // p1 and p2 keep the caller's values, and only the details are emptied.
                    rs.p3 = new FA_Interface_Details[] { };
                    hlp.LOG(SVConfig.LogTypes.EH_EXC, "D.a_faEnd[EX]", "[EX1]:" + e.ToString());
                }
                DataContractJsonSerializer ser = new DataContractJsonSerializer(rs.GetType());
                using (MemoryStream s = new MemoryStream()) {
                    ser.WriteObject(s, rs);
                    // GetBuffer returns the whole internal buffer, which may be longer than what
                    // was written, so the decode is bounded by s.Length.
                    json = System.Text.Encoding.UTF8.GetString(s.GetBuffer(), 0, (int)s.Length);
                }
            }
            catch (Exception e)
            {
                hlp.LOG(SVConfig.LogTypes.EH_EXC, "D.a_faEnd[EX]", "[EX2]:" + e.ToString());

                // Reached when building or serializing the normal result throws, and it reports
                // failure with the exception text.
                FA_Interface_Result rs = new FA_Interface_Result
                {
                    p1 = false,
                    p2 = e.ToString(),
                    p3 = new FA_Interface_Details[] { },
                    p4 = ""
                };
                DataContractJsonSerializer ser = new DataContractJsonSerializer(rs.GetType());
                using (MemoryStream s = new MemoryStream())
                {
                    ser.WriteObject(s, rs);
                    json = System.Text.Encoding.UTF8.GetString(s.GetBuffer(), 0, (int)s.Length);
                }
            }

            hlp.LOG(SVConfig.LogTypes.LOG_bipro_fa_end, "D.a_faEnd", "ret:" + json);
            // Runs on both paths, so the caller always gets exactly one "faEnd:" entry.
            ret._j.Add("faEnd:" + json);
        }

    }
}
