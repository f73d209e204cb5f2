using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF
{
  public partial class BT_KrankenOF
  {
    #region Beratungsbogen

    /// <summary>
    /// Information zu Pflegjalvenex für den Beratungsbogen hinzufügen.
    /// </summary>
    /// <param name="_gruppe">Gruppe, in die die Informationen eingefügt werden</param>
    /// <param name="_person">Person, für die die Infomation geholt werden soll</param>
    public void AddPflegeBeratungEfis(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
    {
      // Block 1 and block 2 both dereference the product, so a product must exist for the person.
      BT_KrankenProdukt _kProd = HoleKrankenProdukt(_person.PartnerID);
      
      {
        // 1. Pflege-VS
        BT_ErfassungsfeldInfo<bool?> info = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungPflegeNpv");
        info.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(info.Schluessel);

        // Checkbox defaults to checked when the product contains NPV. Only in the unchecked case
        // is the default marked as Standardrueckgabe; in both cases it is passed to the GrundPro
        // recommendation value.
        if (_kProd.HatNPV())
        {
          info.StandardWert = true;
          SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.BeratungBegruendungPflegeNpv, info.StandardWert, _person);
        }
        else
        {
          info.StandardWert = false;
          info.AddKennzeichen(BT_Kennzeichen.ExpanderStandard);
            
          // This recommendation value is pushed in both cases, like block 2 below.
          SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.BeratungBegruendungPflegeNpv, info.StandardWert, _person);
        }
        // The description text is always updated, whatever the default value is.
        SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.BeratungBegruendungPflegeNpv, info.AnzeigeText, _person);

        info.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);
      }

      {
        // 2. Pflege-Zusatzversicherung
        BT_ErfassungsfeldInfo<bool?> info = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelFuerBeratungsbogen("BeratungBegruendungPflege");
        info.AnzeigeText = GetAnzeigeDruckTextFuerBeratungsbogen(info.Schluessel);

        // A PTF or a PTS tariff is enough to preset the care supplementary insurance
        // recommendation.
        if (_kProd.HatPTF() || _kProd.HatPTS())
        {
          info.StandardWert = true;
          SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.BeratungBegruendungPflege, info.StandardWert, _person);
        }
        else
        {
          info.StandardWert = false;
          // Only the unchecked default carries Standardrueckgabe.
          info.AddKennzeichen(BT_Kennzeichen.ExpanderStandard);

          SetGrundProEmpfehlungWertAktualisierung(BT_ST_GrundPro.BeratungBegruendungPflege, info.StandardWert, _person);
        }
        SetGrundProEmpfehlungBeschreibungAktualisierung(BT_ST_GrundPro.BeratungBegruendungPflege, info.AnzeigeText, _person);

        info.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);
      }
    }
    /// <summary>
    /// Liefert die Gruppe für die Bedarfsanalyse.
    /// </summary>
    /// <param name="_person">Die Person die in der Bedarfsanalyse betrachtet wird</param>
    /// <param name="_istantrag">true wenn der Beratungsbogen am Antrag angezeigt wird. Dann sind alle Felder verpflichtend auszufüllen.</param>
    /// <returns></returns>
    private BT_ErfassungsfeldInfo GetGruppeBedarfsanalyse(BT_Person _person, bool? _istantrag = false)
    {
      #region Die Gruppe für die Bedarfsanalyse holen

      BT_ErfassungsfeldInfo _gruppe = BT_KrankenEfiFactory.GruppeBedarfsanalyse();
      // The PartnerID pair ties the group to the person for later value lookup.
      _gruppe.DatenPaare = new List<BT_AuswahlEintrag<string>>()
      { 
        new BT_AuswahlEintrag<string>()
        {
          Schluessel = BT_DatenPaarEnum.PartnerID.ToString(),
          Wert = _person.PartnerID
        }
      };

      BT_ErfassungsfeldInfo<string> _efiBedarfGewuenschtAbChecks = BT_KrankenEfiFactory.BedarfsanalyseGewuenschtEfi();
      // Null and false both count as not being an application.
      if (_istantrag == true)
      {
        // im Online-Antrag wird der Admin-Anamnesebogen angezeigt, der Pflichtfelder hat.
        _efiBedarfGewuenschtAbChecks.PflichtFeld = true;
      }
      _efiBedarfGewuenschtAbChecks.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);
      BT_KrankenEfiFactory.BedarfsanalyseErgaenzendeHinweiseEfi.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

      #region Angaben Einkommen

      // Angaben Einkommen sowie GruppeEinkommensdaten nur bei Kranken-Firmenkunden anzeigen
      if (Antrag.Modulname == Modul.KrankenFirmenkunden.ToString())
      {
        BT_ErfassungsfeldInfo<bool?> angabenEinkommen = BT_KrankenEfiFactory.AngabenEinkommenEfi(_person);
        // Stored on the person, not on the advisory object, with the factory's StandardWert as the
        // default.
        angabenEinkommen.AddTo(_gruppe, _person, GetWertPersonObj, angabenEinkommen.StandardWert, SetWertPersonObj, false);

        // The income data sub-groups are added only when BedarfsgerechteAngaben holds for this
        // partner.
        if (BedarfsgerechteAngaben(_person.PartnerID))
        {
          _gruppe.KindInfos.AddRange(GruppeEinkommensdaten(_person));
        }
      }
      #endregion Angaben Einkommen

      #endregion Die Gruppe für die Bedarfsanalyse holen

      return _gruppe;
    }

    /// <summary>
    /// Liefert die Gruppe für die sachkunde.
    /// </summary>
    /// <param name="_person">Die Person die in der Bedarfsanalyse betrachtet wird</param>
    /// <returns></returns>
    private BT_ErfassungsfeldInfo GetGruppeSachkunde(BT_Person _person)
    {
      #region Die Gruppe für die Sachkunde holen

      BT_ErfassungsfeldInfo _gruppe = BT_KrankenEfiFactory.GruppeSachkunde();
      _gruppe.DatenPaare = new List<BT_AuswahlEintrag<string>>() 
      { 
        new BT_AuswahlEintrag<string>()
        {
          Schluessel = BT_DatenPaarEnum.PartnerID.ToString(),
          Wert = _person.PartnerID
        }
      };

      // Angebotsprodukt holen
      // sofern kein Produkt abgeschlossen wird, am Verkaufsprodukt schauen welche Produkte es gibt und alle Bezeichnungen anzeigen

      BT_KrankenProdukt _krankenprodukt = KrankenProdukt(_person);
      string produktumschreibung = string.Empty;

      if (_krankenprodukt != null)
      {
        produktumschreibung = _krankenprodukt.GetWerbename();
      }
      else
      {
        // No concluded product, so the wording is taken from every health product in the sales
        // product: both kinds give the combined wording, one kind gives its own name, and neither
        // gives the first product's advertising name.
        IEnumerable<BT_KrankenProdukt> _krankenprodukte = Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>();
        // With no health product at all the wording stays empty.
        if (_krankenprodukte.Count() > 0)
        {
          if (_krankenprodukte.Any(_produkt => _produkt.IstVollversicherung()))
          {
            if (_krankenprodukte.Any(_produkt => _produkt.IstZusatzversicherung()))
            {
              produktumschreibung = "Voll- bzw. Zusatzversicherung";
            }
            else
            {
              produktumschreibung = "Vollversicherung";
            }
          }
          else if (_krankenprodukte.Any(_produkt => _produkt.IstZusatzversicherung()))
          {
            produktumschreibung = "Zusatzversicherung";
          }
          else
          {
            produktumschreibung = _krankenprodukte.FirstOrDefault().GetWerbename();
          }
        }
      }
      
      // Die Information zu Beratung EFI
      BT_ErfassungsfeldInfo<bool?> _efiBeratung = BT_KrankenEfiFactory.SachkundeBenoetigtBeratungEfi(produktumschreibung);
      // This field alone uses the overload with a fixed default of true. The detail rules key on
      // its value being false.
      _efiBeratung.AddTo(_gruppe, _person, GetWertBeratungObj, true, SetWertBeratungObj, false);

      // Die Information zu beruflich vertraut EFI
      BT_ErfassungsfeldInfo<bool?> _efiBeruflichVertraut = BT_KrankenEfiFactory.SachkundeBeruflichVertrautEfi(produktumschreibung);
      _efiBeruflichVertraut.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

      // Die Information zu Aufklärung durch Arzt EFI
      BT_ErfassungsfeldInfo<bool?> _efiAufklaerung = BT_KrankenEfiFactory.SachkundeAufklaerungDurchSpeziEfi();
      _efiAufklaerung.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

      // Die Information zu Beratung durch EFI
      BT_ErfassungsfeldInfo<string> _efiBeratungDurch = BT_KrankenEfiFactory.SachkundeAufgeklaertDurchEfi();
      _efiBeratungDurch.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

      // Die Information zu Beratung am EFI
      BT_ErfassungsfeldInfo<DateTime?> _efiBeratungAm = BT_KrankenEfiFactory.SachkundeAufgeklaertAmEfi();
      // Captured when the sheet is built, so an entry made after midnight is checked against the
      // build day.
      _efiBeratungAm.Max = DateTime.Today;
      _efiBeratungAm.MaxFehlerText = "Datum darf nicht in der Zukunft liegen.";
      _efiBeratungAm.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

      // Die Information für verwendete Infos
      BT_ErfassungsfeldInfo<string> _efiVerwendeteInfos = BT_KrankenEfiFactory.SachkundeVerwendeteInfosEfi();
      _efiVerwendeteInfos.AddTo(_gruppe, _person, GetWertBeratungObj, SetWertBeratungObj, false);

      BT_Beratung beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();

      // die restlichen Felder nur anzeigen, wenn keine umfassende Beratung benötigt wird
      if (beratung == null || beratung.BeratungVorkenntnisKunde == null ||
          beratung.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung != false)
      {
        _efiBeruflichVertraut.AddUnsichtbarUndKeinSetter();
        _efiAufklaerung.AddUnsichtbarUndKeinSetter();
        _efiBeratungDurch.AddUnsichtbarUndKeinSetter();
        _efiBeratungAm.AddUnsichtbarUndKeinSetter();
        _efiVerwendeteInfos.AddUnsichtbarUndKeinSetter();
      }

      List<string> _schluesselZuBackende = new List<string>()
      {
        _efiBeruflichVertraut.Schluessel,
        _efiAufklaerung.Schluessel,
        _efiVerwendeteInfos.Schluessel,
      };

      // Client-side rule that mirrors the server-side check above. While the consultation checkbox
      // holds "False" the three detail fields show; any other value hides them and skips their
      // setters. Aufgeklärt durch and the date are handled by the second rule below.
      _gruppe.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(_efiBeratung.Schluessel, BT_Vergleich.Enthaelt, false.ToString(), _schluesselZuBackende));

      // Aufgeklärt durch und Datum nur anzeigen, wenn durch den Spezialisten aufgeklärt wurde
      if (beratung == null || beratung.BeratungVorkenntnisKunde == null ||
          beratung.BeratungVorkenntnisKunde.BenoetigtUmfassendeBeratung != false ||
          beratung.BeratungVorkenntnisKunde.DurchSpezialistenAufgeklaert != true)
      {
        _efiBeratungDurch.AddUnsichtbarUndKeinSetter();
        _efiBeratungAm.AddUnsichtbarUndKeinSetter();
      }

      List<BT_EfiBedingung> _efiBedingungFuerFelder = new List<BT_EfiBedingung>()
      {
        new BT_EfiBedingung(_efiBeratung.Schluessel, BT_Zugriff.UI, BT_Vergleich.Enthaelt, false.ToString()),
        new BT_EfiBedingung(_efiAufklaerung.Schluessel, BT_Zugriff.UI, BT_Vergleich.Enthaelt, true.ToString())
      };
      List<string> _feldAnzeige = new List<string>() { _efiBeratungDurch.Schluessel, _efiBeratungAm.Schluessel };

      // Both conditions must hold (Und): consultation unchecked and explanation by a specialist
      // checked. Otherwise the two fields stay hidden and are not written.
      _gruppe.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen(BT_Verknuepfung.Und, _efiBedingungFuerFelder, _feldAnzeige));

      return _gruppe;

      #endregion Die Gruppe für die Sachkunde holen

    }

    #endregion
  }
}
