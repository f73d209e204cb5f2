/*
 * Wraps one DatenBetrieblicheKrankenSyvizo record and hands its values out in BiPRO types. Most
 * string values pass through KrankenDatenUtil.GetGültigenWert together with a property name and a
 * BiPRO type. Dates and the salutation are returned as stored. GetPartneranschrift puts together
 * the private getters for the address parts. The country and nationality are fixed to
 * Deutschland_D. The occupation comes from a fixed lookup key and does not depend on the record at
 * all.
 */
using System;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten {
  internal sealed class DatenBetrieblicheKrankenSyvizoHelper {
    private readonly DatenBetrieblicheKrankenSyvizo _kundenDaten;

    /// <summary>
    /// A null record is rejected here, so every getter can read _kundenDaten without checking it.
    /// </summary>
    public DatenBetrieblicheKrankenSyvizoHelper(DatenBetrieblicheKrankenSyvizo kundenDaten) {
      if(kundenDaten==null)
        throw new ArgumentNullException("kundenDaten");
      _kundenDaten = kundenDaten;
    }

    /// <summary>
    /// A missing Pos stays null. Otherwise the nullable double's ToString gives the text that is
    /// passed on as the BT_Partner "Ordnungsnummer".
    /// </summary>
    public string GetPosition() {
      string pos = null;
      if(_kundenDaten.Pos.HasValue){
        pos = _kundenDaten.Pos.ToString();
      }
      return KrankenDatenUtil.GetGültigenWert("Ordnungsnummer",typeof(BT_Partner), pos);
    }

    public BT_ST_Anredeschluessel?  GetAnrede() {
      return _kundenDaten.Anrede;
    }

    /// <summary>
    /// The gender is derived only from the salutation, so a null salutation is passed into
    /// GetGeschlecht unchanged.
    /// </summary>
    public BT_ST_Geschlecht?       GetGeschlecht() {
      return KrankenDatenUtil.GetGeschlecht(GetAnrede());
    }

    public string                  GetTitel() {
      return KrankenDatenUtil.GetGültigenWert("Titel",  typeof(BT_Person), _kundenDaten.Titel);
    }

    public string                  GetName() {
      return KrankenDatenUtil.GetGültigenWert("Name",   typeof(BT_Person), _kundenDaten.Nachname);
    }

    public string                  GetVorname() {
      return KrankenDatenUtil.GetGültigenWert("Vorname",typeof(BT_Person), _kundenDaten.Vorname);
    }

    private string                 GetAdresszusatz() {
      return KrankenDatenUtil.GetGültigenWert("Adresszusatz", typeof(BT_Partneranschrift), _kundenDaten.Adresszusatz);
    }

    public string                  GetStraße() {
      return KrankenDatenUtil.GetGültigenWert("Strasse",typeof(BT_Adresse), _kundenDaten.Straße);
    }

    private string                 GetHausnummer() {
      return KrankenDatenUtil.GetGültigenWert("Hausnummer",typeof(BT_Adresse), _kundenDaten.Hausnummer);
    }

    public string                  GetPostleitzahl() {
      return KrankenDatenUtil.GetGültigenWert("Postleitzahl",typeof(BT_Adresse), _kundenDaten.Plz);
    }

    private string                 GetOrt() {
      return KrankenDatenUtil.GetGültigenWert("Ort",typeof(BT_Adresse), _kundenDaten.Wohnort);
    }

    private static BT_ST_Laenderkennzeichen GetLand() {
      return BT_ST_Laenderkennzeichen.Deutschland_D;
    }

    public DateTime?               GetGeburtsdatum() {
      return _kundenDaten.Geburtsdatum;
    }

    public DateTime?               GetFirmeneintritt() {
      return _kundenDaten.Firmeneintritt;
    }

    public string                  GetPersonalnummer() {
      return KrankenDatenUtil.GetGültigenWert("Personalnummer", typeof(BT_Berufstaetigkeit), _kundenDaten.Personalnummer);
    }

    public DateTime?               GetVersicherungsbeginn() {
      return _kundenDaten.Versicherungsbeginn;
    }

    /// <summary>
    /// Agentur must not be null, because Replace is called on it. Slashes are stripped, so "12/34"
    /// becomes "1234" before the value is passed on as "VermittlernummerVU".
    /// </summary>
    public string                  GetAbschlussagentur() {
      var wert = _kundenDaten.Agentur.Replace("/", "");
      return KrankenDatenUtil.GetGültigenWert("VermittlernummerVU",typeof(BT_Vermittler),wert);
    }

    /// <summary>
    /// Reads the same Agentur field and strips it the same way as GetAbschlussagentur, so both
    /// agency values are always identical.
    /// </summary>
    public string                  GetBetreuungsagentur() {
      var wert = _kundenDaten.Agentur.Replace("/","");
      return KrankenDatenUtil.GetGültigenWert("VermittlernummerVU",typeof(BT_Vermittler),wert);
    }

    /// <summary>
    /// Looks up the occupation name for the fixed key. If that gives nothing, it falls back to the
    /// key registered for "Unbekannt". If both lookups come up empty, nothing is set on the person,
    /// so Berufstaetigkeit may be null and null is returned.
    /// </summary>
    public BT_Berufstaetigkeit     GetBeruf() {
      var person = new BT_Person();
      var std = "9991001";
      var beruf = BT_Berufkriterien.GetBerufZuSchluessel(std);
      if(!string.IsNullOrWhiteSpace(beruf)) {
        person.SetKVBerufsschluessel(std);
        person.SetKVBeruf(beruf);
      } else {
        std = BT_Berufkriterien.GetBerufsschluessel(beruf = "Unbekannt");
        if(!string.IsNullOrWhiteSpace(std)) {
          person.SetKVBerufsschluessel(std);
          person.SetKVBeruf(beruf);
        }
      }
      // StellungImBeruf can only be set when one of the lookups created a Berufstaetigkeit.
      if(person.Berufstaetigkeit != null)
        person.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
      return person.Berufstaetigkeit;
    }

    /// <summary>
    /// Always creates a private address. Each part comes from the private getters, and the country
    /// is fixed to Deutschland_D by GetLand.
    /// </summary>
    public BT_Partneranschrift  GetPartneranschrift() {
      var pa = new BT_Partneranschrift { ArtID = BT_ST_Anschriftart.Privatanschrift, Adresszusatz = GetAdresszusatz() };
      pa.Strasse = GetStraße();
      pa.Hausnummer = GetHausnummer();
      pa.Postleitzahl = GetPostleitzahl();
      pa.Ort = GetOrt();
      pa.Land = GetLand();
      return pa;
    }

    public BT_ST_Laenderkennzeichen GetStaatsangehoerigkeit() {
      return BT_ST_Laenderkennzeichen.Deutschland_D;
    }
  }
}
