/*
 * Reads captured form fields back into the care calculator and builds the form-field trees for the
 * settings, advice-result and offer pages. SetWert fills the policyholder ID if it is missing and
 * passes the list to the base class. It then routes application groups to SetWertAntrag and may
 * switch TAA to no tariffing, before a BT_BasisOF over the same Daten reads the list again. The
 * offer page is either compact or AngebotPlus, and both builders then rewrite the Uids of nested
 * fields with person suffixes and numbered hints. AddTarifErfassungsfelder creates or deletes a
 * person's product and chooses which tariffs to offer from their insurability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen;
using SYRIVO.Net.BL.KrankenOF.Tabs.Personen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using KvGruppeAngebotsAusgabeSettings = SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen.KvGruppeAngebotsAusgabeSettings;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
  public partial class BT_PflegeRechnerOF : BT_KrankenOF
  {
    
    public override void SetWert(List<BT_ErfassungsfeldInfo> _liste)
    {
      // VN_ID is filled from the customer before base.SetWert runs, so the base class and the loop
      // below already see a policyholder ID.
      if (string.IsNullOrWhiteSpace(VN_ID))
      {
        VN_ID =  getKunde().PartnerID;
      }
      base.SetWert(_liste);
      foreach (BT_ErfassungsfeldInfo _info in _liste)
      {
        switch (_info.Schluessel)
        {
          case "Antrag":
          case "Gesundheit":
          case "Abschluss":
            SetWertAntrag(_info.KindInfos);
            break;
          case "Produkt":
          case "AngebotAngebotPlus":
            // Applies only outside AngebotPlus: if a search of the list finds the
            // ButtonWeitereEingaben field, tariffing is switched off for this calculation.
            if (!TAA.IstAngebotPlus())
            {
              if (_liste.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben") != null)
              {
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.KeinTarifierung;
              }
            }
            break;
        }
      }
      // A second reader over the same Daten runs after the health-specific handling, so it sees
      // the values the steps above wrote.
      BT_BasisOF _of = new BT_BasisOF(Daten);
      _of.SetWert(_liste);
    }

    /// <summary>
    /// With _antrag true, the switch flag and the document selection are set before the values are
    /// applied. After that, an empty first sales product records a correction message in m_fehler.
    /// The m_wechselAngebot flag may also be set from an earlier call. Indexing
    /// Verkaufsproduktlist[0] assumes at least one sales product exists.
    /// </summary>
    public void SetWert(List<BT_ErfassungsfeldInfo> _liste, bool _antrag)
    {
      if (_antrag)
      {
        m_wechselAngebot = true;
        Daten.Dokumentenauswahl = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_UmfangAusgabe.Antrag.ToString();
      }
      SetWert(_liste);
      if (m_wechselAngebot && Verkaufsproduktlist[0].Produkt.Count == 0)
      {
        var _fehler = BT_ErfassungsfeldFabrik.InfoKorrektur("Keine zu versichernde Person angegeben");
        m_fehler = _fehler;
      }
    }
    /// <summary>
    /// A null person is ignored. Otherwise the count goes into the first BT_Partnerdaten entry, or
    /// into a new one when none exists. A null count is stored as null.
    /// </summary>
    private void SetBeruecksichtigungsfaehigeKinder(BT_Person _person, int? _anzahl)
    {
      if (_person == null)
      {
        return;
      }

      if (!(_person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()))
      {
        _person.ZusaetzlichePartnerdaten.Add(new BT_Partnerdaten{AnzahlBeruecksichtigungsfaehigerKinder = _anzahl});
      }
      else
      {
        BT_Partnerdaten _pd = _person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();
        if (_pd != null)
        {
          _pd.AnzahlBeruecksichtigungsfaehigerKinder = _anzahl;          
        }
      }
    }

    /// <summary>
    /// When _aufraeumen is true, products are pruned first, so the written XML contains only
    /// insured persons who have a tariff and want NPV.
    /// </summary>
    public bool XmlSchreiben(string _dateiname, bool _aufraeumen)
    {
      if (_aufraeumen)
      {
        Aufraeumen();
      }
      return base.XmlSchreiben(_dateiname);
    }

    protected void Aufraeumen()
    {
      // For each sales product, the filter runs over a ToList copy. Removing from _vp.Produkt
      // inside the loop therefore does not change the sequence being enumerated. A product is
      // removed when it has no BT_Tarif, or when its first insured person does not want NPV cover.
      foreach (BT_Verkaufsprodukt _vp in Verkaufsproduktlist)
      {
        // raeume nicht NPV-versicherte Personen aus bzw. solche, fuer die kein Tarif gesetzt worden ist.
        foreach (BT_KrankenProdukt _kp in _vp.Produkt.OfType<BT_KrankenProdukt>().ToList().Where(delegate(BT_KrankenProdukt p)
                                                                                               {
                                                                                                 return
                                                                                                       // keine Tarife gewaehlt, wo Person versichert sein soll.
                                                                                                       (!p.Elementarprodukt.OfType<BT_Tarif>().Any() ||
                                                                                                        // Person wuenscht keine NPV-Absicherung.
                                                                                                        !GetAbsicherungGewuenscht(p.VersichertePerson.FirstOrDefault(), BT_ST_Versorgungsart.NPV)
                                                                                                         );
                                                                                               }))
        {
          _vp.Produkt.Remove(_kp);
        }
      }
    }
    /// <summary>
    ///  Einstellungsseite fuer Pflege.
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder()
    {
      // Builds one start-module group that holds the program settings, with manual risk surcharges
      // turned off, and the cover settings. The offer-output settings and the optional reset
      // button are nested inside the cover group rather than added at the top level. The method
      // returns a list with that single group.
      BT_ErfassungsfeldInfo _basisInfo = BT_BasisOF.GetStartModulGruppe();
      List<BT_ErfassungsfeldInfo> _liste = new List<BT_ErfassungsfeldInfo>();
      var _gruppeEinstellungen = new List<BT_ErfassungsfeldInfo>();

      var einstellungenKv = new KvGruppeProgSettings(this)
      {
        HatManuelleRisikozuschlaege = false
      }.GetGruppeEfis();
      
      _gruppeEinstellungen.Add(einstellungenKv);
      
      var gruppeVersSchutzSettings = new SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Einstellungen.PflegeGruppeVersSchutzSettings(this).GetGruppeEfis();
      _gruppeEinstellungen.Add(gruppeVersSchutzSettings);

      var gruppeSettingsAngebotsansicht = new SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen.KvGruppeAngebotsAusgabeSettings(this);
      gruppeVersSchutzSettings.Add(gruppeSettingsAngebotsansicht.GetGruppeEfis());

     
      var buttonZeileZuruecksetzen = GetButtonZeileZuruecksetzen();
      if (buttonZeileZuruecksetzen != null)
      {
        gruppeVersSchutzSettings.Add(buttonZeileZuruecksetzen);
      }
      
      _basisInfo.KindInfos.AddRange(_gruppeEinstellungen);

			_liste.Add(_basisInfo);

			return _liste;
    }

    // Beratungsergebnis
    private string ErzeugeTextExpanderBeratungsergebnis(string _persid)
    {
      // Returns "Versicherungsnehmer" for the policyholder and "Partner" for the partner. For a
      // child of the policyholder it returns a label based on the child's 1-based position. It
      // returns an empty string when nothing matches.
      var _p = getPartner();
      if (_persid == VN_ID)
      {
        return string.Format("Versicherungsnehmer");
      }
      else if (_p != null && _persid == _p.PartnerID)
      {
        return string.Format("Partner");
      }
      else
      {
        var _kinder = Daten.GetKinderZuPerson(VN_ID);
        // _i counts every child before the match. For example, the third child with no name but
        // with a birth date yields "3. Kind         Geb.: " followed by the short date.
        int _i = 1;
        foreach (var _kind in _kinder)
        {
          if (_kind.PartnerID == _persid)
          {
            if (!string.IsNullOrEmpty(_kind.Name) || !string.IsNullOrEmpty(_kind.Vorname))
            {
              return string.Format("Kind: {0}", _kind.NamensString(false));
            }
            else if (_kind.Geburtsdatum_DateTime.HasValue)
            {
              return _i  + ". Kind         Geb.: " + _kind.Geburtsdatum_DateTime.Value.ToShortDateString(); 
            }
            else
            {
              return _i + ". Kind";
            }
          }
          _i++;
        }
      }
      return string.Empty;
    }

    protected override BT_ErfassungsfeldInfo GetBeratungsergebnisErfassungsfelder(string _persid)
    {
      var _textExpander = ErzeugeTextExpanderBeratungsergebnis(_persid);
      // An empty label only breaks into an attached debugger. Otherwise the group title is just
      // "Beratungsergebnis".
      if (string.IsNullOrEmpty(_textExpander) && System.Diagnostics.Debugger.IsAttached)
      {
        System.Diagnostics.Debugger.Break();
      }
      // The key drops hyphens from the person ID, so "a-b" gives "GruppeBeratungsergebnisab". This
      // keeps each person's group key distinct.
      var _beratungsokGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt(
        "GruppeBeratungsergebnis" + _persid.Replace("-", string.Empty),
        "Beratungsergebnis" + _textExpander
        );
      // The data pair ties the group to its person, so values set later can be matched back to
      // that person.
      _beratungsokGruppe.AddDatenPaar("Person", _persid);
     
      _beratungsokGruppe.Add(new BT_ErfassungsfeldInfo<string>
                             {
                               Schluessel = "BeratungEmpfohleneAbsicherung",
                               AnzeigeText = "Gewählte Absicherung",
                               Uid = "BeratungEmpfohleneAbsicherung", 
                               Kennzeichen = BT_Kennzeichen.NurAnzeige,
                               Wert = EmpfehlungsText(_persid, true)
                                        
                             });

      // _pers is null when no person has this ID; it is passed on to the field helpers as is.
      BT_Person _pers = PersonenListe.FirstOrDefault(_person => _person.PartnerID == _persid);

      var _efiBegruendungDerAbsicherung = BT_KrankenEfiFactory.BegruendungDerAbsicherungEfi;
      // Fields are added in this order: justification of the cover, then the care-specific advice
      // fields, then the justification for choosing against the recommendation.
      _efiBegruendungDerAbsicherung.AddTo(
        _beratungsokGruppe,
        _pers,
        GetWertBeratungObj,
        _efiBegruendungDerAbsicherung.StandardWert,
        SetWertBeratungObj);

      AddPflegeBeratungEfis(_beratungsokGruppe, _pers);

      var _efiBegruendungBeratungNichtDemEmpfehlungEntsprechendeAbsicherung = BT_KrankenEfiFactory.EntgegenEmpfehlungEfi;
      _efiBegruendungBeratungNichtDemEmpfehlungEntsprechendeAbsicherung.AddTo(
        _beratungsokGruppe, 
        _pers, 
        GetWertBeratungObj, 
        _efiBegruendungBeratungNichtDemEmpfehlungEntsprechendeAbsicherung.StandardWert,
        SetWertBeratungObj);
      return _beratungsokGruppe;
    }
    /// <summary>
    /// Angebotsseite fuer Pflege: Kompaktansicht oder AngebotPlus.
    /// Bei Partner oder Kindern wird ohne Tarifierung gerechnet.
    /// </summary>
    public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
    {
      // With a partner or any children, tariffing is switched off before the page variant is
      // chosen, so both builders see that mode. The mode is never set back here.
      if (getPartner() != null || AnzahlKinder > 0)
      {
        TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.KeinTarifierung;
      }
      if (!TAA.IstAngebotPlus())
      {
        return GetKompaktAngebotErfassungsfelder();
      }
      else
      {
        return GetAngebotPlusErfassungsfelder();
      }
    }
    /// <summary>
    /// Kompakte Angebotsseite fuer Pflege.
    /// </summary>
    private List<BT_ErfassungsfeldInfo> GetKompaktAngebotErfassungsfelder()
    {
      var _liste = new List<BT_ErfassungsfeldInfo>();
      var _basisInfo = BT_BasisOF.GetStartModulGruppe();
      _liste.Add(_basisInfo);

      // The compact page holds a single policyholder group with income data; its key becomes
      // GruppeVNA.
      var _efiVn = new SYRIVO.Net.BL.KrankenOF.Tabs.Personen.KvGruppeKunde(this)
      {
        mitEinkommensdaten = true,
        pruefePersonVorhanden = true,
        mitKV = true,
        pflegeDaten = null,
        istPflege = true,
      }.GetGruppeEfis();

      // fuer Kompaktseite GruppeVN nehmen
      if (_efiVn != null)
      {
        _efiVn.Schluessel = "GruppeVNA";
        _efiVn.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
        _efiVn.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
        _efiVn.AddKennzeichen(BT_Kennzeichen.MitLabels);
        _efiVn.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
        GetGesamtvertragErfassungsfelder(_efiVn);
        _basisInfo.Add(_efiVn);
      }

      var _inf = GetDebugButtonsFuerRechnerseite();
      if (_inf != null)
      {
        _basisInfo.Add(_inf);
      }
      // _i numbers hint fields across the whole tree, so two Hinweis Uids never get the same
      // number.
      int _i = 1;

      if (_basisInfo != null)
      {
        foreach (BT_ErfassungsfeldInfo _efi1 in _basisInfo.KindInfos)
        {
          // Top-level groups whose Uid starts with GruppeVN are renamed to the customer group Uid.
          if (_efi1.Uid.StartsWith("GruppeVN"))
          {
            _efi1.Uid = "GruppePersonendaten_Kunde";
          }
          
          // The suffix resets for each top-level group and then carries over to later siblings.
          // For example, the sequence Versicherungsbeginn, KundeA, X becomes Versicherungsbeginn,
          // KundeA_Kunde, X_Kunde. Later checks override earlier ones.
          string _suffix = "";
          foreach (BT_ErfassungsfeldInfo _efi2 in _efi1.KindInfos)
          {  
            if (_efi2.Uid == "Versicherungsbeginn")
              _suffix = "";

            if (_efi2.Uid.StartsWith("kunde") || _efi2.Uid.StartsWith("Kunde"))
              _suffix = "_Kunde";
            if (_efi2.Uid == "TextNPVUeberschrift")
              _suffix = "_Kunde";
            if (_efi2.Uid == "GruppeButtonZeile")
              _suffix = "";

            _efi2.Uid += _suffix;
            foreach (BT_ErfassungsfeldInfo _efi3 in _efi2.KindInfos)
            {
              _efi3.Uid += _suffix;

              foreach (var _efi4 in _efi3.KindInfos)
              {
                // A hint Uid first gets its running number and then the suffix, so "Hinweis"
                // becomes "Hinweis_1_Kunde".
                if (_efi4.Uid.Contains("Hinweis"))
                {
                  _efi4.Uid = _efi4.Uid + "_" + _i;
                  _i++;
                }
                _efi4.Uid += _suffix;
              }
            }
          }

        }
      }
      return _liste;
    }



    public List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder()
    {
      var _liste = new List<BT_ErfassungsfeldInfo>();
      var _basisInfo = BT_BasisOF.GetStartModulGruppe();

      // The person groups are collected under one GruppeAllePersonen group: the customer always,
      // the partner when they have a health product, and the children when there are any.
      var _primPersInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAllePersonen", "Personendaten");
      var _vngruppe = new SYRIVO.Net.BL.KrankenOF.Tabs.Personen.KvGruppeKunde(this)
      {        
        pruefePersonVorhanden = true,
        mitKV = true,
        istPflege = true
      }.GetGruppeEfis();
      _vngruppe.AnzeigeText = "Kunde";


      // ohne versicherten Partner und ohne Kinder gilt die VN-Gruppe als GruppeVNA
      if (null == KrankenProdukt(getPartner()) && AnzahlKinder == 0)
      {
        _vngruppe.Schluessel = "GruppeVNA";
        _vngruppe.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
      }


      _primPersInfo.KindInfos.Add(_vngruppe);
     

      // soll Partner angezeigt werden? --- immer wenn vorhanden.
      if (KrankenProdukt(getPartner()) != null)
      {
        var _partnergruppe = new SYRIVO.Net.BL.KrankenOF.Tabs.Personen.KvGruppePartner(this){istPflege=true}.GetGruppeEfis();
        _primPersInfo.KindInfos.Add(_partnergruppe);
      }



      // soll Kinder angezeigt werden? -- immer wenn vorhanden
      if (AnzahlKinder > 0)
      {
        var _kindergruppe = new SYRIVO.Net.BL.KrankenOF.Tabs.Personen.KvGruppeKinder(this){istPflege=true}.GetGruppeEfis();
        _primPersInfo.KindInfos.Add(_kindergruppe);

      }
      _basisInfo.Add(_primPersInfo);


      // keine zu versichernde Person: Fehlermeldung an der VN-Gruppe
      if (getPartner() == null && AnzahlKinder == 0 && KrankenProdukt(getKunde()) == null)
      {        
        var _kundeVN = _primPersInfo.KindInfos.FirstOrDefault();
        if (_kundeVN != null)
        {
          BT_DMSchnittstelleErweiterungen.AddMeldung(_kundeVN.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "KundeVersichern") as BT_ErfassungsfeldInfo<bool?>, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,BT_ST_Meldung.KeinFehler,Resources.FehlerVPEingeben));
        }
      }
      else 
      {
        var _efis = new List<BT_ErfassungsfeldInfo>() { GetGesamtvertragErfassungsfelder(null) };

        _basisInfo.KindInfos.AddRange(_efis);
      }

      _liste.Add(_basisInfo);

      // Debug buttons come after the person and contract groups.
      var _info = GetDebugButtonsFuerRechnerseite();
      if (_info != null)
      {
        _basisInfo.Add(_info);
      }

      int _i = 1;
      // Hinweise durchzaehlen; Suffix noetig, sonst doppelte UIDs
      foreach (BT_ErfassungsfeldInfo _efi1 in _basisInfo.KindInfos)
      {
        // The top-level Uids are renamed: GruppeAllePersonen becomes Personendaten and GruppeTarif
        // becomes GruppeTarife.
        if (_efi1.Uid == "GruppeAllePersonen")
        {
          _efi1.Uid = "Personendaten";
        }
        if (_efi1.Uid == "GruppeTarif")
        {
          _efi1.Uid = "GruppeTarife";
        }

        var _suffix = "";
        // The suffix carries across level-two siblings, and later checks win. For example, the Uid
        // "GruppePartner" sets "_Partner" and is renamed GruppePersonendaten_Partner. A following
        // "GruppeTarifX" then becomes "GruppeTarif_Partner". A display text containing "2. Kind"
        // gives "_Kind2".
        foreach (var _efi2 in _efi1.KindInfos)
        {
          if (_efi2.Uid == "GruppeButtonZeile")
          {
            _suffix = "";
          }

          if (_efi2.Uid.Contains("Versicherungsnehmer") || _efi2.Uid.Contains("Kunde") || _efi2.Uid.StartsWith("GruppeVN"))
          {
            _suffix = "_Kunde";
          }
          if (_efi2.Uid.Contains("Partner"))
          {
            _suffix = "_Partner";
          }
          if (_efi2.Uid.Contains("Kinder"))
          {
            _suffix = "";
          }
          if (_efi2.AnzeigeText.Contains("1. Kind"))
          {
            _suffix = "_Kind1";
          }
          if (_efi2.AnzeigeText.Contains("2. Kind"))
          {
            _suffix = "_Kind2";
          }

          if (_efi2.Uid == "GruppeKunde" ||
              _efi2.Uid.StartsWith("GruppeVN"))
          {
            _efi2.Uid = "GruppePersonendaten_Kunde";
          }
          if (_efi2.Uid == "GruppePartner")
          {
            _efi2.Uid = "GruppePersonendaten_Partner";
          }
          if (_efi2.Uid == "GruppeKinder")
          {
            _efi2.Uid = "GruppePersonendaten_Kinder";
          }
          else if (_efi2.Uid.StartsWith("GruppeKind"))
          {
            _efi2.Uid = "GruppePersonendaten";
            _suffix = "_Kind";

          }

          if (_efi2.Uid.StartsWith("GruppeTarif"))
          {
            _efi2.Uid = "GruppeTarif" + _suffix;
          }
          if (_efi2.Uid.StartsWith("Kind"))
          {
            _efi2.Uid = "GruppeTarif" + _suffix;
          }

          foreach (var _efi3 in _efi2.KindInfos)
          {
            // A null Uid gets a placeholder, so the string checks below do not throw on it.
            if (_efi3.Uid == null)
            {
              _efi3.Uid = "Uid";
            }

            // kind0 and kind1 map to the 1-based suffixes _Kind1 and _Kind2. The new suffix stays
            // in effect for later siblings and deeper levels. For example, "kind0Daten" becomes
            // "GruppePersonendaten_Kind1".
            if (_efi3.Uid.StartsWith("kind0"))
            {
              _suffix = "_Kind1";
            }

            if (_efi3.Uid.StartsWith("kind1"))
            {
              _suffix = "_Kind2";
            }

            if (_efi3.Uid.StartsWith("kind0") ||
                _efi3.Uid.StartsWith("kind1"))
            {
              _efi3.Uid = "GruppePersonendaten";
            }

            // Birth-date and federal-state Uids are cut to their base name and then suffixed, so
            // "Geburtsdatum3" after kind1 becomes "Geburtsdatum_Kind2".
            if (_efi3.Uid.StartsWith("Geburtsdatum"))
            {
              _efi3.Uid = "Geburtsdatum";
            }

            if (_efi3.Uid.StartsWith("BedarfBundesland"))
            {
              _efi3.Uid = "BedarfBundesland";
            }

            _efi3.Uid += _suffix;

            foreach (var _efi4 in _efi3.KindInfos)
            {
              if (_efi4.Uid == null)
              {
                _efi4.Uid = "Uid_";
              }

              // Hints at this depth are numbered as on the compact page. Level five takes only the
              // suffix.
              if (_efi4.Uid.Contains("Hinweis"))
              {
                _efi4.Uid = _efi4.Uid + "_" + _i;
                _i++;
              }
              _efi4.Uid += _suffix;

              foreach (var _efi5 in _efi4.KindInfos)
              {
                if (_efi5.Uid == null)
                {
                  _efi5.Uid = "UidUnbekannt";
                }
                _efi5.Uid += _suffix;
              }
            }
          }
        }
      }

      return _liste;
    }

    protected override void AddTarifErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_Person person, BT_Berufkriterien berufkriterien = null)
    {
      // Nothing is added without both a group and a person.
      if (gruppe == null || person == null)
      {
        return;
      }
      string persid = person.PartnerID;

      // For a person without a birth date, the group is removed from its parent's child list; the
      // method then continues.
      if (person.Geburtsdatum_DateTime == null && gruppe.ElternInfo != null && gruppe.ElternInfo.KindInfos != null)
      {
        gruppe.ElternInfo.KindInfos.Remove(gruppe);
      }
      // The dictionary is created lazily here, so later code can use m_satzGeaendert without a
      // null check.
      if (m_satzGeaendert == null)
      {
        m_satzGeaendert = new Dictionary<string, bool>();
      }

      // loesche Krankenprodukt, wenn diese Person keine NPV-Absicherung wuenscht.
      if (!person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.NPV))
      {
        LoescheKrankenProduktFuerPerson(person);
        return;
      }
      // This repeats the NPV check above, and its result is passed to the PTF and PTS helpers.
      var _npvOkFallKunde1 = person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.NPV);

      // When no product exists yet, one is created for the person and fetched again, so _prod
      // refers to the stored product.
      var _prod = HoleKrankenProdukt(persid, null);
      if (_prod == null)
      {
          this.ErzeugeKrankenProduktFuerPerson(person);
        _prod = HoleKrankenProdukt(persid, null);
      }

      // The cover heading is added before the NPV fields and is checked on "Weiter".
      var _ueberschriftUebersischtsgruppeNPV = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("Versicherungsschutz",  "Versicherungsschutz");
      _ueberschriftUebersischtsgruppeNPV.Uid = "UebVersicherungsschutz";
      _ueberschriftUebersischtsgruppeNPV.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
      _ueberschriftUebersischtsgruppeNPV.AddKennzeichen(BT_Kennzeichen.MitLabels);
      gruppe.Add(_ueberschriftUebersischtsgruppeNPV);
  
      AddNPVErfassungsfelder(gruppe, _prod, false, false, false);

      // person allgemein versicherbar?
      bool _istSaeure;
      // The result is a bool?. True or null offers the PTF and PTS fields and returns. Only false
      // reaches the tariff calls below.
      var _allgemeinVersicherbar = GetPersonAllgemeinVersicherbar(persid, out _istSaeure);

      // ja oder unbekannt -> Pflege-PTF, PTS anbieten
      if (_allgemeinVersicherbar != false)
      {
        AddPtfErfassungsfelder(gruppe, person, _npvOkFallKunde1);
        AddPtsErfassungsfelder(gruppe, person, _npvOkFallKunde1);
        return;
      }
      // nein -> nicht zulaessige Tarife rauswerfen
      _prod.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.NPVT_NPVS_POP_PP_100_65), false);
      _prod.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.NPVT_NPVS_POF_PF_100_65), false);
      _prod.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.NPVT_NPVS_POP_PP_100_70_MU7), false);
      _prod.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.NPVT_NPVS_POF_PF_100_70_MU7), false);
    }
  }
}
