/*
 * Extension helpers for BT_ErfassungsfeldInfo trees, plus thin reflection wrappers over loosely
 * typed objects. check validates a field and then recurses into its KindInfos. It uses isInMulti
 * and getInMulti to treat a run of siblings between a start and an end multi-selection flag as one
 * required group. isEqual, clone and flatList compare, deep-copy and flatten such trees. Each
 * wrapper class reads named properties by reflection, caching the PropertyInfo objects in a static
 * struct filled from a wrapped object's type, so later objects are expected to share that type.
 * SessionServiceBase adds checks on the SERVER_STADIUM variable and a polling wait on a shared
 * session dictionary.
 */
namespace SYRIVO.Net.Service.Leben
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime;
    using System.Threading;
    using SYRIVO.Helper.Common;
    using SYRIVO.Net.BL;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Schnittstelle;
    using iTextSharp.text.pdf;

    public static class helper
    {
        /// <summary>
        /// Fills r from the "RegisteredPairs:" entry when addData holds the exact string
        /// "ExtendedLoad", and reports whether it did so. Single throws unless exactly one string
        /// starts with each of the two prefixes.
        /// </summary>
        public static bool loadAddData(this object[] addData, Dictionary<string, string> r)
        {
            if (addData != null && addData.Contains("ExtendedLoad"))
            {
                var cs = addData.OfType<string>().Single(x => x.StartsWith("RegisteredPairs:"));
                var ls = addData.OfType<string>().Single(x => x.StartsWith("LastSelectedTab:"));

                // Pairs are separated by "|" and empty segments are dropped. Each pair is
                // "key;value", and a pair without ';' makes d1[1] throw.
                foreach (var s1 in cs.Replace("RegisteredPairs:", "").Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var d1 = s1.Split(';');
                    // The value keeps everything but its first 6 and last 5 characters. For
                    // example, "abcdefXYZ12345" (length 14) gives Substring(6, 3) = "XYZ". Values
                    // shorter than 11 characters throw.
                    r[d1[0]] = d1[1].Substring(6, d1[1].Length - 11);
                    // Stops after storing the pair whose key matches the tail of the
                    // LastSelectedTab entry, so later pairs are not loaded.
                    if (ls.EndsWith(":" + d1[0]))
                        break;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates e, with p as its parent (null at the top level). It checks the required value,
        /// then Max/Min bounds, then every child with e as the child's parent, stopping at the
        /// first failure. A Schluessel of "Fehler" fails at once, and children are then skipped.
        /// </summary>
        public static bool check(this BT_ErfassungsfeldInfo e, BT_ErfassungsfeldInfo p)
        {
            var valid = true;

            if (e.Schluessel == "Fehler")
                valid = false;

            if (valid)
            {
                // Required and bounds checks run only when Kennzeichen is unset or lacks the
                // UnbewerteterFehler flag. A flagged field skips them but still checks its
                // children.
                if (!e.Kennzeichen.HasValue || ((e.Kennzeichen.Value.HasFlag(BT_Kennzeichen.UnbewerteterFehler) == false) && (e.Kennzeichen.Value.HasFlag(BT_Kennzeichen.UnbewerteterFehler) == false)))
                {
                    // A required field outside a multi-selection group only needs a non-null Wert.
                    // If the runtime type has no Wert property, valid stays true.
                    if (valid && e.PflichtFeld && !e.isInMulti(p))
                    {
                        var propInfo = e.GetType().GetProperty("Wert");
                        if (propInfo != null)
                            valid = (propInfo.GetValue(e, null)) != null;
                    }
                    else if (valid && e.PflichtFeld && e.isInMulti(p))
                    {
                        // Inside a group, the field passes if any member's Wert cast to bool? is
                        // true. The loop stops at the first true. If the last member read is false
                        // or null, the group fails.
                        var multi = e.getInMulti(p);
                        bool? tmpValid = true;

                        foreach (var m in multi)
                        {
                            var propInfo = m.GetType().GetProperty("Wert");
                            if (propInfo != null)
                                tmpValid = (bool?)(propInfo.GetValue(m, null));
                            if (tmpValid ?? false)
                                break;
                        }

                        valid = tmpValid ?? false;
                    }

                    if (valid)
                    {
                        var propInfo0 = e.GetType().GetProperty("Wert");
                        var propInfo1 = e.GetType().GetProperty("Max");
                        var propInfo2 = e.GetType().GetProperty("Min");

                        // Bounds are checked only when the runtime type exposes all three of Wert,
                        // Max and Min. A null Max, Min or Wert skips that side of the check.
                        if (propInfo0 != null && propInfo1 != null && propInfo2 != null)
                        {
                            var wert = propInfo0.GetValue(e, null);
                            var max = propInfo1.GetValue(e, null);
                            var min = propInfo2.GetValue(e, null);

                            // A string Max is a length limit: with Max "10", Wert "abc" passes
                            // because 3 <= 10. A bool Max is ignored. Any other Max is compared
                            // through IComparable, so Max 100 and Wert 150 fails.
                            if (max != null && wert != null)
                                if (max is string)
                                    valid = (wert as string).Length <= int.Parse(max as string);
                                else if (!(max is bool || max is bool?))
                                    valid = (max as IComparable).CompareTo(wert) >= 0;

                            // Min mirrors Max: a string Min is a minimum length, and any other
                            // non-bool Min must compare less than or equal to Wert.
                            if (valid && min != null && wert != null)
                                if (min is string)
                                    valid = (wert as string).Length >= int.Parse(min as string);
                                else if (!(min is bool || min is bool?))
                                    valid = (min as IComparable).CompareTo(wert) <= 0;
                        }
                    }
                }
            }

            // Children are validated with e passed as their parent, so their multi-selection
            // groups are found among e.KindInfos.
            if (valid && e.KindInfos != null)
                foreach (var k in e.KindInfos)
                {
                    valid = k.check(e);
                    if (!valid)
                        break;
                }

            return valid;
        }

        /// <summary>
        /// True when e lies in p.KindInfos between the nearest StartMehrfachAuswahl at or before it
        /// and the first EndeMehrfachAuswahl at or after that start. Both marker entries count as
        /// inside the group. A null p gives false.
        /// </summary>
        public static bool isInMulti(this BT_ErfassungsfeldInfo e, BT_ErfassungsfeldInfo p)
        {
            bool r = false;

            if (p != null)
            {
                // IndexOf is -1 if e is not a child of p, so the backward scan does not run and
                // the result is false.
                var idx = p.KindInfos.IndexOf(e);

                var minIdx = -1;
                for (int i = idx; i >= 0; i--)
                {
                    if (p.KindInfos[i].Kennzeichen.HasValue && p.KindInfos[i].Kennzeichen.Value.HasFlag(BT_Kennzeichen.StartMehrfachAuswahl))
                    {
                        minIdx = i;
                        break;
                    }
                }

                // With no start marker found, the result stays false.
                if (minIdx > -1)
                {
                    var maxIdx = -1;
                    for (int i = minIdx; i < p.KindInfos.Count; i++)
                    {
                        if (p.KindInfos[i].Kennzeichen.HasValue && p.KindInfos[i].Kennzeichen.Value.HasFlag(BT_Kennzeichen.EndeMehrfachAuswahl))
                        {
                            maxIdx = i;
                            break;
                        }
                    }

                    // If no end marker exists, maxIdx stays -1, so idx <= maxIdx fails and the
                    // result is false.
                    if (maxIdx < p.KindInfos.Count)
                        r = idx >= minIdx && idx <= maxIdx ? true : false;
                }
            }

            return r;
        }

        /// <summary>
        /// Returns the group members found by the same start/end search as isInMulti. Unlike
        /// isInMulti, it leaves out the start-marker entry and keeps the end-marker entry. For a
        /// start at index 2 and an end at index 5, it returns children 3, 4 and 5. If no group is
        /// found, it returns an empty array.
        /// </summary>
        public static BT_ErfassungsfeldInfo[] getInMulti(this BT_ErfassungsfeldInfo e, BT_ErfassungsfeldInfo p)
        {
            var r = new List<BT_ErfassungsfeldInfo>();

            if (p != null)
            {
                var idx = p.KindInfos.IndexOf(e);

                var minIdx = -1;
                for (int i = idx; i >= 0; i--)
                {
                    if (p.KindInfos[i].Kennzeichen.HasValue && p.KindInfos[i].Kennzeichen.Value.HasFlag(BT_Kennzeichen.StartMehrfachAuswahl))
                    {
                        minIdx = i;
                        break;
                    }
                }

                if (minIdx > -1)
                {
                    var maxIdx = -1;
                    for (int i = minIdx; i < p.KindInfos.Count; i++)
                    {
                        if (p.KindInfos[i].Kennzeichen.HasValue && p.KindInfos[i].Kennzeichen.Value.HasFlag(BT_Kennzeichen.EndeMehrfachAuswahl))
                        {
                            maxIdx = i;
                            break;
                        }
                    }

                    if (maxIdx < p.KindInfos.Count)
                        for (int i = minIdx + 1; i <= maxIdx; i++)
                            r.Add(p.KindInfos[i]);
                }
            }

            return r.ToArray();
        }

        /// <summary>
        /// Compares two lists position by position, by Schluessel and then by the dynamically read
        /// Wert, so order matters. A null source gives false. other is read outside the try, so it
        /// must not be null.
        /// </summary>
        public static bool isEqual(this List<BT_ErfassungsfeldInfo> source, List<BT_ErfassungsfeldInfo> other)
        {
            if (source == null) return false;

            var valid = (source.Count == other.Count);

            try
            {
                if (valid)
                    for (int i = 0; i < source.Count; i++)
                    {
                        valid = (source[i].Schluessel == other[i].Schluessel);
                        if (valid)
                        {
                            // Binding through dynamic throws if an element has no Wert member. The
                            // catch below turns that into false.
                            object sourceValue = ((dynamic)source[i]).Wert;
                            object otherValue = ((dynamic)other[i]).Wert;

                            // When otherValue is set but sourceValue is null, Equals throws a
                            // NullReferenceException, which is caught and gives false.
                            if (otherValue == null)
                                valid = (sourceValue == null);
                            else
                                valid = sourceValue.Equals(otherValue);
                        }

                        if (!valid)
                            break;
                    }
            }
            catch
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Deep-copies a field through its runtime type, which needs a public parameterless
        /// constructor. Every public property other than KindInfos, ElternInfo and the Item indexer
        /// is copied by assignment. Then each child is cloned recursively into the new object's
        /// KindInfos, which the constructor must have created.
        /// </summary>
        public static BT_ErfassungsfeldInfo clone(this BT_ErfassungsfeldInfo source)
        {
            var bEi = source.GetType();

            var r = bEi.GetConstructor(new Type[] { }).Invoke(new object[] { }) as BT_ErfassungsfeldInfo;

            foreach (var p in bEi.GetProperties())
                if (p.Name != "KindInfos" && p.Name != "ElternInfo" && p.Name != "Item")
                    p.SetValue(r, p.GetValue(source, null), null);

            foreach (var kv in source.KindInfos)
                r.KindInfos.Add(kv.clone());

            return r;
        }
    }

    /// <summary>
    /// Reads a Text property by reflection from an arbitrary message object, falling back to
    /// AnzeigeText when that object is a BT_ErfassungsfeldInfo.
    /// </summary>
    internal class IBT_Meldung_Wrapper
    {
        /// <summary>
        /// Shared by all instances and filled once, from the type of the first object that was
        /// wrapped.
        /// </summary>
        private static PropertyCache Refl;
        internal object Wrapped;

        /// <summary>
        /// The locker field holds the literal "lock", which is interned. Every instance of every
        /// wrapper class in this file therefore locks the same string object.
        /// </summary>
        internal string locker = "lock";

        internal IBT_Meldung_Wrapper(object o)
        {
            lock (this.locker)
            {
                // If the first wrapped type had no Text property, Refl.Text stays null, and each
                // later construction tries again with its own object's type.
                if (Refl.Text == null)
                {
                    var oType = o.GetType();
                    Refl.Text = (oType.GetProperty("Text"));
                }
            }

            this.Wrapped = o;
        }

        internal string Text
        {
            get
            {
                // When a Text property was cached, it is read even if this object's type is
                // different from the cached one. Otherwise, a BT_ErfassungsfeldInfo gives its
                // AnzeigeText and anything else gives "".
                if (Refl.Text != null)
                {
                    return Refl.Text.GetValue(this.Wrapped, null) as string;
                }
                else
                {
                    var x = this.Wrapped as BT_ErfassungsfeldInfo;
                    if (x != null)
                        return x.AnzeigeText;
                }

                return "";
            }
        }

        internal struct PropertyCache
        {
            internal PropertyInfo Text { get; set; }
        }
    }

    /// <summary>
    /// Exposes three properties of an untyped object as the wrappers rKunde, rVermittler and
    /// rAktuellerVermittler.
    /// </summary>
    internal class RubberBL
    {
        private static PropertyCache Refl;
        internal object Wrapped;

        internal string locker = "lock";

        internal RubberBL(object o)
        {
            lock (this.locker)
            {
                // VvgEmailPartner is used as the "already filled" marker. If the first type lacks
                // that property, all three lookups are repeated on the next construction.
                if (Refl.VvgEmailPartner == null)
                {
                    var oType = o.GetType();
                    Refl.VvgEmailPartner = (oType.GetProperty("VvgEmailPartner"));
                    Refl.Vermittler = (oType.GetProperty("Vermittler"));
                    Refl.AktuellerVermittler = (oType.GetProperty("AktuellerVermittler"));
                }
            }

            this.Wrapped = o;
        }

        internal rKunde VvgEmailPartner
        {
            get
            {
                // A null partner value is still wrapped. rKunde then returns "" from its getters.
                return new rKunde(Refl.VvgEmailPartner.GetValue(this.Wrapped, null));
            }
        }

        internal rVermittler Vermittler
        {
            get
            {
                // Only the first element of the enumerable is wrapped. An empty or non-enumerable
                // value gives null.
                var l = Refl.Vermittler.GetValue(this.Wrapped, null) as System.Collections.IEnumerable;
                if (l != null)
                {
                    var e = l.GetEnumerator();
                    if (e.MoveNext())
                        return new rVermittler(e.Current);
                }

                return null;
            }
        }

        internal rAktuellerVermittler AktuellerVermittler
        {
            get
            {
                // rAktuellerVermittler reads its type from the value it wraps, so that value must
                // not be null.
                return new rAktuellerVermittler(Refl.AktuellerVermittler.GetValue(this.Wrapped, null));
            }
        }

        internal struct PropertyCache
        {
            internal PropertyInfo VvgEmailPartner { get; set; }
            internal PropertyInfo Vermittler { get; set; }
            internal PropertyInfo AktuellerVermittler { get; set; }
        }
    }

    internal class rKunde
    {
        private static PropertyCache Refl;
        internal object Wrapped;

        internal string locker = "lock";

        internal rKunde(object o)
        {
            lock (this.locker)
            {
                // The cache is filled only from a non-null object. A wrapper built around null
                // leaves it empty for a later instance to fill.
                if (Refl.Kommunikationsverbindung == null && o != null)
                {
                    var oType = o.GetType();
                    Refl.Kommunikationsverbindung = (oType.GetProperty("Kommunikationsverbindung"));
                    Refl.Anrede = (oType.GetProperty("Anrede"));
                    Refl.Name = (oType.GetProperty("Name"));
                    Refl.Namenszusatz1 = (oType.GetProperty("Namenszusatz1"));
                    Refl.Namenszusatz2 = (oType.GetProperty("Namenszusatz2"));
                    Refl.Namenszusatz3 = (oType.GetProperty("Namenszusatz3"));
                }
            }

            this.Wrapped = o;
        }

        /// <summary>
        /// Returns the Kommunikationsadresse of the first connection whose ArtID ends in "_52". If
        /// there is none, it uses the first one ending in "_50", and otherwise returns "". The list
        /// is enumerated twice, so it must be re-enumerable.
        /// </summary>
        internal string MailAdress
        {
            get
            {
                var adr = "";
                // A null Wrapped skips reflection, and the getter returns "".
                var l = (this.Wrapped == null ? null : Refl.Kommunikationsverbindung.GetValue(this.Wrapped, null)) as System.Collections.IEnumerable;

                if (l != null)
                {
                    rKomVerb kmv = null;

                    foreach (var e in l)
                    {
                        var kv = new rKomVerb(e);
                        if (kv.ArtID.EndsWith("_52"))
                        {
                            kmv = kv;
                            break;
                        }
                    }

                    if (kmv == null)
                        foreach (var e in l)
                        {
                            var kv = new rKomVerb(e);
                            if (kv.ArtID.EndsWith("_50"))
                            {
                                kmv = kv;
                                break;
                            }
                        }

                    if (kmv != null)
                        return kmv.Kommunikationsadresse;
                }

                return adr;
            }
        }
        /// <summary>
        /// Same search as MailAdress, but only "_52" entries count, with no "_50" fallback.
        /// </summary>
        internal string MailAdressGeschaeft
        {
            get
            {
                var adr = "";
                var l = (this.Wrapped == null ? null : Refl.Kommunikationsverbindung.GetValue(this.Wrapped, null)) as System.Collections.IEnumerable;

                if (l != null)
                {
                    rKomVerb kmv = null;

                    foreach (var e in l)
                    {
                        var kv = new rKomVerb(e);
                        if (kv.ArtID.EndsWith("_52"))
                        {
                            kmv = kv;
                            break;
                        }
                    }

                    if (kmv != null)
                        return kmv.Kommunikationsadresse;
                }

                return adr;
            }
        }

        internal string Anrede
        {
            get
            {
                var anr = "";
                var obj = this.Wrapped == null ? null : Refl.Anrede.GetValue(this.Wrapped, null);
                if (obj != null)
                {
                    var s = obj.ToString();
                    // Maps the tail of the value's string form: "_1" gives "Herr", "_2" or "_5"
                    // gives "Frau", and anything else gives "".
                    if (s.EndsWith("_1")) anr = "Herr";
                    else if (s.EndsWith("_2") || s.EndsWith("_5")) anr = "Frau";
                }

                return anr;
            }
        }
        internal string Name
        {
            get
            {
                var v = "";
                var obj = this.Wrapped == null ? null : Refl.Name.GetValue(this.Wrapped, null);
                if (obj != null)
                {
                    v = obj.ToString();
                }

                return v;
            }
        }
        internal string Namenszusatz1
        {
            get
            {
                var v = "";
                var obj = this.Wrapped == null ? null : Refl.Namenszusatz1.GetValue(this.Wrapped, null);
                if (obj != null)
                {
                    v = obj.ToString();
                }

                return v;
            }
        }
        internal string Namenszusatz2
        {
            get
            {
                var v = "";
                var obj = this.Wrapped == null ? null : Refl.Namenszusatz2.GetValue(this.Wrapped, null);
                if (obj != null)
                {
                    v = obj.ToString();
                }

                return v;
            }
        }
        internal string Namenszusatz3
        {
            get
            {
                var v = "";
                var obj = this.Wrapped == null ? null : Refl.Namenszusatz3.GetValue(this.Wrapped, null);
                if (obj != null)
                {
                    v = obj.ToString();
                }

                return v;
            }
        }

        internal struct PropertyCache
        {
            internal PropertyInfo Kommunikationsverbindung { get; set; }
            internal PropertyInfo Anrede { get; set; }
            internal PropertyInfo Name { get; set; }
            internal PropertyInfo Namenszusatz1 { get; set; }
            internal PropertyInfo Namenszusatz2 { get; set; }
            internal PropertyInfo Namenszusatz3 { get; set; }
        }
    }

    /// <summary>
    /// Wraps one communication-connection entry. The type is read from the first entry passed in,
    /// so o must not be null while the cache is still empty.
    /// </summary>
    internal class rKomVerb
    {
        private static PropertyCache Refl;
        internal object Wrapped;

        internal string locker = "lock";

        internal rKomVerb(object o)
        {
            lock (this.locker)
            {
                if (Refl.ArtID == null)
                {
                    var oType = o.GetType();
                    Refl.ArtID = (oType.GetProperty("ArtID"));
                    Refl.Kommunikationsadresse = (oType.GetProperty("Kommunikationsadresse"));
                }
            }

            this.Wrapped = o;
        }

        internal string ArtID
        {
            get
            {
                // A null ArtID becomes "", so the EndsWith calls in rKunde never see null.
                var obj = Refl.ArtID.GetValue(this.Wrapped, null);
                if (obj != null)
                    return obj.ToString();

                return "";
            }
        }
        internal string Kommunikationsadresse
        {
            get
            {
                // A non-string or null address comes back as null.
                return Refl.Kommunikationsadresse.GetValue(this.Wrapped, null) as string;
            }
        }

        internal struct PropertyCache
        {
            internal PropertyInfo ArtID { get; set; }
            internal PropertyInfo Kommunikationsadresse { get; set; }
        }
    }

    /// <summary>
    /// Reuses every rKunde getter. Those getters read rKunde.Wrapped, which the base constructor
    /// sets, while this class's own Wrapped field is never assigned.
    /// </summary>
    internal class rVermittler : rKunde
    {
        internal object Wrapped;

        internal rVermittler(object o) : base(o) { }
    }

    internal class rAktuellerVermittler
    {
        private static PropertyCache Refl;
        internal object Wrapped;

        internal string locker = "lock";

        internal rAktuellerVermittler(object o)
        {
            lock (this.locker)
            {
                // Unlike the other wrappers, this one looks up Vertriebsweg on every construction,
                // so the cache always reflects the type of the most recently wrapped object.
                var oType = o.GetType();
                Refl.Vertriebsweg = (oType.GetProperty("Vertriebsweg"));
            }

            this.Wrapped = o;
        }

        internal string Vertriebsweg
        {
            get
            {
                var anr = "";
                // A null Vertriebsweg gives "".
                var obj = Refl.Vertriebsweg.GetValue(this.Wrapped, null);
                if (obj != null)
                {
                    anr = obj.ToString();
                }

                return anr;
            }
        }

        internal struct PropertyCache
        {
            internal PropertyInfo Vertriebsweg { get; set; }
        }
    }

    /// <summary>
    /// Holds reflection handles for a constructor and three methods. Nothing in this file assigns
    /// or calls them.
    /// </summary>
    internal class printMethods
    {
        internal ConstructorInfo PrintConstructor { get; set; }
        internal MethodInfo HoleBiPROFuerDruck { get; set; }
        internal MethodInfo HoleBiPROMitErgebnissen { get; set; }
        internal MethodInfo HoleBiPROohneErgebnisse { get; set; }
    }

    /// <summary>
    /// Carrier for a path, a list of fields and a Sign flag.
    /// </summary>
    public class printReturn
    {
        public string Pfad { get; set; }
        public List<BT_ErfassungsfeldInfo> AusgabeWert { get; set; }
        public bool Sign { get; set; }
    }

    public abstract class SessionServiceBase
    {
        /// <summary>
        /// Appends source to lst depth first, each parent before its children. Null entries are
        /// skipped together with their subtrees, and source itself must not be null.
        /// </summary>
        public static void flatList(List<BT_ErfassungsfeldInfo> lst, IEnumerable<BT_ErfassungsfeldInfo> source)
        {
            foreach (var kv in source)
            {
                if (kv != null)
                {
                    lst.Add(kv);
                    if (kv.KindInfos != null)
                        flatList(lst, kv.KindInfos);
                }
            }
        }

        public static bool isODN_Prod
        {
            get
            {
                // The comparison uses the current culture and ignores case, so "prod" also counts
                // as production.
                var e = Environment.GetEnvironmentVariable("SERVER_STADIUM"); // check PROD/TEST/VPRD
                if (!string.IsNullOrWhiteSpace(e) && e.Equals("PROD", StringComparison.CurrentCultureIgnoreCase))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// True for PROD, VPRD or TEST in SERVER_STADIUM, compared case-insensitively. Unset, blank
        /// or any other value gives false.
        /// </summary>
        public static bool IsDeployedEnvironment // PROD/VPRD/TEST
        {
            get
            {
                var erg = false;
                var e = Environment.GetEnvironmentVariable("SERVER_STADIUM"); // check PROD/TEST/VPRD
                if (!string.IsNullOrWhiteSpace(e))
                {
                    if (e.Equals("PROD", StringComparison.CurrentCultureIgnoreCase)
                       || e.Equals("VPRD", StringComparison.CurrentCultureIgnoreCase)
                       || e.Equals("TEST", StringComparison.CurrentCultureIgnoreCase))
                        erg = true;
                }

                return erg;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the session key appears in the shared data2Xchange
        /// dictionary, then returns its value in the response.
        /// </summary>
        public SYRIVO.Service.Response<string> sess2Navigate(SYRIVO.Service.CallPara cp, string session)
        {
            var r = new SYRIVO.Service.Response<string>(cp);

            // Polls once per second. The loop breaks when cntr reaches 1801, so the wait lasts at
            // most about 1801 seconds, roughly 30 minutes.
            var cntr = 0;
            while (!SYRIVO.Service.DataXchange.data2Xchange.ContainsKey(session))
            {
                cntr++;
                System.Threading.Thread.Sleep(1000);
                if (cntr > 1800)
                    break;
            }

            // The key is checked again after the wait. On timeout, r.data is not assigned and the
            // response goes back without data.
            if (SYRIVO.Service.DataXchange.data2Xchange.ContainsKey(session))
                r.data = SYRIVO.Service.DataXchange.data2Xchange[session];

            return r;
        }
    }
}
