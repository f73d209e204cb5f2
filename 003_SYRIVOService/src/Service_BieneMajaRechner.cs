/*
 * Implements the BieneMaja calculator contract by delegating to the inherited generic base class
 * and wrapping each outcome in a Response built from the call parameters. Each operation catches
 * exceptions and passes them, with the Response and an error-source tag, to
 * allg_helper.Handle_Exception, so callers get a Response back instead of an exception. calc can
 * add a risk check through a callback, and load and save hand serialized data to base overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja.BT_BieneMajaRechner>;


namespace SYRIVO.Service
{

  /// <summary>
  /// Adds nothing to calcReturn; it serves as the concrete result type for the base class and the
  /// known-type registration.
  /// </summary>
  public class calcErfassungsfeldInfos_Return : calcReturn
  {
    public calcErfassungsfeldInfos_Return() { }
  }

  [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
  [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
  public class Service_BieneMajaRechner : SYRIVO.Net.Service.Leben.S<BT_BieneMajaRechner, calcErfassungsfeldInfos_Return>, IService_BieneMajaRechner
  {
    // 1.Sep21 - Zusatz ADDPARA mit "CHECK" ... ruft die Risikoprüfung zusätzlich auf ...
    public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addPara)
    {
      var ret = new Response<List<calcReturn>>(cp);
      // An empty list is set first, so if doCalc throws, the Response returned from this method
      // still holds a list.
      ret.data = new List<calcReturn>();
      try
      {
        // The third argument is the text after the first "TabPage:" entry in addPara, or null if
        // there is none; for example, "TabPage:Allgemein" yields "Allgemein" through Substring(8).
        // The fourth argument is "Gesundheit" when an element equals "Check" (a whole-element
        // match, not a substring) and "Produkt" otherwise. Each result is cast back to calcReturn.
        ret.data = doCalc<calcErfassungsfeldInfos_Return>
          (cp, dt, 
          addPara.OfType<string>().Any(x => x.StartsWith("TabPage:")) ? addPara.OfType<string>().First(x => x.StartsWith("TabPage:")).Substring(8) : null, 
          addPara.Contains("Check") ? "Gesundheit" : "Produkt",
          new doCalcAddXTraData<calcErfassungsfeldInfos_Return>(delegate (BT_BieneMajaRechner bl, calcErfassungsfeldInfos_Return ret2)
          {
              // EDIT 1.Sep21 - wenn Check=true, dann machen wir jetzt hier etwas anderes als eine Single.Weiter !
              try
              {
                // The callback only does work when "Check" is present: it fills Ausgabe from
                // RisikoPruefung and puts the Gesundheit tab's field info as the only entry in
                // Corrs.
                if (addPara.Contains("Check"))
                {
                  ret2.Ausgabe = bl.RisikoPruefung();
                  ret2.Corrs = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] {
                    bl.GetTabErfassungsfeld("Gesundheit", true)
                  });
                }
              }
              catch (Exception ex)
              {
                // With "Check", a failed risk check does not fail the call; it becomes one hint
                // keyed "Gesundheit" whose text ends with the exception message, so entry can go
                // on. Without "Check", the error is reported on the outer ret as a calculation
                // error.
                if (addPara.Contains("Check"))
                {
                    ret2.ErrsAndHints = new List<BT_ErfassungsfeldInfo>();
                    BT_ErfassungsfeldInfo e = new BT_ErfassungsfeldInfo() { Schluessel = "Gesundheit", AnzeigeText = "In der Risikoprüfung ist leider ein technischer Fehler aufgetreten.\nSie können mit der Erfassung der Antragsdaten ganz normal fortfahren." };
                    e.AnzeigeText+= "\n\n\nTechnische Details:\n" + ex.Message ;
                    ret2.ErrsAndHints.Add(e);
                  }
                  else
                  { 
                    SYRIVO.Service.allg_helper.Handle_Exception<List<calcReturn>>(cp, Guid.Empty, ret, ex, ErrorSources.calculation, "RechteSeite_Ergebnis_BU");
                  }
                }
            })).Select(x => (calcReturn)x).ToList();
        }
      catch (Exception ex)
      {
        SYRIVO.Service.allg_helper.Handle_Exception<List<calcReturn>>(cp, Guid.Empty, ret, ex, ErrorSources.other, "calcErfassungsfeldInfos:");
      }
      return ret;
    }

    public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
    {
      var ret = new Response<bool>(cp);
      // The value is set to true before the round trip and is not changed afterwards in this
      // method, so failures reach the caller only through Handle_Exception.
      ret.data = true;
      try
      {
        // WeiterOhnePruefung is bound at run time on the first tuple item, so if that method is
        // missing, the failure appears as an exception caught below.
        var xxa = DoRoundTrip(cp, dt, null, false,
          delegate (BT_BieneMajaRechner bl)
          {
            return false;
          });
        ((dynamic)xxa.Item1).WeiterOhnePruefung();
      }
      catch (Exception ex)
      {
        SYRIVO.Service.allg_helper.Handle_Exception<bool>(cp, Guid.Empty, ret, ex, ErrorSources.other, "");
      }
      return ret;
    }


    public Response<Dictionary<string,List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
    {
      var ret = new Response<Dictionary<string, List<calcReturn>>>(cp);
      try
      {
        var xx = load(cp, dt, Bipro, 
          new chain(
            () => { 
              var ret2 = new Dictionary<string, string>();
              // If helper.loadAddData returns false, a default entry mapping "ctrl_AA_00" to
              // "Allgemein" is added.
              if (!helper.loadAddData(addData, ret2)) ret2["ctrl_AA_00"] = "Allgemein";
              return ret2;
            }));
        // Only the second item of the tuple from the base load goes into the response.
        ret.data = xx.Item2;
      }
      catch (Exception ex)
      {
        SYRIVO.Service.allg_helper.Handle_Exception<Dictionary<string, List<calcReturn>>>(cp, Guid.Empty, ret, ex, ErrorSources.serializer, "load:");
      }
      return ret;
    }

    public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
    {
      var ret = new Response<byte[]>(cp);
      try
      {
        // Serialization is done by the inherited save overload, which takes only cp and dt.
        ret.data = save(cp, dt);
      }
      catch (Exception ex)
      {
        SYRIVO.Service.allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.other, "save:");
      }
      return ret;
    }

  }
}
