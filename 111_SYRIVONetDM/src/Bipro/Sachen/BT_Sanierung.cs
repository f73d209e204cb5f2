/*
 * Describes one renovation record in the sachen namespace, built on BT_Objekt, with a nullable
 * type code, a share and a year. The share and year setters run the BT_ST_Prozent and BT_ST_Jahr
 * checks and throw the returned BT_Exception before storing. The constructor with true fills in
 * test values through Initialize after the base constructor.
 */
namespace SYRIVO.Net.DM.Bipro.Sachen
{
	using System;
	using System.Xml;
	using System.ServiceModel;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	using SYRIVO.Net.DM.Bipro;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Basis;using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

	/// <summary>
	/// XSD Type: Sanierung
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/sachen", TypeName="Sanierung")]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class BT_Sanierung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		
		public BT_Sanierung()
        :
                base()
		{
		}
		
		public BT_Sanierung(bool _initFlag)
        :
                base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sanierungsart> m_ArtID;
		
		/// <summary>
		/// Because the element is declared nullable, a null type code is written as an empty
		/// element marked xsi:nil rather than left out.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/sachen")]
		public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sanierungsart> ArtID
		{
			get
			{
				return this.m_ArtID;
			}
			set
			{
				this.m_ArtID = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<decimal> m_Anteil;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Anteil", IsNullable=true, Namespace="http://www.bipro.net/namespace/sachen")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert="0")]
		public System.Nullable<decimal> Anteil
		{
			get
			{
				return this.m_Anteil;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception ex;
				// Null or an unchanged value skips validation, so setting Anteil to 1.99 twice
				// checks it only the first time. A value BT_ST_Prozent rejects throws and keeps
				// the previous share.
				if (((m_Anteil != value) 
							&& ((value != null) 
							&& (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out ex) == false))))
				{
					throw ex;
				}
				this.m_Anteil = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<int> m_Jahr;
		
		/// <summary>
		/// Xml Schema documentation: Bei Renovierungen wird das Jahr der Inanspruchnahme gemeldet.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Jahr", IsNullable=true, Namespace="http://www.bipro.net/namespace/sachen")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert="9999")]
		public System.Nullable<int> Jahr
		{
			get
			{
				return this.m_Jahr;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception ex;
				// Same rule for the year: any non-null new value must pass BT_ST_Jahr, or the
				// setter throws before storing.
				if (((m_Jahr != value) 
							&& ((value != null) 
							&& (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Jahr.IsValid(value, out ex) == false))))
				{
					throw ex;
				}
				this.m_Jahr = value;
			}
		}
		
		/// <summary>
		/// Setzt Variablen im Objekt auf Default Werte.
		/// </summary>
		public override void Initialize()
		{
			// Eigentliche Klasse
			this.Anteil = new decimal(199, 0, 0, false, 2);
			// Initialize stores Anteil as 1.99 (a decimal with mantissa 199 and scale 2) and Jahr
			// as 1. Both go through the validating setters, so the checks run during construction
			// with true.
			this.Jahr = 1;
		}
	}
}
