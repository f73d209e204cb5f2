namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.DM.Bipro.Kontext;
	using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
	using SYRIVO.Net.DM.Zendelio.KontextOrt;
	using SYRIVO.Net.DM.Zendelio.Partner;

	/// <summary>
	/// Erweiterung zur Fahrzeugart
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	
	[XmlTypeAttribute(TypeName="FahrzeugErweiterung", Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
	public class BT_FahrzeugErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{
		
		#region Member Felder
		///<summary>
		///Element Erstbesitz
		///</summary>
		[XmlIgnore()]
		private System.Nullable<bool> m_Erstbesitz;
		///<summary>
		///Element Altersklasse
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_Altersklasse;
		///<summary>
		///Element SummeDerZuschlagspflichtigenSonderausstattung
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_SummeDerZuschlagspflichtigenSonderausstattung;
		///<summary>
		///Element WeitereFahrzeugart
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_WeitereFahrzeugart> m_WeitereFahrzeugart;
		///<summary>
		///Element FahrzeugidentifikationsnummerNichtBekannt
		///</summary>
		[XmlIgnore()]
		private System.Nullable<bool> m_FahrzeugidentifikationsnummerNichtBekannt;
		///<summary>
		///Element HubraumKlasse
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_HubraumKlasse> m_HubraumKlasse;
		///<summary>
		///Element MotorLeistungKlasse
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_MotorLeistungKlasse> m_MotorLeistungKlasse;
		///<summary>
		///Element TypklasseKT
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_TypklasseKT;
		///<summary>
		///Element TypklasseKV
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_TypklasseKV;
		///<summary>
		///Element RegionalklasseKT
		///</summary>
		[XmlIgnore()]
		private string m_RegionalklasseKT;
		///<summary>
		///Element RegionalklasseKV
		///</summary>
		[XmlIgnore()]
		private string m_RegionalklasseKV;
		#endregion Member Felder
	
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_FahrzeugErweiterung()
		{
		}
		
		///<summary>
		///Konstruktor, der neues Objekt erzeugt und ggf. initialisiert.
		///</summary>
		///<param name="_initFlag">false, neues unbelegtes Objekt wird erzeugt
		///<para>true, Objekt wird initialisiert (Belegung mit Standardwerten)</para>
		///</param>
		public BT_FahrzeugErweiterung(bool _initFlag) : base(_initFlag)
		{
			// The base constructor has already run for the same flag, so this only fills the
			// fields declared here; with false every field stays null.
			if (_initFlag == true)
			{
				// Initialize is virtual, so a further subclass's override runs here instead of
				// this one.
				Initialize();
			}
		}
		#endregion Constructors
		
		#region Properties
		///<summary>
		///<para>Element Erstbesitz vom Typ System.Boolean</para>
		///</summary>
		///<remarks>
		///<para>Element Erstbesitz vom Typ System.Boolean</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="Erstbesitz", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<bool> Erstbesitz
		{
			get
			{
				return m_Erstbesitz;
			}
			set
			{
				m_Erstbesitz = value;
			}
		}
		
		///<summary>
		///<para>Element Altersklasse vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Element Altersklasse vom Typ System.Int32</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="Altersklasse", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> Altersklasse
		{
			get
			{
				return m_Altersklasse;
			}
			set
			{
				m_Altersklasse = value;
			}
		}
		
		///<summary>
		///<para>Element SummeDerZuschlagspflichtigenSonderausstattung vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Element SummeDerZuschlagspflichtigenSonderausstattung vom Typ System.Int32</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="SummeDerZuschlagspflichtigenSonderausstattung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> SummeDerZuschlagspflichtigenSonderausstattung
		{
			get
			{
				return m_SummeDerZuschlagspflichtigenSonderausstattung;
			}
			set
			{
				m_SummeDerZuschlagspflichtigenSonderausstattung = value;
			}
		}
		
		///<summary>
		///<para>Element WeitereFahrzeugart vom Typ BT_ST_WeitereFahrzeugart</para>
		///</summary>
		///<remarks>
		///<para>Element WeitereFahrzeugart vom Typ BT_ST_WeitereFahrzeugart</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="WeitereFahrzeugart", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_WeitereFahrzeugart> WeitereFahrzeugart
		{
			get
			{
				return m_WeitereFahrzeugart;
			}
			set
			{
				m_WeitereFahrzeugart = value;
			}
		}
		
		///<summary>
		///<para>Element FahrzeugidentifikationsnummerNichtBekannt vom Typ System.Boolean</para>
		///</summary>
		///<remarks>
		///<para>Element FahrzeugidentifikationsnummerNichtBekannt vom Typ System.Boolean</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="FahrzeugidentifikationsnummerNichtBekannt", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<bool> FahrzeugidentifikationsnummerNichtBekannt
		{
			get
			{
				return m_FahrzeugidentifikationsnummerNichtBekannt;
			}
			set
			{
				m_FahrzeugidentifikationsnummerNichtBekannt = value;
			}
		}
		
		///<summary>
		///<para>Element HubraumKlasse vom Typ BT_ST_HubraumKlasse</para>
		///</summary>
		///<remarks>
		///<para>Element HubraumKlasse vom Typ BT_ST_HubraumKlasse</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="HubraumKlasse", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_HubraumKlasse> HubraumKlasse
		{
			get
			{
				return m_HubraumKlasse;
			}
			set
			{
				m_HubraumKlasse = value;
			}
		}
		
		///<summary>
		///<para>Element MotorLeistungKlasse vom Typ BT_ST_MotorLeistungKlasse</para>
		///</summary>
		///<remarks>
		///<para>Element MotorLeistungKlasse vom Typ BT_ST_MotorLeistungKlasse</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="MotorLeistungKlasse", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_MotorLeistungKlasse> MotorLeistungKlasse
		{
			get
			{
				return m_MotorLeistungKlasse;
			}
			set
			{
				m_MotorLeistungKlasse = value;
			}
		}
		
		///<summary>
		///<para>Element TypklasseKT vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Element TypklasseKT vom Typ System.Int32</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="TypklasseKT", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> TypklasseKT
		{
			get
			{
				return m_TypklasseKT;
			}
			set
			{
				m_TypklasseKT = value;
			}
		}
		
		///<summary>
		///<para>Element TypklasseKV vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Element TypklasseKV vom Typ System.Int32</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="TypklasseKV", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> TypklasseKV
		{
			get
			{
				return m_TypklasseKV;
			}
			set
			{
				m_TypklasseKV = value;
			}
		}
		
		///<summary>
		///<para>Element RegionalklasseKT vom Typ BT_ST_Text005</para>
		///</summary>
		///<remarks>
		///<para>Element RegionalklasseKT vom Typ BT_ST_Text005</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="RegionalklasseKT", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		[BT_Valid(MaxLaenge="5", MinLaenge="0")]
		public string RegionalklasseKT
		{
			get
			{
				return m_RegionalklasseKT;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception pException = null;
				// Validation is skipped when the value is unchanged or null, so null can always be
				// assigned and clears the element. Any other new value must pass the BT_ST_Text005
				// check, declared as 0 to 5 characters.
				if (m_RegionalklasseKT != value && value != null && !BT_ST_Text005.IsValid(value, out pException))
				{
					// The exception is thrown before the assignment, so a rejected value leaves
					// the previous one in place.
					throw pException;
				}
				m_RegionalklasseKT = value;
			}
		}
		
		///<summary>
		///<para>Element RegionalklasseKV vom Typ BT_ST_Text005</para>
		///</summary>
		///<remarks>
		///<para>Element RegionalklasseKV vom Typ BT_ST_Text005</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="RegionalklasseKV", IsNullable=false, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		[BT_Valid(MaxLaenge="5", MinLaenge="0")]
		public string RegionalklasseKV
		{
			get
			{
				return m_RegionalklasseKV;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception pException = null;
				// Same rule as RegionalklasseKT: unchanged or null values bypass the check, and
				// other values must pass BT_ST_Text005 (0 to 5 characters).
				if (m_RegionalklasseKV != value && value != null && !BT_ST_Text005.IsValid(value, out pException))
				{
					// The assignment below is skipped on failure, so the old value is kept.
					throw pException;
				}
				m_RegionalklasseKV = value;
			}
		}
		
		#endregion Properties
		
		#region Methods
		/// <summary>
		/// Sets defaults only for the bool, int and string members. WeitereFahrzeugart,
		/// HubraumKlasse and MotorLeistungKlasse stay null and are written as nil elements, because
		/// IsNullable is true for them.
		/// </summary>
		public override void Initialize()
		{
			Erstbesitz = false;
			Altersklasse = 1;
			SummeDerZuschlagspflichtigenSonderausstattung = 1;
			FahrzeugidentifikationsnummerNichtBekannt = false;
			TypklasseKT = 1;
			TypklasseKV = 1;
			// These strings go through the validating setter, so a default longer than 5
			// characters would throw from the constructor. "Test" has 4 characters.
			RegionalklasseKT = "Test";
			RegionalklasseKV = "Test";
		}
		#endregion Methods
	}
}
