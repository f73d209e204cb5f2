/*
 * Calls GetWorkFlow and GetTabErfassungsfeld on a business logic object for each entry of blInfo
 * whose slName is not "_blank", then logs how long the whole pass took. Each object is built
 * through BLfromD. The first two workflow step EfiName values pick the tables; if there is no
 * workflow, the first two names from TabFromDandP_i are used. A failure on one entry is logged and
 * the loop moves on.
 */
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.ServiceModel;
using static SYRIVO.Service.ConfigCollection;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    [System.ServiceModel.Activation.AspNetCompatibilityRequirementsAttribute(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    public partial class D : ID
    {

        /// <summary>
        /// Static, so it needs no service instance; the loop and the final duration log are its
        /// only effects.
        /// </summary>
        public static void CallAllBLs()
        {

            // Taken before the loop, so the logged duration includes entries that fail.
            DateTime t1 = System.DateTime .Now ;

            foreach (var v in blInfo)
            {
                //least desctructive way to call only initialisations
                if (v.slName != "_blank")
                {
                    try
                    {
                        // Declared dynamic, so GetWorkFlow and GetTabErfassungsfeld are resolved
                        // at run time; a missing member throws and is caught below.
                        dynamic bl = BLfromD(v.hereName, null, false, true);
                        List<WorkFlowSchrittDaten> wfs = bl.GetWorkFlow();   //2019_07
                        // A null or empty workflow falls through to the table-name path.
                        if (wfs != null && wfs.Count > 0) //2019_07
                        {
                            bl.GetTabErfassungsfeld(wfs[0].EfiName, false);
                            // At most two tables are requested; with three workflow steps, only
                            // steps 0 and 1 are used.
                            if (wfs.Count > 1)  //2020_02
                            {
                                bl.GetTabErfassungsfeld(wfs[1].EfiName, false);
                            }
                        }
                        else //old
                        {
                            var t = TabFromDandP_i(v.hereName, null, true, true);
                            // An empty array leads to no GetTabErfassungsfeld call at all.
                            if (t.Length > 0)
                            {
                                bl.GetTabErfassungsfeld(t[0], false);
                            }
                            if (t.Length > 1)  //2020_02
                            {
                                bl.GetTabErfassungsfeld(t[1], false);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Logged at info with code 4370 and the entry's clearName; the exception
                        // itself is dropped.
                        hlp.LOG(new Tuple<int, string, string, Log_severity>(4370, "D.CallAllBLs", "[EX] bei " + v.clearName, Log_severity.info), "");
                    }
                }

            }

            // Elapsed time in milliseconds for all entries, logged under code 4371.
            hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.CallAllBLs", "DurationINIT:"+ (DateTime.Now - t1).TotalMilliseconds.ToString()+ "ms", Log_severity.info), "");
        }




    }
}
