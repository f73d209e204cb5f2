using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sach;


namespace SYRIVO.Net.DM.Zendelio.Sachen
{
    /// <summary>
    /// Der Eigentümer (Besitzer des Versicherungsobjekts).
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Eigentuemer", Namespace = "http://services.versicherer.example/bipro/sachen")]
    public class BT_Eigentuemer : BT_Partnerrolle
    {
		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor der Klasse BT_Eigentuemer
		/// </summary>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_Eigentuemer() : base()
		{
		}

		// <summary>
		/// Konstruktor der Klasse BT_Eigentuemer
		/// </summary>
		/// <param name="_initFlag">Gesetzt, falls Standardwerte zugewiesen werden sollen</param>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_Eigentuemer(bool _initFlag) : base(_initFlag)
		{
			// Only the flagged constructor calls Initialize, and it does so after the
			// initialization done by BT_Partnerrolle.
			if (_initFlag)
			{
				// Initialize is empty in this class, so only the base class's flagged setup takes
				// effect.
				Initialize();
			}
		}

		#endregion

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
