/*
 * Holds a supplementary health insurance request made of a product attribute choice and a
 * priority. Both are nullable and serialized as XML elements in the analysis namespace, and
 * neither setter validates its value.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Runtime.Serialization;    
    using SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// Klasse um die Daten für KVZusatzWunsch zu speichern
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/analyse", TypeName="KVZusatzWunsch"), Serializable()]
    [DataContract]
    public partial class BT_KVZusatzWunsch : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
		#region Members
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut> m_ArtID;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<BT_ST_Prioritaet> m_Prioritaet;
		#endregion 

		#region Constructors
		/// Konstruktoren
		public BT_KVZusatzWunsch()
		{
		}
		/// Konstruktoren
		public BT_KVZusatzWunsch(bool _initFlag)
			: base(_initFlag)
		{
			// Initialize is empty here, so a flagged instance gets only what the base constructor
			// sets, and both properties stay null.
			if (_initFlag) 
			{
				Initialize();
			}
		}
		#endregion

		#region Properties
		/// Auswahl aus der Zusatzeigenschaft bzw. des -produktes
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "ArtID", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<SYRIVO.Net.DM.Zendelio.Kranken.BT_ST_KVZusatzProduktattribut> ArtID
		{
			get 
			{
				return this.m_ArtID;
			}
			set 
			{
				this.m_ArtID = value;
			}
		}
		/// <summary>
		/// IsNullable makes a null priority appear as a nil element rather than being left out of
		/// the XML.
		/// </summary>
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Prioritaet", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<BT_ST_Prioritaet> Prioritaet
		{
			get 
			{
				return this.m_Prioritaet;
			}
			set 
			{
				this.m_Prioritaet = value;
			}
		}
		#endregion

		#region BT_Object Members
		/// Initialisiert das Objekt.
		public override void Initialize()
		{
			
		}
		#endregion
	}
}
