/*
 * Carries a question, a text and two reason strings as a serializable data object. Frage and Text
 * are stored as given. Grund and KlassifizierungGrund pass through the BT_ST_Text255 and
 * BT_ST_Text100 validators before they are stored. Initialize sets all four strings to one fixed
 * value and runs only through the constructor taking true.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben{
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using System;
	
	
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="Nachfrage", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Nachfrage : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_Frage;
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_Text;
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_Grund;
		
		[System.Xml.Serialization.XmlIgnore()]
		private string m_KlassifizierungGrund;
		
		public BT_Nachfrage() {
		}
		
		/// <summary>
		/// Passes the flag to the base type and calls Initialize only when it is true.
		/// </summary>
		public BT_Nachfrage(bool _initFlag)
			: 
				base(_initFlag) {
			if (_initFlag) {
				this.Initialize();
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Frage", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public string Frage {
			get {
				return this.m_Frage;
			}
			// No validation here: any string, including null or empty, is stored.
			set {
				this.m_Frage = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Text", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public string Text {
			get {
				return this.m_Text;
			}
			set {
				this.m_Text = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Grund", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public string Grund {
			get {
				return this.m_Grund;
			}
			set {
				// Null and unchanged text skip validation. Otherwise a failed
				// BT_ST_Text255.IsValid throws its exception, and m_Grund keeps its previous
				// value.
				if ((((this.m_Grund != value) 
							&& (value != null)) 
							&& (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception _exception)))) {
					throw _exception;
				}
				this.m_Grund = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="KlassifizierungGrund", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="100", MinLaenge="0")]
		public string KlassifizierungGrund {
			get {
				return this.m_KlassifizierungGrund;
			}
			set {
				// Same rule with BT_ST_Text100. For example, assigning "Test" when the field
				// already holds "Test" calls no validator.
				if ((((this.m_KlassifizierungGrund != value) 
							&& (value != null)) 
							&& (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception _exception)))) {
					throw _exception;
				}
				this.m_KlassifizierungGrund = value;
			}
		}
		
		/// <summary>
		/// Grund and KlassifizierungGrund are set through their validating setters, so the fixed
		/// value must pass both validators or the constructor throws.
		/// </summary>
		public override void Initialize() {
			this.Frage = "Test";
			this.Text = "Test";
			this.Grund = "Test";
			this.KlassifizierungGrund = "Test";
		}
	}
}
