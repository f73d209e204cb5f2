using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Schnittstelle
{
  /// <summary>
  /// The KnownType list names every closed generic subtype and the two enums that may travel in
  /// place of this base type; a DataContractSerializer rejects any subtype not listed here.
  /// </summary>
  [DataContract(Namespace = "urn:x-evrador.de:bt:calnedex")]
  [XmlType(TypeName = "BT_ErfassungsfeldInfo", Namespace = "urn:x-evrador.de:bt:calnedex")]
  [KnownType(typeof(BT_ErfassungsfeldInfo<string>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<DateTime?>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<bool?>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<int?>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<decimal?>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<bool>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<int>))]
  [KnownType(typeof(BT_ErfassungsfeldInfo<DateTime>))]
  [KnownType(typeof(BT_Kennzeichen))]
  [KnownType(typeof(BT_Typ))]
  [Serializable]
  public class BT_ErfassungsfeldInfo : INotifyPropertyChanged
  {
    #region  Fields

    string m_schluessel;
    bool m_updateNoetig;
    bool m_pflichtFeld;
    string m_anzeigeText;
    string m_einheit;
    bool? m_optional;
    string m_tooltip;

    BT_Typ? m_typ;

    /// <summary>
    /// Left null until first read; KindInfos creates the list lazily, so a reader never sees null
    /// from the property.
    /// </summary>
    List<BT_ErfassungsfeldInfo> m_kindInfos = null;

    BT_Kennzeichen? m_kennzeichen;

    /// <summary>
    /// The parent link is not serialized, so after deserialization it stays null until Add sets it
    /// again.
    /// </summary>
    BT_ErfassungsfeldInfo m_elternInfo = null;

    // Eigene Liste mit weiteren Bedingungen (wo darf etwas nicht liegen) im Format "efiName;Operator;WertAlsString"
    List<Tuple<string, string, string>> m_bedingungen = null;

    /// <summary>
    /// Datenpaar-Liste mit beliebigen string-Paaren. Werden genutzt, um Beandwortungen an den EFI zu übergeben.
    /// </summary>
    List<BT_AuswahlEintrag<string>> m_datenPaare;

    /// <summary> Läuft mit dem Key mit. </summary>
    string m_uid;

    /// <summary> ggf. nicht die Standardsetting-Methode verwenden sondern diese(String). </summary>
    string m_setWertMethode;

    /// <summary> Die ID eines extra Objektes, das dem EFI zugeordnet ist. </summary>
    string m_objektId = null;

    #endregion 

    #region Constructor

    /// <summary>
    /// Konstruktor für dynamische EFIs, die vorhandene Felder beschreiben.
    /// </summary>
    /// <param name="_schluessel">Der Schlüssel darf nicht mit dem eines Systemeigenen EFIs kollidieren.</param>
    /// <param name="_anzeigeText">Der anzuzeigende Text.</param>
    public BT_ErfassungsfeldInfo(string _schluessel, string _anzeigeText)
    {
      this.m_pflichtFeld = false;
      this.m_updateNoetig = false;

      this.m_schluessel = _schluessel;
      this.m_anzeigeText = _anzeigeText;
    }

    /// <summary>
    /// ggf. für Sonderfälle
    /// </summary>
    public BT_ErfassungsfeldInfo(string _schluessel)
    {
      this.m_pflichtFeld = false;
      this.m_updateNoetig = false;

      this.m_schluessel = _schluessel;

      // Only this constructor derives the Uid; the two-argument and parameterless constructors
      // leave it null until Schluessel is set.
      this.ErzeugeUidAusEfiSchluessel();

    }

    /// <summary>
    /// ggf. für Sonderfälle
    /// </summary>
    public BT_ErfassungsfeldInfo()
    {
      this.m_pflichtFeld = false;
      this.m_updateNoetig = false;

    }
    #endregion Constructor

    #region UID-Erzeugung

    /// <summary>
    /// Erzeugt aus dem Schlüssel die Uid ohne Leer- und Sonderzeichen.
    /// </summary>
    public void ErzeugeUidAusEfiSchluessel()
    {
      // With no key there is nothing to derive, and an existing Uid is kept.
      if (string.IsNullOrEmpty(this.m_schluessel))
        return;

      // Gar nicht erst nochmal versuchen
      if (!string.IsNullOrEmpty(this.m_uid))
        if (this.m_uid == this.m_schluessel)
          return;

      // Example: " Beitrag (mtl.) ä" becomes "Beitrag_mtl_ae": trim, drop punctuation, spell out
      // umlauts, spaces to underscores. Only lower-case ö and ü and upper-case Ä and Ü are
      // replaced, so "Ö" passes through unchanged.
      string trimmedString = this.m_schluessel.Trim();

      trimmedString = trimmedString.Replace(@"?", "");
      trimmedString = trimmedString.Replace(@"'", "");

      trimmedString = trimmedString.Replace(@"ß", "ss");
      trimmedString = trimmedString.Replace(@"ä", "ae");
      trimmedString = trimmedString.Replace(@"ö", "oe");
      trimmedString = trimmedString.Replace(@"ü", "ue");
      trimmedString = trimmedString.Replace(@"Ü", "Ue");
      trimmedString = trimmedString.Replace(@"Ä", "Ae");

      trimmedString = trimmedString.Replace(@":", "");
      trimmedString = trimmedString.Replace(@".", "");
      trimmedString = trimmedString.Replace(@";", "");
      trimmedString = trimmedString.Replace(@"=", "");
      trimmedString = trimmedString.Replace(@",", "");
      trimmedString = trimmedString.Replace(@"(", "");
      trimmedString = trimmedString.Replace(@")", "");
      trimmedString = trimmedString.Replace(@"[", "");
      trimmedString = trimmedString.Replace(@"]", "");
      trimmedString = trimmedString.Replace(@"/", "");
      // Spaces turn into underscores only after trimming, so leading and trailing blanks never
      // become underscores.
      trimmedString = trimmedString.Replace(@" ", "_");
      trimmedString = trimmedString.Replace(@"-", "");
      trimmedString = trimmedString.Replace(@"*", "");
      trimmedString = trimmedString.Replace(@">", "");
      trimmedString = trimmedString.Replace(@"+", "");
      trimmedString = trimmedString.Replace(@"<", "");
      trimmedString = trimmedString.Replace(@"%", "");
      this.m_uid = trimmedString;
    }

    #endregion UID-Erzeugung

    #region Public Properties

    /// <summary>
    /// Der BT_ErgebnisHistorie-Key.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Schluessel", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string Schluessel
    {
      get
      {
        return this.m_schluessel;
      }

      set
      {
        // A reference check, not value equality: an equal but distinct string still counts as a
        // change, recomputes the Uid and raises the event.
        if (ReferenceEquals(this.m_schluessel, value))
          return;

        this.m_schluessel = value;
        // The Uid is recomputed before the event fires, so handlers of "Schluessel" already see
        // the new Uid. This assignment writes the field directly and raises no "Uid" event.
        this.ErzeugeUidAusEfiSchluessel();
        this.RaisePropertyChanged("Schluessel");
      }
    }

    /// <summary>
    /// Zeigt an, ob beim Neu Laden des BT_Vorgang Werte gelesen werden müssen. True, wenn z.B. Abhängigkeiten zu anderen BT_ErfassungsfeldInfo bestehen.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "UpdateNoetig", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public bool UpdateNoetig
    {
      get
      {
        return this.m_updateNoetig;
      }
      set
      {
        if (this.m_updateNoetig.Equals(value))
          return;

        this.m_updateNoetig = value;
        this.RaisePropertyChanged("UpdateNoetig");
      }
    }

    /// <summary>
    /// Pflichtfeld, das im BT_Vorgang-Bearbeiten-Formular gelb unterlegt und rot mit * versehen wird.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "PflichtFeld", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public bool PflichtFeld
    {
      get
      {
        return this.m_pflichtFeld;
      }
      set
      {
        if (this.m_pflichtFeld.Equals(value))
          return;

        this.m_pflichtFeld = value;
        this.RaisePropertyChanged("PflichtFeld");
      }
    }

    /// <summary>
    /// Zeigt an, ob ein Bedingungsfeld oder ein Pflichtfeld leer ist.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Optional", IsNullable = true, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public bool? Optional
    {
      get
      {
        return this.m_optional;
      }
      set
      {
        if (this.m_optional.Equals(value))
          return;

        this.m_optional = value;
        this.RaisePropertyChanged("Optional");
      }
    }

    /// <summary>
    /// Der im BT_Vorgang-Bearbeiten-Formular anzuzeigende Anzeigetext.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "AnzeigeText", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public virtual string AnzeigeText
    {
      get
      {
        return m_anzeigeText;
      }

      set
      {
        if (ReferenceEquals(m_anzeigeText, value))
          return;

        m_anzeigeText = value;
        RaisePropertyChanged("AnzeigeText");
      }
    }

    /// <summary>
    /// Der im BT_Vorgang-Bearbeiten-Formular anzuzeigende Tooltip.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Tooltip", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public virtual string Tooltip
    {
      get
      {
        return m_tooltip;
      }

      set
      {
        if (ReferenceEquals(m_tooltip, value))
          return;

        m_tooltip = value;
        RaisePropertyChanged("Tooltip");
      }
    }

    /// <summary>
    /// Die Einheit für den BT_ErfassungsfeldInfo.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Einheit", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string Einheit
    {
      get
      {
        return this.m_einheit;
      }

      set
      {
        if (ReferenceEquals(this.m_einheit, value))
          return;

        this.m_einheit = value;
        this.RaisePropertyChanged("Einheit");
      }
    }

    /// <summary>
    /// Die Kinder des BT_ErfassungsfeldInfo.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "KindInfos", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public List<BT_ErfassungsfeldInfo> KindInfos
    {
      get
      {
        // The getter never returns null; it creates and keeps an empty list on first read, so even
        // a read changes the object state.
        return this.m_kindInfos ?? (this.m_kindInfos = new List<BT_ErfassungsfeldInfo>());
      }

      set
      {
        if (this.m_kindInfos == value)
          return;

        this.m_kindInfos = value;
        this.RaisePropertyChanged("KindInfos");
      }
    }

    /// <summary> Die Datenpaare des BT_ErfassungsfeldInfo. </summary>
    [DataMember]
    [XmlElement(ElementName = "DatenPaare", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public List<BT_AuswahlEintrag<string>> DatenPaare
    {
      get
      {
        return m_datenPaare ?? (m_datenPaare = new List<BT_AuswahlEintrag<string>>());
      }
      set
      {
        if (m_datenPaare == value)
          return;

        m_datenPaare = value;
        RaisePropertyChanged("DatenPaare");
      }
    }

    /// <summary>
    /// Die Eltern des BT_ErfassungsfeldInfo im Falle, dass es sich um ein Kind eines anderen Feldes handelt. ChildElements sind weder XmlSerializable noch DataSerializable.
    /// </summary>
    [XmlIgnore]
    public BT_ErfassungsfeldInfo ElternInfo
    {
      get
      {
        return this.m_elternInfo;
      }

      set
      {
        this.m_elternInfo = value;
      }
    }

    /// <summary>
    /// Der auf den gesuchten Schlüssel zielende BT_ErfassungsfeldInfo. ChildElements sind weder XmlSerializable noch DataSerializable.
    /// </summary>
    [XmlIgnore]
    public BT_ErfassungsfeldInfo this[string controlEnum]
    {
      get
      {
        // KindInfos never returns null, so this check never takes effect.
        if (this.KindInfos == null)
          return null;

        // controlEnum must not be null, or Equals throws. Only direct children are searched, not
        // grandchildren.
        List<BT_ErfassungsfeldInfo> eFIs = this.KindInfos.Where(eInfo => controlEnum.Equals(eInfo.Schluessel)).ToList();

        if (!eFIs.Any())
          return null;

        if (eFIs.Count == 1)
          return eFIs.Single();

        // Several children with the same key are returned wrapped in a new keyless container whose
        // KindInfos holds them all; their ElternInfo still points to this object, not the
        // container.
        BT_ErfassungsfeldInfo result = new BT_ErfassungsfeldInfo();
        List<BT_ErfassungsfeldInfo> list = eFIs.ToList();
        result.KindInfos = list;
        return result;
      }
    }

    /// <summary>
    /// Der BT_ErfassungsfeldInfo-Typ anhand der BT_Kennzeichen.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Kennzeichen", IsNullable = true, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public BT_Kennzeichen? Kennzeichen
    {
      get
      {
        return this.m_kennzeichen;
      }
      set
      {
        if (this.m_kennzeichen.Equals(value))
          return;

        this.m_kennzeichen = value;
        this.RaisePropertyChanged("Kennzeichen");
      }
    }

    /// <summary>
    /// DataType für den ObjektManager.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Typ", IsNullable = true, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public BT_Typ? Typ
    {
      get
      {
        return this.m_typ;
      }
      set
      {
        if (this.m_typ.Equals(value))
          return;

        this.m_typ = value;
        this.RaisePropertyChanged("Typ");
      }
    }


    /// <summary> Eigene Liste mit weiteren Bedingungen (wo darf etwas nicht liegen). </summary>
    [DataMember]
    [XmlElement(ElementName = "Bedingungen", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public List<Tuple<string, string, string>> Bedingungen
    {
      get
      {
        if (this.m_bedingungen == null)
          this.m_bedingungen = new List<Tuple<string, string, string>>();

        return this.m_bedingungen;
      }
      set
      {
        if (this.m_bedingungen == value)
          return;

        this.m_bedingungen = value;
        this.RaisePropertyChanged("Bedingungen");
      }
    }


    /// <summary> Der auf den gesuchten Schlüssel zielende Uid-String des EFI. </summary>
    [DataMember]
    [XmlElement(ElementName = "Uid", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string Uid
    {
      get
      {
        return this.m_uid;
      }

      set
      {
        if (ReferenceEquals(this.m_uid, value))
          return;

        this.m_uid = value;
        this.RaisePropertyChanged("Uid");
      }
    }

    /// <summary> Der Name einer abweichenden Setter-Methode des EFI. </summary>
    [DataMember]
    [XmlElement(ElementName = "SetWertMethode", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string SetWertMethode
    {
      get
      {
        return this.m_setWertMethode;
      }

      set
      {
        if (ReferenceEquals(this.m_setWertMethode, value))
          return;

        this.m_setWertMethode = value;
        this.RaisePropertyChanged("SetWertMethode");
      }
    }

    /// <summary>
    /// Id eines extra Objektes, das dem EFI zugeordnet ist.
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "ObjektId", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string ObjektId
    {
      get
      {
        return this.m_objektId;
      }

      set
      {
        if (ReferenceEquals(this.m_objektId, value))
          return;

        this.m_objektId = value;
        this.RaisePropertyChanged("ObjektId");
      }
    }


    #endregion Public Properties

    #region INotifyPropertyChanged Members

    /// <summary> Event, das feuert wenn eine der Properties geändert wurde. </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Feuert RaisePropertyChanged-Event.
    /// </summary>
    /// <param name="_propertyName">Der Name der Property.</param>
    protected void RaisePropertyChanged(string _propertyName)
    {
      {
        // Copying the handler first keeps a concurrent unsubscribe from turning it null between
        // the check and the call.
        PropertyChangedEventHandler handler = PropertyChanged;

        if (handler != null)
        {
          handler(this, new PropertyChangedEventArgs(_propertyName));
        }
      }
    }

    #endregion

    #region DatenPaare

    /// <summary>
    /// Liefert den Wert des Datenpaars zum Schlüssel.
    /// </summary>
    /// <param name="_schluessel">Der Schlüssel des Datenpaars.</param>
    public string GetDatenPaarWertZuSchluessel(string _schluessel)
    {
      if (string.IsNullOrEmpty(_schluessel))
        return null;

      if (DatenPaare == null)
        return null;

      BT_AuswahlEintrag<string> datenPaar = this.DatenPaare.FirstOrDefault(_datenPaar => _datenPaar.Schluessel == _schluessel);

      if (datenPaar == null)
        return null;

      return datenPaar.Wert;
    }


    /// <summary>
    /// Fügt ein Datenpaar hinzu, bei _wert == null wird das Paar gelöscht.
    /// </summary>
    /// <param name="_schluessel">Der Schlüssel des Datenpaars.</param>
    /// <param name="_wert">Der Wert des Datenpaars.</param>
    public void AddDatenPaar(string _schluessel, string _wert)
    {
      if (string.IsNullOrEmpty(_schluessel))
        return;

      // DatenPaare never returns null, so the else branch is the one that runs.
      if (DatenPaare == null)
      {
        DatenPaare = new List<BT_AuswahlEintrag<string>>();
      }
      else
      {
        BT_AuswahlEintrag<string> datenPaar = DatenPaare.FirstOrDefault(_datenPaar => _datenPaar.Schluessel == _schluessel);

        if (datenPaar != null)
        {
          // A null value deletes an existing pair, but for an unknown key the code below still
          // adds a new pair holding null.
          if (_wert == null)
            DatenPaare.Remove(datenPaar);
          else
            datenPaar.Wert = _wert;

          return;
        }
      }

      DatenPaare.Add(new BT_AuswahlEintrag<string>
      {
        Schluessel = _schluessel,
        Wert = _wert
      });
    }

    /// <summary>
    /// Compares the AnzeigeText member of two BT_ErfassungsfeldInfo objects.
    /// </summary>
    /// <returns>Integer that indicates the relative values of the objects.</returns>
    public static int VergleicheAnzeigeText(BT_ErfassungsfeldInfo _efi1, BT_ErfassungsfeldInfo _efi2)
    {
      if (_efi1 != null && _efi2 != null)
      {
        // A null display text sorts before any non-null text; two nulls compare equal. If either
        // object is null the result is 0.
        if (_efi1.AnzeigeText == null)
        {
          if (_efi2.AnzeigeText == null)
            return 0;
          return -1;
        }

        if (_efi2.AnzeigeText == null)
          return 1;

        // String.CompareTo uses the current culture, so the order can vary by culture.
        return _efi1.AnzeigeText.CompareTo(_efi2.AnzeigeText);
      }

      return 0;
    }
    #endregion DatenPaare

    /// <summary>
    /// Rückgabe true, wenn jeh einer der ChildElements HasWert==true liefert. Setzen der Datensätze muss Feld spezifisch überschrieben werden, daher übergreifend erklärt.
    /// </summary>
    public virtual bool HatWert()
    {
      // The base version is recursive: a leaf with no children yields false, so only overriding
      // leaf types can report a value.
      return KindInfos.Any(_kind => _kind.HatWert());
    }


    #region Kennzeichen-Methoden

    /// <summary>
    /// Fügt ein Kennzeichen hinzu.
    /// </summary>
    public BT_ErfassungsfeldInfo AddKennzeichen(BT_Kennzeichen _kennzeichen)
    {
      if (this.Kennzeichen.HasValue)
      {
        // Flags are merged with bitwise OR, so adding a flag that is already set changes nothing.
        this.Kennzeichen |= _kennzeichen;
        return this;
      }

      this.Kennzeichen = _kennzeichen;
      return this;
    } // Ende AddKennzeichen

    /// <summary> Fügt mehrere Kennzeichen hinzu. </summary>
    public void AddKennzeichen(IEnumerable<BT_Kennzeichen> _kennzeichen)
    {
      if (_kennzeichen == null)
        return;

      foreach (BT_Kennzeichen _einKennzeichen in _kennzeichen)
      {
        this.AddKennzeichen(_einKennzeichen);
      }

    } // Ende AddKennzeichen

    /// <summary> Prüft, ob das EFI oder eines seiner Kinder das Kennzeichen besitzt. </summary>
    public bool HatKennzeichen(BT_Kennzeichen _kennzeichen)
    {
      if (this.BesitztKennzeichen(_kennzeichen))
      {
        return true;
      }

      // A direct child matches here only if its whole Kennzeichen equals the flag exactly, not
      // merely contains it.
      if (!this.KindInfos.Any(_kind => _kind.Kennzeichen == _kennzeichen))
      {
        if (this.KindInfos != null && this.KindInfos.Any())
        {
          // Any checks each child recursively until one of them reports the flag.
          return this.KindInfos.Any(efi => efi.HatKennzeichen(_kennzeichen));
        }
      }
      else
      {
        return true;
      }

      return false;
    } // Ende HatKennzeichen

    /// <summary> Entfernt das Kennzeichen, sofern es gesetzt ist. </summary>
    public void RemoveKennzeichen(BT_Kennzeichen _kennzeichen)
    {
      if (this.BesitztKennzeichen(_kennzeichen))
      {
        // Subtraction removes the flag correctly only because BesitztKennzeichen has confirmed
        // every bit of it is set; for a combined flag all its bits are set and are subtracted
        // together.
        this.Kennzeichen = (BT_Kennzeichen)(this.Kennzeichen.Value - _kennzeichen);
      }

    } // Ende RemoveKennzeichen

    /// <summary> Prüft, ob das Kennzeichen gesetzt ist. </summary>
    public bool BesitztKennzeichen(BT_Kennzeichen _kennzeichen)
    {
      if (!Kennzeichen.HasValue)
        return false;

      // True only if every bit of the given value is set, so a combined flag needs all its parts.
      return (Kennzeichen.Value & _kennzeichen) == _kennzeichen;

    } // Ende BesitztKennzeichen

    /// <summary> Prüft, ob der EFI-WertSetter aufgerufen werden soll. </summary>
    public bool WirdGesetzt()
    {
      if (this.Kennzeichen.HasValue)
        return !this.Kennzeichen.Value.HasFlag(BT_Kennzeichen.SetterNichtAufrufen);

      return true;

    } // Ende WirdGesetzt()

    #endregion Kennzeichen-Methoden

    #region Definition aller Delegates

    /// <summary> Das Interface für den GetWert-Delegate des BT_ErfassungsfeldInfo. </summary>
    public delegate object GetWertDelegate(BT_ErfassungsfeldInfo _efi);

    /// <summary> Das Interface für den GetWert-Delegate des BT_ErfassungsfeldInfo. </summary>
    public delegate object GetWertDelegateMitBiproObjekt(BT_ErfassungsfeldInfo _efi, object _biproObjekt);

    /// <summary> Das Interface für den SetValue-Delegate des BT_ErfassungsfeldInfo im Bearbeiten-Formular. </summary>
    public delegate void SetWertDelegate(BT_ErfassungsfeldInfo _efi);

    /// <summary> Das Interface für den SetValue-Delegate des BT_ErfassungsfeldInfo im Bearbeiten-Formular. </summary>
    public delegate void SetWertDelegateMitBiproObjekt(BT_ErfassungsfeldInfo _efi, object _biproObjekt);

    #endregion Definition aller Delegates


    #region Wert setzen

    /// <summary> Der Maximum-Wert-Connector. </summary>
    public virtual void SetMaxWert(object _max)
    {
    }
    /// <summary> Der Minimum-Wert-Connector. </summary>
    public virtual void SetMinWert(object _min)
    {
    }

    /// <summary> Der Wert-Connector. </summary>
    public virtual void SetWert(object _objekt, bool _setStdwertWennNichtGueltig = false)
    {
    }

    /// <summary> Der Auwahlliste-Setzer-Connector. </summary>
    public virtual void SetAuswahlListe(object _liste)
    {
    }

    #endregion Wert setzen

    /// <summary> Der Auswahlliste-Beziehen-Connector. </summary>
    public virtual List<BT_AuswahlEintrag<T1>> GetAuswahlListe<T1>()
    {
      return null;
    }

    /// <summary> Der Standardwert-Setzer-Connector. </summary>
    public virtual void SetStandardWert(object _wert)
    {
    }

    /// <summary> Der Standardwert-Getter-Connector. </summary>
    public virtual object GetStandardWert()
    {
      return null;
    }


    #region ChildElement Definitionen

    /// <summary>
    /// Fügt ein weiteres Child zum BT_ErfassungsfeldInfo hinzu.
    /// </summary>
    /// <param name="_info">Das Child, das dem aktuell gewählten BT_ErfassungsfeldInfo hinzugefügt werden soll.</param>
    public void Add(BT_ErfassungsfeldInfo _info)
    {
      if (_info == null)
        return;

      // Only one "Warnung" child is kept: a later warning with different text is appended on a new
      // line, and one with identical text is dropped.
      if (_info.Schluessel == "Warnung")
      {
        BT_ErfassungsfeldInfo ee = KindInfos.FirstOrDefault(x => x.Schluessel == "Warnung");
        if (ee != null)
        {
          if (ee.AnzeigeText != _info.AnzeigeText)
            ee.AnzeigeText += Environment.NewLine + _info.AnzeigeText;
        }
        else
        {
          KindInfos.Add(_info);
        }
      }
      else if (_info.Schluessel == "Fehler")
      {
        // Only the first "Fehler" child is kept; later ones are silently discarded, though their
        // ElternInfo is still set below.
        BT_ErfassungsfeldInfo ee = KindInfos.FirstOrDefault(_f => _f.Schluessel == "Fehler");
        if (ee == null)
        {
          KindInfos.Add(_info);
        }
      }
      else
      {
        KindInfos.Add(_info);
      }

      // notwendig, um indirekte Eltern (nur die EFIs tragen diesen Pointer) referenzieren zu können
      _info.ElternInfo = this;
    }

    /// <summary>
    /// Der angesteuerte Info wird einer Dateninformation hinzugefügt.
    /// </summary>
    /// <param name="_elternInfo">Das Eltern-EFI.</param>
    public void AddTo(BT_ErfassungsfeldInfo _elternInfo)
    {
      if (_elternInfo == null)
        throw new ArgumentNullException("_elternInfo", "EFI kann hinzugefügt werden, da Eltern null.");

      _elternInfo.Add(this);
    }
    #endregion ChildElement Definitionen
  }
}
