/*
 * Describes a file reference with an ID, an optional file type, an optional compression type and a
 * creation timestamp, serializable by both XmlSerializer and DataContract. The timestamp is stored
 * as a nullable DateTime but exposed as a string, so it is checked against the timestamp pattern
 * when set and formatted when read. Instances come from three constructors: the empty one, the
 * bool one that sets a placeholder ID, or the one that copies a data-model BT_Datei and maps its
 * enum values by name.
 */
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="Datei", Namespace="http://www.bipro.net/namespace/allgemein")]
	public class BT_Datei : BT_Objekt
    {
        #region Member
		[XmlIgnore]
		private string m_DateiID;
		[XmlIgnore]
		private BT_ST_Dateityp? m_Dateityp;
		[XmlIgnore]
		private BT_ST_Komprimierungstyp? m_Komprimierungstyp;
		[XmlIgnore]
		private DateTime? m_Erstelldatum_DateTime;
		#endregion
        #region constructors
        public BT_Datei() 
        {

        }
        /// <summary>
        /// A null argument yields an object with every field unset. Otherwise DateiID and
        /// Erstelldatum pass through their validating setters, so a bad ID or timestamp in the
        /// source throws here.
        /// </summary>
        public BT_Datei(SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei _dateiDM)
        {
            if (_dateiDM == null)
            {
                return;
            }

            DateiID = _dateiDM.DateiID;
            Erstelldatum = _dateiDM.Erstelldatum;
            if (_dateiDM.Dateityp.HasValue)
            {
                BT_ST_Dateityp _enum;
                // Matched by member name: a file type whose name has no member in BT_ST_Dateityp
                // is dropped, and the property stays null.
                if (Enum.TryParse<BT_ST_Dateityp>(_dateiDM.Dateityp.Value.ToString(), out _enum))
                    Dateityp = _enum;
            }
            if (_dateiDM.Komprimierungstyp.HasValue)
            {
                BT_ST_Komprimierungstyp _enum;
                // Uses the same name-based mapping for the compression type; a name with no match
                // leaves the property null.
                if (Enum.TryParse<BT_ST_Komprimierungstyp>(_dateiDM.Komprimierungstyp.Value.ToString(), out _enum))
                    Komprimierungstyp = _enum;
            }
        }
        public BT_Datei(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
		
        #endregion
        
        #region Properties


		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge="1")]
		[DataMember]
        [XmlElement(ElementName="DateiID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string DateiID
        {
	        get
	        {
		        return this.m_DateiID;
	        }
            set 
	        {
		        BT_Exception _e;
		        // The ID check applies only to a changed, non-null value, so null can always be
		        // stored.
		        if (this.m_DateiID != value && value != null)
			        if (!BT_ST_ID.IsValid(value, out _e))
				        throw _e;
		        this.m_DateiID = value;
	        }
        }

		[DataMember]
        [XmlElement(ElementName="Dateityp", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Dateityp? Dateityp
        {
	        get
	        {
		        return this.m_Dateityp;
	        }
            set 
	        {
		        this.m_Dateityp = value;
	        }
        }

		[DataMember]
        [XmlElement(ElementName="Komprimierungstyp", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Komprimierungstyp? Komprimierungstyp
        {
	        get
	        {
		        return this.m_Komprimierungstyp;
	        }
            set 
	        {
		        this.m_Komprimierungstyp = value;
	        }
        }

		[DataMember]
        [XmlElement(ElementName="Erstelldatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Erstelldatum
        {
	        // Returns the stored moment to the second: year-month-day, then T, then hours, minutes
	        // and seconds. Fractions of a second are not written. With no date stored, the getter
	        // returns null.
	        get
	        {
		        if (m_Erstelldatum_DateTime != null)
		        {
			        if (m_Erstelldatum_DateTime.Value != null)
			        {
				        return m_Erstelldatum_DateTime.Value.ToString("yyyy-MM-ddTHH:mm:ss");
			        }
			        return null;
		        }
		        return null;
	        }
            // A null value is ignored, so assigning null leaves an earlier date in place. A
            // non-null value must first match the BT_ST_Zeitstempel pattern and then parse with
            // DateTime.TryParse under the current culture. Failing either step throws a
            // BT_Exception; a failed parse uses the "FalschesDatumZeitFormat" message.
            set 
	        {
		        if (value != null)
		        {
			        BT_Exception _e;
			        if (!BT_ST_Zeitstempel.IsValid(value, out _e))
				        throw _e;
			        DateTime _dateTime;
			        _dateTime = DateTime.Now;
			        if (DateTime.TryParse(value, out _dateTime))
			        {
				        this.m_Erstelldatum_DateTime = _dateTime;
			        }
			        else
			        {
				        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "FalschesDatumZeitFormat"));
			        }
		        }
	        }
        }

         #endregion
        #region Methods

		
		/// <summary>
		/// Sets only DateiID to the placeholder text; the file type, compression type and date stay
		/// null.
		/// </summary>
		public override void Initialize()
		{

			DateiID = "Test";
		}

        #endregion
    }
}
