/*
 * Resolves GPS coordinates and state names to contact data for specialists through the
 * SYRIVO.Logger database helper, exposed as ASMX web methods. Two static tables are shared by all
 * requests and filled lazily by pinit: one maps each upper-case state name to a single region
 * label, and the other maps it to one or more city names. getSpezi goes from coordinates to state
 * to region, then queries by region; getSpeziBndLand goes from state name to its cities and
 * filters all specialists of a type by city. While SYRIVO.Logger.noDB is set, the web methods open
 * no Logger and return rows of empty strings instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;


using System.Security.Cryptography;
using System.Collections.Concurrent;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
using SYRIVO.Net.BL.AnalyseApp;
using SYRIVO.Net.BL.Kranken;


namespace Dialyse.Web.REST {
    /// <summary>
    /// Webservice-Klasse
    /// </summary>
    [WebService(Namespace = "http://service.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class GeoWebService : System.Web.Services.WebService {

        /// <summary>
        /// Uses the default case-sensitive comparer, so keys must be looked up exactly as stored,
        /// e.g. "HAMBURG". It starts empty until pinit fills it.
        /// </summary>
        static public Dictionary<string, string> KV_BndLand2VD = new Dictionary<string, string>();
        /// <summary>
        /// A list of pairs instead of a dictionary, because one state can have several cities. For
        /// example, BAYERN gives both München and Nürnberg.
        /// </summary>
        static public List<KeyValuePair<string, string>> KV_BndLand2Stadt = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Hooks the log handler only once per process; the flag is checked and set under the lock
        /// that Start takes for it, so concurrent first calls add no second handler.
        /// </summary>
        static public void InitLogging() {
            lock (Start.UNCFind) {
                if (!Start._s_isLogging) {
                    Start._s_isLogging = true;
                    ConfigCollection.LogMyData += new ConfigCollection.logMyData(Start.ConfigCollection_LogMyData);
                }
            }
        }

        /// <summary>
        /// Server-Ident-Suffix
        /// </summary>
        static public string ServerStadium {
            get {
                // An unset variable gives an empty string. A set value gets a leading space, e.g.
                // "test" becomes " test", so the result can be appended straight after a server
                // name.
                var ss = Environment.GetEnvironmentVariable("SERVER_STADIUM");
                ss = ss == null ? "" : " " + ss;
                return ss;
            }
        }

        /// <summary>
        /// Fills each table only while it is still empty. The check and the fill run inside that
        /// table's own lock, so concurrent first requests fill it once; a second pass over the
        /// Dictionary.Add calls would throw on the duplicate keys.
        /// </summary>
        static void pinit() {
            lock (KV_BndLand2VD) {
                if (KV_BndLand2VD.Count == 0) {
                    KV_BndLand2VD.Add("HAMBURG", "VD Hanse");
                    KV_BndLand2VD.Add("SCHLESWIG-HOLSTEIN", "VD Hanse");
                    KV_BndLand2VD.Add("NIEDERSACHSEN", "VD Niedersachsen");
                    KV_BndLand2VD.Add("HESSEN", "VD Hessen");
                    KV_BndLand2VD.Add("BADEN-WUERTTEMBERG", "VD Baden-Württ.-Pfalz");
                    KV_BndLand2VD.Add("MECKLENBURG-VORPOMMERN", "VD Hanse");
                    KV_BndLand2VD.Add("SACHSEN-ANHALT", "VD Ost");
                    KV_BndLand2VD.Add("SACHSEN", "VD Ost");
                    KV_BndLand2VD.Add("THUERINGEN", "VD Hessen");
                    KV_BndLand2VD.Add("SAARLAND", "VD Baden-Württ.-Pfalz");
                    KV_BndLand2VD.Add("BERLIN", "VD Ost");
                    KV_BndLand2VD.Add("BRANDENBURG", "VD Ost");
                    KV_BndLand2VD.Add("RHEINLAND-PFALZ", "VD Baden-Württ.-Pfalz");
                    KV_BndLand2VD.Add("BAYERN", "VD Bayern");
                    KV_BndLand2VD.Add("BREMEN", "VD Hanse");
                    KV_BndLand2VD.Add("NORDRHEIN-WESTFALEN", "VD Nordrhein-Westfalen");
                }
            }
            lock (KV_BndLand2Stadt) {
                if (KV_BndLand2Stadt.Count == 0) {
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("HAMBURG", "Hamburg"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("SCHLESWIG-HOLSTEIN", "Hamburg"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("NIEDERSACHSEN", "Hannover"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("HESSEN", "Frankfurt"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BADEN-WUERTTEMBERG", "Stuttgart"));
                    // A second entry for the same state, which the list allows; getSpeziBndLand
                    // returns specialists from both cities.
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BADEN-WUERTTEMBERG", "Mannheim"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("MECKLENBURG-VORPOMMERN", "Hamburg"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("SACHSEN-ANHALT", "Berlin"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("SACHSEN", "Berlin"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("THUERINGEN", "Erfurt"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("SAARLAND", "Mannheim"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BERLIN", "Berlin"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BRANDENBURG", "Berlin"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("RHEINLAND-PFALZ", "Mannheim"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BAYERN", "München"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BAYERN", "Nürnberg"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("BREMEN", "Hamburg"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("NORDRHEIN-WESTFALEN", "Dortmund"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("NORDRHEIN-WESTFALEN", "Dortmund / Münster"));
                    KV_BndLand2Stadt.Add(new KeyValuePair<string, string>("NORDRHEIN-WESTFALEN", "Köln / Düsseldorf"));
                }
            }
        }

        [WebMethod]
        public string[] getPOS(double lat, double lng) {
            // With noDB set, the result is two empty strings, so callers that read index 1 (as
            // getSpezi does) still find an element.
            if (!SYRIVO.Logger.noDB) {
                string[] rtpos = null;
                // The using block disposes the Logger once the position has been read.
                using (var bt = new SYRIVO.Logger()) {
                    rtpos = bt.getPOS(lat, lng);
                }
                return rtpos;
            } else {
                return (new string[] { "", "" });
            }
        }


        /// <summary>
        /// Spezis abrufen (Verbundort + Name, Telefon, Mailadresse)
        /// </summary>
        /// <param name="lat">Breitengrad der aktuellen GPS-Koordinate</param>
        /// <param name="lng">Längengrad der aktuellen GPS-Koordinate</param>
        /// <param name="Typ">Filter-Typ</param>
        /// <returns>Abxfrageergebnis im Array</returns>
        [WebMethod]
        public string[][] getSpezi(double lat, double lng, string Typ) {
            if (!SYRIVO.Logger.noDB) {

                using (var bt = new SYRIVO.Logger()) {
                    var pos = bt.getPOS(lat, lng);
                    pinit();
                    // The state is read from the second element of the position result; an unknown
                    // state yields an empty result.
                    var bndLand = pos[1];
                    string vd;
                    // The lookup is case-sensitive, so the state returned by getPOS must match the
                    // upper-case spelling used in the table.
                    if (!KV_BndLand2VD.TryGetValue(bndLand, out vd)) {
                        return new string[0][];
                    }
                    SYRIVO.Logger.Spezi[] c = bt.getSpezis(Typ, vd);
                    // c is already a materialized array, so the projection below no longer needs
                    // the connection; the using block still disposes bt afterwards.
                    bt.Close();
                    // Each row keeps the fixed order city, name, phone, mail, so callers read the
                    // values by index.
                    var rt = c.Select(x => new string[] { x.ort, x.name, x.tel, x.mail }).ToArray();
                    return rt;
                }
            } else {
                // The placeholder is a single row of four empty strings, the same width as a real
                // row.
                return new string[][] { new string[] { "", "", "", "" } };
            }
        }

        /// <summary>
        /// Holds the same four values as a result row, with named properties.
        /// </summary>
        public class Spezi {
            public string Location { get; set; }
            public string Name { get; set; }
            public string Phone { get; set; }
            public string Email { get; set; }
        }



        /// <summary>
        /// Name des Spezis abrufen (Name)
        /// </summary>
        /// <param name="bndLand">BundsLand</param>
        /// <param name="Typ">Filter-Typ</param>
        /// <returns>Abxfrageergebnis im Array</returns>
        [WebMethod]
        public string[][] getSpeziBndLand(string bndLand, string Typ) {
            if (!SYRIVO.Logger.noDB) {

                using (var bt = new SYRIVO.Logger()) {
                    pinit();
                    // Unlike getSpezi, this match ignores case under the current culture, so
                    // "bayern" finds München and Nürnberg. An unknown state gives an empty city
                    // list and so an empty result.
                    var orte = KV_BndLand2Stadt.Where(x => x.Key.Equals(bndLand, StringComparison.CurrentCultureIgnoreCase)).Select(x => x.Value).ToList();
                    // getSpezis is called without a region, and the filtering happens in memory. A
                    // specialist's ort must equal a table value exactly, e.g. "Dortmund /
                    // Münster", or that specialist is dropped.
                    var rt = bt.getSpezis(Typ).Where(x => orte.Contains(x.ort)).Select(x => new string[] { x.ort, x.name, x.tel, x.mail }).ToArray();
                    return rt;
                }
            } else {
                return new string[][] { new string[] { "", "", "", "" } };
            }
        }
    }
}
