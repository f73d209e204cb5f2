/*
 * Defines the request and response messages of the Vertragsauskunft process, each wrapping one
 * BT_Vertragsauskunft under the vertrag-prozesse XML namespace. The request derives from
 * BT_ProzessAnfrage and the response from BT_ProzessAntwort. Both share the same payload type and
 * the same construction pattern: the parameterless constructor leaves the payload null, while
 * passing true builds a default BT_Vertragsauskunft through Initialize once the base constructor
 * has run.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="VertragsauskunftRequest", Namespace="http://www.bipro.net/namespace/vertrag-prozesse")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_VertragsauskunftRequest : BT_ProzessAnfrage {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_Vertragsauskunft m_Vertragsauskunft;

    public BT_VertragsauskunftRequest()
      : base()
    {
    }
    
    public BT_VertragsauskunftRequest(Boolean _initFlag)
      : base(_initFlag)
    {
      if (_initFlag) {
        Initialize(); 
      }     
    }
       
    /// <summary>
    /// With IsNullable=false, a null payload is left out of the XML rather than written as a nil
    /// element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Vertragsauskunft", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_Vertragsauskunft Vertragsauskunft
    {
      get
      {
        return this.m_Vertragsauskunft;
      }
      set{
        m_Vertragsauskunft = value;
      }
    }
    
    /// <summary>
    /// Aufrufbeispiel: BT_VertragsauskunftRequest myReqeuestObject = new BT_VertragsauskunftRequest(true)
    /// </summary>    
    public override void Initialize()
    {
      // Each call creates a new default BT_Vertragsauskunft and discards any payload set before.
      Vertragsauskunft = new BT_Vertragsauskunft(true);
      
    } // public override void Initialize()       
  } // public class BT_VertragsauskunftRequest : BT_ProzessAnfrage
  
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName="VertragsauskunftResponse", Namespace="http://www.bipro.net/namespace/vertrag-prozesse")]
  [System.Runtime.Serialization.DataContractAttribute()]
  public class BT_VertragsauskunftResponse : BT_ProzessAntwort {

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_Vertragsauskunft m_Vertragsauskunft;

    public BT_VertragsauskunftResponse()
      : base()
    {
    }
    
    public BT_VertragsauskunftResponse(Boolean _initFlag)
      : base(_initFlag)
    {
      if (_initFlag) {
        Initialize(); 
      }     
    }
   
    /// <summary>
    /// This uses the same element name and namespace as the request's property, so both messages
    /// carry the payload under an identical Vertragsauskunft element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="Vertragsauskunft", IsNullable=false, Namespace="http://www.bipro.net/namespace/vertrag-prozesse")]
    [System.Runtime.Serialization.DataMemberAttribute()]
    public BT_Vertragsauskunft Vertragsauskunft
    {
      get
      {
        return this.m_Vertragsauskunft;
      }
      set{
        m_Vertragsauskunft = value;
      }
    }
    
    /// <summary>
    /// Aufrufbeispiel: BT_VertragsauskunftResponse myReqeuestObject = new BT_VertragsauskunftResponse(true)
    /// </summary>    
    public override void Initialize()
    {
      // Builds the default payload the same way as the request, replacing any existing one.
      Vertragsauskunft = new BT_Vertragsauskunft(true);
    
    } // public override void Initialize()       
  } // public class BT_VertragsauskunftResponse : BT_ProzessAntwort
} // namespace SYRIVO.Net.DM.Bipro.VertragProzesse
