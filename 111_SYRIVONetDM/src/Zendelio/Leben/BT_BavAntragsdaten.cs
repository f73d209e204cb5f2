/*
 * Carries extra application data as a BT_ZusaetzlichePartnerdaten subtype: whether the applicant
 * is already a Raldator customer and under which membership number, three yes/no flags about
 * money-laundering documents, and two financing choices. Every property can be null, and only
 * RaldatorMitgliedsnummer checks its value on set. The constructor taking true runs Initialize
 * after the base constructor. Initialize fills the string and the four flags and leaves both
 * financing fields null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.Global.Serialisierung;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [System.Serializable()]
    [DataContract]
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "BavAntragsdaten")]
    public class BT_BavAntragsdaten : BT_ZusaetzlichePartnerdaten
    {
	
		#region Variable


		/// <summary>
		/// Three states: true, false, or null for not stated. Because the property has
		/// IsNullable=true, the XML serializer writes null as an xsi:nil element instead of
		/// dropping it.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<System.Boolean> m_BereitsRaldatorKunde;

		[XmlIgnore]
		private System.String m_RaldatorMitgliedsnummer;

		[XmlIgnore]
		private System.Nullable<System.Boolean> m_GeldwaescheFormularL300_002;

		[XmlIgnore]
		private System.Nullable<System.Boolean> m_GeldwaescheRegister;

		[XmlIgnore]
		private System.Nullable<System.Boolean> m_GeldwaescheGruendungsdokumente;

		/// <summary>
		/// Initialize gives neither financing field a value, so both stay null until a caller sets
		/// them.
		/// </summary>
		[XmlIgnore]
		private System.Nullable<BT_ST_Finanzierungsform> m_MitgliedsbeitraegeZurUK;

		[XmlIgnore]
		private System.Nullable<BT_ST_Finanzierungsform> m_BeitraegeZurInsolvenzversicherung;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_BavAntragsdaten() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_BavAntragsdaten(System.Boolean _initFlag) : base(_initFlag)
        {
            // Initialize runs only after the base constructor has finished with the same flag.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// Antragsteller im Versorgungswerk. Mitgliedsnummer im Versorgungswerk wird geführt.
        /// </summary>
		[XmlElementAttribute(ElementName="BereitsRaldatorKunde", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Boolean> BereitsRaldatorKunde
		{
			get { return m_BereitsRaldatorKunde; }
			set { m_BereitsRaldatorKunde = value; }
		}

        /// <summary>
        /// maxLength = 30, Mitgliedsnummer im Versorgungswerk.
        /// </summary>
		[XmlElementAttribute(ElementName="RaldatorMitgliedsnummer", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
		public System.String RaldatorMitgliedsnummer
		{
			// Because of IsNullable=false, a null number is left out of the XML output rather than
			// written as nil.
			get { return m_RaldatorMitgliedsnummer; }
			set
			{
			BT_Exception tmpException;
                // The check is skipped when the value is null or equal to the current one.
                // Otherwise BT_ST_Text030.IsValid decides, and a rejected value throws the
                // returned exception with the old number kept. Serializers fill this property
                // through the setter, so incoming data is checked the same way.
                if (m_RaldatorMitgliedsnummer != value && value != null && !BT_ST_Text030.IsValid(value, out tmpException)) throw tmpException;
				m_RaldatorMitgliedsnummer = value;
			}
		}

        /// <summary>
        /// 	Gesetzliche Anforderungen zur Geldwäsche: Formular L300_002 Abwicklung Geldwäschebeauftragter
        /// </summary>
		[XmlElementAttribute(ElementName="GeldwaescheFormularL300_002", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Boolean> GeldwaescheFormularL300_002
		{
			// Stored as given, with no check, like the other nullable flags.
			get { return m_GeldwaescheFormularL300_002; }
			set { m_GeldwaescheFormularL300_002 = value; }
		}

        /// <summary>
        /// 	Gesetzliche Anforderungen zur Geldwäsche: Handelsregisterauszug&#xA;
        /// </summary>
		[XmlElementAttribute(ElementName="GeldwaescheRegister", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Boolean> GeldwaescheRegister
		{
			get { return m_GeldwaescheRegister; }
			set { m_GeldwaescheRegister = value; }
		}

        /// <summary>
        /// 	Gesetzliche Anforderungen zur Geldwäsche: Gründungsdokumente in Kopie: Gesellschaftsvertrag / Satzung / Statut&#xA;
        /// </summary>
		[XmlElementAttribute(ElementName="GeldwaescheGruendungsdokumente", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Boolean> GeldwaescheGruendungsdokumente
		{
			get { return m_GeldwaescheGruendungsdokumente; }
			set { m_GeldwaescheGruendungsdokumente = value; }
		}

        /// <summary>
        /// Wer finanziert die Beiträge zur Unterstützungskasse.
        /// </summary>
		[XmlElementAttribute(ElementName="MitgliedsbeitraegeZurUK", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_Finanzierungsform> MitgliedsbeitraegeZurUK
		{
			get { return m_MitgliedsbeitraegeZurUK; }
			set { m_MitgliedsbeitraegeZurUK = value; }
		}

        /// <summary>
        /// 	Wer finanziert die Beiträge zur Insolvenzversicherung.
        /// </summary>
		[XmlElementAttribute(ElementName="BeitraegeZurInsolvenzversicherung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_Finanzierungsform> BeitraegeZurInsolvenzversicherung
		{
			get { return m_BeitraegeZurInsolvenzversicherung; }
			set { m_BeitraegeZurInsolvenzversicherung = value; }
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		
			// Initialize assigns through the properties. The membership number therefore goes
			// through the BT_ST_Text030 check, while the flags are stored directly.
			BereitsRaldatorKunde = false;

			RaldatorMitgliedsnummer = "Test";

			GeldwaescheFormularL300_002 = false;

			GeldwaescheRegister = false;

			GeldwaescheGruendungsdokumente = false;


		}
		#endregion
	}
}
