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
    /// Same shape as the co-insured person extension, with one optional risk group that is left
    /// null by Initialize.
    /// </summary>
    [System.Serializable()]
    [DataContract]
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "VersichertePersonErweiterung")]
    public class BT_VersichertePersonErweiterung : BT_Erweiterung
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<BT_ST_Risikogruppe> m_Risikogruppe;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_VersichertePersonErweiterung() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_VersichertePersonErweiterung(System.Boolean _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                // Initialize is empty, so the flag adds nothing beyond what the base constructor
                // does.
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// 	Mit Risikogruppe eine grobe Risikoeinstufung. Unter Berücksichtigung der Lebensführung (z.B. Raucher, Nichtraucher)
        /// </summary>
		[XmlElementAttribute(ElementName="Risikogruppe", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_Risikogruppe> Risikogruppe
		{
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
