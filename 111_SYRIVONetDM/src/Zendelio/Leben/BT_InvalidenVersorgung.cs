using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben {
  #region Klasse

  /// <summary>
  /// Disability cover; the only addition to BT_Versorgung is the nullable Lebenslang flag.
  /// </summary>
  [SerializableAttribute()]
  [System.Runtime.Serialization.DataContractAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "InvalidenVersorgung", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
  public class BT_InvalidenVersorgung : BT_Versorgung {
    #region private Felder

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private bool? m_Lebenslang;

    #endregion
    #region Konstruktoren

    /// <summary>
    /// Konstruktor, der IMMER ein Objekt ohne Initialisierung der Eigenschaften zurück liefert
    /// </summary> 
    public BT_InvalidenVersorgung() {
    }
    /// <summary>
    /// Konstruktor mit Initialisierung der Eigenschaften
    /// </summary>
    /// <param name="_initFlag">Mit/ohne  Initialisierung</param>
    public BT_InvalidenVersorgung(bool _initFlag)
      : base(_initFlag) {
      // Initialize runs after the base constructor and then sets Lebenslang to false.
      if (_initFlag) { Initialize(); }
    }

    #endregion
    #region public
    #region Eigenschaft Lebenslang

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Lebenslang</para>
    /// <para>Verwendungszweck : Zur Unterscheidung: Leibrente für Lebensunfähige (wenn wahr) gibt&#xA;es auch Berufsunfähigkeit.</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Lebenslang", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    public bool? Lebenslang {
      // Null, true and false are three separate states in the XML, because IsNullable is true.
      get { return m_Lebenslang; }
      set { m_Lebenslang = value; }
    }

    #endregion
    #region override void Initialize()

    /// <summary>
    /// <para>Initialisierung der Eigenschaften der Klasse BT_InvalidenVersorgung</para>
    /// <para>Initialisiert werden die Eigenschaften</para>
    /// <para>Lebenslang</para>
    /// </summary>
    public override void Initialize() {
      // False by default, so an initialized object leaves out the lifelong case until it is set.
      Lebenslang = false;
    }
    #endregion
    #endregion
  }
  #endregion
}
