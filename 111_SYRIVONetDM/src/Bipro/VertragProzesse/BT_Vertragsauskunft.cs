/*
 * Contract information query: a reference date, the contract number, the contract and the insurer.
 * The reference date is kept in one nullable DateTime field and exposed as the serialized
 * yyyy-MM-dd string GueltigAm, the German display string GueltigAm_Datum and the raw
 * GueltigAm_DateTime. The initializing constructor runs Initialize, which prefills all four
 * values.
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
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse {
#region BT_Vertragsauskunft
    [XmlType(TypeName = "Vertragsauskunft", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_Vertragsauskunft : BT_Geschaeftsvorgang {
        /// <summary>
        /// Single store read and written by GueltigAm, GueltigAm_Datum and GueltigAm_DateTime.
        /// </summary>
        [XmlIgnore]
        private DateTime ? m_GueltigAm_DateTime ;
        [XmlIgnore]
        private BT_Vertragsnummer m_Vertragsnummer;
        [XmlIgnore]
        private Bipro.Vertrag.BT_Vertrag m_Vertrag;
        [XmlIgnore]
        private BT_Versicherungsunternehmen m_Versicherungsunternehmen;
   
        public BT_Vertragsauskunft() : base() { }

        public BT_Vertragsauskunft(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// Excluded from both serializers; GueltigAm is the only serialized form of this date.
        /// </summary>
        [XmlIgnore]
        public DateTime ? GueltigAm_DateTime {
			get{return m_GueltigAm_DateTime;}
			set{ m_GueltigAm_DateTime = value;}
        }

        [XmlElement(ElementName = "GueltigAm", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse", IsNullable = false)]
        [DataMember]
        public String GueltigAm {
            // Formats the date as yyyy-MM-dd, so 15 March 2024 gives 2024-03-15. It returns null
            // when unset, and since IsNullable is false, the element is then skipped.
            get {
            	if(m_GueltigAm_DateTime== null){
                	return null;
            	}	            
                return ((DateTime)m_GueltigAm_DateTime).ToString("yyyy-MM-dd");
            }
            // A null value is ignored and keeps the old date. Other text is checked by
            // BT_ST_Datum.IsValid, whose exception is rethrown, and is then parsed with the
            // current thread culture. A failed parse throws a BT_Exception with the
            // wrong-date-format message.
            set {
                if(value != null){
	                BT_Exception pException;
	                if (!Datentypen.BT_ST_Datum.IsValid(value,out pException)){throw pException;}
					DateTime dummyDate = new DateTime();
					if(DateTime.TryParse(value, out dummyDate)){							
						m_GueltigAm_DateTime = dummyDate;
					}else{
						throw new BT_Exception(Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));		
					}
                }
            }
        }

        [XmlIgnore]
        public String GueltigAm_Datum {
        	// German display form: a stored 15 March 2024 gives 15.03.2024, and an unset date
        	// gives null.
        	get{
 				if(m_GueltigAm_DateTime==null){
                	return null;
            	}	            
                return ((DateTime)m_GueltigAm_DateTime).ToString("dd.MM.yyyy");		           	
        	}
        	// Text that does not match dd.MM.yyyy-like input, or null, is discarded without notice.
        	// Parsing uses the German culture, so day comes before month.
        	set{
        		String regexDate = @"[0-3][0-9].[0-1][0-9].\d{4}";
	            Regex regex = new System.Text.RegularExpressions.Regex(regexDate);
	            if(value != null && regex.IsMatch(value)){            		
            		DateTime dummyDate = new DateTime();
            		if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dummyDate)){
            			m_GueltigAm_DateTime = dummyDate;
            		}else{
						// Thrown for text that fits the pattern but is no calendar date. For
						// example, 31.04.2024 matches, but April has only 30 days.
						throw new BT_Exception(Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,Properties.Resources.FalschesDatumsFormat));		
            		}
	            }
        	}
        }
        
        [XmlElement(ElementName="Vertragsnummer", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_Vertragsnummer Vertragsnummer { 
			get{return m_Vertragsnummer;}
			set{ m_Vertragsnummer = value;}
        }
        
        /// <summary>
        /// Because it is declared with new, code holding a base-typed reference does not reach this
        /// property. A null contract is omitted from the XML.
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
        
		/// <summary>
		/// Sets the reference date to 1 January 2000 (serialized as 2000-01-01) and creates
		/// initialized contract number, contract and insurer objects. The date is set through the
		/// DateTime property, so no string validation runs.
		/// </summary>
		public override void Initialize() {
        	GueltigAm_DateTime = new DateTime(2000, 1, 1);
			Vertragsnummer = new BT_Vertragsnummer(true);
			Vertrag = new Bipro.Vertrag.BT_Vertrag(true);
			Versicherungsunternehmen = new BT_Versicherungsunternehmen(true);
		}
    }
    #endregion

}
