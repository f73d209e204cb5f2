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
    /// Extension naming the area for which risk questions are asked. ArtID stays null after
    /// Initialize.
    /// </summary>
    [System.Serializable()]
    [DataContract]
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "RisikopruefungErweiterung")]
    public class BT_RisikopruefungErweiterung : BT_Erweiterung
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<BT_ST_ArtRisikofragen> m_ArtID;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_RisikopruefungErweiterung() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_RisikopruefungErweiterung(System.Boolean _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                // Initialize sets no value here, so ArtID remains null even when the flag is true.
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// Anwendungsbereich, für den Risikofragen gestellt werden
        /// </summary>
		[XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_ArtRisikofragen> ArtID
		{
			get { return m_ArtID; }
			set { m_ArtID = value; }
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
