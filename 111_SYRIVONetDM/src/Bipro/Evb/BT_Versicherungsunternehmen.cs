/*
 * Holds an insurance company's identification data for the evb namespace. Each string property
 * setter checks a new non-null value with the IsValid method of a BT_ST_ type before storing it;
 * when the check fails it throws the returned BT_Exception and keeps the old value. Nummernart is
 * stored without any check. Initialize, run when the bool constructor gets true, assigns fixed
 * values through those same setters, so they are checked too.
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
	///     Datenobjekt des Versicherungsunternehmens
	///     
	/// 
	/// </summary>
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="Versicherungsunternehmen", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_Versicherungsunternehmen : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		// 
		// 
		// Nummer
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Nummer;

		// Name des Unternehmens / der Gesellschaft
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Name;

		// 
		// 
		// Ort des Unternehmens / der Gesellschaft
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Ort;

		// 
		// 
		// Unternehmens- / Gesellschaftsnummer der direkten Beteiligung Unternehmenszugehörigkeit
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Geschaeftsstelle;

		// 
		// 
		// Nummernart
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VUNummernart> m_Nummernart;

		// 
		// 
		// Interne GDV-Partner-ID. 
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_PartnerID;

		#endregion
		#region Konstruktoren
		public BT_Versicherungsunternehmen()
		{
		}
		public BT_Versicherungsunternehmen(bool _initFlag)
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
		// 
		// 
		// Nummer
		// 
		// 
		[BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
		[DataMember()]
		[XmlElement(ElementName="Nummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string Nummer
		{  
			get
			{
				return m_Nummer; 
			}
			set
			{
				BT_Exception exc;
				// The check is skipped when the value equals the stored one or is null, so null
				// clears the field and assigning the current value again never throws. Because &&
				// short-circuits, IsValid runs only after both of these tests pass. The BT_Valid
				// attribute above is not read in this setter.
				if(m_Nummer != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VUNummer.IsValid(value, out exc))
				{
					throw exc;
				}
				m_Nummer = value;
			}
		}
		// Name des Unternehmens / der Gesellschaft
		[BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
		[DataMember()]
		[XmlElement(ElementName="Name", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string Name
		{  
			get
			{
				return m_Name; 
			}
			set
			{
				BT_Exception exc;
				// Follows the same rule as Nummer, with BT_ST_Text060 as the validator.
				if(m_Name != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text060.IsValid(value, out exc))
				{
					throw exc;
				}
				m_Name = value;
			}
		}
		// 
		// 
		// Ort des Unternehmens / der Gesellschaft
		// 
		// 
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		[DataMember()]
		[XmlElement(ElementName="Ort", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string Ort
		{  
			get
			{
				return m_Ort; 
			}
			set
			{
				BT_Exception exc;
				// Follows the same rule, with BT_ST_Text030 as the validator.
				if(m_Ort != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exc))
				{
					throw exc;
				}
				m_Ort = value;
			}
		}
		// 
		// 
		// Unternehmens- / Gesellschaftsnummer der direkten Beteiligung Unternehmenszugehörigkeit
		// 
		// 
		[BT_Valid(Pattern = "\\d{4}")]
		[DataMember()]
		[XmlElement(ElementName="Geschaeftsstelle", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string Geschaeftsstelle
		{  
			get
			{
				return m_Geschaeftsstelle; 
			}
			set
			{
				BT_Exception exc;
				// Checks with BT_ST_Geschaeftsstellennummer; the "0000" that Initialize assigns is
				// four digits and fits the \d{4} pattern declared on the attribute.
				if(m_Geschaeftsstelle != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschaeftsstellennummer.IsValid(value, out exc))
				{
					throw exc;
				}
				m_Geschaeftsstelle = value;
			}
		}
		// 
		// 
		// Nummernart
		// 
		// 
		[DataMember()]
		[XmlElement(ElementName="Nummernart", IsNullable=true, Namespace="http://www.bipro.net/namespace/evb")]
		public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VUNummernart> Nummernart
		{  
			get
			{
				return m_Nummernart; 
			}
			// This enum-valued nullable is neither checked nor set by Initialize, and when it is
			// null it is written as xsi:nil because of IsNullable=true.
			set
			{
				m_Nummernart = value;
			}
		}
		// 
		// 
		// Interne GDV-Partner-ID. 
		// 
		// 
		[BT_Valid(MinLaenge = "1")]
		[DataMember()]
		[XmlElement(ElementName="PartnerID", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string PartnerID
		{  
			get
			{
				return m_PartnerID; 
			}
			set
			{
				BT_Exception exc;
				// Checks with BT_ST_ID; the attribute on this property states only a minimum
				// length of 1.
				if(m_PartnerID != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out exc))
				{
					throw exc;
				}
				m_PartnerID = value;
			}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Each assignment goes through its checking setter, so if a validator rejected one of
		/// these values the constructor would throw partway, with the earlier fields already set.
		/// Nummernart is not assigned.
		/// </summary>
		public override void Initialize()
		{
			// 
			// 
			// Nummer
			// 
			// 
			this.Nummer = "Test";
			// Name des Unternehmens / der Gesellschaft
			this.Name = "Test";
			// 
			// 
			// Ort des Unternehmens / der Gesellschaft
			// 
			// 
			this.Ort = "Test";
			// 
			// 
			// Unternehmens- / Gesellschaftsnummer der direkten Beteiligung Unternehmenszugehörigkeit
			// 
			// 
			this.Geschaeftsstelle = "0000";
			// 
			// 
			// Interne GDV-Partner-ID. 
			// 
			// 
			this.PartnerID = "Test";
		}
	}
	#endregion
} //end of root class BT_Versicherungsunternehmen
