/*
 * Holds one string value, ADG, as a serializable data object whose setter checks new text before
 * storing it. The constructor taking true fills it through Initialize; the parameterless one, or
 * passing false, leaves it null.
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
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "ADG")]
    public class BT_ADG : BT_Objekt
    {
	
		#region Variable


		[XmlIgnore]
		private System.String m_ADG;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_ADG() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_ADG(System.Boolean _initFlag) : base(_initFlag)
        {
            // The base constructor has already run with the same flag, and Initialize runs only
            // when the flag is true.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// maxLength = 255, ADG
        /// </summary>
		[XmlElementAttribute(ElementName="ADG", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "255")]
		public System.String ADG
		{
			get { return m_ADG; }
			set
			{
			BT_Exception tmpException;
                // The check is skipped for null or an unchanged value, so clearing the property
                // never throws. Otherwise BT_ST_Text255.IsValid decides, and the exception it
                // returns is thrown before the field is assigned, so the old value stays.
                if (m_ADG != value && value != null && !BT_ST_Text255.IsValid(value, out tmpException)) throw tmpException;
				m_ADG = value;
			}
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		
			// Assigned through the property, so even this value passes the setter's check.
			ADG = "Test";


		}
		#endregion
	}
}
