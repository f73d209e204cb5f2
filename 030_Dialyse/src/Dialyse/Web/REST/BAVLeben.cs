/*
 * Exposes a SOAP web method for the bAV calculation. The typed arguments become key/value entries
 * under the names BT_BavApp reads, the calculation is created from them and run, and its result
 * entries are returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using SYRIVO.Net.DM.Schnittstelle;

namespace Dialyse.Web.REST
{
    [WebService(Namespace = "http://rechner.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class bAVLeben : System.Web.Services.WebService
    {   
        /// <summary>
        /// Numbers are turned into text with ToString, so they follow the current culture (1234.5
        /// becomes "1234,5" under a German culture), while gebDat is passed on as given. Several
        /// keys differ from the parameter names: Rentenalter goes to Endalter, Nettoaufwand to
        /// Nettobeitrag, UmwandlungVWL to VwlBeitrag and AGZuschuss to AgBeitrag.
        /// </summary>
        [WebMethod]
        public List<BT_ErfassungsfeldInfoApp> calc(double bruttoeinkommen, string gebDat, int AnzahlKinder, int Lohnsteuerklasse, int Bundesland, bool Kirchensteuer, int Rentenalter, double Nettoaufwand, double UmwandlungVWL ,double AGZuschuss, int Anlagestrategie)
        {
            List<BT_ErfassungsfeldInfoApp> rv = new List<BT_ErfassungsfeldInfoApp>();
            try
            {
                List<BT_ErfassungsfeldInfoApp> para = new List<BT_ErfassungsfeldInfoApp>();
                List<BT_ErfassungsfeldInfoApp> erg = new List<BT_ErfassungsfeldInfoApp>();
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Einkommen", Wert = bruttoeinkommen.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Geburtsdatum", Wert = gebDat });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "AnzahlKinder", Wert = AnzahlKinder.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Lohnsteuerklasse", Wert = Lohnsteuerklasse.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Bundesland", Wert = Bundesland.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Kirchensteuer", Wert = Kirchensteuer.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Endalter", Wert = Rentenalter.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Nettobeitrag", Wert = Nettoaufwand.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "VwlBeitrag", Wert = UmwandlungVWL.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "AgBeitrag", Wert = AGZuschuss.ToString() });
                para.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Anlagestrategie", Wert = Anlagestrategie.ToString() });

                rv = SYRIVO.Net.BL.BavApp.BT_BavApp.Create(para).Rechnen();
            }
            catch (Exception ex)
            {
                // Any failure, in building the input or in the calculation, leaves rv as the empty
                // list created above. The caller therefore gets a list with a single Exception
                // entry holding the message, not a SOAP fault.
                rv.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Exception", Wert = ex.Message });
            }
            return rv;
        }
    }
}
