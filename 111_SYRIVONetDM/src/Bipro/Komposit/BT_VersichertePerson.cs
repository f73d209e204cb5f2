/*
 * Represents an insured person in the komposit schema: a BT_Partnerrolle extended by one optional
 * hazard group, serialized as VersichertePerson through both XmlSerializer and DataContract.
 */
using System;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Serialisierung;
namespace SYRIVO.Net.DM.Bipro.Komposit {
	[System.Serializable]
	[DataContract,XmlType(TypeName="VersichertePerson",Namespace="http://www.bipro.net/namespace/komposit")]
	public class BT_VersichertePerson:BT_Partnerrolle {
		#region Membervariablen
		/// <summary> Im Gefahrengruppenschlüssel oder in zusätzlichen Merkmalen verwendete Versicherungsart.</summary>
		[XmlIgnore]
		private Nullable<BT_ST_Gefahrengruppe> m_Gefahrengruppe;
		#endregion
		/// <summary>Konstruktor</summary>
		public BT_VersichertePerson() {
		}
		/// <summary>
		/// The flag goes to the base constructor; this class's Initialize sets nothing, so the flag
		/// adds no values of its own.
		/// </summary>
		public BT_VersichertePerson(bool _initFlag)
			: base(_initFlag) {
			if(_initFlag)
			{
				Initialize();
			}
		}
		/// <summary>
		/// Stays null after either constructor, and IsNullable=true then writes a nil element.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Gefahrengruppe",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_Gefahrengruppe> Gefahrengruppe { get { return m_Gefahrengruppe; } set { m_Gefahrengruppe=value; } }
		#region Methoden
		public override void Initialize() {
		}
		#endregion
	}
}
