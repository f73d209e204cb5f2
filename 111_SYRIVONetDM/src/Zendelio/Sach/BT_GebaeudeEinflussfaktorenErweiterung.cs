using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Sach;



namespace SYRIVO.Net.DM.Zendelio.Sach
{
    /// <summary>
    /// Einflussfaktoren für eine Gebäudeversicherung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "GebaeudeEinflussfaktorenErweiterung", Namespace = "http://services.versicherer.example/bipro/sach")]
    public class BT_GebaeudeEinflussfaktorenErweiterung : BT_Erweiterung
    {
        /// <summary>
        /// Excluded from XML because the Nutzungsart property below carries the mapping; without
        /// this the value would be written twice.
        /// </summary>
        [XmlIgnoreAttribute()]
        private BT_ST_Benutzung? m_Nutzungsart;

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor der Klasse BT_GebaeudeEinflussfaktorenErweiterung
		/// </summary>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_GebaeudeEinflussfaktorenErweiterung() : base()
		{
		}

		// <summary>
		/// Konstruktor der Klasse BT_GebaeudeEinflussfaktorenErweiterung
		/// </summary>
		/// <param name="_initFlag">Gesetzt, falls Standardwerte zugewiesen werden sollen</param>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_GebaeudeEinflussfaktorenErweiterung(bool _initFlag) : base(_initFlag)
		{
			// Initialize is called only after the base constructor has run, so it can override
			// whatever defaults the base sets.
			if (_initFlag)
			{
				// Initialize is empty here, so Nutzungsart stays null even when the flag is set.
				Initialize();
			}
		}

		#endregion

        /// <summary>
        ///  Nutzungsart (1)
        /// <para />
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Nutzungsart", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/sach")]
        public BT_ST_Benutzung? Nutzungsart
        {
            // Null means no usage type was supplied, and IsNullable true writes it as an explicit
            // nil element.
            get { return m_Nutzungsart; }
            set { m_Nutzungsart = value; }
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
		}
	}
}
