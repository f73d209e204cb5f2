/*
 * Holds the intermediary's master data as a serializable data contract: agency and personal names,
 * address, contact details, register entries, decimal figures and the seller, recorder and
 * evaluator fields. The constructor assigns a fresh identifier and a default country, and every
 * other member starts at its type default.
 */
namespace SYRIVO.Service
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class Vermittler_Daten
    {
        public Vermittler_Daten()
        {
            _id = Guid.NewGuid();
            // New records start with country "D"; deserialized ones keep their stored value
            // because DataContractSerializer skips the constructor.
            Vermittler_Land = "D";            
        }

        [DataMember]
        public Guid _id { get; set; }

        [DataMember]
        public string Vermittler_Agenturname { get; set; }

        [DataMember]
        public string Vermittler_Anrede { get; set; }

        [DataMember]
        public string Vermittler_Rechtsform { get; set; }

        [DataMember]
        public string Vermittler_Name1 { get; set; }

        [DataMember]
        public string Vermittler_Name2 { get; set; }

        [DataMember]
        public string Vermittler_Name3 { get; set; }

        [DataMember]
        public string Vermittler_Strasse { get; set; }

        [DataMember]        
        public string Vermittler_Hausnummer { get; set; }

        [DataMember]
        public string Vermittler_Land { get; set; }

        /// <summary>
        /// Stored as a number, so a postal code with leading zeros loses them and needs padding
        /// when it is formatted as text.
        /// </summary>
        [DataMember]
        public decimal Vermittler_PLZ { get; set; }

        [DataMember]
        public string Vermittler_Ort { get; set; }

        [DataMember]
        public string Vermittler_Telefon { get; set; }

        [DataMember]
        public string Vermittler_Email { get; set; }

        [DataMember]
        public string Vermittler_Fax { get; set; }

        [DataMember]
        public string Vermittler_Registergericht { get; set; }

        [DataMember]
        public string Vermittler_HandelsregisterNr { get; set; }

        [DataMember]
        public string Vermittler_Geschaeftsfuehrer { get; set; }

        [DataMember]
        public string Vermittler_ArtTaetigkeit { get; set; }

        [DataMember]
        public string Vermittler_Registrierungsnummer { get; set; }

        /// <summary>
        /// Marked Obsolete, so code that reads or writes it gets a warning, yet as a DataMember it
        /// is still serialized; a decimal property with the same name plus _dec sits beside each of
        /// these three.
        /// </summary>
        [DataMember]
        [Obsolete]
        public string Vermittler_Abschluss { get; set; }

        [DataMember]
        [Obsolete]
        public string Vermittler_Inkasso { get; set; }

        [DataMember]
        [Obsolete]
        public string Vermittler_Betreuung { get; set; }

        /// <summary>
        /// Decimal members default to 0 when not set, so a stored 0 cannot be told apart from a
        /// value that was never filled in.
        /// </summary>
        [DataMember]
        public decimal Vermittler_Abschluss_dec { get; set; }

        [DataMember]
        public decimal Vermittler_Inkasso_dec { get; set; }

        [DataMember]
        public decimal Vermittler_Betreuung_dec { get; set; }

        [DataMember]
        public string Vermittler_Verkaeufer { get; set; }

        [DataMember]
        public string Vermittler_Erfasser { get; set; }

        [DataMember]
        public string Vermittler_Auswerter { get; set; }

        [DataMember]
        public string Vermittler_EigeneAgentur { get; set; }            
    }
}
