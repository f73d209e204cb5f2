using System.Collections.Generic;
using System.Linq;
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
        /// <summary>screen output of the calculation</summary>
        public List<BT_AusgabeObjekt> ag { get; set; }

        public void setAusgabe(List<BT_AusgabeObjekt> a)
        {
            ag = a;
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
        /// call data and flags (Merge), texts, tabs, user data, options, results and output.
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
            if (m.ag != null)
                ag = m.ag;
        }
    }
}
