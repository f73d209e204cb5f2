/*
 * Builds the input-field trees for the output of a life-insurance offer. One tree is the address
 * block for the customer, the insured person (VP) and the co-insured person. Another is the output
 * group, with the scope choice, the individual page selection, encryption and offline hints and a
 * banner checkbox. There are also small button rows. Each builder creates a parent node with
 * BT_ErfassungsfeldFabrik.InfoOberpunkt, attaches child fields or subgroups, and returns it or
 * appends it to a list the caller passes in. The result depends on shared state read at call time:
 * VersichertePerson, MitVersichertePerson, Daten, AktuellerBenutzer, IstBUkompass and
 * AufrufAusSerienangebot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenOF {
  public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck {
    #region Properties


    #endregion

    /// <summary>
    /// Returns the filled address expander, or null when there is no customer. The order of
    /// children is fixed: first the "insure customer" checkbox, then the customer's address group,
    /// then a VP group and a VP2 group, each added only when that person is a different partner
    /// from the customer.
    /// </summary>
    public virtual BT_ErfassungsfeldInfo AdressErfassungsfelderFuerAngebotHinzufuegen(
      BT_BasisOF _allgemeinOf, 
      BT_Produkt _lebenProdukt, 
      BT_Person _kundeAlsPerson,
      List<BT_ErfassungsfeldInfo> _angebotErfassungsfelder, 
      bool _pruefen) {
      // A missing customer leaves _angebotErfassungsfelder untouched, because this return comes
      // before the expander is created and added.
      if (_kundeAlsPerson == null) {
        return null;
      }
      BT_ErfassungsfeldInfo adressdatenExpander = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Adressdaten");
      adressdatenExpander.Uid = "adressdatenExpander";
      // The expander goes into the caller's list before it has children. Everything added below
      // lands in this same object, so the list ends up holding the finished expander.
      _angebotErfassungsfelder.Add(adressdatenExpander);

      // Kundendaten
      KundeVersichernEfiHinzufuegen(_kundeAlsPerson, adressdatenExpander, _lebenProdukt);
      // The funeral-provision flag is passed only for the customer's address group. Both VP groups
      // below are built with false.
      bool istBestattungsvorsorge = _lebenProdukt.GetHauptVersicherung().IstBestattungsvorsorge();
      BT_ErfassungsfeldInfo adresseKundeEfIs = _allgemeinOf.GetAnschriftErfassungsfelderFuerLV(_kundeAlsPerson, "GruppeAnschriftKunde", "Kunde", istBestattungsvorsorge);
      // bei volljährigem Kunden, der zugleich VP ist, Berufsstand-EFI entfernen
      if (!_kundeAlsPerson.IstMinderjaehrig() && VersichertePerson != null && _kundeAlsPerson.PartnerID == VersichertePerson.PartnerID) {
        // Runs only for an adult customer who is also the VP. Identity is compared by PartnerID,
        // not by object reference.
        BT_ErfassungsfeldInfo berufsstandEfi = adresseKundeEfIs.KindInfos.FirstOrDefault(e => e.Schluessel == "Berufsstand");
        adresseKundeEfIs.KindInfos.Remove(berufsstandEfi);
      }
      // VP is read once and then used by both the birth-date helper and the VP branch below.
      BT_Person vp = VersichertePerson;
      // The birth-date field is appended to the customer group. The next call then moves it in
      // front of the birthplace field.
      GeburtsdatumKundeEfiHinzufuegen(_kundeAlsPerson, vp, adresseKundeEfIs, _pruefen);
      ReihenfolgeGeburtsdatumGeburtsort(adresseKundeEfIs);
      adressdatenExpander.Add(adresseKundeEfIs);

      // Using PartnerID here keeps the VP group out of the tree whenever the customer and the VP
      // are the same partner, even if they are held in different objects.
      if (vp != null && vp.PartnerID != _kundeAlsPerson.PartnerID) { // VP nur wenn anderen von KUnde, sonst darf der nicht(!) ausgegeben werden
        string ueberschriftAnschriftEfi = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(_lebenProdukt.GetHauptVersicherung(), vp);
        BT_ErfassungsfeldInfo adresseVpEfIs = _allgemeinOf.GetAnschriftErfassungsfelderFuerLV(vp, "GruppeAnschriftVP", ueberschriftAnschriftEfi, false);

        // bei VP Berufsstand-EFI entfernen
        BT_ErfassungsfeldInfo berufsstandEfi = adresseVpEfIs.KindInfos.FirstOrDefault(e => e.Schluessel == "Berufsstand");
        if (berufsstandEfi != null) {
          adresseVpEfIs.KindInfos.Remove(berufsstandEfi);
        }

        // Each VP group gets its own "Adresse übernehmen" row, because every call to
        // GetButtonZeileAdresseUebernehmen creates a new group.
        adresseVpEfIs.Add(GetButtonZeileAdresseUebernehmen());
        adressdatenExpander.Add(adresseVpEfIs);
      }

      BT_Person mitVp = MitVersichertePerson;
      // Unlike the VP branch, this branch does not remove the Berufsstand field from the
      // co-insured person's address group.
      if (mitVp != null && mitVp.PartnerID != _kundeAlsPerson.PartnerID) { // VP2 nur wenn anderen von KUnde, sonst darf der nicht(!) ausgegeben werden
        string ueberschriftAnschriftEfi = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(_lebenProdukt.GetHauptVersicherung(), mitVp);
        BT_ErfassungsfeldInfo adresseVp2EfIs = _allgemeinOf.GetAnschriftErfassungsfelderFuerLV(mitVp, "GruppeAnschriftVP2", ueberschriftAnschriftEfi, false);
        adresseVp2EfIs.Add(GetButtonZeileAdresseUebernehmen());
        adressdatenExpander.Add(adresseVp2EfIs);
      }
      return adressdatenExpander;
    }

    /// <summary>
    /// Adds the customer's birth date as an optional field that needs an update, and attaches
    /// validation messages. The field is disabled when the VP is the same partner as the customer
    /// and already has a birth date. With _pruefen set, at most one of the two capture checks is
    /// attached: the birth-date check runs only when the "customer captured" check returns null.
    /// </summary>
    private void GeburtsdatumKundeEfiHinzufuegen(BT_Person _kundeAlsPerson, BT_Person _vp, BT_ErfassungsfeldInfo _gruppe, bool _pruefen) {
      BT_ErfassungsfeldInfo<DateTime?> gebDatKundeEfi = BT_BasisEfiFactory.GeburtsdatumEFI;
      gebDatKundeEfi.PflichtFeld = false;
      gebDatKundeEfi.Uid = "kundeGeburtsdatum";
      gebDatKundeEfi.UpdateNoetig = true;
      if (_vp != null) {
        if (_vp.Geburtsdatum_DateTime.HasValue && _vp.PartnerID == _kundeAlsPerson.PartnerID) {
          gebDatKundeEfi.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
        }
      }
      gebDatKundeEfi.AddTo(_gruppe, _kundeAlsPerson, getWertPersonObj, setWertPersonObj, false);
      // The adulthood check is attached whatever the value of _pruefen.
      gebDatKundeEfi.AddMeldung(PruefeVnVolljaehrig());
      if (_pruefen) {
        IBT_Meldung istPdsKundeErfasst = PruefeVnErfasst();
        if (istPdsKundeErfasst != null) {
          gebDatKundeEfi.AddMeldung(istPdsKundeErfasst);
        } else {
          IBT_Meldung istPdsKundeGebDatErfasst = PruefeVnGebDatErfasst();
          if (istPdsKundeGebDatErfasst != null) {
            gebDatKundeEfi.AddMeldung(istPdsKundeGebDatErfasst);
          }
        }
      }
    }

    /// <summary>
    /// The checkbox is always added to the tree, but it is marked invisible for Zulagenrente,
    /// Basisrente and VWL products, or when BT_LebenBasis.DarfVPKundeWerden refuses the current VP.
    /// Only a getter is passed to AddTo here, unlike the birth-date field, which also gets a
    /// setter.
    /// </summary>
    private void KundeVersichernEfiHinzufuegen(BT_Person _kundeAlsPerson, BT_ErfassungsfeldInfo _gruppeAdressdaten, BT_Produkt _lebenProdukt) {
      BT_ErfassungsfeldInfo<bool?> efKundeVersichern = BT_BasisEfiFactory.KundeVersichernEFI;
      if (_lebenProdukt.IstZulagenRente() || _lebenProdukt.IstBasisRente() || _lebenProdukt.IstVWL() || !BT_LebenBasis.DarfVPKundeWerden(_lebenProdukt, VersichertePerson)) {
        efKundeVersichern.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
      }
      efKundeVersichern.AddTo(_gruppeAdressdaten, _kundeAlsPerson, getWertPersonObj);
    }

    /// <summary>
    /// Moves GebDat to the position directly before Geburtsort and does nothing unless both are
    /// found. Example: [Name, Geburtsort, Strasse, GebDat] becomes [Name, Geburtsort, Strasse]
    /// after the removal. Geburtsort is then at index 1, and inserting at 1 gives [Name, GebDat,
    /// Geburtsort, Strasse].
    /// </summary>
    private static void ReihenfolgeGeburtsdatumGeburtsort(BT_ErfassungsfeldInfo _adresseKundeEfIs) {
      if (_adresseKundeEfIs == null || _adresseKundeEfIs.KindInfos.Count == 0) {
        return;
      }
      BT_ErfassungsfeldInfo gebDat = _adresseKundeEfIs.SucheEindeutigenNachkommen("GebDat");
      BT_ErfassungsfeldInfo geburtsort = _adresseKundeEfIs.SucheEindeutigenNachkommen("Geburtsort");
      if(gebDat!=null && geburtsort != null) {
        _adresseKundeEfIs.KindInfos.Remove(gebDat);
        // The index is read after the removal on purpose. With [GebDat, X, Geburtsort], the index
        // before removal would be 2, and inserting at 2 into [X, Geburtsort] would put GebDat
        // after Geburtsort. Read after removal, the index is 1 and GebDat lands correctly in
        // front.
        int indexGeburtsort = _adresseKundeEfIs.KindInfos.IndexOf(geburtsort);
        _adresseKundeEfIs.KindInfos.Insert(indexGeburtsort, gebDat);
      }
    }

    /// <summary>
    /// Builds the "Ausgabe" group. The Sack mark is added only outside the closing (_istabschluss)
    /// view. In the BU-Kompass case, KompassProdukt is used in place of LebenProdukt for the scope
    /// choice and the page selection.
    /// </summary>
    public virtual BT_ErfassungsfeldInfo GetAngebotsausgabeErfassungsfelder(bool _pruefen, bool _istabschluss = false) {
      BT_ErfassungsfeldInfo gruppeAusgabe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotsausgabe", "Ausgabe");
      gruppeAusgabe.Uid = "ausgabeExpander";
      if (!_istabschluss) {
        gruppeAusgabe.AddKennzeichen(BT_Kennzeichen.Sack);
      }
      BT_Produkt aktuellesProdukt = IstBUkompass ? KompassProdukt : LebenProdukt;

      // The closing-office field is read-only. It gets the intermediary's insurer number only when
      // an intermediary and that number exist; otherwise it keeps whatever value the factory field
      // carries.
      if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.AngebotsausgabeMitAbschlussstelle, AktuellerBenutzer)) {
        BT_Vermittler vermittler = AktuellerVermittler;
        BT_ErfassungsfeldInfo<string> efAbschlussstelle = BT_BasisEfiFactory.AbschlussstelleVermittler;
        efAbschlussstelle.Typ = BT_Typ.READONLY_TEXTBOX;
        if (vermittler != null && vermittler.VermittlernummerVU != null) {
          efAbschlussstelle.Wert = vermittler.VermittlernummerVU;
        }
        gruppeAusgabe.Add(efAbschlussstelle);
      }


      // Passing "Abschluss" as the tab key makes GetUmfangAusgabeEfi choose the closing variant of
      // the field. Passing null leaves the new VVG dispatch procedure switched on.
      GetUmfangAusgabeEfi(aktuellesProdukt, VoreinstellungenEfiListe, _istabschluss ? "Abschluss" : null)
        .AddTo(gruppeAusgabe, Daten, GetWertAngebotObj, SetWertAngebotObj, false);
      
      AddIndividuelleSeitenauswahl(gruppeAusgabe, aktuellesProdukt, _istabschluss);

      // Entwicklersicht Dokumentesammlung für den Entwickler!
      BT_ErfassungsfeldInfo erfassungsfeldDokumenteBeim = GetEntwicklersichtDokAnfFuerAusgabeReiter(TAA);
      if (erfassungsfeldDokumenteBeim != null) {
        gruppeAusgabe.Add(erfassungsfeldDokumenteBeim);
      }

      // The encryption group and the offline hint are skipped for serial offers. Inside this
      // branch, the AufrufAusSerienangebot value passed on below is therefore always false.
      if (!AufrufAusSerienangebot) {
        BT_BasisOF allgemeinOf = new BT_BasisOF(Daten, AktuellerBenutzer);
        allgemeinOf.GetGruppeAusgabeVerschluesseln(Kunde,
                                                   Antrag, _pruefen, gruppeAusgabe,
                                                   AufrufAusSerienangebot, _istabschluss);
        // Hinweisbutton: Offline-Version
        allgemeinOf.FuegeEfisHinweisAntragsdatenSendenBeiOfflineVersionHinzu(gruppeAusgabe, Programmeinstellung);
      }

      // The banner checkbox appears only outside the closing view, and only for users without the
      // right to hide the banner. It starts unchecked and is optional.
      if (!_istabschluss && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.SeltenoBannerAusblenden)) {

        BT_ErfassungsfeldInfo<bool?> checkbox = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("BannerSelteNo", "BannerSelteNo");
        checkbox.PflichtFeld = false;
        checkbox.Typ = BT_Typ.CheckBox;
        checkbox.Wert = false;
        checkbox.Uid = "bannerSelteNo";
        gruppeAusgabe.Add(checkbox);
      }

      return gruppeAusgabe;
    }

    /// <summary>
    /// Appends up to four page-selection groups, skipping any builder that returns null. Each group
    /// is marked invisible, but still added, when BT_BasisOF.IstIndividuelleAusgabe reports no
    /// individual output. The condition rules are attached at the very end, once every group is in
    /// place.
    /// </summary>
    public void AddIndividuelleSeitenauswahl(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, bool _istabschluss = false) {

      BT_ErfassungsfeldInfo gruppeAngebotAntrag = GetGruppeAngebotAntragVVGIndivSeitenauswahl(_lebenProdukt, _istabschluss);
      if (gruppeAngebotAntrag != null) {
        if (!BT_BasisOF.IstIndividuelleAusgabe(Daten, _istabschluss)) {
          gruppeAngebotAntrag.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
        }
        _gruppe.Add(gruppeAngebotAntrag);
      }
      BT_ErfassungsfeldInfo gruppeKundenInformationen = GetGruppeKundenInformationenEfi(_lebenProdukt);
      if (gruppeKundenInformationen != null) {
        // Required flags are cleared on the group itself and on all its children. The
        // VorschauOhnePruefung mark is then applied to all of them.
        gruppeKundenInformationen.SetPflichtfeldFuerAlle(false);
        gruppeKundenInformationen.PflichtFeld = false;
        gruppeKundenInformationen.SetKennzeichenFuerAlle(BT_Kennzeichen.VorschauOhnePruefung);
        if (!BT_BasisOF.IstIndividuelleAusgabe(Daten, _istabschluss)) {

          gruppeKundenInformationen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
        }
        _gruppe.Add(gruppeKundenInformationen);
      }
      BT_ErfassungsfeldInfo gruppeAnlagenZumAntrag = GetGruppeAnlagenZumAntragLebenEfi(_lebenProdukt);
      if (gruppeAnlagenZumAntrag != null) {
        gruppeAnlagenZumAntrag.SetPflichtfeldFuerAlle(false);
        gruppeAnlagenZumAntrag.PflichtFeld = false;
        gruppeAnlagenZumAntrag.SetKennzeichenFuerAlle(BT_Kennzeichen.VorschauOhnePruefung);
        if (!BT_BasisOF.IstIndividuelleAusgabe(Daten, _istabschluss)) {
          gruppeAnlagenZumAntrag.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
        }
        _gruppe.Add(gruppeAnlagenZumAntrag);
      }
      BT_ErfassungsfeldInfo gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen = GetGruppeZusaetzlicheErklaerungenZuDenGesundheitsfragenEfi(_lebenProdukt);
      if (gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen != null) {
        gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen.SetPflichtfeldFuerAlle(false);
        gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen.PflichtFeld = false;
        gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen.SetKennzeichenFuerAlle(BT_Kennzeichen.VorschauOhnePruefung);
        if (!BT_BasisOF.IstIndividuelleAusgabe(Daten, _istabschluss)) {
          gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
        }
        _gruppe.Add(gruppeZusaetzlicheErklaerungenZuDenGesundheitsfragen);
      }

      // These two calls must stay after all the Add calls, so that they work on the complete
      // _gruppe.
      BT_BasisOF.FuegeBedingungenFuerSeitenauswahlHinzu(_gruppe);
      BT_BasisOF.FuegeBedingungenFuerUmfangDesAngebotsHinzu(_gruppe, Daten);
    }

    /// <summary>
    /// Collects the offer/application pages and the VVG consumer information for product 1, product
    /// 2, health and accident. Every subgroup is optional: null results are skipped, and the
    /// required flags of each added subgroup are cleared.
    /// </summary>
    public BT_ErfassungsfeldInfo GetGruppeAngebotAntragVVGIndivSeitenauswahl(BT_Produkt _lebenProdukt, bool _istabschluss = false) {

      BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotAntrag", "Angebot/Antrag");
      if (!_istabschluss) {
        gruppe.AddKennzeichen(BT_Kennzeichen.Sack);
      }
      // The mark is set before any subgroup has been added. The subgroups PC-Antrag and the VVG
      // groups are each made non-required as they are added below.
      gruppe.SetKennzeichenFuerAlle(BT_Kennzeichen.VorschauOhnePruefung);

      BT_ErfassungsfeldInfo gruppeAngebotMitPcAntrag = GetGruppeAngebotMitPcAntrag(_lebenProdukt);
      if (gruppeAngebotMitPcAntrag != null) {
        gruppeAngebotMitPcAntrag.SetPflichtfeldFuerAlle(false);
        gruppeAngebotMitPcAntrag.PflichtFeld = false;
        gruppe.Add(gruppeAngebotMitPcAntrag);
      }
      // Verbraucherinformationen gemäß VVG, Produkt 1
      BT_ErfassungsfeldInfo verbraucherinformationenP1 = GetGruppeVerbraucherinformationenGemaeßVVG(_lebenProdukt, false);
      if (verbraucherinformationenP1 != null) {
        verbraucherinformationenP1.SetPflichtfeldFuerAlle(false);
        verbraucherinformationenP1.PflichtFeld = false;
        gruppe.Add(verbraucherinformationenP1);
      }
      // Verbraucherinformationen gemäß VVG, Produkt 2
      BT_Produkt lebenProdukt2 = IstBUkompass ? null : LebenProduktMitZweiterHV;
      if (lebenProdukt2 != null) {
        BT_ErfassungsfeldInfo verbraucherinformationenP2 = GetGruppeVerbraucherinformationenGemaeßVVG(lebenProdukt2, true);
        if (verbraucherinformationenP2 != null) {
          verbraucherinformationenP2.SetPflichtfeldFuerAlle(false);
          verbraucherinformationenP2.PflichtFeld = false;
          gruppe.Add(verbraucherinformationenP2);
        }
      }
      // Verbraucherinformationen gemäß VVG, Kranken
      BT_ErfassungsfeldInfo verbraucherinformationenX = GetGruppeVerbraucherinformationenGemaeßVVGKranken(TAA.GetKrankenProdukt());
      if (verbraucherinformationenX != null) {
        verbraucherinformationenX.SetPflichtfeldFuerAlle(false);
        verbraucherinformationenX.PflichtFeld = false;
        gruppe.Add(verbraucherinformationenX);
      }

      // Verbraucherinformationen gemäß VVG, Unfall
      BT_ErfassungsfeldInfo verbraucherinformationenY = GetGruppeVerbraucherinformationenGemaeßVVGUnfall(TAA.GetUnfallZusatzProdukt());
      if (verbraucherinformationenY != null) {
        verbraucherinformationenY.SetPflichtfeldFuerAlle(false);
        verbraucherinformationenY.PflichtFeld = false;
        gruppe.Add(verbraucherinformationenY);
      }
      return gruppe;
    }

    /// <summary>
    /// The choice list is set in stages, and each later stage replaces the earlier one. First comes
    /// the LV list, whose VVG flag is turned off for the tab keys "AngebotAngebotPlus" and
    /// "Allgemein". The impulse list replaces it when the user has the matching right, and the
    /// serial-offer list replaces that when the call comes from a serial offer. Example: a serial
    /// call by a user holding the right ends with the serial list. The preset default is applied
    /// last, against the final list.
    /// </summary>
    public BT_ErfassungsfeldInfo<string> GetUmfangAusgabeEfi(BT_Produkt _lebenProdukt,  // LV-Hauptprodukt(0) oder aktuelles Produkt
                                                     List<BT_ErfassungsfeldInfo> _voreinstellungen = null,
                                                     string _tabSchluessel = null) {
      // A null product yields null. GetAngebotsausgabeErfassungsfelder chains AddTo directly onto
      // this result.
      if (_lebenProdukt == null) {
        return null;
      }
      bool isVvgNeuesVersandVerfahren = true;
      if(_tabSchluessel == "AngebotAngebotPlus" || _tabSchluessel == "Allgemein") {
        isVvgNeuesVersandVerfahren = false;
      }
      BT_ErfassungsfeldInfo<string> efUmfangAusgabe =
        _tabSchluessel == "Abschluss" ?
          BT_BasisEfiFactory.UmfangAusgabeAbschlussEfi : BT_BasisEfiFactory.UmfangAusgabeEfi;
      efUmfangAusgabe.AuswahlListe = BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAusgabeReiterLV(isVvgNeuesVersandVerfahren).ToList();
      if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AngebotNurKurzausgabeUndVollstaendigGemaessVVG)) {
        efUmfangAusgabe.AuswahlListe = BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAngebotsImpulsLV().ToList();
      }
      if (AufrufAusSerienangebot) {
        efUmfangAusgabe.AuswahlListe = null;
        efUmfangAusgabe.AuswahlListe =
          BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAufRufSerienangebot().ToList();
      }
      BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(efUmfangAusgabe, _voreinstellungen);
      return efUmfangAusgabe;
    }

    /// <summary>
    /// A boolean heading with a symbol. The offer print options are attached first, then the
    /// application print options, in that order.
    /// </summary>
    public BT_ErfassungsfeldInfo GetGruppeAngebotMitPcAntrag(BT_Produkt _lebenProdukt) {
      BT_ErfassungsfeldInfo<bool?> efMitPCAntrag = BT_ErfassungsfeldFabrik.InfoBool("GruppeAngebotMitPCAntrag", "Angebot mit PC-Antrag");
      efMitPCAntrag.Typ = BT_Typ.UEBERSCHRIFT_LINKS_SYMBOL;
      efMitPCAntrag.AddKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);
      AddAngebotDruckauswahl(efMitPCAntrag, _lebenProdukt);
      AddAntragDruckauswahl(efMitPCAntrag, _lebenProdukt);
      return efMitPCAntrag;
    }

    /// <summary>
    /// Static because it reads no instance state. The save button is visible, while the PDF preview
    /// button starts invisible; both start with the value false.
    /// </summary>
    public static BT_ErfassungsfeldInfo GetButtonZeileSpeichernVorschau() {
      BT_ErfassungsfeldInfo gruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
      gruppeButtonZeile.Typ = BT_Typ.EXPANDER;

      BT_ErfassungsfeldInfo<bool?> buttonSpeichern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonSpeichern", "Speichern");
      buttonSpeichern.PflichtFeld = false;
      buttonSpeichern.Typ = BT_Typ.Button;
      buttonSpeichern.Wert = false;
      gruppeButtonZeile.Add(buttonSpeichern);

      BT_ErfassungsfeldInfo<bool?> buttonVorschau = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonDrucken", "PDF anzeigen");
      buttonVorschau.PflichtFeld = false;
      buttonVorschau.Typ = BT_Typ.BUTTON_VORSCHAU;
      buttonVorschau.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
      buttonVorschau.Wert = false;
      gruppeButtonZeile.Add(buttonVorschau);

      return gruppeButtonZeile;
    }

    /// <summary>
    /// Every call builds a new row, so several address groups never share one button instance.
    /// UpdateNoetig is set on the button.
    /// </summary>
    public BT_ErfassungsfeldInfo GetButtonZeileAdresseUebernehmen() {
      BT_ErfassungsfeldInfo gruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
      gruppeButtonZeile.Typ = BT_Typ.EXPANDER;

      BT_ErfassungsfeldInfo<bool?> buttonSpeichern = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonAdresseUebernehmen", "Adresse übernehmen");
      buttonSpeichern.PflichtFeld = false;
      buttonSpeichern.Typ = BT_Typ.BUTTON_ADRESSE_UEBERNEHMEN;
      buttonSpeichern.Wert = false;
      buttonSpeichern.UpdateNoetig = true;
      gruppeButtonZeile.Add(buttonSpeichern);

      return gruppeButtonZeile;
    }

    public void FuegeEntwicklersichtButtonsFuerAusgabeReiterHinzu(List<BT_ErfassungsfeldInfo> _liste) {
      // The developer buttons appear with the EntwicklerSicht right, or when Daten exists and
      // carries the special developer password. Otherwise _liste is left unchanged.
      if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) || (Daten != null && Daten.HatVermittlerBesonderesPasswortFuerEntwickler())) {
        BT_ErfassungsfeldInfo gruppeButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
        gruppeButtonZeile.Typ = BT_Typ.EXPANDER;
        // Debugbutton-Window
        GetDebugButtonsOhneMitErgebnissen(gruppeButtonZeile, false);
        // Button DRUCK
        BT_BasisOF.BiproFuerDruckButtonHinzu(gruppeButtonZeile);

        BT_ErfassungsfeldInfo<bool?> buttonOnlineOffline = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonOnlineOffline", "Offline/Online");
        buttonOnlineOffline.PflichtFeld = false;
        buttonOnlineOffline.Wert = false;
        buttonOnlineOffline.Typ = BT_Typ.BUTTON_ONLINE_OFFLINE;
        // The label shows the connection state at the moment the row is built. The check is not
        // repeated when the button is displayed later.
        if (BT_AllgemeineFunktionen.HatOnlineVerbindung()) {
          buttonOnlineOffline.AnzeigeText = "Online";
        } else {
          buttonOnlineOffline.AnzeigeText = "Keine Onlineverbindung";
        }
        gruppeButtonZeile.Add(buttonOnlineOffline);
        _liste.Add(gruppeButtonZeile);
      }
    }

  }
}
