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
    /// <summary>
    /// Premium deposit. Wert and Zinssatz are validated in their setters; Vorgabe is not set by
    /// Initialize.
    /// </summary>
    [System.Serializable()]
    [DataContract]
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "Beitragsdepot")]
    public class BT_Beitragsdepot : BT_Objekt
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Wert;

		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Zinssatz;

		[XmlIgnore]
		private BT_Dauer m_Entnahmedauer;

		[XmlIgnore]
		private BT_Beitrag m_Entnahmebetrag;

		[XmlIgnore]
		private System.Nullable<BT_ST_VorgabeBeitragsdepot> m_Vorgabe;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_Beitragsdepot() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_Beitragsdepot(System.Boolean _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// das aktuell im Beitragsdepot vorhandene Deckungskapital
        /// </summary>
		[XmlElementAttribute(ElementName="Wert", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public System.Nullable<System.Decimal> Wert
		{
			get { return m_Wert; }
			set
			{
				BT_Exception tmpException;
                // Null and unchanged values skip the check. Otherwise BT_ST_Betrag decides; the
                // attribute names a maximum of 9999999999.99 with 2 decimal places.
                if (m_Wert != value && value != null && !BT_ST_Betrag.IsValid(value, out tmpException)) throw tmpException;
				m_Wert = value;
			}
		}

        /// <summary>
        /// Grundzins + Gewinnanteil aus der Vorjahr
        /// </summary>
		[XmlElementAttribute(ElementName="Zinssatz", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MinWert = "0")]
		public System.Nullable<System.Decimal> Zinssatz
		{
			get { return m_Zinssatz; }
			set
			{
				BT_Exception tmpException;
                // Validated as a percentage through BT_ST_Prozent. The attribute gives 0 as the
                // minimum.
                if (m_Zinssatz != value && value != null && !BT_ST_Prozent.IsValid(value, out tmpException)) throw tmpException;
				m_Zinssatz = value;
			}
		}

        /// <summary>
        /// Zeitraum für die Entnahme des Deckungskapitals
        /// </summary>
		[XmlElementAttribute(ElementName="Entnahmedauer", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_NichtOeffentlich()]
		public BT_Dauer Entnahmedauer
		{
			get { return m_Entnahmedauer; }
			set { m_Entnahmedauer = value; }
		}

        /// <summary>
        /// Entnahmehöhe im Zeitraum der Dauer. Im Fall "Restkapital" ist nur die Zeiteinheit "jährlich" geeignet
        /// </summary>
		[XmlElementAttribute(ElementName="Entnahmebetrag", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_NichtOeffentlich()]
		public BT_Beitrag Entnahmebetrag
		{
			get { return m_Entnahmebetrag; }
			set { m_Entnahmebetrag = value; }
		}

        /// <summary>
        /// mögliche Angaben hier = NeuesLayout : Typ von "Entnahmebetrag" und "Entnahmedauer" oder Restkapital:
        /// </summary>
		[XmlElementAttribute(ElementName="Vorgabe", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_VorgabeBeitragsdepot> Vorgabe
		{
			get { return m_Vorgabe; }
			set { m_Vorgabe = value; }
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		
			// 1.99 must pass both validators, or Initialize throws at this point.
			Wert = 1.99M;

			Zinssatz = 1.99M;


			// Nested objects are built with their own test defaults. Vorgabe stays null, even
			// though the summary ties the Entnahme fields to it.
			Entnahmedauer = new BT_Dauer(true);


			Entnahmebetrag = new BT_Beitrag(true);


		}
		#endregion
	}
}
