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
    /// Extension holding one optional risk group. Initialize sets nothing, so Risikogruppe stays
    /// null.
    /// </summary>
    [System.Serializable()]
    [DataContract]
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "MitversichertePersonErweiterung")]
    public class BT_MitversichertePersonErweiterung : BT_Erweiterung
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<BT_ST_Risikogruppe> m_Risikogruppe;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_MitversichertePersonErweiterung() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_MitversichertePersonErweiterung(System.Boolean _initFlag) : base(_initFlag)
        {
            // Even with the flag, Initialize assigns nothing here, so only base initialization
            // takes effect.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// Mit Risikogruppe eine grobe Risikoeinstufung.Unter Berücksichtigung der Lebensführung (z.B. Raucher, Nichtraucher)
        /// </summary>
		[XmlElementAttribute(ElementName="Risikogruppe", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_Risikogruppe> Risikogruppe
		{
			// No validation; the whole enum range and null are accepted.
			get { return m_Risikogruppe; }
			set { m_Risikogruppe = value; }
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		


		}
		#endregion
	}
}
