/*
 * Describes a sport boat as an insured item built on BT_Gegenstand, adding a name, a registration
 * number and an engine number in the sachen namespace. Only the name is checked, by BT_ST_Text030
 * in its setter; the two numbers are stored as given. The constructor with true fills all three
 * with test text through Initialize after the base constructor.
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
	/// XSD Type: Sportboot
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/sachen", TypeName="Sportboot")]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class BT_Sportboot : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
	{
		
		public BT_Sportboot()
        :
                base()
		{
		}
		
		public BT_Sportboot(bool _initFlag)
        :
                base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Bootsname;
		
		/// <summary>
		/// Xml Schema documentation: Offizieller Schiffsname
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Bootsname", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
		public string Bootsname
		{
			get
			{
				return this.m_Bootsname;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception ex;
				// Validation runs only when a non-null name differs from the current one. Null
				// clears the name, and rejected text throws before the old name is replaced.
				if (((m_Bootsname != value) 
							&& ((value != null) 
							&& (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out ex) == false))))
				{
					throw ex;
				}
				this.m_Bootsname = value;
			}
		}
		
		/// <summary>
		/// Backing field for the registration number; no length or format check runs when it is
		/// set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Registriernummer;
		
		/// <summary>
		/// Xml Schema documentation: Registriernummer des Bootes
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Registriernummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		public string Registriernummer
		{
			get
			{
				return this.m_Registriernummer;
			}
			set
			{
				this.m_Registriernummer = value;
			}
		}
		
		/// <summary>
		/// Backing field for the engine number, stored as given like the registration number.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Motornummer;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Motornummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		public string Motornummer
		{
			get
			{
				return this.m_Motornummer;
			}
			set
			{
				this.m_Motornummer = value;
			}
		}
		
		/// <summary>
		/// Setzt Variablen im Objekt auf Default Werte.
		/// </summary>
		public override void Initialize()
		{
			// Eigentliche Klasse
			this.Bootsname = "Test";
			// The two numbers are plain assignments; only Bootsname, set just before, passes
			// through a check.
			this.Registriernummer = "Test";
			this.Motornummer = "Test";
		}
	}
}
