/*
 * Chooses the intro HTML for a business line and store. A rights entry forces a neutral "<div/>".
 * For "KR" with an OBL object, generated screen output is used. Otherwise an embedded HTML
 * resource named after the line is loaded, first from this assembly and then from the assembly
 * holding DPr.ResourceHlp, and only the part between its start and end markers is returned.
 */
namespace CalneDex.SV
{
    using System;
    using System.Dynamic;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;      
    using System.ServiceModel.Activation;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Web; 
    using System.Text;
    using System.Web;
    using System.Data.Odbc;
    using System.Linq;
    using System.IO;
    using SYRIVO.Net.BL.Basis;
    using System.ServiceModel.Security;
    using System.ServiceModel.Description;
    using CalneDex.SV.h;
    using System.Security.Cryptography;
    using SYRIVO.Net.BL.KrankenBasis;

    public partial class D : ID
    {

        private string getIntro(string bl,Store st)
        {
            // This rights check runs first, so it overrides every other branch.
            if (getRechte(st).Contains("NeutraleIntroseiteVerwenden")){
                return "<div/>";
            }

            if (bl == "KR" && st.OBL != null) {
                var c = st.OBL.ErzeugeBildschirmausgabe("TabAngebotAngebotPlus");
                // If the generated output or its Item1 is null, control falls through to the
                // resource lookup.
                if (c != null && c.Item1 != null) {
                    var ergebnis = new CalneDex.SV.h.EiM();
                    ergebnis.setAusgabe(c.Item1);
                    return ergebnis.au;
                }
            }
            string blX = bl;
            // Only "KI" gets the "_FA" suffix; any other value is used as the resource suffix
            // unchanged.
            if (blX == "KI") { 
                if ((st.paras.ContainsKey("CallApp") && st.paras["CallApp"] == "fa_tablet") ||  (st.cuD != null && st.cuD.C05_Ke == "t7a9LPL9"))
                  blX+= "_FA";
            }
            var ress = "CalneDex.s.i." + blX + ".html";
            var userStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(ress);
            // The resource name must match exactly, e.g. bl "KI" on the tablet gives
            // "CalneDex.s.i.KI_FA.html".
            if (userStream == null)// wenn nicht in der eigenen Datei gefunden, dann im jeweiligen Kundenprogramm
                userStream = System.Reflection.Assembly.GetAssembly(typeof(DPr.ResourceHlp)).GetManifestResourceStream(ress);

            if (userStream != null)
            {
                // Stays empty when no start marker exists, so an empty string is returned rather
                // than "<div/>".
                var sbr = "";
                bool isArea = false;
                
                using (System.IO.StreamReader rdr = new System.IO.StreamReader(userStream, Encoding.UTF8))
                {
                    string line = rdr.ReadLine();
                    while (line != null)
                    {
                        // The end check runs before appending, so the end marker line is never
                        // included.
                        if (line.TrimStart(new char[] { '\t', ' ' }).StartsWith("<!--end-->"))
                        {
                            isArea = false;
                            break;
                        }
                        if (isArea)
                            sbr += line;
                        // The start marker is tested after the append, so the marker line itself
                        // is left out.
                        if (line.TrimStart(new char[] { '\t', ' ' }).StartsWith("<!--start-->"))
                        {
                            isArea = true;
                        }
                        line = rdr.ReadLine();
                    }

                    return sbr;
                }
            } else
                return "<div/>";
        }

    }
}
