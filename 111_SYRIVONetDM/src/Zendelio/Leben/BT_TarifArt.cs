using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben {
  #region Klasse

  /// <summary>
  /// Beschreibung: Für die Bestandsübertragung notwendige Arten der Tarife.
  /// Die Einteilung bezüglich Steuern und Dynamikangebot ergibt sich als Funktion von Beginn und
  /// Ende der Absicherung:
  /// Bei der Entgeltumwandlung sind die alten Tarife steuerlich voll (B1), die neuen voll (B2)
  /// gefördert, bei Entgeltumwandlung speziell BAV-H (B4) steuerfrei, ansonsten (K) 4\% Grenze.
  /// Nach Ablauf der Beitragszahlung sind alle Verträge (T1,T2,D1,D2,D3) steuerlich voll (3)
  /// gefördert.
  /// Von 3 zu unterscheiden sind Tarife (D3), die bei Abschluss in der Beitragszahlung waren, aber in
  /// der Leistung neue Verträge sind.
  /// Die Dynamik ist für (T2,D1) nicht vorhanden, und für (T1,D2,D3) mit gesicherten 1\% p.a. vorhanden.
  /// Da sich die Charakterisierung nach Bilanzstichtag verändern kann (Beginn der Beitragsfreiheit),
  /// wird sie hier nicht vorgegeben.
  /// Ein Tarif, der im Bestand ist, ist für die neue Produktion mitzuübertragen, wenn für ihn noch
  /// Produktion stattfindet, und wenn am Bilanzstichtag ein neuer Vertrag auf den Tarif wahrscheinlich
  /// ist.
  /// </summary>
  [SerializableAttribute()]
  [System.Runtime.Serialization.DataContractAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "TarifArt", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
  public class BT_TarifArt : Bipro.Allgemein.BT_Objekt {
    #region private Felder

    /// <summary>
    /// Free-text kind of tariff, limited to the Text030 type; the categories in the class summary
    /// are not enforced here.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private string m_ArtID;

    #endregion
    #region Konstruktoren
    /// <summary>
    /// Konstruktor, der IMMER ein Objekt ohne Initialisierung der Eigenschaften zurück liefert
    /// </summary> 
    public BT_TarifArt() {
    }
    /// <summary>
    /// Konstruktor mit Initialisierung der Eigenschaften
    /// </summary>
    /// <param name="_initFlag">Mit/ohne  Initialisierung</param>
    public BT_TarifArt(bool _initFlag)
      : base(_initFlag) {
      if (_initFlag) { Initialize(); }
    }

    #endregion
    #region public
    #region Eigenschaft ArtID

    /// <summary>
    /// IsNullable is false, so a null ArtID is left out of the XML instead of being written as nil.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "ArtID", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
    public string ArtID {
      get { return m_ArtID; }
      set {
        // Only a changed, non-null value is checked against BT_ST_Text030; null is always
        // accepted.
        if (m_ArtID != value) {
          if (value != null) {
            Global.Meldung.BT_Exception ex = null;
            // An invalid value throws before assignment, so the old ArtID stays in place.
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out ex)) { throw ex; }
          }
        }
        m_ArtID = value;
      }
    }

    #endregion
    #region override void Initialize()

    /// <summary>
    /// <para>Initialisierung der Eigenschaften der Klasse BT_TarifArt</para>
    /// <para>Initialisiert wird die Eigenschaft ArtID</para>
    /// </summary>
    public override void Initialize() {
      // The default passes through the setter and so through the length check, which a
      // four-character value meets.
      ArtID = "Test";
    }
    #endregion
    #endregion
  }
  #endregion
}
