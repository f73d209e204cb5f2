/*
 * In debug builds, these methods add display-only fields to the input form that show raw partner,
 * user and contract data next to the real fields. Most debug methods follow one pattern: take a
 * field from the factory or create one, give it a debug key, make it display-only and optional,
 * prefix its label with "DEBUG =>", fill its value from the person or partner, and add it to the
 * group. Because of Conditional("DEBUG"), calls to them are dropped from builds without that
 * symbol, and NoDebugShit() can switch them off at run time as well. The rest of the file builds
 * the expander for handing out additional forms and the checkbox for each application attachment.
 * GetWertAntrag maps a field key to a BT_Antrag property, and the Obj wrappers adapt both
 * accessors to object-typed getter and setter delegates.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BasisOF {
#region class BT_BasisOF
public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung {
#region debugzeug
/// <summary>
/// Shows the person's occupation under its own key with Typ cleared. The label gets the "DEBUG
/// =&gt;" prefix and the value is filled only when the person has a Berufstaetigkeit. Otherwise the
/// field is still added, with the factory label and no value.
/// </summary>
[Conditional("DEBUG")]
public static void AddDebugBerufEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  var efi = BT_BasisEfiFactory.BerufEFI;
  efi.Schluessel = "DebugAusgebuebteTaetigkeit";
  efi.Typ = null;
  efi.AddNurAnzeigeUndKeinSetter();
  efi.PflichtFeld = false;

  if (_person != null && _person.Berufstaetigkeit != null) {
    efi.AnzeigeText = "DEBUG => " + efi.AnzeigeText;
    efi.Wert    = _person.Berufstaetigkeit.Beruf;
  }
  _gruppe.Add(efi);
}

/// <summary>
/// Unlike the occupation field, the label is always prefixed here. The value is the key of the
/// BT_BerufsstandInfo built from the person, and it stays unset when Create returns null.
/// </summary>
[Conditional("DEBUG")]
public static void AddDebugBeruflicheStellungEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  var efi = BT_BasisEfiFactory.BerufsstandEFI;
  efi.Schluessel = "DebugStellungImBeruf";
  efi.Typ        = null;
  efi.AddNurAnzeigeUndKeinSetter();
  efi.AnzeigeText = "DEBUG => " + efi.AnzeigeText;

  if (_person != null && _person.Berufstaetigkeit != null) {
    var berufsstand = BT_BerufsstandInfo.Create(_person);
    if (berufsstand != null) {
      efi.Wert = berufsstand.Schluessel;
    }
  }
  _gruppe.Add(efi);
}

/// <summary>
/// Starts from GetFamilienstandEfi(_person). The label prefix and the value, taken from the key of
/// BT_FamilienstandInfo.Create, are applied only when the person has a Familienstand.
/// </summary>
[Conditional("DEBUG")]
protected static void AddDebugFamilienstandEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  var efi  = GetFamilienstandEfi(_person);
  efi.Schluessel = "DebugFamilienstand";
  efi.Typ        = null;
  efi.AddNurAnzeigeUndKeinSetter();

  if (_person != null) {
    if (_person.Familienstand != null) {
      efi.AnzeigeText = "DEBUG => " + efi.AnzeigeText;
      var fiu = BT_FamilienstandInfo.Create(_person);
      if (fiu != null)
        efi.Wert = fiu.Schluessel;
    }
  }
  _gruppe.Add(efi);
}

/// <summary>
/// Builds a new string field instead of a factory field and shows the Art of the first partner
/// relationship as text. The label is prefixed whenever the relationship list exists, even when it
/// is empty and no value is set.
/// </summary>
[Conditional("DEBUG")]
protected static void AddDebugPartnerbeziehungEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  var efi = new BT_ErfassungsfeldInfo<string> {
    AnzeigeText = "Partnerbeziehung", 
    Schluessel  = "DebugPartnerbeziehung", 
    Kennzeichen = BT_Kennzeichen.NurAnzeige
  };
  efi.Typ     = null;
  efi.AddNurAnzeigeUndKeinSetter();

  if (_person.Partnerbeziehung != null) {
    var pb = _person.Partnerbeziehung.FirstOrDefault();
    if (pb != null && pb.Art.Wert != null) {
      efi.Wert       = pb.Art.Wert.ToString();
    }
    efi.AnzeigeText = "DEBUG => " + efi.AnzeigeText;
  }
  _gruppe.Add(efi);
}

[Conditional("DEBUG")]
protected static void AddDebugGeburtsdatumEfi(BT_ErfassungsfeldInfo _gruppe, BT_Partner _partner) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  var efi = (BT_ErfassungsfeldInfo)BT_BasisEfiFactory.GeburtsdatumEFI;
  efi.AnzeigeText = "DEBUG => Geburtsdatum";
  efi.PflichtFeld = false;
  efi.AddNurAnzeigeUndKeinSetter();
}

[Conditional("DEBUG")]
protected static void AddDebugNameEfi(BT_ErfassungsfeldInfo _gruppe, BT_Partner _partner) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  // No field is added at all for a missing partner.
  if (_partner == null)
    return;

  // Reuses the NameVermittler factory field and fills it with the partner's name.
  var efi = BT_BasisEfiFactory.NameVermittler;
  efi.AnzeigeText = "DEBUG => Name";
  efi.PflichtFeld = false;
  efi.AddNurAnzeigeUndKeinSetter();
  efi.Wert        = _partner.Name;

  _gruppe.Add(efi);
}

[Conditional("DEBUG")]
protected void AddDebugBundeslandEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;
  // Starts from the field returned by BundeslandEfiHinzufuegen, which is given the group itself,
  // so this method has no explicit Add. The value is the text of the Bundesland from the person's
  // Berufstaetigkeit, if it is present.
  var efi = BundeslandEfiHinzufuegen(_gruppe, _person);
  efi.AnzeigeText = "DEBUG => Bundesland";
  efi.PflichtFeld = false;
  efi.AddNurAnzeigeUndKeinSetter();

  if (_person != null && _person.Berufstaetigkeit != null) {
    if (_person.Berufstaetigkeit.Bundesland != null) {
      efi.Wert = _person.Berufstaetigkeit.Bundesland.ToString();
    }
  }

}

[Conditional("DEBUG")]
protected void AddDebugNettoeinkommenEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  var efi = BT_BasisEfiFactory.EinkommenNettoJahrEFI;
  efi.AnzeigeText = "DEBUG =>" + " " + efi.AnzeigeText;
  efi.PflichtFeld = false;
  efi.AddNurAnzeigeUndKeinSetter();
  // The value is the yearly net income from GetNettoAnno.
  efi.Wert        = _person.GetNettoAnno();
  _gruppe.Add(efi);
}

/// <summary>
/// Appends the partner ID to an existing label, for example "Name" with PartnerID 42 becomes "Name
/// (PartnerID 42)". Nothing changes when the person or the ID is null.
/// </summary>
[Conditional("DEBUG")]
public static void ErgaenzePartnerIdimAnzeigetextDebug(BT_ErfassungsfeldInfo _efi, BT_Person _person) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  if (_person != null && _person.PartnerID != null) {
    _efi.AnzeigeText += " (PartnerID " + _person.PartnerID + ")";
  }
}

/// <summary>
/// Same as the partner variant, for example "Tarif" with ID 7 becomes "Tarif (Produkt-ID 7)".
/// </summary>
[Conditional("DEBUG")]
public static void ErgaenzeProduktbausteinIdimAnzeigetextDebug(BT_ErfassungsfeldInfo _efi, BT_Produktbaustein _produktbaustein) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  if (_produktbaustein != null && _produktbaustein.ID != null) {
    _efi.AnzeigeText += " (Produkt-ID " + _produktbaustein.ID + ")";
  }
}

#region Debuginfo im Form
[Conditional("DEBUG")]
public static void DebugVersicherungsnehmerHinzufuegen(List<BT_ErfassungsfeldInfo> _liste, BT_TAA _taa) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  // The policyholder group is added to the list before the policyholder is checked. If
  // GetVersicherungsnehmerAlsPerson returns null, the group stays in the list and its child fields
  // are not adjusted.
  BT_ErfassungsfeldInfo gruppe = BT_BasisEfiFactory.GruppeVersicherungsnehmer;
  gruppe.Schluessel = "GruppeVersicherungsnehmerDebug";
  gruppe.AnzeigeText = "DEBUG =>" + " " + gruppe.AnzeigeText;
  _liste.Add(gruppe);
 
  var vpart = _taa.GetVersicherungsnehmerAlsPerson();
  if (vpart == null)
    return;
  var efiGeburtsdatum = BT_BasisEfiFactory.GeburtsdatumEFI;


  // Each child field becomes display-only, gets the debug prefix and loses its min value, max
  // value and required flag.
  foreach (var efi in gruppe.KindInfos)
  {
    efi.AddNurAnzeigeUndKeinSetter(); 
    efi.AnzeigeText = "DEBUG =>" + " " + efi.AnzeigeText;
    efi.SetMinWert(null);
    efi.SetMaxWert(null);
    efi.PflichtFeld = false;
  }
}

[Conditional("DEBUG")]
protected void DebugGruppeBenutzerHinzufuegen(List<BT_ErfassungsfeldInfo> _liste) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  // Shows the current user's control group under a debug key, plus a field with a role name.
  var benutzer = AktuellerBenutzer;
  var gruppe = GetGruppeBenutzersteuerung();
  gruppe.Schluessel = "GruppeBenutzerDebug";
  gruppe.AnzeigeText = "DEBUG =>" + " " + gruppe.AnzeigeText;
  _liste.Add(gruppe);

  var rolleInfo = new BT_ErfassungsfeldInfo<string>
  {
    Schluessel = "Rollenname",
    AnzeigeText = "Rollenname",
    UpdateNoetig = false,
    PflichtFeld = false,
    Kennzeichen = BT_Kennzeichen.NurAnzeige
  };
  // Uses the name of the last role in the list. For example, roles [Sachbearbeiter, Admin] give
  // "Admin". With no user, no role list or an empty list, the value is "nicht vorhanden".
  rolleInfo.Wert = (benutzer != null && benutzer.Rollen != null && benutzer.Rollen.Count > 0) ? benutzer.Rollen.LastOrDefault().Name : "nicht vorhanden";
  gruppe.Add(rolleInfo);

  // Same child adjustment as for the policyholder group, applied to every field in KindInfos.
  foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
  {
    efi.AddNurAnzeigeUndKeinSetter(); 
    efi.AnzeigeText = "DEBUG =>" + " " + efi.AnzeigeText;
    efi.SetMinWert(null);
    efi.SetMaxWert(null);
    efi.PflichtFeld = false;
  }
}

[Conditional("DEBUG")]
public static void DebugPartnerListeHinzufuegen(List<BT_ErfassungsfeldInfo> _liste, BT_TAA _taa) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;

  // Adds a top-level group with a fixed debug key and label.
  var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDebugPartnerListe", "DEBUG => BiPRO-PartnerListe");
  _liste.Add(gruppe);

  for (var index = 0; index < _taa.Partner.Count; index++)
  {
    var partner = _taa.Partner[index];
  }
  foreach (var efi in gruppe.KindInfos)
  {
    efi.SetMinWert(null);
    efi.SetMaxWert(null);
    efi.PflichtFeld = false;
  }
}

/// <summary>
/// Adds a bold heading per partner. Its key carries the index, so index 2 gives
/// "DebugPartnerUeberschrift2" and several partners get distinct keys.
/// </summary>
[Conditional("DEBUG")]
protected static void AddDebugPartnerDaten(BT_ErfassungsfeldInfo _gruppe, BT_Partner _partner, int _index = 0) {
  // abschalten für Produktivcode
  if (NoDebugShit())
    return;
  if (_partner == null)
    return;

  var deubgGruppe = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("DebugPartnerUeberschrift" + _index, "Partner");
  _gruppe.Add(deubgGruppe);
  var partnerPerson = _partner as BT_Person;
  var partnerJp     = _partner as BT_JuristischePerson;

  // A person gets the label "Partner ist BT_Person 17" and returns early. The legal-entity check
  // is reached only for non-persons, and any other partner type keeps the plain label "Partner".
  if (partnerPerson != null) {
    deubgGruppe.AnzeigeText += " ist " + "BT_Person" + " " + _partner.PartnerID;
    return;
  }
  if (partnerJp != null) {
    deubgGruppe.AnzeigeText += " ist " + "BT_JuristischePerson" + " " + _partner.PartnerID;
  }
}

#endregion
#endregion

/// <summary>
/// Returns null unless there is an application and additional forms are needed.
/// </summary>
public BT_ErfassungsfeldInfo GetExpanderZusatzformulareAushaendigen(BT_Partner _partner, BT_Antrag _antrag, bool _zusatzformulareBenoetigt) {
  if (_antrag != null && _zusatzformulareBenoetigt) {
    var expanderZusatzformulareAushaendigung = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderZusatzFormulareaushaendigen", "Formulare zum Antrag");
    BT_ErfassungsfeldInfo bt_ErfassungsfeldInfo = null;
    // The hand-over form is set to Ausdruck_02 before
    // BT_FormDerAushaendigungZusatzformulare.Create reads the application. When Create returns
    // null, the expander is returned empty.
    _antrag.ZusatzformulareUebergabeform = BT_ST_BedingungUebergabeform.Ausdruck_02;
    if (BT_FormDerAushaendigungZusatzformulare.Create(_antrag) != null) {
        var efiZusatzFormulareVerschluseln = BT_ErfassungsfeldFabrik.InfoBool("ZusatzformulareVerschluesseln");
        efiZusatzFormulareVerschluseln.AnzeigeText = "Formulare verschlüsseln"; 
        efiZusatzFormulareVerschluseln.PflichtFeld = false;
        efiZusatzFormulareVerschluseln.StandardWert = false;
        // The encryption checkbox and the password field read and write the application through
        // the Obj accessors below.
        efiZusatzFormulareVerschluseln.AddTo(expanderZusatzformulareAushaendigung, _antrag, GetWertAntragObj, SetWertAntragObj);
        var efiZusatzFormulareVerschluseln2 = BT_ErfassungsfeldFabrik.InfoString("ZusatzformulareKennwort", "Kennwort zur Verschlüsselung");
        efiZusatzFormulareVerschluseln2.PflichtFeld = true;
        // The password must be 6 to 30 characters long and is required by default.
        efiZusatzFormulareVerschluseln2.Min = "6";
        efiZusatzFormulareVerschluseln2.Max = "30";
        efiZusatzFormulareVerschluseln2.AddTo(expanderZusatzformulareAushaendigung, _antrag, GetWertAntragObj, SetWertAntragObj);

        // While encryption is not true (false or null), the password field gets the Nur_Pruefen
        // flag.
        if (Antrag.ZusatzFormulareVerschluesseln != true) {
          efiZusatzFormulareVerschluseln2.AddKennzeichen(BT_Kennzeichen.Nur_Pruefen);
        }

        // The condition compares the encryption checkbox with true using Ungleich. When it holds
        // (unchecked or null), the true branch makes the password optional. Once the box is
        // checked, the false branch makes the password required again. The password field is also
        // named in AddUnsichtbarSetterNichtAufrufen for this condition.
        BT_BedingungGenerator bedingung = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen("ZusatzformulareVerschluesseln", BT_Vergleich.Ungleich, true, new[] { "ZusatzformulareKennwort" });
        bedingung.AnweisungenTrue.Add(new BT_Anweisung("ZusatzformulareKennwort", BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false));
        bedingung.AnweisungenFalse.Add(new BT_Anweisung("ZusatzformulareKennwort",  BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true));
        expanderZusatzformulareAushaendigung.AddBedingung(bedingung);

        // The PDF button is added only on this path, because bt_ErfassungsfeldInfo otherwise stays
        // null.
        bt_ErfassungsfeldInfo = GetButtonOhnePruefungZeile(BT_Typ.ButtonDruckenPdf, "PDF anzeigen");
      }
      if (bt_ErfassungsfeldInfo != null) {
        expanderZusatzformulareAushaendigung.Add(bt_ErfassungsfeldInfo);
      }
      return expanderZusatzformulareAushaendigung;
    }
  return null;
}

/// <summary>
/// Returns null if the product or the attachment info is missing.
/// </summary>
public BT_ErfassungsfeldInfo<bool?> GetEfiAnlageZumAntrag(BT_AnlagenZumAntragInfo _anlagenZumAntragInfo, BT_Produkt _produkt, bool _vorbelegung = false) {
  if (_produkt == null)
    return null;
  if (_anlagenZumAntragInfo == null)
    return null;

  var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung(_anlagenZumAntragInfo.DruckstueckNummer, _anlagenZumAntragInfo.AnzeigeText, _vorbelegung);
  efi.AnzeigeText = efi.Schluessel + " " + efi.AnzeigeText; // hier ist ein eindeutiger Schlüssel wichtig, um in GetWert/SetWert zu wissen wovon dieses EfiBoolCheckbox ist
  var dadokAnforderungen = Daten.Dokumentanforderungen(_anlagenZumAntragInfo.DruckstueckNummer, _produkt.ID).ToList();
  SortiereDokumente(dadokAnforderungen);
  // The checkbox is ticked when the data layer returns at least one document requirement for this
  // print number and product ID.
  efi.Wert = dadokAnforderungen.Any();

  return efi;
}

/// <summary>
/// Adapts GetWertAntrag to an object-typed getter. A null object passes through and yields null.
/// Any object that is not a BT_Antrag is logged under Biprosteuerung and thrown as a BT_Exception.
/// </summary>
public static object GetWertAntragObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _antrag) {
  var antrag = _antrag as BT_Antrag;
  if (_antrag != null && antrag == null) {
    var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertantrag benötigt BT_Antrag"), null);
    Log4BT.Fehler(BT_LogBereich.Biprosteuerung, ex, "getWertantrag benötigt BT_Antrag");
    throw ex;
  }
  return GetWertAntrag(_erfassungsfeldInfo, antrag);
}

/// <summary>
/// Dispatches on the field key. For example, "ZusatzformulareKennwort" returns PdfSchluessel2. A
/// null field, a null application or an unknown key returns null.
/// </summary>
public static object GetWertAntrag(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Antrag _antrag) {
  if (_erfassungsfeldInfo == null) {
    return null;
  }
  if (_antrag == null) {
    return null;
  }
  switch (_erfassungsfeldInfo.Schluessel) {
    case "FormDerAushaendigungZusatzformulare":
      return BT_FormDerAushaendigungZusatzformulare.GetFormDerAushaendigung(_antrag);
    case "FormDerAushaendigung":
      return BT_FormDerAushaendigung.GetFormDerAushaendigung(_antrag);
    case "AngebotVerschluesseln":
      return _antrag.AngebotVerschluesseln;
    case "PasswortEmailVersandVollstaendigeUnterlagenVVG":
      return _antrag.PdfSchluessel1;
    case "ZusatzformulareVerschluesseln":
      return _antrag.ZusatzFormulareVerschluesseln;
    case "ZusatzformulareKennwort":
      return _antrag.PdfSchluessel2;
    case "VersandMitStandardtext":
      return _antrag.StandardtextVerwenden;
    case "SonstigeFormDerAushaendigung":
      return _antrag.SonstigeUebergabeform;
    case "MittelherkuftZweckDesVertragsabschlusses":
      return _antrag.ZweckDerVersicherung;
    case "MittelherkuftGrundDerVertragskonstellation":
      return _antrag.AbschlussGrund;
    case "MittelherkuftWeitereVersicherungen":
      // Takes the first pre-existing or side insurance that has a purpose description and returns
      // that description, or null if there is none.
      var vnv = _antrag.VorNebenVersicherung.FirstOrDefault(a => a.BeschreibungZweck != null);
      return vnv == null ? null : vnv.BeschreibungZweck;
    default:
      return null;
  }
}

/// <summary>
/// Setter counterpart of GetWertAntragObj with the same type check. A null object is passed on to
/// SetWertAntrag as null.
/// </summary>
public static void SetWertAntragObj(BT_ErfassungsfeldInfo _info, object _antrag) {
  var antrag = _antrag as BT_Antrag;
  if (_antrag != null && antrag == null) {
    var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "setWertAntrag benötigt BT_Antrag"), null);
    Log4BT.Fehler(BT_LogBereich.Biprosteuerung, ex, "setWertAntrag benötigt BT_Antrag");
    throw ex;
  }
  SetWertAntrag(_info, antrag);
}
}
#endregion
}
