/*
 * Declares the shapes the service exchanges through WCF serialization, and only members marked
 * DataMember are written. Customers and employers share the contact fields of the abstract Partner
 * base, offers can carry their customer inline, and documents carry raw bytes. Identifiers here
 * are ulong, while the KUDBData Kunde entity uses signed long keys. The alias kunden points at
 * KUDBData so its Kunde entity can be told apart from the contract class of the same name.
 */
using System;
using System.Runtime.Serialization;
using kunden=KUDBData;

namespace KUDBSVC
{
    /// <summary>
    /// Abstract, so it cannot be created on its own; its members appear in the Kunde and
    /// Arbeitgeber contracts.
    /// </summary>
    [DataContract]
    public abstract class Partner
    {
        /// <summary>
        /// Nullable, so an unknown last consultation can be sent as null.
        /// </summary>
        [DataMember]
        public DateTime? LetzteBeratung { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Strasse { get; set; }

        [DataMember]
        public string Hausnummer { get; set; }

        [DataMember]
        public string PLZ { get; set; }

        [DataMember]
        public string Ort { get; set; }

        [DataMember]
        public string Telefon { get; set; }

        [DataMember]
        public string Email { get; set; }
    }

    [DataContract]
    public class Kunde : Partner
    {
        /// <summary>
        /// Unsigned, while the entity's kuID is a signed long, so a value copied between them has
        /// to be converted.
        /// </summary>
        [DataMember]
        public ulong KuID { get; set; }

        [DataMember]
        public string ExterneTechnischeKundennummer { get; set; }

        [DataMember]
        public DateTime? Geburtsdatum { get; set; }

        [DataMember]
        public string Anrede { get; set; }

        [DataMember]
        public string Vorname { get; set; }

        [DataMember]
        public string Nationalitaet { get; set; }

        [DataMember]
        public string Beruf { get; set; }

        [DataMember]
        public string Familienstand { get; set; }

        /// <summary>
        /// Nullable here although the entity column is a non-null bool, so a message can leave it
        /// unset.
        /// </summary>
        [DataMember]
        public bool? IstMitarbeiter { get; set; }

        [DataMember]
        public string Rolle { get; set; }

        /// <summary>
        /// Not nullable, unlike the entity's agID, so this contract has no value for a customer
        /// without employer that differs from 0.
        /// </summary>
        [DataMember]
        public ulong AgId { get; set; }
    }

    [DataContract]
    public class Angebot
    {
        [DataMember]
        public ulong AngID { get; set; }

        [DataMember]
        public string Sparte { get; set; }

        [DataMember]
        public string Produkt { get; set; }

        [DataMember]
        public DateTime? Versicherungsbeginn { get; set; }

        /// <summary>
        /// Nullable decimal, so a missing premium is distinguishable from zero.
        /// </summary>
        [DataMember]
        public decimal? Beitrag { get; set; }

        [DataMember]
        public string Zahlweise { get; set; }

        [DataMember]
        public string Programm { get; set; }

        [DataMember]
        public DateTime? DatumSpeicherung { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string Agenturnummer { get; set; }

        [DataMember]
        public string Mitarbeiternummer { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string BTAntragsnummer { get; set; }

        [DataMember]
        public string PartnerAntragsnummer { get; set; }

        /// <summary>
        /// An entire offer carried as one XML string.
        /// </summary>
        [DataMember]
        public string XMLAngebot { get; set; }

        [DataMember]
        public bool? IstArchiv { get; set; }

        [DataMember]
        public string Maid { get; set; }

        [DataMember]
        public bool? HatAnalysjalveNex { get; set; }

        [DataMember]
        public bool? HatAnalyseGesundheit { get; set; }

        [DataMember]
        public bool? HatAnalyseRisiko { get; set; }

        [DataMember]
        public bool? HatAnalyseVermoegen { get; set; }

        [DataMember]
        public DateTime? Vertragsdatum { get; set; }

        /// <summary>
        /// Optional key of the owning customer, beside the optional embedded Kunde below.
        /// </summary>
        [DataMember]
        public ulong? KuId { get; set; }

        /// <summary>
        /// When set, the full customer is serialized inside each offer.
        /// </summary>
        [DataMember]
        public Kunde Kunde { get; set; }
    }

    [DataContract]
    public class Zugangsdaten
    {
        [DataMember]
        public string Benutzer { get; set; }

        [DataMember]
        public string Rolle { get; set; }

        [DataMember]
        public string ZebraTicket { get; set; }

        [DataMember]
        public bool IstAnalyseDb { get; set; }

        [DataMember]
        public bool IstOffline { get; set; }

        [DataMember]
        public string UserCredentials { get; set; }
    }
}

namespace KUDBSVC
{
    [DataContract]
    public class Dokument
    {
        [DataMember]
        public ulong DokID { get; set; }

        /// <summary>
        /// The whole document content as a byte array, sent inline in the message.
        /// </summary>
        [DataMember]
        public byte[] Daten { get; set; }

        [DataMember]
        public string Typ { get; set; }

        [DataMember]
        public DateTime? Datum { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Kategorie { get; set; }
    }
}
namespace KUDBSVC {
    /// <summary>
    /// Employer contract: Partner's contact fields plus its own key.
    /// </summary>
    [DataContract]
    public class Arbeitgeber:Partner {
        [DataMember]
        public ulong AgID { get; set; }
    }
}
