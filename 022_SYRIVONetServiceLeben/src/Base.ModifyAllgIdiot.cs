/*
 * Builds and reshapes trees of BT_ErfassungsfeldInfo entry fields for the generic Base<T> service
 * class. setNLD loads types from SYRIVO.Net.BL.BasisOF by reflection, fetches the intermediary
 * fields and hands them to Logger.mergeNLDs2Idiots and then back to SetWertVermittler.
 * modifyAllgIdiot parses the caller's profile string and inserts a profile-selection expander into
 * the "Allgemein" node. GetEfiMitSchluessel and flatList walk a field tree depth-first. The
 * remaining helpers cache constructors per result type, forward the doCalc_e overloads, test
 * whether a tab's fields should trigger a calculation, and append diagnostics to a response
 * header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
using System.Web;

namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        /// <summary>
        /// Works on any object r through reflection and dynamic, so r only needs a "Daten"
        /// property, and an "AktuellerBenutzer" property whenever Daten exists; nothing happens if
        /// Daten is missing.
        /// </summary>
        public static void setNLD(dynamic r, CallPara cp)
        {
            // Instantiations whose T name contains "MatheFunktionen" skip the whole lookup.
            if (typeof(T).Name.Contains("MatheFunktionen"))
            {
                return;
            }
            var x = r.GetType().GetProperty("Daten");
            var cu = r.GetType().GetProperty("AktuellerBenutzer");

            if (x != null)
            {
                var daten = x.GetValue(r, null);
                var benutzer = cu.GetValue(r, null);
                // The BL type is resolved by assembly-qualified name at run time, and the first
                // constructor with exactly two parameters is called with (daten, benutzer) in that
                // order.
                var ctx = Type.GetType("SYRIVO.Net.BL.BasisOF.BT_BasisOF,SYRIVO.Net.BL.BasisOF")
                    .GetConstructors()
                    .Where(xy => xy.GetParameters().Length == 2)
                    .First()
                    .Invoke(new object[] {daten, benutzer});

                var VermittlerBL = Type.GetType("SYRIVO.Net.BL.BasisOF.BT_VermittlerBL,SYRIVO.Net.BL.BasisOF");

                // GetVermittlerErfassungsfelder is invoked as a static method (null target) with
                // the context; its result is used as a list of BT_ErfassungsfeldInfo further down.
                var vmethods = VermittlerBL.GetMethod("GetVermittlerErfassungsfelder")
                    .Invoke(null, new[] {ctx});



                // The merge with cp runs before the value is written back, so SetWertVermittler
                // receives the first entry as the merge left it.
                Logger.mergeNLDs2Idiots(vmethods, cp);




                VermittlerBL.GetMethod("SetWertVermittler").Invoke(null, new[]{ctx,
                    ((vmethods as IList<BT_ErfassungsfeldInfo>).First())});





            }
        }

        /// <summary>
        /// Only acts on a read (get true) of the node keyed "Allgemein"; every other call, and a
        /// call without CompleteProfileData, leaves lst unchanged.
        /// </summary>
        private static void modifyAllgIdiot(CallPara cp, BT_ErfassungsfeldInfo lst, bool get)
        {
            if (get && lst != null && lst.Schluessel == "Allgemein")
            {
                if (cp.CompleteProfileData == null)
                {
                    return;
                }

                // Profiles are separated by "|#|" and empty segments are dropped, so a string such
                // as "a|#||#|b" yields two profiles.
                var CompleteProfileData = cp.CompleteProfileData.Split(new[] { "|#|" }, StringSplitOptions.RemoveEmptyEntries);
                if (CompleteProfileData == null)
                {
                    return;
                }

                List<BT_AuswahlEintrag<String>> PList = new List<BT_AuswahlEintrag<String>>();
                string abn = "";
                // Each profile segment is scanned for a simple tagged value; [^<]* means the
                // captured name cannot contain '<'.
                Regex r1 = new Regex(@"\<A1_01_Bezeichnung\>(?<cont>[^<]*)\</A1_01_Bezeichnung\>");

                foreach (var profilname in CompleteProfileData)
                {
                    var m1 = r1.Match(profilname);
                    if (m1.Success)
                    {
                        PList.Add(new BT_AuswahlEintrag<string>()
                        {
                            Schluessel = m1.Groups["cont"].Value.Replace("&amp;", "&"),
                            Wert = m1.Groups["cont"].Value.Replace("&amp;", "&")
                        });

                        // The comparison uses the decoded name, so "A&amp;B" in the data matches a
                        // selected profile "A&B". If several profiles match, the last one with an
                        // A3_01_Vermittlernr value sets abn.
                        if (m1.Groups["cont"].Value.Replace("&amp;", "&") == cp.SelctProfile)
                        {
                            Regex r2 = new Regex(@"\<A3_01_Vermittlernr\>(?<cont>[^<]*)\</A3_01_Vermittlernr\>");
                            m1 = r2.Match(profilname);

                            if (m1.Success)
                            {
                                abn = m1.Groups["cont"].Value;
                            }
                        }
                    }
                }

                // Sorts the choice entries with the default comparer of BT_AuswahlEintrag<string>.
                PList.Sort();

                // Remembers a nld_varx1 entry left from an earlier pass, so its children can be
                // carried over instead of duplicated.
                int idx = lst.KindInfos.FindIndex(x => x.Schluessel == "nld_varx1");

                // Creates the expander: nld_varx2 is the mandatory profile choice and nld_varx3 is
                // the read-only agency number. Both values fall back to "Standard" when no profile
                // is selected.
                BT_ErfassungsfeldInfo<string> i1 = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "nld_varx1",

                    AnzeigeText = "Benutzer- und Programmeinstellungen",
                    PflichtFeld = false,
                    Kennzeichen = BT_Kennzeichen.ExpanderStandard,
                    Wert = string.IsNullOrWhiteSpace(cp.SelctProfile) ? "Standard" : cp.SelctProfile,
                    Bedingungen = new List<Tuple<string, string, string>>(new[]{new Tuple<string, string, string> ("true", "Wert = nld_varx2.Wert", "") }),
                    KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] {
                        new BT_ErfassungsfeldInfo<string>()
                        {
                        Schluessel = "nld_varx2",
                    AnzeigeText = "Benutzer",
                    PflichtFeld = true,
                                 Wert = string.IsNullOrWhiteSpace(cp.SelctProfile) ? "Standard" : cp.SelctProfile, 
                    AuswahlListe = PList
                         },
                    new BT_ErfassungsfeldInfo<string>()
                    {
                    Schluessel = "nld_varx3",
                    AnzeigeText = "Abschlussagentur",
                    Wert = abn,
                    Kennzeichen = BT_Kennzeichen.NurAnzeige
                        },
})

                };



                // An empty or blank agency number adds a warning child under nld_varx3 instead of
                // leaving the field silently empty.
                if (string.IsNullOrWhiteSpace(abn))
                {
                    i1.KindInfos.Single(x => x.Schluessel == "nld_varx3").KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[]{
                        new BT_ErfassungsfeldInfo<string>()
                        {
                            Schluessel = "Warnung",
                            AnzeigeText = "Erfassen Sie bitte Ihre Abschlussnummer unter Extras -> Benutzerverwaltung"
                        }
                    });
                }




                // Replaces the old nld_varx1 with the new one. The old entry is removed first, and
                // its children are appended after the new nld_varx2 and nld_varx3.
                if (idx > -1)
                {
                    BT_ErfassungsfeldInfo e_old = lst.KindInfos[idx];
                    lst.KindInfos.RemoveAt(idx);
                    BT_ErfassungsfeldInfo<string> rolle = e_old.KindInfos.OfType<BT_ErfassungsfeldInfo<string>>()
                        .FirstOrDefault(x => x.Schluessel == "Rollenname");
                    if (rolle != null && rolle.Wert == "nicht vorhanden")
                    {
                        if (rolle.Kennzeichen.HasValue)
                        {
                            // OR-ing the flag keeps any Kennzeichen bits already set on the role
                            // entry and only adds bold display.
                            rolle.Kennzeichen = rolle.Kennzeichen | BT_Kennzeichen.AnzeigeFett;
                        }
                        else
                        {
                            rolle.Kennzeichen = BT_Kennzeichen.AnzeigeFett;
                        }

                    }

                    i1.KindInfos.AddRange(e_old.KindInfos);

                }

                // liste is the same list object as i1.KindInfos, so adding i2 puts the action
                // group after all other children.
                var liste = i1.KindInfos;
                BT_ErfassungsfeldInfo i2 = new BT_ErfassungsfeldInfo()
                {
                    Schluessel = "nld_varx4",
                    AnzeigeText = "",
                    Typ = BT_Typ.Aktionen,
                    KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] {
                    new BT_ErfassungsfeldInfo<bool?>()
                    {
                        Schluessel = "nld_varx5",
                        AnzeigeText = "Benutzerverwaltung",
                        Typ = BT_Typ.Aktion_Auswahl,
                        DatenPaare = new List<BT_AuswahlEintrag<string>>(new[] {new BT_AuswahlEintrag<string>("tec_ButtonMod", "OpenDealer") })
                    }
})

                };


                liste.Add(i2);


                // The search includes lst itself and goes depth-first. Because the direct child at
                // idx was already removed, this finds a nested nld_varx1, or a second direct one.
                var nld_archiv_2 = GetEfiMitSchluessel(lst, "nld_varx1");

                if (nld_archiv_2 != null)
                {
                    // Reversing and then inserting each child at index 0 restores the original
                    // order at the front. For example, [A, B, C, Act] reversed is [Act, C, B, A],
                    // and inserting C, B, A gives [A, B, C, ...existing].
                    i1.KindInfos.Reverse();
                    foreach (var _efi in i1.KindInfos.Where(_efi => _efi.Typ != BT_Typ.Aktionen))
                    {
                        nld_archiv_2.KindInfos.Insert(0, _efi);
                    }

                    var _efi_1 = i1.KindInfos.FirstOrDefault(_efi => _efi.Typ == BT_Typ.Aktionen);
                    if (_efi_1 != null)
                    {
                        nld_archiv_2.KindInfos.Add(_efi_1);
                    }
                }
                else
                {
                    // With no other nld_varx1 anywhere in the tree, the new expander becomes the
                    // first child of "Allgemein".
                    lst.KindInfos.Insert(0, i1);
                }




            }
        }


        /// <summary>
        /// Pre-order depth-first search that returns the first node whose Schluessel equals
        /// _schluessel, the start node included, or null when none matches.
        /// </summary>
        private static BT_ErfassungsfeldInfo GetEfiMitSchluessel(BT_ErfassungsfeldInfo _efi, string _schluessel)
        {
            if (_efi.Schluessel == _schluessel)
            {
                return _efi;
            }
            foreach (BT_ErfassungsfeldInfo x in _efi.KindInfos)
            {
                BT_ErfassungsfeldInfo e = GetEfiMitSchluessel(x, _schluessel);
                if (e != null)
                {

                    return e;
                }
            }

            return null;
        }



        /// <summary>
        /// Does nothing outside an HTTP request, and any exception while touching the headers is
        /// swallowed, so diagnostics never break the caller.
        /// </summary>
        private static void addHeaderInfo(string info)
        {
            try
            {
                if (HttpContext.Current != null && HttpContext.Current.Response != null)
                {
                    if (!HttpContext.Current.Response.Headers.AllKeys.Any(x => x == "mINFO"))
                    {
                        HttpContext.Current.Response.Headers.Add("mINFO", "");
                    }
                    string tInfo = HttpContext.Current.Response.Headers["mINFO"];
                    // Each call appends one item followed by ";", so calls with "a" then "b" leave
                    // the header as "a;b;".
                    tInfo = tInfo + info + ";";
                    HttpContext.Current.Response.Headers["mINFO"] = tInfo;
                }
            }
            catch { }
        }






        /// <summary>
        /// Returns a new list even for a null source, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public static List<BT_ErfassungsfeldInfo> flatList(IEnumerable<BT_ErfassungsfeldInfo> source)
        {
            List<BT_ErfassungsfeldInfo> outList = new List<BT_ErfassungsfeldInfo>();
            if (source != null)
            {
                flatList(outList, source);
            }

            return outList;
        }

        /// <summary>
        /// Adds each non-null node before its children (pre-order), so a parent always precedes its
        /// descendants. Null entries and their subtrees are skipped.
        /// </summary>
        private static void flatList(List<BT_ErfassungsfeldInfo> lst, IEnumerable<BT_ErfassungsfeldInfo> source)
        {
            foreach (var efi in source)
            {
                if (efi != null)
                {
                    lst.Add(efi);

                    if (efi.KindInfos != null
                        && lst != null)
                    {
                        flatList(lst, efi.KindInfos);
                    }
                }
            }
        }

        private static calcMethods GetCalcMethods<R>()
        {
            var thisType = typeof(R);

            lock (calcCache)
            {
                // The lock makes creating and reading cache entries safe across threads.
                if (!calcCache.ContainsKey(thisType))
                {
                    var nMethods = new calcMethods();
                    // GetConstructor returns null when R has no public parameterless constructor,
                    // and that null is cached like any other entry.
                    nMethods.Constructor = thisType.GetConstructor(new Type[] { });


                    calcCache[thisType] = nMethods;
                }
                return calcCache[thisType];
            }
        }

        /// <summary>
        /// Convenience overload that passes no pre- and post-processing delegates.
        /// </summary>
        public static List<R> doCalc_e<R>(CallPara cp, List<BT_ErfassungsfeldInfo> dt, String TabSchluessel,
    String CorrsTabSchluessel,
    bool withCheck, doCalcAddXTraData<R> xtra, getBL eBL)
        {
            return doCalc_e<R>(cp, dt, TabSchluessel, CorrsTabSchluessel, withCheck, xtra, eBL, null, null);
        }

        /// <summary>
        /// Forwards to the overload with an out context and discards that context.
        /// </summary>
        public static List<R> doCalc_e<R>(CallPara cp, List<BT_ErfassungsfeldInfo> dt, String TabSchluessel,
            String CorrsTabSchluessel,
            bool withCheck, doCalcAddXTraData<R> xtra, getBL eBL, doCalc_aPre pre, doCalc_aPost post)
        {
            object ctx;
            return doCalc_e(cp, dt, TabSchluessel, CorrsTabSchluessel, withCheck, xtra, eBL, pre, post, out ctx);
        }



        private static bool AufrufRechnung(List<BT_ErfassungsfeldInfo> list_e_CurTab)
        {
            // True if any field is an AktionPNDOnly, or a ButtonSenden whose Kennzeichen bit 2 is
            // clear or unset and which carries no POSBUTTON or ButtonWeitereEingaben pair, or if
            // any field has a "RechneMich" data pair. An empty list gives false.
            return list_e_CurTab.Any(
                       x => (x.Typ.HasValue
                         &&
                         (
                           (x.Typ.Value == BT_Typ.ButtonSenden
                            &&
                            (
                              (!x.Kennzeichen.HasValue || ((int)x.Kennzeichen.Value & 2) == 0)
                              &&
                              (x.DatenPaare == null ||
                                x.DatenPaare.All(y => y.Schluessel != "POSBUTTON" && y.Schluessel != "ButtonWeitereEingaben"))))
                           || x.Typ.Value == BT_Typ.AktionPNDOnly
                         )
                        )
                        ||
                        (x.DatenPaare != null && x.DatenPaare.Any(y => y.Schluessel == "RechneMich"))
                );
        }


    }
}
