/*
 * Describes one add-on tariff entry as held in Leben_Daten.Zusatztarife, identified by a Guid
 * created at construction and distinguished by Typ.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Leben
{
    [DataContract]
    public class Zusatztarife
    {
        public Zusatztarife()
        {
            this._id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public ZusatzLVType Typ { get; set; }
        [DataMember()]
        public string Optimierung { get; set; }
        [DataMember()]
        public string Beitragsbefreiung { get; set; }
        [DataMember()]
        public decimal? Endalter { get; set; }
        [DataMember()]
        public string BURente { get; set; }
        /// <summary>
        /// Two forms of the given value coexist, Vorgabewert as text and VorgabewertDec as a
        /// number; neither is derived from the other, so callers must set whichever one the
        /// consumer reads.
        /// </summary>
        [DataMember()]
        public string Vorgabewert { get; set; }
        [DataMember()]
        public string VorgabewertBURente { get; set; }
        [DataMember()]
        public decimal? HoeheBURente { get; set; }
        [DataMember()]
        public decimal? EndalterBURente { get; set; }
        [DataMember()]
        public string Ueberschuesse { get; set; }
        [DataMember()]
        public string Karenzzeit { get; set; }
        [DataMember()]
        public decimal? VorgabewertDec { get; set; }
        /// <summary>
        /// Nullable so an absent surcharge stays null instead of reading as 0.
        /// </summary>
        [DataMember()]
        public decimal? MedizinischerZuschlag { get; set; }
        [DataMember()]
        public string Vorgabe { get; set; }
    }
}
