using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
	/// <summary>
	/// Klasse BT_AnhaengerErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "AnhaengerErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_AnhaengerErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		[XmlIgnore]
		private System.Nullable<int> m_GewichtsKlasse;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_AnhaengerErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_AnhaengerErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Gewicht des Anhängers. Wert zwischen 0 und 15 t
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "GewichtsKlasse", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<int> GewichtsKlasse 
		{
			get 
			{
				return m_GewichtsKlasse;
			}
			set 
			{
				m_GewichtsKlasse = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
			GewichtsKlasse = 1;
		}
		#endregion
	}

	/// <summary>
	/// Klasse BT_KfzZusatzVersicherungErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "KfzZusatzVersicherungErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_KfzZusatzVersicherungErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		[XmlIgnore]
		private System.Nullable<decimal> m_ManuellerZuschlag;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_KfzZusatzVersicherungErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_KfzZusatzVersicherungErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Manueller Zuschlag auf den ermittelten Beitrag
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "ManuellerZuschlag", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<decimal> ManuellerZuschlag 
		{
			get 
			{
				return m_ManuellerZuschlag;
			}
			set 
			{
				m_ManuellerZuschlag = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
			ManuellerZuschlag = 1.99M;
		}
		#endregion
	}

	/// <summary>
	/// Klasse BT_FahrzeugnutzungErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "FahrzeugnutzungErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_FahrzeugnutzungErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		[XmlIgnore]
		private System.Nullable<BT_ST_Fahrzeugverwendung> m_Fahrzeugverwendung;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_FahrzeugnutzungErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_FahrzeugnutzungErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Art und Weise wie das Fahrzeug genutzt wird
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "Fahrzeugverwendung", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_Fahrzeugverwendung> Fahrzeugverwendung 
		{
			get 
			{
				return m_Fahrzeugverwendung;
			}
			set 
			{
				m_Fahrzeugverwendung = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	}

	/// <summary>
	/// Klasse BT_FahrzeugteilversicherungErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "FahrzeugteilversicherungErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_FahrzeugteilversicherungErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		[XmlIgnore]
		private System.Nullable<BT_ST_DeckungsartKT> m_DeckungsartKT;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_FahrzeugteilversicherungErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_FahrzeugteilversicherungErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Im Tarif werden unterschiedlich umfangreiche Bausteine angeboten. Als Eingabe ist daher das Wunschpaket notwendig.
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "DeckungsartKT", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_DeckungsartKT> DeckungsartKT 
		{
			get 
			{
				return m_DeckungsartKT;
			}
			set 
			{
				m_DeckungsartKT = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	}

	/// <summary>
	/// Klasse BT_FahrzeugvollversicherungErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "FahrzeugvollversicherungErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_FahrzeugvollversicherungErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		[XmlIgnore]
		private System.Nullable<BT_ST_DeckungsartKV> m_DeckungsartKV;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_FahrzeugvollversicherungErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_FahrzeugvollversicherungErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Im Tarif werden unterschiedlich umfangreiche Bausteine angeboten. Als Eingabe ist daher das Wunschpaket notwendig.
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "DeckungsartKV", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public System.Nullable<BT_ST_DeckungsartKV> DeckungsartKV 
		{
			get 
			{
				return m_DeckungsartKV;
			}
			set 
			{
				m_DeckungsartKV = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	}

	/// <summary>
	/// Klasse BT_KfzHaftpflichtVersicherungErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "KfzHaftpflichtVersicherungErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt")]
	public class @BT_KfzHaftpflichtVersicherungErweiterung : BT_Erweiterung
	{
		#region Private Membervariablen
		[XmlIgnore]
		private BT_EnumSFKlasseKHBasis m_SFKlasseFuerEinstufung;
		#endregion
		
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Konstruktor
		/// </summary>
		public @BT_KfzHaftpflichtVersicherungErweiterung() : base() {}
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		/// <param name="_initFlag">Flag zur Initialisierung</param>
		public @BT_KfzHaftpflichtVersicherungErweiterung(bool _initFlag) : base(_initFlag)
		{
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// SF-Klasse für die Einstufung.
		/// </summary>
		[DataMember]		
		[XmlElement(ElementName = "SFKlasseFuerEinstufung", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-kraftfahrt")]
		public BT_EnumSFKlasseKHBasis SFKlasseFuerEinstufung 
		{
			get 
			{
				return m_SFKlasseFuerEinstufung;
			}
			set 
			{
				m_SFKlasseFuerEinstufung = value;
			}
		}
		#endregion
		
		#region public Methoden
		/// <summary>
		/// Initialisierung der Standardwerte
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion
	}
}
