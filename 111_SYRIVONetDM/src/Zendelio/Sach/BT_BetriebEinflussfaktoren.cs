using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sach;


namespace SYRIVO.Net.DM.Zendelio.Sach
{
    /// <summary>
    /// Einflussfaktoren für eine Betriebsinhaltsversicherung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BetriebEinflussfaktoren", Namespace = "http://services.versicherer.example/bipro/sach")]
    public class BT_BetriebEinflussfaktoren : BT_ZusaetzlicheGegenstandsdaten
    {
        /// <summary>
        /// All three backing fields are XML-ignored, so the only XML form of these values is the
        /// one produced through their properties.
        /// </summary>
        [XmlIgnoreAttribute()]
        private int? m_TarifgruppeFeuer;

        [XmlIgnoreAttribute()]
        private int? m_TarifgruppeLeitungswasser;

        [XmlIgnoreAttribute()]
        private decimal? m_ProzentualerAnteilAnNutzflaeche;

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor der Klasse BT_BetriebEinflussfaktoren
		/// </summary>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_BetriebEinflussfaktoren() : base()
		{
		}

		// <summary>
		/// Konstruktor der Klasse BT_BetriebEinflussfaktoren
		/// </summary>
		/// <param name="_initFlag">Gesetzt, falls Standardwerte zugewiesen werden sollen</param>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_BetriebEinflussfaktoren(bool _initFlag) : base(_initFlag)
		{
			// The base constructor runs first, so the defaults set by Initialize are applied after
			// any defaults from the base class.
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion

		/// <summary>
		///  (1)
		/// <para />
		/// </summary>
		[DataMember()]
        [XmlElement(ElementName = "TarifgruppeFeuer", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/sach")]
		public int? TarifgruppeFeuer { 
			// Null stands for an unset tariff group; the property accepts any int, with no range
			// check.
			get { return m_TarifgruppeFeuer; }
			set { m_TarifgruppeFeuer = value; }
		}
		/// <summary>
		///  (1)
		/// <para />
		/// </summary>
		[DataMember()]
        [XmlElement(ElementName = "TarifgruppeLeitungswasser", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/sach")]
		public int? TarifgruppeLeitungswasser { 
			// Null stands for an unset tariff group; the property accepts any int, with no range
			// check.
			get { return m_TarifgruppeLeitungswasser; }
			set { m_TarifgruppeLeitungswasser = value; }
		}
		/// <summary>
		///  (1)
		/// <para />
		/// </summary>
		[DataMember()]
        [XmlElement(ElementName = "ProzentualerAnteilAnNutzflaeche", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/sach")]
		public decimal? ProzentualerAnteilAnNutzflaeche { 
			// Null stands for an unset share; no range or scale is enforced, so both 1.99 and 199
			// are accepted.
			get { return m_ProzentualerAnteilAnNutzflaeche; }
			set { m_ProzentualerAnteilAnNutzflaeche = value; }
		}
		/// <summary>
		/// Initialisierung mit Standardwerten.
		/// <para />
        /// <b>ACHTUNG:</b> Diese Annotation ist folgendermaßen zu interpretieren: Falls Standardwerte im Konzept angegeben wurden, dann werden sie auf
		/// ein neues Objekt gesetzt. Falls dies aufgrund des geforderten Datentyps nicht möglich ist, werden folgendes Defaultwerte verwendet:
		/// <para />
		/// Die Defaultwerte belaufen sich wie folgt:
		/// <para />
		/// <ul type ="square">
		/// <li>Für einen OnlyDATE oder OnlyTIME Datentyp wird das Ereignisdatum verwendet.</li>
		/// <li>Für eine Zeichenkette wird <b>Plattformtest</b> verwendet.</li>
		/// <li>Für einen Integer-Datentyp wird <b>1</b> verwendet.</li>
		/// <li>Ein BIPRO-Enum wird auf das erste Element gesetzt.</li>
		/// <li>Für einen anderen Enum wird das erste Element des Enums verwendet.</li>
		/// <li>Für einen Bool-Datentyp wird <b>true</b> verwendet.</li>
		/// <li>Für Strukturtypen wird der Ausprägung auf einen neuen Standardwert gesetzt und/oder die Initialize-Methode mit dem Initialisierungsflag <b>true</b> aufgerufen.</li>
		/// <li>Für einen Klassentyp wird der Ausprägung auf <b>null</b> gesetzt.</li>
		/// </ul>
		/// <para />
		/// Für den Zeit- und Datumsdatentyp werde keine Defaultwerte verwendet. Diese sind gemäß des Datenkonzeptes zu setzen.
		/// </summary>
		public override void Initialize()
		{
            // These values apply only when the constructor is called with true, and the
            // parameterless constructor leaves all three fields null.
            TarifgruppeFeuer = 1;
            TarifgruppeLeitungswasser = 1;
            // The M suffix makes the literal a decimal; without it 1.99 would be a double and
            // would not convert implicitly to decimal?.
            ProzentualerAnteilAnNutzflaeche = 1.99M;
        }
	}
}
