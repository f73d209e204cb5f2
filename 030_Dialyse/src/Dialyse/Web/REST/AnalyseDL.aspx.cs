/*
 * Hands out a prepared analysis download. The dID request value is parsed as a Guid, the logger
 * writes the matching file into the application's Analyse_Download folder, and the browser is
 * redirected to that file's URL.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Dialyse.Web.REST
{
    public class RestDownloadPage : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.Request.Params.AllKeys.Contains("dID"))
            {
                string sID = Page.Request.Params["dID"];
                // A missing dID skips everything, while a malformed one throws FormatException
                // here.
                Guid id = new Guid(sID);

                // With database logging disabled, nothing is written and no redirect happens, so
                // an empty page is returned.
                if (!SYRIVO.Logger.noDB)
                { 
                    SYRIVO.Logger logger=new SYRIVO.Logger();
                    string path = Assembly.GetExecutingAssembly().CodeBase;
                    path = path.Replace(@"file:///", "");
                    path = Path.GetDirectoryName(path);
                    path = Directory.GetParent(path).ToString() + @"\";
                    // The trailing backslash added above makes this GetParent return the
                    // application folder itself, so the download folder sits inside it and matches
                    // the /Analyse_Download/ URL below.
                    path = Directory.GetParent(path).ToString() + @"\Analyse_Download\";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    string fn = logger.getDownloadFile(id, path);
                    logger.Close();

                    string baseUrl = Request.Url.ToString();
                    // If "/REST/aDL" is not in the URL, IndexOf gives -1 and the application root is used.
                    int inew = baseUrl.IndexOf("/REST/aDL", StringComparison.InvariantCultureIgnoreCase);
                    if (inew < 0)
                        baseUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath.TrimEnd('/');
                    else
                        baseUrl = baseUrl.Substring(0,inew);

                    Response.Redirect(baseUrl + @"/Analyse_Download/" + fn,true);
                }
            }
        }
    }
}
