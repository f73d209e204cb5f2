/*
 * Represents a condition, derived from BT_Bedingung, that holds a list of further conditions.
 * Because the list is typed to the base class, such nodes can nest into trees for serialization.
 */
#region Using Directives
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

#endregion

namespace SYRIVO.Net.DM.Bipro.Allgemein {
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Und", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public class BT_Und : BT_Bedingung {

		[XmlIgnore]
		private BT_List<BT_Bedingung> m_Bedingung = null;
		[DataMember(Name = "Bedingung")]
		[XmlElement(ElementName = "Bedingung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		public BT_List<BT_Bedingung> Bedingung {
			get {
				// Created lazily, so callers can add to Bedingung without first assigning a list;
				// a null assignment is replaced by a fresh empty list on the next read.
				if (m_Bedingung == null) {
					m_Bedingung = new BT_List<BT_Bedingung>();
				}
				return m_Bedingung;
			}
			set {
				m_Bedingung = value;
			}
		}

		public BT_Und() {
		}

		/// <summary>
		/// Initialisierung mit "true"
		/// </summary>
		public BT_Und(bool _initFlag) : base(_initFlag) {
			// Initialize is empty here, so the flag adds nothing beyond what the base constructor
			// does.
			if (_initFlag) {
				Initialize();
			}
		}

		/// <summary>
		/// Feldinhalte mit Defaultwerten initialisieren, alle Pflicht-Strings und Pflicht-SYRIVO-Struct-Elemente werden beschrieben
		/// </summary>
		public override void Initialize() {
		}
	}
}
