/*
 * Extends the shared Grund structure with a nullable BT_ST_GrundContra value, serialized as ArtID,
 * that types the counter-argument. Construction with true passes the flag to BT_Grund and then
 * calls Initialize.
 */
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
  /// Struktur für Gegenargumente (articulationSeqA16)
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName="GrundContra",Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
  public class BT_GrundContra : BT_Grund
  {

		// Member
	  /// <summary>
    /// Typ des Gegenarguments
    /// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_GrundContra> m_ArtID;



		public BT_GrundContra()
		{ }

    /// <summary>
		///  Konstruktor mit Parameter
    /// </summary>
    public BT_GrundContra(bool _initFlag)
			:base(_initFlag)
    {
			// Initialize runs only for true; with false, ArtID stays null.
			if (_initFlag)
			{
				Initialize();
			}
    }




    /// <summary>
    /// Typ des Gegenarguments
    /// </summary>
    [DataMember]
    [XmlElement(ElementName="ArtID",IsNullable=true,Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
    public System.Nullable<BT_ST_GrundContra> ArtID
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





		/// <summary>
		/// Empty override: ArtID is never assigned here, so it stays null after construction.
		/// </summary>
		public override void Initialize()
		{
		}

  }
}
