/*
 * Extends BT_Objekt with an optional ArtId of type BT_ST_InformationArbeitnehmer and a Form text
 * validated by BT_ST_Text030. When the true-flag constructor runs Initialize, it sets only Form,
 * so ArtId stays null in every constructor path.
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
	[XmlType(TypeName = "InformationArbeitnehmer", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_InformationArbeitnehmer : BT_Objekt {
		public BT_InformationArbeitnehmer() {
		}
		
			public BT_InformationArbeitnehmer(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private BT_ST_InformationArbeitnehmer? m_ArtId;
		/// <summary>
		/// This element is spelled ArtId, not ArtID as in BT_Erlaeuterung and BT_GrundBav.
		/// Serialized XML uses the name exactly as written here.
		/// </summary>
		[XmlElement(ElementName = "ArtId", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public BT_ST_InformationArbeitnehmer? ArtId  {
			get { 
				return this.m_ArtId;
			}
			set {
				m_ArtId = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_Form;
		[XmlElement(ElementName = "Form", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember()]
		public System.String Form  {
			get { 
				return this.m_Form;
			}
			// Null and an unchanged value bypass BT_ST_Text030.IsValid. For any other value, a
			// false result throws the returned exception before the field is assigned, so the old
			// value survives.
			set {
				BT_Exception exception;
				if ((m_Form != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_Form = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Goes through the Form setter, so the assigned text is checked by the same validator as
		/// caller input.
		/// </summary>
		public
			override 
			void Initialize() {
				Form = "Test";
			}
	}
}
