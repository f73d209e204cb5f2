/*
 * Test form for the bAV calculation. On button click it checks the typed numbers and calls
 * bAVLeben.calc as a plain object in the same process rather than through the web service. It then
 * turns the returned entries into HTML text in Result, which the page markup displays.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SYRIVO.Net.BL.BavApp;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF;

namespace Dialyse.Web.REST
{
    public class bAVTest : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label Label8;
        protected TextBox TextBox_Brutto;
        protected Label Label1;
        protected TextBox TextBox_GebDat;
        protected Label Label2;
        protected TextBox TextBoxKind;
        protected Label Label5;
        protected DropDownList DropDownList_Steuer;
        protected Label Label3;
        protected DropDownList DropDown_Bundesland;
        protected Label Label4;
        protected CheckBox CheckBox_KirchenSteuer;
        protected Label Label6;
        protected TextBox TextBox_Rentenalter;
        protected Label Label11;
        protected TextBox TextBox_Nettoaufwand;
        protected Label Label7;
        protected TextBox TextBox_Umwandlung;
        protected Label Label9;
        protected TextBox TextBox_Zuschuss;
        protected Label Label10;
        protected DropDownList DropDownList2;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected string Result { get; set; }

        /// <summary>
        /// Result holds either the validation message or, after a successful parse, only the new
        /// entries, because it is reset to empty before they are added.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            bAVLeben d = new bAVLeben();
            // Empty or malformed numbers show a message before the service is called.
            double brutto, nettoaufwand, umwandlung, zuschuss;
            int kinder, rentenalter;
            if (!double.TryParse(TextBox_Brutto.Text, out brutto) || !int.TryParse(TextBoxKind.Text, out kinder) || !int.TryParse(TextBox_Rentenalter.Text, out rentenalter)
                || !double.TryParse(TextBox_Nettoaufwand.Text, out nettoaufwand) || !double.TryParse(TextBox_Umwandlung.Text, out umwandlung) || !double.TryParse(TextBox_Zuschuss.Text, out zuschuss))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            // Tax class, state and strategy come from the drop-down values parsed with int.Parse,
            // so those list items must carry integer values. The TryParse calls above use the
            // current culture, the same culture calc uses when it turns the numbers back into
            // text.
            var erfassungsFelder = d.calc(brutto, TextBox_GebDat.Text, kinder, int.Parse(DropDownList_Steuer.SelectedValue), int.Parse(DropDown_Bundesland.SelectedValue), CheckBox_KirchenSteuer.Checked, rentenalter, nettoaufwand, umwandlung, zuschuss, int.Parse(DropDownList2.SelectedValue));
            Result = "";
            foreach (BT_ErfassungsfeldInfoApp d1 in erfassungsFelder)
            {
                // Each entry becomes one "key = value</BR>" line, so an error caught by calc shows
                // as "Exception = " followed by its message.
                Result += d1.Schluessel.ToString() + " = " + d1.Wert.ToString() + "</BR>";
            }

        }
    }
}
