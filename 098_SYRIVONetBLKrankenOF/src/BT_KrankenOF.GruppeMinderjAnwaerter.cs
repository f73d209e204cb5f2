/*
 * Builds the input-field groups for the minor or trainee person and for the children in the
 * health-insurance form, along with the employment-income and self-employment field sets.
 * GetGruppeMinderjAnwaerter fills a group from the person returned by getMinderjAnwaerter and
 * reads the customer for state and Beihilfe checks. GetGruppeKinder adds one set of fields per
 * child, up to AnzahlKinder. Both methods pass GetWertPersonObj and SetWertPersonObj to each
 * field, so the form reads and writes values on the person objects. Several paths return early
 * after attaching an error or warning, so the later fields are not added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.KrankenOF.Rechner.Auslandsreise;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {

  /// <summary>
  /// Fields are added in a fixed order: gender, birth date, occupation, Beihilfe income, state of
  /// residence, then income data. Each flag switches parts of this sequence on or off.
  /// </summary>
  protected BT_ErfassungsfeldInfo GetGruppeMinderjAnwaerter(bool _mitEinkommensdaten=false, BT_PflegerechnerDaten _pflegeDaten = null, bool _mitKV=false, bool _istBeihilfe = false, bool _istPflege=false)
  {
    var infoGruppe = BT_KrankenEfiFactory.GruppeMinderjAnwaerterEfi;

    var rechnermin = getMinderjAnwaerter();
    var rechnerKunde = getKunde();

    if (!_istPflege)
    {
     BT_KrankenEfiFactory.GeschlechtEfi.AddTo(infoGruppe, rechnermin, GetWertPersonObj, SetWertPersonObj, false);
    }


    // For Beihilfe the birth date is forced to update, and its lower bound is the first of the
    // current month minus 18 years, so older persons fail with the error text formatted with 18.
    var geb = BT_KrankenEfiFactory.GeburtsdatumEfi(rechnermin, AktuellerBenutzer);

    if (_istBeihilfe)
      geb.UpdateNoetig = true;
    if (_istBeihilfe)
    {
      geb.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-18);
      geb.MinFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerNichtUeberCalneDexRechenbar, 18);
    }

    geb.AddTo(infoGruppe, rechnermin, GetWertPersonObj, SetWertPersonObj, false);


    // Travel-insurance forms get only gender and birth date and skip every occupation, state and
    // income field.
    if (this is BT_AuslandsreiseOF)
      return infoGruppe;



    bool istAngAnw;
    
    // Occupation fields are added only for the "plus" offer, and are marked as applicant-style
    // when the form is for care or Beihilfe.
    if (TAA.IstAngebotPlus())
    {
      istAngAnw = (_istPflege || _istBeihilfe);
      AddBerufEfis(infoGruppe, rechnermin, _mitKV, istAngAnw, _istPflege);
    }

    if (_istBeihilfe)
    {
      // Each occupation comparison matches the person's occupation code against the string form of
      // the enum's Wert.
      if (rechnermin.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString() ||
         rechnermin.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() ||
         rechnermin.GetBerufsstand() == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())
      {
        var KundenBundesland = rechnerKunde.GetBundesland();
        var efiEinkommen = BT_KrankenEfiFactory.EinkommenBeihilfeEfi;
        // The income choices depend on the customer's state and on the value
        // GetVerbeamtungVorStichtagFuerBeihilfe returns for the minor.
        efiEinkommen.AuswahlListe = BT_EinkommenInfo.Liste(KundenBundesland, GetVerbeamtungVorStichtagFuerBeihilfe(rechnermin)).ToList();


        
        // With C# precedence this is true when the customer is an Anwaerter, or is both a police
        // officer and a trainee.
        if (rechnerKunde.IstAnwaerter() || rechnerKunde.IstPolizist() && rechnerKunde.IstAzubi())
        {
          if (rechnermin.Geburtsdatum_DateTime != null && rechnermin.Geburtsdatum_DateTime.HasValue)
          {
            // Lebensalter must exceed 18 to trigger the error, so an 18-year-old still passes and
            // a 19-year-old does not. On failure the income field is added with its default value
            // and the method returns at once, so no state or income-data fields follow.
            if (BT_AllgemeineFunktionen.Lebensalter(rechnermin.Geburtsdatum_DateTime.Value) > 18)
            {
              BT_DMSchnittstelleErweiterungen.AddMeldung(efiEinkommen,
                BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Meldung0,
                  "Anwärtertarife können nur bis Eintrittsalter 18 abgeschlossen werden!"));
              {
                efiEinkommen.AddTo(infoGruppe, rechnermin, GetWertPersonObj, efiEinkommen.StandardWert, SetWertPersonObj, false);
                return infoGruppe;
              }
            }
          }
        }
        efiEinkommen.AddTo(infoGruppe, rechnermin, GetWertPersonObj, SetWertPersonObj, false);
      }
    }



    // The state-of-care fields are skipped entirely in the life-insurance module.
    if (Daten.Modulname != Modul.Leben.ToString())
    {
      // The state field is shown when the form is not Beihilfe. For Beihilfe it is shown only when
      // an occupation is set and it is none of employee, self-employed or not employed, since
      // those three already got the income field above.
      if (!_istBeihilfe || rechnermin.GetBerufsstand() != null && (rechnermin.GetBerufsstand() != BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString() && (rechnermin.GetBerufsstand() != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() && rechnermin.GetBerufsstand() != BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14.Wert.ToString())))
      {
  
        // The preset list is passed only when IstVoreinstellungBl is false.
        var efiPflegeBundesland=BT_KrankenEfiFactory.BundeslandPflegeEfi(IstVoreinstellungBl ? null : VoreinstellungenEfiListe);
        if (!_istBeihilfe)
          efiPflegeBundesland.UpdateNoetig = false;
        // With no preset default, the customer's employment state becomes the default. The field
        // stops being mandatory when care data exist and their fixed daily rates are either unset
        // or true.
        if (efiPflegeBundesland.StandardWert == null)
        {
          var ersterBundesLand = rechnerKunde.Berufstaetigkeit?.Bundesland;
          efiPflegeBundesland.StandardWert = ersterBundesLand.ToString();
          if (_pflegeDaten != null)
            if (_pflegeDaten.TagessaetzeFestJN == null || _pflegeDaten.TagessaetzeFestJN.Value == true)
              efiPflegeBundesland.PflichtFeld = false;
        }
        if (_istBeihilfe)
        {
          // Soldiers and federal police can only pick "Bund". State police lose the "Bund" entry
          // and keep the individual states.
          if (rechnermin.GetBerufsstand() == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52.Wert.ToString())
          {
            efiPflegeBundesland.AuswahlListe.Clear();
            efiPflegeBundesland.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_ST_Bundesland.Bund_BUN.ToString(),
              "Bund"));
          }
          else if (rechnermin.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Polizist_51.Wert.ToString())
          {
            efiPflegeBundesland.AuswahlListe.RemoveAll(
              _eintrag => _eintrag.Schluessel == BT_ST_Bundesland.Bund_BUN.ToString());
            if (rechnermin.IstAzubi() && rechnermin.Geburtsdatum_DateTime != null && rechnermin.Geburtsdatum_DateTime.HasValue)
            {
              // The age is taken at the product start, or at the first of next month if no start
              // is set, and compared with the maximum entry age for Anwaerter tariffs.
              if (rechnermin.Lebensalter(KrankenProdukt(rechnermin).Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster()) >
                  KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, BT_Tarif.KV_TARIFE.Anwaerter,
                    false, false, false))
              {
                var topBundesland = rechnermin.GetBundesland();
                if (topBundesland != null)

                  switch (topBundesland.Value)
                  {
                    // For police trainees above that age in these six states, a warning is
                    // attached, the field is added and the method returns. Other states leave the
                    // switch and continue normally.
                    case BT_ST_Bundesland.Brandenburg_BB:
                    case BT_ST_Bundesland.Niedersachsen_NDS:
                    case BT_ST_Bundesland.NordrheinWestfalen_NW:
                    case BT_ST_Bundesland.RheinlandPfalz_RP:
                    case BT_ST_Bundesland.Sachsen_SC:
                    case BT_ST_Bundesland.SchleswigHolstein_SH:

                      BT_DMSchnittstelleErweiterungen.AddMeldung(efiPflegeBundesland,
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Meldung0,
                          "Für Personen nach vollendetem 34. Lebensjahr können keine Anwärtertarife abgeschlossen werden."));
                      efiPflegeBundesland.AddTo(infoGruppe, rechnermin, GetWertPersonObj,
                        efiPflegeBundesland.StandardWert, SetWertPersonObj, false);
                      return infoGruppe;
                  }

              }
            }
          }
          efiPflegeBundesland.AnzeigeText = "Bundesland";

        }

        // The field is added with its default value as the initial value. State-specific extras
        // follow only outside the care form.
        efiPflegeBundesland.AddTo(infoGruppe, rechnermin, GetWertPersonObj,
          efiPflegeBundesland.StandardWert, SetWertPersonObj, false);
        if (!_istPflege)
        {
          AddBundeslandBesonderheiten(infoGruppe, rechnermin, _istBeihilfe);
        }
      }
      else
      {
        // When the state field is not shown, the minor's state, the needs-based state and the
        // count of eligible children are cleared, except in the care form.
        if (!_istPflege)
        {
          rechnermin.SetBundesland(null);
          SetWertBedarfBundesland(rechnermin, null);
          SetBeruecksichtigungsfaehigeKinder(rechnermin, null);
        }

      }


    }


    if (_mitEinkommensdaten)
    {
      // Income data appear only when BedarfsgerechteAngaben is true and the minor is an employee,
      // self-employed or a freelancer. AddRange enumerates the lazy sequence here, which is when
      // those fields are created and attached.
      var hatEinkommen = BedarfsgerechteAngaben(rechnermin.PartnerID);
      if (hatEinkommen)
      {
        if (rechnermin.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString() ||
           rechnermin.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() ||
           rechnermin.GetBerufsstand() == BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString())
        {
          infoGruppe.KindInfos.AddRange(GruppeEinkommensdaten(rechnermin));
        }
      }
    }



    return infoGruppe;
  }

  protected virtual BT_ErfassungsfeldInfo GetGruppeKinder(BT_PflegerechnerDaten _pflegeDaten = null, bool _mitKV = false, bool _istBeihilfe = false, bool _istPflege=false)
  {




    var infoKgKinder = BT_KrankenEfiFactory.GruppeKinderEfi;

    var partner = getKunde();


    // With zero children the factory's default caption stays unchanged.
    if (AnzahlKinder != 0)
      infoKgKinder.AnzeigeText = AnzahlKinder == 1 ? "Zu versicherndes Kind" : "Zu versichernde Kinder";


    for (var i = 0; i < AnzahlKinder; i++)
    {
      // Each child index is looked up on the customer first, and then on the partner.
      var rechnerKind = GetKind(getKunde(), i) ?? GetKind(getPartner(), i);
     
      // For i = 0 the sub-item has key "kind0" and caption "1. Kind". A single child gets key
      // "kind0A" and is marked mandatory.
      var info = BT_ErfassungsfeldFabrik.InfoOberpunkt("kind" + i, (i + 1) + ". Kind");

      if (AnzahlKinder == 1)
      {
        info.Schluessel = "kind" + i+"A";
        info.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
      }



      infoKgKinder.Add(info);
            



      // One child's fields go straight into the children group. With several children, each
      // child's fields go into its own sub-item.
      var kgKind = AnzahlKinder > 1 ? info : infoKgKinder;

      var antragstellerPartner= getPartner();

      // The assignment field appears only when customer and partner are both civil servants and
      // the form is not for care. It offers "1.VP" or "2.VP" for each of the two whose first
      // partner data report more than zero eligible children. A null count fails the comparison.
      if (partner != null && antragstellerPartner != null && partner.IstBeamter() && antragstellerPartner.IstBeamter() && !_istPflege)
      {
        var efiZuordnungKind = BT_KrankenEfiFactory.ZuordnungKindEfi;
        efiZuordnungKind.AuswahlListe = new List<BT_AuswahlEintrag<string>>();
        if (partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
        {
          int? anzahlBeruecksichtigungsfaehigeKinder = partner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
            .FirstOrDefault()
            .AnzahlBeruecksichtigungsfaehigerKinder;
          if (anzahlBeruecksichtigungsfaehigeKinder > 0)
          {
            efiZuordnungKind.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_BeihilfeTarife.BT_EnumPersonArt.Kunde.ToString(), "1.VP"));
          }
        }

        if (antragstellerPartner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
        {
          int? anzahlBeruecksichtigungsfaehigeKinder = antragstellerPartner.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>()
            .FirstOrDefault()
            .AnzahlBeruecksichtigungsfaehigerKinder;
          if (anzahlBeruecksichtigungsfaehigeKinder > 0)
          {
            efiZuordnungKind.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_BeihilfeTarife.BT_EnumPersonArt.Partner.ToString(), "2.VP"));
          }
        }



        efiZuordnungKind.AddTo(kgKind, rechnerKind, GetWertPersonObj, SetWertPersonObj, false);
      }



      if (!_istPflege)
      {
        var efiGeschlecht = BT_KrankenEfiFactory.GeschlechtEfi;
        // Appending the index keeps each child's keys distinct, so child 2's gender key ends in
        // "2".
        efiGeschlecht.Schluessel = efiGeschlecht.Schluessel + i;
        efiGeschlecht.Wert = GetKindGeschlecht(i) == null ? null : GetKindGeschlecht(i).ToString();
        efiGeschlecht.AddTo(kgKind, rechnerKind, GetWertPersonObj, SetWertPersonObj, false);
      }

      



      // The birth date always updates and takes its value from the stored child birth date for
      // this index.
      var efiGeb = BT_KrankenEfiFactory.GeburtsdatumEfi(rechnerKind, AktuellerBenutzer);
      efiGeb.UpdateNoetig = true;
      efiGeb.Schluessel = efiGeb.Schluessel + i;
      efiGeb.Wert = GetKindGebDat(i);
      efiGeb.AddTo(kgKind, rechnerKind, GetWertPersonObj, SetWertPersonObj, false);



      //Info beruf
      if (GetKindGebDat(i) != null && GetKindGebDat(i).HasValue && GetKindGebDat(i).Value <= DateTime.Today.AddYears(-15))
      {
        // The employment checkbox is shown only when the child's birth date lies at least 15 years
        // before today. For younger children, or with no birth date, the stored employment flag is
        // cleared.
        var efiBeruf = BT_ErfassungsfeldFabrik.InfoBool("BerufKind" + i, "Berufstätig");
        efiBeruf.UpdateNoetig = true;
        efiBeruf.Wert = GetKindBeruf(i);
        efiBeruf.AddTo(kgKind);
      }
      else SetKindBeruf(null, i);

      // Each child gets its own care-state field with an index-suffixed key. Its default comes
      // from the customer's employment state when no preset exists, under the same mandatory rule
      // as for the minor.
      if (Daten.Modulname != Modul.Leben.ToString())
      {
        var efiPflegeBundesland = BT_KrankenEfiFactory.BundeslandPflegeEfi(IstVoreinstellungBl ? null : VoreinstellungenEfiListe);
        efiPflegeBundesland.UpdateNoetig = false;
        efiPflegeBundesland.Schluessel = efiPflegeBundesland.Schluessel + i;
        if (efiPflegeBundesland.StandardWert == null)
        {
          var ersterBundesLand = partner.Berufstaetigkeit?.Bundesland;
          efiPflegeBundesland.StandardWert = ersterBundesLand.ToString();
          if (_pflegeDaten != null)
            if (_pflegeDaten.TagessaetzeFestJN == null || _pflegeDaten.TagessaetzeFestJN.Value == true)
              efiPflegeBundesland.PflichtFeld = false;
        }
        if (_istBeihilfe)
          efiPflegeBundesland.AnzeigeText = "Bundesland";
        efiPflegeBundesland.AddTo(kgKind, rechnerKind, GetWertPersonObj, efiPflegeBundesland.StandardWert,
          SetWertPersonObj, false);
      }



    }

    return infoKgKinder;
  }


  /// <summary>
  /// Creates the fields lazily: each one is built and attached to the group keyed by the person's
  /// PartnerID plus "_Gruppe" only when the caller enumerates that far. All keys are prefixed with
  /// the PartnerID.
  /// </summary>
  public IEnumerable<BT_ErfassungsfeldInfo> GruppeEinkommensdaten(BT_Person _pers)
  {


    {
      var efiArbeitgeber = BT_ErfassungsfeldFabrik.InfoString(_pers.PartnerID + "_arbeitgeber", "Arbeitgeber");
      // Min "2" is passed as a string bound on the text field.
      efiArbeitgeber.Min = "2";
      efiArbeitgeber.AddTo(_pers.PartnerID + "_Gruppe", _pers, GetWertPersonObj, SetWertPersonObj,
        false);
      yield return efiArbeitgeber;
    }

    {
      var efiArbeitgeberberuf = BT_ErfassungsfeldFabrik.InfoString(
        _pers.PartnerID + "_arbeitgeberberuf", "Beruf beim Arbeitgeber");
      efiArbeitgeberberuf.Min = "2";
      efiArbeitgeberberuf.AddTo(_pers.PartnerID + "_Gruppe", _pers, GetWertPersonObj,
        SetWertPersonObj, false);
      yield return efiArbeitgeberberuf;
    }

    {
      var efiArbeitgeberseit = BT_ErfassungsfeldFabrik.InfoDatum(_pers.PartnerID + "_arbeitgeberseit",
        "Arbeitgeber bestehend seit", null, null, null, null, true, false);
      // The employer-since date is checked against the given person's birth date plus 16; with
      // no birth date the lower bound is left unset.
      if (_pers.Geburtsdatum_DateTime.HasValue)
        efiArbeitgeberseit.Min = _pers.Geburtsdatum_DateTime.Value.AddYears(16);
      // The error text is set even when no birth date exists and no lower bound applies.
      efiArbeitgeberseit.MinFehlerText = SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerDatumNichtPlausibel;

      efiArbeitgeberseit.AddTo(_pers.PartnerID + "_Gruppe", _pers, GetWertPersonObj, SetWertPersonObj,
        false);

      yield return efiArbeitgeberseit;
    }

    {

      var efiMonatsnettolohn = BT_ErfassungsfeldFabrik.InfoInt(
        _pers.PartnerID + "_monatsnettolohn", "Monatsnettolohn in €");
      // The tooltip asks for the net monthly pay that reaches the account, or last year's average.
      efiMonatsnettolohn.Tooltip =
        "Bitte tragen Sie hier den Monatsnettolohn, der auf Ihrem Konto eingeht, bzw. im letzten Jahr durchschnittlich einging.";
      efiMonatsnettolohn.AddTo(_pers.PartnerID + "_Gruppe", _pers, GetWertPersonObj,
        SetWertPersonObj, false);

      yield return efiMonatsnettolohn;
    }


  }

  /// <summary>
  /// Adds the "self-employed since" and employee-count fields to the given group. Both are hidden,
  /// have no setter and lose their values unless the person is self-employed or freelance.
  /// </summary>
  protected void AddGruppeAngabenSelbststaendigkeit(BT_ErfassungsfeldInfo _gruppe, BT_Person _pers)
  {
    var efiSelbstandigSeit = BT_KrankenEfiFactory.SelbstaendigSeitEfi;
    efiSelbstandigSeit.UpdateNoetig = true;
    if (_pers.Geburtsdatum_DateTime != null & _pers.Geburtsdatum_DateTime.HasValue)
    {
      // For someone born on a given day, the earliest accepted start is that day plus 16 years.
      efiSelbstandigSeit.Min = _pers.Geburtsdatum_DateTime.Value.AddYears(16);
      efiSelbstandigSeit.MinFehlerText = SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerDatumNichtPlausibel;
    }
    efiSelbstandigSeit.AddTo(_gruppe, _pers, GetWertPersonObj, SetWertPersonObj, false);

    var efiAnzMitarb = BT_KrankenEfiFactory.AnzahlMitarbeiterEfi;
    efiAnzMitarb.AddTo(_gruppe, _pers, GetWertPersonObj, SetWertPersonObj, false);


    if (_pers.GetBerufsstand() != BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString() &&
       _pers.GetBerufsstand() != BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString())
    {
      // Only the "since" date also drops its mandatory flag. The employee count keeps whatever
      // mandatory setting it has.
      BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(efiSelbstandigSeit);
      efiSelbstandigSeit.Wert = null;
      BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efiAnzMitarb);
      efiAnzMitarb.Wert = null;
    }


    var efiListe = new List<string> { efiSelbstandigSeit.Schluessel, efiAnzMitarb.Schluessel };
    // This condition also hides both fields in the form whenever "StellungBeruf" changes away from
    // self-employed and freelance, like the check above.
    var efiGruppeAngabenSelbststaendigeBedingung = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("StellungBeruf", BT_Vergleich.UngleichStr, BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString(), efiListe);
    // The And join means the fields hide only while the value differs from both the self-employed
    // and the freelance code.
    efiGruppeAngabenSelbststaendigeBedingung.AddBedingungen(BT_Verknuepfung.Und, new BT_EfiBedingung("StellungBeruf", BT_Zugriff.Wert, BT_Vergleich.UngleichStr, BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString()));

    // The condition is attached to the group, so the form can recheck it whenever the occupation
    // changes.
    BT_DMSchnittstelleErweiterungen.AddBedingung(_gruppe, efiGruppeAngabenSelbststaendigeBedingung);


  }


  }


}
