/*
 * Exposes SOAP operations for sign-in logging and the disability calculation. The calculation
 * turns flat parameters into keyed BT_ErfassungsfeldInfoApp fields and runs them through BT_BUApp
 * once, or twice when verbessern is 1, with four extra fields in the second pass. Results come
 * back as two-string rows, label then value, and labels carry prefixes such as [ignore], [Bold],
 * [Blue], [Meld] or [Korr]. Messages and corrected values from each pass come first, followed by a
 * fixed report block built from the field list that _Erfassungsfelder points at when the passes
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;

namespace Dialyse.Web.REST
{
  /// <summary>
  /// Summary description for BUrechner
  /// </summary>
  [WebService(Namespace = "http://services.example/")]
  [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
  [System.ComponentModel.ToolboxItem(false)]
  public class BUrechner : System.Web.Services.WebService
  {
    [WebMethod]
    public string Login(string cID, string sID, string OS)
    {
      // Any exception from init or logging is returned as text after an "EX:" prefix instead of
      // being thrown, including a FormatException when cID is not a GUID string; otherwise the
      // caller gets "OK".
      try
      {
        Vorsorge.init();
        ConfigCollection.Log(System.DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, new Guid(cID), Guid.Empty, ConfigCollection.Log_severity.info, 0, "BURechnerApp" + Vorsorge.ServerStadium, "BURechnerApp[" + OS + "]: Login " + sID);
      }
      catch (Exception ex)
      {
        return "EX:" + ex.ToString();
      }
      return "OK";
    }

    [WebMethod]
    public string[][] CalculateDisability(string gebDat, int gesch, string beruf, int oeff, int vorArt, double vorWert, int endA, int verbessern, string ArtDerTae, string berufStel, string heochAusb, int Nikotin)
    {
      // Delegates with a fixed GUID string as sID, which the other method uses only for its
      // closing log entry.
      return CalculateDisabilityWithSession(gebDat, gesch, beruf, oeff, vorArt, vorWert, endA, verbessern, ArtDerTae, berufStel, heochAusb, Nikotin, "00000000-0000-0000-0000-000000000000");
    }

    [WebMethod]
    public string[][] CalculateDisabilityWithSession(string gebDat, int gesch, string beruf, int oeff, int vorArt, double vorWert, int endA, int verbessern, string ArtDerTae, string berufStel, string heochAusb, int Nikotin, string sID)
    {
      // This call sits outside the try block, so a failure here reaches the SOAP caller instead of
      // becoming an Exception row.
      Vorsorge.init();
      List<string[]> ergebnis = new List<string[]>();
      try
      {
        // _Erfassungsfelder is the input for both passes, _Ergebnis takes the first-pass output
        // and _Ergebnis1 the second, which stays empty unless the second pass runs and returns
        // fields.
        List<BT_ErfassungsfeldInfoApp> _Erfassungsfelder = new List<BT_ErfassungsfeldInfoApp>();
        List<BT_ErfassungsfeldInfoApp> _Ergebnis = new List<BT_ErfassungsfeldInfoApp>();
        List<BT_ErfassungsfeldInfoApp> _Ergebnis1 = new List<BT_ErfassungsfeldInfoApp>();
        _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "GebDat", Wert = gebDat });
        // gesch 0 maps to "weiblich" and every other value to "männlich"; oeff below maps 0 to
        // "false" and anything else to "true".
        _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Geschlecht", Wert = gesch == 0 ? "weiblich" : "männlich" });
        _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Beruf", Wert = beruf });
        _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "OED", Wert = oeff == 0 ? "false" : "true" });
        // Only one of BURente or Nettobeitrag is sent: vorArt 0 sends vorWert as BURente, any
        // other value sends it as Nettobeitrag. "#.00" drops a leading zero and uses the current
        // culture's separator, so 1234.5 gives "1234.50" and 0.5 gives ".50".
        if (vorArt == 0) // Still
        {
          _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "BURente", Wert = vorWert.ToString("#.00") });
        }
        else // laut
        {
          _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Nettobeitrag", Wert = vorWert.ToString("#.00") });
        }
        _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Endalter", Wert = endA.ToString() });
        try
        {
          var ba = SYRIVO.Net.BL.BUApp.BT_BUApp.Create(_Erfassungsfelder);
          _Ergebnis = ba.Rechnen();
          // Engine messages come first, then each Hinweis result, each as a [Meld] row with an
          // empty value; any returned Endalter, BURente or Nettobeitrag is then reported as a
          // [Korr] row.
          foreach (var m in ba.Meldungen)
          {
            ergebnis.Add(new string[] { "[ignore][Meld]" + m.Text, "" });
          }
          foreach (var erg in _Ergebnis.Where(x => x.Schluessel == "Hinweis"))  // SEVKD-765
          {
            ergebnis.Add(new string[] { "[ignore][Meld]" + erg.Wert, "" });
          }
          if (_Ergebnis.Any(x => x.Schluessel == "Endalter"))
          {
            ergebnis.Add(new string[] { "[ignore][Korr]Endalter", _Ergebnis.First(x => x.Schluessel == "Endalter").Wert });
          }
          if (_Ergebnis.Any(x => x.Schluessel == "BURente"))
          {
            ergebnis.Add(new string[] { "[ignore][Korr]BURente", _Ergebnis.First(x => x.Schluessel == "BURente").Wert });
          }
          if (_Ergebnis.Any(x => x.Schluessel == "Nettobeitrag"))
          {
            ergebnis.Add(new string[] { "[ignore][Korr]Nettobeitrag", _Ergebnis.First(x => x.Schluessel == "Nettobeitrag").Wert });
          }
          // Only verbessern equal to 1 runs the second pass. The free-text answers become codes by
          // case-sensitive substring tests, and the first match wins, so "über 9" is tested before
          // "bis 9". Text that matches none gives an empty code, and null text throws, which the
          // inner catch turns into an EXC row.
          if (verbessern == 1)   // Opti: jetzt rechnen
          {
            #region Umwandeln
            if (ArtDerTae.Contains("Büro"))
              ArtDerTae = "1";
            else if (ArtDerTae.Contains("körperlich"))
              ArtDerTae = "2";
            else if (ArtDerTae.Contains("keines"))
              ArtDerTae = "3";
            else
              ArtDerTae = "";
            _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Taetigkeit", Wert = ArtDerTae });

            if (berufStel.Contains("über 9"))
              berufStel = "1";
            else if (berufStel.Contains("bis 9"))
              berufStel = "2";
            else if (berufStel.Contains("unter 4"))
              berufStel = "3";
            else if (berufStel.Contains("fest"))
              berufStel = "4";
            else if (berufStel.Contains("Zeit"))
              berufStel = "5";
            else
              berufStel = "";
            _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "BeruflicheStellung", Wert = berufStel });


            if (heochAusb.Contains("Hochschul"))
              heochAusb = "1";
            else if (heochAusb.Contains("Techniker"))
              heochAusb = "2";
            else if (heochAusb.Contains("abgeschl"))
              heochAusb = "3";
            else if (heochAusb.Contains("ohne"))
              heochAusb = "4";
            else
              heochAusb = "";
            _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Berufsausbildung", Wert = heochAusb });


            _Erfassungsfelder.Add(new BT_ErfassungsfeldInfoApp() { Schluessel = "Nikotinkonsum", Wert = Nikotin == 0 ? "false" : "true" });

            #endregion

            // The extra fields are appended to the list that already holds the first-pass inputs,
            // so the second pass sees all original fields plus the four new ones.
            var ba1 = SYRIVO.Net.BL.BUApp.BT_BUApp.Create(_Erfassungsfelder);
            _Ergebnis1 = ba1.Rechnen();
            // Second-pass messages and corrections follow the first-pass ones, so a single key can
            // appear in two [Korr] rows.
            foreach (var m in ba1.Meldungen)
            {
              ergebnis.Add(new string[] { "[ignore][Meld]" + m.Text, "" });
            }
            foreach (var erg in _Ergebnis1.Where(x => x.Schluessel == "Hinweis"))  // SEVKD-765
            {
              ergebnis.Add(new string[] { "[ignore][Meld]" + erg.Wert, "" });
            }
            if (_Ergebnis1.Any(x => x.Schluessel == "Endalter"))
            {
              ergebnis.Add(new string[] { "[ignore][Korr]Endalter", _Ergebnis1.First(x => x.Schluessel == "Endalter").Wert });
            }
            if (_Ergebnis1.Any(x => x.Schluessel == "BURente"))
            {
              ergebnis.Add(new string[] { "[ignore][Korr]BURente", _Ergebnis1.First(x => x.Schluessel == "BURente").Wert });
            }
            if (_Ergebnis1.Any(x => x.Schluessel == "Nettobeitrag"))
            {
              ergebnis.Add(new string[] { "[ignore][Korr]Nettobeitrag", _Ergebnis1.First(x => x.Schluessel == "Nettobeitrag").Wert });
            }
            // From here on the report reads the output of the last pass.
            _Erfassungsfelder = _Ergebnis1;
          }
          else
          {
            _Erfassungsfelder = _Ergebnis;
          }
        }
        catch (Exception ex)
        {
          // If a pass throws, _Erfassungsfelder still holds input fields. The report then finds
          // the caller's own BURente or Nettobeitrag but no Erg* keys, and prints placeholders
          // such as <TarifFehlt>.
          ergebnis.Add(new string[] { "[ignore] EXC:" + ex.ToString(), "" });
        }

        #region Ausgabe
        // Ausgabe
        BT_ErfassungsfeldInfoApp _ReturnTarifstring = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "ErgTarifstring");
        // Each lookup takes the first entry with that key or null, and a null is printed as a
        // placeholder.
        BT_ErfassungsfeldInfoApp _ReturnBerufsgruppe = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "ErgBerufsgruppe");
        BT_ErfassungsfeldInfoApp _ReturnBURente = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "BURente");
        BT_ErfassungsfeldInfoApp _ReturnWertAbsicherung = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "ErgWertAbsicherung");
        BT_ErfassungsfeldInfoApp _ReturnBeitrag = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "Nettobeitrag");
        BT_ErfassungsfeldInfoApp _ReturnOpti = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "ErgBeitragoptimierungMoeglich");

        BT_ErfassungsfeldInfoApp originalWertAbsicherung = null;
        BT_ErfassungsfeldInfoApp originalBeitrag = null;
        double originalBeitragErsparnis = 0.0;
        double originalRenteErhoeuhung = 0.0;
        double originalAnzahlMonate = 0.0;

        // Comparison values exist only after a second pass that returned fields.
        // originalWertAbsicherung takes the first-pass Nettobeitrag and originalBeitrag the
        // first-pass BURente. Wert strings are parsed in the current culture, and a value that
        // fails to parse ends in the outer catch.
        if (_Ergebnis1.Count > 0)
        {
          originalWertAbsicherung = _Ergebnis.FirstOrDefault(x => x.Schluessel == "Nettobeitrag");
          originalBeitrag = _Ergebnis.FirstOrDefault(x => x.Schluessel == "BURente");
          if (originalWertAbsicherung != null && _ReturnBeitrag != null)
          {
            // Example: a first-pass Nettobeitrag of 80.00 and a second of 75.50 give a monthly
            // saving of 4.5, and the month count comes from the second pass's ErgAnzahlMonateBzd.
            originalBeitragErsparnis = double.Parse(originalWertAbsicherung.Wert) - double.Parse(_ReturnBeitrag.Wert);
            var upanz = _Erfassungsfelder.FirstOrDefault(x => x.Schluessel == "ErgAnzahlMonateBzd");
            if (upanz != null)
            {
              originalAnzahlMonate = double.Parse(upanz.Wert);
            }
          }
          if (_ReturnBURente != null && originalBeitrag != null)
          {
            originalRenteErhoeuhung = double.Parse(_ReturnBURente.Wert) - double.Parse(originalBeitrag.Wert);
          }
        }

        ergebnis.Add(new string[] { "[Bold]Berufsunfähigkeitsversicherung", "" });
        ergebnis.Add(new string[] { "nach Tarif " + ((_ReturnTarifstring == null) ? "<TarifFehlt>" : _ReturnTarifstring.Wert) + " BG" + ((_ReturnBerufsgruppe == null) ? "<BerufsgruppeFehlt>" : _ReturnBerufsgruppe.Wert), "" });
        ergebnis.Add(new string[] { "", "" });
        // The notice appears only when ErgBeitragoptimierungMoeglich is exactly "NO". If the field
        // is missing, no notice appears here, yet the last row still reports "NO".
        if (_ReturnOpti != null && _ReturnOpti.Wert == "NO")
        {
          ergebnis.Add(new string[] { "[Bold][Blue]Der Beitrag ist bereits optimal", "" });
          ergebnis.Add(new string[] { "", "" });
        }
        ergebnis.Add(new string[] { "[Bold]Ihre garantierte Leistung", "" });
        if (oeff == 0)
        {
          ergebnis.Add(new string[] { "[Bold]bei Berufsunfähigkeit", "" });
        }
        else
        {
          ergebnis.Add(new string[] { "[Bold]Berufsunfähigkeit/Dienstunfähigkeit", "" });
        }
        ergebnis.Add(new string[] { "", "" });
        ergebnis.Add(new string[] { "Monatliche Rente", ((_ReturnBURente == null) ? "<BUrenteFehlt>" : _ReturnBURente.Wert) + " EUR" });
        ergebnis.Add(new string[] { "[ignore]Rente", ((_ReturnBURente == null) ? "<BUrenteFehlt>" : _ReturnBURente.Wert) + " EUR" });
        ergebnis.Add(new string[] { "", "" });
        // At most one highlight is shown. For vorArt 0 the total is saving times months, so 4.5 ×
        // 240 gives 1080, shown as "1,080.00" under comma grouping. For vorArt 1 the pension gain
        // is second minus first, for example 1012.50 − 1000.00 = 12.5 > 5. Any other vorArt shows
        // neither highlight.
        if (vorArt == 0 && originalBeitragErsparnis > 1) // Still, und Beitrag kann gesenkt werden (> 1)
        {
          ergebnis.Add(new string[] { "[Bold][Blue]Beitrag konnte optimiert werden", "" });
          ergebnis.Add(new string[] { "", "" });
          ergebnis.Add(new string[] { "[Bold][Blue]Dadurch Beitragsersparnis über", "" });
          ergebnis.Add(new string[] { "[Bold][Blue]die gesamte Laufzeit", (originalBeitragErsparnis * originalAnzahlMonate).ToString("#,###.00") + " EUR" });
          ergebnis.Add(new string[] { "", "" });
        }
        else if (vorArt == 1 && originalRenteErhoeuhung > 5) // Laut und Rente kann erhöht werden (> 5)
        {
          ergebnis.Add(new string[] { "[Bold][Blue]BU-Rente konnte optimiert werden", "" });
          ergebnis.Add(new string[] { "", "" });
          ergebnis.Add(new string[] { "[Bold][Blue]Dadurch höhere", "" });
          ergebnis.Add(new string[] { "[Bold][Blue]monatliche BU-Rente", (originalRenteErhoeuhung).ToString("#,###.00") + " EUR" });
          ergebnis.Add(new string[] { "", "" });
        }
        if (verbessern == 1)
        {
          // This row depends on verbessern alone, not on whether the second pass succeeded.
          ergebnis.Add(new string[] { "[ignore]ist optimiert", "YES" });
        }
        ergebnis.Add(new string[] { "Zu zahlender Beitrag", ((_ReturnBeitrag == null) ? "<NettobeitragFehlt>" : _ReturnBeitrag.Wert) + " EUR" });
        ergebnis.Add(new string[] { "[ignore]mögliche Beitragsoptimierung", (_ReturnOpti != null) ? _ReturnOpti.Wert : "NO"});
        
        #endregion
      }
      catch (Exception ex)
      {
        // Errors outside the inner try add the message, the message again as a label, and the
        // stack trace after any rows already added.
        ergebnis.Add(new string[] { "Exception", ex.Message });
        ergebnis.Add(new string[] { ex.Message, "" });
        ergebnis.Add(new string[] { ex.StackTrace, "" });
      }

      // Logging runs after both try blocks, so a sID that is not a GUID string makes new Guid
      // throw here and the built rows are not returned.
      ConfigCollection.Log(System.DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.info, 0, "BURechnerApp" + Vorsorge.ServerStadium, "BURechnerApp[]: rechne");

      return ergebnis.ToArray();
    }
  }
}
