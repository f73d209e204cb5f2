/*
 * Adjusts a tree of BT_ErfassungsfeldInfo entries held in ret.Shit by adding "tec_…" data pairs
 * and changing flags. a_HACK_Leistungsseite runs only when "Leistungsseite" is in ret._j, and then
 * restyles the "Leistungen", "Beitrag" and "Versicherungsschutz" entries. a_INFObuttonHandling
 * asks the dynamic bl for info-button content for every entry flagged InfoButton. It puts that
 * content into an expandable child on a Leistungsseite, and into a "tec_INFOBUTTON" pair
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using System.Xml.Serialization;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using static SYRIVO.Service.ConfigCollection;
using CalneDex.SV.h;
using endo = SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D: CalneDex.SV.ID
    {
        private static void a_HACK_Leistungsseite(EiM ret)
        {
            // Nothing changes unless a tree exists and the "Leistungsseite" marker is present.
            if (ret.Shit != null && ret._j.Contains("Leistungsseite"))
            {
                List<BT_ErfassungsfeldInfo> flatListOfShit = hlp.getFlatListOfShit(ret.Shit);
                // Only the first entry with the key "Leistungen" in the flattened tree is used.
                BT_ErfassungsfeldInfo leistungenKonfig = flatListOfShit.FirstOrDefault(x=>x.Schluessel == "Leistungen");
                if (leistungenKonfig != null)
                {
                    // The index is read before the insert, so inserting at it places "Linie"
                    // directly before "Leistungen" among its siblings and moves "Leistungen" up by
                    // one.
                    int index = leistungenKonfig.ElternInfo.KindInfos.IndexOf(leistungenKonfig);
                    BT_ErfassungsfeldInfo linie = new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "Linie"
                    };
                    linie.DatenPaare.Add(new BT_AuswahlEintrag<String>("tec_Linie", "Leistungsseite"));
                    leistungenKonfig.ElternInfo.KindInfos.Insert(index, linie);
                    
                    // Only direct children of "Leistungen" get the expander marker, not deeper
                    // descendants.
                    foreach (var mitarbeiterDetails in leistungenKonfig.KindInfos)
                    {
                        mitarbeiterDetails.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Expander", "Leistungsseite"));
                    }
                    leistungenKonfig.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Background", "Leistungsseite"));
                }
                BT_ErfassungsfeldInfo beitragKonfig = flatListOfShit.FirstOrDefault(x=>x.Schluessel == "Beitrag");
                if (beitragKonfig != null)
                {
                    beitragKonfig.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_BackgroundBeitrag", "Leistungsseite"));
                    // Every entry in the flattened "Beitrag" subtree gets the colour marker.
                    hlp.getFlatListOfShit(beitragKonfig).ForEach(x => x.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_ColorBeitrag", "Leistungsseite")));
                    //Wenn es das Feld gibt
                    BT_ErfassungsfeldInfo schriftGroesserKonfig = hlp.getFlatListOfShit(beitragKonfig).FirstOrDefault(x => x.Schluessel == "Zeile2Rechts");
                    if (schriftGroesserKonfig != null)
                    {
                        schriftGroesserKonfig.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Schriftgroesser", "Leistungsseite"));
                    }
                }

                // An entry keyed "Versicherungsschutz" only matches if its Typ is set and equals
                // Sonderfall_Template_Gruppe.
                BT_ErfassungsfeldInfo versicherungsschutzKonfig = flatListOfShit.FirstOrDefault(x=> x.Schluessel == "Versicherungsschutz" && x.Typ.HasValue && x.Typ.Value == BT_Typ.Sonderfall_Template_Gruppe );

                if (versicherungsschutzKonfig != null)
                {
                    // Keys such as "Zeile2Rechts" match, because they start with "Zeile" and end
                    // with "Rechts".
                    List<BT_ErfassungsfeldInfo> shitFlat = hlp.getFlatListOfShit(versicherungsschutzKonfig).Where(x=> x.Schluessel.StartsWith("Zeile") && x.Schluessel.EndsWith("Rechts")).ToList();
                    shitFlat.ForEach(delegate(BT_ErfassungsfeldInfo x) 
                    {
                        if (x.Kennzeichen.HasValue)
                        {
                            // XOR toggles KeinZeilenUmbruch: it is cleared if set and set if
                            // clear. Entries without Kennzeichen keep null.
                            x.Kennzeichen = x.Kennzeichen.Value ^ BT_Kennzeichen.KeinZeilenUmbruch;
                        }
                        x.DatenPaare.Add(new BT_AuswahlEintrag<String>("tec_LabelFarbe", "Leistungsseite"));
                    });
                }
            }
        }

        private static void a_INFObuttonHandling(EiM dt, dynamic bl, EiM ret)
        {
            if (ret.Shit != null)
            {
                //Den Info Button hier anzeigen
                DateTime dtInfoButtonStart = System.DateTime.Now;
                //alle Blaetter durchgehen und den Info-Button anzeigen und die Texttemplates erzeugen
                hlp.getFlatListOfShit(ret.Shit).Where(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(endo.InfoButton)).ToList().ForEach(x =>
                {
                    // bl is dynamic, so this call is bound at run time. A null result leaves the
                    // entry untouched.
                    dynamic infoButton = bl.ErzeugeAusgabeInfoButton(x);
                    if (infoButton != null)
                    {
                        if (ret._j.Contains("Leistungsseite"))
                        {
                            // The filter guaranteed the InfoButton bits are set, so this XOR
                            // clears them. Clearing Typ as well hands the display to the added
                            // child.
                            x.Kennzeichen ^= endo.InfoButton;
                            x.Typ = null;
                            // Inserting a newline before each bullet puts it on its own line, e.g.
                            // "A • B" becomes "A \n• B".
                            x.KindInfos.Add(new BT_ErfassungsfeldInfo<String> { Schluessel = "InfoButton_Leistungsseite", AnzeigeText = infoButton.Item2.Replace("•", "\n•"), Typ = BT_Typ.Container });
                            x.KindInfos[0].DatenPaare.Add(new BT_AuswahlEintrag<String>("tec_TextFarbeInfoExpander", "Leistungsseite"));
                        }
                        else
                        {
                            // Item1 and Item2 are joined by "|", e.g. "T" and "x" give "T|x".
                            x.DatenPaare.Add(new BT_AuswahlEintrag<String>("tec_INFOBUTTON", infoButton.Item1 + "|" + infoButton.Item2));
                        }
                        if (!ret.j.Contains("InfoBtn") && !ret.j.Contains("Leistungsseite"))
                        {
                            ret._j.Add("InfoBtn");
                        }
                    }
                });
                // Logs the elapsed milliseconds under code 4371. It uses an empty session id when
                // dt or dt.sid is null.
                hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.a", "a_INFObutton:" + (System.DateTime.Now - dtInfoButtonStart).TotalMilliseconds + "ms", Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                //Ende INFO-Button
            }
        }
    }
}
