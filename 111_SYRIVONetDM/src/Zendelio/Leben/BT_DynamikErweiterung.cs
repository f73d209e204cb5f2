using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben {
  #region Klasse

  /// <summary>
  /// Beschreibung: Art der Erweiterung.
  /// </summary>
  [SerializableAttribute()]
  [System.Runtime.Serialization.DataContractAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "DynamikErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
  public class BT_DynamikErweiterung : Bipro.Allgemein.BT_Erweiterung {
    #region private Felder

    /// <summary>
    /// Betrag has no validation of its own; any decimal or null is stored as given.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private decimal? m_Betrag;

    #endregion
    #region Konstruktoren

    /// <summary>
    /// Konstruktor, der IMMER ein Objekt ohne Initialisierung der Eigenschaften zurück liefert
    /// </summary> 
    public BT_DynamikErweiterung() {
    }
    /// <summary>
    /// Konstruktor mit Initialisierung der Eigenschaften
    /// </summary>
    /// <param name="_initFlag">Mit/ohne  Initialisierung</param>
    public BT_DynamikErweiterung(bool _initFlag)
      : base(_initFlag) {
      // Initialize runs after the BT_Erweiterung base constructor.
      if (_initFlag) { Initialize(); }
    }

    #endregion
    #region public
    #region Eigenschaft Betrag

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Betrag</para>
    /// <para>Verwendungszweck : Die Entgeltdynamik wird im Abstand von 12 Monaten im &#xA;Prozentverhältnis gerechnet.</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Betrag", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    public decimal? Betrag {
      get { return m_Betrag; }
      set { m_Betrag = value; }
    }

    #endregion
    #region override void Initialize()

    /// <summary>
    /// <para>Initialisierung der Eigenschaften der Klasse BT_DynamikErweiterung</para>
    /// <para>Initialisiert wird die Eigenschaft Betrag</para>
    /// </summary>
    public override void Initialize() {
      // Unlike the BT_BarwertParameter rates, this default is not checked as a percentage.
      Betrag = 1.99M;
    }
    #endregion
    #endregion
  }
  #endregion
}
