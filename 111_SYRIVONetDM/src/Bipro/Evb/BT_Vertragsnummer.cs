/*
 * Holds a contract's policy number twice, once in raw form and once prepared for printing, for the
 * evb namespace. Each setter stores a non-null, changed value only after it passes a validator,
 * BT_ST_Versicherungsscheinnummer for the raw form and BT_ST_Text030 for the printed one, and
 * otherwise throws that validator's exception. Null clears the field without any check. The two
 * values are independent: setting one neither derives nor changes the other.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;


namespace SYRIVO.Net.DM.Bipro.Evb
{
	/// <summary>
	/// 
	///     Datenobjekt der Vertragsnummer
	///     
	/// 
	/// </summary>
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="Vertragsnummer", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_Vertragsnummer : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		// Versicherungsscheinnummer
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Versicherungsscheinnummer;

		// Druckaufbereitete Versicherungsscheinnummer
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_DruckaufbereiteteVersicherungsscheinnummer;

		#endregion
		#region Konstruktoren
		public BT_Vertragsnummer()
		{
		}
		public BT_Vertragsnummer(bool _initFlag)
			:base(_initFlag)
		{
			// Vorbelegung aller nicht optionalen Elemente der Klasse mit Default Werten
			if(_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
	
		#region Properties
		// Versicherungsscheinnummer
		[BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
		[DataMember()]
		[XmlElement(ElementName="Versicherungsscheinnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string Versicherungsscheinnummer
		{  
			get
			{
				return m_Versicherungsscheinnummer; 
			}
			set
			{
				BT_Exception exc;
				// Because the comparison with the stored value comes first, assigning the same
				// string again skips IsValid entirely.
				if(m_Versicherungsscheinnummer != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Versicherungsscheinnummer.IsValid(value, out exc))
				{
					throw exc;
				}
				m_Versicherungsscheinnummer = value;
			}
		}
		// Druckaufbereitete Versicherungsscheinnummer
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		[DataMember()]
		[XmlElement(ElementName="DruckaufbereiteteVersicherungsscheinnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string DruckaufbereiteteVersicherungsscheinnummer
		{  
			get
			{
				return m_DruckaufbereiteteVersicherungsscheinnummer; 
			}
			set
			{
				BT_Exception exc;
				if(m_DruckaufbereiteteVersicherungsscheinnummer != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exc))
				{
					throw exc;
				}
				m_DruckaufbereiteteVersicherungsscheinnummer = value;
			}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Runs through both checking setters when the true-flag constructor is used. Both elements
		/// are strings with IsNullable=false, so a field left null is left out of the XML rather
		/// than written as nil.
		/// </summary>
		public override void Initialize()
		{
			// Versicherungsscheinnummer
			this.Versicherungsscheinnummer = "Test";
			// Druckaufbereitete Versicherungsscheinnummer
			this.DruckaufbereiteteVersicherungsscheinnummer = "Test";
		}
	}
	#endregion
} //end of root class BT_Vertragsnummer
