/*
 * Records granted allowances: a year and the yearly basic and child allowance amounts, all
 * nullable. Only Jahr is checked on set, through BT_ST_Jahr.IsValid; the two decimal amounts are
 * stored as given. The constructor taking true calls Initialize after the base constructor, which
 * sets the year to 1 and both amounts to 1.99.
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
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "ZulagenGewaehrt")]
    public class BT_ZulagenGewaehrt : BT_Objekt
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<System.Int32> m_Jahr;

		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Grundzulage;

		[XmlIgnore]
		private System.Nullable<System.Decimal> m_Kinderzulage;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_ZulagenGewaehrt() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_ZulagenGewaehrt(System.Boolean _initFlag) : base(_initFlag)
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
        /// Erstes Jahr, für das die Zulagen überwiesen wurden
        /// </summary>
		[XmlElementAttribute(ElementName="Jahr", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MaxWert = "9999")]
		public System.Nullable<System.Int32> Jahr
		{
			get { return m_Jahr; }
			set
			{
				BT_Exception tmpException;
                // The check is skipped for null or an unchanged year. For example, setting 2005
                // twice runs BT_ST_Jahr.IsValid only the first time, if that first set succeeded.
                // A rejected year throws the returned exception, and m_Jahr keeps its old value.
                if (m_Jahr != value && value != null && !BT_ST_Jahr.IsValid(value, out tmpException)) throw tmpException;
				m_Jahr = value;
			}
		}

        /// <summary>
        /// Jahresbetrag der Grundzulage, verkoppelt an ein Jahr
        /// </summary>
		[XmlElementAttribute(ElementName="Grundzulage", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Decimal> Grundzulage
		{
			get { return m_Grundzulage; }
			// Stored directly, without the kind of check the Jahr setter applies.
			set { m_Grundzulage = value; }
		}

        /// <summary>
        /// Jahresbetrag der Kinderzulage
        /// </summary>
		[XmlElementAttribute(ElementName="Kinderzulage", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Decimal> Kinderzulage
		{
			get { return m_Kinderzulage; }
			set { m_Kinderzulage = value; }
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		
			// Assigned through the Jahr setter, so the value 1 must pass BT_ST_Jahr, or
			// construction with true throws.
			Jahr = 1;

			Grundzulage = 1.99M;

			Kinderzulage = 1.99M;


		}
		#endregion
	}
}
