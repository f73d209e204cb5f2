using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dialyse.Web.REST {
    public static class FieldInfoExtensions {

        /// <summary>
        /// Builds a chain from a dotted path, e.g. "a.b.c" gives a→b→c, with c holding val. The
        /// returned list holds only the intermediate nodes a and b, in order; the leaf is reachable
        /// only through the last node's children.
        /// </summary>
        public static List<BT_ErfassungsfeldInfo> create<T>(string path, T val, bool aktK = false) {
            var pp = path.Split('.');
            BT_ErfassungsfeldInfo p = null;
            var rt = new List<BT_ErfassungsfeldInfo>();
            for (int i = 0; i < pp.Length - 1; i++) {
                if (p == null) {
                    p = new BT_ErfassungsfeldInfo() {
                        Schluessel = pp[i],
                        KindInfos = new List<BT_ErfassungsfeldInfo>()
                    };
                } else {
                    var pn = new BT_ErfassungsfeldInfo() {
                        Schluessel = pp[i],
                        KindInfos = new List<BT_ErfassungsfeldInfo>()
                    };
                    p.KindInfos.Add(pn);
                    p = pn;
                }
                rt.Add(p);
            }
            // Split always returns at least one element, so this branch always runs, even for an
            // empty path.
            if (pp.Length > 0) {

                // A single-segment path has no parents; the leaf is then created but not added to
                // the returned list.
                if (p == null) {
                    p = new BT_ErfassungsfeldInfo<T> {
                        Schluessel = pp.Last(),
                        KindInfos = new List<BT_ErfassungsfeldInfo>(),
                        Wert = val,
                    };
                    if (aktK) p.Kennzeichen = BT_Kennzeichen.Aktualisiert;

                } else {

                    var pn = new BT_ErfassungsfeldInfo<T> {
                        Schluessel = pp.Last(),
                        KindInfos = new List<BT_ErfassungsfeldInfo>(),
                        Wert = val
                    };
                    if (aktK) pn.Kennzeichen = BT_Kennzeichen.Aktualisiert;
                    p.KindInfos.Add(pn);
                    p = pn;
                }
            }
            return rt;
        }
        /// <summary>
        /// create a tree out of a path ("ar.fxa.dy.apf.l.0" = ed.3.0) and the appends the (last) val
        /// </summary>
        /// <typeparam name="T">type of val</typeparam>
        /// <param name="path">path to val in tree</param>
        /// <param name="val">value to be added at the end of the path ("ar.fxa.dy.apf.l.0" plus 3.0 -> "ar.fxa.dy.apf.l.0.ed" then "ar.fxa.dy.apf.l.0.ed.3" then "ar.fxa.dy.apf.l.0.ed.3.0") </param>
        /// <param name="navigate">path to navigate trree by</param>
        /// <param name="aktK">add aktual keyword</param>
        /// <returns>this</returns>
        public static List<BT_ErfassungsfeldInfo> Append<T>(this List<BT_ErfassungsfeldInfo> parent, string path, T val, string navigate = null, bool aktK = false) {
            // Without a navigate path, appending continues below the last node in the list.
            var p = parent.Last();
            if (!String.IsNullOrWhiteSpace(navigate)) {
                var nn = navigate.Split('.');
                // Navigation starts from the first node (the root) and follows each segment to an
                // existing child. First throws if a segment is missing; empty segments, e.g. in
                // "a..b", are skipped.
                p = parent.First();
                foreach (var sn in nn) {
                    if (!String.IsNullOrWhiteSpace(sn)) {
                        p = p.KindInfos.First(x => x.Schluessel == sn);
                    }
                }
            }
            var pp = path.Split('.');
            for (int i = 0; i < pp.Length - 1; i++) {
                var pn = new BT_ErfassungsfeldInfo() {
                    Schluessel = pp[i],
                    KindInfos = new List<BT_ErfassungsfeldInfo>()
                };
                // Intermediate nodes are marked for update only when aktK is set, but the leaf
                // below always is.
                if (aktK) pn.Kennzeichen = BT_Kennzeichen.Aktualisiert;
                p.KindInfos.Add(pn);
                p = pn;
                // New intermediate nodes are added to the list, so a later Append without navigate
                // continues below the deepest one.
                parent.Add(p);
            }
            if (pp.Length > 0) {
                var pn = new BT_ErfassungsfeldInfo<T> {
                    Schluessel = pp[pp.Length - 1],
                    KindInfos = new List<BT_ErfassungsfeldInfo>(),
                    Wert = val,
                    Kennzeichen = BT_Kennzeichen.Aktualisiert
                };
                p.KindInfos.Add(pn);
            }
            return parent;
        }

        /// <summary>
        /// get val at the end of path   
        /// </summary>
        /// <typeparam name="T">type of val</typeparam>
        /// <param name="path">path like "ar.fxa.dy.apf.l.0.ed.3.0" (or BT_Dialyseart.eNF)</param>
        /// <returns></returns>
        public static T GetFieldValue<T>(this List<BT_ErfassungsfeldInfo> parent, string path) {
            // The search starts below the last node of the list, not the root, so the path is
            // relative to it.
            var p = parent.Last();
            var pp = path.Split('.');
            for (int i = 0; i < pp.Length; i++) {
                p = p.KindInfos.FirstOrDefault(y => y.Schluessel == pp[i]);
                // A missing segment stops the search and yields null, which casts to default only
                // for reference types; for value types the unboxing throws.
                if (p == null) break;
            }
            // The node itself is cast to T, not its Wert, so T must be a node type.
            return (T)(object)p;
        }
        /// <summary>
        /// get val at the end of path   nested
        /// </summary>
        /// <typeparam name="T">type of val</typeparam>
        /// <param name="path">path like "ar.fxa.dy.apf.l.0.ed.3.0" (or BT_Dialyseart.eNF)</param>
        /// <returns></returns>
        public static T GetFieldValue<T>(this BT_ErfassungsfeldInfo parent, string path) {
            // The same search as the list overload, but starting below the given node.
            var p = parent;
            var pp = path.Split('.');
            for (int i = 0; i < pp.Length; i++) {
                p = p.KindInfos.FirstOrDefault(y => y.Schluessel == pp[i]);
                if (p == null) break;
            }
            return (T)(object)p;
        }
    }
}
