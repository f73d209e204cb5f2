/*
 * Represents a document request made of a list of document-kind IDs and a file ID, serializable by
 * XmlSerializer and DataContract. The data-model constructor copies both values, mapping each kind
 * by enum member name, and then hands the whole source to the request's extension object. That
 * extension is reached through a private property that creates, converts or rejects whatever the
 * inherited Erweiterung slot holds. Once that property returns, the slot holds a
 * BT_DokumentanforderungErweiterung.
 */
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;
using CalneDex.Specifications.Services.VelteNix.Basis;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="Dokumentanforderung", Namespace="http://www.bipro.net/namespace/allgemein")]
	public class BT_Dokumentanforderung : BT_Objekt
    {
        #region Member
		[XmlIgnore]
		private BT_List<BT_ST_DokumentartID> m_ArtID;
		[XmlIgnore]
		private string m_DateiID;
		#endregion
        #region constructors

        public BT_Dokumentanforderung()
        {

        }

        /// <summary>
        /// With a null source nothing is copied and the extension is not touched. Kinds whose names
        /// have no member in the local enum are skipped, so the list can hold fewer entries than
        /// the source; duplicates are kept.
        /// </summary>
        public BT_Dokumentanforderung(SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung _dokAnfDM)
        {
            if (_dokAnfDM == null)
            {
                return;
            }

            DateiID = _dokAnfDM.DateiID;
            if (_dokAnfDM.ArtID != null && _dokAnfDM.ArtID.Count > 0)
            {
                if (ArtID == null)
                    ArtID = new BT_List<BT_ST_DokumentartID>();
                foreach (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_DokumentartID _artID in _dokAnfDM.ArtID)
                {
                    BT_ST_DokumentartID _enum;
                    if (Enum.TryParse<BT_ST_DokumentartID>(_artID.ToString(), out _enum))
                        ArtID.Add(_enum);
                }
            }
            // Runs after the kinds and the ID are set. Reading the property can replace the
            // inherited Erweiterung value as a side effect.
            DokumentanforderungErweiterung.Initialize(_dokAnfDM);
        }
             #endregion
        
        #region Properties


		[DataMember]
        [XmlElement(ElementName="ArtID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List<BT_ST_DokumentartID> ArtID
        {
	        // The list is created on first read, so the getter never returns null. The setter can
	        // still store null, and the next read replaces it with an empty list.
	        get
	        {
		        if (this.m_ArtID == null)
		        {
			        this.m_ArtID = new BT_List<BT_ST_DokumentartID>();
		        }
		        return this.m_ArtID;
	        }
            set 
	        {
		        this.m_ArtID = value;
	        }
        }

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
		        // An ID that fails BT_ST_ID throws and the old ID is kept; null is stored without
		        // a check.
		        if (this.m_DateiID != value && value != null)
			        if (!BT_ST_ID.IsValid(value, out _e))
				        throw _e;
		        this.m_DateiID = value;
	        }
        }

         #endregion
        #region Helper


        /// <summary>
        /// Handles three cases. An empty slot gets a new extension, and a slot already holding the
        /// right type is returned as is. Any other extension is converted with Clone to the target
        /// type, and the result is stored back in the slot.
        /// </summary>
        [XmlIgnore]
        private BT_DokumentanforderungErweiterung DokumentanforderungErweiterung
        {
            get
            {
                if (Erweiterung == null)
                    Erweiterung = new BT_DokumentanforderungErweiterung();
                BT_DokumentanforderungErweiterung retVal = Erweiterung as BT_DokumentanforderungErweiterung;
                if (retVal == null)
                {
                    retVal = (BT_DokumentanforderungErweiterung)Erweiterung.Clone(typeof(BT_DokumentanforderungErweiterung));
                    if (retVal != null)
                        Erweiterung = retVal;
                }
                // Reached only when Clone returns null. The message then reports the type of the
                // extension that could not be converted.
                if (retVal == null)
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format("Falsche Erweiterung {0}", Erweiterung.GetType().Name)));
                return retVal;
            }
        }

        #endregion

    }
}
