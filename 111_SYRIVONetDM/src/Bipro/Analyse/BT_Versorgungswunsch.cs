/*
 * Records one supply wish of the customer as three nullable enum values: type, priority and kind
 * of provision. The properties store values as given with no checks and are serialized under the
 * BiPRO analyse namespace. Initialize sets nothing, so a wish built with the init flag keeps all
 * three fields null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Analyse {
	/// <summary>
	/// Bipro-Datentyp BT_Versorgungswunsch
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Versorgungswunsch",
				Namespace = "http://www.bipro.net/namespace/analyse")]
	public class BT_Versorgungswunsch : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
	
		[XmlIgnore]
		private BT_ST_VersorgungsWunschArt? m_ArtID;
		
		[XmlIgnore]
		private BT_ST_Prioritaet? m_Prioritaet;
		
		[XmlIgnore]
		private BT_ST_Versorgungsart? m_VersorgungsArt;

		/// <summary>
		/// Defaultkonstruktor.
		/// </summary>
		public BT_Versorgungswunsch(): base() {}

		/// <summary>
		/// Konstruktor mit optionaler Initialisierung.
		/// </summary>
		public BT_Versorgungswunsch(bool _initFlag) : base(_initFlag)  {
			
			// Initialize is empty here, so the flag only affects what the base constructor does.
			if (_initFlag)
				Initialize();
			
		}
		
		/// <summary>
		/// With IsNullable=true the XmlSerializer writes a null value as an element marked xsi:nil
		/// instead of leaving it out.
		/// </summary>
		[DataMember]
		[XmlElement("ArtID",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_VersorgungsWunschArt? ArtID {
			set { m_ArtID = value;}
			get { return m_ArtID;}
		}
		
		[DataMember]
		[XmlElement("Prioritaet",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_Prioritaet? Prioritaet {
			set { m_Prioritaet = value;}
			get { return m_Prioritaet;}
		}
		
		[DataMember]
		[XmlElement("VersorgungsArt",
					IsNullable=true,
					Namespace="http://www.bipro.net/namespace/analyse")]
		public BT_ST_Versorgungsart? VersorgungsArt {
			set { m_VersorgungsArt = value;}
			get { return m_VersorgungsArt;}
		}
		
		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize() {
			
		}
	}
}
