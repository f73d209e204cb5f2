/*
 * Reads a printed file from disk, stores its bytes through h.helper.insertFO with a 30-minute
 * span, adds result entries to ret._j and deletes the file. The storage key is
 * store.printData.DBid if print data exists, else a tec_print value from dt.Shit, else fpdf.
 * store.printData.waiter is set whether or not the file existed.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Xml.Serialization;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using System.Drawing.Imaging;
using System.Web.Security;
using CalneDex.CYVELIA;
namespace CalneDex.SV
{
    public partial class D:ID
    {
        static void a_GedrucktesFileAnzeigen(h.EiM dt,dynamic bl,Guid sid,Guid fpdf,string fName,h.EiM ret){
      var store = h.StoreContainer.get(sid);
      if (File.Exists(fName)) {
        var data = File.ReadAllBytes(fName);

        // Old purl and file-name entries are dropped first, so repeated calls leave at most one of
        // each in ret._j.
        ret._j.RemoveAll(x => x.StartsWith("purl:"));
        ret._j.RemoveAll(x => x.StartsWith("blDateiName:"));
        var singelListTecPrint = hlp.getFlatListOfShit(dt.Shit).FirstOrDefault(sing => sing.DatenPaare.Any(x => x.Schluessel == "purl"));
        if (singelListTecPrint != null) {
          string requestPDFUrl = singelListTecPrint.DatenPaare.First(x => x.Schluessel == "purl").Wert;
          ret._j.Add("purl:" + requestPDFUrl);
          ret._j.Add("blDateiName:" + bl.ZielPdfDateiname);
        }
        if (store.printData != null) {
          h.helper.insertFO(
            store.printData.DBid,
            new TimeSpan(0, 30, 0),
            bl.ZielPdfDateiname,
            data);
          store.printData.waiter.Set();
        } else if (hlp.getFlatListOfShit(dt.Shit).Any(sing => sing.DatenPaare.Any(x => x.Schluessel == "tec_print"))) {
          var guid = Guid.Empty;
          // If the tec_print value is not a valid Guid, nothing is stored, yet the file is still
          // deleted below.
          if (Guid.TryParse(hlp.getFlatListOfShit(dt.Shit).First(sing => sing.DatenPaare.Any(x => x.Schluessel == "tec_print")).DatenPaare.First(x => x.Schluessel == "tec_print").Wert, out guid)) {
            h.helper.insertFO(
              guid,
              new TimeSpan(0, 30, 0),
              bl.ZielPdfDateiname,
              data);
          }
        } else {
          h.helper.insertFO(
            fpdf,
            new TimeSpan(0, 30, 0),
            bl.ZielPdfDateiname,
            data);
          // Only this fallback branch adds the pP and pPN entries.
          ret._j.Add("pP:" + fpdf.ToString());
          ret._j.Add("pPN:" + bl.ZielPdfDateiname);
        }
        File.Delete(fName);
      }
      // This runs even when the file is missing.
      if (store.printData != null) {
        store.printData.waiter.Set();
      }
    }
    }
}
