/*
 * Carries one optional yes/no value, Testfrage, serialized by data contract and under the Unfall
 * XML namespace. It stays null unless the constructor receives true, which runs Initialize after
 * the base constructor to set it to false.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	/// <summary>
	/// UnfallTest in der Schadenklausel
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "UnfallTest", Namespace = "http://services.versicherer.example/bipro/zendelio-unfall")]
	public class BT_UnfallTest : BT_Objekt {
		#region Elements

		/// <summary>
		/// Null means no answer. With IsNullable set, the XML serializer writes a null value as an
		/// xsi:nil element rather than leaving it out.
		/// </summary>
		[XmlIgnore()]
		private bool? m_Testfrage;
		/// <summary>
		/// <para>Beschreibung: </para>
		/// <para>- Testfrage</para>
		/// <para></para>
		/// <para>Schadenklausel: </para>
		/// <para>- N/A</para>
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Testfrage", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-unfall")]
		public bool? Testfrage {
			get { return m_Testfrage; }
			set {
				m_Testfrage = value;
			}
		}

		#endregion


		#region Constructors

		/// <summary>
		/// Leaves Testfrage null.
		/// </summary>
		public BT_UnfallTest()
			: base() {
		}

		// Konstruktor mit initFlag
		public BT_UnfallTest(bool _initFlag)
			: base(_initFlag) {
			if (_initFlag) Initialize();
		}

		#endregion


		#region Methods

		override public void Initialize() {
			Testfrage = false;
		}

		#endregion

	}
}
