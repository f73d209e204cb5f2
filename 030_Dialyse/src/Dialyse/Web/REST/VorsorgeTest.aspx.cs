/*
 * Test page that reads form input, calls one of two calculations in process and renders the
 * returned label/value pairs into Result. Each button handler validates its numeric text boxes
 * first and stops with a message on bad input.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Dialyse.Web.REST
{
    public partial class VorsorgeTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected string Result { get; set; }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Vorsorge r = new Vorsorge();

            // Thousand separators are stripped before parsing, so "45.000" becomes 45000; a
            // non-numeric entry shows a message.
            int brutto, netto;
            // int.TryParse takes whole numbers only, so an entry with a decimal part, such as
            // 3000,50, is refused.
            if (!int.TryParse(TextBox_Brutto.Text.Replace(".", ""), out brutto) || !int.TryParse(TextBox_Netto.Text.Replace(".", ""), out netto))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            var list = r.rechnePAD(int.Parse(DropDown_Kinder.SelectedValue), DropDown_Bundesland.SelectedValue, TextBox_GebDat.Text,
                CheckBox_KirchenSteuer.Checked, DropDownList_Steuer.SelectedValue, brutto, netto, int.Parse(DropDownList_Geschlecht.SelectedValue), "00000000-0000-0000-0000-000000000000");
            
            // Reset so that only this click's rows are shown. Both parts of each pair are
            // HTML-encoded, while the line break stays raw markup.
            Result="";
            foreach (var item in list)
	        {
                Result += HttpUtility.HtmlEncode(item[0].ToString())+" = "+HttpUtility.HtmlEncode(item[1].ToString())+"</BR>";
	        }
        }

        protected void Button_ALTER_Click(object sender, EventArgs e)
        {

            VorsorgeLeben r = new VorsorgeLeben();

            // Thousand separators are stripped from the gross as in Button1_Click. The entered
            // monthly gross is multiplied by 13 to give the annual income. Pension and
            // contribution fields must be numeric; enter 0 to skip a target.
            double brutto, beitrag;
            int rentenalter;
            if (!double.TryParse(TextBox_Brutto.Text.Replace(".", ""), out brutto) || !int.TryParse(TextBox_Rente_Alter.Text, out rentenalter) || !double.TryParse(TextBox_Beitrag_Alter.Text, out beitrag))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            // The checkbox maps to 1 or 0, matching the ledig == 1 test in calc_ALTER, and the
            // entered pension value is passed as the rente target.
            var list = r.calc_ALTER(TextBox_GebDat.Text, int.Parse(DropDownList_Geschlecht.SelectedValue),
                TextBox_Beruf.Text, CheckBox_ledig.Checked?1:0, brutto * 13,
                int.Parse(DropDown_Kinder.SelectedValue), rentenalter, 
                beitrag);

            Result = "";
            // Renders the rows the same way as Button1_Click: encoded label and value joined by "
            // = ", one line each.
            foreach (var item in list)
            {
                Result += HttpUtility.HtmlEncode(item[0].ToString()) + " = " + HttpUtility.HtmlEncode(item[1].ToString()) + "</BR>";
            }



        }
    }
}
