/*
 * Handles an offer-creation request by picking an Angebot-typed entry from the flattened ret.Shit
 * list, based on a request flag. It then calls bl.AngeboteErstellen with a new zip path under
 * bl.DownloadFolder(), and either copies the returned items into ret.R or passes the file on to
 * a_GedrucktesFileAnzeigen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Description;
using SYRIVO.Net.BL.Basis;
using System.ServiceModel.Channels;
using System.Runtime.Remoting.Messaging;
using ICSharpCode.SharpZipLib.Zip;
using CalneDex.CYVELIA;


namespace CalneDex.SV
{
    public partial class D : ID
    {


        private void a_AngebotErstellen(h.EiM dt, dynamic bl, Guid sid, h.EiM ret)
        {
            // The flag is read from dt.j before both flags are removed from dt._j, so w keeps the
            // request's choice.
            var w = dt.j.Contains("bAngebErstNurBeitraege");

            dt._j.Remove("bAngebErst");
            dt._j.Remove("bAngebErstNurBeitraege");

            var ff = hlp.getFlatListOfShit(ret.Shit);
            var s = new BT_ErfassungsfeldInfo();
            // With the flag set, the first Angebot entry carrying a NurBeitraege pair is taken;
            // otherwise the first Angebot entry without one. Entries whose Typ has no value never
            // match.
            if (w)
            {
                s = ff.FirstOrDefault(x => { if (x.Typ.HasValue) if (x.Typ.Value == BT_Typ.Angebot) return x.DatenPaare.Any(dp => dp.Schluessel == "NurBeitraege"); return false; });
            }
            else
            {
                s = ff.FirstOrDefault(x => { if (x.Typ.HasValue) if (x.Typ.Value == BT_Typ.Angebot) return !x.DatenPaare.Any(dp => dp.Schluessel == "NurBeitraege"); return false; });
            }

            // If no entry matches, s is null and ret is left unchanged.
            if (s != null)
            {
                var v = s.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "NurBeitraege") != null;
                var cpair = s.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "CallPara");
                var cp = string.Empty;

                if (cpair != null)
                {
                    cp = cpair.Wert;
                }

                // A fresh Guid names the zip, giving e.g. "<guid>.zip" inside the download folder,
                // so each call gets its own file name.
                var fn = Guid.NewGuid();
                var pp = Path.Combine(new string[] { bl.DownloadFolder(), fn.ToString() + ".zip" });

                var r = bl.AngeboteErstellen(v, pp);

                // Each returned item is added to ret.R with a null second argument; a null or
                // empty result instead hands fn and pp to a_GedrucktesFileAnzeigen.
                if (r != null && r.Count > 0)
                {
                    foreach (var n in r)
                    {
                        ret.R.Add(new h.Ei(n, null));
                    }
                }
                else
                {
                    a_GedrucktesFileAnzeigen(dt, bl, sid, fn, pp, ret);
                }
            }
        }

    }
}
