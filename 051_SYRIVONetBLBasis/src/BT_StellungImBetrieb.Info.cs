/*
 * Translates a person's position in the company, optionally split by whether it is PSV-liable,
 * between fixed display entries and the person's Berufstaetigkeit data. Eight static instances
 * each pair a display text with a StellungImBetrieb value and a nullable PSV flag. Alle lists them
 * in a fixed order, and both lookups take the first match from it. Create reads a person's stored
 * values to find the matching entry, FuelleBipro writes the entry chosen by its text back onto the
 * person, and AuswahlEintraege filters the entries for a selection list.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis
{
  public class BT_StellungImBetriebInfo : BT_InfoBasis
  {
    /// <summary>
    /// The constructor is private, so the static fields below are the only instances.
    /// </summary>
    private BT_StellungImBetriebInfo(string text, BT_ST_StellungImBetrieb stellung, bool? psvPflicht) : base(text)
    {
      Stellung = stellung;
      PsvPflicht = psvPflicht;
    }

    public BT_ST_StellungImBetrieb Stellung { get; private set; }

    /// <summary>
    /// A null value means the entry does not split by PSV liability, while true and false mark
    /// variants that share the same Stellung.
    /// </summary>
    public bool? PsvPflicht { get; private set; }

    // ReSharper disable InconsistentNaming

    public static readonly BT_StellungImBetriebInfo Arbeitnehmer = new BT_StellungImBetriebInfo("Arbeitnehmer", BT_ST_StellungImBetrieb.Arbeitnehmer, null);
    public static readonly BT_StellungImBetriebInfo BeherrschenderGgf = new BT_StellungImBetriebInfo("Beherrschender GGF/Vorstand", BT_ST_StellungImBetrieb.Beherrschend, null);
    public static readonly BT_StellungImBetriebInfo NichtBeteiligterGf = new BT_StellungImBetriebInfo("Nicht beteiligter GF/Vorstand", BT_ST_StellungImBetrieb.NichtBeteiligt, null);
    public static readonly BT_StellungImBetriebInfo NichtBeherrschenderGgf = new BT_StellungImBetriebInfo("Nicht beherrschender GGF/Vorstand", BT_ST_StellungImBetrieb.NichtBeherrschend, null);
    public static readonly BT_StellungImBetriebInfo NichtBeherrschenderGgfPsv = new BT_StellungImBetriebInfo("Nicht beherrschender GGF/Vorstand, PSV-pflichtig", BT_ST_StellungImBetrieb.NichtBeherrschend, true);
    public static readonly BT_StellungImBetriebInfo NichtBeherrschenderGgfNichtPsv = new BT_StellungImBetriebInfo("Nicht beherrschender GGF/Vorstand, nicht PSV-pflichtig", BT_ST_StellungImBetrieb.NichtBeherrschend, false);
    public static readonly BT_StellungImBetriebInfo FamiliePsv = new BT_StellungImBetriebInfo("Familienangehöriger, PSV-pflichtig", BT_ST_StellungImBetrieb.Familie, true);
    public static readonly BT_StellungImBetriebInfo FamilieNichtPsv = new BT_StellungImBetriebInfo("Familienangehöriger, nicht PSV-pflichtig", BT_ST_StellungImBetrieb.Familie, false);

    /// <summary>
    /// Order matters because lookups use FirstOrDefault. For NichtBeherrschend, the entry with a
    /// null PSV flag comes before its true and false variants.
    /// </summary>
    public static IEnumerable<BT_StellungImBetriebInfo> Alle()
    {
      yield return Arbeitnehmer;
      yield return NichtBeteiligterGf;
      yield return BeherrschenderGgf;
      yield return NichtBeherrschenderGgf;
      yield return NichtBeherrschenderGgfPsv;
      yield return NichtBeherrschenderGgfNichtPsv;
      yield return FamiliePsv;
      yield return FamilieNichtPsv;
    }

    // ReSharper restore InconsistentNaming

    public static BT_StellungImBetriebInfo Create(BT_Person person, bool istPensionszusage = false)
    {
      // Returns null when there is no person or no Berufstaetigkeit.
      if (person?.Berufstaetigkeit == null)
      {
        return null;
      }

      var stellungPerson = person.Berufstaetigkeit.StellungImBetrieb;

      // For a pension commitment, these three positions match on Stellung alone. FuelleBipro
      // stores true or false for them, while their entries carry a null flag. For example,
      // Arbeitnehmer with PsvPflichtig true returns Arbeitnehmer here, but the exact comparison
      // below would find nothing.
      if (istPensionszusage && (stellungPerson == BT_ST_StellungImBetrieb.Arbeitnehmer ||
                                stellungPerson == BT_ST_StellungImBetrieb.Beherrschend ||
                                stellungPerson == BT_ST_StellungImBetrieb.NichtBeteiligt))
      {
        return Alle().FirstOrDefault(x => x.Stellung == stellungPerson);
      }

      // Otherwise both values must match exactly, and null matches only null. For example, Familie
      // with PsvPflichtig null has no entry, so the result is null.
      return Alle().FirstOrDefault(x => x.Stellung == stellungPerson && x.PsvPflicht == person.Berufstaetigkeit.PsvPflichtig);
    }

    public static void FuelleBipro(string stellung, BT_Person person, bool istPensionszusage)
    {
      if (person == null)
      {
        return;
      }

      // The entry is found by exact display text, so an unknown or null text takes the clearing
      // branch below.
      var infotyp = Alle().FirstOrDefault(x => x.Text == stellung);

      if (infotyp != null)
      {
        if (person.Berufstaetigkeit == null)
        {
          // A Berufstaetigkeit is created only when the text matches an entry.
          person.Berufstaetigkeit = new BT_Berufstaetigkeit();
        }

        var psvPflicht = infotyp.PsvPflicht;

        // For a pension commitment, the entry's PSV flag is overridden. Arbeitnehmer and
        // NichtBeteiligt become true, Beherrschend becomes false, and the other positions keep the
        // entry's own value.
        if (istPensionszusage)
        {
          if (infotyp.Stellung == Arbeitnehmer.Stellung || infotyp.Stellung == NichtBeteiligterGf.Stellung)
          {
            psvPflicht = true;
          }
          else if (infotyp.Stellung == BeherrschenderGgf.Stellung)
          {
            psvPflicht = false;
          }
        }

        person.Berufstaetigkeit.StellungImBetrieb = infotyp.Stellung;
        person.Berufstaetigkeit.PsvPflichtig = psvPflicht;
      }
      else
      {
        // An unknown text clears both values but keeps the existing Berufstaetigkeit object.
        if (person.Berufstaetigkeit != null)
        {
          person.Berufstaetigkeit.StellungImBetrieb = null;
          person.Berufstaetigkeit.PsvPflichtig = null;
        }
      }
    }

    public static IEnumerable<BT_AuswahlEintrag<string>> AuswahlEintraege(BT_ST_Durchfuehrungsweg? durchfuehrungsweg, BT_Person an)
    {
      // When no person is given, the person counts as not of age, which hides the entries gated on
      // Entgeltumwandlung plus age.
      var textVolljaehrig = false;
      if (an!=null)
      {
        textVolljaehrig = an.IstVolljaehrig();
      }

      // Each block adds entries for particular Durchfuehrungsweg values. A null Durchfuehrungsweg
      // matches no condition and yields nothing. The output order differs from Alle, because
      // NichtBeherrschenderGgf comes before BeherrschenderGgf.
      if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsSicherungsVerein ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Entgeltumwandlung ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.U18 ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Riester)
      {
        yield return Arbeitnehmer.AuswahlEintrag();
      }

      if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsSicherungsVerein ||
          textVolljaehrig && durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Entgeltumwandlung ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.U18 ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Riester)
      {
        yield return NichtBeteiligterGf.AuswahlEintrag();
      }

      if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsSicherungsVerein)
      {
        yield return NichtBeherrschenderGgf.AuswahlEintrag();
      }

      if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsSicherungsVerein ||
          textVolljaehrig && durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Entgeltumwandlung ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.U18 ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Riester)
      {
        yield return BeherrschenderGgf.AuswahlEintrag();
      }

      // Example: Entgeltumwandlung for an adult yields Arbeitnehmer, NichtBeteiligterGf,
      // BeherrschenderGgf, both NichtBeherrschender PSV variants and both Familie variants. For a
      // minor it yields only Arbeitnehmer and the two Familie entries.
      if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.U18 ||
          textVolljaehrig && durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Entgeltumwandlung ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Riester)
      {
        yield return NichtBeherrschenderGgfPsv.AuswahlEintrag();
        yield return NichtBeherrschenderGgfNichtPsv.AuswahlEintrag();
      }

      if (durchfuehrungsweg == BT_ST_Durchfuehrungsweg.U18 ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Entgeltumwandlung ||
          durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Riester)
      {
        yield return FamiliePsv.AuswahlEintrag();
        yield return FamilieNichtPsv.AuswahlEintrag();
      }
    }

    /// <summary>
    /// Returns the four texts without a PSV split, in the same order that AuswahlEintraege produces
    /// for PensionsSicherungsVerein.
    /// </summary>
    public static IEnumerable<string> AuswahlTexteBeratungsbogen()
    {
      yield return Arbeitnehmer.Text;
      yield return NichtBeteiligterGf.Text;
      yield return NichtBeherrschenderGgf.Text;
      yield return BeherrschenderGgf.Text;
    }
  }
}
