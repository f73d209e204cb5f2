/*
 * Carries one analysis record as a data contract: identity, timestamps, per-domain field info,
 * health-insurance settings, a list of per-person entries, configuration weights and dealer data.
 * Setting the woBinIch property to a new value runs checkPropsAfter_Wobinich, which walks KVData
 * and creates the empty sub-objects that the chosen stage needs. The Kunde and Partner helpers
 * pick a person entry out of KVData by role. KVData has to be assigned before woBinIch, because
 * the check only fills the entries that are present when the stage changes.
 */
namespace SYRIVO.Service
{
    using SYRIVO.Net.DM.Schnittstelle;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    public class Anal_All_Data
    {         
        /// <summary>
        /// Backing field for woBinIch; the class writes it only through the property setter, so
        /// every stage change also runs the completeness check.
        /// </summary>
        private Wo_bin_ich _woBinIch;

        /// <summary>
        /// Gives each new instance its own identifier; DataContractSerializer does not run the
        /// constructor when deserializing, so an object read back keeps the _id it was saved with.
        /// </summary>
        public Anal_All_Data()
        {
            _id = Guid.NewGuid();
        }

        [DataMember]
        public Guid _id { get; set; }

        [DataMember]        
        public DateTime _LastServiceSeen { get; set; }
        
        [DataMember]
        public string _tec_desc { get; set; }

        [DataMember]
        public BT_ErfassungsfeldInfo bav_Daten { get; set; }

        [DataMember]
        public BT_ErfassungsfeldInfo kfz_Daten { get; set; }

        [DataMember]
        public BT_ErfassungsfeldInfo leben_Daten { get; set; }

        [DataMember]
        public BT_ErfassungsfeldInfo kranken_Daten { get; set; }

        [DataMember]
        public DateTime KV_Versicherungsbeginn { get; set; }

        [DataMember]
        public string KV_Rabattstufe { get; set; }

        [DataMember]
        public string KV_Gruppenvertragspartner { get; set; }

        [DataMember]
        public string KV_BerechneMsg { get; set; }

        [DataMember]
        public bool KV_Analyse { get; set; }
        
        /// <summary>
        /// Person entries of the analysis; checkPropsAfter_Wobinich tolerates null here and then
        /// does nothing.
        /// </summary>
        [DataMember]
        public List<Anal_KV_Data> KVData { get; set; }

        #region Für Einstellungs Konfiguration

        [DataMember]
        public bool Conf_Versorgung { get; set; }
        [DataMember]
        public bool Conf_Gesundheit { get; set; }
        [DataMember]
        public bool Conf_Risiko { get; set; }
        [DataMember]        
        public decimal? Conf_Lebensabend { get; set; }
        [DataMember]        
        public decimal? Conf_Arbeitskraft { get; set; }
        [DataMember]        
        public decimal? Conf_Eigenheim { get; set; }
        [DataMember]
        public decimal? Conf_Familie { get; set; }
        [DataMember]
        public decimal? Conf_Lebensstandard { get; set; }
        [DataMember]
        public decimal? Conf_Staatliche_Zulagen { get; set; }
        [DataMember]
        public decimal? Conf_Pref_Gesundheit { get; set; }
        [DataMember]
        public decimal? Conf_Unfall { get; set; }

        #endregion

        /// <summary>
        /// Übergebene Parameter - Verwendet vom Serivce
        /// </summary>
        [DataMember]
        public string CallPara { get; set; }

        /// <summary>
        /// Verwendet vom Serivce
        /// </summary>
        [DataMember]
        public decimal? Analyse_Archiv_Dokument_ID { get; set; }
        
        [DataMember]
        public Anal_DealerData Dealer { get; set; }

        /// <summary>
        /// Wer bin ich grad
        /// </summary>
        [DataMember]        
        public Wo_bin_ich woBinIch
        {
            get { return _woBinIch; }
            set
            {
                // Assigning the current value again skips the check, so re-setting the same stage
                // does not recreate sub-objects that were set to null afterwards.
                if (_woBinIch != value)
                {
                    _woBinIch = value;
                    checkPropsAfter_Wobinich();
                }
            }
        }

        /// <summary>
        /// Prüft ob das datenobjekt alle neu bept darin enthaltenen Elemnete hat <para>
        /// Wird nach dem Setzen der Property <i>'Wobinich'</i> aufgerufen </para> 
        /// </summary>
        public void checkPropsAfter_Wobinich()
        {
            // For the Analyse stage, each entry gets an empty KV_Luecke and an empty solution list
            // wherever they are missing; existing objects are left untouched, so repeating the
            // call changes nothing.
            if (woBinIch == Wo_bin_ich.Analyse)
            {
                if (KVData != null)
                {
                    foreach (Anal_KV_Data kv in KVData)
                    {
                        if (kv.KV_Luecke == null)
                        {
                            kv.KV_Luecke = new SYRIVO.Service.Analyse.KV_Luecke();
                        }

                        if (kv.KV_Solutions == null)
                        {
                            kv.KV_Solutions = new List<Anal_KV_Solution>();
                        }                        
                    }
                }
            }
            else if (woBinIch == Wo_bin_ich.bAV_Angebot)
            {
                if (KVData != null)
                {
                    foreach (Anal_KV_Data kv in KVData)
                    {
                        if (kv.bavData == null)
                        {
                            kv.bavData = new SYRIVO.Service.bAV.bAV_Daten();                            
                        }

                        if (kv.bavData_Leben == null)
                        {
                            kv.bavData_Leben = new SYRIVO.Service.Leben.Leben_Daten();                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verwendet vom Serivce
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public SYRIVO.Service.TALNETIX.Profi.Profi_Daten ProfiDaten { get; set; }


        #region Helper

        public Anal_KV_Data Kunde
        {
            get
            {
                // Returns the entry only when exactly one has the Kunde role; with none or
                // several, for example two entries both marked Kunde, the result is null rather
                // than an exception from Single. The filter runs twice, once to count and once to
                // fetch.
                if (KVData.Where(x => x.Rolle == Anal_KV_Data.rolle.Kunde).Count() == 1)
                {
                    return KVData.Where(x => x.Rolle == Anal_KV_Data.rolle.Kunde).Single();
                }
                else
                {
                    return null;
                }
            }            
        }

        public Anal_KV_Data Partner
        {
            get
            {
                // Same rule for the Partner role: a missing or duplicated partner entry yields
                // null.
                if (KVData.Where(x => x.Rolle == Anal_KV_Data.rolle.Partner).Count() == 1)
                {
                    return KVData.Where(x => x.Rolle == Anal_KV_Data.rolle.Partner).Single();
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion
    }
}
