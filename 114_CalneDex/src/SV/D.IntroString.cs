/*
 * Picks a key for the intro text from the request, the session store's parameters and the last
 * data sent, then loads that intro into the response. The store is looked up by session id, full
 * display mode exits early, an empty key falls back to store.bl, and CV, KL and AN keys may be
 * changed into variants before getIntro is called with the final key. Only a GA intro has its
 * placeholder div edited, and "auInt" is added whenever an intro is found.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.SV.h;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using CalneDex.CYVELIA;
namespace CalneDex.SV {
    public partial class D : ID {
        private void a_introString(h.EiM dt, Guid sid, h.EiM ret) {
            Store store = StoreContainer.get(sid);
            // Returning here leaves ret untouched, so full display mode gets no intro.
            if (store.paras.ContainsKey("Darstellung") && store.paras["Darstellung"] == "Voll") {
                return;
            }
            string key = dt.bt;

            // A null, empty or whitespace-only key falls back to store.bl.
            if (string.IsNullOrWhiteSpace(key)) {
                key = store.bl;
            }

            if (key == "CV") {               
                // Flattens the field tree and takes the first field keyed Berufsstand; only a
                // string field with the value Beamter_03 turns CV into CV_B.
                if (ret.Shit != null && hlp.getFlatListOfShit(ret.Shit).FirstOrDefault(x => x.Schluessel == "Berufsstand") is BT_ErfassungsfeldInfo<string> b && b.Wert == "Beamter_03") {
                    key = key + "_B";
                }
            } else if (key == "KL" && store.paras.ContainsKey("CallApp") && store.paras["CallApp"] == "calnedex") {
                key = "KL_V";
            } else if (store != null && key != null && key.StartsWith("AN")) {
                if (store.lastSendData != null && store.lastSendData.Schluessel != null) {
                    if (store.lastSendData.Schluessel == "Einwilligungen") {
                        key = "AN";
                    }
                    else if (store.lastSendData.Schluessel == "PersoenlicheDaten" || store.lastSendData.Schluessel == "EinnahmenAusgaben" || 
                        store.lastSendData.Schluessel == "GesetzlicheRente") {
                        key = "AN_1";
                    }
                    else if (store.lastSendData.Schluessel == "RundumSchutzMobil") {
                        key = "AN_2";
                    }
                    else if (store.lastSendData.Schluessel == "Existenzsicherheit") {
                        key = "AN_3";
                    }
                    else if (store.lastSendData.Schluessel == "SchutzHabUndGut") {
                        key = "AN_4";
                    }
                    else if (store.lastSendData.Schluessel == "Gesundheit") {
                        key = "AN_5";
                    }
                    else if (store.lastSendData.Schluessel == "Abschluss") {
                        // Abschluss maps to the same variant as the first group of sections.
                        key = "AN_1";
                    }
                }
                else {
                    // With no last sent data, or no key on it, the key resets to plain AN.
                    key = "AN";
                }
            }
            
            ret.au = getIntro(key, store);
            if (ret.au != null) {
                if (key == "GA") {
                    // Without the DirekterfassungBerufsgruppe entry the placeholder div is
                    // removed; with it the div becomes a download link and the entry is taken out
                    // of ret._j.
                    if (!ret._j.Any(x => x == "DirekterfassungBerufsgruppe")) {
                        ret.au = ret.au.Replace("<div id='DirekterfassungBerufsgruppe'></div>", "");
                    }
                    else {
                            var replacetext = @"<div><br /><a href='http://downloads.example/Musterdaten/Beispiel/Musterdatei_vollstaendig_BU-Absicherung_mit_BG-Abfrage.xlsx' target='_blank'>Musterdatei_vollstaendig_BU-Absicherung mit BG-Abfrage.xlsx</a></div>";
                            ret.au = ret.au.Replace("<div id='DirekterfassungBerufsgruppe'></div>", replacetext);
                            ret._j.Remove("DirekterfassungBerufsgruppe");
                        }
                }
                // Reached only when getIntro returned text, so a missing intro adds no "auInt".
                ret._j.Add("auInt");
            }                            
        }
    }
}
