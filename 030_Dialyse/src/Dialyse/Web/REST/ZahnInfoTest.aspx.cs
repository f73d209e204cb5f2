/*
 * Code-behind for a test page that calls Zahninfo's calc, calc_TA or print_TA with values from the
 * form and writes each returned pair into Result as an HTML-encoded "name = value" line.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization.Json;



namespace Dialyse.Web.REST
{
    public partial class ZahnInfoTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected string Result { get; set; }

        protected void Button1_Click(object sender, EventArgs e)
        {
            var ZI = new Zahninfo();

            // int.Parse throws if DropDownList1's selected value is not an integer; DropDownList2
            // contributes its display text, not its value.
            var erg = ZI.calc(TextBox1.Text, int.Parse(DropDownList1.SelectedValue), DropDownList2.SelectedItem.Text);

            var l = "";

            foreach (var x in erg)
            {
                // Both parts are HTML-encoded before the break tag is appended, so returned text
                // is shown literally rather than read as markup.
                l += HttpUtility.HtmlEncode(x[0]) + " = " + HttpUtility.HtmlEncode(x[1]) + "</BR>";
            }
            Result = l;
        }

        protected void Button1_Click_TA(object sender, EventArgs e)
        {
            var ZI = new Zahninfo();

            int satz;
            double beitrag;
            // If TextBox_TA_Satz or TextBox_TA_Beitrag does not parse, a message replaces Result
            // and no call is made; double.TryParse uses the current culture's number format.
            if (!int.TryParse(TextBox_TA_Satz.Text, out satz) || !double.TryParse(TextBox_TA_Beitrag.Text, out beitrag))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            var erg = ZI.calc_TA(TextBox1.Text, int.Parse(DropDownList1.SelectedValue), satz, beitrag, "00000000-0000-0000-0000-000000000000");

            var l = "";

            foreach (var x in erg)
            {
                l += HttpUtility.HtmlEncode(x[0]) + " = " + HttpUtility.HtmlEncode(x[1]) + "</BR>";
            }
            Result = l;
        }

        protected void print_Click_TA(object sender, EventArgs e)
        {
            var ZI = new Zahninfo();

            int satz;
            double beitrag;
            if (!int.TryParse(TextBox_TA_Satz.Text, out satz) || !double.TryParse(TextBox_TA_Beitrag.Text, out beitrag))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            var erg = ZI.print_TA(TextBox1.Text, int.Parse(DropDownList1.SelectedValue), satz, beitrag, "TEST", "Max", "Mustermann", "00000000-0000-0000-0000-000000000000");

            var l = "";

            foreach (var x in erg)
            {
                l += HttpUtility.HtmlEncode(x[0]) + " = " + HttpUtility.HtmlEncode(x[1]) + "</BR>";
            }
            Result = l;
        }

    }
}
