/*
 * Represents an application for XML and data-contract serialization, holding an application date
 * and the AktenzeichenVM text. The date is stored as a nullable DateTime and reaches serialization
 * only through a string property whose setter validates and parses the text. The DM constructor
 * copies both values through the properties before the inherited Initialize runs, so an invalid
 * AktenzeichenVM throws before base data is taken over.
 */
using System;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Serialization;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using System.Runtime.Serialization;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Bipro.Kranken;
using SYRIVO.Net.Global.Serialisierung;
using CalneDex.Specifications.Services.VelteNix.Basis;


namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Antrag", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    [DataContract]
    public class BT_Antrag : BT_TAA
    {
        [XmlIgnore]
        private DateTime? m_Antragsdatum_DateTime;
        [XmlIgnore]
        private string m_AktenzeichenVM;


        public BT_Antrag() { }

        public BT_Antrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag _antragDM)
        {
            this.Antragsdatum_DateTime = _antragDM.Antragsdatum_DateTime;
            this.AktenzeichenVM = _antragDM.AktenzeichenVM;


            this.Initialize(_antragDM);
        }

        /// <summary>
        /// Definitiert einen Antrag als StandAlone.
        /// </summary>
        public BT_Antrag(bool _initFlag) { return; }



        /// <summary>
        /// -- nicht serialisieren -- hier wird der serialisure string bereitgestellt.
        /// </summary>
        [XmlIgnore]
        public DateTime? Antragsdatum_DateTime
        {
            get { return m_Antragsdatum_DateTime; }
            set { m_Antragsdatum_DateTime = value; }
        }


        /// <remarks/>
        [DataMember]
        [XmlElement(ElementName = "Antragsdatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public string Antragsdatum
        {
            get
            {
                // The date is written as a four-digit year, two-digit month and two-digit day
                // separated by hyphens. When no date is set the getter returns null, and with
                // IsNullable false the XML serializer then leaves the element out.
                if (m_Antragsdatum_DateTime.HasValue)
                {
                    return this.m_Antragsdatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // A null value is ignored, so an existing date is kept and not cleared. Any other
                // text must first pass BT_ST_Datum.IsValid, whose exception is rethrown, and then
                // DateTime.TryParse, which uses the current culture. A failed parse throws a
                // BT_Exception built from the FalschesDatumsFormat message.
                if (value != null)
                {
                     BT_Exception ex;
                    if (!BT_ST_Datum.IsValid(value, out ex)) throw ex;
                    DateTime tempDate = new DateTime();
                    if (DateTime.TryParse(value, out tempDate)) this.m_Antragsdatum_DateTime = tempDate;
                    else throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, "FalschesDatumsFormat"));
                }
            }
        }

        /// <remarks/>
        [DataMember]
        [XmlElement(ElementName = "AktenzeichenVM", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        public string AktenzeichenVM
        {
            get
            {
                return this.m_AktenzeichenVM;
            }
            set
            {
                // The BT_ST_Text030 check runs only when the value changes and is not null.
                // Assigning null clears the field without any check.
                if (this.m_AktenzeichenVM != value)
                {
                    if (value != null)
                    {
                         BT_Exception ex;
                        if (!BT_ST_Text030.IsValid(value, out ex)) { throw ex; }
                    }
                }
                this.m_AktenzeichenVM = value;
            }
        }

        /// <summary>
        /// Initialisiert einen BT_Antrag mit Default-Werten, die im Rahmen eines Orders zur Verfügung stehen müssen.
        /// </summary>
        public void Initialize()
        {
            // Sets fixed placeholder values and overwrites any AktenzeichenVM or date taken from a
            // DM application.
            this.AktenzeichenVM = "Test";
            this.Antragsdatum_DateTime = new DateTime(2000, 1, 1);
        }     

    }
}
