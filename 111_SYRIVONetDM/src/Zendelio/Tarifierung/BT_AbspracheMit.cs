/*
 * Partner role type used for the AbspracheMit element of BT_KonditionErweiterung; it adds no data
 * to BT_Partnerrolle and only gives the role its own XML type name and namespace.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  /// Enthaelt Informationen zum Ansprechpartner bei der besonderen Abmachung.
  /// </summary>
  [Serializable()]  
  [XmlTypeAttribute(TypeName = "AbspracheMit", Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
  [DataContractAttribute]
  public class BT_AbspracheMit : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
  {
    #region Constructors
    public BT_AbspracheMit() : base()
    { }

    /// <summary>
    /// Runs the empty Initialize only when the flag is true.
    /// </summary>
    public BT_AbspracheMit(bool _initFlag) : base(_initFlag)
    {
      if (_initFlag)
        Initialize();
    }
    #endregion
    #region Methods      
    public override void Initialize ()
    {
    }
    #endregion
  }
}
