/*
 * A generic key/text pair for selection lists that can be written by both the data-contract and
 * XML serializers. Equality looks at both key and text: Equals(object) goes through operator ==,
 * which calls the typed Equals. The hash code uses only the key, so equal entries always hash
 * alike. Ordering is only defined for string-keyed entries and compares their text.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Schnittstelle
{
  /// <summary>
  /// These attributes let the data-contract serializer resolve these five closed forms wherever the
  /// declared type does not already name them.
  /// </summary>
  [KnownType(typeof(BT_AuswahlEintrag<string>))]
  [KnownType(typeof(BT_AuswahlEintrag<DateTime?>))]
  [KnownType(typeof(BT_AuswahlEintrag<bool?>))]
  [KnownType(typeof(BT_AuswahlEintrag<int?>))]
  [KnownType(typeof(BT_AuswahlEintrag<decimal?>))]
  [DataContract(Namespace = "urn:x-evrador.de:bt:calnedex")]
  [XmlType(TypeName = "BT_AuswahlEintrag", Namespace = "urn:x-evrador.de:bt:calnedex")]
  [Serializable]
  public class BT_AuswahlEintrag<T> : IComparable
  {
    #region Private-Felder

    T m_schluessel;
    string m_wert;

    #endregion Private-Felder

    #region Construktors

    /// <summary>
    /// Constructor.
    /// </summary>
    public BT_AuswahlEintrag()
    {
    }

    /// <summary>
    /// Erzeugung der Combobox-/Auswahlfeld-Schlüssel und ihrer Textinhalte.
    /// </summary>
    /// <param name="_schluessel">Der Schlüssel.</param>
    /// <param name="_wert">Der Text.</param>
    public BT_AuswahlEintrag(T _schluessel, string _wert)
    {
      m_schluessel = _schluessel;
      m_wert = _wert;
    }

    #endregion Construktors

    #region Public Properties

    /// <summary>
    /// Der Schlüssel
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Schluessel", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public T Schluessel
    {
      get
      {
        return m_schluessel;
      }

      set
      {
        m_schluessel = value;
      }
    }

    /// <summary>
    /// Der Wert
    /// </summary>
    [DataMember]
    [XmlElement(ElementName = "Wert", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string Wert
    {
      get
      {
        return m_wert;
      }

      set
      {
        m_wert = value;
      }
    }

    #endregion Public Properties

    #region Methods

    /// <summary>
    /// For equality comparison of 2 AuswahlEintraege
    /// </summary>
    /// <param name="_obj">Das zu vergleichende Objekt.</param>
    public override bool Equals(object _obj)
    {
      try
      {
        // A different type, including a BT_AuswahlEintrag with another T, makes the cast throw,
        // and the catch turns that into false. A null argument casts to null, and operator == then
        // returns false because this is not null.
        return this == ((BT_AuswahlEintrag<T>)_obj);
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Standard-GetHashCode Implementation.
    /// </summary>
    public override int GetHashCode()
    {
      // Entries with the same key but different text share a hash. That stays consistent with
      // Equals, which requires equal keys. A null key hashes to 0.
      if (this.Schluessel != null)
        return this.Schluessel.GetHashCode();

      return 0;
    }

    /// <summary>
    /// CompareTo-Implementation.
    /// </summary>
    public int CompareTo(object _obj)
    {
      // Only string-keyed entries on both sides are ordered, by Wert using string.CompareTo.
      // Example: "Apfel" against "Birne" gives a negative result. Any other key type, a null
      // argument, or a null Wert on either side throws NotImplementedException.
      if (_obj is BT_AuswahlEintrag<string> && this is BT_AuswahlEintrag<string>)
      {
        BT_AuswahlEintrag<string> mob1 = (this) as BT_AuswahlEintrag<string>;

        var mob2 = _obj as BT_AuswahlEintrag<string>;

        if (mob1 != null && mob1.Wert != null)
        {
          if (mob2.Wert != null)
            return mob1.Wert.CompareTo(mob2.Wert);
        }

        throw new NotImplementedException();
      }

      throw new NotImplementedException();
    }

    #region IEquatable Members

    /// <summary>
    /// Evaluates Equality.
    /// </summary>
    /// <param name="_other">Der zu vergleichende Eintrag.</param>
    public bool Equals(BT_AuswahlEintrag<T> _other)
    {
      if (_other == null)
      {
        return false;
      }
      else
      {
        // Null keys are allowed; two null keys count as equal. The text
        // is compared by value with the string == operator.
        return object.Equals(this.Schluessel, _other.Schluessel) && this.Wert == _other.Wert;
      }
    }

    /// <summary>
    /// Equality.
    /// </summary>
    public static bool operator ==(BT_AuswahlEintrag<T> _links, BT_AuswahlEintrag<T> _rechts)
    {
      // The casts to object make these null checks use reference comparison instead of calling
      // this operator again. If only the right side is null, the typed Equals returns false.
      if (((object)_links) == null)
      {
        if (((object)_rechts) == null)
        {
          return true;
        }
        return false;
      }

      return _links.Equals(_rechts);
    }

    /// <summary>
    /// Inequality.
    /// </summary>
    public static bool operator !=(BT_AuswahlEintrag<T> _links, BT_AuswahlEintrag<T> _rechts)
    {
      // This mirrors operator ==: both null counts as equal, and otherwise the typed Equals
      // decides.
      if (((object)_links) == null)
      {
        if (((object)_rechts) == null)
        {
          return false;
        }
        return true;
      }
      else
      {
        return !_links.Equals(_rechts);
      }
    }

    #endregion

    /// <summary>
    /// ToString-Implementation.
    /// </summary>
    public override string ToString()
    {
      // Example: key 5 with text "Fünf" gives "5; Fünf". A null key with text "x" gives "; x".
      // Both null gives an empty string.
      string result = "";

      if (this.Schluessel != null)
      {
        result += this.Schluessel.ToString();
      }

      if (this.Wert != null)
      {
        result += "; " + this.Wert;
      }

      return result;
    }

    #endregion Methods
  }
}
