/*
 * Derives the lower and upper entry-age bounds for the insured person (VP) and the co-insured
 * person (MVP) of a life contract, and checks the current entry ages against them. The constructor
 * fills the bounds and on-screen labels once, from the tariff limits, through InitMVP and InitVP.
 * The check methods and the error-text properties read those bounds later, so a bound left null
 * switches off its own check. PruefeEintrittsalter tests the VP before the MVP and returns the
 * first message it finds. The static helpers compute an age from a birth date and the product
 * start date, or from a shifted fictive date.
 */
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
  /// <summary>
  /// The bounds have public setters, and each error-text property formats its bound at the moment
  /// it is read, so a bound changed after construction also shows up in the message.
  /// </summary>
  public class BT_EintrittsalterHV : BT_LebenPruefung, IBT_LebenPruefung
  {
    /// <summary>
    /// Two birth dates at most this many years apart make the VP maximum eligible for the raise
    /// below.
    /// </summary>
    private const int     AltersdifferenzVPundMVP                = 20;
    /// <summary>
    /// Added to the tariff maximum of the VP: a tariff maximum of 65 becomes 70.
    /// </summary>
    private const int     EintrittsalterErhoehungVPBeiAltersdifferenz = 5;
    private const string  Feldtext                                    = "Eintrittsalter";
    public System.Nullable<Int32> MinWertVP     { get; set; }
    public System.Nullable<Int32> MinWertMVP    { get; set; }
    public System.Nullable<Int32> MaxWertVP     { get; set; }
    public System.Nullable<Int32> MaxWertMVP    { get; set; }
    public string HinweisFuerMaxVP        { get; set; }
    public string GuiTextVP               { get; set; }
    public string GuiTextMVP              { get; set; }
    /// <summary>
    /// Each error text is null while its bound is null. Otherwise it is formatted from the resource
    /// with the field text, the person's form of address and the bound.
    /// </summary>
    public string MaxFehlertextVP { get { String s = null; if(MaxWertVP != null) s = String.Format(Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextVP, MaxWertVP); return s; } }
    public string MinFehlertextVP { get { String s = null; if(MinWertVP != null) s = String.Format(Resources.FehlerMinAllgemein, Feldtext, AnspracheTextVP, MinWertVP); return s; } }
    public string MinFehlertextVPBeiTarif { get { String s = null; if(MinWertVP != null) s = String.Format(Resources.FehlerMinTarif, Feldtext, AnspracheTextVP, MinWertVP); return s; } }

    public string MinFehlertextVPZulagenRente{ get { String s = null; if(MinWertVP != null) s = String.Format(Resources.FehlerMinEintrittsalterZulagenRente, Feldtext, AnspracheTextVP, MinWertVP); return s; } }
    public string MaxFehlertextMVP{ get { String s = null; if(MaxWertMVP != null) s = String.Format(Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextMVP, MaxWertMVP); return s; } }
    public string MinFehlertextMVP{ get { String s = null; if(MinWertMVP != null) s = String.Format(Resources.FehlerMinAllgemein,Feldtext, AnspracheTextMVP, MinWertMVP); return s; } } 

    public BT_EintrittsalterHV( BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, SYRIVO.Net.Global.Version.Modul _modul):
      base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
    {
      // Each initialisation runs only when the main contract and the matching person both exist.
      // Otherwise that person's bounds stay null and its min/max checks never fire.
      if(LebenHv != null && MVP != null)
        InitMVP();

      if(LebenHv != null && VP != null)
      {
          InitVP();
      }
    }

    private void InitVP()
    {
      if(LebenHv.IstBieneMaja())
      {
        if (LebenHv.IstJuniorSchutzBriefEinVersorger())
        {
          GuiTextVP = "Eintrittsalter des mitversicherten Versorgers";
        }
        else
        {
          GuiTextVP = "Eintrittsalter des versicherten Kindes";
        }
      }
      else
      { if (LebenHv.HatVerbundeneLeben() && MVP != null)
        {
          // The label says "1. VP" only when joint lives are insured and a second person really
          // exists.
          GuiTextVP = "Eintrittsalter der 1. VP";
        }
        else
        {
          GuiTextVP = "Eintrittsalter der VP";
        }
      }

      // Without tariff limits only the label is set, and both VP bounds stay null.
      if(TarifBegrenzungen == null)
      {
        return;
      }

      var p = Lebenprodukt;


      System.Nullable<Int32> min = null, max = null;
      if(EnumVP != null)
      {
        // Looks up the bounds for this product and person role, and either value may come back
        // null.
        TarifBegrenzungen.SucheEintrittsalter(p, out min, out max, EnumVP.Value);

        // The role-specific overrides apply only when the VP role is VersichertePerson. A null
        // tariff maximum stays null even after the lifted addition of the raise.
        if(EnumVP == BT_TarifBegrenzungen.BT_PersonEnum.VersichertePerson)
        {
            // For an immediately starting pension commitment the tariff maximum is replaced
            // outright: it becomes 100 with the extended-limits right and 85 without it. The
            // age-difference raise is then not checked.
            if(LebenHv != null && LebenHv.IstSofortbeginnend() && p != null && p.IstPensionszusage())
            {
              if(AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
              {
                max = 100;
              }
              else
              {
                  max = 85;
              }
            }
            else if(ErhoehungEintrittsalterVpAufgrundAltersdifferenz())
              max = max + EintrittsalterErhoehungVPBeiAltersdifferenz;
        }
      }

      MinWertVP = min;
      MaxWertVP = max;
    }

    /// <summary>
    /// Returns true only for a conventional basic or private pension with a survivor pension, where
    /// both persons, the contract start and both birth dates are present and the birth dates lie at
    /// most 20 years apart. Any missing piece gives false.
    /// </summary>
    private bool ErhoehungEintrittsalterVpAufgrundAltersdifferenz()
    {
      var e = LebenHv;

      if(e == null)
      {
        return false;
      }

      if(e.IstBasisRente() || e.IstPrivateRente())
      {
        if(e.IstKonventionell() && e.HatHinterbliebenenrente())
        {
          BT_Person VPerson = VP;
          BT_Person MVPerson = MVP;

          if(VPerson != null && MVPerson != null)
          {
            if(e.Beginn_DateTime != null)
            {
              if(VPerson.Geburtsdatum_DateTime != null)
              {
                if(MVPerson.Geburtsdatum_DateTime != null)
                {
                  DateTime vpGeb = VPerson.Geburtsdatum_DateTime.Value;
                  DateTime mvpGeb = MVPerson.Geburtsdatum_DateTime.Value;

                  // Swapping puts the earlier birth date in vpGeb, so the result does not depend
                  // on which person is older.
                  if(DateTime.Compare(vpGeb, mvpGeb) > 0)
                  {
                    DateTime tmp = vpGeb;

                    vpGeb = mvpGeb;
                    mvpGeb = tmp;
                  }



                  // For example, births on 1960-03-01 and 1980-03-01 compare as equal after 20
                  // years are added, so the result is true. A second birth one day later gives
                  // false.
                  if(DateTime.Compare(mvpGeb, vpGeb.AddYears(AltersdifferenzVPundMVP)) <= 0)
                  {
                    return true;
                  }
                }
              }
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// The MVP bounds come straight from the tariff lookup and get no further adjustment.
    /// </summary>
    private void InitMVP()
    {
      if (LebenHv.IstJuniorSchutzBriefEinVersorger())
      {
        GuiTextMVP = "Eintrittsalter des versicherten Kindes";
      }
      else
      {
        GuiTextMVP = "Eintrittsalter der 2. VP";
      }

      if(TarifBegrenzungen == null)
      {
        return;
      }

      var p = Lebenprodukt;

      System.Nullable<Int32> min = null, max = null;
      if(EnumMVP.HasValue)
      {
        TarifBegrenzungen.SucheEintrittsalter(p, out min, out max, EnumMVP.Value);
      }

      MinWertMVP = min;
      MaxWertMVP = max;
    }

    /// <summary>
    /// The MVP is checked only after the VP passes, so at most one message is returned, and null
    /// means both passed.
    /// </summary>
    public IBT_Meldung PruefeEintrittsalter()
    {
      IBT_Meldung meldung = PruefeEintrittsalterVP();

      if(meldung != null)
      {
        return meldung;
      }

      meldung = PruefeEintrittsalterMVP();

      if(meldung != null)
      {
        return meldung;
      }

      return null;
    }

    public IBT_Meldung PruefeEintrittsalterVP()
    {
      if(LebenHv == null)
      {
        return null;
      }

      if(EnumVP != null)
      {
        // A negative age means the birth date lies after the start date. This is reported before
        // any bound check.
        if(EintrittsalterVP < 0)
        {
          return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(String.Format(Resources.WarnungGeburtsdatumInZukunft));
        }

        if(MaxWertVP != null && EintrittsalterVP > MaxWertVP && MaxWertVP != null)
        {
          return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(MaxFehlertextVP);
        }

        // The minimum message is chosen in this order: the tariff wording for a BAV product, then
        // the wording for a Zulagenrente, then the general wording.
        if(MinWertVP != null && EintrittsalterVP < MinWertVP && MinWertVP != null)
        {
          if(Lebenprodukt.IstBav())
          {
            return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertextVPBeiTarif);
          }

          if(LebenHv.IstZulagenRente())
          {
            return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertextVPZulagenRente);
          }

          return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertextVP);
        }
      }
      return null;
    }

    public IBT_Meldung PruefeEintrittsalterMVP()
    {
      if(LebenHv == null)
      {
        return null;
      }

      if(EnumMVP != null)
      {
        // MVP messages are built directly as errors of type Anwendungsfehler. VP messages come
        // from the capture-check factory method instead.
        if(EintrittsalterMVP < 0)
        {
          return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Anwendungsfehler, String.Format(Resources.WarnungGeburtsdatumInZukunft));
        }

        if(MaxWertMVP != null && EintrittsalterMVP > MaxWertMVP && MaxWertMVP != null)
        {
          return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Anwendungsfehler, MaxFehlertextMVP);
        }

        if(MinWertMVP != null && EintrittsalterMVP < MinWertMVP && MinWertMVP != null)
        {
          return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Anwendungsfehler, MinFehlertextMVP);
        }
      }
      return null;
    }

    /// <summary>
    /// Routes the person to the VP or MVP check by role. A null person, a missing contract or a
    /// person in neither role gives null.
    /// </summary>
    public IBT_Meldung PruefeEintrittsalter(BT_Person _person)
    {
      if(_person == null)
      {
        return null;
      }

      if(LebenHv == null)
      {
        return null;
      }

      if(LebenHv.IstVersichertePerson(_person) == true)
      {
        return PruefeEintrittsalterVP();
      }

      if(LebenHv.IstMitVersichertePerson(_person) == true)
      {
        return PruefeEintrittsalterMVP();
      }

      return null;
    }

    /// <summary>
    /// Returns 0 when the birth date or the start date is missing, so a result of 0 cannot be told
    /// apart from a real age of 0. EintrittsalterMitNullRueckgabe returns null in that case
    /// instead.
    /// </summary>
    public static int Eintrittsalter(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod, BT_Person _person)
    {
      if(_prod == null)
      {
        throw new ArgumentNullException("_prod", "Eintrittsalter benötigt gültiges BiPRO-Produkt");
      }

      if(_person == null)
      {
        throw new ArgumentNullException("_person", "Eintrittsalter benötigt gültige BiPRO-Person");
      }

      if(_person.Geburtsdatum_DateTime != null)
      {
        if(_prod.Beginn_DateTime != null)
        {
          return BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _prod.Beginn_DateTime.Value);
        }
      }
      return 0;
    }

    /// <summary>
    /// The argument checks and the age calculation match Eintrittsalter. Only the result for
    /// missing dates differs.
    /// </summary>
    public static int? EintrittsalterMitNullRueckgabe(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod, BT_Person _person)
    {
      if(_prod == null)
      {
        throw new ArgumentNullException("_prod", "Eintrittsalter benötigt gültiges BiPRO-Produkt");
      }

      if(_person == null)
      {
        throw new ArgumentNullException("_person", "Eintrittsalter benötigt gültige BiPRO-Person");
      }

      if(_person.Geburtsdatum_DateTime != null)
      {
        if(_prod.Beginn_DateTime != null)
        {
          return BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _prod.Beginn_DateTime.Value);
        }
      }
      return null;
    }

    /// <summary>
    /// Diese Methode berücksichtiget das fiktive Eintrittsdatum in Produkten.
    /// </summary>
    /// <returns>Liefert das Eintrittsalter auf Basis vom fiktiven Eintrittsdatum.</returns>
    public static int EintrittsalterFiktiv(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod, BT_Person _person)
    {
      if (_prod == null)
      {
        throw new ArgumentNullException("_prod", "Eintrittsalter benötigt gültiges BiPRO-Produkt");
      }

      if (_person == null)
      {
        throw new ArgumentNullException("_person", "Eintrittsalter benötigt gültige BiPRO-Person");
      }

      if (_person.Geburtsdatum_DateTime != null)
      {
        if (_prod.Beginn_DateTime != null)
        {
          // The fictive date is the last date on or before the start that falls in the expiry
          // month and keeps the start day. For a start of 2020-03-01 and an expiry of 2045-07-01
          // the difference is 4, which gives 2020-07-01 and then 2019-07-01. For a start of
          // 2020-09-01 and an expiry in February the difference is -7, which gives 2020-02-01.
          DateTime fiktivesEintrittsdatum = _prod.Beginn_DateTime.Value;

          if (_prod.Ablauf_DateTime.HasValue)
          {
            // Only the month numbers are compared, so the day and year of the expiry do not affect
            // the shift.
            int monatsDifferenz = _prod.Ablauf_DateTime.Value.Month - _prod.Beginn_DateTime.Value.Month;
            // AddMonths keeps the start day but clamps it to the end of a shorter month, so 31
            // January plus one month becomes the last day of February.
            fiktivesEintrittsdatum = fiktivesEintrittsdatum.AddMonths(monatsDifferenz);
            if (monatsDifferenz > 0)
            {
              fiktivesEintrittsdatum = fiktivesEintrittsdatum.AddYears(-1);
            }
          }

          // Without an expiry date the fictive date is the start date itself. The result then
          // equals Eintrittsalter, and missing dates again give 0.
          return BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, fiktivesEintrittsdatum);
        }
      }
      return 0;
    }
  }
}
