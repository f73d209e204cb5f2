/*
 * Builds the input-field trees for a life-insurance risk-tariff calculator and writes the edited
 * values back into the product, the persons, the TAA and the preset data. GetTabErfassungsfeld and
 * the Get…Erfassungsfelder methods assemble nested BT_ErfassungsfeldInfo groups per tab, binding
 * each field to getter and setter delegates. SetWert takes the returned trees, dispatches them by
 * tab key and chooses between the compact and the AngebotPlus setters from TAA.Berechnungsmodus. A
 * second, lazily created instance flagged IstVoreinstellungBl holds the preset values, and many
 * helpers check that flag to skip fields or mark them. Building fields is not read-only: several
 * builders add or remove product attributes, supplementary insurances or partners, or switch the
 * calculation mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Risikotarife
{
  public class BT_RisikotarifeRechner : BT_LebenOF
  {
    /// <summary>
    /// Backing field of RechnerFuerVoreinstellungen. It is created on first access and then reused,
    /// so preset values written into its product stay there for the lifetime of this instance.
    /// </summary>
    private BT_RisikotarifeRechner m_rechnerFuerVoreinstellungen;

    /// <summary>
    /// The base constructor runs before this body, so it still sees the TAA's incoming Modulname.
    /// Only afterwards are the module name and the logging application set to the risk-tariff
    /// module.
    /// </summary>
    public BT_RisikotarifeRechner(SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA _taa) : base(_taa)
    {
      _taa.Modulname = Modul.LV_Risikotarife.ToString();
      Log4BT.Applikation = _taa.Modulname;
    }

    /// <summary>
    /// Creates the preset calculator once through the factory and flags it as the preset instance.
    /// The current user is copied over on every get, so a later change of AktuellerBenutzer here
    /// reaches the preset calculator on its next access.
    /// </summary>
    public BT_RisikotarifeRechner RechnerFuerVoreinstellungen
    {
      get
      {
        if (m_rechnerFuerVoreinstellungen == null)
        {
          m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateRisikotarifeRechner();
          m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
        }
        m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
        return m_rechnerFuerVoreinstellungen;
      }
    }

    /******************************************
      * BT_RisikotarifeRechner Erfassungsfelder*
      ******************************************/
    /// <summary>
    /// Liefert das Erfassungsfeld für den angegebenen Reiter. Falls es ein Problem gibt wird eine Exception geworfen.
    /// </summary>
    /// <param name="_tabSchluessel"> eigene Werte sind: Allgemein, Ausgabe, Antrag, Abschluss; alle anderen liefert die Basisklasse</param>
    public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, Boolean _pruefen)
    {
      // Every exception in this block is logged through
      // FehlerBiproDatenUnvollstaendigOderFehlerhaft and rethrown as ApplicationException. That
      // includes the ArgumentException for an unknown key, so callers only ever see the wrapped
      // form.
      try
      {
        List<BT_ErfassungsfeldInfo> list = null;
        BT_ErfassungsfeldInfo res = null;
        // This class builds four tab keys itself, and only "Antrag" is additionally marked
        // Enabled. Any other key is handed to the base class.
        switch (_tabSchluessel)
        {
          case "Allgemein":
            list = GetAllgemeinErfassungsfelder(_pruefen);
            res = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel, AnzeigeText = _tabSchluessel, KindInfos = list };
            break;
          case "Ausgabe":
            list = GetAusgabeErfassungsfelder(_pruefen);
            res = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel, AnzeigeText = _tabSchluessel, KindInfos = list };
            break;
          case "Antrag":
            list = GetAntragErfassungsfelder(_pruefen);
            res = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel, AnzeigeText = _tabSchluessel, Kennzeichen = BT_Kennzeichen.Enabled, KindInfos = list };
            break;
          case "Abschluss":
            list = GetAbschlussErfassungsfelder(_pruefen);
            res = new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel, AnzeigeText = _tabSchluessel, KindInfos = list };
            break;
          default:
            res = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
            break;
        }
        // Only the default branch can leave res null, because each own case assigns a new object.
        // A key the base class does not know therefore ends here as an ArgumentException.
        if (res == null)
          throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.Risikotarife.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
        return res;
      }
      catch (Exception exc)
      {
        FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Rechner, exc);
        throw new System.ApplicationException("Es ist ein unerwarteter Fehler in der Methode GetTabErfassungsfeld aufgetreten.", exc);
      }  
    }

    /// <summary>
    /// Setzt die Voreinstellungswerte im angegebenen BiPRO-Leben-Produkt.
    /// </summary>
    private void SetVorgabenFuerAngebotReiter(BT_Produkt _lebenProdukt)
    {
      // Writes three fixed keys into the product: single tariff level, monthly payment and sum
      // insured as the target. GetAngebotErfassungsfelder calls this before any field reads the
      // product, so the compact tab starts from these values each time it is built.
      BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Einzeltarif.Schluessel, _lebenProdukt);
      BT_ZahlweiseInfo.FuelleBipro(BT_ZahlweiseInfo.Monatlich.Schluessel, ref _lebenProdukt, VerkaufsProdukt);
      BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.Versicherungssumme, _lebenProdukt);
    }

    /// <summary>
    /// Prüft, ob der Einstieg nur mit AngebotPlus möglich ist.
    /// Liefert eine leere Liste, falls alles in Ordnung geht.
    /// </summary>
    /// <returns> Meldungsliste</returns>
    protected List<IBT_Meldung> AngebotPlusNotwendig()
    {
      // The checks read the preset calculator's main insurance and the preset SH and TA6 flags,
      // not the current offer. Only an explicit true passes the "== true" tests.
      var meldungen = new List<IBT_Meldung>();
      var hv = RechnerFuerVoreinstellungen.LebenElementarProduktHV;
      if (hv != null && hv.HatVerbundeneLeben())
      {
        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,BT_ST_Meldung.BiPro,"Bei zwei verbundene Leben ist nur der Einstieg mit AngebotPlus möglich."));
      }
      if(Voreinstellungsdaten.SH == true || Voreinstellungsdaten.TA6 == true)
      {        
        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BiPro, "Bei voreingestellter Absicherung der Arbeitskraft ist nur der Einstieg mit AngebotPlus möglich."));
      }
      // Any finding switches the TAA to expert mode as a side effect. This is decided on the raw
      // count, before the messages are combined.
      if (meldungen.Count > 0)
        SetzeBerechnungsmodusAufExperte(TAA);
      MehrereMeldungenZuEinerMeldungUmwandeln(meldungen);
      return meldungen;
    }

    /// <summary>
    /// Gibt die Erfassungsfelder für den Reiter=TabIndexAngebot mit allen Gruppen zurück
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
    {
      // The compact, AngebotPlus and Allgemein builders all begin by deleting the technical
      // compass data on the application.
      BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

      var returnListe = new List<BT_ErfassungsfeldInfo>();
      var voreinstellungEfiListe = VoreinstellungenEfiListe;
      var hv = LebenElementarProduktHV;
      var lebenProdukt = LebenProdukt;
      // Must run before the fields below are created, because they read tariff level, payment mode
      // and target type from the product.
      SetVorgabenFuerAngebotReiter(lebenProdukt);
      var mitVersichertePerson = MitVersichertePerson;
      var versPerson = VersichertePerson;

      //Gruppe Kunde
      var gruppePersonendaten = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten),false, KundeAlsPerson);
      GeburtsdatumEfiHinzufuegen(gruppePersonendaten, versPerson);
      BerufsstandEfiHinzufuegen(gruppePersonendaten, KundeAlsPerson);
      AusgebuebteTaetigkeitEfiHinzufuegen(gruppePersonendaten, versPerson, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen);
      NikotinkonsumFrageHinzufuegen(gruppePersonendaten, versPerson);
      GesellschaftEfiHinzufuegen(gruppePersonendaten, lebenProdukt, VoreinstellungenEfiListe);


      // The start-of-cover field is optional. When the helper returns null, the tab simply has no
      // such field.
      var versicherungsBeginnEfi = GetVersicherungsbeginnEFI(lebenProdukt);
      if (versicherungsBeginnEfi != null)
      {
        versicherungsBeginnEfi.AddToMitRefLebenProdukt(gruppePersonendaten, ref lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }

      // The call order sets the display order. Part two (tariff level, payment mode, target type)
      // sits between the risk level and the sum-insured value, and part three follows that value.
      GewünschteLeistungEfiHinzufuegen(lebenProdukt, gruppePersonendaten, voreinstellungEfiListe, mitVersichertePerson);
      RisikotarifeStufeEfiHinzufuegen(lebenProdukt, gruppePersonendaten, voreinstellungEfiListe);
      // lebenProdukt is passed by value here. Inside the part helpers it is passed on by ref, so a
      // replaced product reference would only change the helper's parameter, not this method's
      // variable.
      AddGruppeDetailsFuerRechnerReiterTeilZwei(gruppePersonendaten, lebenProdukt);
      VorgabeWertEfiHinzufuegen(gruppePersonendaten, ref lebenProdukt, _pruefen, "Versicherungssumme");
      AddGruppeDetailsFuerRechnerReiterTeilDrei(gruppePersonendaten, lebenProdukt);

      var dauerEfi = GetDauerEfi(lebenProdukt,AktuellerBenutzer);
      if (dauerEfi != null)
      {
        dauerEfi.AddToMitRefLebenProdukt(gruppePersonendaten, ref lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }
      AddGruppeDetailsFuerRechnerReiterTeilVier(gruppePersonendaten, lebenProdukt);
      
      // The third argument is true unless the TAA is already in expert mode. AngebotPlus always
      // passes false.
      var buttonzeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer,true, TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.Experte ? false : true);
      if (buttonzeile != null)
        gruppePersonendaten.Add(buttonzeile);
      returnListe.Add(gruppePersonendaten);


      var erfassungInfoEfi = GetDebugButtonsFuerKompaktseite();
      if (erfassungInfoEfi != null)
        returnListe.Add(erfassungInfoEfi);

      // The message is added after the group has been put into returnListe. Because the list holds
      // the same object, the message still appears in the result.
      MeldungZuGesellschaftEfiHinzufuegen(gruppePersonendaten, lebenProdukt);
      return returnListe;
    }

    private void AddGruppeDetailsFuerRechnerReiterTeilEins(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
    {
      if (_lebenProdukt == null)
        return;
      if (_lebenProdukt.GetHauptVersicherung() == null)
        return;

      var gruppeKundeTeil1 = BT_LebenEfiFactory.GruppeDetailsKunde;
      gruppeKundeTeil1.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      gruppeKundeTeil1.AnzeigeText = gruppeKundeTeil1.AnzeigeText + " Teil 1";
      _gruppe.Add(gruppeKundeTeil1);
      GruppeNurBeiEntwicklersichtAnzeigen(gruppeKundeTeil1, _lebenProdukt);
    }
    /// <summary>
    /// Each part gets its own Schluessel so the four groups do not share the factory key. They are
    /// shown as display-only and then passed to GruppeNurBeiEntwicklersichtAnzeigen, with true as
    /// the extra argument for parts three and four.
    /// </summary>
    private void AddGruppeDetailsFuerRechnerReiterTeilZwei(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
    {
      var gruppeKundeTeil2 = BT_LebenEfiFactory.GruppeDetailsKunde;
      gruppeKundeTeil2.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      gruppeKundeTeil2.AnzeigeText = gruppeKundeTeil2.AnzeigeText + " Teil 2";
      gruppeKundeTeil2.Schluessel = "GruppeDetailsKundeTeilZwei";
      TarifstufeEfiHinzufuegen(gruppeKundeTeil2, ref _lebenProdukt);
      ZahlweiseEfiHinzufuegen(gruppeKundeTeil2, ref _lebenProdukt);
      VorgabeEfiHinzufuegen(gruppeKundeTeil2, ref _lebenProdukt);
      _gruppe.Add(gruppeKundeTeil2);
      GruppeNurBeiEntwicklersichtAnzeigen(gruppeKundeTeil2, _lebenProdukt);
    }
    private void AddGruppeDetailsFuerRechnerReiterTeilDrei(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
    {
      var gruppeKundeTeil3 = BT_LebenEfiFactory.GruppeDetailsKunde;
      gruppeKundeTeil3.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      gruppeKundeTeil3.AnzeigeText = gruppeKundeTeil3.AnzeigeText + " Teil 3";
      gruppeKundeTeil3.Schluessel = "GruppeDetailsKundeTeilDrei";
      // The insured-until-age field draws its default from the preset field list and is bound to
      // the product through the insurance-protection getter and setter.
      var versichertBisAlterEfis = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe,AktuellerBenutzer);
      if (versichertBisAlterEfis != null)
      {
        versichertBisAlterEfis.AddToMitRefLebenProdukt(gruppeKundeTeil3, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }
      _gruppe.Add(gruppeKundeTeil3);
      GruppeNurBeiEntwicklersichtAnzeigen(gruppeKundeTeil3, _lebenProdukt, true);
    }
    private void AddGruppeDetailsFuerRechnerReiterTeilVier(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
    {
      var gruppeKundeTeil4 = BT_LebenEfiFactory.GruppeDetailsKunde;
      gruppeKundeTeil4.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      gruppeKundeTeil4.AnzeigeText = gruppeKundeTeil4.AnzeigeText + " Teil 4";
      gruppeKundeTeil4.Schluessel = "GruppeDetailsKundeTeilVier";
      var plusBeitragszahldauerEfi = GetBeitragszahlungsdauerEfi(_lebenProdukt);     
      if (plusBeitragszahldauerEfi != null)
      {
        plusBeitragszahldauerEfi.AddToMitRefLebenProdukt(gruppeKundeTeil4, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }

      // Dynamics fields are added with true as their last argument. The compact tab merges the
      // surplus group's children directly into part four instead of nesting the surplus group
      // itself.
      var voreinstellungEfiListe = VoreinstellungenEfiListe;
      DynamikEfisHinzufuegen(gruppeKundeTeil4, ref _lebenProdukt, voreinstellungEfiListe, true);     

      //Gruppe "Ueberschuss"
      var gruppeUeberschuss = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, voreinstellungEfiListe, false);
      if (gruppeUeberschuss != null)
      {
        gruppeKundeTeil4.KindInfos.AddRange(gruppeUeberschuss.KindInfos);
      }

      _gruppe.Add(gruppeKundeTeil4);
      GruppeNurBeiEntwicklersichtAnzeigen(gruppeKundeTeil4, _lebenProdukt, true);
    }
 
    /// <summary>
    /// Besondere Felder nur bei Angebotsplus sichtbar.
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
    {
      // Unlike the compact tab, this one clears the collected messages before rebuilding.
      Meldungen.Clear();
      BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

      var returnListe = new List<BT_ErfassungsfeldInfo>();

      var lebenProdukt = LebenProdukt;
      var versPerson = VersichertePerson;
      var mitVersichertePerson = MitVersichertePerson;

      //2.1.2) Gruppe Personendaten
      var gruppeDetailsKunde = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten),false, KundeAlsPerson);
      gruppeDetailsKunde.Add(GetGruppeKunde(_pruefen));

      //2.1.3) Gruppe "Versicherungsschutz"
      gruppeDetailsKunde.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
      // Read after GetGruppeVersicherungsschutz, which takes the product by ref and may replace
      // it, so the main insurance comes from the current product. It is dereferenced below without
      // a null check.
      var hauptVersicherung = lebenProdukt.GetHauptVersicherung();

      //2.1.4) Gruppe "Ueberschuss"
      gruppeDetailsKunde.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen, false));


      //2.1.5) Gruppe Zusatzabsicherungen


      var gruppeZusatzversicherungen = GetGruppeZusatzversicherungen(versPerson, _pruefen);
      // When the insured person's supplementary group has no child fields, all of that person's
      // supplementary insurances are taken out of the product. The product then matches the empty
      // input.
      if (gruppeZusatzversicherungen != null && gruppeZusatzversicherungen.KindInfos!=null && gruppeZusatzversicherungen.KindInfos.Count >0)
        gruppeDetailsKunde.Add(gruppeZusatzversicherungen);
      else
      {
        foreach (var zusatzVersicherung in lebenProdukt.GetZusatzVersicherungen(versPerson))
        {
          lebenProdukt.Elementarprodukt.Remove(zusatzVersicherung);
        }
      }

      //wenn es mehr als 1 Person gibt kommt die Gruppe der mitversichertenPerson dazu
      if (hauptVersicherung.HatVerbundeneLeben() && mitVersichertePerson != null)
      {
        var gruppeZusatzversicherungenMitPerson = GetGruppeZusatzversicherungen(mitVersichertePerson, _pruefen);
        if (gruppeZusatzversicherungenMitPerson != null && gruppeZusatzversicherungenMitPerson.KindInfos != null && gruppeZusatzversicherungenMitPerson.KindInfos.Count > 0)
        {
          gruppeDetailsKunde.Add(gruppeZusatzversicherungenMitPerson);
          //Sonderfall: Wenn beide Personen Absicherung haben und die Wert von den bUZ-Überschuss bei beiden gleich ist, kann man den Wert auf eine Person setzen
          if (gruppeZusatzversicherungen != null &&
            gruppeZusatzversicherungen.SucheEindeutigenNachkommen("BuzAnlageUeberschuesse") != null &&
            gruppeZusatzversicherungenMitPerson.SucheEindeutigenNachkommen("BuzAnlageUeberschuesse") != null)
          {
            // The first tuple entry tests whether the first person's BUZ surplus field is flagged
            // Aktualisiert. The other two entries both assign that value to the partner's field,
            // so editing one person's value carries it over to the other.
            gruppeDetailsKunde.Bedingungen.Add(Tuple.Create<string, string, string>("GruppeZusaetzlicheAbsicherung.GruppeBUZ.BuzAnlageUeberschuesse.Kennzeichen==Aktualisiert", "GruppeZusaetzlicheAbsicherungPartner.GruppeBUZ.BuzAnlageUeberschuesse.Wert=GruppeZusaetzlicheAbsicherung.GruppeBUZ.BuzAnlageUeberschuesse.Wert", "GruppeZusaetzlicheAbsicherungPartner.GruppeBUZ.BuzAnlageUeberschuesse.Wert=GruppeZusaetzlicheAbsicherung.GruppeBUZ.BuzAnlageUeberschuesse.Wert"));
          }
        }
      }
      else
      {
        foreach (var zusatzVersicherung in lebenProdukt.GetZusatzVersicherungen(mitVersichertePerson))
        {
          lebenProdukt.Elementarprodukt.Remove(zusatzVersicherung);
        }
      }     

      //2.1.8) Gruppe manuellen Risikozuschlag
      FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, VersichertePerson, gruppeDetailsKunde, _pruefen);

      //2.4) Button-Zeile
      var buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer,true, false);
      if (buttonZeile != null)
        gruppeDetailsKunde.Add(buttonZeile);

      returnListe.Add(gruppeDetailsKunde);
      var erfassungInfoEfi = GetDebugButtonsFuerAngebotPlusReiter();
      if (erfassungInfoEfi != null)
        returnListe.Add(erfassungInfoEfi);

      return returnListe;
    }

    #region Gruppen
    #region Gruppe Kunde

    protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
    {
      // Keeps the main insurance's mehrPersonenVersicherbar attribute in line with the presence of
      // a co-insured person. It is added when one exists and removed when none does. The Contains
      // checks prevent duplicate entries.
      var lebenElementarProduktHV = LebenElementarProduktHV;  // 'hv': Hauptversicherung des Produkts
      var returnGroup = BT_LebenEfiFactory.GruppeKundeEFI;
      returnGroup.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      returnGroup.AnzeigeText = "Personendaten";

      returnGroup.Add(GetGruppeVersichertePerson(_pruefen));

      if (MitVersichertePerson != null)
      {
        if (!lebenElementarProduktHV.Produktattribut.Contains(BT_ST_Produktattribut.mehrPersonenVersicherbar))
        {
          lebenElementarProduktHV.Produktattribut.Add(BT_ST_Produktattribut.mehrPersonenVersicherbar);
        }

        returnGroup.Add(GetGruppeMitversichertePerson(_pruefen));
      }
      else if (lebenElementarProduktHV.Produktattribut.Contains(BT_ST_Produktattribut.mehrPersonenVersicherbar))
      {
        lebenElementarProduktHV.Produktattribut.Remove(BT_ST_Produktattribut.mehrPersonenVersicherbar);
      }

      var erfassungInfoEfi = GetDebugButtonsFuerEinstellungenAngebotPlus();
      if (erfassungInfoEfi != null)
        returnGroup.Add(erfassungInfoEfi);

      return returnGroup;
    }

    #region Gruppe 1. Person
    protected override BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
    {
      // The group is built from both persons and flagged for substitution and opened expanded. Its
      // birth-date field is marked UpdateNoetig.
      var versPerson = VersichertePerson;
      var mitVersPerson = MitVersichertePerson;
      var returnGroup = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(versPerson, mitVersPerson);
      returnGroup.AddKennzeichen(BT_Kennzeichen.Substitution);
      returnGroup.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);

      //geburtsdatumVersPerson
      var geburtsdatumVersPerson = GeburtsdatumEfiHinzufuegen(returnGroup, versPerson);
      if (geburtsdatumVersPerson != null)
        geburtsdatumVersPerson.UpdateNoetig = true;

      //Berufsstand Versicherte Person
      BerufsstandEfiHinzufuegen(returnGroup, versPerson);

      //Ausgeuebte Taetigkeit
      AusgebuebteTaetigkeitEfiHinzufuegen(returnGroup, versPerson, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen);

      //Sonstiges
      NikotinkonsumFrageHinzufuegen(returnGroup, versPerson);
      BlockWeitereBerufsangabenHinzufuegen(returnGroup, LebenProdukt, versPerson, _pruefen);

      // Building this field can remove the co-insured person from PartnerListe; see
      // GetWeiterePersonMitversichernEfi.
      var weiterePersonMitversichern = GetWeiterePersonMitversichernEfi();
      //WeiterePersonMitversichern
      if (weiterePersonMitversichern != null)
      {
        weiterePersonMitversichern.AddTo(returnGroup, versPerson, getWertPersonObj, setWertPersonObj);
      }

      return returnGroup;
    }
    #endregion
    #region Gruppe Mitversicherte Person
    protected BT_ErfassungsfeldInfo GetGruppeMitversichertePerson(bool _pruefen)
    {
      var lebenElementarProduktHV = LebenElementarProduktHV;  // 'hv': Hauptversicherung des Produkts
      var mvp = MitVersichertePerson;
      var returnGroup = BT_LebenEfiFactory.GruppeMitversichertePersonEFI;

      // Unlike the first person's group, the co-insured person's birth-date field is passed on to
      // the activity helper.
      var geburtsdatumMitVersPerson = GeburtsdatumEfiHinzufuegen(returnGroup, mvp);

      //Berufsstand Mitversicherte Person
      BerufsstandEfiHinzufuegen(returnGroup, mvp);

      //Ausgeuebte Taetigkeit
      AusgebuebteTaetigkeitEfiHinzufuegen(returnGroup, mvp, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen, false, geburtsdatumMitVersPerson);

      //Sonstiges
      NikotinkonsumFrageHinzufuegen(returnGroup, mvp);
      BlockWeitereBerufsangabenHinzufuegen(returnGroup, LebenProdukt, mvp, _pruefen);

      return returnGroup;
    }
    #endregion
    #region Gruppe Versicherungsschutz
    /// <summary>
    /// Serves both the AngebotPlus tab and, on the preset calculator, the Allgemein tab. In the
    /// preset case _voreinstellungenEfiListe is null and IstVoreinstellungBl is true.
    /// </summary>
    protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe, bool _pruefen)
    {
      var returnGroup = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();
      // The main insurance is used without a null check. Both persons are resolved from
      // PartnerListe through it.
      var hv = _lebenProdukt.GetHauptVersicherung();
      var vp = hv.GetVersichertePerson(PartnerListe);
      var mvp = hv.GetMitVersichertePerson(PartnerListe);

      //Gesellschaft      
      GesellschaftEfiHinzufuegen(returnGroup, _lebenProdukt, _voreinstellungenEfiListe);

      // BEGINN VERSICHERUNGSSCHUTZ
      var versicherungsBeginnEfi = GetVersicherungsbeginnEFI(_lebenProdukt);
      if (versicherungsBeginnEfi != null)
      {
        versicherungsBeginnEfi.AddToMitRefLebenProdukt(returnGroup, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }
      SBUWechseloptionHinzufuegen(returnGroup, ref _lebenProdukt);
      GewünschteLeistungEfiHinzufuegen(_lebenProdukt, returnGroup, _voreinstellungenEfiListe, mvp);
      RisikotarifeStufeEfiHinzufuegen(_lebenProdukt, returnGroup, _voreinstellungenEfiListe);

      TarifstufeEfiHinzufuegen(returnGroup, ref _lebenProdukt);
      ZahlweiseEfiHinzufuegen(returnGroup, ref _lebenProdukt);
      VorgabeEfiHinzufuegen(returnGroup, ref _lebenProdukt);
      VorgabeWertEfiHinzufuegen(returnGroup, ref _lebenProdukt, _pruefen);

      BeitragsdepotEfisHinzufuegen(returnGroup, ref _lebenProdukt);

      EintrittsalterVPEfiHinzufuegen(returnGroup, _lebenProdukt);
      EintrittsalterMVPEfiHinzufuegen(returnGroup, _lebenProdukt);

      var versichertBisAlterEfi = GetVersichertBisAlterEfi(_lebenProdukt, _voreinstellungenEfiListe, AktuellerBenutzer);
      if (versichertBisAlterEfi != null)
      {
        // In the preset calculator the insured-until-age field is always flagged Aktualisiert.
        if (IstVoreinstellungBl)
          versichertBisAlterEfi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

        versichertBisAlterEfi.AddToMitRefLebenProdukt(returnGroup, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }



      var versicherungsdauer = GetDauerEfi(_lebenProdukt, AktuellerBenutzer);
      if (versicherungsdauer != null)
        versicherungsdauer.AddToMitRefLebenProdukt(returnGroup,ref _lebenProdukt,getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

      var beitragszahlungsdauer = GetBeitragszahlungsdauerEfi(_lebenProdukt);
      if (beitragszahlungsdauer != null)
        beitragszahlungsdauer.AddToMitRefLebenProdukt(returnGroup, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

      // ENDE VERSICHERUNGSSCHUTZ
      DynamikEfisHinzufuegen(returnGroup, ref _lebenProdukt, VoreinstellungenEfiListe, false);

      //"bAusgeuebtBeruf" , "bBruttoarbeitsEinkommen" der Versicherten Person 
      if (!IstVoreinstellungBl)
      {
        if (!hv.IstVersichertePerson(KundeAlsPerson) || (mvp != null))
        {
          var gruppeVersPerson = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(vp, mvp);
          returnGroup.Add(gruppeVersPerson);
          ArbeitskraftAbsichernVPEfiHinzufuegen(returnGroup, _lebenProdukt, vp);

          if (mvp != null)
          {
            var gruppeMitVersPerson = BT_LebenEfiFactory.GruppeMitversichertePersonEFI;
            returnGroup.Add(gruppeMitVersPerson);
            ArbeitskraftAbsichernMVPEfiHinzufuegen(returnGroup, _lebenProdukt, mvp);
          }
        }
        else
        {
          ArbeitskraftAbsichernVPEfiHinzufuegen(returnGroup, _lebenProdukt, vp);
        }
      }

      //Meldung Gesellschaft
      MeldungZuGesellschaftEfiHinzufuegen(returnGroup, _lebenProdukt);

      return returnGroup;
    }
    #endregion
    #region Gruppe Zusatzversicherungen
    /// <summary>
    /// Returns null for a missing person, product or main insurance, and for a person whose
    /// PartnerID matches neither insured person. The insured person is tested first.
    /// </summary>
    protected internal override BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(BT_Person _person, bool _pruefen)
    {
      var lebenProdukt = LebenProdukt;

      if (_person == null || lebenProdukt == null)
        return null;
      var hauptVers = lebenProdukt.GetHauptVersicherung();
      if (hauptVers == null)
        return null;
      // Both branches below depend on this. With work-capacity cover the group is built; without
      // it the person's SH and sick-pay data are deleted.
      var hatArbeitskraftabsicherung = lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person);

      BT_ErfassungsfeldInfo returnGroup;
      List<BT_AuswahlEintrag<string>> zvsPersonErlaubt;
      //Gruppe ZusaetzlicheVersicherung
      if (VersichertePerson != null && _person.PartnerID.Equals(VersichertePerson.PartnerID))
      {
        returnGroup = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
        if (MitVersichertePerson != null)
        {
          // The label is suffixed only when a co-insured person exists, so that the two persons'
          // groups can be told apart.
          returnGroup.AnzeigeText += " 1. Versicherte Person";
        }
        // With connected lives the allowed supplements are restricted to the first or second
        // person. Otherwise null is passed as the person selector.
        zvsPersonErlaubt = hauptVers.HatVerbundeneLeben() ? BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen, BT_TarifBegrenzungen.BT_PersonEnum.erstePerson) : BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen, null);
      }
      else if (MitVersichertePerson != null && _person.PartnerID.Equals(MitVersichertePerson.PartnerID))
      {
        returnGroup = BT_LebenEfiFactory.GruppeZusatzversicherungPartnerEFI;
        zvsPersonErlaubt = hauptVers.HatVerbundeneLeben() ? BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen, BT_TarifBegrenzungen.BT_PersonEnum.zweitePerson) : BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen, null);
      }
      else
      {
      return null;
      }

      if (hatArbeitskraftabsicherung)
      {
        returnGroup.Add(GetGruppeAbsicherungArbeitskraft(_person, lebenProdukt,zvsPersonErlaubt));
      }
      else
      {
        BT_ZVS_SH.LoescheSH(lebenProdukt, _person);
        BT_ZVS_TG6.LoescheKrankenTagegeld(TAA, _person);
      }
      var meldungenUbuzUb = new List<IBT_Meldung>();
      var meldungenUbuzUr = new List<IBT_Meldung>();
      var ubuzUbZvs = new BT_ZVS_Ubuz_UB(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
      var ubuzURZvs = new BT_ZVS_Ubuz_UR(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
      // Each check adds its reasons to its own message list. A negative result marks the UBUZ
      // field as blocked below.
      var isErlaubtUbuzUb = ubuzUbZvs.UbuzUBErlaubt(_person, zvsPersonErlaubt, IstBUkompass,meldungenUbuzUb);
      var isErlaubtUbuzUr = ubuzURZvs.UbuzURErlaubt(_person, zvsPersonErlaubt, IstBUkompass, meldungenUbuzUr);
      var gruppeArbeitskraftBeiUnfall = BT_LebenEfiFactory.GruppeArbeitskraftBeiUnfallEFI;
      var ubuzEfi = BT_LebenEfiFactory.UBUZJNEfi;
      // The field is added to the group before the checks are applied. Later changes affect the
      // same object already in the group.
      ubuzEfi.AddTo(gruppeArbeitskraftBeiUnfall,_person, GetWertZvsObj);

      // UBUZ needs both checks to pass. For example, UB allowed and UR refused gives !(true &&
      // false) = true. The field then becomes display-only and false, the UBUZ data are deleted,
      // and the UR message is attached because the UB list is empty.
      if (!(isErlaubtUbuzUb && isErlaubtUbuzUr))
      {
        // wenn UBUZ = false setzen, EFI auf 'nur Anzeige' setzen, Daten löschen und Meldung an den User
       ubuzEfi.AddNurAnzeigeUndKeinSetter();
        ubuzEfi.Wert = false;
        BT_ZVS_Ubuz.LoescheUBuz(lebenProdukt, _person);
        var meldungUbuz = meldungenUbuzUb.FirstOrDefault() ?? meldungenUbuzUr.FirstOrDefault();
        if(meldungUbuz != null)
          ubuzEfi.AddMeldung(meldungUbuz);
      }
      ArbeitskraftUbuzEfisHinzufuegen(_person, lebenProdukt, gruppeArbeitskraftBeiUnfall, hatArbeitskraftabsicherung);

      returnGroup.Add(gruppeArbeitskraftBeiUnfall);
      return returnGroup;
    }
    #endregion
    /// <summary>
    /// Does nothing for a missing product or main insurance. The preset calculator offers the
    /// preset list, while a normal calculator offers choices that also depend on the co-insured
    /// person.
    /// </summary>
    public void GewünschteLeistungEfiHinzufuegen(BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo _gruppe, List<BT_ErfassungsfeldInfo> _aktuelleVoreinstellungsEfiListe, BT_Person _mvp)
    {
      if (_lebenProdukt == null)
        return;
      if (_lebenProdukt.GetHauptVersicherung() == null)
        return;
      //Gewünschte Leistung
      var gewuenschteLeistung = new BT_ErfassungsfeldInfo<string> { Schluessel = "RisikotarifeGewuenschteLeistung", AnzeigeText = "Gewünschte Leistung", PflichtFeld = false, UpdateNoetig = true };
      // Outside the preset calculator, the field is flagged Aktualisiert only when the user lacks
      // the L_KeinPDFButtonBeiProduktlinie right.
      if (!IstVoreinstellungBl && !IstRechtVorhanden(BT_Rechtezugriff.L_KeinPDFButtonBeiProduktlinie))
        gewuenschteLeistung.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
      if (IstVoreinstellungBl)
        gewuenschteLeistung.AuswahlListe = BT_RisikotarifeGewuenschteLeistung.ListeVoreinstellungen(_lebenProdukt, AktuellerBenutzer).ToList();
      else gewuenschteLeistung.AuswahlListe = BT_RisikotarifeGewuenschteLeistung.ListeAuswahlLeistung(_lebenProdukt,_mvp,AktuellerBenutzer).ToList();
      // The default comes from the matching preset field, if the list has one.
      BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(gewuenschteLeistung, _aktuelleVoreinstellungsEfiListe);
      gewuenschteLeistung.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
    }
    public void RisikotarifeStufeEfiHinzufuegen(BT_Produkt _lebenProdukt, BT_ErfassungsfeldInfo _gruppe,
      List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe)
    {
      if (_lebenProdukt == null)
        return;
      if (_lebenProdukt.GetHauptVersicherung() == null)
        return;

      // The mandatory level field exists only when the main insurance needs a level. Otherwise the
      // level is filled in the product with a null key, so no value from an earlier choice stays
      // there.
      if (new BT_StufeHV(_lebenProdukt).IstStufeNoetig())
      {
        var stufe = new BT_ErfassungsfeldInfo<string> { Schluessel = "RisikotarifeStufe", AnzeigeText = "Stufe", PflichtFeld = true, UpdateNoetig = true };
        stufe.AuswahlListe = BT_RisikotarifeStufeInfo.Auswahlliste().ToList();
        BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(stufe, _voreinstellungenEfiListe);
        if (IstVoreinstellungBl)
          stufe.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
        stufe.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }
      else
      {
        BT_RisikotarifeStufeInfo.FuelleBipro(null,_lebenProdukt);
      }
      
    }
    /// <summary>
    /// Skipped entirely in the preset calculator and for a missing product. The options depend on
    /// whether a premium deposit is allowed for this product, and the default is sum insured.
    /// </summary>
    protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
    {
      if (IstVoreinstellungBl)
        return;
      if (_produkt == null)
        return;
      var vorgabeListe = BT_VorgabeArtInfo.VorgabeListeRisikotarife(_produkt, BeitragsdepotErlaubt(_produkt));
      if (vorgabeListe.Any())
      {
        var vorgabe = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe", vorgabeListe.ToList());
        vorgabe.StandardWert = BT_VorgabeArtInfo.Versicherungssumme.Schluessel;
        vorgabe.AddToMitRefLebenProdukt(_gruppe, ref _produkt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
      }
      else
      {
        // When no option applies, no field is shown and FuelleBipro is called with an empty key
        // instead.
        BT_VorgabeArtInfo.FuelleBipro("", _produkt);
      }

    }


    /// <summary>
    /// The default reflects whether the preset main insurance has connected lives.
    /// </summary>
    public BT_ErfassungsfeldInfo<bool?> GetWeiterePersonMitversichernEfi()
    {
      var efi = BT_LebenEfiFactory.WeiterePersonMitversichernEFI;
      var rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;
      if(rechnerFuerVoreinstellungen != null && rechnerFuerVoreinstellungen.LebenElementarProduktHV != null)
        efi.StandardWert = rechnerFuerVoreinstellungen.LebenElementarProduktHV.HatVerbundeneLeben();
      // When the tariff right L_KeineLVmitMitversicherterPerson is present, the field becomes
      // copy-only, optional and false. Any existing co-insured person is dropped from PartnerListe
      // and the property is cleared, so merely building this field changes the partner data.
      if (IstTarifVorhanden(BT_Tarifezugriff.L_KeineLVmitMitversicherterPerson))
      {
        efi.AddKennzeichen(BT_Kennzeichen.NurKopierbar);
        efi.PflichtFeld = false;
        efi.StandardWert = false;
        if (MitVersichertePerson != null)
        {
          PartnerListe.Remove(MitVersichertePerson);
          MitVersichertePerson = null;
        }
      }
      return efi;
    }
    #endregion

    #region SetWert
    /// <summary>
    /// setzt die Erfassungsfelder in die zugehörigen Datencontainer
    /// </summary>
    public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
    {
      // An empty or null list is ignored. Each tab first gets its parent-child links set and is
      // then dispatched by key. Any exception is logged and wrapped in BT_Exception.
      try
      {
        if (_erfassungInfos == null || _erfassungInfos.Count < 1)
          return;

        var basisLeben = new BT_BasisOF(Daten);

        foreach (var tabsToSetValue in _erfassungInfos)
        {
          tabsToSetValue.SetElternKindBeziehung();
          switch (tabsToSetValue.Schluessel)
          {
            case "Allgemein":
              // Expects the tab's first child to be the module header expander, whose children are
              // the actual groups.
              SetWertTabEinstellungen(tabsToSetValue.KindInfos.FirstOrDefault().KindInfos);
              break;
            case "AngebotAngebotPlus":
              // Pressing ButtonWeitereEingaben outside expert mode switches to expert mode and
              // applies the compact values first. The mode check below then also applies the
              // AngebotPlus values. For example, a normal mode with the button updated runs the
              // compact setter and then the AngebotPlus setter; without the button, only the
              // compact setter runs.
              if (TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte && _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben") != null)
              {
                SetzeBerechnungsmodusAufExperte(TAA);
                SetWertTabAngebotKompakt(tabsToSetValue.KindInfos);
              }
              if (TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.Experte)
              {
                SetWertTabAngebotPlus(tabsToSetValue.KindInfos);
              }
              else
              {
                SetWertTabAngebotKompakt(tabsToSetValue.KindInfos);
              }
              break;
            case "Ausgabe":
              SetWertTabAusgabe(tabsToSetValue.KindInfos.FirstOrDefault().KindInfos);
              // After the output tab is written, the application questions are cleaned up.
              BereinigeAntragsFragen();
              break;
            case "Gesundheit":
              SetWertAntrag(tabsToSetValue.KindInfos);
              break;
            case "Antrag":
              SetWertAntrag(tabsToSetValue.KindInfos);
              break;
            case "Abschluss":
              base.SetWert(tabsToSetValue.KindInfos);
              break;
            default:
              break;
          }
        }
        // After every tab has been handled, the shared base logic runs once over the whole list
        // against the current product.
        basisLeben.SetWert(_erfassungInfos, LebenProdukt);
      }
      catch (Exception ex)
      {
        throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Rechner, ex),ex);
      }
    
    }

    /// <summary>
    /// The three group keys share one path: each child is handed to setWertVoreinstellungen.
    /// </summary>
    private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
    {
      if (_erfassungInfos == null || _erfassungInfos.Count < 1)
        return;

      foreach (var erfassungInfo in _erfassungInfos)
      {
        erfassungInfo.SetElternKindBeziehung();
        switch (erfassungInfo.Schluessel)
        {
          case "nld_varx1":
          case "GruppeBenutzer":
          case "GruppeVoreinstellungen":

            foreach (var erfassungInfoEFIs in erfassungInfo.KindInfos)
            {
              setWertVoreinstellungen(erfassungInfoEFIs);
            }
            break;
        }
      }
      // Called for its side effect only. If the presets require AngebotPlus, the TAA is switched
      // to expert mode, and the returned messages are discarded.
      AngebotPlusNotwendig();
    }

    private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
    {
      if (_erfassungInfos == null || _erfassungInfos.Count < 1)
        return;
      foreach (var erfassungInfo in _erfassungInfos)
      {
        erfassungInfo.SetElternKindBeziehung();
        switch (erfassungInfo.Schluessel)
        {
          case "ExpanderModulUeberschrift":
            foreach (var erfassungInfoEFIs in erfassungInfo.KindInfos)
            {
              // Product, main insurance and insured person are read anew for every child, so each
              // child sees the state left by the previous one.
              var produkt = LebenProdukt;
              var hv = produkt.GetHauptVersicherung();
              var vp = VersichertePerson;
              setWertInVersicherungsschutz(erfassungInfoEFIs, ref produkt);
              var kunde = KundeAlsPerson;
              // Runs before setWertPerson so that a person replaced by reference in the minor
              // special case is the one that receives the values.
              SonderbehandlungBeiMinderjaehrigemVP(erfassungInfoEFIs, ref vp, ref kunde);
              setWertPerson(erfassungInfoEFIs, vp);
              SonderbehandlungBeiAenderungGebDat(erfassungInfoEFIs, hv);
            }
            break;
        }
      }
    }

    private void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> _erfassungInfos)
    {
      if (_erfassungInfos == null || _erfassungInfos.Count < 1)
        return;

      foreach (var erfassungInfo in _erfassungInfos)
      {
        erfassungInfo.SetElternKindBeziehung();
        switch (erfassungInfo.Schluessel)
        {
          case "ExpanderModulUeberschrift":
            foreach (var erfassungInfoEFIs in erfassungInfo.KindInfos)
            {
              switch (erfassungInfoEFIs.Schluessel)
              {
                case "GruppeKunde":
                  SetWertFuerPerson(erfassungInfoEFIs, KundeAlsPerson);
                  break;
              }
            }
            // Runs once for the whole header expander after its GruppeKunde children have been
            // written to the customer.
            SetWertProdukt(erfassungInfo, LebenProdukt);
            break;
        }
      }
    }
    protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
    {
      if (_erfassungInfo == null)
        return;
      // Fields flagged so their setter is not called are skipped, together with all their
      // children.
      if (_erfassungInfo.IstSetterNichtAufrufen())
        return;
      var schluessel = _erfassungInfo.Schluessel;
      base.setWertPerson(_erfassungInfo, _person);
      foreach (var erfassungInfoEFI in _erfassungInfo.KindInfos)
      {
        // The switch tests the parent's key, so all children of one group take the same branch.
        // For the insured person, children are written into the VersichertePerson property, read
        // anew after the special handling.
        switch (_erfassungInfo.Schluessel)
        {
          case "GruppeVersichertePerson":
            var versPerson = VersichertePerson;
            var kdPers = KundeAlsPerson;
            SonderbehandlungBeiMinderjaehrigemVP(erfassungInfoEFI, ref versPerson, ref kdPers);
            base.setWertPerson(erfassungInfoEFI, VersichertePerson);
            break;
          case "GruppeMitversichertePerson":
            base.setWertPerson(erfassungInfoEFI, MitVersichertePerson);
            break;
        }
      }
    }
    /// <summary>
    /// Routes preset groups by key. Protection, surplus and output presets are written through the
    /// preset calculator, while program settings, sales concepts and manual risk surcharge are
    /// handled on this instance.
    /// </summary>
    protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
    {
      if (_erfassungInfo == null) return;
      var schluessel = _erfassungInfo.Schluessel;
      var rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;
      switch (schluessel)
      {
        case "GruppeProgrammeinstellungen":
          foreach (var erfassungInfoEFI in _erfassungInfo.KindInfos)
          {
            //Kinder der Gruppe 'Programmeinstellungen', Gruppe 'Angebotsausgabe', Gruppe 'ProduktvorschlagProgrammvoreinstellung' 
            SetWertProgrammeinstellungen(erfassungInfoEFI);
          }
          break;
        case "GruppeVersicherungsschutz":
        case "GruppeUeberschussbeteiligungInvestmentanlage":
          // The preset list is filled before the setter check, so suppressed fields still update
          // it. The return below then ends the whole method.
          VoreinstellungslisteBefuellen(_erfassungInfo);

          if (_erfassungInfo.IstSetterNichtAufrufen())
            return;


          var hvVoreinstellung = rechnerFuerVoreinstellungen.LebenElementarProduktHV;
          // Before writing, the preset main insurance's start date is reset to its default. Each
          // child is then offered to both the protection setter and the surplus setter of the
          // preset calculator.
          hvVoreinstellung.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hvVoreinstellung);
          var lebenProduktVoreinstellung = rechnerFuerVoreinstellungen.LebenProdukt;
          foreach (var grupe_Efi in _erfassungInfo.KindInfos)
          {
            rechnerFuerVoreinstellungen.setWertInVersicherungsschutz(grupe_Efi, ref lebenProduktVoreinstellung);
            rechnerFuerVoreinstellungen.setWertInUeberschussInvest(grupe_Efi, ref lebenProduktVoreinstellung);
          }
          break;

        case "GruppeVoreinstellungVerkaufskonzepte":
          foreach (var _voreinstellungVerkaufskonzeptEFI in _erfassungInfo.KindInfos)
          {
            SetWertInVerkaufskonzepte(_voreinstellungVerkaufskonzeptEFI);
          }
          break;

        case "GruppeWerbeaktionen":
          // --no Operation --
          break;
        case "GruppeVoreinstellungManuellerRisikozuschlag":
          foreach (var voreinstellungenVerkaufskonzept in _erfassungInfo.KindInfos)
          {
            SetWertVoreinstellungenManuellerRisikozuschlag(voreinstellungenVerkaufskonzept);
          }
          break;

        case "GruppeAngebotsausgabe":
          VoreinstellungslisteBefuellen(_erfassungInfo);

          foreach (var _voreinstellungenAngebotsausgabeEFI in _erfassungInfo.KindInfos)
          {
            // Written with the preset calculator's own product and TAA, not this instance's.
            rechnerFuerVoreinstellungen.SetWertFuerAngebotsausgabe(_voreinstellungenAngebotsausgabeEFI, rechnerFuerVoreinstellungen.LebenProdukt, rechnerFuerVoreinstellungen.TAA);
          }
          break;

        default:
          // --no Operation --
          break;
      }
    }



    protected override void SetWertInVerkaufskonzepte(BT_ErfassungsfeldInfo _erfassungInfo)
    {
      if (_erfassungInfo == null)
        return;

      // A missing product or main insurance throws here, even for fields whose setter is
      // suppressed, because this check comes first.
      var produkt = LebenProdukt;
      if (produkt == null)
        throw ExceptionArgumentNullLeben("LebenProdukt", "setWertInVerkaufskonzepte benötigt ein gültiges BiPRO-Leben-Produkt");

      var hv = produkt.GetHauptVersicherung();
      if (hv == null)
        throw ExceptionArgumentNullLeben("hv", "setWertInVerkaufskonzepte benötigt eine gültige Hauptversicherung");
      var versPerson = VersichertePerson;
      if (_erfassungInfo.IstSetterNichtAufrufen())
        return;

      var schluessel = _erfassungInfo.Schluessel;
      var value = _erfassungInfo.WertBool();
      switch (schluessel)
      {
        case "BUKombiMitSchnellHilfeVoreinstellung":
          // BUZ is derived as SH or TA6. For example, SH=true with TA6 unset gives BUZ=true.
          // Without existing work-capacity cover and with WarSchonAufProdukt false, a BUZ is
          // created, followed by SH if the product has none. Clearing a flag only updates the
          // flags; supplements already created stay.
          Voreinstellungsdaten.SH = value;
          Voreinstellungsdaten.BUZ = Voreinstellungsdaten.SH == true || Voreinstellungsdaten.TA6 == true;
          if (Voreinstellungsdaten.BUZ == true && !produkt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, versPerson) && !WarSchonAufProdukt)
          {
            //Ersten BUZ erzeugen
            BT_ZVS_Buz.ErzeugeBuz(produkt, versPerson,null, null);
          }
          if (Voreinstellungsdaten.BUZ == true && Voreinstellungsdaten.SH == true && !produkt.HatZvsSchnellHilfe(versPerson) && !WarSchonAufProdukt)
          {
            //SH erzeugen
            
            BT_ZVS_SH.ErzeugeSH(produkt, versPerson, AlleBuzAuspraegungen);
          }
          break;
        case "BUKombiMitKrankentagegeldVoreinstellung":
          Voreinstellungsdaten.TA6 = value;
          Voreinstellungsdaten.BUZ = Voreinstellungsdaten.SH == true || Voreinstellungsdaten.TA6 == true;
          if (Voreinstellungsdaten.BUZ == true && !produkt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, versPerson) && !WarSchonAufProdukt)
          {
            //Ersten BUZ erzeugen
            BT_ZVS_Buz.ErzeugeBuz(produkt, versPerson, null, null);
          }
          // Sick-pay cover is created only when the TAA has none yet. It uses the TG6 tariff ID
          // and the main insurance's start date.
          if (Voreinstellungsdaten.BUZ == true && Voreinstellungsdaten.TA6 == true && !TAA.HatKrankenVersicherung() && !WarSchonAufProdukt)
          {
            BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), versPerson, hv.Beginn_DateTime, -1);
          }


          break;
        default:
          // --no Operation --
          break;
      }
    }
    #endregion
    #region Basisdaten
    /// <summary>
    /// Gibt die Erfassungsfelder für den Reiter "Allgemein" zurück,
    /// die immer gebraucht werden unabhängig vom Reiter
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
    {
      BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

      // Assumes the expander list has at least one entry. The user-control group (holding the
      // program settings), the presets group and any debug buttons all go into the first entry.
      var returnListe = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten),false);
      var gruppeBenutzersteuerungEfi = BT_BasisOF.GetGruppeBenutzersteuerung();
      gruppeBenutzersteuerungEfi.Add(GetGruppeProgrammeinstellungen(_pruefen));
      var voreinstellungenGruppe = new List<BT_ErfassungsfeldInfo>() {
      gruppeBenutzersteuerungEfi,
      GetGruppeVoreinstellungen(_pruefen)};
      var erfassungInfoEfi = GetDebugButtonsFuerEinstellungenAngebotPlus();
      if (erfassungInfoEfi != null)
        voreinstellungenGruppe.Add(erfassungInfoEfi);
      returnListe.FirstOrDefault().KindInfos.AddRange(voreinstellungenGruppe);
      return returnListe;
    }
    protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
    {
      var gruppeProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

      //Einstieg in Angebot Plus
      var einstiegAngebotPlusEFI = BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA);
      // Calling this can switch the TAA to expert mode. The result is never null; with no messages
      // FirstOrDefault yields null, which is passed to AddMeldung as is.
      var angebotPlusNotwendigMeldungen= AngebotPlusNotwendig();
      if (angebotPlusNotwendigMeldungen != null)
      {
        einstiegAngebotPlusEFI.AddMeldung(angebotPlusNotwendigMeldungen.FirstOrDefault());
      }
      einstiegAngebotPlusEFI.AddTo(gruppeProgrammeinstellungen,GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

      //BeratungsBogen
      var beratungsbogenEfi = BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten,AktuellerBenutzer, AktuellerVermittler);
      beratungsbogenEfi.AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

      //ScanAntraege
      var scanAntraegeEfi = BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung);
      scanAntraegeEfi.AddTo(gruppeProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

      //Manueller Risikozussclag
      var manuellerRisikozussclagEfi = BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI;
      // Each field in this group is bound to its own getter and setter pair, with true as the last
      // argument of AddTo.
      manuellerRisikozussclagEfi.AddTo(gruppeProgrammeinstellungen, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag, true);

      //Block Unvollständige Daten
      BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppeProgrammeinstellungen, Programmeinstellung, TAA);

      return gruppeProgrammeinstellungen;
    }


    protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
    {
      var returnGroup = BT_LebenEfiFactory.GruppeVoreinstellungen;
      var rechnerFuerVoreinstellungen = RechnerFuerVoreinstellungen;
      var hvVoreinst = rechnerFuerVoreinstellungen.LebenElementarProduktHV;
      var lebenProduktVoreinstellung = rechnerFuerVoreinstellungen.LebenProdukt;
      // The preset main insurance's start date is reset to its default before its fields are
      // built.
      hvVoreinst.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hvVoreinst);

      // Protection and surplus groups are built on the preset calculator with a null preset list,
      // so they draw their values from the preset product itself.
      var grVersschutz = rechnerFuerVoreinstellungen.GetGruppeVersicherungsschutz(ref lebenProduktVoreinstellung, null, _pruefen);
      if (grVersschutz != null)
        returnGroup.Add(grVersschutz);

      var grUeberschusssbeitInvAnl = rechnerFuerVoreinstellungen.GetGruppeUeberschussInvestmentanlage(ref lebenProduktVoreinstellung, null, _pruefen);
      if (grUeberschusssbeitInvAnl != null)
        returnGroup.Add(grUeberschusssbeitInvAnl);

      returnGroup.Add(getVoreinstellungenVerkaufskonzepte(_pruefen));
      returnGroup.Add(GetGruppeAngebotsausgabe(rechnerFuerVoreinstellungen, null, @"Allgemein"));

      var gruppeZuruecksetzen = BT_LebenOF.GetButtonZeileZuruecksetzen();
      if (gruppeZuruecksetzen != null)
        returnGroup.Add(gruppeZuruecksetzen);
      return returnGroup;
    }

    /// <summary>
    /// Erzeugt die Gruppe "Verkaufskonzepte", die Voreinstellungen für die BUKombi enthält
    /// </summary>
    protected override BT_ErfassungsfeldInfo getVoreinstellungenVerkaufskonzepte(bool _pruefen)
    {
      // Both BUKombi fields are written through SetWertInVerkaufskonzepte. It reacts only to the
      // SchnellHilfe and Krankentagegeld preset keys and ignores any other.
      var returnGroup = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;
      BT_LebenEfiFactory.VoreinstellungBUKombiSchnellHilfeEFI.AddTo(returnGroup, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
      BT_LebenEfiFactory.VoreinstellungBUKombiKrankenTageGeldEFI.AddTo(returnGroup, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
      return returnGroup;
    }
    #endregion

    #endregion
  }
}
