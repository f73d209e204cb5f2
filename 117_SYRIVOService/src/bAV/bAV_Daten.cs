/*
 * A serializable record of job status, dates and contribution settings, using nullable types so
 * unanswered fields stay null rather than false, 0 or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.bAV
{
    [DataContract]
    public class bAV_Daten
    {
        /// <summary>
        /// Private, but DataMember makes DataContractSerializer write and read it anyway, so it
        /// travels in the payload while the public API cannot reach it; a new instance starts with
        /// false.
        /// </summary>
        [DataMember()]
        private bool IsAnalyse;

        public bAV_Daten()
        {
            this._id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public DateTime? Ausgeuebte_Taetigkeit_seit { get; set; }
        [DataMember()]
        public string Beruf_Status { get; set; }
        [DataMember()]
        public DateTime? Beruf_Status_seit { get; set; }
        [DataMember()]
        public DateTime? Beruf_Betriebseintritt { get; set; }
        [DataMember()]
        public bool? Kirchensteuerpflichtig { get; set; }
        [DataMember()]
        public bool? PartnerIstBeamter { get; set; }
        [DataMember()]
        public string Durchfuehrungsweg { get; set; }
        [DataMember()]
        public string ANBeitragGruppe { get; set; }
        [DataMember()]
        public string Vorgabe { get; set; }
        [DataMember()]
        public decimal? VorgabeWert { get; set; }
        [DataMember()]
        public string Zahlweise { get; set; }
        [DataMember()]
        public string VwlGruppe { get; set; }
        /// <summary>
        /// The inclusive and exclusive flags are independent bool? values; nothing stops both being
        /// true or both null.
        /// </summary>
        [DataMember()]
        public bool? BeitragInklVwl { get; set; }
        [DataMember()]
        public bool? BeitragExklVwl { get; set; }
        [DataMember()]
        public string AGBeitragGruppe { get; set; }
        /// <summary>
        /// Amount and percentage are kept side by side; the class does not compute one from the
        /// other.
        /// </summary>
        [DataMember()]
        public decimal? AGBeitragWert { get; set; }
        [DataMember()]
        public decimal? AGBeitragProzent { get; set; }
        [DataMember()]
        public bool? AgSvSpar { get; set; }
    }
}
