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
	/// <para>Erweiterte Fahrzeugnutzung</para>
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	
	[XmlTypeAttribute(TypeName="FahrzeugnutzungErweitertErweiterung", Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
	public class BT_FahrzeugnutzungErweitertErweiterung : BT_FahrzeugnutzungErweiterung
	{
		
		#region Member Felder
		///<summary>
		///Element AlleNutzerUnterAltersgrenzeSindEigeneKinder
		///</summary>
		[XmlIgnore()]
		private System.Nullable<bool> m_AlleNutzerUnterAltersgrenzeSindEigeneKinder;
		///<summary>
		///Element JahresfahrleistungKlasse
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_JahresfahrleistungKlasse;
		///<summary>
		///Element AltersgruppeJuengsterFahrer
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_AltersgruppeJuengsterFahrer> m_AltersgruppeJuengsterFahrer;
		#endregion Member Felder
	
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_FahrzeugnutzungErweitertErweiterung()
		{
		}
		
		///<summary>
		///Konstruktor, der neues Objekt erzeugt und ggf. initialisiert.
		///</summary>
		///<param name="_initFlag">false, neues unbelegtes Objekt wird erzeugt
		///<para>true, Objekt wird initialisiert (Belegung mit Standardwerten)</para>
		///</param>
		public BT_FahrzeugnutzungErweitertErweiterung(bool _initFlag) : base(_initFlag)
		{
			// Runs after the BT_FahrzeugnutzungErweiterung constructor, so the base class's own
			// defaults are set first and this adds only the fields declared here.
			if (_initFlag == true)
			{
				// Dispatches virtually, so a subclass override would replace this Initialize.
				Initialize();
			}
		}
		#endregion Constructors
		
		#region Properties
		///<summary>
		///<para>Element AlleNutzerUnterAltersgrenzeSindEigeneKinder vom Typ System.Boolean</para>
		///</summary>
		///<remarks>
		///<para>Diejenigen sind keine Fremdnutzer, die diese Liste füllen. Eigene Kinder haben jedoch regelmäßig geringere Preise. (Im Web-Tarif sichtbar bei Zusatzmodul Fahrerkreis? => &quot;Möchten Sie unser günstigeres Modul Familienfahrer/gemeinsamer Haushalt wählen?&quot;)</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="AlleNutzerUnterAltersgrenzeSindEigeneKinder", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<bool> AlleNutzerUnterAltersgrenzeSindEigeneKinder
		{
			get
			{
				return m_AlleNutzerUnterAltersgrenzeSindEigeneKinder;
			}
			set
			{
				m_AlleNutzerUnterAltersgrenzeSindEigeneKinder = value;
			}
		}
		
		///<summary>
		///<para>Element JahresfahrleistungKlasse vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Element JahresfahrleistungKlasse vom Typ System.Int32</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="JahresfahrleistungKlasse", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> JahresfahrleistungKlasse
		{
			get
			{
				return m_JahresfahrleistungKlasse;
			}
			set
			{
				m_JahresfahrleistungKlasse = value;
			}
		}
		
		///<summary>
		///<para>Element AltersgruppeJuengsterFahrer vom Typ BT_ST_AltersgruppeJuengsterFahrer</para>
		///</summary>
		///<remarks>
		///<para>Angabe der Altersgruppe des jüngsten Fahrer</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="AltersgruppeJuengsterFahrer", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_AltersgruppeJuengsterFahrer> AltersgruppeJuengsterFahrer
		{
			get
			{
				return m_AltersgruppeJuengsterFahrer;
			}
			set
			{
				m_AltersgruppeJuengsterFahrer = value;
			}
		}
		
		#endregion Properties
		
		#region Methods
		/// <summary>
		/// AltersgruppeJuengsterFahrer gets no default and stays null. Because IsNullable is true,
		/// it serialises as a nil element rather than being left out.
		/// </summary>
		public override void Initialize()
		{
			AlleNutzerUnterAltersgrenzeSindEigeneKinder = false;
			JahresfahrleistungKlasse = 1;
		}
		#endregion Methods
	}
}
