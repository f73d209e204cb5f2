/*
 * A single fund-selection entry with its own Guid; Gewichtung is nullable, and nothing here checks
 * that the entries in a list add up to any total.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Leben
{
    [DataContract]
    public class Profi_Auswahl_Depot
    {
        public Profi_Auswahl_Depot()
        {
            _id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public string Anlageschwerpunkt { get; set; }
        [DataMember()]
        public string Fondsauswahl { get; set; }
        [DataMember()]
        public decimal? Gewichtung { get; set; }
    }
}
