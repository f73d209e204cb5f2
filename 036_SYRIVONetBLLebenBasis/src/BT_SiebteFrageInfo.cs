/*
 * Describes the seventh question of a risk class finder as one outline point with ordinal 7 that
 * holds a single yes/no question, and reads or writes that question's answer on a person.
 * FuelleBipro walks from the person to the first risk class finder data, then to its first
 * question complex, then to outline point 7, and then to the yes/no question, creating each
 * missing object on the way. GetWert follows the same path but only reads, and it yields null at
 * the first missing link. Both methods turn a key into the question with Create.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenBasis
{
  /// <summary>
  /// Die Anfang der siebten Frage des Nvg-RisikoklassenFinders.
  /// </summary>
  public class BT_SiebteFrageInfo
  {
    public int Ordnungsnummer { get; set; }
    /// <summary>
    /// Die Technische ID für die Frage
    /// </summary>
    public string TechnischeIDFuerFrage { get; set; }
    /// <summary>
    /// Die Text der Frage
    /// </summary>
    public string FrageText { get; set; }

    /// <summary>
    /// Die Ordnungsnummer der GlH
    /// </summary>
    public static int GliederungspunktOrdnungsnummer {
      get { return 7; }
    }

    /// <summary>
    /// Die TechnischeID der GlH
    /// </summary>
    public static string GliederungspunktTechnischeID {
      get { return "RisikoklassenFinderFrageSieben"; }
    }
    
    /// <summary>
    /// Die Anzeigenummer der GlH
    /// </summary>
    public static string Anzeigenummer
    {
      // For ordinal 7 this yields "7. ".
      get { return GliederungspunktOrdnungsnummer + ". "; }
    }
    /// <summary>
    /// Der FrageText der GlH
    /// </summary>
    public static string GliederungspunktFragetext
    {
      get { return "Entstehende Überschüsse können auch in Investmentfonds angelegt werden?"; }
    }
    /// <summary>
    /// Die Überschrift der GlH
    /// </summary>
    public static string Ueberschrift
    {
      get { return Anzeigenummer + GliederungspunktFragetext; }
    }
    /// <summary>
    /// Builds a new instance on each access, with the technical ID
    /// "RisikoklassenFinderFrageSiebenErsteJaNein".
    /// </summary>
    public static BT_SiebteFrageInfo ErsteJaNein
    {
      get { return new BT_SiebteFrageInfo() { Ordnungsnummer = 1, TechnischeIDFuerFrage = GliederungspunktTechnischeID + "ErsteJaNein", 
        FrageText = "Investmentorientierte Überschussverwendung"
      }; }
    }

    public static IEnumerable<BT_SiebteFrageInfo> Alle()
    {
      yield return ErsteJaNein;
    }

    public static void FuelleBipro(string _schluessel, BT_Person _person, bool? _wertBool)
    {
      if (_person == null) return;
      var daten = _person.GetErsteRisikoklassenfinderdaten();
      if (daten == null)
      {
        daten = new BT_RisikoklassenFinder();
        _person.ZusaetzlichePartnerdaten.Add(daten);
      }
      // Fetches again after the add, so that the code goes on with whatever the getter now returns
      // rather than the local instance.
      daten = _person.GetErsteRisikoklassenfinderdaten();
      if (daten != null)
      {
        var gliederungspunkt = daten.GetErstenFragekomplex();
        if (gliederungspunkt == null)
        {
          var _gliederungspunkt = new BT_Fragenkomplex();
          _gliederungspunkt.Bezeichnung = "RisikoklassenFinder-Fragen";

          daten.Fragenkomplex.Add(_gliederungspunkt);
        }
        // Same re-fetch as above, now for the question complex that may have just been added.
        gliederungspunkt = daten.GetErstenFragekomplex();
        if (gliederungspunkt != null)
        {
          var info = (BT_SiebteFrageInfo.Create(_schluessel));
          // An unknown key ends the method here, but any risk class finder data or question
          // complex created above stays on the person.
          if (info == null) return;

          var glh = gliederungspunkt.GetGliederungspunkt(GliederungspunktOrdnungsnummer);
          if (glh == null)
          {
            glh = new BT_Gliederungspunkt();
            gliederungspunkt.Element.Add(glh);
          }
          // Ordinal, display number and text are overwritten on every call, so an existing outline
          // point always ends up with the current texts.
          glh.Ordnungsnummer = GliederungspunktOrdnungsnummer;
          glh.Anzeigenummer = Anzeigenummer;
          glh.Text = GliederungspunktFragetext;

          var wert = glh.GetFrageJaNein(info.Ordnungsnummer);
          if (wert == null)
          {
            wert = new BT_FrageJaNein();
            glh.Element.Add(wert);
          }

          wert.TechnischeID = info.TechnischeIDFuerFrage;
          wert.FachlicheID = info.TechnischeIDFuerFrage;
          wert.Text = info.FrageText;
          wert.Ordnungsnummer = info.Ordnungsnummer;

          if (wert.AntwortJaNein == null)
          {
            wert.AntwortJaNein = new BT_AntwortJaNein();
          }
          // Passing null stores an unanswered question rather than removing it.
          wert.AntwortJaNein.Entscheidung = _wertBool;
        }
      }
    }

    public static BT_SiebteFrageInfo Create(string _schluessel)
    {
      if (_schluessel == null) return null;
      // Compares the key exactly and case-sensitively against the question's technical ID, and
      // returns null if nothing matches.
      return Alle().FirstOrDefault(_info => _info.TechnischeIDFuerFrage == _schluessel);
    }

    public static bool? GetWert(string _schluessel, BT_Person _person)
    {
      if (_schluessel == null) return null;
      if (_person == null) return null;
      var info = BT_SiebteFrageInfo.Create(_schluessel);
      if (info == null) return null;
      var daten = _person.GetErsteRisikoklassenfinderdaten();
      if (daten == null) return null;
      var fragenkomplex = daten.GetErstenFragekomplex();
      if (fragenkomplex == null) return null;
      var gliederungspunkt = fragenkomplex.GetGliederungspunkt(GliederungspunktOrdnungsnummer);
      if (gliederungspunkt == null) return null;
      // A null result can mean the question was never filled in or that it is stored as
      // unanswered, because every missing link also returns null.
      var wert = gliederungspunkt.GetFrageJaNein(info.Ordnungsnummer);
      if (wert == null) return null;
      if (wert.AntwortJaNein == null) return null;
      return wert.AntwortJaNein.Entscheidung;
    }
  }
}
