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
	/// <para>Kraftfahrt-Fahrzeugversicherung</para>
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	
	[XmlTypeAttribute(TypeName="KfzVersicherungErweiterung", Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
	public class BT_KfzVersicherungErweiterung : SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktErweiterung
	{
		
		#region Member Felder
		///<summary>
		///Element Produktschluessel
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_Produktschluessel> m_Produktschluessel;
		///<summary>
		///Element Tarifstufe
		///</summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_Tarifstufe> m_Tarifstufe;
		///<summary>
		///Element Sammelnummer
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_Sammelnummer;
		///<summary>
		///Element Rahmennummer
		///</summary>
		[XmlIgnore()]
		private System.Nullable<int> m_Rahmennummer;
		#endregion Member Felder
	
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_KfzVersicherungErweiterung()
		{
		}
		
		///<summary>
		///Konstruktor, der neues Objekt erzeugt und ggf. initialisiert.
		///</summary>
		///<param name="_initFlag">false, neues unbelegtes Objekt wird erzeugt
		///<para>true, Objekt wird initialisiert (Belegung mit Standardwerten)</para>
		///</param>
		public BT_KfzVersicherungErweiterung(bool _initFlag) : base(_initFlag)
		{
			// The base constructor for BT_ProduktErweiterung runs first with the same flag. This
			// block then applies only the defaults for this class.
			if (_initFlag == true)
			{
				// A virtual call, so the most derived Initialize override is what runs.
				Initialize();
			}
		}
		#endregion Constructors
		
		#region Properties
		///<summary>
		///<para>Element Produktschluessel vom Typ BT_ST_Produktschluessel</para>
		///</summary>
		///<remarks>
		///<para>Der Produktschütssel eines Kraftfahrt-Angebotes. Der Produktschlüssel-Versicherer korrespondiert mit dem diese Nachricht empfangenden Versicherer zu dessen dortigen Produktschlüsselpflege (Durch diese Einrichtung ist erst eine Abweichung vom Versicherer und der in seinem Produkt-Schlüssel verankerten Versicherer-Nummer (z.B. VU-Fusion) einbetriebsfertig möglich).</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="Produktschluessel", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_Produktschluessel> Produktschluessel
		{
			get
			{
				return m_Produktschluessel;
			}
			set
			{
				m_Produktschluessel = value;
			}
		}
		
		///<summary>
		///<para>Element Tarifstufe vom Typ BT_ST_Tarifstufe</para>
		///</summary>
		///<remarks>
		///<para>Der Tarifstufenschlüssel eines Kraftfahrt-Angebotes</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="Tarifstufe", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_Tarifstufe> Tarifstufe
		{
			get
			{
				return m_Tarifstufe;
			}
			set
			{
				m_Tarifstufe = value;
			}
		}
		
		///<summary>
		///<para>Element Sammelnummer vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Ggf. fallabhängiges Attribut (z.B. 2726 im Falle von Tarifstufe Mobilo-Xtra 20172)</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="Sammelnummer", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> Sammelnummer
		{
			get
			{
				return m_Sammelnummer;
			}
			set
			{
				m_Sammelnummer = value;
			}
		}
		
		///<summary>
		///<para>Element Rahmennummer vom Typ System.Int32</para>
		///</summary>
		///<remarks>
		///<para>Ggf. fallabhängiges Attribut (z.B. 12724 im Falle von Tarifstufe Mobilo-Xtra 20172)</para>
		///</remarks>
		[DataMember()]
		[XmlElement(ElementName="Rahmennummer", IsNullable=true, Namespace="http://services.versicherer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> Rahmennummer
		{
			get
			{
				return m_Rahmennummer;
			}
			set
			{
				m_Rahmennummer = value;
			}
		}
		
		#endregion Properties
		
		#region Methods
		/// <summary>
		/// Only Sammelnummer and Rahmennummer get defaults. Produktschluessel and Tarifstufe stay
		/// null and serialise as nil elements, since IsNullable is true.
		/// </summary>
		public override void Initialize()
		{
			Sammelnummer = 1;
			Rahmennummer = 1;
		}
		#endregion Methods
	}
}
