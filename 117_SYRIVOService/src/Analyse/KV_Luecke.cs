/*
 * Carries four decimal amounts in a serializable record with its own Guid; nothing here computes
 * the Luecke fields from the other two, so whoever fills them must keep them consistent.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Analyse
{
    [DataContract]
    public class KV_Luecke
    {
        public KV_Luecke()
        {
            this._id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public decimal VV_ZALRORIX_Krankentagegeld_Netto { get; set; }
        [DataMember()]
        public decimal VV_ZALRORIX_Pflegetagegeld_Netto { get; set; }

        [DataMember()]
        public decimal Luecke_Krankentagegeld_Netto { get; set; }
        [DataMember()]
        public decimal Luecke_Pflegetagegeld_Netto { get; set; }
    }
}
