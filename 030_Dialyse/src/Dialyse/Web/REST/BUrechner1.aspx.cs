/*
 * Web form page that collects calculator inputs, calls the BUrechner service class directly and
 * turns the returned rows into HTML-encoded "label = value" lines stored in Result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Dialyse.Web.REST
{
  public class BUrechner1 : System.Web.UI.Page
  {
    /// <summary>
    /// TextBox4 supplies vorWert and TextBox5 supplies endA. DropDownList1 and DropDownList2 give
    /// gesch and vorArt through their values, and DropDownList3 to 5 give the three free-text
    /// answers.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Label Label1;
    protected TextBox TextBox1;
    protected Label Label2;
    protected DropDownList DropDownList1;
    protected Label Label3;
    protected TextBox TextBox2;
    protected Label Label4;
    protected CheckBox CheckBox1;
    protected Label Label5;
    protected DropDownList DropDownList2;
    protected TextBox TextBox4;
    protected Label Label6;
    protected TextBox TextBox5;
    protected Label Label7;
    protected CheckBox CheckBox2;
    protected Label Label8;
    protected DropDownList DropDownList3;
    protected Label Label9;
    protected DropDownList DropDownList4;
    protected Label Label10;
    protected DropDownList DropDownList5;
    protected Label Label11;
    protected CheckBox CheckBox3;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Holds either the validation message or the encoded rows after a click, and is left unset on
    /// a plain page load.
    /// </summary>
    protected string Result
    { get; set; }

    protected void Button1_Click(object sender, EventArgs e)
    {
      BUrechner a = new BUrechner();
      // The service class is called in process, not over SOAP. The numeric text boxes are checked
      // first and an invalid entry shows a message. The dropdowns pass their display text because the service
      // maps those texts by substring.
      double d;
      int n;
      if (!Double.TryParse(this.TextBox4.Text, out d) || !Int32.TryParse(this.TextBox5.Text, out n))
      {
        this.Result = "Bitte geben Sie gültige Zahlen ein.";
        return;
      }
      // Checkboxes become 1 or 0, matching the service's tests against 0.
      string[][] h = a.CalculateDisability(this.TextBox1.Text, Int32.Parse(this.DropDownList1.SelectedValue), this.TextBox2.Text, this.CheckBox1.Checked ? 1 : 0, Int32.Parse(this.DropDownList2.SelectedValue), d, n, this.CheckBox2.Checked ? 1 : 0, this.DropDownList3.SelectedItem.Text, this.DropDownList4.SelectedItem.Text, this.DropDownList5.SelectedItem.Text, this.CheckBox3.Checked ? 1 : 0);
      string s = "";
      foreach (var ss in h)
      {
        // Both cells are HTML-encoded before joining, so markup characters in the service text
        // show literally; each row ends with a </BR> break.
        s += HttpUtility.HtmlEncode(ss[0]) + " = " + HttpUtility.HtmlEncode(ss[1]) + "</BR>";
      }
      this.Result = s;
    }
  }
}
