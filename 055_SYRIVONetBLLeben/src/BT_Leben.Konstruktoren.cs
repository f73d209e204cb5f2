namespace SYRIVO.Net.BL.Leben
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.BL.Benutzerverwaltung;
  using SYRIVO.Net.BL.LebenBasis;
  using SYRIVO.Net.BL.LebenBasis.Beratungsbogen;
  using SYRIVO.Net.BL.MatheFunktionen;
  using SYRIVO.Net.BL.SteuerRechner;
  using SYRIVO.Net.BL.Versorgungsanalyse;
  using SYRIVO.Net.DM;
  using SYRIVO.Net.DM.Basis;
  using SYRIVO.Net.DM.Bipro.Allgemein;
  using SYRIVO.Net.DM.Bipro.Analyse;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Bipro.Partner;
  using SYRIVO.Net.DM.Bipro.Tarifierung;
  using SYRIVO.Net.DM.Zendelio.Allgemein;
  using SYRIVO.Net.Global.Meldung;
  using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
  using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

  /// <summary>
  /// Im hier vorliegendem Namespace, werden die Geschäftsregeln der Sparte Leben verwaltet.
  /// </summary>
  public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
  {
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// Konstruktor Leben
    /// </summary>
    public BT_Leben()
      : base()
    {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_taa">Objekt Tarifierungsanfrage</param>
    public BT_Leben(BT_TAA _taa)
      : base(_taa)
    {
      // The line of business is set only when the base constructor has built a life product from
      // the quote request; the other constructors leave it unchanged.
      if (LebenProdukt != null)
        LebenProdukt.Sparte = BT_ST_Sparte.Leben_010;
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_tar">Objekt Tarifierung</param>
    public BT_Leben(BT_Tarifierung _tar)
      : base(_tar)
    {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_ang">Objekt Angebot</param>
    public BT_Leben(BT_Angebot _ang)
      : base(_ang)
    {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_antr">Objekt Antrag</param>
    public BT_Leben(BT_Antrag _antr)
      : base(_antr)
    {
    }

    /// <summary>
    /// Konstruktor BT_Leben
    /// </summary>
    /// <param name="_daten">Objekt Daten</param>
    public BT_Leben(BT_Geschaeftsvorgang _daten)
      : base(_daten)
    {
    }
    #endregion

    #region IBT_BiproLebenWebservice

    /// <summary>
    /// Wrapper: benötigt um von der BL.Web-Schicht auf die entsprechenden Geschäftsvorgänge in der BL-Schicht zuzugreifen.
    /// </summary>
    BT_Produkt IBT_BiproLebenWebservice.LebenProdukt
    {
      // Uses base.LebenProdukt, so a LebenProdukt redefined in this class is bypassed.
      get { return base.LebenProdukt; }
    }

    /// <summary>
    /// Wrapper: benötigt um von der BL.Web-Schicht auf die entsprechenden Geschäftsvorgänge in der BL-Schicht zuzugreifen.
    /// </summary>
    /// <param name="_lebenProdukt">Objekt Lebenprodukt</param>
    bool IBT_BiproLebenWebservice.IstDauerzulagenantragErlaubt(BT_Produkt _lebenProdukt)
    {
      return this.IstDauerzulagenantragErlaubt(_lebenProdukt);
    }

    /// <summary>
    /// Wrapper: benötigt um von der BL.Web-Schicht auf die entsprechenden Geschäftsvorgänge in der BL-Schicht zuzugreifen.
    /// </summary>
    /// <param name="_hv">Objekt Elementarprodukt</param>
    bool IBT_BiproLebenWebservice.IstModellrechnungSeiteErlaubt(BT_Elementarprodukt _hv)
    {
      return this.IstModellrechnungSeiteErlaubt(_hv);
    }

    /// <summary>
    /// Wrapper: benötigt um von der BL.Web-Schicht auf die entsprechenden Geschäftsvorgänge in der BL-Schicht zuzugreifen.
    /// </summary>
    /// <param name="_lebenProdukt">Objekt Lebenprodukt</param>
    bool IBT_BiproLebenWebservice.IstAbsicherungsvorschlagSeiteErlaubt(BT_Produkt _lebenProdukt)
    {
      return this.IstAbsicherungsvorschlagSeiteErlaubt(_lebenProdukt);
    }

    /// <summary>
    /// Wrapper: benötigt um von der BL.Web-Schicht auf die entsprechenden Geschäftsvorgänge in der BL-Schicht zuzugreifen.
    /// </summary>
    /// <param name="_hv">Objekt Elementarprodukt</param>
    bool IBT_BiproLebenWebservice.IstGarantierteTodesfallleistungenSeiteErlaubt(BT_Elementarprodukt _hv)
    {
      return this.IstGarantierteTodesfallleistungenSeiteErlaubt(_hv);
    }

    /// <summary>
    /// Wrapper: benötigt um von der BL.Web-Schicht auf die entsprechenden Geschäftsvorgänge in der BL-Schicht zuzugreifen.
    /// </summary>
    /// <param name="_lebenProdukt">Objekt Lebenprodukt</param>
    IEnumerable<BT_KundeninformationenInfo> IBT_BiproLebenWebservice.GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(BT_Produkt _lebenProdukt)
    {
      return this.GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(_lebenProdukt);
    }

    /// <summary>
    /// Explicit interface members are reachable only through the interface; the class's own methods
    /// keep their own visibility.
    /// </summary>
    void IBT_BiproLebenWebservice.SetzeKennung(string _kennung)
    {
      this.SetzeKennung(_kennung);
    }
    #endregion

    #region IBT_BiproWebservice

    string IBT_BiproWebservice.ConsumerId
    {
      get { return this.ConsumerId; }
    }

    void IBT_BiproWebservice.BestueckeBTVersionsinformationen()
    {
      this.BestueckeBTVersionsinformationen();
    }

    void IBT_BiproWebservice.SetBeratungsbogenJN(bool? _wertBool)
    {
      this.SetBeratungsbogenJN(_wertBool);
    }
    #endregion

    #region IBT_BusinesslogikMethoden


    /// <summary>
    /// Delegate: spezifische Sonderbehandlung Dokumentenauswahl Dauerzulagenantrag
    /// </summary>
    /// <param name="_antrag">Objekt Geschaeftsvorgang</param>
    /// <param name="_meldung">Meldung</param>
    public delegate void SonderbehandlungDokumentenAuswahlDauerzulagenantrag(BT_Antrag _antrag, out string _meldung);

    /// <summary>
    /// Delegate: spezifische Dokumentsortierung
    /// </summary>
    /// <param name="_antrag">Objekt Geschaeftsvorgang</param>
    /// <param name="_dokumentanforderung">Liste Dokumentanforderung</param>
    /// <returns>Liste Dokumentanforderungen</returns>
    public delegate BT_List<BT_Dokumentanforderung> SpezifischeDokumentsortierungDelegate(BT_Antrag _antrag, BT_List<BT_Dokumentanforderung> _dokumentanforderung);


    #endregion


    #region Methodes



    /// <summary>
    /// "AktionenVorDruck"
    /// </summary>
    /// <param name="_lebenProdukt">Produkt Leben</param>
    private void aktionenVorDruck(BT_Produkt _lebenProdukt)
    {
      // The checks run on the BU-Kompass product when IstBUkompass is set, while fund names, fund
      // correction and advice reasons below always use the passed product, so the two may differ.
      BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;
      BT_FondsInfo fondsInfo = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
      // GetHauptversicherungMitException may hand back null; fund names for the main insurance are
      // then skipped, but the rider loop still runs.
      BT_Elementarprodukt hauptversicherung = GetHauptversicherungMitException(_lebenProdukt, "AktionenVorDruck");
      if (hauptversicherung != null)
        SetzeFondsBezeichnungen(_lebenProdukt, hauptversicherung, fondsInfo, AktuellerBenutzer);

      // Fund names are set for every rider with the same BT_FondsInfo built once for the passed
      // product and current user.
      foreach (var zusatzversicherung in _lebenProdukt.GetZusatzVersicherungen())
        SetzeFondsBezeichnungen(_lebenProdukt, zusatzversicherung, fondsInfo, AktuellerBenutzer);


      // Checks must run before any data is corrected: if they leave any message, printing
      // preparation stops here and fund data and advice reasons stay untouched.
      PruefungenVorDrueck(produkt);
      // Any message stops here, including ones already present before this method ran, not only
      // the one added by PruefungenVorDrueck.
      if (Meldungen.Any())
        return;

      // Fund data is corrected only after the fund names have been set and the checks have passed.
      KorrigiereFondsinformationen(_lebenProdukt);

      // dem ZuladungsInformationen Objekt die Info, ob ein Dauerzulagenantrag vorliegt oder nicht mitteilen, denn:
      // Wenn ein Dauerzulagenantrag vorliegt, dann muss auch bei einem einmalig zu zahlenden Beitrag das Zahlungsintervall auf 'monatlich' gesetzt werden.
      // Andernfalls Zahlungsintervall entsprechend dem eingegeben Schluessel im Beitragsinformationen-Objekt schreiben
      var hvZulRv = hauptversicherung as BT_ZulagenRente;
      // Only a main insurance of type BT_ZulagenRente that is a subsidy pension and carries
      // subsidy data gets the flag; for all others it is left as it is.
      if (hvZulRv != null)
      {
        if (hvZulRv.IstZulagenRente())
        {
          if (hvZulRv.ZulagenDaten != null)
          {
            // The flag is taken from whether a permanent subsidy application document is
            // requested, so it must be set after the document selection and before the advice form
            // is filled.
            bool hatDauerzulagenantrag =  Daten.HatDokumentanforderung(BT_SeitenAuswahlInfo.Dauerzulagenantrag.Schluessel);
            // Overwritten on every run, so a removed document request resets the flag to false.
            hvZulRv.ZulagenDaten.DauerantragLiegtVor = hatDauerzulagenantrag;
          }
        }
      }

      // Wichtig ist, dass der Beratungsbogen fertig gefüllt ist.
      var beratungsbogenPRO = new BT_BeratungsbogenPRO(TAA, _lebenProdukt, PartnerListe, IstRentenkompass, AlleBuzAuspraegungen, AktuellerBenutzer, GetModul(), this.TarifBegrenzungen);
      // A constructor never returns null, so this test always passes; the reasons are always
      // filled.
      if (beratungsbogenPRO != null)
        beratungsbogenPRO.BestueckeBiPROMitGruendePRO();
      // The CONTRA constructor takes the tariff limits and user in a different order than the PRO
      // one; keep the argument order when changing either.
      var beratungsbogenCONTRA = new BT_BeratungsbogenCONTRA(TAA, _lebenProdukt, PartnerListe, IstRentenkompass, AlleBuzAuspraegungen, this.TarifBegrenzungen, AktuellerBenutzer, GetModul());
      if (beratungsbogenCONTRA != null)
        beratungsbogenCONTRA.BestueckeBiPROMitGruendeCONTRA();
    }

    /// <summary>
    /// Führt die <see cref="PruefungenVorDrueck"/> (Meldung bestücken wenn notwendig) und bestählt somit die Meldung an den ASP weiter
    /// </summary>
    /// <param name="lebenProdukt">Das übergebene <see cref="BT_Produkt"/></param>
    private void PruefungenVorDrueck(BT_Produkt lebenProdukt)
    {
      // No product means no checks and no message, so printing preparation goes on.
      if (lebenProdukt == null)
        return;
      // Company pensions (bAV) skip the age check of the policyholder.
      if (!lebenProdukt.IstBav())
      {
        // A non-null result is the message that the policyholder is not of age; null means the
        // check passed.
        var meldungVnVolljaehrig = PruefeVnVolljaehrig();
        if (meldungVnVolljaehrig != null)
        {
          MeldungHinzufuegen(meldungVnVolljaehrig);
          // Returning after the first message keeps further checks from adding more; any check
          // added below this one runs only if the age check passed.
          return;
        }
      }
    }
    #endregion
  }
}
