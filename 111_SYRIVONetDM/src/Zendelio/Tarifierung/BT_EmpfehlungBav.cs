/*
 * Extends BT_Empfehlung with two validated text fields, two optional yes/no flags and two child
 * lists, each mapped to an XML element in the nvg-tarifierung namespace and marked as a data
 * member. The parameterless constructor leaves every field of this class null. The bool
 * constructor passes the flag to the base constructor first and, when the flag is true, runs
 * Initialize to fill every member. The text setters check a new value with a Datentypen type
 * before storing it. The list getters create an empty list on first read.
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
	[XmlType(TypeName = "EmpfehlungBav", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_EmpfehlungBav : BT_Empfehlung {
		public BT_EmpfehlungBav() {
		}
		
			/// <summary>
			/// The base constructor runs with the same flag before this body. Initialize runs only
			/// when the flag is true, so new BT_EmpfehlungBav(false) ends up with the same null
			/// fields as the parameterless constructor.
			/// </summary>
			public BT_EmpfehlungBav(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private System.String m_WeitereGesellschaften;
		[XmlElement(ElementName = "WeitereGesellschaften", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="100", MinLaenge="0")]
		[DataMember()]
		public System.String WeitereGesellschaften  {
			get { 
				return this.m_WeitereGesellschaften;
			}
			// Validation is skipped for null and for a value equal to the stored one, so null can
			// always be assigned and reassigning the current string never throws. Any other string
			// goes to BT_ST_Text100.IsValid; when that returns false, the exception it produced is
			// thrown and the field keeps its old value.
			set {
				BT_Exception exception;
				if ((m_WeitereGesellschaften != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text100.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_WeitereGesellschaften = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.String m_WeitereTarife;
		[XmlElement(ElementName = "WeitereTarife", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="50", MinLaenge="0")]
		[DataMember()]
		public System.String WeitereTarife  {
			get { 
				return this.m_WeitereTarife;
			}
			// Follows the same rule as WeitereGesellschaften, but checks with BT_ST_Text050, which
			// matches the MaxLaenge of 50 declared above.
			set {
				BT_Exception exception;
				if ((m_WeitereTarife != value) && (value != null) && (Bipro.Datentypen.BT_ST_Text050.IsValid(value, out exception) == false)) {
					throw exception;
				}
				m_WeitereTarife = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_ZuschussBestehendeEntgeltumwandlung;
		/// <summary>
		/// With IsNullable = true, XmlSerializer writes a null flag as an element marked xsi:nil
		/// instead of omitting it. A null string field with IsNullable = false is simply left out.
		/// </summary>
		[XmlElement(ElementName = "ZuschussBestehendeEntgeltumwandlung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? ZuschussBestehendeEntgeltumwandlung  {
			get { 
				return this.m_ZuschussBestehendeEntgeltumwandlung;
			}
			set {
				m_ZuschussBestehendeEntgeltumwandlung = value;
			}
		}
		[XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_AbgesichertesRisiko> m_AbgesichertesRisiko;
		[XmlElement(ElementName = "AbgesichertesRisiko", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_NichtOeffentlich()]
		[DataMember()]
		public SYRIVO.Net.DM.Basis.BT_List<BT_AbgesichertesRisiko> AbgesichertesRisiko  {
			// This getter never returns null. A null field, whether never set or set to null
			// through the setter, is replaced by a new empty list on read, so callers can Add
			// without checking.
			get { 
				if (m_AbgesichertesRisiko == null) {
					m_AbgesichertesRisiko = new BT_List<BT_AbgesichertesRisiko>();
				}
				return this.m_AbgesichertesRisiko;
			}
			set {
				m_AbgesichertesRisiko = value;
			}
		}
		[XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_EinfuehrungBav> m_EinfuehrungBav;
		[XmlElement(ElementName = "EinfuehrungBav", IsNullable = false, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_NichtOeffentlich()]
		[DataMember()]
		public SYRIVO.Net.DM.Basis.BT_List<BT_EinfuehrungBav> EinfuehrungBav  {
			get { 
				if (m_EinfuehrungBav == null) {
					m_EinfuehrungBav = new BT_List<BT_EinfuehrungBav>();
				}
				return this.m_EinfuehrungBav;
			}
			set {
				m_EinfuehrungBav = value;
			}
		}
		[XmlIgnoreAttribute()]
		private System.Boolean? m_ZuzahlungEingefuehrteBav;
		[XmlElement(ElementName = "ZuzahlungEingefuehrteBav", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public System.Boolean? ZuzahlungEingefuehrteBav  {
			get { 
				return this.m_ZuzahlungEingefuehrteBav;
			}
			set {
				m_ZuzahlungEingefuehrteBav = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Assigns through the public setters, so the two strings pass the same validators as
		/// caller input and an invalid value would throw from the true-flag constructor. Each list
		/// is replaced rather than appended to, and then gets exactly one child built with the true
		/// flag.
		/// </summary>
		public
			override 
			void Initialize() {
				WeitereGesellschaften = "Test";
				WeitereTarife = "Test";
				ZuschussBestehendeEntgeltumwandlung = false;
				ZuzahlungEingefuehrteBav = false;
				AbgesichertesRisiko = new BT_List<BT_AbgesichertesRisiko>();
				AbgesichertesRisiko.Add(new BT_AbgesichertesRisiko(true));
				EinfuehrungBav = new BT_List<BT_EinfuehrungBav>();
				EinfuehrungBav.Add(new BT_EinfuehrungBav(true));
			}
	}
}
