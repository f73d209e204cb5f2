/*
 * Extends BT_Objekt with an optional ArtId of type BT_ST_Sonderzahlung and a Name text validated
 * by BT_ST_Text030. BT_Unternehmensdaten holds these objects in its Sonderzahlung list and adds
 * one built with the true flag in its own Initialize.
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
	[XmlType(TypeName = "Sonderzahlung", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_Sonderzahlung : BT_Objekt {
		public BT_Sonderzahlung() {
		}
		
			public BT_Sonderzahlung(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private BT_ST_Sonderzahlung? m_ArtId;
		[XmlElement(ElementName = "ArtId", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public BT_ST_Sonderzahlung? ArtId  {
			get { 
				return this.m_ArtId;
			}
			set {
				m_ArtId = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_Name;
		[XmlElement(ElementName = "Name", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember()]
		public System.String Name  {
			get { 
				return this.m_Name;
			}
			// Null and a value equal to the stored one skip BT_ST_Text030.IsValid. Otherwise a
			// failed check throws the exception it returned and leaves the old name in place.
			set {
				BT_Exception exception;
				if ((m_Name != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_Name = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Sets only Name, through its setter, so ArtId stays null even after the true-flag
		/// constructor.
		/// </summary>
		public
			override 
			void Initialize() {
				Name = "Test";
			}
	}
}
