/*
 * Converts a tree of BT_ErfassungsfeldInfo input fields into the compact Ei form and back. An Ei
 * built with Ei(s, p) wraps a live field, and properties such as S, A, W, M, L and Z then read
 * straight from it: keys become integers through the static ch table, type names become small
 * codes through ch_T, and flags, data pairs and formats become short prefixed strings in Z. K
 * wraps the children in the same way. An Ei built empty and filled through its setters keeps those
 * values in its own fields instead, and getShit rebuilds a field tree from them by decoding the
 * same prefixes. Field conditions are rewritten by the nested ConditionParser into CondData calls,
 * using ch to replace key paths with numbers, while ch itself is shared, loaded when empty and
 * saved in the background when it grows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CalneDex.SV.h;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h 
{
    /// <summary>
    /// Each instance is in one of two states: it wraps a live field (shit set) or it holds detached
    /// values in its backing fields. Most getters test shit first and pick their source from that,
    /// and getShit turns the detached state into the wrapped one.
    /// </summary>
    public class Ei 
    {
        /// <summary>
        /// Shared table from integer code to field Schluessel. S sends the integer; getShit and the
        /// condition translation map it back; checkKey appends new keys and persists the table.
        /// Because ch_ini reads the saved table back, a key keeps its code across loads once a save
        /// has gone through.
        /// </summary>
        internal static Dictionary<int, string> ch = new Dictionary<int, string>();
        /// <summary>
        /// Type-code table from small integer to the type name that Ti reports. Only the
        /// parameterless constructor fills it, so until one Ei has been built that way, _T finds
        /// nothing and T falls back to the full type name.
        /// </summary>
        internal static Dictionary<int, string> ch_T = new Dictionary<int, string>();
        /// <summary>
        /// Runs under lock(ch), and only while ch is empty, so concurrent constructors load the
        /// table once. It seeds codes 0 to 2, replaces the whole table with stored data if any is
        /// found, and then drops the keys listed in _EFIs4Ignore. If the table ends up empty, for
        /// example because the stored dictionary was empty, the next call loads it again.
        /// </summary>
        static void ch_ini()
        {
            lock (ch)
            {
                if (ch.Count == 0)
                {
                    ch[0] = "Fehler";
                    ch[1] = "Warnung";
                    ch[2] = "Hinweis";
                    SYRIVO.Logger db = null;
                    try
                    {
                        // helper.useDB picks the store here, and the same flag picks it in
                        // checkKey's background save, so the table is read from the place it is
                        // written to.
                        if (helper.useDB)
                        {
                            //db
                            db = new SYRIVO.Logger();
                            // The table is read only when the logger's database reports ready;
                            // otherwise the three seeded entries stay and db is still closed
                            // below.
                            if (db._db != null && db._db.DB_ready)
                            {
                                try
                                {
                                    var t0 = DateTime.Now;
                                    var d = db.get_Tnet_udat(Guid.Empty.ToString(), Guid.Empty.ToString());
                                    // The first timing covers only the database read; the second
                                    // one, started next, covers only the JSON deserialization.
                                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4381, "Ei.ch_ini", "cacheReadDB:" + (DateTime.Now - t0).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.info), "");
                                    t0 = DateTime.Now;
                                    // When there is no result, or the record has no "ch" entry,
                                    // the seeded entries stay unchanged.
                                    if (d != null && d.ContainsKey("ch"))
                                    {
                                        // The stored value is the JSON text that checkKey writes;
                                        // it is turned back into UTF-8 bytes because
                                        // DataContractJsonSerializer reads from a stream.
                                        using (var ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(d["ch"])))
                                        {
                                            // The loaded entries are copied into ch, so callers
                                            // keep locking the same instance that is in use.
                                            var loaded = new DataContractJsonSerializer(typeof(Dictionary<int, string>)).ReadObject(ms) as Dictionary<int, string>;
                                            if (loaded != null)
                                            {
                                                ch.Clear();
                                                foreach (var kv in loaded) ch[kv.Key] = kv.Value;
                                            }
                                        }
                                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4381, "Ei.ch_ini", "cacheReadObject:" + (DateTime.Now - t0).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.info), "");
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failed read or parse is logged and swallowed, so the
                                    // seeded entries stay and construction goes on.
                                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4380, "Ei.ch_ini", "cacheEX:" + e.ToString(), SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception), "");
                                }
                            }
                            try
                            {
                                // Close has its own try so that a failure while closing cannot
                                // reach the outer catch; that catch closes db again only when an
                                // earlier step threw.
                                db.Close();
                            }
                            catch
                            {
                            }
                        }
                        else
                        //file
                        {
                            // The callback receives a stream for "Sys_ch" and reads the same JSON
                            // format that the file branch of checkKey writes, where getFileStorage
                            // is called with true instead of false.
                            helper.getFileStorage("Sys_ch", false, (x) =>
                            {
                                var t0 = DateTime.Now;
                                var loaded = new DataContractJsonSerializer(typeof(Dictionary<int, string>)).ReadObject(x) as Dictionary<int, string>;
                                if (loaded != null)
                                {
                                    ch.Clear();
                                    foreach (var kv in loaded) ch[kv.Key] = kv.Value;
                                }
                                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4381, "Ei.ch_ini", "cacheReadObject:" + (DateTime.Now - t0).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.info), "");
                            });
                        }
                    }
                    catch
                    {
                        // Any failure while loading is swallowed once db is closed, so ch keeps
                        // whatever it held at that point and the ignore filter below still runs.
                        if (db != null)
                        {
                            try
                            {
                                db.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Each ignored key is removed under its first matching code only, because
                    // First picks a single entry; a key stored under two codes would keep the
                    // second one.
                    Ei._EFIs4Ignore.ForEach((x) =>
                    {
                        if (ch.ContainsValue(x))
                        {
                            ch.Remove(ch.First((y) => y.Value == x).Key);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Holds the pending save action while one is scheduled; null means no save is queued. It
        /// is read and written only under lock(ch).
        /// </summary>
        static Action actSer_ch = null;
        /// <summary>
        /// Each entry is stored at the current Count, so the codes are 0 to 5 in the order written.
        /// Appending a new name keeps the existing codes, while inserting one would shift every
        /// later code that _T reports and the setter reads.
        /// </summary>
        static void ch_T_ini()
        {
            lock (ch_T)
            {
                if (ch_T.Count == 0)
                {
                    // Ti returns Type.FullName, which for Nullable<T> embeds the
                    // assembly-qualified argument, so the entries are spelled out that way.
                    // Matching is by exact string, and any difference leaves _T null, so T then
                    // sends the full name.
                    ch_T[ch_T.Count] = "System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]";
                    ch_T[ch_T.Count] = "System.Nullable`1[[System.Decimal, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]";
                    ch_T[ch_T.Count] = "System.Nullable`1[[System.Boolean, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]";
                    ch_T[ch_T.Count] = "System.Nullable`1[[System.DateTime, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]";
                    ch_T[ch_T.Count] = "System.String";
                    // This entry matches the Ti of an Ei that knows no type, so such fields get
                    // code 5 as well.
                    ch_T[ch_T.Count] = "";
                }
            }
        }

        /// <summary>
        /// The wrapped live field. While it is set, most properties read from it and the
        /// tec_touch_* setters write into it; while it is null, they use the backing fields below.
        /// </summary>
        private SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo shit;
        /// <summary>
        /// Key code for a detached Ei; it stays -1 until S is set, and getShit looks it up in ch.
        /// </summary>
        private Int32 s = -1;
        private string a;
        private Type t;
        private Object w;
        private Object[] m;
        private string[] f;
        /// <summary>
        /// Children of a detached Ei. Both K and Ko return this list itself when no field is
        /// wrapped, so adding to it builds the tree that getShit walks.
        /// </summary>
        private List<Ei> k = new List<Ei>();
        private List<string[]> l = new List<string[]>();
        /// <summary>
        /// Flag strings of a detached Ei; getShit decodes the KZ:, DP:, CT: and TC:6 entries from
        /// it and checks TC:4 and CT:19 for dates.
        /// </summary>
        private List<string> z = new List<string>();

        /// <summary>
        /// Loads both shared tables before any property uses them; this is the only constructor
        /// that calls ch_T_ini.
        /// </summary>
        public Ei()
        {
            ch_ini();
            ch_T_ini();
        }
        /// <summary>
        /// Wraps s and records p as its ElternInfo, which Z reads later to count siblings. checkKey
        /// needs shit, so it runs after the assignment, and it registers the key in ch before
        /// children or conditions look it up. For the "Allgemein" field, if its flat list has
        /// nld_varx1 but no nld_varx2, two children are inserted at the front of nld_varx1:
        /// nld_varx2, carrying the tec_nld_varx2 pair and UpdateNoetig, and nld_varx3, marked
        /// NurAnzeige. This changes the live tree.
        /// </summary>
        public Ei(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo s, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo p)
        {
            s.ElternInfo = p;
            this.shit = s;
            ch_ini();
            this.checkKey();
            if (s.Schluessel == "Allgemein")
            {
                var flat = hlp.getFlatListOfShit(s);
                if (flat.Any((x) => x.Schluessel == "nld_varx1"))
                {
                    if (!flat.Any((x) => x.Schluessel == "nld_varx2"))
                    {
                        var nld_var01 = flat.First((x) => x.Schluessel == "nld_varx1");
                        var kids = nld_var01.KindInfos;
                        // kids is the same list as nld_var01.KindInfos, so inserting at 0 and then
                        // at 1 leaves nld_varx2 first and nld_varx3 second.
                        kids.Insert(0,new BT_ErfassungsfeldInfo<string>() { Schluessel= "nld_varx2", AnzeigeText = "Benutzer",UpdateNoetig=true, DatenPaare=new List<BT_AuswahlEintrag<string>>(new [] { new BT_AuswahlEintrag<string>() { Schluessel="tec_nld_varx2", Wert=""} }) });
                        nld_var01.KindInfos.Insert(1,new BT_ErfassungsfeldInfo<string>() { Schluessel = "nld_varx3", AnzeigeText = "Abschlussagentur", Kennzeichen = BT_Kennzeichen.NurAnzeige});
                    }
                }
            }
        }
        /// <summary>
        /// Wraps a live field s under parent p like Ei(s, p); t is the type Ti names when the field
        /// itself carries none (a field that is not generic).
        /// </summary>
        public Ei(Type t, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo s, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo p) : this(s, p)
        {
            this.t = t;
        }
        /// <summary>
        /// Internal access to the wrapped field, which K and Kl use to test each child's data
        /// pairs.
        /// </summary>
        internal SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo Shit
        {
            get { return shit; }
            set { shit = value; }
        }
        /// <summary>
        /// Rebuilds a field from the detached values and caches it in shit, so later calls, and
        /// every property, use the built field. Ti picks BT_ErfassungsfeldInfo&lt;T&gt;, W is
        /// parsed into Wert, the Z prefixes become Kennzeichen, DatenPaare and Typ, S is mapped to
        /// the Schluessel through ch, and the children are rebuilt recursively. Any exception is
        /// logged and leaves shit null, so the caller gets null.
        /// </summary>
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo getShit()
        {
            if (shit == null)
            {
                try
                {
                    BT_ErfassungsfeldInfo _s = null;
                    Type t = Type.GetType(Ti);
                    // With no type name at all, the plain base type is used and W is ignored. A
                    // non-empty name that Type.GetType cannot resolve leaves t null;
                    // MakeGenericType then throws and the catch returns null.
                    if (t == null && string.IsNullOrWhiteSpace(Ti))
                    {
                        _s = new BT_ErfassungsfeldInfo();
                    }
                    else
                    {
                        // The generic field is built from the resolved type; for example, Ti
                        // "System.String" gives BT_ErfassungsfeldInfo<string>.
                        _s = (BT_ErfassungsfeldInfo)Activator.CreateInstance(typeof(BT_ErfassungsfeldInfo<>).MakeGenericType(t));
                        if (this.W != null)
                        {


                            // Parse(string) is found by reflection. Nullable<T> has none, so the
                            // underlying type's Parse is used, and tP_t is the type parsing works
                            // with from here on. String has no Parse at all and takes the else
                            // branch further down.
                            MethodInfo tP = t.GetMethod("Parse", new Type[] { typeof(string) });
                            var tP_t = t;
                            if (tP == null && t.Name.StartsWith("Nullable"))
                            {
                                tP_t = t.GetGenericArguments()[0];
                                tP = tP_t.GetMethod("Parse", new Type[] { typeof(string) });
                            }

                            if (tP != null)
                            {
                                var W = this.W.ToString();

                                if (W.StartsWith("/Date("))
                                {
                                    var ticks = long.Parse(W.Substring(6, W.Length - 13).TrimStart(new[] { '0' }));
                                    var d = new DateTime(ticks);
                                }

                                // The value "on", which an HTML checkbox submits by default and
                                // bool.Parse rejects, is read as "true".
                                if (tP_t.Name.Contains("Boolean") && W == "on")
                                {
                                    W = "true";
                                }
                                object o = null;
                                // An empty date becomes null instead of going through Parse.
                                if (tP_t.Name.Contains("Date") && string.IsNullOrWhiteSpace(W))
                                { 
                                    o = null;
                                }
                                else
                                { 
                                    try
                                    {
                                        // L's decimal choice keys and D's values have one "." not followed by exactly three
                                        // digits (0.25, 1.5, 1500.00): read so; a German amount (1.500, 150.000) in the culture.
                                        o = tP_t == typeof(decimal) && !W.Contains(",") && W.Split('.').Length == 2 && W.Split('.')[1].Length != 3 ? decimal.Parse(W, System.Globalization.CultureInfo.InvariantCulture) : tP.Invoke(null, new Object[] { W });
                                        // For date-only fields (TC:4 or CT:19 in Z), a value
                                        // parsed at 00:00 is stored at 12:00. Z emits TC:4 when a
                                        // Min date has hour 12, so noon marks a date without a
                                        // time of day.
                                        if (o is DateTime && tP_t.Name.Contains("Date"))
                                        {
                                            if(this.Z.Contains("TC:4") || this.Z.Contains("CT:19"))
                                            {
                                                var d = (DateTime)o;
                                                if (d.Hour == 0)
                                                    o = (DateTime)o + new TimeSpan(12, 0, 0);
                                            }
                                        }

                                    }
                                    catch
                                    {
                                        // A value that fails to parse becomes null for a Nullable
                                        // type; otherwise it becomes the default of the parse
                                        // type, such as 0, false or DateTime.MinValue.
                                        if (t.Name.StartsWith("Nullable"))
                            	        { 
                                           o = null;
                                        }
                                        else
                                        { 
                                            o = Activator.CreateInstance(tP_t);
                                        }
                            	    }
                                }
                                // Wert is set by reflection because its type depends on the
                                // generic argument chosen above.
                                _s.GetType().GetProperty("Wert").SetValue(_s, o,null);
                            }
                            else if (tP_t == typeof(string))
                            {
                                // String values are passed through helper.eB64 before they are
                                // stored.
                                _s.GetType().GetProperty("Wert").SetValue(_s, helper.eB64(this.W.ToString()), null);
                            }
                        }
                    }
                    // KZ:n names position n in Enum.GetValues order, the same index that
                    // shityEnum2Int emits, and all listed flags are ORed together. For example,
                    // KZ:0 and KZ:3 combine the members at positions 0 and 3. PdfButton is skipped
                    // when Z also carries the data pair PDFBUTTON with the value AKT.
                    foreach (var x in this.Z.Where((x) => x.StartsWith("KZ:")).ToList())
                    {
                        var nx = Enum.GetValues(typeof(BT_Kennzeichen)).Cast<BT_Kennzeichen>().ToArray()[int.Parse(x.Substring(3))];
                        if (nx == BT_Kennzeichen.PdfButton && this.Z.Contains("DP:PDFBUTTON||AKT"))
                            continue;
                        if (_s.Kennzeichen.HasValue)
                        {
                            _s.Kennzeichen = _s.Kennzeichen.Value | nx;
                        }
                        else
                        {
                            _s.Kennzeichen = nx;
                        }
                    }
                    foreach (var x in this.Z.Where((x) => x.StartsWith("DP:")).ToList())
                    {
                        // The split keeps empty parts, so "DP:x||" gives the key x with the value
                        // "", and a value that itself contains "||" keeps only its first part.
                        var d = x.Substring(3).Split(new string[] { "||" }, StringSplitOptions.None);
                        _s.DatenPaare.Add(new BT_AuswahlEintrag<string>(d[0], d[1]));
                    }
                    // Z leaves the ButtonWeitereEingaben pair out of DP: and sends TC:6 instead,
                    // so it is restored here.
                    if (this.Z.Any((x) => x == "TC:6"))
                    {
                        _s.DatenPaare.Add(new BT_AuswahlEintrag<string>("ButtonWeitereEingaben", "ButtonWeitereEingaben"));
                    }
                    // CT: carries the enum's integer value, unlike KZ:, which carries a position.
                    // SingleOrDefault throws if Z holds two CT: entries; Z itself emits at most
                    // one.
                    var kz = this.Z.SingleOrDefault((x) => x.StartsWith("CT:"));
                    if (kz != null)
                    {
                        // Single throws when no BT_Typ member has that number, and the catch then
                        // ends the rebuild with null.
                        var rb = typeof(BT_Typ).GetEnumValues().OfType<BT_Typ>().Single((x) => ((int)x).ToString() == kz.Substring(3));
                        _s.Typ = rb;
                    }
                    lock (ch)
                    {
                        // A code that ch does not contain throws KeyNotFoundException, and the
                        // catch turns that into a null result.
                        _s.Schluessel = ch[this.S];
                    }                       
                    _s.AnzeigeText = this.A;
                    // shit is still null at this point, so K returns the detached list k rather
                    // than wrapped children. A child whose rebuild fails returns null and is
                    // skipped, and the parent is still built.
                    foreach (var k in this.K)
                    {
                        var sk = k.getShit();
                        if (sk != null)
                        { 
                            _s.KindInfos.Add(sk);
                        }
                    }
                    // shit is assigned only now, so every property read above (W, Z, S, A, K)
                    // still came from the backing fields.
                    shit = _s;
                }
                catch(Exception e)
                {
                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4380, "Ei.getShit", e.ToString(), SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception), "");
                    shit = null;
                }
            }
            return shit;
        }
        /// <summary>
        /// Display text. For a wrapped field it is the cleaned AnzeigeText plus the unit,
        /// HTML-encoded; Testantrag gets a fixed text instead. A field marked BLOCKTEXT, or a
        /// detached Ei, returns the stored a. After that, at most one marker is appended: " *" for
        /// a required field and " (optional)" for an optional field carrying tec_KUNDENVERSION.
        /// </summary>
        public string A
        {
            get 
            {
                string r = null;
                SYRIVO.Net.DM.Schnittstelle.BT_Typ? tp;
                if (shit != null && !isblockText)
                {
                    tp = shit.Typ;
                    if (tp != null && tp.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Testantrag)
                    {
                        r = "Bitte wählen Sie „Testantrag = Ja“, wenn Sie das Unterschreiben nur testen möchten und der Antrag nicht in die produktive Verarbeitung soll.";
                    }
                    else
                    {
                        // For example, AnzeigeText "Beitrag <mtl.>" with Einheit "EUR" gives
                        // "Beitrag -mtl.- in EUR". A blank text with a unit gives " in EUR",
                        // because concatenating null adds nothing.
                        r = (string.IsNullOrWhiteSpace(shit.AnzeigeText) ? null : shit.AnzeigeText.Replace("<", "-").Replace(">", "-").Replace("\"", "").Replace("'", ""))
                            + (string.IsNullOrWhiteSpace(shit.Einheit) ? "" : " in " + shit.Einheit);
                    }
                    // After encoding, the entities for CR LF and for the German low and high
                    // quotes are replaced with a space and dashes.
                    r = hlp.HtmlEncode(r).Replace("&#13;&#10;", " ").Replace("&#8222;", "-").Replace("&#8220;", "-"); 
                }
                else
                {
                    r = a;
                }

                if (!string.IsNullOrWhiteSpace(r) && shit != null)
                {
                    // tec_KUNDENVERSION reverses the rule: a required field without it gets " *",
                    // and an optional field with it gets " (optional)", so the two markers never
                    // meet on one field.
                    if (shit.PflichtFeld)
                    {
                        if (!shit.DatenPaare.Any((x) => x.Schluessel == "tec_KUNDENVERSION"))
                        {
                            // Only generic fields are marked; an instance of exactly the base type
                            // is skipped, as are NurAnzeige fields.
                            if (!(this.shit.GetType() == typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo)))
                            {
                                if (!shit.Kennzeichen.HasValue || (shit.Kennzeichen.Value & BT_Kennzeichen.NurAnzeige) == 0)
                                {
                                    tp = this.shit.Typ;
                                    // The & with HasValue makes the test true only for a Typ that
                                    // is set and equals Kopf, so a field with no Typ still gets
                                    // the marker.
                                    if (((tp.GetValueOrDefault() == (SYRIVO.Net.DM.Schnittstelle.BT_Typ.Kopf)) & tp.HasValue) == false)
                                    {
                                        r = r + " *";
                                    }
                                }
                            }
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(r) && shit != null)
                {
                    if (!shit.PflichtFeld)
                    {
                        if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_KUNDENVERSION"))
                        {
                            if (!(this.shit.GetType() == typeof(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo)))
                            {
                                if (!shit.Kennzeichen.HasValue || (shit.Kennzeichen.Value & BT_Kennzeichen.NurAnzeige) == 0)
                                {
                                    tp = this.shit.Typ;
                                    if (((tp.GetValueOrDefault() == (SYRIVO.Net.DM.Schnittstelle.BT_Typ.Kopf)) & tp.HasValue) == false)
                                    {
                                        r = r + " (optional)";
                                    }
                                }
                            }
                        }
                    }
                }

                return r;
            }
            set { a = value; }
        }
        /// <summary>
        /// Keeps an optional integer inside the wrapped field as the data pair tec_touch_B. The
        /// setter removes every copy before adding, so there is at most one, and null just removes
        /// it. On a detached Ei the getter returns null and the setter stores nothing. Z filters
        /// the pair out, so it does not also travel as DP:.
        /// </summary>
        public int? B
        {
        	get
        	{
                if (shit != null)
                {
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_B"))
                    {
                        return int.Parse(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_B").Wert);
                    }
                }
                return null;
        	}
        	set
        	{
                if (shit != null)
                {
                    while (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_B"))
                    {
                        shit.DatenPaare.Remove(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_B"));
                    }
                    if (value != null)
                    { 
                        shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_B", value.Value.ToString()));
                    }
                }
        	}
        }
        public string Mldng { get; set; }
        /// <summary>
        /// True when the field carries tec_touch_BLOCKTEXT; A then returns the stored a instead of
        /// the field's own text.
        /// </summary>
        bool isblockText
        {
            get
            {
                if (shit != null)
                {
                    return shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_BLOCKTEXT");
                }
                return false;
            }
        }
        /// <summary>
        /// Adds the marker once; repeated calls change nothing, and a detached Ei stores nothing.
        /// After this call, A's setter decides the text that a wrapped field shows.
        /// </summary>
        public void SetBlockText()
        {
            if (shit != null)
            {
                if (!shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_BLOCKTEXT"))
                { 
                    shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_BLOCKTEXT", ""));
                }
            }
        }

        /// <summary>
        /// For a wrapped field the code comes from checkKey, which also registers a key not seen
        /// before; the setter changes only the detached s, which a wrapped Ei ignores.
        /// </summary>
        public int S
        {
            get{
                if(shit==null)
                    return s;
                else
                return checkKey();}
            set{s= value;}
        }

        /// <summary>
        /// Returns the ch code of the wrapped Schluessel and adds the key as the highest code plus
        /// one when it is missing; for example, with codes 0 to 40 present, a new key gets 41.
        /// Adding a key also schedules a background save of the whole table. Lookup is by value, so
        /// each call scans the table, and shit must be set before the call.
        /// </summary>
        private int checkKey()
        {
            lock (ch)
            {
                if (!ch.ContainsValue(shit.Schluessel))
                {
                    ch.Add(ch.Keys.Max() + 1, shit.Schluessel);
                    // Saving is batched: only one save task is pending at a time. It waits one
                    // second so keys added in a burst are written in a single save. Clearing
                    // actSer_ch before the table is serialized lets the next new key schedule
                    // another save.
                    if (actSer_ch == null)
                    {
                        actSer_ch = () =>
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(1000);
                                lock (ch)
                                { actSer_ch = null; }
                                var jSer = new DataContractJsonSerializer(typeof(Dictionary<int, string>));
                                if (helper.useDB)
                                {
                                    using (var ms = new System.IO.MemoryStream())
                                    {
                                        lock (ch)
                                        { jSer.WriteObject(ms, ch); }
                                        // GetBuffer returns the whole internal buffer, which can
                                        // be longer than the data, so only the first Length bytes
                                        // are decoded.
                                        var ch_str = System.Text.Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                                        // The JSON is written under the "ch" name that ch_ini
                                        // reads back from the same record.
                                        helper.doDB((x) => x.in_up_Tnet_udat(Guid.Empty.ToString(), Guid.Empty.ToString(), "ch", ch_str), true);
                                    }
                                }
                                else
                                {
                                    // File counterpart of the database save; it passes true where
                                    // ch_ini's read passes false, under the same "Sys_ch" name.
                                    helper.getFileStorage("Sys_ch", true, (x) =>
                                    {
                                        lock (ch)
                                        { jSer.WriteObject(x, ch); }
                                    });
                                }
                            }
                            catch (Exception e)
                            {
                                // A failed save is only logged here and is not retried.
                                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4380, "Ei.checkKey", "cacheWriteEX:" + e.ToString(), SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception), "");
                            }
                        };
                        // The action runs on a task and uses only static state, so it does not
                        // keep the creating Ei alive.
                        new TaskFactory().StartNew(actSer_ch);
                    }
                }
                return ch.First((x) => x.Value == shit.Schluessel).Key;
            }
        }
        /// <summary>
        /// The type as sent: null when _T finds a code, so the short code replaces the long name,
        /// and otherwise the full name. Setting T sets Ti.
        /// </summary>
        public string T
        {
            get{
                if (_T != null)
                    return null;
                else
                    return Ti;
            }
            set{Ti = value;}
        }

        /// <summary>
        /// IgnoreDataMember keeps the full name out of serialized output, where T and _T carry the
        /// type instead.
        /// </summary>
        [IgnoreDataMember]
        public string Ti
        {
            // For a wrapped generic field this is the type argument's FullName; for example,
            // BT_ErfassungsfeldInfo<decimal?> gives the Nullable decimal name that ch_T lists at
            // code 1. The t set by the three-argument constructor or by the setter is the
            // fallback.
            get{
                if (this.shit == null)
                {
                    if (this.t != null)
                        return this.t.FullName;
                    else
                        return "";
                }
                else
                {
                    var shit_t = this.shit.GetType();
                    if (shit_t.IsGenericType)
                    {
                        return shit_t.GetGenericArguments()[0].FullName;
                    }
                    else
                    if (this.t != null)
                    {
                        return this.t.FullName;
                    }
                    return "";
                }
            }
            set
            {
                // A blank value is ignored. A name that Type.GetType cannot resolve sets t to
                // null, and Ti then reports "" for a detached Ei.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    this.t = Type.GetType(value);
                }
            }
        }
        /// <summary>
        /// The getter returns the position of Ti in ch_T, or null. The setter takes a known code
        /// and sets Ti to that table entry; null and unknown codes are ignored. For example, a
        /// string field has Ti "System.String", so _T is 4 and T is null.
        /// </summary>
        public int? _T
        {
            get
            {
                if (ch_T.ContainsValue(this.Ti))
                    return ch_T.First((x) => x.Value == this.Ti).Key;
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    if (ch_T.ContainsKey(value.Value))
                        this.Ti = ch_T[value.Value];
                }
            }
        }
        

        /// <summary>
        /// For a wrapped field the value comes from its Wert property, and a DateTime is turned
        /// into "dd.MM.yyyy HH:mm" text, which is what getShit later hands to the type's Parse.
        /// Without a Wert property, or without a wrapped field, the detached w is returned. The
        /// setter writes only w and never changes a wrapped field.
        /// </summary>
        public Object W
        {
            get 
            {
                if (this.shit == null)
                    return w;
                else
                {
                    var pW = this.shit.GetType().GetProperty("Wert");
                    if (pW != null)
                    {
                        var o = pW.GetValue(this.shit, null);
                        if (o is DateTime)
                        { 
                            return ((DateTime)o).ToString("dd.MM.yyyy HH:mm");
                        }
                        return o;
                    }
                    else
                        return this.w;
                }
            }
            set { w = value; }
        }
        /// <summary>
        /// Min and Max as a two-element array when the field type defines both properties; dates
        /// are formatted date-only, unlike W, which includes the time. The translated conditions
        /// address these values as M[0] and M[1].
        /// </summary>
        public Object[] M
        {
            get 
            {
                if (this.shit == null)
                    return this.m;
                else
                {
                    var pMin = this.shit.GetType().GetProperty("Min");
                    var pMax = this.shit.GetType().GetProperty("Max");
                    if (pMin != null && pMax != null)
                    {
                        var rv = new object[2];
                        var Min = pMin.GetValue(this.shit, null);
                        if (Min is DateTime)
                        {
                            rv[0] = ((DateTime)Min).ToString("dd.MM.yyyy");
                        }
                        else
                        {
                            rv[0] = Min;
                        }
                        var Max = pMax.GetValue(this.shit, null);
                        if (Max is DateTime)
                        {
                            rv[1] = ((DateTime)Max).ToString("dd.MM.yyyy");
                        }
                        else
                        {
                            rv[1] = Max;
                        }
                        return rv;
                    }
                    else
                        return this.m;
                }
            }
            set { m = value; }
        }
        /// <summary>
        /// Error texts for Min and Max, read by reflection. The FEHLER marker, a detached Ei or a
        /// type without both properties returns the stored f.
        /// </summary>
        public string[] F
        {
            get
            {
                if (this.shit == null || this.isblockFehler)
                    return this.f;
                else
                {
                    var pMin = this.shit.GetType().GetProperty("MinFehlerText");
                    var pMax = this.shit.GetType().GetProperty("MaxFehlerText");
                    if (pMin != null && pMax != null)
                        return new string[] { pMin.GetValue(this.shit, null) as string, pMax.GetValue(this.shit, null) as string };
                    else
                        return this.f;
                }
            }
            set { f = value; }
        }
        /// <summary>
        /// Static variant for callers that hold a field but no Ei. It ignores the FEHLER marker and
        /// returns null when either property is missing.
        /// </summary>
        public static string[] getFehler(dynamic shit)
        {
            string[] r = null;
            PropertyInfo pMin = shit.GetType().GetProperty("MinFehlerText");
            PropertyInfo pMax = shit.GetType().GetProperty("MaxFehlerText");
            if (pMin != null && pMax != null)
                return new string[] { pMin.GetValue(shit, null) as string, pMax.GetValue(shit, null) as string };
            else
                return r;
        }

        /// <summary>
        /// Same storage pattern as B, using the data pair tec_touch_F, which Z also filters out.
        /// </summary>
        public int? Fi
        {
            get
            {
                if (shit != null)
                {
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_F"))
                    {
                        return int.Parse(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_F").Wert);
                    }
                }
                return null;
            }
            set
            {
                if (shit != null)
                {
                    while (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_F"))
                    {
                        shit.DatenPaare.Remove(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_F"));
                    }
                    if (value != null)
                    {
                        shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_F", value.Value.ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// True when the field carries tec_touch_FEHLER; F then returns the stored f instead of the
        /// field's error texts.
        /// </summary>
        bool isblockFehler
        {
            get
            {
                if (shit != null)
                {
                    return shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_FEHLER");
                }
                return false;
            }
        }
        /// <summary>
        /// Adds the FEHLER marker once; a detached Ei stores nothing.
        /// </summary>
        public void SetBlockFehler()
        {
            if (shit != null)
            {
                if (!shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_FEHLER"))
                {
                    shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_FEHLER", ""));
                }
            }
        }

        /// <summary>
        /// The field's conditions as client script: each Bedingungen tuple becomes three translated
        /// strings. Tuples whose first part translates to empty text are dropped, and an empty
        /// result becomes null. The BLOCKBEDINGUNG marker suppresses the whole list, and the setter
        /// discards its value, so conditions only flow out of this property.
        /// </summary>
        public string[][] zB
        {
            get
            {
                if (shit != null)
                {
                    if (shit.Bedingungen != null && shit.Bedingungen.Count > 0)
                    {
                        if (!isblockBedingung)
                        {
                            var l = shit.Bedingungen.Select((x) => new string[] { translateCondition(x.Item1), translateCondition(x.Item2), translateCondition(x.Item3) }).ToList();
                            // Only the first part decides; a kept tuple can still have an empty
                            // second or third part.
                            foreach (var x in l.Where((x) => x[0].Length == 0).ToList())
                            {
                                l.Remove(x);
                            }
                            if (l.Count == 0)
                                return null;
                            return l.ToArray();
                        }
                    }
                }
                
                return null;
            }
            set { }
        }
        /// <summary>
        /// Same translation as zB for any field, without the BLOCKBEDINGUNG check; a null field or
        /// a field without conditions gives null.
        /// </summary>
        public static string[][] getBedingungen(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo shit)
        {
            if (shit != null)
            {
                if (shit.Bedingungen != null && shit.Bedingungen.Count > 0)
                {
                    var l = shit.Bedingungen.Select((x) => new string[] { translateCondition(x.Item1), translateCondition(x.Item2), translateCondition(x.Item3) }).ToList();
                    foreach (var x in l.Where((x) => x[0].Length == 0).ToList())
                    {
                        l.Remove(x);
                    }
                    if (l.Count == 0)
                        return null;
                    return l.ToArray();
                }
            }
            return null;
        }
        /// <summary>
        /// Same storage pattern as B, using the data pair tec_touch_zB.
        /// </summary>
        public int? zBi
        {
            get
            {
                if (shit != null)
                {
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_zB"))
                    {
                        return int.Parse(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_zB").Wert);
                    }
                }
                return null;
            }
            set
            {
                if (shit != null)
                {
                    while (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_zB"))
                    {
                        shit.DatenPaare.Remove(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_zB"));
                    }
                    if (value != null)
                    {
                        shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_zB", value.Value.ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// True when the field carries tec_touch_BLOCKBEDINGUNG, which makes zB return null.
        /// </summary>
        bool isblockBedingung
        {
            get
            {
                if (shit != null)
                {
                    return shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_BLOCKBEDINGUNG");
                }
                return false;
            }
        }
        /// <summary>
        /// Adds the BLOCKBEDINGUNG marker once; a detached Ei stores nothing.
        /// </summary>
        public void SetBlockBedingung()
        {
            if (shit != null)
            {
                if (!shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_BLOCKBEDINGUNG"))
                {
                    shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_BLOCKBEDINGUNG", ""));
                }
            }
        }
        /// <summary>
        /// Returns the script form of one condition, or empty text when the parser marks it invalid
        /// because a path part is missing from ch. An exception is logged together with the input
        /// text, and empty text is returned.
        /// </summary>
        static string translateCondition(string b)
        {
            try
            {
                var cp = new ConditionParser(b);
                var r = cp.translated;
                if (!cp.valid)
                {
                    return "";
                }
                return r;
            }
            catch (Exception e)
            {
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4380, "Ei.Conditionparser", "translateCondition(" + b + "):" + e.ToString(), SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception), "");
            }
            return "";
        }
        /// <summary>
        /// Splits a condition at its leftmost operator into me (the text before it), op and other
        /// (a parser for the rest), giving a right-leaning chain. For example,
        /// "a.Wert==1&amp;&amp;b.Wert!=2" becomes "a.Wert" ==, then "1" &amp;&amp;, then "b.Wert"
        /// != "2".
        /// </summary>
        internal class ConditionParser
        { 
            /// <summary>
            /// Only the first occurrence of each operator is found. When two start at the same
            /// index, the one listed first wins because OrderBy is stable, so "==" is preferred
            /// over "=" at the same position.
            /// </summary>
            static string[] operators = new[] { "==", "!=", ";", "+=", "-=", "=", "||", "&&" };
            static List<Tuple<string, int>> operatorSearch(string parseString)
            {
                var ret = new List<Tuple<string, int>>();
                foreach (var x in operators)
                {
                    var r = parseString.IndexOf(x);
                    if (r > -1)
                    {
                        ret.Add(new Tuple<string, int>(x, r));
                    }
                }
                return ret;
            }
            internal ConditionParser(string a)
            {
                this.valid = true;
                this.ignoreMe = false;
                // null is treated as empty text, giving a single node with an empty me.
                if(a == null) a = "";
                var ol = operatorSearch(a);
                if (ol.Count > 0)
                { 
                    var bo = ol.OrderBy((x) => x.Item2).First();
                    me = a.Substring(0, bo.Item2);
                    op = bo.Item1;
                    var index = bo.Item2 + bo.Item1.Length;
                    other = new ConditionParser(a.Substring(index));
                }
                else
                {
                    me = a;
                }
            }
            /// <summary>
            /// Text before the operator: either a dotted key path ending in a member name, or a
            /// literal.
            /// </summary>
            internal string me { get; set; }
            internal string op { get; set; }
            internal ConditionParser other { get; set; }
            internal bool valid { get; set; }
            /// <summary>
            /// Set by the parent when it has used this node's me as its own argument; the parent
            /// then continues with this node's op and other.
            /// </summary>
            internal bool ignoreMe { get; set; }

            

            /// <summary>
            /// Builds the script text recursively. Every path part except the last is replaced by
            /// its ch code inside CondData.getD('...'). The last part selects a member (.W, .A,
            /// .M[0], .M[1]) or an action (setWc, addZ or remZ), and the rest of the chain is
            /// appended. For example, with codes Tarif=17 and Beitrag=42, "Tarif.Beitrag.Wert==5"
            /// gives "CondData.getD('17.42').W==5".
            /// </summary>
            internal string translated
            {
                get
                {
                    try
                    {
                        var m = this;
                        var r = "";
                        var s = new string[] { };
                        // A quoted literal such as "\"Ja\"" becomes the single element 'Ja', so
                        // the key loop is skipped and the last branch appends it in single quotes.
                        if (m.me.Trim(new char[] { '(', ')' }).StartsWith("\"") && m.me.Trim(new char[] { '(', ')' }).EndsWith("\""))
                        { 
                            s = new string[1] { "'" + m.me.Trim(new char[] { '\\', '"', '(', ')' }) + "'" };
                        }
                        else
                        {
                            // Leading spaces and "(" and trailing ")" are trimmed before splitting
                            // at dots, so "(Kunde.Wert" gives Kunde and Wert.
                            s = m.me.TrimStart(new char[] { ' ', '(' }).TrimEnd(new char[] { ')' }).Split(new char[] { '.' });                            
                        }
                        // Each part before the last must be a known Schluessel; an unknown part is
                        // left out of the path and clears valid, which makes translateCondition
                        // return empty text.
                        for (int x = 0; x < s.Length - 1; x++)
                        {
                            lock (ch)
                            {
                                if (ch.Values.Contains(s[x]))
                                {
                                    r = r + ch.First((y) => y.Value == s[x]).Key + ".";
                                }
                                else
                                {
                                    valid = false;
                                }
                            }
                        }
                        var push = true;
                        if (r.Length > 0)
                        {
                            // After the loop r ends with a dot, which is cut off before the path
                            // is wrapped.
                            r = "CondData.getD('" + r.Substring(0, r.Length - 1) + "')";
                        }
                        var se = s.LastOrDefault();
                        if (se == "Wert")
                        {
                            // An assignment becomes setWc(value): the next node is used as the
                            // argument, its translation is cut at the first ";", and the chain
                            // continues after it. With codes A=5 and B=6, "A.Wert=3;B.Wert=4"
                            // gives "CondData.getD('5').setWc(3);CondData.getD('6').setWc(4)".
                            if (m.op == "=")
                            {
                                push = false;
                                if (m.other != null)
                                { 
                                    m.other.ignoreMe = true;
                                }
                                var otherT = m.other.translated;
                                var semik_pos = otherT.IndexOf(";");
                                if (semik_pos > -1)
                                {
                                    otherT = otherT.Substring(0, semik_pos);
                                }
                                r = r + ".setWc(" + otherT + ")";
                            }
                            else
                            {
                                r += ".W";
                            }
                        }
                        else
                            if (se == "AnzeigeText")
                            {
                                r += ".A";
                            }
                            else
                                if (se == "UpdateNoetig")
                                {
                                    // The right-hand text is searched case-insensitively for
                                    // "true" or "false" anywhere in it, and the operator is not
                                    // checked. TC:1 is the flag Z emits from UpdateNoetig, so the
                                    // client toggles it directly.
                                    push = false;
                                    if (m.other != null)
                                    { 
                                        m.other.ignoreMe = true;
                                    }
                                    if (m.other.me.IndexOf("true", StringComparison.CurrentCultureIgnoreCase) > -1)
                                    {
                                        r += ".addZ('TC:1')";
                                    }
                                    else
                                        if(m.other.me.IndexOf("false", StringComparison.CurrentCultureIgnoreCase) > -1)
                                        {
                                        r += ".remZ('TC:1')";
                                        }
                                }
                                else
                                    if (se == "PflichtFeld")
                                    {
                                        // Same as UpdateNoetig, using TC:2, the flag Z emits for
                                        // PflichtFeld.
                                        push = false;
                                        if (m.other != null)
                                        {
                                            m.other.ignoreMe = true; 
                                        }
                                        if (m.other.me.IndexOf("true", StringComparison.CurrentCultureIgnoreCase) > -1)
                                        {
                                            r += ".addZ('TC:2')";
                                        }
                                        else
                                            if (m.other.me.IndexOf("false", StringComparison.CurrentCultureIgnoreCase) > -1)
                                            {
                                                r += ".remZ('TC:2')";
                                            }
                                    }
                                    else
                                        if (se == "Kennzeichen")
                                        {
                                            // The right-hand side is a "|"-separated list of flag
                                            // names turned into KZ: positions. "+=" adds each one,
                                            // "-=" removes each one, and any other operator adds
                                            // nothing. For example, "X.Kennzeichen+=Button" gives
                                            // one addZ call with Button's position.
                                            push = false;
                                            if (m.other != null)
                                            {
                                                m.other.ignoreMe = true;
                                            }
                                            var syiar = Ei.shityEnum2Int(m.other.me);
                                            foreach (var p in syiar)
                                            {
                                                if (m.op == "+=")
                                                {
                                                    r = r + ".addZ('KZ:" + p.ToString() + "')";
                                                }
                                                else
                                                {
                                                    if (m.op == "-=")
                                                    {
                                                        r = r + ".remZ('KZ:" + p.ToString() + "')";
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            if (se == "Min")
                                            {
                                                r += ".M[0]";
                                            }
                                            else
                                                if (se == "Max")
                                                {
                                                    r += ".M[1]";
                                                }
                                                else
                                                    if (se.Trim(new char[] { '\\','"', '\'' }).Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        r += "false";
                                                    }
                                                    else
                                                        if (se.Trim(new char[] { '\\','"', '\''}).Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            r += "true";
                                                        }
                                                        else
                                                            if(!string.IsNullOrWhiteSpace(se) && !se.StartsWith("\""))
                                                            {
                                                                r += se.Replace("\\", "").Replace("\n", "\\n");
                                                            }
                        // The operator is appended unless the branch above already used it.
                        if (push)
                        {
                            if (m.op != null)
                            {
                                r += m.op;
                            }
                        }

                        // When the next node was used as an argument, its me is skipped and only
                        // its operator and remainder are appended.
                        if (m.other != null && m.other.ignoreMe)
                        {
                            if (m.other.other != null)
                                r += m.other.op + m.other.other.translated;
                        }
                        else
                        { 
                            if (m.other != null)
                                r += m.other.translated;
                        }
                        return r;
                    }
                    catch(Exception e)
                    {
                        // An exception inside a child node is caught there and makes that child
                        // contribute empty text, while the parent keeps the rest of its result.
                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4380, "Ei.Conditionparser", "translated:" + e.ToString(), SYRIVO.Service.ConfigCollection.Log_severity.logic_Exception), "");
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// A fresh list of new wrappers is built on every read, each with this field as parent and
        /// each running checkKey, and children whose key is in _EFIs4Ignore are left out.
        /// IgnoreDataMember keeps this list out of serialized output; K and Kl carry the children
        /// instead.
        /// </summary>
        [IgnoreDataMember]
        public List<Ei> Ko
        {
        	get
        	{
                if (shit != null)
                {
                    return shit.KindInfos.Where((x) => !Ei._EFIs4Ignore.Contains(x.Schluessel)).Select((x) => new Ei(x, this.shit)).ToList();
                }
                return k;
        	}
        }
        /// <summary>
        /// Children without the tec_same data pair; children that have it are sent only as codes
        /// through Kl.
        /// </summary>
        public List<Ei> K
        {
            get
            {
                if (shit != null)
                {
                    return Ko.Where((x) => x.Shit == null || !x.Shit.DatenPaare.Any((y)=> y.Schluessel == "tec_same")).ToList();
                }
                return k;
            }
        }
        /// <summary>
        /// One [code, same] pair for every entry of Ko, with same set to 1 for tec_same and 0
        /// otherwise. For example, children with codes 7 and 9, where the second has tec_same, give
        /// [[7,0],[9,1]].
        /// </summary>
        public List<int[]> Kl // key & same
        {
            get
            {
                return Ko.Select((x) => new [] { x.S, x.Shit.DatenPaare.Any((y)=> y.Schluessel == "tec_same")?1:0 }).ToList();
            }
        }
        /// <summary>
        /// The choice list as [key, text] pairs; the first of the four list types that returns
        /// non-null decides. A decimal? key written with a comma gets a dot and loses trailing
        /// zeros and a trailing dot, so "1,50" becomes 1.5 and "2,00" becomes 2. A key without a
        /// comma loses only a trailing dot. The LISTE marker, a detached Ei or a field without a
        /// list returns the stored l.
        /// </summary>
        public List<string[]> L
        {
            get
            {
                if (shit == null || isblockListe)
                    return l;
                else
                {
                    if (shit.GetAuswahlListe<string>() == null && shit.GetAuswahlListe<int?>() == null && shit.GetAuswahlListe<decimal?>() == null && shit.GetAuswahlListe<decimal>() == null)
                    {
                        return l;
                    }
                    else
                            if(shit.GetAuswahlListe<string>() != null)
                            {
                                return shit.GetAuswahlListe<string>().Select((x) => new string[] { x.Schluessel, x.Wert }).ToList();
                            }
                            else
                                if (shit.GetAuswahlListe<int?>() != null)
                                {
                                    return shit.GetAuswahlListe<int?>().Select((x) => new string[] { x.Schluessel != null ? x.Schluessel.Value.ToString() : null, x.Wert }).ToList();
                                }
                                else
                                    if (shit.GetAuswahlListe<decimal?>() != null)
                                    {
                                        return shit.GetAuswahlListe<decimal?>().Select((x) => new string[] { x.Schluessel != null ? x.Schluessel.Value.ToString().Contains(",") ? x.Schluessel.Value.ToString().Replace(",", ".").TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' }) : x.Schluessel.Value.ToString().Replace(",", ".").TrimEnd(new char[] { '.' }) : null, x.Wert }).ToList();
                                    }
                                    else
                                        if (shit.GetAuswahlListe<decimal>() != null)
                                        {
                                            return shit.GetAuswahlListe<decimal>().Select((x) => new string[] { x.Schluessel.ToString(), x.Wert }).ToList();  
                                        }
                                        else
                                            return l;
                }
            }
        }
        /// <summary>
        /// Static variant without the LISTE check or a detached fallback; an empty list stands for
        /// no list. A decimal? key is formatted with "0.#", keeping at most one fractional digit,
        /// so 1.50 gives 1.5 and 2.00 gives 2.
        /// </summary>
        public static List<string[]> getAuswahlListe(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo shit)
        {
            var l = new List<string[]>();
            if (shit.GetAuswahlListe<string>() == null && shit.GetAuswahlListe<int?>() == null && shit.GetAuswahlListe<decimal?>() == null && shit.GetAuswahlListe<decimal>() == null)
            {
                return l;
            }
            else
                if (shit.GetAuswahlListe<string>() != null)
                {
                    return shit.GetAuswahlListe<string>().Select((x) => new string[] { x.Schluessel, x.Wert }).ToList();
                }
                else
                    if (shit.GetAuswahlListe<int?>() != null)
                    {
                        return shit.GetAuswahlListe<int?>().Select((x) => new string[] { x.Schluessel != null ? x.Schluessel.Value.ToString() : null, x.Wert }).ToList();
                    }
                    else
                        if (shit.GetAuswahlListe<decimal?>() != null)
                        {
                            return shit.GetAuswahlListe<decimal?>().Select((x) => new string[] { x.Schluessel != null ? x.Schluessel.Value.ToString("0.#").Replace(",", ".") : null, x.Wert }).ToList();
                        }
                        else
                            if (shit.GetAuswahlListe<decimal>() != null)
                            {
                                return shit.GetAuswahlListe<decimal>().Select((x) => new string[] { x.Schluessel.ToString(), x.Wert }).ToList();
                            }
                            else
                                return l;
        }
        /// <summary>
        /// Same storage pattern as B, using the data pair tec_touch_L.
        /// </summary>
        public int? Li
        {
            get
            {
                if (shit != null)
                {
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_L"))
                    {
                        return int.Parse(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_L").Wert);
                    }
                }
                return null;
            }
            set
            {
                if (shit != null)
                {
                    while (shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_L"))
                    {
                        shit.DatenPaare.Remove(shit.DatenPaare.First((x) => x.Schluessel == "tec_touch_L"));
                    }
                    if (value != null)
                    {
                        shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_L", value.Value.ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// True when the field carries tec_touch_LISTE, which makes L return the stored l.
        /// </summary>
        bool isblockListe
        {
            get
            {
                if (shit != null)
                {
                    return shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_LISTE");
                }
                return false;
            }
        }
        /// <summary>
        /// Adds the LISTE marker once; a detached Ei stores nothing.
        /// </summary>
        public void SetBlockListe()
        {
            if (shit != null)
            {
                if (!shit.DatenPaare.Any((x) => x.Schluessel == "tec_touch_LISTE"))
                {
                    shit.DatenPaare.Add(new SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_touch_LISTE", ""));
                }
            }
        }
        
        /// <summary>
        /// Flag strings for the wrapped field, each with a short prefix that getShit or the client
        /// reads: KZ: flag positions, CT: type value, DP: data pairs, TC: special cases, ZF: number
        /// formats, RID: and BLP: for document buttons, URL: and TIP: for video, U:, I:, slUD, FL
        /// width and PG: group. Reading Z can change the live field's Kennzeichen. A detached Ei
        /// returns the stored list.
        /// </summary>
        public List<string> Z{
        	get{
                if (shit != null)
                {
                    var r = new List<string>();
                    // A field with children other than the three message kinds, whose parent has
                    // fewer than two children, that is not already full width and not a Button,
                    // gets UeberDieGanzeBreite added to its live Kennzeichen, so the KZ: list
                    // below includes that flag.
                    if (shit.KindInfos.Count((x) => !(new string[] { "Fehler", "Warnung", "Hinweis" }.Contains(x.Schluessel))) > 0)
                    {
                        if (shit.Kennzeichen == null || !shit.Kennzeichen.Value.HasFlag(BT_Kennzeichen.UeberDieGanzeBreite))
                        { 
                            if (shit.ElternInfo != null && shit.ElternInfo.KindInfos.Count < 2)
                            {
                                if (shit.Kennzeichen == null || !shit.Kennzeichen.Value.HasFlag(BT_Kennzeichen.Button))
                                {
                                    shit.Kennzeichen = shit.Kennzeichen == null ? BT_Kennzeichen.UeberDieGanzeBreite : shit.Kennzeichen.Value | BT_Kennzeichen.UeberDieGanzeBreite;
                                }
                            }
                        }
                    }
                    if (shit.Kennzeichen != null)
                    {
                        foreach (var x in shityEnum2Int(shit.Kennzeichen.Value))
                        {
                            // The flag at position 12 is left out for the key
                            // BeratungAbweichendeAbsicherungBegruendung only.
                            if (shit.Schluessel != "BeratungAbweichendeAbsicherungBegruendung" || x != 12)
                            { 
                                r.Add("KZ:" + x.ToString());
                            }
                        }
                    }
                    if (shit.Typ != null)
                    {
                        r.Add("CT:" + ((int)shit.Typ.Value).ToString());
                    }
                    // The data pairs named here are left out because other properties or prefixes
                    // carry them; every other pair goes out as DP:key||value, which getShit splits
                    // back.
                    foreach(var x in shit.DatenPaare.Where((x) => x.Schluessel != "tec_touch_BLOCKTEXT" && x.Schluessel != "FeldlaengeHTML" && x.Schluessel != "tec_touch_B" && x.Schluessel != "tec_touch_BLOCKBEDINGUNG" && x.Schluessel != "tec_touch_zB" && x.Schluessel != "tec_touch_L" && x.Schluessel != "tec_touch_LISTE" && x.Schluessel != "tec_touch_F" && x.Schluessel != "tec_touch_FEHLER" && x.Schluessel != "tec_FZT:4" && x.Schluessel != "tec_nld_varx2" && x.Schluessel !=  "ButtonWeitereEingaben" && x.Schluessel != "tec_UID" && x.Schluessel != "tec_INFOBUTTON" && x.Schluessel != "tec_blPDFName" && x.Schluessel != "tec_blBiproName" && x.Schluessel != "tec_blVideoName" && x.Schluessel != "tec_slowUpdate" && x.Schluessel != "tec_KUNDENVERSION"))
                    {
                        r.Add("DP:" + x.Schluessel + "||" + x.Wert);
                    }
                    // TC:1 is left out only when UpdateNoetig is false and the field is none of
                    // the listed types, not NurAnzeige and not one of the named buttons. A null
                    // Typ counts as none of the listed types.
                    if (!(shit.UpdateNoetig == false && shit.Typ != BT_Typ.Integer && shit.Typ != BT_Typ.ButtonSenden && shit.Typ != BT_Typ.PDFSignatur && !(shit.Kennzeichen != null && shit.Kennzeichen.Value.HasFlag(BT_Kennzeichen.NurAnzeige)) && shit.Typ != BT_Typ.Dropdown && shit.Typ != BT_Typ.DropdownPflicht && shit.Typ != BT_Typ.Button && shit.Typ != BT_Typ.AuswahllisteAlsRadiobuttons && shit.Schluessel != "ButtonModulWechsel" && shit.Schluessel != "ButtonModulBUKompassWechsel" && shit.Schluessel != "ButtonModulRentenkompassWechsel" && shit.Schluessel != "ButtonZuFirmaWechseln" && shit.Schluessel != "ButtonZuKundeWechseln"))
                    {
                        r.Add("TC:1");
                    }
                    if (shit.PflichtFeld)
                    { 
                        r.Add("TC:2");
                    }
                    if (shit.Schluessel == "AnschreibenIndividuellFreitext")
                    {
                        r.Add("TC:3"); // textblock
                    }
                    if (shit.Schluessel == "Allgemein")
                    {
                        r.Add("TC:4");
                    }
                    // tec_FZT:4 is filtered out of DP: above and is sent as FZT:4 instead;
                    // tec_nld_varx2 and ButtonWeitereEingaben are sent as TC:5 and TC:6 in the
                    // same way.
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_FZT:4"))
                    {
                        r.Add("FZT:4");
                    }
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_nld_varx2"))
                    {
                        r.Add("TC:5");
                    }
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "ButtonWeitereEingaben"))
                    {
                        r.Add("TC:6");
                    }
                    if (shit.Schluessel == "EMailWiederholen")
                    {
                        r.Add("TC:7");
                    }
                    // AnzeigeFormat exists only on some field types, so it is found by reflection
                    // and read dynamically. Known patterns map to ZF codes, and an unknown pattern
                    // adds nothing and is logged as a problem. With no format, a type whose name
                    // contains System.Decimal gets ZF:12, the same code as "#,##0.00".
                    if(shit.GetType().GetProperties().Any((x)=>x.Name == "AnzeigeFormat"))
                    {
                        var AF = (string)((dynamic)this.shit).AnzeigeFormat;
                        if (!string.IsNullOrWhiteSpace(AF))
                        {
                            if (AF == "#,##0")
                            {
                                r.Add("ZF:1");
                            }
                            else
                                    if (AF == "00000")
                                    {
                                        r.Add("ZF:2");
                                    }
                                    else
                                        if (AF == "###0.0")
                                        {
                                            r.Add("ZF:3");
                                        }
                                        else
                                            if (AF == "000 000 000 000")
                                            {
                                                r.Add("ZF:4");
                                            }
                                            else
                                                if (AF == "000 000 00")
                                                {
                                                    r.Add("ZF:5");
                                                }
                                                else
                                                    if (AF == "#,##0.00")
                                                    {
                                                        r.Add("ZF:12");
                                                    }
                                                    else
                                                        if (AF == "#,##0.000")
                                                        {
                                                            r.Add("ZF:7");
                                                        }
                                                        else
                                                            if (AF == "#,##0.0000")
                                                            {
                                                                r.Add("ZF:8");
                                                            }
                                                            else
                                                                if (AF == "#,##0.00000")
                                                                {
                                                                    r.Add("ZF:9");
                                                                }
                                                                else
                                                                    if (AF == "#,##0.000000")
                                                                    {
                                                                        r.Add("ZF:10");
                                                                    }
                                                                    else
                                                                        if (AF == "###0")
                                                                        {
                                                                            r.Add("ZF:11");
                                                                        }
                                                                        else
                                                                            if (AF == "###0.00")
                                                                            {
                                                                                r.Add("ZF:6");
                                                                            }
                                                                            else
                                                                                if (AF == "000")
                                                                                {
                                                                                    r.Add("ZF:13");
                                                                                }
                                                                                else
                                                                                    if (AF == "0000")
                                                                                    {
                                                                                        r.Add("ZF:14");
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4381, "Ei.Z", "nicht unterstütztes ZahlenFormat:" + AF, SYRIVO.Service.ConfigCollection.Log_severity.problem), "");
                                                                                    }
                        }
                        else
                        {
                            if (shit.GetType().FullName.ToUpper().IndexOf("SYSTEM.DECIMAL") > -1)
                            {
                                r.Add("ZF:12"); // 2 Stellen hinter Komma bei Decimals
                            }
                        }                       
                    }
                    if (shit.Typ != null)
                    {
                        // && binds tighter than ||, so this reads as a Bool with the VVGAusfuehren
                        // pair, or any PDFSignatur. Every read creates a new RID, so two reads of
                        // Z differ.
                        if (shit.Typ.Value == BT_Typ.Bool && shit.DatenPaare.Any((x) => x.Wert == "VVGAusfuehren" && x.Schluessel == "VVGAusfuehren") || shit.Typ.Value == BT_Typ.PDFSignatur)
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blPDFName"))
                            {
                                r.Add("BLP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blPDFName").Wert);
                            }
                        }
                    }
                    // ButtonDruckenPdf, PDFAnzeigeButton, ZIPButton, BiproSendButton and
                    // ButtonDokument follow the same pattern, each taking BLP: from its own name
                    // data pair when that pair exists.
                    if (shit.Typ != null)
                    {
                        if (shit.Typ.Value == BT_Typ.ButtonDruckenPdf)
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blPDFName"))
                            {
                                r.Add("BLP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blPDFName").Wert);
                            }
                        }
                    }
                    if (shit.Typ != null)
                    {
                        if (shit.Typ.Value == BT_Typ.PDFAnzeigeButton)
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blPDFName"))
                            {
                                r.Add("BLP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blPDFName").Wert);
                            }
                        }
                    }
                    if (shit.Typ != null)
                    {
                        if (shit.Typ.Value == BT_Typ.ZIPButton)
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blZIPName"))
                            {
                                r.Add("BLP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blZIPName").Wert);
                            }
                        }
                    }
                    if (shit.Typ != null)
                    {
                        if (shit.Typ.Value == BT_Typ.BiproSendButton)
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blBiproName"))
                            {
                                r.Add("BLP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blBiproName").Wert);
                            }
                        }
                    }
                    if (shit.Typ != null)
                    {
                        if (shit.Typ.Value == BT_Typ.ButtonDokument)
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blDokumentName"))
                            {
                                r.Add("BLP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blDokumentName").Wert);
                            }
                        }
                    }
                    if (shit.Kennzeichen != null)
                    {
                        // An info button gets a fresh RID and a fixed BLP: value, with no data
                        // pair needed.
                        if (shit.Kennzeichen.Value.HasFlag(BT_Kennzeichen.InfoButton))
                        {
                            r.Add("RID:" + Guid.NewGuid().ToString()); // eindeutige Zufalls-ID
                            r.Add("BLP:" + System.Web.HttpUtility.UrlPathEncode("Information"));
                        }
                    }
                    if (shit.Kennzeichen != null)
                    {
                        // A video button sends URL: and TIP: only for the pairs that are present,
                        // and no RID.
                        if (shit.Kennzeichen.Value.HasFlag(BT_Kennzeichen.VideoButton))
                        {
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blVideoURL"))
                            {
                                r.Add("URL:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blVideoURL").Wert);
                            }
                            if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_blVideoTIP"))
                            {
                                r.Add("TIP:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_blVideoTIP").Wert);
                            }
                        }
                    }
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_UID"))
                    {
                        // tec_UID, tec_INFOBUTTON and tec_slowUpdate are filtered out of DP: above
                        // and reappear here under their short prefixes.
                        r.Add("U:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_UID").Wert); // setze UID zur Update-Kollisionserkennung
                    }
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_INFOBUTTON"))
                    {
                        r.Add("I:" + shit.DatenPaare.First((x) => x.Schluessel == "tec_INFOBUTTON").Wert); // textquelle für infobutton
                    }
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "tec_slowUpdate"))
                    {
                        r.Add("slUD"); // blockiert update-button und kein autoUpdate
                    }
                    // A width such as "12em" or "12 em" becomes FL12, because trailing spaces, e
                    // and m are trimmed.
                    if (shit.DatenPaare.Any((x) => x.Schluessel == "FeldlaengeHTML"))
                    {
                        var z = shit.DatenPaare.First((x) => x.Schluessel == "FeldlaengeHTML").Wert;
                        z = z.TrimEnd(new Char[] { ' ', 'e', 'm' });
                        r.Add("FL" + z);
                    }

                    // A Min date at 12:00 marks a date without a time of day, the same TC:4 that
                    // getShit checks before it shifts parsed dates to noon. An "Allgemein" field
                    // with such a Min therefore carries TC:4 twice.
                    PropertyInfo pMin = shit.GetType().GetProperty("Min");
                    if (pMin != null)
                    {
                        object o = pMin.GetValue(shit, null);
                        if (o is DateTime)
                        {
                            if (((DateTime)o).Hour == 12)
                            {
                                r.Add("TC:4"); // keine Uhrzeit anzeigen
                            }
                        }
                    }
                    // For a key matching POS_TopLevelFilter, the digits after xxxVP are sent as
                    // PG:; for example, "xxxVP3CCCFragenkomplexgggX" gives PG:3.
                    if (!string.IsNullOrWhiteSpace(shit.Schluessel) && POS_TopLevelFilter.Match(shit.Schluessel).Success)
                    {
                        var m = POS_TopLevelFilter.Match(shit.Schluessel);
                        var g = m.Groups[1];
                        r.Add("PG:" + g.Value);
                    }

                    return r;
                }
                return z;
            }
        	set{z = value;}
        }
        /// <summary>
        /// Returns the positions, in Enum.GetValues order, of every member contained in k. HasFlag
        /// is also true for a zero-valued member and for a combined member whose bits are all set,
        /// so such members are included too.
        /// </summary>
        static int[] shityEnum2Int(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen k)
        {
            var i = new List<int>();
            var ka = typeof(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen).GetEnumValues().Cast<SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen>().ToList();
            for (int x = 0; x < ka.Count; x++)
            {
                if (k.HasFlag(ka[x]))
                {
                    i.Add(x);
                }
            }
            return i.ToArray();
        }
        /// <summary>
        /// Same positions found by name: k is split at "|" and each part is compared exactly with
        /// each member's ToString, so names with surrounding spaces and unknown names add nothing.
        /// </summary>
        static int[] shityEnum2Int(string k)
        {
            var i = new List<int>();
            var ka_s = k.Split(new char[] { '|' });
            var ka = typeof(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen).GetEnumValues().Cast<SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen>().ToList();
            for (int x = 0; x < ka.Count; x++)
            {
                if (ka_s.Contains(ka[x].ToString()))
                {
                    i.Add(x);
                }
            }
            return i.ToArray();
        }
        /**
         * _EFIs4Ignore = BT_Erfassungsfeldinfo, die nicht an HTML-Seite durchgereicht werden sollen
         */
        static List<String> _EFIs4Ignore = new List<String>(new String[]
        { 
             "ReiterAllgemeinUeberspringen"
        });

        /// <summary>
        /// Matches keys that start with xxxVP, followed by digits captured as group 1 and then
        /// CCCFragenkomplexggg, with no further CCC after that.
        /// </summary>
        static private Regex POS_TopLevelFilter = new Regex(@"^xxxVP([0-9]+)CCCFragenkomplexggg((?!CCC).)*$");
    }
}
