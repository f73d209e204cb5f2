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
    /// Workplace-pension extension. Initialize only builds the nested objects and leaves the enum
    /// options null.
    /// </summary>
    [System.Serializable()]
    [DataContract]
	[XmlType(Namespace = "http://services.versicherer.example/bipro/leben", TypeName = "BAVErweiterung")]
    public class BT_BAVErweiterung : BT_Erweiterung
    {
	
		#region Variable


		[XmlIgnore]
		private System.Nullable<BT_ST_WeitereZusageform> m_WeitereZusageform;

		[XmlIgnore]
		private BT_Zusage m_Zusage;

		[XmlIgnore]
		private System.Nullable<BT_ST_AgBeitrag> m_VorgabeAgBeitrag;

		[XmlIgnore]
		private BT_Wertkonto m_Wertkonto;

		[XmlIgnore]
		private BT_List<BT_GeleisteterBavBeitrag> m_GeleisteterBavBeitrag;

		[XmlIgnore]
		private System.Nullable<BT_ST_Eigenbeitragsart> m_VorgabeArtVervielfaeltigung;

		#endregion
	

        #region Konstruktoren
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public BT_BAVErweiterung() : base() {}

        /// <summary>
        /// Konstruktor mit der Initialisierung aller Eigenschaften
        /// </summary>
        /// <param name="_initFlag">Flag zur Initialisierung der Eigenschaften</param>
        public BT_BAVErweiterung(System.Boolean _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion
		
		#region Eigenschaften


        /// <summary>
        /// Weitere Zusageform
        /// </summary>
		[XmlElementAttribute(ElementName="WeitereZusageform", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_WeitereZusageform> WeitereZusageform
		{
			get { return m_WeitereZusageform; }
			set { m_WeitereZusageform = value; }
		}

        /// <summary>
        /// Zugesagte Leistungen der Versorgung
        /// </summary>
		[XmlElementAttribute(ElementName="Zusage", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_NichtOeffentlich()]
		public BT_Zusage Zusage
		{
			get { return m_Zusage; }
			set { m_Zusage = value; }
		}

        /// <summary>
        /// 	AG-Vorgabewert für den AG-Zuschuss nach § 1 BetrAVG.Erfolgt immer eine Anrechnung (Dynamisierung, ZZ) oder entspricht die Vorgabe dem reinen AG-Beitrag (innerhalb des UL und KL).
        /// </summary>
		[XmlElementAttribute(ElementName="VorgabeAgBeitrag", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_AgBeitrag> VorgabeAgBeitrag
		{
			get { return m_VorgabeAgBeitrag; }
			set { m_VorgabeAgBeitrag = value; }
		}

        /// <summary>
        /// Unverfallbare Leistung der bav (Leistungsanwärter, Beitragsbefreiung).
        /// </summary>
		[XmlElementAttribute(ElementName="Wertkonto", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_NichtOeffentlich()]
		public BT_Wertkonto Wertkonto
		{
			get { return m_Wertkonto; }
			set { m_Wertkonto = value; }
		}

        /// <summary>
        /// Eigenbeitrag und/oder AG-Zuschuss geleistete Beiträge.
        /// </summary>
		[XmlElementAttribute(ElementName="GeleisteterBavBeitrag", IsNullable=false, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		[BT_NichtOeffentlich()]
		public BT_List<BT_GeleisteterBavBeitrag> GeleisteterBavBeitrag
		{
			get
			{
            	// Lazily creates an empty list, so the getter never returns null and callers can
            	// Add directly. Setting null is allowed, but the next read replaces it with a new
            	// empty list.
            	if (m_GeleisteterBavBeitrag == null)
            	{
        	    	m_GeleisteterBavBeitrag = new BT_List<BT_GeleisteterBavBeitrag>();
            	}
            	return m_GeleisteterBavBeitrag;
			}
			set { m_GeleisteterBavBeitrag = value; }
		}

        /// <summary>
        /// 	Mit dem VorgabeArtVervielfaeltigung soll eine ggf. vom Partner angezeigte Vorgabe für Rechenverfahren (vollständige Vervielfältigung oder ohne Storno) gewünscht werden.
        /// </summary>
		[XmlElementAttribute(ElementName="VorgabeArtVervielfaeltigung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/leben")]
		[DataMember]
		public System.Nullable<BT_ST_Eigenbeitragsart> VorgabeArtVervielfaeltigung
		{
			get { return m_VorgabeArtVervielfaeltigung; }
			set { m_VorgabeArtVervielfaeltigung = value; }
		}



		#endregion
		#region Methoden


        /// <summary>
		///Initialisierung der Eigenschaften vom Typ 1..1, 0..1 etc. mit 'Entities'-Eigenschaften auf Standardwerte
        /// </summary>
		public override void Initialize()
		{
		


            // Replaces any existing list with a single initialized entry, so earlier entries are
            // discarded.
            GeleisteterBavBeitrag = new BT_List<BT_GeleisteterBavBeitrag>();
            GeleisteterBavBeitrag.Add(new BT_GeleisteterBavBeitrag(true));


            // Nested objects are created with the flag set, so their own test defaults are filled
            // in recursively.
            Wertkonto = new BT_Wertkonto(true);


            Zusage = new BT_Zusage(true);


		}
		#endregion
	}
}
