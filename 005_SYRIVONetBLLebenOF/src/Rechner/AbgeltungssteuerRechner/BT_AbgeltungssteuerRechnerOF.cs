/*
 * Runs a calculator that compares a fund-linked pension insurance with a directly held investment
 * fund taxed under the flat withholding tax. It builds the input tabs, writes edited values back
 * into the customer, the product and its fund object, calculates, and renders the comparison on
 * screen and in print. Input groups go out through GetTabErfassungsfeld and come back through
 * SetWert, which routes each tab to its setter. RechneAngebot runs the base calculation and, only
 * when that reports no messages, Berechne, which derives the comparison figures and stores them on
 * the fund object. ErzeugeBildschirmausgabe then reads them back through the fund object's
 * getters, so a calculation has to run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_TAA = SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA;
using BT_Verkaufsprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt;
using BT_VersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung;

namespace SYRIVO.Net.BL.LebenOF.Rechner.AbgeltungssteuerRechner {
  /// <summary>
  /// Module class for the flat-tax calculator; the tab keys used here ("Allgemein",
  /// "AngebotAngebotPlus" and others) must match those in GetWorkFlow and SetWert.
  /// </summary>
  public class BT_AbgeltungssteuerRechnerOF : BT_LebenOF {

    /// <summary>
    /// The settings tab holds only the module heading, with the user-control group nested inside
    /// it.
    /// </summary>
    public override List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen) {
      var _gruppeBenutzersteuerung = BT_BasisOF.GetGruppeBenutzersteuerung();
      var _ueberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);

      _gruppeBenutzersteuerung.AddTo(_ueberschrift);

      return new List<BT_ErfassungsfeldInfo>(){ _ueberschrift };
    }

    /// <summary>
    /// The person tab returns a single invisible hint entry, so the tab still has content while the
    /// customer fields live in the product tab.
    /// </summary>
    public override List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _prüfen) {
      List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> _gruppen = new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>();
      
      var _hinweis = BT_ErfassungsfeldFabrik.InfoOberpunkt("Anlegermentalitaet", "Tab Personen wird nicht mehr aufgerufen.");
      _hinweis.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

      _gruppen.Add(_hinweis);

      return _gruppen;
    }

    
    /// <summary>
    /// Builds the customer group used inside the product tab: salutation, names, birth date, church
    /// tax, state of residence, tax rate and two tax fields. Every field is bound to KundeAlsPerson
    /// through getWertPersonObj and setWertPersonObj, so values written back by SetWertTabPersonen
    /// land on the same person object.
    /// </summary>
    public BT_ErfassungsfeldInfo GetKundeErfassungsfelder() {
      var _gruppe = BT_LebenEfiFactory.GruppeKundeEFI;

      BT_Person _kunde = this.KundeAlsPerson;

      //Anrede
      var _infoString = BT_ErfassungsfeldFabrik.InfoString("Anrede", "Anrede");
      // The salutation is a fixed choice list, with "Herr" passed as the default value in the next
      // call.
      _infoString.AuswahlListe = BT_AnredeInfo.Liste().ToList();
      _infoString.AddTo(_gruppe, _kunde, getWertPersonObj, "Herr", setWertPersonObj);

      //Vorname
      BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname").AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj);

      //Nachname
      BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname").AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj);

      //Geburtsdatum
      BT_BasisEfiFactory.GeburtsdatumEFI.AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj);

      //Kirchensteuerpflichtig
      var _kirchensteuerpflichtig = BT_BasisOF.KirchensteuerEfiHinzufuegen(_gruppe, _kunde);

      //BundeslandWohnort
      var _bundeslandKunde = BT_BasisOF.BundeslandEfiHinzufuegen(_gruppe, _kunde, VoreinstellungenEfiListe);
      // The state of residence is mandatory whenever the field exists.
      if (_bundeslandKunde != null)
      {
        _bundeslandKunde.PflichtFeld = true;
      }

      // A customer who is not marked liable, or whose status is still unknown (null), gets the
      // state field hidden, without a setter, and with an empty value. The stored state is blanked
      // as well, so no old state carries over into the calculation.
      if ((_kunde.IstKirchensteuerpflichtig() == null || _kunde.IstKirchensteuerpflichtig() == false) && (_bundeslandKunde != null))
      {
        _bundeslandKunde.AddUnsichtbarUndKeinSetter();
        _bundeslandKunde.Wert = null;
        _kunde.SetBundeslandWohnortArbeitsstaette("");
      }
      #region DelUnsichtbarSetterNichtAufrufen
      // Both conditions fire when the church-tax field equals true and act on the state field. The
      // second one sends the state field's default value along, so the field gets a value again
      // when church tax is switched on.
      if (_bundeslandKunde != null)
      {
        BT_BedingungGenerator _dep = BT_BedingungFabrik.DelUnsichtbarSetterNichtAufrufen(
          _kirchensteuerpflichtig.Schluessel, BT_Vergleich.Gleich, true, _bundeslandKunde.Schluessel
          );
        _gruppe.AddBedingung(_dep);

        Tuple<string, object>[] _senden = { new Tuple<string, object>(null, _bundeslandKunde.StandardWert) };
        _gruppe.AddBedingung(BT_BedingungFabrik.Wert(
          _kirchensteuerpflichtig.Schluessel, BT_Vergleich.Gleich, true, _bundeslandKunde.Schluessel, _senden
          ));
      }
      #endregion DelUnsichtbarSetterNichtAufrufen

      // The personal tax rate is shown but cannot be edited. Its limit texts are still set so that
      // an out-of-range value reports the field name, the maximum and the unit.
      var _steuersatz = BT_BasisOF.GetSteuersatzAktivenphaseEfi(_kunde);
      _steuersatz.AnzeigeText = "Persönlicher Steuersatz";
      _steuersatz.MinFehlerText = SYRIVO.Net.BL.Basis.Properties.Resource.FehlerNegativerWert;
      _steuersatz.MaxFehlerText = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxWert, _steuersatz.AnzeigeText, _steuersatz.Max, _steuersatz.Einheit);
      _steuersatz.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      _steuersatz.AddTo(_gruppe, _kunde, getWertPersonObj, setWertPersonObj);

      // These two tax fields are added without a person binding, so they are not read from or
      // written to the customer.
      BT_BasisEfiFactory.SolidaritaetszuschlagEfi.AddTo(_gruppe);
      BT_BasisEfiFactory.Abgeltungssteuer.AddTo(_gruppe);      

      return _gruppe;
    }
   

    #region Fondsanlage

    /// <summary>
    /// Payment frequencies offered for the fund investment, from monthly to a single payment.
    /// </summary>
    public static List<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteZahlweise {
      get {
        return new List<BT_AuswahlEintrag<string>>() {
          BT_ZahlweiseInfo.Monatlich.AuswahlEintrag(),
          BT_ZahlweiseInfo.Vierteljaehrlich.AuswahlEintrag(),
          BT_ZahlweiseInfo.Halbjaehrlich.AuswahlEintrag(),
          BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag(),          
          BT_ZahlweiseInfo.Einmalig.AuswahlEintrag()};
      }
    }

    /// <summary>
    /// The same frequencies without the single-payment entry.
    /// </summary>
    public static List<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteZahlweiseOhneEinmalig {
      get {
        return new List<BT_AuswahlEintrag<string>>() {
          BT_ZahlweiseInfo.Monatlich.AuswahlEintrag(),
          BT_ZahlweiseInfo.Vierteljaehrlich.AuswahlEintrag(),
          BT_ZahlweiseInfo.Halbjaehrlich.AuswahlEintrag(),
          BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag()};
      }
    }

    /// <summary>
    /// A list holding only the single-payment entry.
    /// </summary>
    public static List<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteZahlweiseEinmalig {
      get {
        return new List<BT_AuswahlEintrag<string>>() {                        
          BT_ZahlweiseInfo.Einmalig.AuswahlEintrag()};
      }
    }

    /// <summary>
    /// The product-line list offered for the group company checked in GetGruppeHauptversicherung:
    /// that company gets only this one line.
    /// </summary>
    public static List<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteProduktlinie_bei_LORDATRA {
      get {
        return new List<BT_AuswahlEintrag<string>>() {          
          BT_ProduktlinieInfo.InvestGarantPrivatRente.AuswahlEintrag()};
      }
    }

    /// <summary>
    /// The product-line list for every other company. Its first entry becomes the default in
    /// GetGruppeHauptversicherung.
    /// </summary>
    public static List<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteProduktlinie {
      get {
        return new List<BT_AuswahlEintrag<string>>() {
          BT_ProduktlinieInfo.InvestGarantMitPflegeoptionPrivatRente.AuswahlEintrag(),
          BT_ProduktlinieInfo.FondsgebundenPrivatRente.AuswahlEintrag(),
          BT_ProduktlinieInfo.InvestGarantPrivatRente.AuswahlEintrag()};
      }
    }
  
    #endregion Fondsanlage

    #region AngebotPlus

    /// <summary>
    /// Builds the AngebotPlus tab. Everything is nested under one heading, which sits at index 0 of
    /// the returned list; SetWert relies on this and reads KindInfos[0].KindInfos.
    /// </summary>
    public override List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _pruefen) {
      List<BT_ErfassungsfeldInfo> _gruppen = new List<BT_ErfassungsfeldInfo>();

      var _ueberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
      _gruppen.Add(_ueberschrift);

      // The customer group is added but made invisible. Its values still travel with the tab, so
      // SetWertTabPersonen can find "GruppeKunde" in the same list it walks.
      BT_ErfassungsfeldInfo _gruppeKunde = GetKundeErfassungsfelder();
      if (_gruppeKunde != null) {
        _ueberschrift.Add(_gruppeKunde);
        _gruppeKunde.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
      }

      var _gruppeHV = GetGruppeHauptversicherung(_pruefen);
      if (_gruppeHV != null) {
        _ueberschrift.Add(_gruppeHV);
      }

      var _gruppeButtons = BT_BasisOF.GetButtonZeile(this.AktuellerBenutzer, true, false);
      _ueberschrift.Add(_gruppeButtons);

      // The debug button row is only added when the call returns a group.
      var _gruppeButtonsDebug = this.GetDebugButtonsFuerAngebotPlusReiter();
      if (_gruppeButtonsDebug != null) {
        _ueberschrift.Add(_gruppeButtonsDebug);
      }

      return _gruppen;
    }

    /// <summary>
    /// Builds the product group: company, start date, product line, payment frequency, target type
    /// and value, front-end load, fund-switch interval, end age, annuity guarantee period, value
    /// growth and the interest/dividend share. Every field reads and writes LebenProdukt through
    /// the Versicherungsschutz getter and setter, passed by ref.
    /// </summary>
    protected internal override BT_ErfassungsfeldInfo GetGruppeHauptversicherung(bool _pruefen) {
      // Defaults for the fields created below: front-end load 5 %, fund switch every 3 years (up
      // to 15), interest/dividend share 2 %.
      int _ausgabeaufschlag = 5;
      int _fondsswitchAlleXJahre = 6;
      int _fondsswitchDefault = 3;
      int _fondsswitchMax = 15;
      int _anteilZinsenDividenden = 2;
      BT_Produkt _lebenProdukt = this.LebenProdukt;
      //Produkt
      if (NRErgebnis != null) {
        _lebenProdukt.Elementarprodukt.OfType<BT_Rente>().FirstOrDefault().IstHauptversicherung = true;
      }
            
      var _gruppeHauptversicherung = BT_LebenEfiFactory.GetGruppeHauptversicherungEfi(_lebenProdukt);
      _gruppeHauptversicherung.AnzeigeText = "Produkt";
      GesellschaftEfiHinzufuegen(_gruppeHauptversicherung, _lebenProdukt, null);

      var _vsbeginn = GetVersicherungsbeginnEFI(_lebenProdukt);
      if (_vsbeginn != null) {
        _vsbeginn.AnzeigeText = "Beginn";
        _vsbeginn.AddToMitRefLebenProdukt(_gruppeHauptversicherung, ref _lebenProdukt, getWertVersicherungsschutzObj, this.setWertInVersicherungsschutz);
      }

      string _standardwertProduktLinie = null;

      BT_ErfassungsfeldInfo<string> _produktlinieEfi = this.GetProduktlinieEfi(_lebenProdukt, VoreinstellungenEfiListe, Voreinstellungsdaten);
      // The product line depends on the product's group company, and the default is the first
      // entry of the chosen list.
      if (_lebenProdukt.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NV_EVRADOR_Beamten_Lebensvers_AG) {
        _produktlinieEfi.AuswahlListe = AuswahllisteProduktlinie_bei_LORDATRA;
      }
      else {
        _produktlinieEfi.AuswahlListe = AuswahllisteProduktlinie;
      }

      if (_produktlinieEfi != null) {
        if (_produktlinieEfi.AuswahlListe.Count > 0) {
          _standardwertProduktLinie = _produktlinieEfi.AuswahlListe.FirstOrDefault().Schluessel;
        }
        // Clearing Kennzeichen drops any flags the factory set on the product-line field before it
        // is added.
        _produktlinieEfi.Kennzeichen = null;
        _produktlinieEfi.AddToMitRefLebenProdukt(_gruppeHauptversicherung, ref _lebenProdukt, this.getWertVersicherungsschutzObj, _standardwertProduktLinie, this.setWertInVersicherungsschutz);
      }

      // The main coverage is looked up after the product line is set and is used below for the
      // care-option check.
      BT_Elementarprodukt _hauptversicherung = _lebenProdukt.GetHauptVersicherung();

      //Geplanter Beitrag
      this.ZahlweiseEfiHinzufuegen(_gruppeHauptversicherung, ref _lebenProdukt, null);

      VorgabeEfiHinzufuegen(_gruppeHauptversicherung, ref _lebenProdukt);

      // The target-value field is added under the label "Sparkapital", with the checks controlled
      // by _pruefen.
      VorgabeWertEfiHinzufuegen(_gruppeHauptversicherung, ref _lebenProdukt, _pruefen, "Sparkapital", false);


      //AusgabeAufschlag
      var _ausgabeaufschlagEfi = BT_ErfassungsfeldFabrik.InfoDecimal("Ausgabeaufschlag", "Ausgabeaufschlag in %");
      _ausgabeaufschlagEfi.StandardWert = _ausgabeaufschlag;
      _ausgabeaufschlagEfi.Max = _fondsswitchAlleXJahre;
      _ausgabeaufschlagEfi.AddToMitRefLebenProdukt(_gruppeHauptversicherung, ref _lebenProdukt, this.getWertVersicherungsschutzObj, this.setWertInVersicherungsschutz);

      //Fondsswitch
      var _fondsswitchEfi = BT_ErfassungsfeldFabrik.InfoDecimal("Fondsswitch", "Fondsswitch alle X Jahre");
      _fondsswitchEfi.StandardWert = _fondsswitchDefault;
      _fondsswitchEfi.Max = _fondsswitchMax;
      _fondsswitchEfi.AddToMitRefLebenProdukt(_gruppeHauptversicherung, ref _lebenProdukt, this.getWertVersicherungsschutzObj, this.setWertInVersicherungsschutz);

      //Versichert bis Alter x
      var _versichertBisAlterEfi = GetVersichertBisAlterEfi(this.LebenProdukt, VoreinstellungenEfiListe);
      _versichertBisAlterEfi.AnzeigeText = "Endalter in Jahren";
      _versichertBisAlterEfi.StandardWert = 62;
      if (_versichertBisAlterEfi.Min != null && _versichertBisAlterEfi.StandardWert < _versichertBisAlterEfi.Min) {
        _versichertBisAlterEfi.StandardWert = _versichertBisAlterEfi.Min;
      }
      _versichertBisAlterEfi.AddToMitRefLebenProdukt(_gruppeHauptversicherung, ref _lebenProdukt, this.getWertVersicherungsschutzObj, this.setWertInVersicherungsschutz);

      //Rentengarantiezeit
      if (_hauptversicherung != null && !_hauptversicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Pflegeoption)) {
        this.AddEfiRentengarantiezeitEfi(_gruppeHauptversicherung, ref _lebenProdukt);
      }
      else {//bei Produkt mit Pflegeoption wird Produktattr. 23 rausgenommen
        if (_hauptversicherung != null) { _hauptversicherung.Produktattribut.Remove(BT_ST_Produktattribut.MitRentengarantiezeit_23); }

        //auch die Berechnungsvorgeben muessen enthfernt werden, falls vorhanden
        var _rente = _hauptversicherung as BT_Rente;
        if (_rente != null) { _rente.Garantiezeit = null; }
      }

      //Wertsteigerung
      BT_ErfassungsfeldInfo<decimal?> _wertsteigerung = this.GetWertsteigerungEfi(_lebenProdukt, null);
      // Value growth is written through the surplus/investment setter, not the Versicherungsschutz
      // setter the other fields use.
      if (_wertsteigerung != null) {
        _wertsteigerung.AddTo(_gruppeHauptversicherung, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj);
      }

      //Zinsen-Dividendenanteil
      var _zinsanteilEfi = BT_ErfassungsfeldFabrik.InfoDecimal("Anteil_Zinsen_Dividenden", "davon Zinsen/Dividenden in %");
      _zinsanteilEfi.Max = _ausgabeaufschlag;
      _zinsanteilEfi.StandardWert = _anteilZinsenDividenden;
      _zinsanteilEfi.AddToMitRefLebenProdukt(_gruppeHauptversicherung, ref _lebenProdukt, this.getWertVersicherungsschutzObj, this.setWertInVersicherungsschutz);

      return _gruppeHauptversicherung;
    }

    #endregion AngebotPlus

    /// <summary>
    /// Offers the target types for this calculator as an updating combo box, defaulting to the
    /// first entry. If the list is empty, FuelleBipro is called with an empty key, so the product
    /// is still given a target type.
    /// </summary>
    protected override void VorgabeEfiHinzufuegen(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt) {
      if (_lebenProdukt == null) {
        return;
      }

      var _auswahlliste = BT_VorgabeArtInfo.VorgabeListeAbgeltungssteuer();
      if (_auswahlliste.Any()) {
        var _vorgabeefi = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe",      
                                                                      _auswahlliste.ToList());
        // Aktualisiert marks the combo so that a change can refresh the dependent fields.
        _vorgabeefi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
        _vorgabeefi.AddTo(_gruppe, _lebenProdukt, getWertVersicherungsschutzObj, _auswahlliste.FirstOrDefault().Schluessel, setWertInVersicherungsschutzObj);
      }
      else {
        BT_VorgabeArtInfo.FuelleBipro("", _lebenProdukt);      
      }
    }


    /// <summary>
    /// Adds the annuity guarantee period only when there is a main coverage. Its minimum, maximum
    /// and limit texts come from BT_RentengarantiezeitHV, built from the product, the tariff
    /// limits, the user, the partners and the module.
    /// </summary>
    protected void AddEfiRentengarantiezeitEfi(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt) {
      try {
        if (_lebenProdukt != null) {
          var rentenGarantieZeitEfi = BT_LebenEfiFactory.RentengarantiezeitEfi;
          if (_lebenProdukt.GetHauptVersicherung() != null) {
            rentenGarantieZeitEfi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

            BT_RentengarantiezeitHV _rentengarantiezeitHV = new BT_RentengarantiezeitHV(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            rentenGarantieZeitEfi.Min = _rentengarantiezeitHV.MinWert;
            rentenGarantieZeitEfi.Max = _rentengarantiezeitHV.MaxWert;

            // The default is the longest allowed guarantee period; for example, a range of 0 to 20
            // years defaults to 20.
            rentenGarantieZeitEfi.StandardWert = rentenGarantieZeitEfi.Max;
            rentenGarantieZeitEfi.MaxFehlerText = _rentengarantiezeitHV.MaxFehlertext;
            rentenGarantieZeitEfi.MinFehlerText = _rentengarantiezeitHV.MinFehlertext;

            rentenGarantieZeitEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, this.getWertVersicherungsschutzObj, this.setWertInVersicherungsschutz);
          }
        }
      }
      catch (Exception _ex) {
        // Any error is logged and swallowed, so the product group is still built, only without the
        // guarantee field.
        Log4BT.Fehler(BT_LogBereich.InfoAnsicht, _ex);
      }
    }

    #region Bildschirmausgabe

    /// <summary>
    /// Builds the on-screen comparison. It clears the messages, asks the base class for its output,
    /// and then lists the investment-fund figures, the insurance figures, an optional bar chart and
    /// the advantage texts. The returned messages come from Meldungen, not from the base call's
    /// list.
    /// </summary>
    public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel) {
      if (Meldungen != null) {
        Meldungen.Clear();
      }

      List<BT_AusgabeObjekt> _ausgabeObjekte = new List<BT_AusgabeObjekt>();

      Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> _liste = base.ErzeugeBildschirmausgabe(_tabSchluessel);

      // When the base call reports a target-value message, the base output is requested a second
      // time, because the first call ran before the result was calculated. If the second call
      // reports nothing, the earlier message text is shown as a hint above the figures.
      if (_liste.Item2 != null && _liste.Item2.Count() > 0 && _liste.Item2.FirstOrDefault().AnzeigeText.Contains("Vorgabewert")) {
        string _vorgabewert = _liste.Item2.FirstOrDefault().AnzeigeText;

        //erneuten Aufruf der Methode, da die Ausgabe noch nicht gerechnet wurde, kann Vorgabewert geprüft werden.
        _liste = base.ErzeugeBildschirmausgabe(_tabSchluessel);
        if (_liste.Item2 != null && _liste.Item2.Count() == 0) {
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Hinweis:"));
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift(_vorgabewert));
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }
      }

      BT_Elementarprodukt _hauptversicherung = this.LebenProdukt.GetHauptVersicherung();

      var _fondsanlage = this.LebenProdukt.Elementarprodukt.OfType<BT_Fondsanlage>().FirstOrDefault();
      
      // The figures are only listed when a fund object exists and the insurance total is above
      // zero; otherwise the user sees "Berechnung nicht möglich!" and the first message. Each
      // figure shows 0 when its getter has no value.
      if (_fondsanlage != null) {        
        if (_fondsanlage.GetFondsgebundeneRentenversicherungGesamt().HasValue && _fondsanlage.GetFondsgebundeneRentenversicherungGesamt().Value > 0) {

          decimal _vorsorgeFondsInvestmentfonds = 0;

          if (_fondsanlage.GetInvenstmentfondsGesamt().HasValue) {
            _vorsorgeFondsInvestmentfonds = _fondsanlage.GetInvenstmentfondsGesamt().Value;              
          }
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Investmentfonds", _vorsorgeFondsInvestmentfonds.ToString("N0"), true, true));

          decimal _auszahlplanInvestmentfonds = 0;
          #region 
          if (_fondsanlage.GetAuszahlungsplanInvenstmentfondsMonatlich().HasValue) {
            _auszahlplanInvestmentfonds = _fondsanlage.GetAuszahlungsplanInvenstmentfondsMonatlich().Value;
          }
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Auszahlplan mit Kapitalverzehr über 25 Jahre monatlich netto", _auszahlplanInvestmentfonds.ToString("N0"), true, false));
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

          #endregion

          decimal _vorsorgeFondsGesamt = 0;
          if (_fondsanlage.GetFondsgebundeneRentenversicherungGesamt().HasValue) {
            _vorsorgeFondsGesamt = _fondsanlage.GetFondsgebundeneRentenversicherungGesamt().Value;
          }
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Fondsgebundene Rentenversicherung", _vorsorgeFondsGesamt.ToString("N0"), true, true));

          decimal _auszahlplanmtl = 0;
          #region
          //Lebenslange Rente monatlich
          if (_fondsanlage.GetLebenslangeRenteMonatlich().HasValue) {
            _auszahlplanmtl = _fondsanlage.GetLebenslangeRenteMonatlich().Value;
          }
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Lebenslange Rente monatlich netto", _auszahlplanmtl.ToString("N0"), true, false));
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
          #endregion
          
          decimal _lebenslangeMehrrenteMonatlich = 0;
          #region
          if (_fondsanlage.GetLebenslangeMehrrenteMonatlich().HasValue) {
            _lebenslangeMehrrenteMonatlich = _fondsanlage.GetLebenslangeMehrrenteMonatlich().Value;
          }
          if (_lebenslangeMehrrenteMonatlich > 0) {
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Monatliche lebenslange Mehrrente bei der FRV", _lebenslangeMehrrenteMonatlich.ToString("N0"), true, true));
          }
          #endregion

          decimal _einmalinvest = 0;
          #region
          if (_fondsanlage.GetEinmalinvest().HasValue) {
            _einmalinvest = _fondsanlage.GetEinmalinvest().Value;
          }
          if (_einmalinvest > 0) {
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("dies entspricht einer Einmalinvestition von", _einmalinvest.ToString("N0"), true, false));
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
          }
          #endregion
          
          #region Grafik
          // The chart is drawn only when the insurance total exceeds the fund total, so its Y
          // range comes from the insurance total plus 10 % headroom.
          if (_vorsorgeFondsGesamt > _vorsorgeFondsInvestmentfonds) {

            decimal _endwertGesamt = 0;
            if (_vorsorgeFondsGesamt > _vorsorgeFondsInvestmentfonds) {
              _endwertGesamt = _vorsorgeFondsGesamt;
            }
            else {
              _endwertGesamt = _vorsorgeFondsInvestmentfonds;
            }
            // The Y step starts at 5000. Above 30000 it is multiplied by floor(total / 30000), and
            // that factor is doubled below 60000. Examples: 25000 gives 5000, 45000 gives 10000,
            // 95000 gives 15000.
            decimal graphSchritweiteY = 5000;
            if (_vorsorgeFondsGesamt > 30000) {
              decimal index = Math.Floor(_vorsorgeFondsGesamt / 30000);
              if (_vorsorgeFondsGesamt < 60000) {
                index = index * 2;
              }
              graphSchritweiteY = graphSchritweiteY * index;
            }

            BT_ExpanderObjekt _expander = new BT_ExpanderObjekt();
            _expander.AnzeigeText = "";

            // The X axis only positions the two bars: at 0.2 and 0.5 within the range 0 to 1.6,
            // with no labels or values.
            BT_GraphObjekt _grafik = new BT_GraphObjekt {
              BeschriftungAchseX = null,
              BeschriftungAchseY = null,
              AchseXAlsPfeil = false,
              AchseXAlsKategorie = false,
              AchseXWerteAnzeigen = false,
              SchrittweiteX = decimal.MaxValue,
              SchrittweiteY = graphSchritweiteY,
              AchseYAlsPfeil = false,
              AchseYWerteAnzeigen = true,
              MinX = 0,
              MaxX = 1.6m,
              MinY = 0,
              MaxY = 1.1m * _endwertGesamt
            };

            BT_Graph _vorsorgeFondsAbgeltungssteuerGraf = new BT_Graph();
            _vorsorgeFondsAbgeltungssteuerGraf.Typ = BT_Graphtyp.Saeulen;
            _vorsorgeFondsAbgeltungssteuerGraf.GraphFarbe = BT_GraphFarbe.HellgrauRGB190_190_195;
            _vorsorgeFondsAbgeltungssteuerGraf.GraphBeschriftung = "Fondsgebundene Rentenversicherung " + _vorsorgeFondsGesamt.ToString("N0") + " EUR";
            _vorsorgeFondsAbgeltungssteuerGraf.addWerte(Convert.ToDecimal(0.2), _vorsorgeFondsGesamt);

            BT_Graph _vorsorgeFondsInvestmentfondsGraph = new BT_Graph();
            _vorsorgeFondsInvestmentfondsGraph.Typ = BT_Graphtyp.Saeulen;
            _vorsorgeFondsInvestmentfondsGraph.GraphFarbe = BT_GraphFarbe.DunkelgrauRGB127_127_131;
            _vorsorgeFondsInvestmentfondsGraph.GraphBeschriftung = "Investmentfonds mit Abgeltungsteuer " + _vorsorgeFondsInvestmentfonds.ToString("N0") + " EUR";
            _vorsorgeFondsInvestmentfondsGraph.addWerte(Convert.ToDecimal(0.5), _vorsorgeFondsInvestmentfonds);

            _grafik.Graphen.Add(_vorsorgeFondsAbgeltungssteuerGraf);
            _grafik.Graphen.Add(_vorsorgeFondsInvestmentfondsGraph);
            _expander.KindAusgabeObjekte.Add(_grafik);

            _ausgabeObjekte.Add(_expander);
          }
          #endregion

          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
          #region Hinweis

          // The heading says "Vorteile" when the fund payout plan pays more per month than the
          // lifelong pension, and "Weitere Vorteile" otherwise.
          if (_auszahlplanInvestmentfonds > _auszahlplanmtl) {
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Vorteile bei der Fondsgebundenen Rentenversicherung"));              
          }
          else {
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Weitere Vorteile bei der Fondsgebundenen Rentenversicherung"));
          }

          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- kostenfreie Vermögensverwaltung"));
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- kostenfreier monatlicher Fondswechsel"));
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Option auf lebenslange Rente"));            
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

          // The extra care-option block appears only when the main coverage carries the
          // care-option attribute.
          if (_hauptversicherung != null && _hauptversicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Pflegeoption)) {            
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Vorteile bei der Fondsgebundenen Rentenversicherung mit Pflegeoption"));
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("- Option auf erhöhte Rente im Pflegefall"));
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
          }            
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
          #endregion Hinweis
        }
        else {
          _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Berechnung nicht möglich!"));
          if (_liste.Item2 != null && _liste.Item2.Count() > 0) {
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift(_liste.Item2.FirstOrDefault().AnzeigeText));
          }
        }
      }

      return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(
        _ausgabeObjekte,
        BT_BasisOF.MeldungInEfi(Meldungen));
    }

    #endregion Bildschirmausgabe

    /// <summary>
    /// Builds one tab group from its key. An unknown key raises an ArgumentException inside the
    /// try, so every failure, including that one, is logged as incomplete data and rethrown as an
    /// ApplicationException that wraps the cause.
    /// </summary>
    public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen) {
      try {
        switch(_tabSchluessel) {
          case("Allgemein"):
          return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Einstellungen", KindInfos = GetAllgemeinErfassungsfelder(_pruefen) };

          case ("Personen"):
          return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Personen", KindInfos = GetPersonenErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.KeinZeilenUmbruch };

          case ("AngebotAngebotPlus"):
          return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "AngebotPlus", KindInfos = GetProduktErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.OFSperren | BT_Kennzeichen.KeinZeilenUmbruch };

          case ("Ausgabe"):
          return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Ausgabe", KindInfos = GetAngebotErfassungsfelder(_pruefen) };

          case ("Antrag"):
          return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Antrag", Kennzeichen = BT_Kennzeichen.KeinZeilenUmbruch, KindInfos = GetAntragErfassungsfelder(_pruefen) };

          case("Gesundheit"):
          // The health tab gets the check-on-next flag only when health questions are needed.
          if (GesundheitsfragenNoetig()) {
            return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Gesundheit", KindInfos = GetGesundheitErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.GesundheitsPruefungBeiWeiter | BT_Kennzeichen.KeinZeilenUmbruch };
          }
          else {
            return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Gesundheit", KindInfos = GetGesundheitErfassungsfelder(_pruefen) };
          }
          
          case("Abschluss"):
          return new BT_ErfassungsfeldInfo() { Schluessel = _tabSchluessel, AnzeigeText = "Abschluss", KindInfos = GetAbschlussErfassungsfelder(_pruefen) };

          default: {
            throw new ArgumentException("GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
          }
        }
      }
      catch (Exception ex) {          
        FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.InfoAnsicht, ex);
        throw new ApplicationException("Es ist ein unerwarteter Fehler in der Methode GetTabErfassungsfeld aufgetreten.", ex);
      }
    }

    #region Worker

    /// <summary>
    /// The salutation is read through BT_AnredeInfo; every other key goes to the base class. A null
    /// field or person gives null.
    /// </summary>
    protected override object GetWertPerson(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person) {
      if (_erfassungInfo == null || _person == null) {
        return null;
      }
      string _schluessel = _erfassungInfo.Schluessel;

      if (_schluessel == "Anrede") {
        return BT_AnredeInfo.Create(_person);
      }
      else {
        return base.GetWertPerson(_erfassungInfo, _person);
      }
    }

    /// <summary>
    /// Reads the three fund fields from the product's fund object and leaves every other key to the
    /// base class. Without a fund object these keys give null.
    /// </summary>
    public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt) {
      if (_erfassungInfo == null) {
        return null;
      }
      if (_lebenProdukt == null) {
        return null;
      }


      var _fondsanlage = _lebenProdukt.GetFondsanlage();

      switch (_erfassungInfo.Schluessel) {
        case "Ausgabeaufschlag":
          if (_fondsanlage != null) {
            return _fondsanlage.Ausgabeaufschlag;
          }          
          break;

        case "Fondsswitch":
          if (_fondsanlage != null) {
            return _fondsanlage.Fondsswitch;
          }          
          break;

        case "Anteil_Zinsen_Dividenden":
          if (_fondsanlage != null) {
            return _fondsanlage.AnteilZinsenDividenden;
          }
          break;

        default:
          return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
      }
      return null;   
    }

    #endregion Worker


    #region Konstruktoren

    /// <summary>
    /// The parameterless constructor only sets the module name.
    /// </summary>
    public BT_AbgeltungssteuerRechnerOF() {
      SetModulName();
    }

    /// <summary>
    /// Sets up the main coverage for this calculator: it becomes the main coverage, has no expiry
    /// management, is selectable and gets product group SHG_1.
    /// </summary>
    public BT_AbgeltungssteuerRechnerOF(BT_TAA _taa)
      : base(_taa) {
      SetModulName();
      this.Abgeltungssteuer.IstHauptversicherung = true;
      this.Abgeltungssteuer.Ablaufmanagement = false;
      this.Abgeltungssteuer.ProduktAttributHinzufuegen(BT_ST_Produktattribut.Selektierbarkeit);
      this.Abgeltungssteuer.Produktgruppe = BT_ST_Produktgruppe.SHG_1;
    }

    /// <summary>
    /// The main elementary product seen as a pension. The cast gives null when it is not a
    /// BT_Rente, and the constructor above would then fail.
    /// </summary>
    private BT_Rente Abgeltungssteuer {
      get {
        return (this.LebenElementarProduktHV as BT_Rente);
      }
    }

    /// <summary>
    /// Writes the module name into the TAA, when there is one, and into the logging application
    /// name.
    /// </summary>
    private void SetModulName() {            
      if (TAA != null) {
        TAA.Modulname = Modul.LV_AbgeltungssteuerRechner.ToString();
      }

      Log4BT.Applikation = Modul.LV_AbgeltungssteuerRechner.ToString();
    }


    #endregion Konstruktoren

    /// <summary>
    /// Static, so its value is shared by all calculator instances. GetGruppeHauptversicherung reads
    /// it to mark the first pension as the main coverage.
    /// </summary>
    private static BT_Elementarprodukt NRErgebnis { get; set; }
    #region Workflow

    /// <summary>
    /// Clears the earlier document requests and files, recalculates so the printed figures are
    /// current, updates the document requests for this calculator's offer page, and only then lets
    /// the base class render the PDF.
    /// </summary>
    public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdf, string _tabSchluessel = null) {
      Daten.Dokumentanforderung.Clear();
      Daten.Datei.Clear();

      RechneAngebot();

      //Berechne notwendige Dokumente
      BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(LebenProdukt, TAA, BT_SeitenAuswahlInfo.AngebotAbgeltungssteuerRechner.Schluessel, true);

      IEnumerable<BT_ErfassungsfeldInfo> _info = base.ErzeugeDruckausgabe(_zielPdf);
      return _info;
    }
    
    #region WorkFlow
    /// <summary>
    /// The workflow has two screens only: settings, which is the presets page, and AngebotPlus.
    /// </summary>
    public override List<WorkFlowSchrittDaten> GetWorkFlow() {
      return new List<WorkFlowSchrittDaten>(){
        new WorkFlowSchrittDaten() { DisplayName = "Einstellungen", EfiName = "Allgemein", IstVoreinstellungsSeite = true, WorkFlowSchritt = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.BILDSCHIRMAUSGABE }, 
        new WorkFlowSchrittDaten() { DisplayName = "AngebotPlus", EfiName = "AngebotAngebotPlus", IstVoreinstellungsSeite = false, WorkFlowSchritt = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.BILDSCHIRMAUSGABE }};
      }
    #endregion WorkFlow

    #region SetWert

    /// <summary>
    /// Routes each tab's fields to its setter and finally hands all fields to BT_BasisOF.SetWert
    /// for the product. An empty or null list changes nothing. Any error is logged as incomplete
    /// data and rethrown as a BT_Exception.
    /// </summary>
    public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos) {
      try {
        if (_erfassungInfos == null || _erfassungInfos.Count < 1) {
          return;
        }

        SYRIVO.Net.BL.BasisOF.BT_BasisOF bt_BasisOF = new SYRIVO.Net.BL.BasisOF.BT_BasisOF(this.Daten);

        foreach (var _info in _erfassungInfos) {
          // The parent links have to be set before the setters walk the child fields.
          _info.SetElternKindBeziehung();

          switch (_info.Schluessel) {
            case "Allgemein":
            SetWertTabEinstellungen(_info.KindInfos);
            break;

            case "AngebotAngebotPlus":
            // Both setters read the nested children under the heading (see
            // GetProduktErfassungsfelder), and each one picks out the group key it handles.
            // Customer values are written before product values.
            SetWertTabPersonen(_info.KindInfos[0].KindInfos);
            SetWertTabProdukt(_info.KindInfos[0].KindInfos);
            break;

            case "Ausgabe":
            SetWertTabAusgabe(_info.KindInfos);            
            BereinigeAntragsFragen();
            break;

            case "Gesundheit":
            // The health tab is written with the same setter as the application tab.
            SetWertAntrag(_info.KindInfos);
            break;

            case "Antrag":
            SetWertAntrag(_info.KindInfos);
            break;

            case "Abschluss":
            base.SetWert(_info.KindInfos);
            break;

          }
        }
        bt_BasisOF.SetWert(_erfassungInfos, this.LebenProdukt);       
      }
      catch (Exception _ex) {
        throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(
          BT_LogBereich.InfoAnsicht,
          _ex
          ), _ex);
      }
    }

    #region SetWertTabXXXX

    #region SetWertTabEinstellungen

    /// <summary>
    /// The user groups go to the preset setter field by field. The preset group first fills the
    /// preset list and then writes each field into the product of the separate presets calculator,
    /// not into this one.
    /// </summary>
    private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos) {
      if (_erfassungInfos == null || _erfassungInfos.Count < 1) {
        return;
      }
      foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos) {
        _erfassungInfo.SetElternKindBeziehung();


        switch(_erfassungInfo.Schluessel) {
          case ("nld_varx1"):
          case ("GruppeBenutzer"): {
            foreach (var _efi in _erfassungInfo.KindInfos) {
              setWertVoreinstellungen(_efi);
            }
            break;
          }

          case ("GruppeVoreinstellungen"): {
            VoreinstellungslisteBefuellen(_erfassungInfo);
            foreach (var _efi in _erfassungInfo.KindInfos) {
              var _produkt = this.RechnerFuerVoreinstellungen.LebenProdukt;
              this.RechnerFuerVoreinstellungen.setWertInVersicherungsschutz(_efi, ref _produkt);
              this.RechnerFuerVoreinstellungen.setWertInUeberschussInvest(_efi, ref _produkt);
            }
            break;
          }

        }        
      }
    }
    #endregion SetWertTabEinstellungen

    #region SetWertTabPersonen

    /// <summary>
    /// Only the "GruppeKunde" group is written, into KundeAlsPerson; other keys are ignored.
    /// </summary>
    private void SetWertTabPersonen(List<BT_ErfassungsfeldInfo> _erfassungInfos) {
      if (_erfassungInfos == null || _erfassungInfos.Count < 1) {
        return;
      }

      foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos) {
        _erfassungInfo.SetElternKindBeziehung();

        switch (_erfassungInfo.Schluessel) {
          case ("GruppeKunde"): {
            SetWertFuerPerson(_erfassungInfo, this.KundeAlsPerson);
          }            
            break;

        }        
      }
    }
    #endregion SetWertTabPersonen

    #region SetWertTabProdukt

    /// <summary>
    /// Only the "GruppeHauptversicherung" group is written. Each field goes through both the
    /// Versicherungsschutz setter and the surplus/investment setter, and each setter acts only on
    /// the keys it knows.
    /// </summary>
    private void SetWertTabProdukt(List<BT_ErfassungsfeldInfo> _erfassungInfos) {
      if (_erfassungInfos == null || _erfassungInfos.Count < 1) {
        return;
      }

      foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos) {
        BT_Produkt _produkt = this.LebenProdukt;

        switch (_erfassungInfo.Schluessel) {
          case ("GruppeHauptversicherung"): {
            foreach (BT_ErfassungsfeldInfo _efi in _erfassungInfo.KindInfos) {
              setWertInVersicherungsschutz(_efi, ref _produkt);
              setWertInUeberschussInvest(_efi, ref _produkt);
            }
             break;
          }         
        }
      }
    }
    #endregion SetWertTabProdukt

    #endregion SetWertTabXXXX

    #region Set Inhalt
    /// <summary>
    /// Fields flagged as setter-not-called are skipped. For the three fund keys, an empty value is
    /// stored as 0, and nothing is stored when the product has no fund object. Every other key goes
    /// to the base class.
    /// </summary>
    public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt) {
      if (_erfassungInfo.IstSetterNichtAufrufen()) {
        return;
      }

      BT_Fondsanlage _fondsanlage = _lebenProdukt.GetFondsanlage();

      switch(_erfassungInfo.Schluessel) {
        case "Ausgabeaufschlag":
          if (_fondsanlage != null) {
            _fondsanlage.Ausgabeaufschlag = _erfassungInfo.WertDezimal() ?? 0;
          }          
          break;

        case "Fondsswitch":
          if (_fondsanlage != null) {
            _fondsanlage.Fondsswitch = _erfassungInfo.WertDezimal() ?? 0;
          }          
          break;

        case "Anteil_Zinsen_Dividenden":
          if (_fondsanlage != null) {
            _fondsanlage.AnteilZinsenDividenden = _erfassungInfo.WertDezimal() ?? 0;
          }
          break;

        default: {
          base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
          break;
        }
      }  
    }

    /// <summary>
    /// The salutation also sets the gender: "Herr" gives male and any other salutation gives
    /// female. When the field value is null, the stored salutation stays and the gender is derived
    /// from it.
    /// </summary>
    protected override void setWertPerson(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person) {
      if (_erfassungInfo == null) {
        return;
      }

      if (_person == null) {
        return;
      }

      if (_erfassungInfo.IstSetterNichtAufrufen()) {
        return;
      }

      string _schluessel = _erfassungInfo.Schluessel;

      if (_schluessel == "Anrede") {
        string _wert = _erfassungInfo.WertText();
        if (_wert != null) {
          _person.SetAnrede(_wert);
        }
        if (_person.Anrede != null) {
          _person.Geschlecht = (_person.Anrede == BT_ST_Anredeschluessel.Herr_1 ? BT_ST_Geschlecht.Maennlich_1 : BT_ST_Geschlecht.Weiblich_2);
        }
        return;
      }
      else {
        base.setWertPerson(_erfassungInfo, _person);
        return;
      }
    }
    #endregion Set Inhalt
    #endregion SetWert

    #endregion Workflow

    #region Rechner

    /// <summary>
    /// The own figures are calculated only when the base calculation returns no messages. On an
    /// exception, the error message is added once per text and the whole message list is returned
    /// in place of the base result.
    /// </summary>
    public override IEnumerable<IBT_Meldung> RechneAngebot() {
      try {

        IEnumerable<IBT_Meldung> _meldung = base.RechneAngebot();
        
        if (_meldung.Count() == 0) {
          Berechne();
          
        }
        return _meldung;
      }
      catch (Exception _ex) {
        IBT_Meldung _meldung = FehlerBiproDatenUnvollstaendigOderFehlerhaft(
          BT_LogBereich.InfoAnsicht,
          _ex
          );
        if (!Meldungen.Exists(_meld => _meld.Text == _meldung.Text)) {
          Meldungen.Add(_meldung);
        }
        return Meldungen;
      }
    }

    /// <summary>
    /// Writes the comparison figures into the fund object's amount list, rebuilt on each run. Each
    /// figure is floored to a whole amount and stored under its own ArtID. The extra pension is
    /// stored only above 50.
    /// </summary>
    private void Berechne() {
      BT_Fondsanlage _fondsanlage = this.LebenProdukt.Elementarprodukt.OfType<BT_Fondsanlage>().FirstOrDefault();
      if (_fondsanlage == null) {
        return;
      }

      _fondsanlage.VersicherungssummeOderLeistung.Clear();
      _fondsanlage.VersicherungssummeOderLeistung.Add(
        new BT_VersicherungssummeOderLeistung() { Wert =Convert.ToDecimal(Math.Floor(InvestmentfondGesamt())), ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme });
      _fondsanlage.VersicherungssummeOderLeistung.Add(
        new BT_VersicherungssummeOderLeistung() { Wert = Convert.ToDecimal(Math.Floor(AuszahlplanInvestment())), ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben });
      _fondsanlage.VersicherungssummeOderLeistung.Add(
        new BT_VersicherungssummeOderLeistung() { Wert = Convert.ToDecimal(Math.Floor(RenteGesamt())), ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente });
      _fondsanlage.VersicherungssummeOderLeistung.Add(
           new BT_VersicherungssummeOderLeistung(){ Wert = Convert.ToDecimal(Math.Floor(this.RenteMonatlich())), ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente});
      if(MehrRenteMonatlich() > 50) {
        _fondsanlage.VersicherungssummeOderLeistung.Add(
          new BT_VersicherungssummeOderLeistung() { Wert = Convert.ToDecimal(Math.Floor(MehrRenteMonatlich())), ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege });
      }
      //Berechnung der Mehrrente
      if (_fondsanlage.GetLebenslangeMehrrenteMonatlich().HasValue) {
        if (_fondsanlage.GetLebenslangeMehrrenteMonatlich().Value >= 50) {
          BT_AbgeltungssteuerRechnerOF _rechner = BT_LebenFactory.CreateAbgeltungssteuerRechnerFuerTempBerechnung();
          
          var _hauptversOrg = this.LebenElementarProduktHV;
          if (_hauptversOrg != null) {
            _rechner.LebenElementarProduktHV.Endalter = _hauptversOrg.Endalter;
            _rechner.LebenElementarProduktHV.Beginn_DateTime = _hauptversOrg.Beginn_DateTime;
            _rechner.LebenProdukt.Beginn_DateTime = _hauptversOrg.Beginn_DateTime;          
            BT_Person _person = this.VersichertePerson;
            if (_person != null && _rechner.VersichertePerson != null) {
              int _lebensalter = _person.Lebensalter() ?? 0;
              int _endalter = _hauptversOrg.Endalter ?? 0;
              if (_person.Geburtsdatum_DateTime.HasValue) {
                // The temporary person is made exactly end-age old at contract start, so the
                // pension starts at once. Example: age 40 and end age 62 move the birth date back
                // 22 years.
                _rechner.VersichertePerson.Geburtsdatum_DateTime = _person.Geburtsdatum_DateTime.Value.AddYears(-_endalter + _lebensalter);
              }
            }            
            var _rentengarantiezeitHV = new BT_RentengarantiezeitHV(_rechner.LebenProdukt, _rechner.TarifBegrenzungen, _rechner.AktuellerBenutzer, _rechner.PartnerListe, _rechner.GetModul(_rechner.TAA));
            var _renteHV = _rechner.LebenProdukt.GetRenteHV();
            if (_renteHV != null) {
              // The temporary product uses the longest guarantee period allowed.
              _renteHV.SetRentengarantiezeit(_rentengarantiezeitHV.MaxWert);
            }
          }
          // A fresh ObjektID ties the pension target to its calculation target. The lookup finds
          // an existing target only if one already refers to this new ID; otherwise a new one is
          // created.
          var _vsLeist = new BT_VersicherungssummeOderLeistung{
            ObjektID = Guid.NewGuid().ToString(),
            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente,
            Wert = _fondsanlage.GetLebenslangeMehrrenteMonatlich().Value,
            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
          };
          _rechner.LebenElementarProduktHV.UeberschussverwendungNachLeistung = BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;
          _rechner.LebenElementarProduktHV.VersicherungssummeOderLeistung.Add(_vsLeist);

          BT_VorgabeBerechnung _vorgabeBerechnung = null;
          if (_rechner.LebenProdukt.VorgabeBerechnung.Count > 0) {
            _vorgabeBerechnung = _rechner.LebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ReferenzAufObjektID == _vsLeist.ObjektID);
          }
          if (_vorgabeBerechnung == null) {
            _vorgabeBerechnung = new BT_VorgabeBerechnung {
              ReferenzAufObjektID = _vsLeist.ObjektID
            };
          }
          _vorgabeBerechnung.ArtID = BT_EnumVorgabeBerechnungBasis.GesamteRente;
          _vorgabeBerechnung.Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente;
          _rechner.LebenProdukt.VorgabeBerechnung.Add(_vorgabeBerechnung);

          _rechner.RechneAngebot();

          var _hauptVers = _rechner.LebenProdukt.GetHauptVersicherung();
          if (_hauptVers.Beitrag.FirstOrDefault() != null) {
            var _einmalinvest = _hauptVers.Beitrag.FirstOrDefault().Betrag;
            if (_einmalinvest != null) {
              Einmalinvestition(_einmalinvest.Value);              
            }
          }          
        }
      }
    }     

    #region Bestehende EFI füllen
    /// <summary>
    /// Monthly net pension. The gross monthly pension from the projection at the end of the term is
    /// reduced by 0.25 × table value / 100, indexed by the end age. A table value of 20 gives a
    /// factor of 0.95. The end age must be a valid index into the table.
    /// </summary>
    public decimal RenteMonatlich() {
      BT_Elementarprodukt _rente = LebenProdukt.GetHauptVersicherung();

      int _vertragsjahre = _rente.DauerInJahren() ?? 0;
      int _versicherungsDauer = _rente.Endalter ?? 0;
      //Ermittlung Mittelwert weibliche und maenniliche Sterbetafel
      double[] stMittelwert = { 59, 59, 58, 58, 57, 57, 56, 56, 56, 55, 55, 54, 54, 53, 53, 52, 52, 51, 51, 50, 50, 49, 49, 48, 48, 47, 47, 46, 45, 45, 44, 44, 43, 42, 42, 41, 40, 40, 39, 38, 38, 37, 36, 35, 35, 34, 33, 33, 32, 31, 30, 29, 29, 28, 27, 26, 26, 25, 24, 23, 22, 22, 21, 20, 19, 18, 18, 17, 16, 15, 15, 14, 13, 13, 12, 11, 10, 10, 9, 9, 8, 7, 7, 6, 6, 5, 5, 5, 4, 4, 4, 4, 3, 3, 2, 2, 2 };
      return (decimal)((double)Convert.ToDecimal(GesamteRenteMtlMitBwr(LebenProdukt,_vertragsjahre, GetSzenario())) * (1 - (0.25 * stMittelwert[_versicherungsDauer] / 100)));
    }

    /// <summary>
    /// Insurance end value after tax. The gain is the total lump sum minus the premiums paid (the
    /// single payment, or years × payments per year × instalment). If the end age is below 62 or
    /// the term is below 12 years, the full gain is taxed at the flat rate; otherwise half the gain
    /// is taxed at the marginal rate. Example: 100000 capital, 30 years of 12 × 100 gives 36000
    /// paid and 64000 gain; at end age 67 and 30 % marginal rate, the tax is 9600 and the result is
    /// 90400.
    /// </summary>
    public decimal RenteGesamt() {
      BT_Elementarprodukt _rente = LebenProdukt.GetHauptVersicherung();

      int _vertragsjahre = _rente.DauerInJahren() ?? 0;

      double _paymentMonat = Convert.ToDouble(LebenProdukt.GetBruttoNettoBeitragWert() ?? 0);

      //Grenzsteuersatz
      double _kirchensteuersatz = 0;
      BT_Person _kunde = this.KundeAlsPerson;
      double _grenzsteuersatz = 0;
      if (_kunde.Einkommenssteuer.Grenzsteuersatz != null) {
        _grenzsteuersatz = Convert.ToDouble(_kunde.Einkommenssteuer.Grenzsteuersatz.Value);
      }

      if (_kunde.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz != null) {
        _kirchensteuersatz = Convert.ToDouble(_kunde.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz.Value);
      }

      //Abgeltungssteuersatz
      double _agstSatz = (1 / (4 + (_kirchensteuersatz / 100)) * (1.055 + (_kirchensteuersatz / 100)));
      _agstSatz = Math.Min(_agstSatz, 0.28) * 100;

      //Payment
      int _zahlInt = 0;
      if (_rente.GewuenschteZahlungsweise != null && _rente.GewuenschteZahlungsweise.Value != BT_ST_Zahlungsweise.Einmalig_6) {
        _zahlInt = _rente.GewuenschteZahlungsweise.Value.IntZahlweise();
      }

      //Anwartschaftsend(Endalter)
      int _anwEndeJahr = _rente.Endalter ?? 0;

      //Kontostand bei _anwEndeJahr;
      double _kapitalEndeWirtAlter = Convert.ToDouble(SucheBetragDecimal(
      LebenProdukt, _vertragsjahre, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, GetSzenario()) ?? 0);

      double _kapitalEndeRendite = _kapitalEndeWirtAlter - (_kapitalEndeWirtAlter - (_zahlInt == 0 ? _paymentMonat : _vertragsjahre * _zahlInt * _paymentMonat)) / ((_anwEndeJahr < 62 || _vertragsjahre < 12) ? 1 : 2) * (((_anwEndeJahr < 62 || _vertragsjahre < 12) ? _agstSatz : _grenzsteuersatz) / 100);
      return Convert.ToDecimal(_kapitalEndeRendite);
    }

    /// <summary>
    /// End value of a directly held fund year by year, from age + 1 to the end age. The
    /// interest/dividend share is taxed at the flat rate every year. The rest of the gain builds up
    /// untaxed and is taxed at each fund switch and in the final year. The front-end load reduces
    /// each payment, and the loss it causes offsets later gains.
    /// </summary>
    public decimal InvestmentfondGesamt() {

      double _endwertAgst = 0;

      BT_Fondsanlage _asi = this.LebenProdukt.GetFondsanlage();
      BT_Elementarprodukt _rente = LebenProdukt.GetHauptVersicherung();
      double _kirchensteuersatz = 0;
      BT_Person _kunde = this.KundeAlsPerson;

      if (_kunde.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz != null) {
        _kirchensteuersatz = Convert.ToDouble(_kunde.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz.Value);
      }

      //Abgeltungssteuersatz
      double _agstSatz = (1 / (4 + (_kirchensteuersatz / 100)) * (1.055 + (_kirchensteuersatz / 100)));
      // Unlike in RenteGesamt, the flat rate stays a fraction here (for example 0.26375).
      _agstSatz = Math.Min(_agstSatz, 0.28);

      int _zahlInt = 0;
      if (_rente.GewuenschteZahlungsweise != null && _rente.GewuenschteZahlungsweise.Value != BT_ST_Zahlungsweise.Einmalig_6) {
        _zahlInt = _rente.GewuenschteZahlungsweise.Value.IntZahlweise();
      }
      int _anwEndeJahr = _rente.Endalter ?? 0;

      //Ertragsanteil
      double _ertragsanteil = Convert.ToDouble(_asi.AnteilZinsenDividenden ?? 0);

      //Zinssatz
      double _zinssatz = Convert.ToDouble(_rente.Hochrechnungszins ?? 0);

      //AGA
      double _aga = Convert.ToDouble(_asi.Ausgabeaufschlag ?? 0);

      //Payment
      double _paymentMonat = Convert.ToDouble(LebenProdukt.GetBruttoNettoBeitragWert() ?? 0);

      //Fondswechsel
      decimal _fondsswitch = _asi.Fondsswitch ?? 0;

      //Versicherungsbeginn
      int _ageOfInsured = _kunde.Lebensalter() ?? 0;

      //Berechnung Endwert
      double _zwert = 0;
      double _capitalTax = 0;
      double _capitalTaxLoss = 0;
      double _capitalTaxPos = 0;
      double _capitalTaxFondswechselgewinn = 0;
      double _capitalTaxGewinn = 0;
      double _modErtragsanteil = 0;
      double _modZinssatz = 0;

      // For regular payments, the yearly rates become per-instalment factors: 6 % with 12
      // instalments gives 1.06^(1/12) ≈ 1.004868.
      if (_zahlInt != 0) {
        _modErtragsanteil = Math.Pow(1 + (_ertragsanteil / 100), (1.0 / _zahlInt));
        _modZinssatz = Math.Pow(1 + (_zinssatz / 100), (1.0 / _zahlInt));
      }

      // The amount actually invested per payment after the front-end load; for example, 10000 at 5
      // % gives 9523.81.
      _zwert = _paymentMonat / (1 + (_aga / 100));

      //Berechnung bei Einmalzahlung 
      if (_zahlInt == 0) {       
        // A single payment starts with the net amount, and the load (9523.81 − 10000 = −476.19)
        // opens the tax base as a loss. Year 1 at 6 % growth with a 2 % share: 190.48 taxed
        // interest and 380.95 untaxed gain give 10045.00, and the tax base becomes −95.24.
        _endwertAgst = _zwert;
        _capitalTaxLoss = _zwert - _paymentMonat;
        //Schleif ueber Versicherungsjahre
        for (Int32 _versJahre = _ageOfInsured + 1; _versJahre <= _anwEndeJahr; _versJahre++) {
          //korrekter verzinst und Ertragsanteil mit AgSt versteuert
          double zinsen = _endwertAgst * _ertragsanteil / 100;
          
          double gewinn = _endwertAgst * _zinssatz / 100 - zinsen;
          _endwertAgst = _endwertAgst + gewinn + zinsen * (1 - _agstSatz);
          _capitalTaxLoss = _capitalTaxLoss + gewinn;

          if (_capitalTaxPos > 0 || _capitalTaxFondswechselgewinn > 0) {
            double _posGewinn = _capitalTaxPos * _ertragsanteil / 100;
            double _fondswechselZinsen = _capitalTaxFondswechselgewinn * _ertragsanteil / 100;
            double _negGewinn = _capitalTaxFondswechselgewinn * (_zinssatz - _ertragsanteil) / 100;
            _capitalTaxPos = _capitalTaxPos * (1 + (_zinssatz - _ertragsanteil) / 100) + _posGewinn * (1 - _agstSatz);
            _capitalTaxFondswechselgewinn = _capitalTaxFondswechselgewinn + _negGewinn + _fondswechselZinsen * (1 - _agstSatz);
            _capitalTaxGewinn = _capitalTaxGewinn + _negGewinn;
          }
          //Fondswechsel berechnen
          if (_fondsswitch != 0 && (_versJahre - _ageOfInsured) % _fondsswitch == 0 || _versJahre == _anwEndeJahr) {
            // Only a positive base is taxed. The base is then reset, so any loss left is not
            // carried past the switch.
            _endwertAgst = _endwertAgst - Math.Max(0, _capitalTaxLoss) * _agstSatz;
            _capitalTaxLoss = 0;
            _capitalTaxFondswechselgewinn = _capitalTaxFondswechselgewinn - Math.Max(0, _capitalTaxGewinn) * _agstSatz;
            if (_capitalTaxPos > 0 && _versJahre < _anwEndeJahr) {
              _capitalTaxFondswechselgewinn = _capitalTaxFondswechselgewinn + _capitalTaxPos;
              _capitalTaxPos = 0;
            }
            _capitalTaxGewinn = 0;
          }
        }
      }
      else {
        //Berechnung bei laufender Zahlung
        for (int _versJahre = _ageOfInsured + 1; _versJahre <= _anwEndeJahr; _versJahre++) {
          double _capitalTaxGain = 0;
          double _capitalTaxLossNue = 0;
          //Inflow per year
          for (int _j = 0; _j < _zahlInt; ++_j) {
            _endwertAgst = _endwertAgst + _zwert;
            //Verzinsung ohne Ertragsanteil
            double _zwertZins = _endwertAgst * (_modZinssatz - _modErtragsanteil);
            double _zinsEntnahme = _endwertAgst * (_modErtragsanteil - 1);
            _endwertAgst = _endwertAgst + _zinsEntnahme;
            _endwertAgst = _endwertAgst + _zwertZins;
            _capitalTaxLossNue = _capitalTaxLossNue + _zwertZins;
            _capitalTaxGain = _capitalTaxGain + _zinsEntnahme;
          }
          
          // The load loss of this year's instalments (negative) is added to the switch base, next
          // to the untaxed growth.
          _capitalTaxLoss = _capitalTaxLoss + _capitalTaxLossNue + _zahlInt * (_zwert - _paymentMonat);          
          double _steuer = _capitalTaxGain * _agstSatz;
         
          // Tax that exceeds the fund value brings the value to zero, and the shortfall is kept as
          // a negative _capitalTax.
          if (_endwertAgst > _steuer) {
            _endwertAgst = _endwertAgst - _steuer;
          }
          else {
            _capitalTax = _capitalTax - _steuer + _endwertAgst;
            _endwertAgst = 0;
          }
          //Fondswechsel wird hier berechnet
          if (_fondsswitch != 0 && (_versJahre - _ageOfInsured) % _fondsswitch == 0 || _versJahre == _anwEndeJahr) {

            double _capitTax = Math.Max(0, _capitalTaxLoss) * _agstSatz;
            if (_endwertAgst > _capitTax) {
              _endwertAgst = _endwertAgst - _capitTax;
            }
            else {
              _capitalTax = _capitalTax - _capitTax + _endwertAgst;
              _endwertAgst = 0;
            }
            if (_capitalTax > 0) {
              _endwertAgst = _endwertAgst + _capitalTax;
              _capitalTax = 0;
            }
            _capitalTaxLoss = 0;
          }
        }
      }
      return Convert.ToDecimal(_endwertAgst);
    }

    /// <summary>
    /// Monthly payout that uses up the fund end value over 300 months (25 years) at 3 % a year net
    /// of flat tax, paid at the start of each month. With q the monthly discount factor, payout =
    /// K(1 − q) / (1 − q^300). Example: 100000 without church tax gives about 432. Each call runs
    /// the whole fund simulation again.
    /// </summary>
    public decimal AuszahlplanInvestment() {

      double _payMonAgstSatz = 0;
      BT_Person _kunde = this.KundeAlsPerson;

      if (_kunde.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz != null) {
        _payMonAgstSatz = Convert.ToDouble(_kunde.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz.Value);
      }

      double _payMonAgstSteuer = (1 / (4 + (_payMonAgstSatz / 100)) * (1.055 + (_payMonAgstSatz / 100)));
      _payMonAgstSteuer = Math.Min(_payMonAgstSteuer, 0.28);


      double _payMon = 1 / Math.Pow((1 + 0.03 * (1 - _payMonAgstSteuer)), (1.0 / 12.0));

      return Convert.ToDecimal(Convert.ToDouble(InvestmentfondGesamt()) * (1 - _payMon) / (1 - Math.Pow(_payMon, 300)));
    }

    /// <summary>
    /// The extra monthly pension of the insurance over the fund payout: both are floored, and the
    /// difference is taken only when the pension is higher. Example: 512.7 versus 432.3 gives 80.
    /// Each call recalculates both values.
    /// </summary>
    public decimal MehrRenteMonatlich() {
      decimal _mehrRenteMonatlich = 0;
      if (RenteMonatlich() > AuszahlplanInvestment()) {        
        _mehrRenteMonatlich = Math.Floor(RenteMonatlich()) - Math.Floor(AuszahlplanInvestment());
      }
      return _mehrRenteMonatlich;
    }

    /// <summary>
    /// Stores the single premium from the temporary calculation, floored, under Versicherungssumme,
    /// but only while the extra pension is above 50 and a fund object exists.
    /// </summary>
    private void Einmalinvestition(decimal betrag) {
      BT_Fondsanlage _fondsanlage = this.LebenProdukt.Elementarprodukt.OfType<BT_Fondsanlage>().FirstOrDefault();
      if (_fondsanlage != null) {
        if (MehrRenteMonatlich() > 50) {
          _fondsanlage.VersicherungssummeOderLeistung.Add(
            new BT_VersicherungssummeOderLeistung() { Wert = Convert.ToDecimal(Math.Floor(betrag)), ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme });
        }
      }
    }

    #endregion

    #region globale Verkaufsprodukt-Einstellungen

    /// <summary>
    /// Prepares the product before calculating. It clears the main coverage's premiums, updates the
    /// sales product's expiry date, gives sales products, products and elementary products without
    /// an ID a new GUID, and runs the base preparation for each life product. The base preparation
    /// runs after the sales-product IDs are set and before the product IDs are.
    /// </summary>
    public override void AktionenVorRechnung() {
      BT_Elementarprodukt _hauptVersi = this.LebenProdukt.GetHauptVersicherung();
      if (_hauptVersi != null && _hauptVersi.Beitrag.Any()) {
        _hauptVersi.Beitrag.Clear();
      }

      //Berechnung VKP.Ablaufdatum
      VerkaufsProdukt.AblaufDatumAktualisieren();

      foreach (BT_Verkaufsprodukt _vkp in TAA.Verkaufsprodukt) {
        if (String.IsNullOrEmpty(_vkp.ID)) {
          _vkp.ID = Guid.NewGuid().ToString();
        }
      }
      foreach (BT_Produkt _prod in TAA.Verkaufsprodukt.SelectMany(_vkp => _vkp.Produkt.OfType<BT_Produkt>().Where(_prod => _prod.Sparte == BT_ST_Sparte.Leben_010))) {
        base.AktionenVorRechnung(_prod);
      }

      foreach (BT_Verkaufsprodukt _vkp in TAA.Verkaufsprodukt) {
        foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod in _vkp.Produkt) {
          if (String.IsNullOrEmpty(_prod.ID)) {
            _prod.ID = Guid.NewGuid().ToString();
          }
          foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _ep in _prod.Elementarprodukt.Where(_ep => String.IsNullOrEmpty(_ep.ID))) {
            _ep.ID = System.Guid.NewGuid().ToString();
          }
        }
      }

      // Rebuilds the sales product name from the product names joined by "+", skipping empty ones:
      // "A", "", "B" gives "A+B". An empty first name lets the next non-empty name lead.
      VerkaufsProdukt.Bezeichnung = null;
      foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _prod in VerkaufsProdukt.Produkt) {
        string _prodBezeichnung = _prod.Bezeichnung;
        if (String.IsNullOrEmpty(VerkaufsProdukt.Bezeichnung)) {
          VerkaufsProdukt.Bezeichnung = _prodBezeichnung;
        }
        else if (!String.IsNullOrEmpty(_prodBezeichnung)) {
          VerkaufsProdukt.Bezeichnung += "+";
          VerkaufsProdukt.Bezeichnung += _prodBezeichnung;
        }
      }
    }     

    #endregion

    #endregion Rechner
  }
}
