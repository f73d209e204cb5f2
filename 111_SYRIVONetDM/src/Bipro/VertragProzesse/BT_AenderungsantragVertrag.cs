/*
 * Contract change application. It holds the effective date, a signature procedure, the contract
 * number, the contract, the insurer and a list of BT_AenderungVertrag entries, each an instance of
 * one of its change subclasses. The effective date lives in one nullable DateTime field exposed
 * three ways: the serialized yyyy-MM-dd string, a dd.MM.yyyy display string and the raw DateTime.
 * The initializing constructor runs Initialize, which prefills the date and nested objects but
 * adds no changes to the list.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using System.ServiceModel;
using SYRIVO.Net.Global;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse {
#region BT_AenderungsantragVertrag
    [XmlType(TypeName = "AenderungsantragVertrag", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_AenderungsantragVertrag : BT_Geschaeftsvorgang {
        /// <summary>
        /// Single store behind GueltigAb, GueltigAb_Datum and GueltigAb_DateTime.
        /// </summary>
        [XmlIgnore]
        private DateTime ? m_GueltigAb_DateTime ;
        [XmlIgnore]
        private Bipro.Datentypen.BT_ST_Unterschriftsverfahren ? m_Unterschriftsverfahren;
        [XmlIgnore]
        private BT_Vertragsnummer m_Vertragsnummer;
        [XmlIgnore]
        private Bipro.Vertrag.BT_Vertrag m_Vertrag;
        [XmlIgnore]
        private BT_Versicherungsunternehmen m_Versicherungsunternehmen;
        [XmlIgnore]
        private BT_List<BT_AenderungVertrag> m_AenderungVertrag;
   
        public BT_AenderungsantragVertrag() : base() { }

        public BT_AenderungsantragVertrag(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// Not marked DataMember and ignored by XmlSerializer, so only the GueltigAb string carries
        /// this date over the wire.
        /// </summary>
        [XmlIgnore]
        public DateTime ? GueltigAb_DateTime {
			get{return m_GueltigAb_DateTime;}
			set{ m_GueltigAb_DateTime = value;}
        }

        [XmlElement(ElementName = "GueltigAb", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse", IsNullable = false)]
        [DataMember]
        public String GueltigAb {
            // Returns the date as yyyy-MM-dd, so 1 January 2000 gives 2000-01-01. It returns null
            // when no date is set, in which case the element is omitted because IsNullable is
            // false.
            get {
            	if(m_GueltigAb_DateTime== null){
                	return null;
            	}	            
                return ((DateTime)m_GueltigAb_DateTime).ToString("yyyy-MM-dd");
            }
            // Null leaves the stored date unchanged. Other text must pass BT_ST_Datum.IsValid,
            // whose exception is thrown unchanged. It is then parsed with the current thread
            // culture, and failure raises a BT_Exception with the wrong-date-format message.
            set {
                if(value != null){
	                BT_Exception pException;
	                if (!Datentypen.BT_ST_Datum.IsValid(value,out pException)){throw pException;}
					DateTime dummyDate = new DateTime();
					if(DateTime.TryParse(value, out dummyDate)){							
						m_GueltigAb_DateTime = dummyDate;
					}else{
						throw new BT_Exception(Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));		
					}
                }
            }
        }

        [XmlIgnore]
        public String GueltigAb_Datum {
        	// German display form: a stored 1 January 2000 gives 01.01.2000, and an unset date
        	// gives null.
        	get{
 				if(m_GueltigAb_DateTime==null){
                	return null;
            	}	            
                return ((DateTime)m_GueltigAb_DateTime).ToString("dd.MM.yyyy");		           	
        	}
        	// Input that does not match the pattern, or null, is ignored without an error. Because
        	// the dots in the pattern are unescaped, any character is accepted as a separator.
        	set{
        		String regexDate = @"[0-3][0-9].[0-1][0-9].\d{4}";
	            Regex regex = new System.Text.RegularExpressions.Regex(regexDate);
	            if(value != null && regex.IsMatch(value)){            		
            		DateTime dummyDate = new DateTime();
            		// TryParse uses the German culture, so 01.02.2024 always reads as day-first,
            		// whatever the thread culture is.
            		if(DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out dummyDate)){
            			m_GueltigAb_DateTime = dummyDate;
            		}else{
						// Reached for text the pattern accepts but the calendar does not, such as
						// 30.02.2024.
						throw new BT_Exception(Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));		
            		}
	            }
        	}
        }
        
        /// <summary>
        /// IsNullable = true: a null procedure is written as an element marked xsi:nil, not
        /// dropped.
        /// </summary>
        [XmlElement(ElementName = "Unterschriftsverfahren", IsNullable = true, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public Bipro.Datentypen.BT_ST_Unterschriftsverfahren ? Unterschriftsverfahren { 
			get{return m_Unterschriftsverfahren;}
			set{ m_Unterschriftsverfahren = value;}
        }
        
        /// <summary>
        /// IsNullable = false: a null contract number is left out of the XML.
        /// </summary>
        [XmlElement(ElementName="Vertragsnummer", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_Vertragsnummer Vertragsnummer { 
			get{return m_Vertragsnummer;}
			set{ m_Vertragsnummer = value;}
        }
        
        /// <summary>
        /// Because it is declared with new, code holding a base-typed reference does not reach this
        /// property. A null value is omitted from the XML.
        /// </summary>
        [XmlElement(ElementName="Vertrag", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public new Bipro.Vertrag.BT_Vertrag Vertrag { 
			get{return m_Vertrag;}
			set{ m_Vertrag = value;}
        }
        
        [XmlElement(ElementName="Versicherungsunternehmen", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_Versicherungsunternehmen Versicherungsunternehmen { 
			get{return m_Versicherungsunternehmen;}
			set{ m_Versicherungsunternehmen = value;}
        }
        
        [XmlElement(ElementName="AenderungVertrag", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_List<BT_AenderungVertrag> AenderungVertrag { 
        	// Creates an empty list on first read, so the getter never returns null. An empty list
        	// writes no AenderungVertrag elements.
        	get{ 
        		if(m_AenderungVertrag==null)
				{    
					m_AenderungVertrag	= new BT_List<BT_AenderungVertrag>();
				}
				return m_AenderungVertrag;
			}
			set{ m_AenderungVertrag = value;}
        }
        
		/// <summary>
		/// Sets the date to 1 January 2000 and creates initialized contract number, contract and
		/// insurer objects. Unterschriftsverfahren stays null, and the change list stays unset
		/// until first read, so callers add their change entries themselves.
		/// </summary>
		public override void Initialize() {
        	GueltigAb_DateTime = new DateTime(2000, 1, 1);
			Vertragsnummer = new BT_Vertragsnummer(true);
			Vertrag = new Bipro.Vertrag.BT_Vertrag(true);
			Versicherungsunternehmen = new BT_Versicherungsunternehmen(true);
		}
    }
    #endregion

}
