/*
 * Extends BT_Objekt with an optional ArtId of type BT_ST_Wunsch, a Beschreibung text validated by
 * BT_ST_Text255 and an optional Zustimmung flag. When the true-flag constructor runs Initialize,
 * it fills the text and the flag but never ArtId. The parameterless constructor leaves all three
 * null.
 */
using System;
using SYRIVO.Net.DM.Basis;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using System.Xml;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName = "Wunsch", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_Wunsch : BT_Objekt {
		public BT_Wunsch() {
		}
		
			public BT_Wunsch(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private BT_ST_Wunsch? m_ArtId;
		[XmlElement(ElementName = "ArtId", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public BT_ST_Wunsch? ArtId  {
			get { 
				return this.m_ArtId;
			}
			set {
				m_ArtId = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_Beschreibung;
		[XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="255", MinLaenge="0")]
		[DataMember()]
		public System.String Beschreibung  {
			get { 
				return this.m_Beschreibung;
			}
			// A null value or one equal to the stored text is assigned without calling
			// BT_ST_Text255.IsValid. Any other value that fails the check throws the exception it
			// returned, and the previous description is kept.
			set {
				BT_Exception exception;
				if ((m_Beschreibung != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text255.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_Beschreibung = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_Zustimmung;
		/// <summary>
		/// Null, true and false are three distinct states. With IsNullable = true, null is written
		/// as an xsi:nil element rather than treated as false.
		/// </summary>
		[XmlElement(ElementName = "Zustimmung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? Zustimmung  {
			get { 
				return this.m_Zustimmung;
			}
			set {
				m_Zustimmung = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Sets Beschreibung through its validating setter and Zustimmung to false. ArtId is left
		/// untouched, so it stays null after new BT_Wunsch(true).
		/// </summary>
		public
			override 
			void Initialize() {
				Beschreibung = "Test";
				Zustimmung = false;
			}
	}
}
