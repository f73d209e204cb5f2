using System;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  /// Allgemeine Grund-Struktur für Gründe und Beschreibungen
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName="Grund",Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
  public class BT_Grund : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
  {

		// Member
	  /// <summary>
    /// Boolean Wert des Flags Einverstaendnis
    /// </summary>
		[XmlIgnore]
		private System.Nullable<bool> m_Zustimmung;

	  /// <summary>
    /// Grund-Beschreibung in Form eines Strings mit max. 2000 Zeichen
    /// </summary>
		[XmlIgnore]
		private string m_Beschreibung;



		public BT_Grund()
		{ }

    /// <summary>
		///  Konstruktor mit Parameter
    /// </summary>
    public BT_Grund(bool _initFlag)
			:base(_initFlag)
    {
			if (_initFlag)
			{
				Initialize();
			}
    }




    /// <summary>
    /// Boolean Wert des Flags Einverstaendnis
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="Zustimmung",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<bool> Zustimmung
    { 
			get 
			{
				return m_Zustimmung;
			} 
			set
			{
				m_Zustimmung = value;
			} 
    }


    /// <summary>
    /// Grund-Beschreibung in Form eines Strings mit max. 2000 Zeichen
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="Beschreibung",IsNullable=false,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
		[BT_Valid(MaxLaenge="2000",MinLaenge="0")]
    public string Beschreibung
    { 
			get 
			{
				return m_Beschreibung;
			} 
			set
			{
	      BT_Exception ValidationException;

	      if (m_Beschreibung != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text2000.IsValid( value, out ValidationException))
	      {
		      throw ValidationException;
				}

				m_Beschreibung = value;
			} 
    }





		public override void Initialize()
		{
      Zustimmung = new System.Nullable<bool>(false);
      Beschreibung = "Test";
		}

  }
}
