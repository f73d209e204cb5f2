/*
 * Holds one deductible entry of the komposit schema as a plain data object. XmlSerializer and
 * DataContract serialization read and write it through the public properties, while the backing
 * fields carry XmlIgnore. Minimum and Maximum check each changed amount in their setters, and the
 * flag constructor fills sample values through those same setters.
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
	[DataContract,XmlType(TypeName="Selbstbeteiligung",Namespace="http://www.bipro.net/namespace/komposit")]
	public class BT_Selbstbeteiligung:BT_Objekt {
		#region Membervariablen
		/// <summary>Selbstbeteiligungen werden in der Struktur von Selbstbeteiligungsangeboten ausgetauscht.</summary>
		[XmlIgnore]
		private BT_EnumSelbstbeteiligungBasis m_ArtID;
		/// <summary>Betragshöhe der Selbstbeteiligung.</summary>
		[XmlIgnore]
		private Nullable<decimal> m_Wert;
		/// <summary>Enumeration für die Art der Werteinheit.</summary>
		[XmlIgnore]
		private Nullable<BT_ST_Werteinheit> m_Werteinheit;
		/// <summary>Prozent-Mindestbetragssätze bei Selbstbeteiligungen.</summary>
		[XmlIgnore]
		private Nullable<decimal> m_Minimum;
		/// <summary>Prozent-Höchstbetragssätze bei Selbstbeteiligungen.</summary>
		[XmlIgnore]
		private Nullable<decimal> m_Maximum;
		/// <summary>Landesspezifischer Währungsschlüssel gem. ISO 4217.</summary>
		[XmlIgnore]
		private Nullable<BT_ST_Waehrungsschluessel> m_Waehrung;
		#endregion
		/// <summary>Konstruktor</summary>
		public BT_Selbstbeteiligung() {
		}
		/// <summary>
		/// The base constructor runs with the same flag first. Only a true flag adds this class's
		/// sample values, and the parameterless constructor leaves every field at its default.
		/// </summary>
		public BT_Selbstbeteiligung(bool _initFlag)
			: base(_initFlag) {
			if(_initFlag)
			{
				Initialize();
			}
		}
		[DataMember]
		[XmlElement(ElementName="ArtID",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public BT_EnumSelbstbeteiligungBasis ArtID { get { return m_ArtID; } set { m_ArtID=value; } }
		/// <summary>
		/// IsNullable=true makes XmlSerializer write a nil element for an unset value instead of
		/// omitting it.
		/// </summary>
		[DataMember]
		[XmlElement(ElementName="Wert",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<decimal> Wert { get { return m_Wert; } set { m_Wert=value; } }
		[DataMember]
		[XmlElement(ElementName="Werteinheit",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_Werteinheit> Werteinheit { get { return m_Werteinheit; } set { m_Werteinheit=value; } }
		/// <summary>
		/// Validation runs only when the value changes. An equal value, null over null included, is
		/// stored unchecked. A non-null amount that BT_ST_Betrag rejects throws its BT_Exception
		/// before the field is assigned.
		/// </summary>
		[DataMember]
		[BT_Valid(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		[XmlElement(ElementName="Minimum",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<decimal> Minimum { get { return m_Minimum; } set { BT_Exception _bt_exception_;
					if(!(m_Minimum==value)) {if(value!=null && !BT_ST_Betrag.IsValid(value,out _bt_exception_))
					  throw _bt_exception_;} 
					m_Minimum=value; } }
		/// <summary>
		/// Same rule as Minimum. The two are never compared, so a Maximum below Minimum is
		/// accepted.
		/// </summary>
		[DataMember]
		[BT_Valid(MaxNachkommastellen="2",MaxWert="9999999999.99")]
		[XmlElement(ElementName="Maximum",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<decimal> Maximum { get { return m_Maximum; } set { BT_Exception _bt_exception_;
					if(!(m_Maximum==value)) {if(value!=null && !BT_ST_Betrag.IsValid(value,out _bt_exception_))
					  throw _bt_exception_;} 
					m_Maximum=value; } }
		[DataMember]
		[XmlElement(ElementName="Waehrung",IsNullable=true,Namespace="http://www.bipro.net/namespace/komposit")]
		public Nullable<BT_ST_Waehrungsschluessel> Waehrung { get { return m_Waehrung; } set { m_Waehrung=value; } }
		#region Methoden
		/// <summary>
		/// Each decimal(199,0,0,false,2) is 199 at scale two, i.e. 1.99. Minimum and Maximum pass
		/// through their checking setters, while ArtID, Werteinheit and Waehrung stay unset.
		/// </summary>
		public override void Initialize() {
			this.Wert=new decimal(199,0,0,false,2);
			this.Minimum=new decimal(199,0,0,false,2);
			this.Maximum=new decimal(199,0,0,false,2);
		}
		#endregion
	}
}
