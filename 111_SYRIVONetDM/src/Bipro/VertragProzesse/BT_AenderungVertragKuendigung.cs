/*
 * Termination-type contract change: an optional Abgangsgrund, a receipt date, a Kennzeichen and a
 * list of Verkaufsprodukt entries, plus the inherited ArtID. The receipt date is stored once as a
 * nullable DateTime and exposed three ways: an ISO string that is serialized, a German dd.MM.yyyy
 * string and the raw DateTime. The last two are not serialized. The initializing constructor runs
 * Initialize, which prefills everything except Abgangsgrund.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using System.ServiceModel;
using SYRIVO.Net.Global;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse {
#region BT_AenderungVertragKuendigung
    [XmlType(TypeName = "AenderungVertragKuendigung", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_AenderungVertragKuendigung : BT_AenderungVertrag {
    
        [XmlIgnore]
        private Bipro.Datentypen.BT_ST_Abgangsgrund ? m_Abgangsgrund;

        /// <summary>
        /// Single store for the receipt date. EingangsdatumBeiVermittler,
        /// EingangsdatumBeiVermittler_Datum and EingangsdatumBeiVermittler_DateTime all read and
        /// write this field, each in its own format.
        /// </summary>
        [XmlIgnore]
        private DateTime ? m_EingangsdatumBeiVermittler_DateTime;
        [XmlIgnore]
        private Bipro.Fahrzeug.BT_Kennzeichen m_Kennzeichen;
        [XmlIgnore]
        private BT_List<Bipro.Tarifierung.BT_Verkaufsprodukt> m_Verkaufsprodukt;
   
        public BT_AenderungVertragKuendigung() : base() { }

        public BT_AenderungVertragKuendigung(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable = true: a null Abgangsgrund is written as an xsi:nil element instead of being
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "Abgangsgrund", IsNullable = true, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public Bipro.Datentypen.BT_ST_Abgangsgrund ? Abgangsgrund { 
			get{return m_Abgangsgrund;}
			set{ m_Abgangsgrund = value;}
        }

        /// <summary>
        /// Neither XmlIgnore'd nor marked DataMember, so no serializer sees it; the date travels
        /// only through the string property EingangsdatumBeiVermittler.
        /// </summary>
        [XmlIgnore]
        public DateTime ? EingangsdatumBeiVermittler_DateTime {
			get{return m_EingangsdatumBeiVermittler_DateTime;}
			set{ m_EingangsdatumBeiVermittler_DateTime = value;}
        }

        [XmlElement(ElementName = "EingangsdatumBeiVermittler", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse", IsNullable = false)]
        [DataMember]
        public String EingangsdatumBeiVermittler {
            // Formats the stored date as yyyy-MM-dd, so 15 March 2024 gives 2024-03-15. It returns
            // null when no date is set, and because IsNullable is false, XmlSerializer then leaves
            // the element out.
            get {
            	if(m_EingangsdatumBeiVermittler_DateTime== null){
                	return null;
            	}	            
                return ((DateTime)m_EingangsdatumBeiVermittler_DateTime).ToString("yyyy-MM-dd");
            }
            // Null is ignored and the previous date is kept. Other text must first pass
            // BT_ST_Datum.IsValid, whose exception is rethrown as it comes. It is then parsed with
            // the current thread culture, and a parse failure throws a BT_Exception carrying the
            // wrong-date-format message.
            set {
                if(value != null){
	                BT_Exception pException;
	                if (!Datentypen.BT_ST_Datum.IsValid(value,out pException)){throw pException;}
					DateTime dummyDate = new DateTime();
					if(DateTime.TryParse(value, out dummyDate)){							
						m_EingangsdatumBeiVermittler_DateTime = dummyDate;
					}else{
						throw new BT_Exception(Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));		
					}
                }
            }
        }

        [XmlIgnore]
        public String EingangsdatumBeiVermittler_Datum {
        	// German display form of the same date: a stored 15 March 2024 gives 15.03.2024, and
        	// an unset date gives null.
        	get{
 				if(m_EingangsdatumBeiVermittler_DateTime==null){
                	return null;
            	}	            
                return ((DateTime)m_EingangsdatumBeiVermittler_DateTime).ToString("dd.MM.yyyy");		           	
        	}
        	// A value that does not match the pattern, or null, is silently ignored. The separator
        	// position accepts any character.
        	set{
        		String regexDate = @"[0-3][0-9].[0-1][0-9].\d{4}";
	            Regex regex = new System.Text.RegularExpressions.Regex(regexDate);
	            if(value != null && regex.IsMatch(value)){            		
            		DateTime dummyDate = new DateTime();
            		if(DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out dummyDate)){
            			m_EingangsdatumBeiVermittler_DateTime = dummyDate;
            		}else{
						// Reached when the text fits the pattern but is no real date. For example,
						// 39.19.2024 passes [0-3][0-9] and [0-1][0-9], but the German parse
						// rejects it.
						throw new BT_Exception(Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));		
            		}
	            }
        	}
        }
        
        /// <summary>
        /// IsNullable = false: a null Kennzeichen is omitted from the XML.
        /// </summary>
        [XmlElement(ElementName="Kennzeichen", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public Bipro.Fahrzeug.BT_Kennzeichen Kennzeichen { 
			get{return m_Kennzeichen;}
			set{ m_Kennzeichen = value;}
        }
        
        [XmlElement(ElementName="Verkaufsprodukt", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_List<Bipro.Tarifierung.BT_Verkaufsprodukt> Verkaufsprodukt { 
        	// Creates an empty list on first read, so the getter never returns null. Assigning
        	// null and reading again yields a fresh empty list.
        	get{ 
        		if(m_Verkaufsprodukt==null)
				{    
					m_Verkaufsprodukt	= new BT_List<Bipro.Tarifierung.BT_Verkaufsprodukt>();
				}
				return m_Verkaufsprodukt;
			}
			set{ m_Verkaufsprodukt = value;}
        }
        
		/// <summary>
		/// Builds a complete sample tree. It sets the receipt date to 1 January 2000 (serialized as
		/// 2000-01-01), an initialized Kennzeichen, and a list with exactly one initialized
		/// Verkaufsprodukt. The date goes through the DateTime property, so no string validation
		/// runs.
		/// </summary>
		public override void Initialize() {
        	EingangsdatumBeiVermittler_DateTime = new DateTime(2000, 1, 1);
			Kennzeichen = new Bipro.Fahrzeug.BT_Kennzeichen(true);
			// Replaces any existing list before adding, so after Initialize the list holds exactly
			// one entry.
			Verkaufsprodukt = new BT_List<Bipro.Tarifierung.BT_Verkaufsprodukt>();
			Verkaufsprodukt.Add(new Bipro.Tarifierung.BT_Verkaufsprodukt(true));
		}
    }
    #endregion

}
