/*
 * Offers occupation lookup over SOAP. Each search loads the full array of job titles and runs
 * BT_StringlistenSuche.GewichteteSuche in ContainsThenPhoneticContains mode, keeping the Treffer
 * of each hit in the order returned. The two older operations return the hits as one "||"-joined
 * string, or the text of any exception. SearchOccupationsByVersion returns a Suche2Success or a
 * Suche2Error and rejects client versions below 1 before searching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using SYRIVO.Net.DM.Schnittstelle;
using System.Text;
using SYRIVO.Service;
using System.IO.Compression;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using System.Xml.Serialization;


namespace Dialyse.Web.REST
{
  /// <summary>
  /// Summary description for beruf
  /// </summary>
  [WebService(Namespace = "http://services.example/")]
  [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
  [System.ComponentModel.ToolboxItem(false)]
  public class beruf : System.Web.Services.WebService
  {
    [WebMethod]
    [Obsolete("suche is deprecated, use SearchOccupationsByVersion instead")]
    public string suche(string i)
    {
      // Delegates with a fixed GUID string as sID.
      return SearchOccupationsWithSession(i, "00000000-0000-0000-0000-000000000000");
    }

    [WebMethod]
    [Obsolete("SearchOccupationsWithSession is deprecated, use SearchOccupationsByVersion instead")]
    public string SearchOccupationsWithSession(string i, string sID)
    {
      try
      {
        GeoWebService.InitLogging();

        var ds = SYRIVO.Net.BL.LebenBasis.BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray();

        var ss = SYRIVO.Net.Global.Suche.BT_StringlistenSuche.GewichteteSuche(i, ds, SYRIVO.Net.Global.Suche.Suchmodi.ContainsThenPhoneticContains);

        IEnumerable<string> erstes = ss.Select(_se => _se.Treffer);

        StringBuilder sb = new StringBuilder();

        foreach (var s in erstes)
        {
          sb.Append(s).Append("||");
        }

        // Each hit is followed by "||" and the trailing pair is removed, so hits A and B give
        // "A||B||" and then "A||B"; with no hits the result is an empty string.
        if (sb.Length > 2)
          sb.Remove(sb.Length - 2, 2);

        ConfigCollection.Log(System.DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.info, 0, "APP" + GeoWebService.ServerStadium, "BerufApp[]: suche " + i);

        return sb.ToString();
      }
      catch (Exception ex)
      {
        // The exception text comes back as the normal string result, so callers can tell it apart
        // only by its content.
        return ex.ToString();
      }
    }

    public class Suche2Success
    {
      private List<string> berufe;

      /// <summary>
      /// Serialises the list as repeated Beruf elements.
      /// </summary>
      [XmlArrayItem("Beruf")]
      public List<string> Berufe
      {
        get { return berufe; }
        set { berufe = value; }
      }
    }
    
    public class Suche2Error
    {
      private string errorStr;
      /// <summary>
      /// IsPretty is true for the version notice and false when ErrorStr holds raw exception text.
      /// </summary>
      private bool isPretty;

      public string ErrorStr
      {
        get { return errorStr; }
        set { errorStr = value; }
      }

      public bool IsPretty
      {
        get { return isPretty; }
        set { isPretty = value; }
      }
    }

    [WebMethod]
    [XmlInclude(typeof (Suche2Success))]
    [XmlInclude(typeof (Suche2Error))]
    public object SearchOccupationsByVersion(int version, string suchStr, string sID)
    {
      try
      {
        if (version < 1)
        {
          return new Suche2Error { IsPretty = true, ErrorStr = "Bitte aktualisieren Sie die App um weiterhin Berechnungen durchführen zu können." };
        }

        List<string> result = new List<string>();
        GeoWebService.InitLogging();
        var ds = SYRIVO.Net.BL.LebenBasis.BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray();
        foreach (var treffer in SYRIVO.Net.Global.Suche.BT_StringlistenSuche.GewichteteSuche(suchStr, ds, SYRIVO.Net.Global.Suche.Suchmodi.ContainsThenPhoneticContains).Select(_se => _se.Treffer))
        {
          result.Add(treffer);
        }

        // A sID that is not a GUID string throws here, after the search, and the caller gets a
        // Suche2Error with IsPretty false instead of the hits.
        ConfigCollection.Log(System.DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.info, 0, "APP" + GeoWebService.ServerStadium, "BerufApp[]: suche " + suchStr);

        return new Suche2Success { Berufe = result };
      }
      catch (Exception ex)
      {
        return new Suche2Error { IsPretty = false, ErrorStr = ex.ToString() };
      }

    }
  }
}
