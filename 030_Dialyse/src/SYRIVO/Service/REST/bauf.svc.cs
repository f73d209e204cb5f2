/*
 * Returns the given text, HTML-encoded inside a minimal page, as a UTF-8 stream served as
 * text/html.
 */
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Configuration;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace SYRIVO.Service.REST
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Pflege : IPflege
    {
        public System.IO.Stream luecke(string s)
        {
            // This needs a current WebOperationContext, that is, a call arriving through the web
            // endpoint; otherwise Current is null.
            WebOperationContext.Current.OutgoingResponse.ContentType = "text/html";
            // HtmlEncode escapes markup, so "<b>" becomes "&lt;b&gt;" and the text shows
            // literally.
            string html = "<!DOCTYPE html><html><head></head><body>" + HttpUtility.HtmlEncode(s) + "</body></html>";
            // The stream starts at position 0, so the whole page is sent. GetBytes adds no
            // byte-order mark.
            return new System.IO.MemoryStream(Encoding.UTF8.GetBytes(html));
        }
    }
}
