/*
 * Holds three optional yes/no flags, serialized by data contract and under the Tarifierung XML
 * namespace. The flags start as null. Only the constructor given true calls Initialize, which sets
 * all three to false after the base constructor has run.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {

	/// <summary>
	/// Anlässe
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "Anlass", Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
	public class BT_Anlass : BT_Objekt {
		#region Properties

		/// <summary>
		/// Null means the flag was not given. With IsNullable set, XmlSerializer writes a null
		/// value as an element marked xsi:nil rather than leaving it out.
		/// </summary>
		[XmlIgnore()]
		private bool? m_Bav;
		/// <summary>
		/// RefAnl_BAV in der Schadenklausel
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Bav", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
		public bool? Bav {
			get { return m_Bav; }
			set {
				m_Bav = value;
			}
		}

		/// <summary>
		/// Same pattern as Bav: the setter stores any value, null included, without checks.
		/// </summary>
		[XmlIgnore()]
		private bool? m_BavBu;
		/// <summary>
		/// RefAnl_BAV_BU in der Schadenklausel
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "BavBu", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
		public bool? BavBu {
			get { return m_BavBu; }
			set {
				m_BavBu = value;
			}
		}

		[XmlIgnore()]
		private bool? m_Wertkonto;
		/// <summary>
		/// RefAnl_Wertkonto in der Schadenklausel
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Wertkonto", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-tarifierung")]
		public bool? Wertkonto {
			get { return m_Wertkonto; }
			set {
				m_Wertkonto = value;
			}
		}

		#endregion


		#region Constructors

		public BT_Anlass()
			: base() {
		}

		public BT_Anlass(bool _initFlag)
			: base(_initFlag) {
			if (_initFlag) Initialize();
		}

		#endregion


		#region Methods

		/// <summary>
		/// Sets every flag to false, so an initialized instance serializes explicit false values
		/// instead of nil elements.
		/// </summary>
		override public void Initialize() {
			Bav = false;
			BavBu = false;
			Wertkonto = false;
		}

		#endregion

	}
}
