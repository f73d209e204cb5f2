using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben {
  #region Klasse

  /// <summary>
  /// Adds nothing to BT_Versorgung; it exists so old-age cover serializes under its own
  /// AltersVersorgung type name.
  /// </summary>
  [SerializableAttribute()]
  [System.Runtime.Serialization.DataContractAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "AltersVersorgung", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
  public class BT_AltersVersorgung : BT_Versorgung {

    #region Konstruktoren

    /// <summary>
    /// Konstruktor, der IMMER ein Objekt ohne Initialisierung der Eigenschaften zurück liefert
    /// </summary> 
    public BT_AltersVersorgung() {
    }
    /// <summary>
    /// Konstruktor mit Initialisierung der Eigenschaften
    /// </summary>
    /// <param name="_initFlag">Mit/ohne  Initialisierung</param>
    public BT_AltersVersorgung(bool _initFlag)
      : base(_initFlag) {
      // Initialize is empty here, so the flag only matters for what the base constructor sets up.
      if (_initFlag) { Initialize(); }
    }

    #endregion
    #region public

    #region override void Initialize()

    /// <summary>
    /// <para>Initialisierung der Eigenschaften der Klasse BT_AltersVersorgung</para>
    /// </summary>
    public override void Initialize() {
    }
    #endregion
    #endregion
  }
  #endregion
}
