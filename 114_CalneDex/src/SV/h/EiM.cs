using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace CalneDex.SV.h
{
    /// <summary>
    /// Message of the dialog service D: the top field (as Ei) plus the call data that travels with
    /// it between browser and service (session, calculator, tab, flags, texts, results).
    /// </summary>
    public class EiM : Ei
    {
        public EiM() { }
        /// <summary>
        /// Wraps the top field of a tab.
        /// </summary>
        public EiM(BT_ErfassungsfeldInfo s) : base(s, null) { }

        /// <summary>session id (Store key)</summary>
        public string sid { get; set; }
        /// <summary>calculator key (BL) of the call</summary>
        public string bt { get; set; }
        /// <summary>tab index</summary>
        public int ta { get; set; }
        /// <summary>ticket of the call</summary>
        public string tic { get; set; }
        /// <summary>accessor id of the string cache</summary>
        public string cid { get; set; }

        /// <summary>flags of the call; _j is the list they are kept in</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<string> _j = new List<string>();
        public string[] j
        {
            get { return _j.ToArray(); }
            set { _j = value == null ? new List<string>() : value.ToList(); }
        }

        /// <summary>message shown instead of the page</summary>
        public string ms { get; set; }
        /// <summary>collected messages of the session (HTML)</summary>
        public string cms { get; set; }
        /// <summary>intro text (HTML)</summary>
        public string au { get; set; }
        /// <summary>tab names of the calculator</summary>
        public string[] cs { get; set; }
        /// <summary>whether the page is sent as a whole (false for the health page)</summary>
        public bool sn { get; set; }
        /// <summary>user data (profiles)</summary>
        public List<UserData> u { get; set; }
        /// <summary>options</summary>
        public OptionDataB o { get; set; }

        /// <summary>result fields, collected while the call runs</summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public List<Ei> R = new List<Ei>();
        /// <summary>result fields sent to the browser (R without repeats)</summary>
        public List<Ei> r { get; set; }
        /// <summary>
        /// Puts the screen output of a calculation into au as HTML: expanders become div blocks
        /// with a head line, tables become tables (one cell per word group), words spans with their
        /// size, weight and colour, graphs their titles and values, images img tags and place
        /// holders empty divs with their ID. A null list clears au.
        /// </summary>
        public void setAusgabe(List<BT_AusgabeObjekt> a)
        {
            if (a == null)
            {
                au = null;
                return;
            }
            var sb = new StringBuilder();
            foreach (var o in a)
                ausgabeHtml(o, sb);
            au = sb.ToString();
        }

        private static void ausgabeHtml(BT_AusgabeObjekt o, StringBuilder sb)
        {
            if (o == null)
                return;
            string cls = "aus" + (o.HorizontalTrenner ? " ausTrenner" : "") + " ausBg_" + o.FarbigHinterlegen;
            string style = string.Format("margin:{0}px {1}px {2}px {3}px", o.RandOben, o.RandRechts, o.RandUnten, o.RandLinks);
            if (o is BT_ExpanderObjekt)
            {
                var e = (BT_ExpanderObjekt)o;
                sb.Append("<div class='").Append(cls).Append(" ausExp").Append(e.ExpanderZu ? " ausExpZu" : "").Append("' style='").Append(style).Append("'");
                if (!string.IsNullOrEmpty(e.ID))
                    sb.Append(" id='").Append(HttpUtility.HtmlAttributeEncode(e.ID)).Append("'");
                sb.Append("><div class='ausExpKopf'>").Append(HttpUtility.HtmlEncode(e.AnzeigeText ?? "")).Append("</div><div class='ausExpInhalt'>");
                if (e.KindAusgabeObjekte != null)
                    foreach (var k in e.KindAusgabeObjekte)
                        ausgabeHtml(k, sb);
                sb.Append("</div></div>");
            }
            else if (o is BT_Tabelle)
            {
                sb.Append("<table class='").Append(cls).Append("' style='").Append(style).Append("'>");
                foreach (var z in ((BT_Tabelle)o).ZeilenListe)
                    ausgabeHtml(z, sb);
                sb.Append("</table>");
            }
            else if (o is BT_Zeile)
            {
                var z = (BT_Zeile)o;
                sb.Append("<tr class='").Append(cls).Append("' style='vertical-align:").Append(z.Ausrichtung.ToString().ToLower()).Append("'>");
                foreach (var g in z.WortgruppenListe)
                {
                    sb.Append("<td");
                    if (g.HorizontaleGroesse.HasValue)
                        sb.Append(" colspan='").Append(g.HorizontaleGroesse.Value).Append("'");
                    sb.Append(">");
                    ausgabeHtml(g, sb);
                    sb.Append("</td>");
                }
                sb.Append("</tr>");
            }
            else if (o is BT_Wortgruppe)
            {
                var g = (BT_Wortgruppe)o;
                sb.Append("<div class='").Append(cls).Append(" ausWg_").Append(g.Ausrichtung).Append("' style='").Append(style).Append(g.Umbruch ? "" : ";white-space:nowrap").Append("'>");
                foreach (var w in g.WortListe)
                    ausgabeHtml(w, sb);
                sb.Append("</div>");
            }
            else if (o is BT_Wort)
            {
                var w = (BT_Wort)o;
                sb.Append("<span class='ausW_").Append(w.Schriftgroesse).Append(w.TextFarbe.HasValue ? " ausF_" + w.TextFarbe.Value : "").Append("'>");
                string txt = HttpUtility.HtmlEncode(w.Text ?? "");
                if (w.Formatierung.HasValue)
                {
                    if (w.Formatierung.Value.HasFlag(Formatierung.Fett))
                        txt = "<b>" + txt + "</b>";
                    if (w.Formatierung.Value.HasFlag(Formatierung.Kursiv))
                        txt = "<i>" + txt + "</i>";
                    if (w.Formatierung.Value.HasFlag(Formatierung.Unterstrichen))
                        txt = "<u>" + txt + "</u>";
                }
                sb.Append(txt).Append("</span> ");
            }
            else if (o is BT_GraphObjekt)
            {
                var gr = (BT_GraphObjekt)o;
                sb.Append("<div class='").Append(cls).Append(" ausGraph' style='").Append(style).Append("'><div class='ausGraphTitel'>").Append(HttpUtility.HtmlEncode(gr.Titel ?? "")).Append("</div>");
                if (!string.IsNullOrEmpty(gr.UnterTitel))
                    sb.Append("<div class='ausGraphUntertitel'>").Append(HttpUtility.HtmlEncode(gr.UnterTitel)).Append("</div>");
                if (gr.Graphen != null)
                    foreach (var g in gr.Graphen)
                    {
                        sb.Append("<table class='ausGraphWerte'><caption>").Append(HttpUtility.HtmlEncode(g.GraphBezeichnung ?? g.GraphBeschriftung ?? "")).Append("</caption>");
                        if (g.Werte != null)
                            foreach (var v in g.Werte)
                                sb.Append("<tr><td>").Append(v.Item1).Append("</td><td>").Append(v.Item2).Append("</td></tr>");
                        sb.Append("</table>");
                    }
                if (gr.Fussnoten != null)
                    foreach (var fn in gr.Fussnoten)
                        sb.Append("<div class='ausGraphFussnote'>").Append(HttpUtility.HtmlEncode(fn ?? "")).Append("</div>");
                sb.Append("</div>");
            }
            else if (o is BT_GraphikObjekt)
            {
                var b = (BT_GraphikObjekt)o;
                sb.Append("<img class='").Append(cls).Append(" ausBild_").Append(b.AusrichtungHorizontal).Append("' style='").Append(style).Append("' src='").Append(HttpUtility.HtmlAttributeEncode(b.RessourcenPfad ?? "")).Append("'/>");
            }
            else if (o is BT_PlatzhalterObjekt)
            {
                sb.Append("<div class='").Append(cls).Append(" ausPlatzhalter' id='").Append(HttpUtility.HtmlAttributeEncode(((BT_PlatzhalterObjekt)o).ID ?? "")).Append("'></div>");
            }
            else
            {
                sb.Append("<div class='").Append(cls).Append("' style='").Append(style).Append("'></div>");
            }
        }

        /// <summary>
        /// Takes over the call data of the request: session, calculator, tab, ticket and
        /// accessor; flags of the request are added to this message's flags.
        /// </summary>
        public void Merge(EiM m)
        {
            if (m == null)
                return;
            sid = m.sid;
            bt = m.bt;
            ta = m.ta;
            cid = m.cid;
            foreach (var x in m._j)
                if (!_j.Contains(x))
                    _j.Add(x);
        }

        /// <summary>
        /// Takes over everything an earlier message of the same call carried besides its fields:
        /// call data and flags (Merge), texts and output (au), tabs, user data, options and results.
        /// </summary>
        public void MergeAll(EiM m)
        {
            if (m == null)
                return;
            Merge(m);
            tic = m.tic;
            ms = m.ms;
            cms = m.cms;
            au = m.au;
            cs = m.cs;
            sn = m.sn;
            u = m.u;
            o = m.o;
            Mldng = m.Mldng;
            R.AddRange(m.R);
        }
    }
}
