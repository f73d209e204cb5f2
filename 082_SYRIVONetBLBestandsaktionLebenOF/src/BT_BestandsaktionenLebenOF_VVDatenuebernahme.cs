/*
 * Reads and writes the prior-contract data takeover flags and the flexible action start settings,
 * all stored on a single BT_BestandsaktionDaten entry inside the
 * ZusaetzlicheGeschaeftsvorgangDaten collection of this.Daten. Each setting has a pair of methods.
 * One takes a BT_ErfassungsfeldInfo so it can serve as an input-field callback. The other does the
 * lookup on a passed BT_Geschaeftsvorgang. The setters create and add the BT_BestandsaktionDaten
 * entry when none exists yet, so reads return null until some setter has run.
 * FlexiblerAktionsTerminvorgabe builds the input-field tree whose callbacks are these methods, and
 * ResetVorvertragsdatenUebernahme sets the takeover flags back to false.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
  public partial class BT_BestandsaktionenLebenOF : BL.BestandsaktionLeben.BT_BestandsaktionLeben, BL.Basis.IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
  {

    #region Übernahme der Vorvertragsdaten für eine Bestandsaktion
    /// <summary>
    /// Stores the end-age takeover flag on the first BT_BestandsaktionDaten entry of the given
    /// process and does nothing when the process is null. Null is stored as given, so the flag can
    /// be cleared as well as set.
    /// </summary>
    private void SetUebernahmeBUEndalterBiPRO(Boolean? wert, DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          // Only the first matching entry is used, so if the collection held several
          // BT_BestandsaktionDaten entries, the later ones would be neither read nor written by
          // any method here.
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          // With no entry present, a new one is created, the flag is set, and the entry is added.
          // Later lookups then find this same instance.
          if (zusaetzlicheDaten == null)
          {
            zusaetzlicheDaten = new BT_BestandsaktionDaten();
            (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUEndalter = wert;
            daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlicheDaten);
          }
          else
            (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUEndalter = wert;
        }
      }
      catch (Exception e)
      {
        // Every handler here logs to the management log area before rethrowing, so a failure is
        // recorded once at the innermost method that catches it and again at each wrapper it
        // passes through.
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Input-field getter for the benefit-type takeover flag. The field info is ignored and the
    /// value is always read from this.Daten.
    /// </summary>
    private Object GetUebernahmeBUAuspraegung(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      try
      {
        var daten = this.Daten;
        return this.GetUebernahmeBUAuspraegungBiPRO(daten);
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Returns null both when the process is null and when no BT_BestandsaktionDaten entry exists,
    /// so callers cannot tell "never set" from an explicitly stored null.
    /// </summary>
    private Boolean? GetUebernahmeBUAuspraegungBiPRO(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten != null)
            return (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUAuspraegung;
        }
        return null;
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Input-field setter. Unlike the flexible-start setters further down, it does not check
    /// HatWert, so whatever WertBool returns is written through, including null. A null field info
    /// changes nothing.
    /// </summary>
    private void SetUebernahmeBUAuspraegung(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      if (erfassungsfeldInfo != null)
      {
        var daten = this.Daten;
        this.SetUebernahmeBUAuspraegungBiPRO(erfassungsfeldInfo.WertBool(), daten);
      }
    }

    /// <summary>
    /// Same lookup-or-create pattern as the end-age setter, applied to the benefit-type takeover
    /// flag.
    /// </summary>
    private void SetUebernahmeBUAuspraegungBiPRO(Boolean? wert, DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten == null)
          {
            zusaetzlicheDaten = new BT_BestandsaktionDaten();
            (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUAuspraegung = wert;
            daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlicheDaten);
          }
          else
            (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUAuspraegung = wert;
        }
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Input-field getter for the sum takeover flag, reading from this.Daten. It has no handler of
    /// its own, so exceptions from the inner method propagate after that method has logged them.
    /// </summary>
    private Object GetUebernahmeBUSumme(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      var daten = this.Daten;
      return this.GetUebernahmeBUSummeBiPRO(daten);
    }

    private Boolean? GetUebernahmeBUSummeBiPRO(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten != null)
            return (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUSumme;
        }
        return null;
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Writes the sum takeover flag from the field's boolean value without a HatWert check.
    /// </summary>
    private void SetUebernahmeBUSumme(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      if (erfassungsfeldInfo != null)
      {
        var daten = this.Daten;
        this.SetUebernahmeBUSummeBiPRO(erfassungsfeldInfo.WertBool(), daten);
      }
    }

    /// <summary>
    /// Lookup-or-create setter for the sum takeover flag. Because it creates the entry on demand,
    /// calling it on a process without one adds a BT_BestandsaktionDaten.
    /// </summary>
    private void SetUebernahmeBUSummeBiPRO(Boolean? wert, DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten == null)
          {
            zusaetzlicheDaten = new BT_BestandsaktionDaten();
            (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUSumme = wert;
            daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlicheDaten);
          }
          else
            (zusaetzlicheDaten as BT_BestandsaktionDaten).VorvertragsDatenuebernahmeBUSumme = wert;
        }
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Sets all five takeover flags to false, not null, on this.Daten. Each call that finds no
    /// entry creates one, so after the first call the others reuse it.
    /// </summary>
    private void ResetVorvertragsdatenUebernahme()
    {
      try
      {
        var daten = this.Daten;
        this.SetUebernahmeBUAuspraegungBiPRO(false, daten);
        this.SetUebernahmeBUEndalterBiPRO(false, daten);
        this.SetUebernahmeBUSummeBiPRO(false, daten);
        this.SetUebernahmeDynamik3ProzentBiPRO(false, daten);
        this.SetUebernahmeDynamikSatzBiPRO(false, daten);
      }
      catch (Exception e)
      {
        // Unlike the other handlers, this one only logs and does not rethrow. A failure in any of
        // the setters stops the remaining resets silently for the caller.
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
      }
    }

    #endregion

    #region Flexibler Aktionsbeginn - Terminvorgabe

    /// <summary>
    /// Builds the flexible-start input group. It returns null, meaning no group, when the context
    /// check below applies or when building throws.
    /// </summary>
    private DM.Schnittstelle.BT_ErfassungsfeldInfo FlexiblerAktionsTerminvorgabe()
    {
      try
      {
        // The inner if belongs to the outer one. For new creation from a reference action, editing
        // or removal, the group is suppressed only when current action data exists and its
        // Referenzaktion is null or empty. For example, editing an action whose Referenzaktion is
        // "" yields null.
        if (this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
            this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
            this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
          if (this.AktuelleBestandsaktionDaten != null && string.IsNullOrEmpty(this.AktuelleBestandsaktionDaten.Referenzaktion))
            return null;

        var oberpunkt = BT_BestandsaktionLebenEFIFactory.FlexiblerAktionsbeginnOberpunkt();
        // The "set a date" field is always added, with this class's getter and setter as its
        // callbacks.
        BT_BestandsaktionLebenEFIFactory.FlexiblerAktionsbeginnVorgeben().AddTo(oberpunkt, GetWertFlexiblenBeginnTerminvorgeben, SetFlexiblenBeginnTerminvorgeben, true);

        var daten = this.Daten;

        // The field structure depends on the stored flag at build time. The latest-start field is
        // added only when the flag is true; false or null leaves it out. After the flag changes,
        // the group must be rebuilt for the field to appear or disappear.
        var terminvorgabe = this.GetWertFlexiblenBeginnTerminvorgebenAusBiPRO(daten);
        // The null-conditional skips adding the field when the factory property yields null.
        if (terminvorgabe.HasValue && terminvorgabe.Value)
          BT_BestandsaktionLebenEFIFactory.FlexiblerAktionsbeginnSpaetesterBeginnEfi?.AddTo(oberpunkt, GetWertFlexiblenBeginnSpaetesterTermin, SetFlexiblenBeginnSpaetesterTermin, true);

        return oberpunkt;
      }
      catch (Exception e)
      {
        // Errors are logged and turned into a null result instead of being rethrown.
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        return null;
      }
    }

    /// <summary>
    /// Input-field getter for the automatic start-adjustment flag. It returns null when this.Daten
    /// is null.
    /// </summary>
    private Object GetWertFlexiblenBeginnTerminvorgeben(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      try
      {
        var daten = this.Daten;
        if (daten != null)
          return this.GetWertFlexiblenBeginnTerminvorgebenAusBiPRO(daten);
        else
          return null;
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Reads AutomatischeVersicherungsbeginnAnpassung, the flag that controls whether the
    /// latest-start field is offered.
    /// </summary>
    private Boolean? GetWertFlexiblenBeginnTerminvorgebenAusBiPRO(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten != null)
            return (zusaetzlicheDaten as BT_BestandsaktionDaten).AutomatischeVersicherungsbeginnAnpassung;
        }
        return null;
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    private void SetFlexiblenBeginnTerminvorgeben(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      try
      {
        // Empty fields are ignored, so clearing the input leaves the stored flag unchanged instead
        // of writing null.
        if (erfassungsfeldInfo != null && erfassungsfeldInfo.HatWert())
        {
          var daten = this.Daten;
          this.SetFlexiblenBeginnTerminvorgebenBiPRO(erfassungsfeldInfo.WertBool(), daten);
        }
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Lookup-or-create setter for the automatic start-adjustment flag.
    /// </summary>
    private void SetFlexiblenBeginnTerminvorgebenBiPRO(Boolean? wert, DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten == null)
          {
            zusaetzlicheDaten = new BT_BestandsaktionDaten();
            (zusaetzlicheDaten as BT_BestandsaktionDaten).AutomatischeVersicherungsbeginnAnpassung = wert;
            daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlicheDaten);
          }
          else
            (zusaetzlicheDaten as BT_BestandsaktionDaten).AutomatischeVersicherungsbeginnAnpassung = wert;
        }
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Input-field getter for the latest automatically adjusted start date. It returns null when
    /// there is no process or no entry.
    /// </summary>
    private Object GetWertFlexiblenBeginnSpaetesterTermin(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      try
      {
        var daten = this.Daten;
        if (daten != null)
          return this.GetWertFlexiblenBeginnSpaetesterTerminAusBiPRO(daten);
        else
          return null;
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Reads the DateTime? form of the latest adjusted start from the entry.
    /// </summary>
    private DateTime? GetWertFlexiblenBeginnSpaetesterTerminAusBiPRO(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten != null)
            return (zusaetzlicheDaten as BT_BestandsaktionDaten).SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime;
        }
        return null;
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    private void SetFlexiblenBeginnSpaetesterTermin(DM.Schnittstelle.BT_ErfassungsfeldInfo erfassungsfeldInfo)
    {
      try
      {
        if (erfassungsfeldInfo != null && erfassungsfeldInfo.HatWert())
        {
          var daten = this.Daten;
          // Only reached when HatWert is true, so an emptied date field keeps the previous date.
          this.SetFlexiblenBeginnSpaetesterTerminBiPRO(erfassungsfeldInfo.WertDatum(), daten);
        }
      }
      catch (Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }

    /// <summary>
    /// Lookup-or-create setter for the latest adjusted start date. Like the others, it creates the
    /// entry when it is missing.
    /// </summary>
    private void SetFlexiblenBeginnSpaetesterTerminBiPRO(DateTime? wert, DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
    {
      try
      {
        if (daten != null)
        {
          BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault();
          if (zusaetzlicheDaten == null)
          {
            zusaetzlicheDaten = new BT_BestandsaktionDaten();
            (zusaetzlicheDaten as BT_BestandsaktionDaten).SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime = wert;
            daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlicheDaten);
          }
          else
            (zusaetzlicheDaten as BT_BestandsaktionDaten).SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime = wert;
        }
      }
      catch(Exception e)
      {
        Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Management, e);
        throw e;
      }
    }
    #endregion
  }
}
