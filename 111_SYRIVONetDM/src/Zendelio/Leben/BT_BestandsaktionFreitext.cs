/*
 * Represents one numbered free-text section: a nullable int Position and a string Text, both
 * stored without any check on set. Passing true to the constructor fills them through Initialize
 * with position 1 and the text "Test". The parameterless constructor leaves both null.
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
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "BestandsaktionFreitext")]
    public class BT_BestandsaktionFreitext : BT_Objekt
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<System.Int32> m_Position;

		[XmlIgnore]
		private System.String m_Text;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_BestandsaktionFreitext() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_BestandsaktionFreitext(System.Boolean _initFlag) : base(_initFlag)
        {
            // Initialize runs only after the base constructor has handled the same flag.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// Nummer des Textabschnitts, 1..9
        /// </summary>
		[XmlElementAttribute(ElementName="Position", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<System.Int32> Position
		{
			get { return m_Position; }
			// Keeps whatever int or null it is given; no range check happens in this setter.
			set { m_Position = value; }
		}

        /// <summary>
        /// Text des Freitextangabe-Abschnitts
        /// </summary>
		[XmlElementAttribute(ElementName="Text", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.String Text
		{
			// Unlike the checked strings in this namespace, Text has no length check. A null value
			// is omitted from XML output because of IsNullable=false.
			get { return m_Text; }
			set { m_Text = value; }
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		
			// Assigned through the properties, which here store values directly.
			Position = 1;

			Text = "Test";


		}
		#endregion
	}
}
