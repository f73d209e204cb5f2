/*
 * Wraps one DatenTelefonverkaufKranken CSV row and offers separate getters for the policyholder
 * (VN fields) and the insured person (VP fields). Names, address parts, position and agency number
 * are passed through KrankenDatenUtil.GetGültigenWert with a property name and a BiPRO type.
 * Contact, payment, tariff and sales values are returned exactly as read. GetPartneranschriftVN
 * and GetPartneranschriftVP each put together one private address from their side's getters.
 * GetAnrufdatum combines the separate call date and call time columns into one value.
 */
using System;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Daten {
  /// <summary>
  /// Kapselt die Daten zu einer Person mit gleichen Schlüsselbezeichnern.
  /// </summary>
  internal sealed class DatenTelefonverkaufHelper {
    /// <summary>
    /// Set to Person.Vn by default in the constructor and changeable later through SetPerson.
    /// </summary>
    private Person _person;
    private readonly DatenTelefonverkaufKranken _kundenDaten;

    /// <summary>
    /// A null row is rejected here, so none of the getters check _kundenDaten again.
    /// </summary>
    public DatenTelefonverkaufHelper(DatenTelefonverkaufKranken kundenDaten, Person person = Person.Vn) {
      if(kundenDaten==null)
        throw new ArgumentNullException("kundenDaten");
      _kundenDaten = kundenDaten;
      _person = person;
    }

    /// <summary>
    /// A missing Pos stays null. Otherwise its ToString text is passed on as the BT_Partner
    /// "Ordnungsnummer".
    /// </summary>
    public string GetPosition() {
      string pos = null;
      if(_kundenDaten.Pos.HasValue){
        pos = _kundenDaten.Pos.ToString();
      }
      return KrankenDatenUtil.GetGültigenWert("Ordnungsnummer",typeof(BT_Partner), pos);
    }

    /// <summary>
    /// Only replaces the stored person type. None of the getters shown take a person argument,
    /// because each side has its own VN or VP method.
    /// </summary>
    public void                       SetPerson(Person typ) {
      _person = typ;
    }

    public BT_ST_Anredeschluessel?    GetAnredeVN() {
      return _kundenDaten.VN_Anrede;
    }

    public BT_ST_Anredeschluessel?    GetAnredeVP() {
      return _kundenDaten.VP_Anrede;
    }

    /// <summary>
    /// The gender is derived from the VN salutation alone, and GetGeschlechtVP does the same with
    /// the VP salutation.
    /// </summary>
    public BT_ST_Geschlecht?          GetGeschlechtVN() {
      return KrankenDatenUtil.GetGeschlecht(GetAnredeVN());
    }

    public BT_ST_Geschlecht?          GetGeschlechtVP() {
      return KrankenDatenUtil.GetGeschlecht(GetAnredeVP());
    }

    public string                     GetTitelVN() {
      return KrankenDatenUtil.GetGültigenWert("Titel",  typeof(BT_Person), _kundenDaten.VN_Titel);
    }

    public string                     GetTitelVP() {
      return KrankenDatenUtil.GetGültigenWert("Titel",  typeof(BT_Person), _kundenDaten.VP_Titel);
    }

    public string                     GetNameVN() {
      return KrankenDatenUtil.GetGültigenWert("Name",   typeof(BT_Person), _kundenDaten.VN_Nachname);
    }

    public string                     GetNameVP() {
      return KrankenDatenUtil.GetGültigenWert("Name",   typeof(BT_Person), _kundenDaten.VP_Nachname);
    }

    public string                     GetVornameVN() {
      return KrankenDatenUtil.GetGültigenWert("Vorname",typeof(BT_Person), _kundenDaten.VN_Vorname);
    }

    public string                     GetVornameVP() {
      return KrankenDatenUtil.GetGültigenWert("Vorname",typeof(BT_Person), _kundenDaten.VP_Vorname);
    }

    private string                    GetAdresszusatzVN() {
      return KrankenDatenUtil.GetGültigenWert("Adresszusatz", typeof(BT_Partneranschrift), _kundenDaten.VN_Adresszusatz);
    }

    private string                    GetAdresszusatzVP() {
      return KrankenDatenUtil.GetGültigenWert("Adresszusatz", typeof(BT_Partneranschrift), _kundenDaten.VP_Adresszusatz);
    }

    public string                     GetStraßeVN() {
      return KrankenDatenUtil.GetGültigenWert("Strasse",typeof(BT_Adresse), _kundenDaten.VN_Straße);
    }

    public string                     GetStraßeVP() {
      return KrankenDatenUtil.GetGültigenWert("Strasse",typeof(BT_Adresse), _kundenDaten.VP_Straße);
    }

    public string                     GetHausnummerVN() {
      return KrankenDatenUtil.GetGültigenWert("Hausnummer",typeof(BT_Adresse), _kundenDaten.VN_Hausnummer);
    }

    public string                     GetHausnummerVP() {
      return KrankenDatenUtil.GetGültigenWert("Hausnummer",typeof(BT_Adresse), _kundenDaten.VP_Hausnummer);
    }

    public string                     GetPostleitzahlVN() {
      return KrankenDatenUtil.GetGültigenWert("Postleitzahl",typeof(BT_Adresse), _kundenDaten.VN_PLZ);
    }

    public string                     GetPostleitzahlVP() {
      return KrankenDatenUtil.GetGültigenWert("Postleitzahl",typeof(BT_Adresse), _kundenDaten.VP_PLZ);
    }

    public string                     GetOrtVN() {
      return KrankenDatenUtil.GetGültigenWert("Ort",typeof(BT_Adresse), _kundenDaten.VN_Wohnort);
    }

    public string                     GetOrtVP() {
      return KrankenDatenUtil.GetGültigenWert("Ort",typeof(BT_Adresse), _kundenDaten.VP_Wohnort);
    }

    private static BT_ST_Laenderkennzeichen GetLand() {
      return BT_ST_Laenderkennzeichen.Deutschland_D;
    }

    public DateTime?                  GetGeburtsdatumVN() {
      return _kundenDaten.VN_Geburtsdatum;
    }

    public DateTime?                  GetGeburtsdatumVP() {
      return _kundenDaten.VP_Geburtsdatum;
    }

    /// <summary>
    /// The email and phone values skip GetGültigenWert and can be returned as null or unchecked
    /// text.
    /// </summary>
    public string                     GetEmailVN() {
      return _kundenDaten.VN_Email;
    }

    public string                     GetTelefonVN() {
      return _kundenDaten.VN_Telefon;
    }

    public DateTime?                  GetVersicherungsbeginn() {
      return _kundenDaten.Versicherungsbeginn;
    }

    /// <summary>
    /// The payment method, payment frequency, bank and account holder are raw CSV strings with no
    /// mapping to BiPRO types.
    /// </summary>
    public string                     GetZahlweg() {
      return _kundenDaten.Zahlweg;
    }

    public string                     GetZahlweise() {
      return _kundenDaten.Zahlweise;
    }

    /// <summary>
    /// Returns null when the row has no call date. Otherwise it adds the hour and minute of
    /// Anrufzeit to the date. For example, a date at midnight plus an Anrufzeit of 14:35 gives
    /// 14:35 on that day. If Anrufzeit failed to parse, it is DateTime.MinValue, which adds 0 hours
    /// and 0 minutes and leaves the date unchanged.
    /// </summary>
    public DateTime?                  GetAnrufdatum() {
      if(!_kundenDaten.Anrufdatum.HasValue)
        return null;
      var datum = _kundenDaten.Anrufdatum ?? DateTime.Now;
      var zeit = GetAnrufzeit();
      var h = zeit.Hour;
      var m = zeit.Minute;
      datum=datum.AddHours(h);
      datum = datum.AddMinutes(m);
      return datum;
    }

    /// <summary>
    /// Only the hour and minute of this value are meaningful, because the column is read with
    /// DateTimeKonvertiererHHmm.
    /// </summary>
    public DateTime                   GetAnrufzeit() {
      return _kundenDaten.Anrufzeit;
    }

    public string                     GetTarife() {
      return _kundenDaten.Tarife;
    }

    public string                     GetZALRORIX() {
      return _kundenDaten.ZALRORIX;
    }

    /// <summary>
    /// Agenturnummer must not be null, because Replace is called on it. Slashes are removed, so
    /// "123/45/6789" becomes "123456789" before it is passed on as "VermittlernummerVU".
    /// </summary>
    public string                     GetAgenturnummer() {
      var wert = _kundenDaten.Agenturnummer.Replace("/", "");
      if(wert.Length==11 && wert.Contains("\\/")) {
        wert = _kundenDaten.Agenturnummer.Substring(0,3) + 
               _kundenDaten.Agenturnummer.Substring(4,2) +
               _kundenDaten.Agenturnummer.Substring(7, 4);
      }
      return KrankenDatenUtil.GetGültigenWert("VermittlernummerVU",typeof(BT_Vermittler), wert);
    }

    public string                     GetAntragsnummer() {
      return _kundenDaten.Antragsnummer;
    }

    public string                     GetTelefonverkaeufer() {
      return _kundenDaten.Telefonverkaeufer;
    }

    public string                     GetBank() {
      return _kundenDaten.Bank;
    }

    public string                     GetKontoinhaber() {
      return _kundenDaten.Kontoinhaber;
    }

    /// <summary>
    /// Looks up the occupation name for the fixed key, and falls back to the key registered for
    /// "Unbekannt". If neither lookup succeeds, no occupation is set and the method may return
    /// null.
    /// </summary>
    public BT_Berufstaetigkeit        GetBeruf() {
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
      // The employed status is only applied when one of the lookups has created a
      // Berufstaetigkeit.
      if(person.Berufstaetigkeit != null)
        person.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
      return person.Berufstaetigkeit;
    }

    /// <summary>
    /// Builds the private address from the VN getters only, with the country fixed to
    /// Deutschland_D.
    /// </summary>
    public BT_Partneranschrift GetPartneranschriftVN() {
      var pa = new BT_Partneranschrift { ArtID = BT_ST_Anschriftart.Privatanschrift, Adresszusatz = GetAdresszusatzVN() };
      pa.Strasse = GetStraßeVN();
      pa.Hausnummer = GetHausnummerVN();
      pa.Postleitzahl = GetPostleitzahlVN();
      pa.Ort = GetOrtVN();
      pa.Land = GetLand();
      return pa;
    }

    /// <summary>
    /// Same as GetPartneranschriftVN, but every part comes from the VP getters.
    /// </summary>
    public BT_Partneranschrift GetPartneranschriftVP() {
      var pa = new BT_Partneranschrift { ArtID = BT_ST_Anschriftart.Privatanschrift, Adresszusatz = GetAdresszusatzVP() };
      pa.Strasse = GetStraßeVP();
      pa.Hausnummer = GetHausnummerVP();
      pa.Postleitzahl = GetPostleitzahlVP();
      pa.Ort = GetOrtVP();
      pa.Land = GetLand();
      return pa;
    }

    /// <summary>
    /// Always returns Deutschland_D, whatever is in the row.
    /// </summary>
    public BT_ST_Laenderkennzeichen GetStaatsangehoerigkeit() {
      return BT_ST_Laenderkennzeichen.Deutschland_D;
    }
  }
}
