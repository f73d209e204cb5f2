using System;
using System.Timers;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Properties;


namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	/// <summary>
	/// Fahrzeugsuche (Komplex)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "Fahrzeugsuche", Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_Fahrzeugsuche : BT_Geschaeftsvorgang
	{

#region private Felder
		/// <summary>
		/// [Bezug: Fahrzeugsuche.Herstellername] Der volle Name des Fahrzeugherstellers
		/// </summary>
		[XmlIgnore]
		private string m_Herstellername;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.Modellname] Der volle Name der Modellbezeichnung
		/// </summary>
		[XmlIgnore]
		private string m_Modellname;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.MotorLeistungUntereGrenze] Untere Grenze der Motorleistung, optional
		/// </summary>
		[XmlIgnore]
		private int? m_MotorLeistungUntereGrenze;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.MotorLeistungObereGrenze] Obere Grenze der Motorleistung, optional
		/// </summary>
		[XmlIgnore]
		private int? m_MotorLeistungObereGrenze;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.MotorLeistungEinheit] Einheit für die Motorleistung
		/// </summary>
		[XmlIgnore]
		private BT_ST_Werteinheit? m_MotorLeistungEinheit;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.HubraumUntereGrenze] in Kubikzentimeter, optional
		/// </summary>
		[XmlIgnore]
		private int? m_HubraumUntereGrenze;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.HubraumObereGrenze] in Kubikzentimeter, optional
		/// </summary>
		[XmlIgnore]
		private int? m_HubraumObereGrenze;
		/// <summary>
		/// [Bezug: Fahrzeugsuche.FahrzeugsucheErgebnis] Komplex-Typ für die Liste der Fahrzeuge
		/// </summary>
		[XmlIgnore]
		private BT_FahrzeugsucheErgebnis m_FahrzeugsucheErgebnis;

#endregion

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_Fahrzeugsuche()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_Fahrzeugsuche(Boolean _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion



#region Properties
		/// <summary>
		/// Der volle Name des Fahrzeugherstellers
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Herstellername", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		[BT_ValidAttribute(MaxLaenge = "25", MinLaenge = "0")]
		public string Herstellername
		{
			get
			{
				return m_Herstellername;
			}
			set
			{
				// Null clears the field without any check; other values must pass the 25-character
				// text check.
				if (m_Herstellername != value && value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Text025.IsValid(value, out ex))
					{
						throw ex;
					}
				}
				m_Herstellername = value;
			}
		}

		/// <summary>
		/// Der volle Name der Modellbezeichnung
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Modellname", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		[BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public string Modellname
		{
			get
			{
				return m_Modellname;
			}
			set
			{
				// Null clears the field without any check; other values must pass the 50-character
				// text check.
				if (m_Modellname != value && value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Text050.IsValid(value, out ex))
					{
						throw ex;
					}
				}
				m_Modellname = value;
			}
		}

		/// <summary>
		/// Untere Grenze der Motorleistung, optional
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "MotorLeistungUntereGrenze", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public int? MotorLeistungUntereGrenze
		{
			// No check that the lower bound is at most the upper bound, and no check on the unit;
			// the same holds for the cubic-capacity bounds.
			get
			{
				return m_MotorLeistungUntereGrenze;
			}
			set
			{
				m_MotorLeistungUntereGrenze = value;
			}
		}

		/// <summary>
		/// Obere Grenze der Motorleistung, optional
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "MotorLeistungObereGrenze", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public int? MotorLeistungObereGrenze
		{
			get
			{
				return m_MotorLeistungObereGrenze;
			}
			set
			{
				m_MotorLeistungObereGrenze = value;
			}
		}

		/// <summary>
		/// Einheit für die Motorleistung
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "MotorLeistungEinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public BT_ST_Werteinheit? MotorLeistungEinheit
		{
			get
			{
				return m_MotorLeistungEinheit;
			}
			set
			{
				m_MotorLeistungEinheit = value;
			}
		}

		/// <summary>
		/// in Kubikzentimeter, optional
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "HubraumUntereGrenze", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public int? HubraumUntereGrenze
		{
			get
			{
				return m_HubraumUntereGrenze;
			}
			set
			{
				m_HubraumUntereGrenze = value;
			}
		}

		/// <summary>
		/// in Kubikzentimeter, optional
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "HubraumObereGrenze", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public int? HubraumObereGrenze
		{
			get
			{
				return m_HubraumObereGrenze;
			}
			set
			{
				m_HubraumObereGrenze = value;
			}
		}

		/// <summary>
		/// Komplex-Typ für die Liste der Fahrzeuge
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "FahrzeugsucheErgebnis", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public BT_FahrzeugsucheErgebnis FahrzeugsucheErgebnis
		{
			get
			{
				// Unlike the list properties, this getter can return null when no result has been
				// set.
				return m_FahrzeugsucheErgebnis;
			}
			set
			{
				m_FahrzeugsucheErgebnis = value;
			}
		}
#endregion



#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
			// Lower and upper bounds are both 1, so the sample range is a single value; the result
			// object is filled with sample vehicles too.
			Herstellername = "Test";
			Modellname = "Test";
			MotorLeistungUntereGrenze = 1;
			MotorLeistungObereGrenze = 1;
			HubraumUntereGrenze = 1;
			HubraumObereGrenze = 1;
			FahrzeugsucheErgebnis = new BT_FahrzeugsucheErgebnis(true);
		}

#endregion

	}
}
