/*
 * Collects helpers of the partial class D that read broker data from dynamic objects, look up
 * field values, add navigation and rights tags to a response, and decide module switches. Results
 * go into ret._j as string tags. navigate stores an "inNAVM_mode" entry in the store's paras, and
 * the next call clears it again and reports "inNAV". CompressResponseStream first resolves a store
 * from a GUID string and then calls its store overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;



using SYRIVO.Net;


using SYRIVO.Service;
using static SYRIVO.Service.ConfigCollection;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        #region privatser Browser

        #region Bearbeiten: VermittlerAbschnittsnummer

        /// <summary>
        /// Members are resolved at run time. A null current broker gives null, but a missing member
        /// throws.
        /// </summary>
        private static string bl_getVermittlerAbschNR(dynamic bl)
        {
            dynamic abteilung = bl.AktuellerVermittler;
            return (abteilung != null ? abteilung.VermittlernummerVU : null);
        }

        #endregion

        #region Bearbeiten: VermittlerMail
        /// <summary>
        /// Only the first entry of bl.Vermittler is used. The result is the address of its first
        /// communication link whose ArtID ends in "_50", or an empty string when there is no
        /// broker, no match, or a blank address.
        /// </summary>
        private static string bl_getVermittlerMail(dynamic bl)
        {
            dynamic vermittlerListe = bl.Vermittler;
            dynamic vermittler = null;
            if (vermittlerListe != null)
            {
                dynamic en = vermittlerListe.GetEnumerator();
                if (en.MoveNext())
                {
                    vermittler = en.Current;
                }
            }
            string mailString = "";
            if (vermittler != null)
            {
                string t = null;
                dynamic mailStringR = vermittler.Kommunikationsverbindung;
                // The cast lets foreach walk the dynamic collection. A null
                // Kommunikationsverbindung would throw here.
                IEnumerable res = mailStringR;
                foreach (dynamic el in res)
                {
                    // ArtID is compared as text, and the loop stops at the first match.
                    if (el.ArtID.ToString().EndsWith("_50") == true)
                    {
                        t = el.Kommunikationsadresse;
                        break;
                    }
                }
                if (!string.IsNullOrWhiteSpace(t))
                {
                    mailString = t;
                }
            }
            return mailString;
        }

        #endregion
        #endregion

        #region Utils,General

        /// <summary>
        /// Gibt den Feldwert des zum Schlüssel passenden Datenpaares der angegebenen Feldinfo zurück oder einen leeren String, wenn 
        /// kein passendes Datenpaar gefunden werden konnte.
        /// </summary>
        /// <param name="efi">Die abzufragende Feldinfo</param>
        /// <param name="schluessel">Der gesuchte Schlüssel im Datenpaar</param>
        /// <returns>Das gesuchte Feldwert des Datenpaars</returns>
        private static string GetWertAusDatenPaar(BT_ErfassungsfeldInfo efi, string schluessel)
        {
            // A null field info, a blank key or missing pairs all give an empty string instead of
            // an exception.
            if (efi == null || string.IsNullOrWhiteSpace(schluessel) || efi.DatenPaare == null)
            {
                return string.Empty;
            }
            // The key comparison is exact and case-sensitive. With duplicate keys, the first pair
            // wins.
            var dp = efi.DatenPaare.FirstOrDefault(x => x.Schluessel == schluessel);
            return dp != null ? dp.Wert : string.Empty;
        }
        
        #endregion

        #region DataProvider

        /// <summary>
        /// Adds the navigation data as a single "NData…" tag. It also adds "BSS!" when the rights
        /// contain "BenutzerverwaltungGesperrt" or the call carries CallApp=brille. Nothing is
        /// added when ret is null.
        /// </summary>
        private void doUserRights(h.EiM ret, h.Store st)
        {
            if (ret == null) return;
            var fas = getRechte(st);

            string dataND = getNavi(_NaviData, fas, st);

            // Line breaks and tabs are removed so the navigation data stays one tag string.
            dataND = dataND.Replace("\r", "").Replace("\t", "").Replace("\n", "");
            ret._j.Add("NData" + dataND);

            if ((fas != null && fas.Contains("BenutzerverwaltungGesperrt")) || (st.paras != null && st.paras.ContainsKey("CallApp") && st.paras["CallApp"] == "brille"))
            {
                ret._j.Add("BSS!");
            }
        }

        #endregion
        /// <summary>
        /// A blank or unparsable GUID passes a null store.
        /// </summary>
        public static void CompressResponseStream(string st,HttpContext context=null)
        {
            Guid g = Guid.Empty;
            if (!string.IsNullOrWhiteSpace(st) && Guid.TryParse(st, out g))
            {
                CompressResponseStream(h.StoreContainer.get(g), context);
            }
            else
            {
                // The cast selects the store overload, so this call does not recurse into the
                // string version.
                CompressResponseStream((h.Store)null, context);
            }
        }

        private static void navigate(h.EiM dt, h.EiM ret, bool dontsearchCN, h.Store str)
        {
            if (dt!=null && dt._j.Contains("noNF")) { return; }
            DateTime t = DateTime.Now;

            // A flag left by an earlier call is used only once: it is removed, Session_set(false)
            // is called, and "inNAV" is reported.
            if (str.paras.ContainsKey("inNAVM_mode"))
            {
                str.paras.Remove("inNAVM_mode");
                str.Session_set(false);
                ret._j.Add("inNAV");
                hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.navigate", "inNAVM_mode found", Log_severity.debug), dt!=null && dt.sid!= null? dt.sid:"");
            }

            // As at the start of this method, a null dt is allowed here and has no tags; the
            // module switch runs when any tag
            // starts with "cn" or "fa_tablet", or when dontsearchCN forces it.
            if ((dt != null && dt.j != null && (dt.j.Any(x=>x.StartsWith("cn")) || dt.j.Any(x => x.StartsWith("fa_tablet")))) || dontsearchCN)
            {
                // The module name comes from dt.bt, or from ret.bt when that is blank, and is
                // matched against hereName.
                string hMod = dt != null ? dt.bt : null;
                if (string.IsNullOrWhiteSpace(hMod)) { hMod = ret.bt; }
                blKey bl = blInfo.FirstOrDefault(x => x.hereName == hMod);
                if (bl != null)
                {
                    string g = string.Empty;
                    try
                    {
                        // If the request URL cannot be read, a fixed path for the module is used
                        // instead.
                        g = HttpContext.Current.Request.Url.ToString();
                    }
                    catch { if (bl.moduleName == "modul_kv_kundenrechner") { g = @"/modul_kv_kundenrechner/"; } else { g = @"/modul_BTTouch/"; } }// sollte nicht vorkommen!
                    // Example: with moduleName modul_BTTouch and a URL containing
                    // /modul_kv_kundenrechner/, OpI_02 set yields "NAVM:modul_BTTouch".
                    if (str.oD.OpI_02 && g.IndexOf("/" + bl.moduleName + "/", StringComparison.CurrentCultureIgnoreCase) == -1)
                    {
                        ret._j.Add("NAVM:" + bl.moduleName);

                        // Add would throw on an existing key. The removal earlier in this method
                        // clears the key before this point.
                        str.paras.Add("inNAVM_mode", "true");
                        str.Session_set(false);
                    }

                    // ModN is added whenever a module matched, whether or not a switch was
                    // requested.
                    ret._j.Add("ModN:" + bl.clearName);
                }
            }
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.navigate", "navigate ready:" + (DateTime.Now - t).TotalMilliseconds.ToString() + "ms", Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
        }

    }
}
