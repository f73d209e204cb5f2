using System;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;



namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  /// Struktur für Argumente für ein Angebot (articulationSeqA15)
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName="GrundPro",Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
  public class BT_GrundPro : BT_Grund
  {

		// Member
	  /// <summary>
    /// Typ des Argumentes
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_GrundPro> m_ArtID;



		public BT_GrundPro()
		{ }

    /// <summary>
		///  Konstruktor mit Parameter
    /// </summary>
    public BT_GrundPro(bool _initFlag)
			:base(_initFlag)
    {
			if (_initFlag)
			{
				Initialize();
			}
    }




    /// <summary>
    /// Typ des Argumentes
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ArtID",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<BT_ST_GrundPro> ArtID
    { 
			get 
			{
				return m_ArtID;
			} 
			set
			{
				m_ArtID = value;
			} 
    }





		public override void Initialize()
		{
		}

  }
}
