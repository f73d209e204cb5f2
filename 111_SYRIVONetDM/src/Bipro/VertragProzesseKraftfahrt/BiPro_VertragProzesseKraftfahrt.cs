/*
 * Models motor-vehicle contract change messages. The abstract BT_AenderungVertragKfz adds
 * AktuellerKilometerstand and Kennzeichen to the general BT_AenderungVertrag. Three concrete kinds
 * extend it with a changed KfzVersicherung, a changed Halter with NeuesKennzeichen, or changed
 * tariff features (Fahrer, Fahrzeugnutzung, Partner). All properties map to the
 * vertrag-prozesse-kraftfahrt XML namespace. Each class fills defaults through an overriding
 * Initialize when constructed with true, and because Initialize is virtual, the constructor chain
 * decides which overrides actually run.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;

namespace SYRIVO.Net.DM.Bipro.VertragProzesseKraftfahrt
{
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="AenderungVertragKfz", Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public abstract class BT_AenderungVertragKfz : SYRIVO.Net.DM.Bipro.VertragProzesse.BT_AenderungVertrag {
    /// <summary>
    /// The field is nullable so a change can carry no mileage; IsNullable=true on the property
    /// writes that state as an xsi:nil element.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private System.Nullable<int> m_AktuellerKilometerstand;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen m_Kennzeichen;

    public BT_AenderungVertragKfz()
      : base()
    {
    }
    
    public BT_AenderungVertragKfz(Boolean _initFlag)
      : base(_initFlag)
    {
      // Initialize is virtual, so for an instance of a derived class this call runs the derived
      // override, not the one below; none of the derived overrides here call base.Initialize.
      if (_initFlag) {
        Initialize(); 
      }     
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="AktuellerKilometerstand", IsNullable=true, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Nullable<int> AktuellerKilometerstand
    {
      get
      {
        return this.m_AktuellerKilometerstand;
      }
      set{
        m_AktuellerKilometerstand = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Kennzeichen", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen Kennzeichen
    {
      get
      {
        return this.m_Kennzeichen;
      }
      set{
        m_Kennzeichen = value;
      }
    }
    
    public override void Initialize() 
    {
      // The class is abstract, and each subclass shown overrides Initialize without calling base,
      // so these defaults (mileage 1 and a new default Kennzeichen) are not reached through those
      // subclasses.
      AktuellerKilometerstand = new System.Nullable<int>(1);

      Kennzeichen = new BT_Kennzeichen(true);
    }
  } // public abstract class BT_AenderungVertragKfz : BT_AenderungVertrag
  
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="AenderungVertragKfzDeckung", Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_AenderungVertragKfzDeckung : BT_AenderungVertragKfz {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_KfzVersicherung m_KfzVersicherung;

    public BT_AenderungVertragKfzDeckung()
      : base()
    {
    }
    
    public BT_AenderungVertragKfzDeckung(Boolean _initFlag)
      : base(_initFlag)
    {
      // The base constructor has already dispatched to this override when the flag is true, so it
      // runs a second time here and the KfzVersicherung built by the first call is replaced.
      if (_initFlag) {
        Initialize(); 
      }     
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="KfzVersicherung", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_KfzVersicherung KfzVersicherung
    {
      get
      {
        return this.m_KfzVersicherung;
      }
      set{
        m_KfzVersicherung = value;
      }
    }
    
    public override void Initialize() 
    {
      // Only the cover is defaulted here; the inherited AktuellerKilometerstand and Kennzeichen
      // stay as the base constructors leave them.
      KfzVersicherung = new SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_KfzVersicherung(true);
    }
  } // public class BT_AenderungVertragKfzDeckung : BT_AenderungVertragKfz
  
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="AenderungVertragKfzFahrzeug", Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_AenderungVertragKfzFahrzeug : BT_AenderungVertragKfz {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_Partner m_Halter;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen m_NeuesKennzeichen;

    public BT_AenderungVertragKfzFahrzeug()
      : base()
    {
    }
    
    public BT_AenderungVertragKfzFahrzeug(Boolean _initFlag)
      : base(_initFlag)
    {
      if (_initFlag) {
        // As in the other subclasses, this override has already run once from the base
        // constructor, so Halter and NeuesKennzeichen are built twice and the second objects are
        // kept.
        Initialize(); 
      }     
    }
    
    /// <summary>
    /// The property is typed as BT_Partner, so any partner subtype can be assigned; Initialize uses
    /// BT_JuristischePerson.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Halter", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_Partner Halter
    {
      get
      {
        return this.m_Halter;
      }
      set{
        m_Halter = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="NeuesKennzeichen", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen NeuesKennzeichen
    {
      get
      {
        return this.m_NeuesKennzeichen;
      }
      set{
        m_NeuesKennzeichen = value;
      }
    }
    
    public override void Initialize() 
    {
      // NeuesKennzeichen is an object separate from the inherited Kennzeichen, so the old and new
      // plates are held side by side.
      Halter = new BT_JuristischePerson(true);

      NeuesKennzeichen = new BT_Kennzeichen(true);
    }
  } // public class BT_AenderungVertragKfzFahrzeug : BT_AenderungVertragKfz
  
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="AenderungVertragKfzTarifmerkmale", Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_AenderungVertragKfzTarifmerkmale : BT_AenderungVertragKfz {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer> m_Fahrer;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeugnutzung m_Fahrzeugnutzung;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_List<BT_Partner> m_Partner;

    public BT_AenderungVertragKfzTarifmerkmale()
      : base()
    {
    }
    
    public BT_AenderungVertragKfzTarifmerkmale(Boolean _initFlag)
      : base(_initFlag)
    {
      if (_initFlag) {
        Initialize(); 
      }     
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Fahrer", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer> Fahrer
    {
      get
      {
        // Fahrer and Partner are created on first read, so their getters never return null;
        // Fahrzeugnutzung has no such default and stays null until set.
        if (this.m_Fahrer == null) {
          m_Fahrer = new BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer>();
        }
        return this.m_Fahrer;
      }
      set{
        m_Fahrer = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Fahrzeugnutzung", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeugnutzung Fahrzeugnutzung
    {
      get
      {
        return this.m_Fahrzeugnutzung;
      }
      set{
        m_Fahrzeugnutzung = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Partner", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse-kraftfahrt")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_List<BT_Partner> Partner
    {
      get
      {
        if (this.m_Partner == null) {
          m_Partner = new BT_List<BT_Partner>();
        }
        return this.m_Partner;
      }
      set{
        m_Partner = value;
      }
    }
    
    public override void Initialize() 
    {
      // Each list is replaced by a fresh one holding exactly one default element. The vehicle use
      // defaults to a BT_LKWNutzung instance, which the BT_Fahrzeugnutzung-typed property accepts.
      Fahrer = new BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrer>();
      Fahrer.Add(new BT_Fahrer(true));

      Fahrzeugnutzung = new BT_LKWNutzung(true);

      this.Partner = new BT_List<BT_Partner>();
      this.Partner.Add(new BT_JuristischePerson(true));
    }
  } // public class BT_AenderungVertragKfzTarifmerkmale : BT_AenderungVertragKfz
} // namespace SYRIVO.Net.DM.Bipro.VertragProzesseKraftfahrt
