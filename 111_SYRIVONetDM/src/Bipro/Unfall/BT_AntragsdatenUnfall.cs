/*
 * Holds accident-insurance application data on top of BT_ZusaetzlichePartnerdaten: a nullable
 * Schweigepflichtsentbindung flag and a list of Fragenkomplex entries, both mapped to the unfall
 * XML namespace. With the init flag, the constructor fills in defaults through Initialize after
 * the base constructor, giving false and a list with one default entry.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Unfall
{
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="AntragsdatenUnfall", Namespace="http://www.bipro.net/namespace/unfall")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_AntragsdatenUnfall : BT_ZusaetzlichePartnerdaten {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private System.Nullable<bool> m_Schweigepflichtsentbindung;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex> m_Fragenkomplex;

    public BT_AntragsdatenUnfall()
      : base()
    {
    }
    
    public BT_AntragsdatenUnfall(Boolean _initFlag)
      : base(_initFlag)
    {
      if (_initFlag) {
        Initialize(); 
      }     
    }
    
    /// <summary>
    /// IsNullable=true makes XmlSerializer write a null value as an element marked xsi:nil instead
    /// of leaving it out, so the three states true, false and unset all survive serialisation.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Schweigepflichtsentbindung", IsNullable=true, Namespace="http://www.bipro.net/namespace/unfall")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Nullable<bool> Schweigepflichtsentbindung
    {
      get
      {
        return this.m_Schweigepflichtsentbindung;
      }
      set{
        m_Schweigepflichtsentbindung = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Fragenkomplex", IsNullable=false, Namespace="http://www.bipro.net/namespace/unfall")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex> Fragenkomplex
    {
      get
      {
        // The list is created on first read, so this getter never returns null, even after the
        // setter was given null.
        if (this.m_Fragenkomplex == null) {
          m_Fragenkomplex = new BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex>();
        }
        return this.m_Fragenkomplex;
      }
      set{
        m_Fragenkomplex = value;
      }
    }
    
    public override void Initialize() 
    {
      Schweigepflichtsentbindung = false;

      // A fresh list replaces any earlier one before the single default entry is added, so after
      // Initialize the list holds exactly one BT_Fragenkomplex.
      Fragenkomplex = new BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex>();
      Fragenkomplex.Add(new BT_Fragenkomplex(true));
    }
  } // public class BT_AntragsdatenUnfall : BT_ZusaetzlichePartnerdaten
} // namespace SYRIVO.Net.DM.Bipro.Unfall
