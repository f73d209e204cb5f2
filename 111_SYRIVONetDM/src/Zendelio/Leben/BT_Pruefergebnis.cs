/*
 * Describes the outcome of a check as a serializable object with ten optional members: enum-typed
 * codes, free texts, a flag and two lists of BT_DetailPruefergebnis. Most setters store what they
 * get, but Hinweis and BeschreibungPruefungGD run a text-type check first and throw the exception
 * it returns. Both list getters create an empty list on first read, so callers can add entries
 * without a null test. Initialize fills the object with fixed values and puts one detail entry
 * into each list.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	#endregion

	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName="Pruefergebnis", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Pruefergebnis : Bipro.Allgemein.BT_Objekt
	{
        #region private Felder
        
        /// <summary>
        /// Nullable enum fields keep "not given" apart from every real code; a null value is
        /// written as an xsi:nil element.
        /// </summary>
        [XmlIgnore]
        private BT_ST_ArtPruefergebnis? m_ArtID = null;
        
        [XmlIgnore]
        private BT_List<BT_DetailPruefergebnis> m_DetailPruefergebnis = null;
        
        [XmlIgnore]
        private String m_gepruefteDaten = null;
        
        [XmlIgnore]
        private String m_Hinweis = null;
        
        [XmlIgnore]
        private BT_ST_QuellePruefergebnis? m_Quelle = null;
        
        [XmlIgnore]
        private BT_ST_ArtRisikopruefung? m_ArtRisikopruefung = null;
        
        [XmlIgnore]
        private String m_CompassErgebnisdaten = null;
        
        [XmlIgnore]
        private BT_List<BT_DetailPruefergebnis> m_Zusammenfassung = null;
        
        [XmlIgnore]
        private Boolean? m_PruefungGD = null;
        
        [XmlIgnore]
        private String m_BeschreibungPruefungGD = null;
        
        #endregion

		
		#region Konstruktoren

		public BT_Pruefergebnis()
			: base()
		{
		}
		
		public BT_Pruefergebnis(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag == true)
			{
				Initialize();
			}

		}
		#endregion

		#region Properties

		[DataMemberAttribute()]
		[XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public BT_ST_ArtPruefergebnis? ArtID
		{
		    get
		    {
		        return m_ArtID;
		    }
		    set
		    {
		        m_ArtID = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="DetailPruefergebnis", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[BT_NichtOeffentlich()]
		public BT_List<BT_DetailPruefergebnis> DetailPruefergebnis
		{
		    // A null field, whether from construction or from assigning null, is replaced here by
		    // a new empty list, so this getter never returns null.
		    get
		    {
		        if (m_DetailPruefergebnis == null)
		        {
		            m_DetailPruefergebnis = new BT_List<BT_DetailPruefergebnis>();
		        }
		        return m_DetailPruefergebnis;
		    }
		    set
		    {
		        m_DetailPruefergebnis = value;
		    }
		}
		
		/// <summary>
		/// IsNullable=false means a null text is left out of the XML entirely instead of being
		/// written as xsi:nil.
		/// </summary>
		[DataMemberAttribute()]
		[XmlElement(ElementName="gepruefteDaten", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public String gepruefteDaten
		{
		    get
		    {
		        return m_gepruefteDaten;
		    }
		    set
		    {
		        m_gepruefteDaten = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Hinweis", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[BT_ValidAttribute( MaxLaenge="1000", MinLaenge="0")]
		public String Hinweis
		{
		    get
		    {
		        return m_Hinweis;
		    }
		    // The check runs only when the value changes and is not null, so null always clears
		    // the field and assigning the current text again skips validation.
		    set
		    {
		        BT_Exception _extemp;
		        // Example: with the field null, setting "Test" differs and is non-null, so
		        // BT_ST_Text1000.IsValid decides; on false its out exception is thrown and the old
		        // value stays.
		        if (m_Hinweis != value &&
		        	 value != null && 
		        	 !BT_ST_Text1000.IsValid(value, out _extemp))
		        	throw _extemp;

		        m_Hinweis = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Quelle", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public BT_ST_QuellePruefergebnis? Quelle
		{
		    get
		    {
		        return m_Quelle;
		    }
		    set
		    {
		        m_Quelle = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="ArtRisikopruefung", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public BT_ST_ArtRisikopruefung? ArtRisikopruefung
		{
		    get
		    {
		        return m_ArtRisikopruefung;
		    }
		    set
		    {
		        m_ArtRisikopruefung = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="CompassErgebnisdaten", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public String CompassErgebnisdaten
		{
		    get
		    {
		        return m_CompassErgebnisdaten;
		    }
		    set
		    {
		        m_CompassErgebnisdaten = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="Zusammenfassung", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[BT_NichtOeffentlich()]
		public BT_List<BT_DetailPruefergebnis> Zusammenfassung
		{
		    // Same lazy creation as DetailPruefergebnis but over its own list, so the two
		    // collections share no entries unless a caller assigns one list to both.
		    get
		    {
		        if (m_Zusammenfassung == null)
		        {
		            m_Zusammenfassung = new BT_List<BT_DetailPruefergebnis>();
		        }
		        return m_Zusammenfassung;
		    }
		    set
		    {
		        m_Zusammenfassung = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="PruefungGD", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public Boolean? PruefungGD
		{
		    get
		    {
		        return m_PruefungGD;
		    }
		    set
		    {
		        m_PruefungGD = value;
		    }
		}
		
		[DataMemberAttribute()]
		[XmlElement(ElementName="BeschreibungPruefungGD", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[BT_ValidAttribute( MaxLaenge="255", MinLaenge="0")]
		public String BeschreibungPruefungGD
		{
		    get
		    {
		        return m_BeschreibungPruefungGD;
		    }
		    // Same rule as the Hinweis setter, but the check is BT_ST_Text255.IsValid; the
		    // attribute declares lengths from 0 to 255.
		    set
		    {
		        BT_Exception _extemp;
		        if (m_BeschreibungPruefungGD != value &&
		        	 value != null && 
		        	 !BT_ST_Text255.IsValid(value, out _extemp))
		        	throw _extemp;

		        m_BeschreibungPruefungGD = value;
		    }
		}
		
		#endregion

        /// <summary>
        /// Both validated texts pass through their setters here, so a rejected fixed text would
        /// surface as an exception from Initialize; ArtID, Quelle and ArtRisikopruefung are not set
        /// and stay null.
        /// </summary>
        public override void Initialize()
        {
          gepruefteDaten = "Test";
          Hinweis = "Test";
          CompassErgebnisdaten = "Test";
          PruefungGD = false;
          BeschreibungPruefungGD = "Test";
            // Assigning a fresh list first drops any earlier entries, then Add reaches that list
            // through the getter.
            DetailPruefergebnis = new BT_List<BT_DetailPruefergebnis>();
            DetailPruefergebnis.Add(new BT_DetailPruefergebnis(true));
            Zusammenfassung = new BT_List<BT_DetailPruefergebnis>();
            Zusammenfassung.Add(new BT_DetailPruefergebnis(true));
        }

	}


}
