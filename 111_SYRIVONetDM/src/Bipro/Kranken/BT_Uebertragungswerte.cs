/*
 * Groups transfer values into one serializable object. It holds a person number and a check code
 * as checked strings, nested BT_UebertragungswertPflege and BT_UebertragungswertKranken objects, a
 * contract number and an insurer. The string setters check only changed, non-null values, like the
 * amount setters of the nested classes. KVNr has no element of its own and lives in an extension
 * object created on first access. Initialize, run by the bool constructor, builds each nested
 * object with its flag set to true, so one call yields a fully populated tree.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	/// <summary>
	/// Serialized as Uebertragungswerte. The reference properties marked IsNullable false are left
	/// out of the XML when null.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Xml.Serialization.XmlType(TypeName = "Uebertragungswerte", Namespace = "http://www.bipro.net/namespace/kranken")]
	public class BT_Uebertragungswerte : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private string m_PersonNummer;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private string m_Pruefcode;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Kranken.BT_UebertragungswertPflege m_Pflege;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Kranken.BT_UebertragungswertKranken m_Kranken;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer m_Versicherungsscheinnummer;
		
		[global::System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_Versicherungsunternehmen;

		public BT_Uebertragungswerte() 
		{
		}

		/// <summary>
		/// With true, the base setup runs first and then Initialize builds all nested objects; with
		/// false everything stays null.
		/// </summary>
		public BT_Uebertragungswerte(bool _initFlag) : base (_initFlag) 
		{
			if (_initFlag) 
				this.Initialize();
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "PersonNummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "4")]
		public string PersonNummer
		{
			get
			{
				return this.m_PersonNummer;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				// BT_ST_KVPersonNummer.IsValid runs only for a changed, non-null value, and null
				// clears the number without a check. The attribute records a length of 0 to 4 as
				// metadata.
				if(this.m_PersonNummer != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_KVPersonNummer.IsValid(value, out exception))
					throw exception;
				this.m_PersonNummer = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Pruefcode", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "6")]
		public string Pruefcode
		{
			get
			{
				return this.m_Pruefcode;
			}
			set
			{
				global::SYRIVO.Net.Global.Meldung.BT_Exception exception;
				// Same pattern with BT_ST_KVPruefcode; the attribute records at most 6 characters.
				if(this.m_Pruefcode != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_KVPruefcode.IsValid(value, out exception))
					throw exception;
				this.m_Pruefcode = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Pflege", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public SYRIVO.Net.DM.Bipro.Kranken.BT_UebertragungswertPflege Pflege
		{
			get
			{
				return this.m_Pflege;
			}
			set
			{
				this.m_Pflege = value;
			}
		}
		
		/// <summary>
		/// Stores the nested health transfer amounts as given, with no check.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Kranken", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public SYRIVO.Net.DM.Bipro.Kranken.BT_UebertragungswertKranken Kranken
		{
			get
			{
				return this.m_Kranken;
			}
			set
			{
				this.m_Kranken = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Versicherungsscheinnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer Versicherungsscheinnummer
		{
			get
			{
				return this.m_Versicherungsscheinnummer;
			}
			set
			{
				this.m_Versicherungsscheinnummer = value;
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElement(ElementName = "Versicherungsunternehmen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen
		{
			get
			{
				return this.m_Versicherungsunternehmen;
			}
			set
			{
				this.m_Versicherungsunternehmen = value;
			}
		}

		/// <summary>
		/// Same lazy lookup as in BT_UebertragungswertKranken. It creates the extension when none
		/// is present, converts another type through ErweiterungUmwandeln, or throws a message
		/// naming the type found.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswerteErweiterung UebertragungswerteErweiterung
		{
			get
			{
				if (this.Erweiterung == null)
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswerteErweiterung();

				SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswerteErweiterung erweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswerteErweiterung;

				if (erweiterung == null)
				{
					erweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kranken.BT_UebertragungswerteErweiterung>();
				}

				if (erweiterung == null)
				{
					string message = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, message));
				}
				return erweiterung;
			}
		}

		/// <summary>
		/// Stored only in the extension object. Reading KVNr on an object without one creates and
		/// attaches a BT_UebertragungswerteErweiterung.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "60")]
		public string KVNr
		{
			get
			{
				return this.UebertragungswerteErweiterung.KVNr;
			}
			set
			{
				this.UebertragungswerteErweiterung.KVNr = value;
			}
		}

		/// <summary>
		/// "Test" has 4 characters, within the lengths recorded for PersonNummer (4) and Pruefcode
		/// (6), and both values run through their setters' checks. Each nested object is built with
		/// true, so its own Initialize runs too. For example, Kranken ends up with dates of 1
		/// January 2000 and amounts of 1.99.
		/// </summary>
		public override void Initialize()
		{
			this.PersonNummer = "Test";
			this.Pruefcode = "Test";
			this.Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
			this.Versicherungsscheinnummer = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer(true);
			this.Pflege = new BT_UebertragungswertPflege(true);
			this.Kranken = new BT_UebertragungswertKranken(true);
		}
	}
}

#pragma warning restore 1591
