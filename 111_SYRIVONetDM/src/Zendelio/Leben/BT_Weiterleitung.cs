/*
 * Describes a forwarding with three strings: a reason, a text and a classification of the reason.
 * Each setter checks a new non-null value against a text type and throws the returned exception
 * before storing. Grund and Text use BT_ST_Text255, and KlassifizierungGrund uses BT_ST_Text100. A
 * rejected assignment leaves the previous value in place. Initialize, reached through the true
 * constructor, sets all three to "Test" through those same setters.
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
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "Weiterleitung")]
    public class BT_Weiterleitung : BT_Objekt
    {
	
		#region Variable


		[XmlIgnore]
		private System.String m_Grund;

		[XmlIgnore]
		private System.String m_Text;

		[XmlIgnore]
		private System.String m_KlassifizierungGrund;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_Weiterleitung() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_Weiterleitung(System.Boolean _initFlag) : base(_initFlag)
        {
            // The base constructor has already run with this flag, and Initialize follows only
            // when it is true.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// maxLength = 255, Grund der Weiterleitung
        /// </summary>
		[XmlElementAttribute(ElementName="Grund", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "255")]
		public System.String Grund
		{
			// With IsNullable=false, a null reason is omitted from XML output instead of written
			// as nil.
			get { return m_Grund; }
			set
			{
			BT_Exception tmpException;
                // Null and unchanged values skip the check, so resetting to null never throws.
                // Serializers assign through this setter, so text read from XML is checked here as
                // well.
                if (m_Grund != value && value != null && !BT_ST_Text255.IsValid(value, out tmpException)) throw tmpException;
				m_Grund = value;
			}
		}

        /// <summary>
        /// maxLength = 255, Weiterleitungstext
        /// </summary>
		[XmlElementAttribute(ElementName="Text", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "255")]
		public System.String Text
		{
			get { return m_Text; }
			set
			{
			BT_Exception tmpException;
                if (m_Text != value && value != null && !BT_ST_Text255.IsValid(value, out tmpException)) throw tmpException;
				m_Text = value;
			}
		}

        /// <summary>
        /// maxLength = 100, Eine Ziffer für einen vorgegebenen Grund, optional ein Freitext
        /// </summary>
		[XmlElementAttribute(ElementName="KlassifizierungGrund", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "100")]
		public System.String KlassifizierungGrund
		{
			get { return m_KlassifizierungGrund; }
			set
			{
			BT_Exception tmpException;
                // Uses BT_ST_Text100 where the other two use BT_ST_Text255, in line with the
                // MaxLaenge of 100 declared on this property.
                if (m_KlassifizierungGrund != value && value != null && !BT_ST_Text100.IsValid(value, out tmpException)) throw tmpException;
				m_KlassifizierungGrund = value;
			}
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		
			// Each assignment runs through its property's check, so all three values must pass for
			// construction with true to succeed.
			Grund = "Test";

			Text = "Test";

			KlassifizierungGrund = "Test";


		}
		#endregion
	}
}
