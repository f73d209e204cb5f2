/*
 * Serves app data. Two lookups join specialist records from the logger against a fixed table that
 * pairs each German state with the location names serving it. A care-cost calculation runs
 * BT_PflegeAppOF and maps its figures into a Pflegekosten_Return. Each lookup emits one result per
 * pair of table entry and matching record, so a record whose location serves several states
 * appears once per state. Pflegekosten returns object so that either the result type or an
 * Error_Return can be sent back. Calculation errors and exceptions become an Error_Return instead
 * of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Configuration;
using System.ServiceModel.Web;

using SYRIVO.Service.RD.Allg;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using SYRIVO.Net.DM;

using SYRIVO.Net.BL.Kranken;

using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Leben;


namespace SYRIVO.Service.REST
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class AppSV : IAppSV
    {
        /// <summary>
        /// Builds the KV list. Each state/location pair, in table order, contributes every "KV"
        /// record whose ort equals the location exactly. Each is copied with bn set to the state
        /// name.
        /// </summary>
        public SYRIVO.Logger.Spezi[] getSpezi_KV()
        {
            try
            {
                using (var l = new SYRIVO.Logger())
                {
                    var s = l.getSpezis("KV");
                    // The order of this table fixes the output order, grouped by state and then
                    // location. Records whose ort matches no entry are dropped; for example, a
                    // "Leipzig" record appears in the BAV list but not here.
                    var s2 = new List<Tuple<string, string>>();
                    s2.Add(new Tuple<string, string>("Baden-Württemberg", "Mannheim"));
                    s2.Add(new Tuple<string, string>("Baden-Württemberg", "Stuttgart"));
                    s2.Add(new Tuple<string, string>("Bayern", "München"));
                    s2.Add(new Tuple<string, string>("Bayern", "Nürnberg"));
                    s2.Add(new Tuple<string, string>("Berlin", "Berlin"));
                    // Shared locations multiply results. "Berlin" serves Berlin, Brandenburg,
                    // Sachsen and Sachsen-Anhalt, so one Berlin record yields four entries.
                    s2.Add(new Tuple<string, string>("Brandenburg", "Berlin"));
                    s2.Add(new Tuple<string, string>("Bremen", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Hamburg", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Hessen", "Frankfurt"));
                    s2.Add(new Tuple<string, string>("Mecklenburg-Vorpommern", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Niedersachsen", "Hannover"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Dortmund"));
                    // Matching is exact string equality. "Dortmund / Münster" only matches records
                    // stored with exactly that text, separately from "Dortmund".
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Dortmund / Münster"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Köln / Düsseldorf"));
                    s2.Add(new Tuple<string, string>("Rheinland-Pfalz", "Mannheim"));
                    s2.Add(new Tuple<string, string>("Saarland", "Mannheim"));
                    s2.Add(new Tuple<string, string>("Sachsen", "Berlin"));
                    s2.Add(new Tuple<string, string>("Sachsen-Anhalt", "Berlin"));
                    s2.Add(new Tuple<string, string>("Schleswig-Holstein", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Thüringen", "Erfurt")); 
                    var rl = new List<SYRIVO.Logger.Spezi>();
                    // The inner query rescans s once per table entry. An empty query result gives
                    // an empty array.
                    foreach (var t in s2)
                        foreach (var x in s.Where(x => x.ort == t.Item2).OrderBy(x=>x.ort))
                            rl.Add(new SYRIVO.Logger.Spezi() { bn = t.Item1, mail = x.mail, name = x.name, ort = x.ort, tel = x.tel, vd = x.vd });
                    // The array is built inside the using block, so the logger is disposed only
                    // after the query has been fully consumed.
                    return rl.ToArray();
                }
            }
            catch { throw; }
        }
        /// <summary>
        /// Performs the same join for "BAV" with a longer table that adds Leipzig, Stuttgart,
        /// Düsseldorf, Münster and "Frankfurt a. M.". Matches are not ordered.
        /// </summary>
        public SYRIVO.Logger.Spezi[] getSpezi_BAV()
        {
            try
            {
                using (var l = new SYRIVO.Logger())
                {
                    var s = l.getSpezis("BAV");
                    var s2 = new List<Tuple<string, string>>();
                    s2.Add(new Tuple<string, string>("Baden-Württemberg", "Mannheim"));
                    s2.Add(new Tuple<string, string>("Baden-Württemberg", "Stuttgart"));
                    s2.Add(new Tuple<string, string>("Bayern", "München"));
                    s2.Add(new Tuple<string, string>("Bayern", "Nürnberg"));
                    s2.Add(new Tuple<string, string>("Berlin", "Berlin"));
                    // Berlin, Brandenburg, Sachsen and Sachsen-Anhalt are each paired with both
                    // Berlin and Leipzig. Those states therefore receive records from both
                    // locations.
                    s2.Add(new Tuple<string, string>("Berlin", "Leipzig"));
                    s2.Add(new Tuple<string, string>("Brandenburg", "Berlin"));
                    s2.Add(new Tuple<string, string>("Brandenburg", "Leipzig"));
                    s2.Add(new Tuple<string, string>("Bremen", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Hamburg", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Hessen", "Frankfurt")); 
                    // Both spellings are listed, so records stored as either "Frankfurt" or
                    // "Frankfurt a. M." are attached to Hessen. Thüringen gets the same two
                    // entries.
                    s2.Add(new Tuple<string, string>("Hessen", "Frankfurt a. M."));
                    s2.Add(new Tuple<string, string>("Mecklenburg-Vorpommern", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Niedersachsen", "Hannover"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Dortmund"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Dortmund / Münster"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Düsseldorf"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Köln / Düsseldorf"));
                    s2.Add(new Tuple<string, string>("Nordrhein-Westfalen", "Münster"));
                    s2.Add(new Tuple<string, string>("Rheinland-Pfalz", "Mannheim"));
                    s2.Add(new Tuple<string, string>("Rheinland-Pfalz", "Stuttgart"));
                    s2.Add(new Tuple<string, string>("Saarland", "Mannheim"));
                    s2.Add(new Tuple<string, string>("Saarland", "Stuttgart"));
                    s2.Add(new Tuple<string, string>("Sachsen", "Berlin"));
                    s2.Add(new Tuple<string, string>("Sachsen", "Leipzig"));
                    s2.Add(new Tuple<string, string>("Sachsen-Anhalt", "Berlin"));
                    s2.Add(new Tuple<string, string>("Sachsen-Anhalt", "Leipzig"));
                    s2.Add(new Tuple<string, string>("Schleswig-Holstein", "Hamburg"));
                    s2.Add(new Tuple<string, string>("Thüringen", "Frankfurt"));
                    s2.Add(new Tuple<string, string>("Thüringen", "Frankfurt a. M."));
                    var rl = new List<SYRIVO.Logger.Spezi>();
                    // Unlike the KV list, matches keep the order in which s returns them.
                    foreach (var t in s2)
                        foreach (var x in s.Where(x=>x.ort==t.Item2))
                            rl.Add(new SYRIVO.Logger.Spezi() { bn = t.Item1, mail = x.mail, name = x.name, ort = x.ort, tel = x.tel, vd = x.vd  });
                    return rl.ToArray();
                }
            }
            catch { throw; }
        }
        /// <summary>
        /// Runs the care-cost calculation. r == 1 becomes the first Init flag, and the remaining
        /// numbers pass through unchanged.
        /// </summary>
        public object Pflegekosten(int r,string bnd,string geb,int w1,int w2,int w3,int s)
        {
            try
            {
                var pr = new Pflegekosten_Return();
                var pflege = new BT_PflegeAppOF();
                // DateTime.Parse uses the current thread culture. Unparsable text for geb throws a
                // FormatException, which ends up as an Error_Return with IsPretty false.
                pflege.Init( r==1 , bnd , DateTime.Parse(geb), w1,w2,w3, s);
                // Berechne yields messages, and only those of kind Fehler count. Their texts are
                // concatenated with no separator into one Error_Return marked IsPretty: "A." and
                // "B." give "A.B.". All other message kinds are ignored.
                var me = pflege.Berechne(false, false);
                var err = new Error_Return();
                var bset=false;
                foreach (var y in me)
                {
                    if (y.ArtID == BT_ST_Meldungsart.Fehler)
                    {
                        bset = true;
                        err.Err += y.Text;
                    }
                }
                if (bset)
                {
                    err.IsPretty=true;
                    return err;
                }
                // Builds three per-level tables for index 0–2: the gap, the total (gap plus
                // statutory benefit) and the statutory benefit. For example, gap 1200 and
                // statutory 1550 give a total of 2750. Fewer than three elements throws and
                // returns an Error_Return.
                pr.setTableData(Array.ConvertAll<decimal, double>(pflege.PflegeLuecke, x => (double)x),
                                            new double[] { (double)(pflege.PflegeLuecke[0] + pflege.LeistungGesetzlPflegevers[0]),
                                            (double)(pflege.PflegeLuecke[1] + pflege.LeistungGesetzlPflegevers[1]),
                                            (double)(pflege.PflegeLuecke[2] + pflege.LeistungGesetzlPflegevers[2])},
                                            Array.ConvertAll<decimal, double>(pflege.LeistungGesetzlPflegevers, x => (double)x));
                pr.Beitrag = (double)pflege.BeitragGesamt;
                pr.BeitragPTS = (double)pflege.BeitragPTS;
                pr.BeitragPTF = (double)pflege.BeitragPTF;
                pr.BeitragNPV = (double)pflege.BeitragNPV;
                // The (int) casts truncate toward zero, so 1234.99 becomes 1234.
                pr.Leist1Max = (int)pflege.EmpfehlungPflegeabsicherungAmbulant[0];
                pr.Leist2Max = (int)pflege.EmpfehlungPflegeabsicherungAmbulant[1];
                pr.Leist3Max = (int)pflege.EmpfehlungPflegeabsicherungAmbulant[2];
                // The following assignments need no cast because their source values convert to
                // int implicitly.
                pr.LeistHeim = pflege.PflegeleistungPTS;
                pr.Luecke1 = (int)pflege.PflegeLuecke[0];
                pr.Luecke2 = (int)pflege.PflegeLuecke[1];
                pr.Luecke3 = (int)pflege.PflegeLuecke[2];
                pr.Heim1 = pflege.AbsicherungStationaer[0];
                pr.Heim2 = pflege.AbsicherungStationaer[1];
                pr.Heim3 = pflege.AbsicherungStationaer[2];
                pr.Haus1 = pflege.AbsicherungAmbulant[0];
                pr.Haus2 = pflege.AbsicherungAmbulant[1];
                pr.Haus3 = pflege.AbsicherungAmbulant[2];
                pr.PTF1 = pflege.TagesSaetzePTF[0];
                pr.PTF2 = pflege.TagesSaetzePTF[1];
                pr.PTF3 = pflege.TagesSaetzePTF[2];
                pr.PTS = pflege.TagesSatzPTS;
                pr.NPV = pflege.TagesSatzNPV;
                return pr;
            }
            catch (Exception ex)
            {
                // Any exception, including parse and index errors, is returned as an unformatted
                // error carrying only its message.
                return new Error_Return { Err = ex.Message, IsPretty=false };
            }
        }
    }
}
