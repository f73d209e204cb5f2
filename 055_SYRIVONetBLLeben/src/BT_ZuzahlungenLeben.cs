/*
 * Checks the additional payments (Zuzahlungen) of a life-insurance product against tariff rules
 * and reports the first rule that is broken as a message. Pruefe runs the single checks in a fixed
 * order and stops at the first failure. Each check fills a BT_Pruefinformation with a limit date
 * (Termin) and the message to show if it fails. MinTermin and MaxTermin reuse the begin and end
 * checks only to read the computed limit date. The product, partner list and limits such as
 * MinTerminOffset, MaxTerminOffset and MaxWert are handed to the BT_Zuzahlungen base class.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

using System;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben
{
  /// <summary>
  /// Business Logik für Zuzahlungen.
  /// </summary>
  public class BT_ZuzahlungenLeben : BT_Zuzahlungen
  {
    #region Konstruktoren

    /// <summary>
    /// Konstruktor
    /// </summary>
    public BT_ZuzahlungenLeben(
       BT_Produkt _lebenProdukt,
       BT_TarifBegrenzungen _tarifBegrenzungen,
       IBT_Benutzer _aktuellerBenutzer,
       BT_List<BT_Partner> _partnerListe,
       Modul _modul
      )
      : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Returns 0 instead of null when no product is attached.
    /// </summary>
    public decimal? Zuzahlungssumme
    {
      get
      {
        if (this.Lebenprodukt != null)
          return this.Lebenprodukt.GetZuzahlungenSumme();
        return 0;
      }
    }

    /// <summary>
    /// Runs the contract-begin check only to compute the earliest date, and the check's own result
    /// is ignored. Yields null when the main insurance has no begin date.
    /// </summary>
    public DateTime? MinTermin
    {
      get
      {
        BT_Pruefinformation pruefinformation;
        this.PruefeZuzahlungVertragsbeginn(out pruefinformation);

        if (pruefinformation != null)
          return pruefinformation.Termin;

        return null;
      }
    }

    /// <summary>
    /// Same pattern for the latest date. Yields null when the annuity main insurance is missing or
    /// has no begin or expiry date, because then no Termin is computed.
    /// </summary>
    public DateTime? MaxTermin
    {
      get
      {
        BT_Pruefinformation pruefinformation;
        this.PruefeZuzahlungVertragsende(out pruefinformation);

        if (pruefinformation != null)
          return pruefinformation.Termin;

        return null;
      }
    }

#endregion

    #region Methoden

    /// <summary>
    /// Apart from the no-payment case, runs permission, earliest date, age, latest date, total
    /// amount and duplicate dates in this order. A later rule is not evaluated once an earlier one
    /// fails, and the first failing rule's message is returned.
    /// </summary>
    public bool Pruefe(out IBT_Meldung _meldung)
    {
      _meldung = null;

      if (this.Lebenprodukt == null)
      {
        throw new ArgumentNullException("_lebenProdukt", "interner Fehler: ZuzahlungenErlaubt benötigt gültiges BiPRO-Leben-Produkt!");
      }

      // With no payments the result is true, yet a Hinweis is still returned through _meldung.
      if (! this.Lebenprodukt.HatZuzahlungen())
      {
        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
          BT_ST_Meldungsart.Hinweis,
          BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
          "Zuzahlungen sind erlaubt, aber es sind keine erfasst worden.");

        return true;
      }

      if (!this.IstErlaubt(out _meldung))
      {
        return false;
      }

      BT_Pruefinformation pruefinformation;

      if (!this.PruefeZuzahlungVertragsbeginn(out pruefinformation))
      {
        _meldung = pruefinformation.Meldung;
        return false;
      }

      if (!this.PruefeAlterDerVersichertenPerson(out pruefinformation))
      {
        _meldung = pruefinformation.Meldung;
        return false;
      }

      if (!this.PruefeZuzahlungVertragsende(out pruefinformation))
      {
        _meldung = pruefinformation.Meldung;
        return false;
      }

      if (!this.PruefeMaximaleSummeZuzahlungen(out pruefinformation))
      {
        _meldung = pruefinformation.Meldung;
        return false;
      }

      // A duplicate date produces only a Warnung, but it still makes the whole check fail.
      if (!this.PruefeZuzahlungenGleicherTermin(out pruefinformation))
      {
        _meldung = pruefinformation.Meldung;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Adds a message to the list only on failure, so the Hinweis returned for a product without
    /// payments is not added here.
    /// </summary>
    public bool Pruefe(BT_List<IBT_Meldung> _meldung)
    {
      IBT_Meldung meldung;
      bool ergebnis = this.Pruefe(out meldung);

      if (!ergebnis && meldung != null)
        _meldung.Add(meldung);

      return ergebnis;
    }


    /// <summary>
    /// Checks the insured person's age on the date of each payment that has a start date. For bAV
    /// products the minimum age is 14; otherwise it is 8, and for a Junior-Schutzbrief with one
    /// Versorger the co-insured person is checked instead. A missing person or birth date passes.
    /// Termin is overwritten for each payment, so after a failure it holds the failing payment's
    /// date.
    /// </summary>
    protected Boolean PruefeAlterDerVersichertenPerson(out BT_Pruefinformation _pruefinformation)
    {
      BT_Produkt lPro = this.Lebenprodukt;             

      _pruefinformation = new BT_Pruefinformation();

      if (lPro != null)
      {
        BT_Elementarprodukt _lebenHV = lPro.GetHauptVersicherung();

      
        if (_lebenHV != null)
        {
          foreach (BT_Beitrag _beitrag in lPro.GetZuzahlungen())
          {
            if (_beitrag != null && _beitrag.Erhebung != null)
            {
              if (_beitrag.Erhebung.Von_DateTime.HasValue)
              {
                _pruefinformation.Termin = _beitrag.Erhebung.Von_DateTime;

                BT_Person _vPerson = _lebenHV.GetVersichertePerson(this.PartnerListe);

                if (lPro.IstBav())
                {
                  if (_vPerson != null && _vPerson.Geburtsdatum_DateTime != null)
                  {
                    // An age of 14 or more lets this payment pass and moves on to the next one; a
                    // lower age fails the whole check at once.
                    if (BT_AllgemeineFunktionen.Lebensalter(_vPerson.Geburtsdatum_DateTime.Value, _pruefinformation.Termin.Value) >= 14)
                      continue;

                    var meldung = String.Format("Zuzahlungen sind erst möglich, wenn die versicherte Person die Altersgrenze von {0} Jahren erreicht hat.", 14);

                    _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                          BT_ST_Meldungsart.Hinweis,
                          BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
                          meldung);

                    return false;
                  }
                }
                else
                {
                  if (_lebenHV.IstJuniorSchutzBriefEinVersorger())
                  {
                    _vPerson = _lebenHV.GetMitVersichertePerson(this.PartnerListe);
                  }

                  if (_vPerson != null)
                  {
                    if (_vPerson.Geburtsdatum_DateTime.HasValue)
                    {
                      if (BT_AllgemeineFunktionen.Lebensalter(_vPerson.Geburtsdatum_DateTime.Value, _pruefinformation.Termin.Value) < 8)
                      {
                        var meldung = String.Format(@"Eine Zuzahlung ist grundsätzlich möglich. Sie kann erst dann berechnet werden, wenn die versicherte Person die Altersgrenze von {0} Jahren erreicht hat!", 8);

                        _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                          BT_ST_Meldungsart.Hinweis,
                          BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
                         meldung);

                        return false;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      
      return true;
    }

    /// <summary>
    /// Computes the earliest allowed payment date from the main insurance's begin date and fails if
    /// any payment falls in an earlier month. Without a begin date nothing is checked and the
    /// result is true.
    /// </summary>
    protected Boolean PruefeZuzahlungVertragsbeginn(out BT_Pruefinformation _pruefinformation)
    {
      _pruefinformation = new BT_Pruefinformation();

      BT_Elementarprodukt _lebenHV = this.Lebenprodukt.GetHauptVersicherung();

      // Der Vertragsbeginn muss bereits passiert sein! Abschluss muss reichen...
      if (_lebenHV.Beginn_DateTime != null)
      {
        String meldung = "Zuzahlung kann nicht vor Vertragsbeginn erfolgen.";

        // A positive MinTerminOffset moves the earliest date that many years past the begin, after
        // first moving a noon begin back to midnight. For example, a begin of 01.03.2020 12:00
        // with offset 1 gives 01.03.2021 00:00 and "1. Zuzahlung frühestens zu 03.2021 möglich".
        // Without an offset the begin is moved back 12 hours.
        if (MinTerminOffset != null && MinTerminOffset > 0)
        {
          if (_lebenHV.Beginn_DateTime.Value.Hour == 12)
            _pruefinformation.Termin = _lebenHV.Beginn_DateTime.Value.AddHours(-12).AddYears(MinTerminOffset.Value);
          else
            _pruefinformation.Termin = _lebenHV.Beginn_DateTime.Value.AddYears(MinTerminOffset.Value);


          meldung = "1. Zuzahlung frühestens zu " + _pruefinformation.Termin.Value.ToString("MM.yyyy") + " möglich";
        }
        else
          _pruefinformation.Termin = _lebenHV.Beginn_DateTime.Value.AddHours(-12);
        
        // The message is prepared before the loop and stays set even when the check passes; Pruefe
        // only uses it when false is returned.
        _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                          BT_ST_Meldungsart.Hinweis,
                          BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
                         meldung);
        
      foreach (BT_Beitrag _beitrag in Lebenprodukt.GetZuzahlungen())
      {
        if (_beitrag != null && _beitrag.Erhebung != null)
        {
          if (_beitrag.Erhebung.Von_DateTime.HasValue)
          {
            if (_pruefinformation.Termin.HasValue)
            {
              // The values are compared by year first, then by month. With an earliest date of
              // 03.2021, a payment in 02.2021 or in any month of 2020 fails, while one in 03.2021
              // passes regardless of the day.
              int AbbuchungMonat = _beitrag.Erhebung.Von_DateTime.Value.Year;
              int ZuzahlungMonat = _pruefinformation.Termin.Value.Year;

              int AbbuchungJahr  = _beitrag.Erhebung.Von_DateTime.Value.Month;
              int ZuzahlungJahr  = _pruefinformation.Termin.Value.Month;

              // Zuzahlung im Vormonat oder früher, altes Datum
              if (AbbuchungMonat < ZuzahlungMonat ||
                 (AbbuchungMonat == ZuzahlungMonat &&
                  AbbuchungJahr < ZuzahlungJahr))
              {
                return false;
              }
            }
          }
        }      
      }
    }

      return true;
    }

    /// <summary>
    /// Beyond the exclusions listed below, returns true only for a DoppelInvest or InvestGarant
    /// tariff, for a conventional annuity that also has a premium refund or a care option, or for a
    /// concept tariff. Because &amp;&amp; binds tighter than ||, a conventional annuity without
    /// either option does not qualify.
    /// </summary>
    protected Boolean IstTarifBeiDemZuzahlungErstAb2tenJahrMoeglich()
    {
      //Tarif ist zuzahlungsfähig, wenn ...
      //  - Sparte Rente,
      //  - Nicht verteilte Kosten,
      //  - Nicht Hinterbliebenenrente,
      //  - Nicht NPK,
      //  - Nicht Pensionsfonds,
      //  - Nicht Zulagenrente,
      //  - Nicht Basisrente,
      //  - Nicht Rente mit IndexPremium (Dax-Rente)
      if (Lebenprodukt != null)
      {
        BT_Elementarprodukt _lebenHV = Lebenprodukt.GetHauptVersicherung();
      
        if (_lebenHV != null && _lebenHV.IstRententarif() && !_lebenHV.HatVerteilteKosten() && !_lebenHV.HatHinterbliebenenrente() && !Lebenprodukt.IstNPK() && !Lebenprodukt.IstPensionsfonds() && !_lebenHV.IstZulagenRente() && !_lebenHV.IstBasisRente() && !_lebenHV.HatAlleWeiterenProduktAttribute(new[] { BT_ST_WeiteresProduktAttribut.IndexPremium }) && !_lebenHV.IstDaxRente())
        {
          if (_lebenHV.IstDoppelInvestOderInvestGarant() ||
             (_lebenHV.IstKonventionelleRente() && (_lebenHV.HatBeitragsRueckgewaehr() || _lebenHV.HatPflegeoption()) ||

              // Es gibt einen Konzepttarif
              _lebenHV.IstKonzeptTarif()))
            return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Computes the latest allowed payment date from the expiry of the annuity main insurance and
    /// fails if any payment falls in a later month. It fails at once, without a Termin, when there
    /// is no annuity main insurance or it has no begin date. With no expiry date no Termin is set,
    /// the message text stays empty and every payment passes.
    /// </summary>
    protected Boolean PruefeZuzahlungVertragsende(out BT_Pruefinformation _pruefinformation)
    {
      _pruefinformation = new BT_Pruefinformation();

      BT_Rente _leHV = this.Lebenprodukt.GetRenteHV();

      if (_leHV == null || _leHV.Beginn_DateTime == null)
        return false;

      // Zuzahlungen bis ...
      String meldung = String.Empty;

      if (_leHV.Ablauf_DateTime != null)
      {
        // The negated MaxTerminOffset is counted as years before expiry and added to the years of
        // the flexible draw-down phase. With no offset, the date moves back one month instead.
        int monateVorAblauf = 0;

        if (this.MaxTerminOffset != null)
          monateVorAblauf = -this.MaxTerminOffset.Value;

        Int32 jahreVorAblauf = (_leHV.GetAbrufphaseJahre() ?? 0) + monateVorAblauf;

        Int32 withTerminOffset = monateVorAblauf == 0 ? 1 : 0;

        Int32 monat = _leHV.Ablauf_DateTime.Value.Month - withTerminOffset;

        // A month below 1 borrows a year. For example, expiry 15.01.2040 with no offset and no
        // draw-down phase turns month 0 into 12 and adds one year, giving 15.12.2039. An expiry of
        // 31.03.2040 lands in February 2040, so the day is capped to 29.
        if (monat < 1)
        {
          monat += 12;
          jahreVorAblauf++;
        }

        // The day of expiry is kept, limited to the last day of the target month.
        Int32 jahr = _leHV.Ablauf_DateTime.Value.Year - jahreVorAblauf;
        _pruefinformation.Termin  = new DateTime(jahr, monat, Math.Min(_leHV.Ablauf_DateTime.Value.Day, DateTime.DaysInMonth(jahr, monat)));
        
        String timeMeldung;

        // The text follows the same value: 0 gives one month, 1 gives one year, and any other
        // value gives that number of years, so a MaxTerminOffset of -2 gives "2 Jahre".
        if (monateVorAblauf == 0)
          timeMeldung = "einem Monat";
        else if (monateVorAblauf == 1)
          timeMeldung = "einem Jahr";
        else
          timeMeldung = monateVorAblauf + " Jahre";

        String flexeOderRente = _leHV.HatAbrufphase() ? "Beginn der flexiblen Abrufphase" : "Rentenbeginn";

        meldung = "Zuzahlungen sind nur bis zu " + timeMeldung + " vor dem " + flexeOderRente + " zulässig.";   
      }
         
      _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
        BT_ST_Meldungsart.Hinweis,
        BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
        meldung);

      foreach (BT_Beitrag _beitrag in Lebenprodukt.GetZuzahlungen())
      {
        if (_beitrag != null)
        {
          if (_pruefinformation.Termin.HasValue && _beitrag.Erhebung != null)
          {
            if (_beitrag.Erhebung.Von_DateTime.HasValue)
            {
              // A payment in the same month as the latest date still passes; only a later month or
              // year fails, regardless of the day.
              int AbbuchungMonat = _beitrag.Erhebung.Von_DateTime.Value.Month;
              int AbbuchungJahr = _beitrag.Erhebung.Von_DateTime.Value.Year;

              int ZuzahlungJahr = _pruefinformation.Termin.Value.Year;
              int ZuzahlungMonat = _pruefinformation.Termin.Value.Month;

              // Zuzahlung nach Ablauf Stichtag, Datum ist aktueller, schlechter
              if (AbbuchungJahr > ZuzahlungJahr ||
                 (AbbuchungJahr == ZuzahlungJahr && AbbuchungMonat > ZuzahlungMonat))
                 {
                   return false;
                 }
            }
          }
        }
      }
      return true;
    }


    /// <summary>
    /// Checks payments against the end of the premium payment period, which is the begin date plus
    /// the payment duration in years, keeping month and day. A missing duration counts as 0 years,
    /// and without a begin date the method returns true. For example, a begin of 01.07.2020 with 30
    /// years gives 01.07.2050.
    /// </summary>
    protected Boolean PruefeZuzahlungVertragsendeZahlungsdauer(out BT_Pruefinformation _pruefinformation)
    {
      _pruefinformation = new BT_Pruefinformation();

      BT_Rente _leHV = this.Lebenprodukt.GetRenteHV();

      var _von = _leHV.Beginn_DateTime;
      var _zahlungsdauer = _leHV.GetBeitragszahlungsdauerInJahren() ?? 0;

       if (_von != null)
       {
         DateTime? _bis = new DateTime(_von.Value.Year + _zahlungsdauer, _von.Value.Month, _von.Value.Day);

          _pruefinformation.Termin = _bis;
          _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
            BT_ST_Meldungsart.Hinweis,
            BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
            "Zuzahlung kann nicht nach Ablauf der Zahlungsdauer erfolgen.");

         foreach (BT_Beitrag _beitrag in Lebenprodukt.GetZuzahlungen())
         {
           if (_beitrag != null && _beitrag.Erhebung != null)
           {
             if (_beitrag.Erhebung.Von_DateTime.HasValue)
             {
               var _abbuchungDate = _beitrag.Erhebung.Von_DateTime.Value;

               // This month equals the month of _bis. A payment from that month of the end year
               // onward, or in any later year, lies beyond the period, so June 2050 still passes
               // in the example.
               int _stichtagMonat = _von.Value.Month;

               //Zuzahlung muss eine Monat vorher erfolgt sein
               if (_abbuchungDate.Year > _bis.Value.Year ||
                  (_abbuchungDate.Year == _bis.Value.Year &&
                   _abbuchungDate.Month >= _stichtagMonat))
               {
                 if (_bis.Value.Year > 0)
                 {
                   // Even then the check fails only for a conventional annuity without distributed
                   // costs that either has reduced costs 40, or has a low guaranteed rate with a
                   // guarantee period, no basic pension and no death benefit.
                   if (!_leHV.HatVerteilteKosten() && _leHV.IstKonventionelleRente() &&
                      (_leHV.HatReduzierteKosten40() || (_leHV.HatNiedrigenGarantiezins() && _leHV.HatRentengarantiezeit() && !_leHV.IstBasisRente() && !_leHV.HatTodesfallleistung()) 
                      ))
                     return false;
                 }
               }
             }         
           }       
         }
      }

      return true;
    }

    /// <summary>
    /// Fails only when the total of all payments exceeds MaxWert, so a total equal to the limit
    /// passes; without a product the check passes.
    /// </summary>
    protected Boolean PruefeMaximaleSummeZuzahlungen(out BT_Pruefinformation _pruefinformation)
    {
      _pruefinformation = new BT_Pruefinformation();

      if (this.Lebenprodukt != null)
      {
        if (this.Lebenprodukt.GetZuzahlungenSumme() > this.MaxWert)
        {
          String meldung = String.Format("Die Summe aller Zuzahlungen überschreitet die Grenze von {0:n} EUR.", this.MaxWert);

          _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
            BT_ST_Meldungsart.Hinweis,
            BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
            meldung);

          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// The product's HatZuzahlungenMitDenSelbenTermin decides whether payments share a date; this
    /// method only turns a positive answer into a warning and a false result.
    /// </summary>
    protected Boolean PruefeZuzahlungenGleicherTermin(out BT_Pruefinformation _pruefinformation)
    {
      _pruefinformation = new BT_Pruefinformation();

      if (this.Lebenprodukt != null)
      {
        if (this.Lebenprodukt.HatZuzahlungenMitDenSelbenTermin())
        {
          var meldung = String.Format("Es gibt Zuzahlungen mit den selben Termin. Bitte überprüfen Sie, ob dies gewünscht war.");

          _pruefinformation.Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
            BT_ST_Meldungsart.Warnung,
            BT_ST_Meldung.BT800_TarifbildungZuzahlungenZuzahlungenEntfernen,
            meldung);

          return false;
        }
      }

      return true;
    }
    #endregion
  }
}
