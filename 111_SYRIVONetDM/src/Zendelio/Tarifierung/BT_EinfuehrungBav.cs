/*
 * Defines BT_EinfuehrungBav, a serializable data contract in the zendelio-tarifierung namespace.
 * It holds an optional Durchfuehrungsweg, an optional Finanzierungsform and a list of BT_Beitrag
 * contributions. The fields are XmlIgnore, so XML output goes only through the properties.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
#region BT_EinfuehrungBav
  
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "EinfuehrungBav", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
public class BT_EinfuehrungBav: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
{
   [XmlIgnore]
	private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg? m_Durchfuehrungsweg;
   
   [XmlIgnore]
	private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform? m_Finanzierungsform;
   
   
   
   [XmlIgnore]
	private BT_List< SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> m_Beitrag;
   
   
   
   
   /// <summary>
   /// Standard Konstruktor
   /// </summary>
   public BT_EinfuehrungBav()
      : base()
   {
       
   }
   
   
   /// <summary>
   /// Initialisierung von BT_EinfuehrungBav mit Default-Werten
   /// </summary>
   /// <param name="_initFlag">boolscher Wert zur Auslösung der Initialisierung</param>
   public BT_EinfuehrungBav(bool _initFlag)
      : base(_initFlag)
   {
      
      // Sample data is created only when the flag is true. Otherwise both enums stay null.
      if (_initFlag) { Initialize(); }
   }
  
   
   /// <summary>
   /// Both enums are nullable with IsNullable=true, so an unset value is written as an xsi:nil
   /// element.
   /// </summary>
   [DataMember(Name = "Durchfuehrungsweg")]
   [XmlElement(ElementName = "Durchfuehrungsweg",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg? Durchfuehrungsweg
   {
      get { return m_Durchfuehrungsweg;  }
      set { m_Durchfuehrungsweg = value; }
   }
   
   [DataMember(Name = "Finanzierungsform")]
   [XmlElement(ElementName = "Finanzierungsform",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform? Finanzierungsform
   {
      get { return m_Finanzierungsform;  }
      set { m_Finanzierungsform = value; }
   }
   
   [DataMember(Name = "Beitrag")]
   [XmlElement(ElementName = "Beitrag", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_NichtOeffentlich]
   public BT_List< SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> Beitrag
   {
      get {
      	// The getter creates an empty list on first access, so callers never receive null.
      	// Assigning null resets the list to be recreated on the next read.
      	if (m_Beitrag == null)
      	{
      	m_Beitrag = new BT_List< SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag>();
      	}
      	return m_Beitrag;  }
      set { m_Beitrag = value; }
   }
   
public override void Initialize()
{
	
	// Only the contribution list gets sample data, with one BT_Beitrag built with its (true)
	// constructor. Durchfuehrungsweg and Finanzierungsform stay null.
	Beitrag = new BT_List< SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag>();
	Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag(true));
}
}
#endregion // BT_EinfuehrungBav
}
