/*
 * Serves a WCF operation that reports XAP package names and versions. It loads the base list from
 * ClientBin\XAPVersion.xml under the service's own folder. When SERVER_STADIUM holds one of four
 * stage values, it then merges entries from the XAPVersion.xml files of sibling site folders. Each
 * sibling folder's name selects which XAP names it may supply, through a map that AppTopf_Mapping
 * rebuilds on every read, either from a local Settings.txt or from a fixed table, depending on
 * ConfigCollection.isonline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Data;

namespace SYRIVO.Service.RD.XAPLoader
{
  /// <summary>
  /// The service may run with ASP.NET compatibility switched on or off in the host; exception
  /// details would reach clients in faults, though GetXAPList catches its own exceptions.
  /// </summary>
  [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
  [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
  public class Service_XAPLoader : IService_XAPLoader
  {
    /// <summary>
    /// True only when SERVER_STADIUM is set and equals PROD, VPRD, TEST or TINT, ignoring case
    /// under the current culture; an unset or blank variable gives false. The variable is read
    /// again on every access.
    /// </summary>
    private static bool isODN_or_TINT
    {get{
        bool ret = false;
        String s = Environment.GetEnvironmentVariable("SERVER_STADIUM");
        if(!String.IsNullOrWhiteSpace(s))
        {
            if(s.Equals("PROD",StringComparison.CurrentCultureIgnoreCase) 
                || s.Equals("VPRD",StringComparison.CurrentCultureIgnoreCase)
                || s.Equals("TEST",StringComparison.CurrentCultureIgnoreCase)
                || s.Equals("TINT",StringComparison.CurrentCultureIgnoreCase)
                )
            {
                ret=true;
            }
        }
        return ret;
    }}

    /// <summary>
    /// Builds a new map from folder name to XAP file names on every get, so each read repeats the
    /// file read or table fill and its logging. Any exception is swallowed, leaving whatever
    /// entries were added before it, possibly none.
    /// </summary>
    public static Dictionary<string, List<string>> AppTopf_Mapping
    {
        get
        {
            Dictionary<string, List<string>> ret = new Dictionary<string, List<string>>();
            try
            {
                if (!ConfigCollection.isonline)
                {
                    String path = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EvradorBT"), "BT.Net") + "\\Settings.txt";
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(path))
                    {
                        // The first line is discarded. A blank line or end of file, where ReadLine
                        // gives null, ends the loop, so entries after a blank line are not read.
                        string s = sr.ReadLine();
                        s = sr.ReadLine();
                        while (!String.IsNullOrWhiteSpace(s))
                        {
                            string[] split = s.Split(';');
                            string key = split[0].Trim(new char[] { '*', '/' }).Split('/').Last();
                            string value = split[2];
                            // A repeated key collects all its values in file order.
                            if (!ret.ContainsKey(key)) { ret[key] = new List<string>(); }
                            ret[key].Add(value);
                            s = sr.ReadLine();
                            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "XAPLoader init offline", key + "->" + value);
                        }
                    }
                }
                else
                {
                    fillNavigationMapping(ret);
                }
            }
            catch { }
            return ret;
        }
    }

    private static void fillNavigationMapping(Dictionary<string, List<String>> ret)
    {
        // Outside the four stage values the map stays empty, so no sibling folder can contribute
        // entries.
        if(!isODN_or_TINT){return;}
        
        // Keys are lower case because GetXAPList looks them up with the lowercased sibling folder
        // name.
        ret["modul_abgeltung"] = new List<string> { "SL_AbgeltSteuer.xap" };
   	    ret["modul_aktionsprogramm"] = new List<string> { "SL_LebenBestandsaktion.xap" };
        ret["modul_aktionstart"] = new List<string> { "SL_BestandaktionStart.xap" };
        ret["modul_analyse"] = new List<string> { "SL_VorsorgeInfo.xap", "SL_SHUKnet.xap", "SL_Lebensplaner.xap", "SL_Berechtigung.xap", "SL_Admin.xap" };
        ret["modul_analysetool"] = new List<string> { "SL_AnalyseNeu.xap", "SL_Analyse.xap", "SL_VersCheck.xap" };
        ret["modul_arbeitskraft"] = new List<string> { "SL_BUKompass.xap" };
        ret["modul_basisr"] = new List<string> { "SL_Leben_Basis.xap" };
        ret["modul_bav"] = new List<string> { "SL_bAVUKasse.xap", "SL_bAVPensionAus.xap", "SL_bAVPensionskasse.xap", "SL_bAVDirekt.xap", "SL_bAVAnalyse.xap", "SL_bAV.xap", "SL_bAVNPK.xap", "SL_bAVPension.xap", "SL_Wertkonto.xap" };
        ret["modul_bav_apotheke"] = new List<string> { "SL_ApoAG.xap", "SL_ApoAN.xap" };
        ret["modul_beamtendarlehen"] = new List<string> { "SL_BeamtenDarlehen.xap" };
        ret["modul_bestattung"] = new List<string> { "SL_Bestattung.xap", "SL_Sterbegeld.xap" };
        ret["modul_bienemaja"] = new List<string> { "SL_BieneMajaNeu.xap", "SL_BieneMaja.xap" };
        ret["modul_bu"] = new List<string> { "SL_BU.xap", "SL_ZentatorFortsetzen.xap" };
        ret["modul_kundendaten"] = new List<string> { "SL_Kundendaten.xap" };
        ret["modul_firmendaten"] = new List<string> { "SL_Firmendaten.xap" };		
        ret["modul_schwereerkrankung"] = new List<string> { "SL_SchwereErkrankung.xap" };
        ret["modul_kapitalisierung"] = new List<string> { "SL_Kapitaltarife.xap" };
        ret["modul_kv_aktionen"] = new List<string> { "SL_Bestandsaktion.xap", "SL_Bestandsaktion_Neu.xap" };
        ret["modul_kv_auslandsreise"] = new List<string> { "SL_Auslandsreise.xap", "SL_KundenrechnerAuslandsreise.xap" };
        ret["modul_kv_beihilfe"] = new List<string> { "SL_Beihilfe.xap" };
        ret["modul_kv_brille"] = new List<string> { "SL_Brille.xap" };
        ret["modul_kv_hostgesundheit"] = new List<string> { "SL_GesPruef.xap", "SL_KVVoranfrage.xap" };
        ret["modul_kv_pflegerechner"] = new List<string> { "SL_KundenrechnerPflege.xap", "SL_Pflegerechner.xap", "SL_PflegeKompass.xap" };
        ret["modul_kv_vollzusatz"] = new List<string> { "SL_ZusatzKompakt.xap", "SL_KVVoll.xap", "SL_KVZusatz.xap" };
        ret["modul_lebenpflegerente"] = new List<string> { "SL_Leben_PflegeRente.xap" };
        ret["modul_lebenprivat"] = new List<string> { "SL_Leben_Rente.xap" };
        ret["modul_lv_vorabanfrage"] = new List<string> { "SL_Vorabanfrage.xap" };
        ret["modul_mathefunktionen"] = new List<string> { "SL_MathFkt.xap" };
        ret["modul_rentenkompass"] = new List<string> { "SL_Rentenkompass.xap" };
        ret["modul_risiko"] = new List<string> { "SL_Risiko.xap" };
        ret["modul_kapitaltarife"] = new List<string> { "SL_KlvRechner.xap" };
        ret["modul_serienangebot"] = new List<string> { "SL_MehrfachAng.xap" };
        ret["modul_tarifeingabe"] = new List<string> { "SL_Tarifsuche.xap" };
        ret["modul_zulagenr"] = new List<string> { "SL_Leben.xap" };

        //bAV:
        ret["modul_bav_serienangebot"] = new List<string> { "SL_bAVGruppenangebot.xap", "SL_bAVGruppenangebot_Neu" };
    }

        
      /// <summary>
      /// Reads AppTopf_Mapping and drops the result, so calling it has no effect beyond the reads
      /// and debug logging.
      /// </summary>
      public static void init()
      {
        // Only the read and its logging are wanted; the map itself is not kept.
        Dictionary<string, List<string>> mapping = AppTopf_Mapping;
      }

    /// <summary>
    /// The base list is loaded first so that sibling entries can overwrite its versions or extend
    /// it.
    /// </summary>
    public XAPFiles GetXAPList()
    {
      try
      {
        // Called only for its reads and logging; the merge below reads AppTopf_Mapping again
        // itself.
        Service_XAPLoader.init();
        XAPFiles ret = null;
        string searchpath = AppDomain.CurrentDomain.BaseDirectory + "ClientBin";
        ConfigCollection.Log(ConfigCollection.Log_severity.info, 1, "GetXAPList", "GetXAPList SearchPath:" + searchpath);
        DirectoryInfo d = new DirectoryInfo(searchpath);
        // This name check is case-sensitive; without the file, ret stays null.
        if (d.GetFiles().Where(file => file.Name == "XAPVersion.xml").Count() > 0)
        {
          XmlSerializer ser = new XmlSerializer(typeof(XAPFiles));
          using (StreamReader sr = new StreamReader(searchpath + "\\XAPVersion.xml"))
          {
            // DTDs are skipped and no external resources are resolved while reading.
            ret = (XAPFiles)ser.Deserialize(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
          }
        }
        if(isODN_or_TINT){
        // Trimming the trailing backslash makes GetParent return the folder that contains the
        // site. Example: D:\sites\app\ becomes D:\sites\app, so D:\sites is scanned, and the
        // service's own folder is among the candidates.
        searchpath = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(new char[]{'\\'})).FullName;
        DirectoryInfo d2 = new DirectoryInfo(searchpath);
        // A subfolder qualifies only if it has a ClientBin folder, matched ignoring case, that
        // holds XAPVersion.xml.
        d2.GetDirectories().Where(x => x.GetDirectories().Any(y => y.Name.Equals("ClientBin", StringComparison.CurrentCultureIgnoreCase)) && x.GetDirectories().Single(y => y.Name.Equals("ClientBin", StringComparison.CurrentCultureIgnoreCase)).GetFiles().Any(y => y.Name.Equals("XAPVersion.xml",StringComparison.CurrentCultureIgnoreCase))).ToList().ForEach(basedir =>
        {
            string ID_XAPVersion = Path.Combine(basedir.FullName, "ClientBin\\XAPVersion.xml");
            XmlSerializer ser2 = new XmlSerializer(typeof(XAPFiles));
            XAPFiles ret2;
            using (StreamReader sr2 = new StreamReader(ID_XAPVersion))
            {
                ret2 = (XAPFiles)ser2.Deserialize(XmlReader.Create(sr2, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
            }
            // Folders whose lowercased name is not a mapping key are read but add nothing.
            if (AppTopf_Mapping.ContainsKey(basedir.Name.ToLower()))
            {
                foreach (String subxap in AppTopf_Mapping[basedir.Name.ToLower()])
                {
                    // Only the names listed for this folder are taken from its file, compared
                    // ignoring case; any other entries there are ignored.
                    XAPFiles.XAPFile xapfile = ret2.XAPFilesList.SingleOrDefault(x => x.Name.Equals(subxap, StringComparison.CurrentCultureIgnoreCase));
                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 9, "SV_XAMLloader", "searching 4 " + subxap + "->" + ((xapfile == null)?"<null>":xapfile.Name+";"+xapfile.Version));
                    if (xapfile != null)
                    {
                        XAPFiles.XAPFile xapfile2 = ret.XAPFilesList.SingleOrDefault(x => x.Name.Equals(subxap, StringComparison.CurrentCultureIgnoreCase));
                        if (xapfile2 != null)
                        {
                            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 9, "SV_XAMLloader", "replacing Version "+xapfile2.Version+"->"+xapfile.Version);
                            // An existing entry keeps its name and position and takes the
                            // sibling's version; otherwise the sibling's entry object itself is
                            // appended.
                            xapfile2.Version = xapfile.Version;
                        }
                        else
                        {
                            ConfigCollection.Log(ConfigCollection.Log_severity.debug, 9, "SV_XAMLloader", "adding Version");
                            ret.XAPFilesList.Add(xapfile);
                        }
                    }
                }
            }
        });
        }
        return ret;
      }
      catch (Exception exc)
      {
        // Any failure, such as a missing ClientBin folder or unreadable XML, is logged as critical
        // and returned to the caller as null.
        ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 9, "SV_XAMLloader", exc.ToString());
        return null;
      }
    }

  }
}
