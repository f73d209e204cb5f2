/*
 * Decides recursively whether a navigation node, either a calculator or a folder, is shown for the
 * given rights and store parameters. The checks run in a fixed order: debug right, app-specific
 * titles, the show-all flag, the customer-version site, hide and show rights, folder children, and
 * finally the node's own show flag. The first check that matches decides the result.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using static iTextSharp.text.pdf.AcroFields;
using System.Xml.Serialization;
using System.Xml.XPath;
using SYRIVO.Net.Global;
using System.Linq.Expressions;
using System.ServiceModel.Activation;
using System.ServiceModel;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        /// <summary>
        /// st may be null, and every store check guards against that before reading paras.
        /// </summary>
        static bool showNode(dynamic node, List<string> rechte, h.Store st)
        { 
            // DEBUG
            if (rechte.Contains("tec_isDEBUGuser"))
            {
                return true;
            }
            if (st?.paras.ContainsKey("CallApp")==true && st.paras["CallApp"] ==  "fa_tablet" 
                && node.title=="ZulagenRente")
            { return true; }
            if (st?.paras.ContainsKey("CallApp") == true && st.paras["CallApp"] == "brille"
    && node.title == "Brillenversicherung")
            { return true; }
            if (st != null && st.isNAVIALL) 
            { 
                return true; 
            }
            if (st != null && st.paras.ContainsKey("SiteType") && st.paras["SiteType"] == "KundenVersion")
            {
                var istKrankenzusatz = node.title == "Kranken";
                // On customer-version sites only these three titles return true, and rights are
                // not consulted.
                dynamic krankenzusatz = istKrankenzusatz || node.title == "Kundenrechner Auslandsreise" || node.title == "Kundenrechner Sportler";
                return krankenzusatz;
            }

            // Für diese Rechner hide right berücksichtigen
            if (rechte.Contains(node.hideRight)) { return false; }

            // Because this check runs after the hide check, a matching hideRight wins over
            // showRight.
            if (rechte.Contains(node.showRight)) { return true; } // Prüfung ob Rechner für jeden KDU sichtbar sein soll

            if (node.nodes!=null && node.nodes.Length > 0) // ist es ein Ordner
            {
                bool versteckeOrdner = true;
                foreach (var i in node.nodes)
                {
                    // Recursion applies the same rules to each child and stops at the first
                    // visible one.
                    if (showNode(i, rechte, st)) { versteckeOrdner = false; break; } // mindestens ein Rechner ist sichtbar
                }

                if (versteckeOrdner) return false; // kein Rechner sichtbar, verstecke Ordner
            }
            
            // Leaves, and folders with at least one visible child, still need their own show flag.
            return (node.show);
        }
    }
}
