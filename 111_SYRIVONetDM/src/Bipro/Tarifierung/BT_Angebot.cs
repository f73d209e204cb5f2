/*
 * Models a tariff offer as a BT_TAA subtype that adds one payer reference, mapped to the
 * tarifierung XML namespace and to a data contract. The payer is held only as a BT_Beitragszahler
 * carrying a PartnerID. GetBeitragszahler resolves that ID through the inherited GetPartner, and
 * IstVersicherungsnehmerBeitragszahler builds on that lookup to compare the policyholder's ID with
 * the resolved partner's. LadeDaten reads a stored offer from a path through the shared generic
 * loader.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="Angebot", Namespace="http://www.bipro.net/namespace/tarifierung")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_Angebot : BT_TAA {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_Beitragszahler m_Beitragszahler;

    public BT_Angebot()
      : base()
    {
    }
    
    public BT_Angebot(Boolean _initFlag)
      : base(_initFlag)
    {
      // Initialize runs only when the flag is true, after the base constructor; the parameterless
      // constructor leaves Beitragszahler null.
      if (_initFlag) {
        Initialize(); 
      }     
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Beitragszahler", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_Beitragszahler Beitragszahler
    {
      get
      {
        return this.m_Beitragszahler;
      }
      set{
        m_Beitragszahler = value;
      }
    }
    
    public override void Initialize() 
    {
      Beitragszahler = new BT_Beitragszahler(true);
    }
    
    // ***********************************************************************
    // *** Abgeleitete Operationen
    // ***********************************************************************    
    public override SYRIVO.Net.DM.Bipro.Partner.BT_Partner GetBeitragszahler()
    {
      // With no payer set, the lookup is skipped and null is returned, so callers must handle
      // null.
      if (Beitragszahler == null) {return null;}
      return GetPartner(Beitragszahler.PartnerID);
    } // GetBeitragszahler()
    
    public override Boolean IstVersicherungsnehmerBeitragszahler()
    {
      SYRIVO.Net.DM.Bipro.Partner.BT_Partner beitragszahler = GetBeitragszahler();
      // Gives false as soon as the policyholder, its PartnerID or the resolved payer is missing,
      // so two absent IDs never count as a match; only equal IDs give true.
      return ((Versicherungsnehmer != null) && 
              (Versicherungsnehmer.PartnerID != null) && 
              (beitragszahler != null) && 
              (Versicherungsnehmer.PartnerID == beitragszahler.PartnerID));
    } // IstVersicherungsnehmerBeitragszahler()
    
    public static BT_Angebot LadeDaten(String _pfad)
    {
      return (BT_Angebot)BT_Geschaeftsvorgang.LadeDaten<BT_Angebot>(_pfad);

    } // LadeDaten()
  } // public class BT_Angebot : BT_TAA
} // namespace SYRIVO.Net.DM.Bipro.Tarifierung
