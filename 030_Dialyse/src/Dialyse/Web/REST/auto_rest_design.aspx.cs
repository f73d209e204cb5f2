/*
 * A Web Forms test page that reads personal and tariff inputs from its controls and passes them to
 * a new Leben instance for calc_BU, print_BU, calc_ALTER or print_ALTER. Each click handler first
 * checks its numeric text boxes with TryParse and stops with a German message if any check fails.
 * Otherwise it formats the returned name/value pairs as HTML lines and stores them in Result,
 * which every handler overwrites.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace Dialyse.Web.REST
{
    public partial class Leben1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Holds either the validation message or the formatted pairs. It is a plain auto-property
        /// on a page object created anew for each request, so it does not survive between
        /// postbacks.
        /// </summary>
        protected string Result { get; set; }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Leben l = new Leben();
            // Empty or malformed numbers show a message, and TryParse reads the text using the
            // server's current culture, so a decimal separator depends on that setting.
            double rente;
            int dauer;
            if (!Double.TryParse(TextBox4.Text, out rente) || !Int32.TryParse(TextBox5.Text, out dauer))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            // Checkboxes are sent as 1 or 0. The gender and DropDownList2 values go through
            // Int32.Parse, which throws instead of showing the message when a value is not
            // numeric. The tariff is sent as its display text, while the other lists send their
            // values.
            string[][] res = l.calc_BU(TextBox_GebDat.Text, Int32.Parse(DropDownList_Geschlecht.SelectedValue), TextBox_Beruf.Text,
                CheckBox1.Checked == true ? 1 : 0, DropDownList_Tarif.SelectedItem.Text,
                Int32.Parse(DropDownList2.SelectedValue), rente, dauer,
                CheckBox2.Checked == true ? 1 : 0, DropDownList3.SelectedItem.Value, DropDownList4.SelectedItem.Value,
                DropDownList5.SelectedItem.Value, CheckBox3.Checked == true ? 1 : 0, "00000000-0000-0000-0000-000000000000");
            string re = "";
            foreach (string[] s in res)
            {
                // Only the first two entries of each inner array are read, so a shorter array
                // throws. For example, {"Beitrag","12.50"} adds "Beitrag = 12.50</BR>". An empty
                // result leaves Result empty.
                re += s[0] + " = " + s[1] + "</BR>";
            }
            Result = re;
        }

        protected void ButtonP_Click(object sender, EventArgs e)
        {
            Leben l = new Leben();
            double rente;
            int dauer;
            if (!Double.TryParse(TextBox4.Text, out rente) || !Int32.TryParse(TextBox5.Text, out dauer))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            // Same arguments as calc_BU, plus three fixed strings before the last one.
            string[][] res = l.print_BU(TextBox_GebDat.Text, Int32.Parse(DropDownList_Geschlecht.SelectedValue), TextBox_Beruf.Text,
                CheckBox1.Checked == true ? 1 : 0, DropDownList_Tarif.SelectedItem.Text,
                Int32.Parse(DropDownList2.SelectedValue), rente, dauer,
                CheckBox2.Checked == true ? 1 : 0, DropDownList3.SelectedItem.Value, DropDownList4.SelectedItem.Value,
                DropDownList5.SelectedItem.Value, CheckBox3.Checked == true ? 1 : 0, "TEST", "erna", "muster", "00000000-0000-0000-0000-000000000000");
            string re = "";
            foreach (string[] s in res)
            {
                re += s[0] + " = " + s[1] + "</BR>";
            }
            Result = re;
        }

        protected void ButtonA_Click(object sender, EventArgs e)
        {
            Leben l = new Leben();

            double brutto, beitrag;
            int rentenalter;
            if (!Double.TryParse(TextBox_Brutto.Text, out brutto) || !Int32.TryParse(TextBox_Rente_Alter.Text, out rentenalter) || !Double.TryParse(TextBox_Beitrag_Alter.Text, out beitrag))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            // The monthly gross figure is multiplied by 13, so an entry of 3000 is passed as
            // 39000.
            string[][] res = l.calc_ALTER(TextBox_GebDat.Text, Int32.Parse(DropDownList_Geschlecht.SelectedValue), TextBox_Beruf.Text,
                CheckBox_ledig.Checked == true ? 1 : 0, DropDownListAlterTarif.SelectedValue,
                brutto * 13, Int32.Parse(DropDown_Kinder.SelectedValue), rentenalter, beitrag);
            // Cleared first so the loop's appends start from an empty string rather than from an
            // earlier value.
            Result = "";
            foreach (string[] s in res)
            {
                Result += s[0].ToString() + " = " + s[1].ToString() + "</BR>";
            }
        }

        protected void ButtonAPrint_Click(object sender, EventArgs e)
        {
            Leben l = new Leben();
            double brutto, beitrag;
            // print_ALTER takes no retirement age, so TextBox_Rente_Alter is neither read nor
            // validated here.
            if (!Double.TryParse(TextBox_Brutto.Text, out brutto) || !Double.TryParse(TextBox_Beitrag_Alter.Text, out beitrag))
            {
                Result = "Bitte geben Sie gültige Zahlen ein.";
                return;
            }
            string[][] res = l.print_ALTER(TextBox_GebDat.Text, Int32.Parse(DropDownList_Geschlecht.SelectedValue), TextBox_Beruf.Text,
                CheckBox_ledig.Checked == true ? 1 : 0, DropDownListAlterTarif.SelectedValue,
                brutto * 13, Int32.Parse(DropDown_Kinder.SelectedValue), 
                beitrag,"TEST_PDF","max","memme");
            Result = "";
            foreach (string[] s in res)
            {
                Result += s[0].ToString() + " = " + s[1].ToString() + "</BR>";
            }
        }
    }
}
