using System;
using System.Runtime.Serialization;

namespace SYRIVO.Serienangebote.Client.Net40.SerienangeboteDienstReference
{
    /// <summary>
    /// Modul, für das die Serienangebote berechnet werden.
    /// </summary>
    [DataContract(Name = "Modul", Namespace = SerienangeboteAnfrage.VertragsNamensraum)]
    public enum Modul
    {
        [EnumMember]
        BAV,
    }

    /// <summary>
    /// Auftrag an den Serienangebote-Dienst: das Musterangebot, die Kundendatei und die Angaben, unter
    /// denen der Dienst die berechneten Angebote als verschlüsseltes Zip per E-Mail ausliefert.
    /// </summary>
    [DataContract(Name = "SerienangeboteAnfrage", Namespace = VertragsNamensraum)]
    public class SerienangeboteAnfrage
    {
        internal const string VertragsNamensraum = "http://services.syrivo.de/serienangebote";

        /// <summary>Modul des Musterangebots.</summary>
        [DataMember]
        public Modul Modul { get; set; }

        /// <summary>Das Musterangebot (gespeicherter Geschäftsvorgang).</summary>
        [DataMember]
        public byte[] Muster { get; set; }

        /// <summary>Die Kundendatei (CSV), eine Zeile je Versorgungsberechtigtem.</summary>
        [DataMember]
        public byte[] Kundendatei { get; set; }

        /// <summary>E-Mail-Adresse, an die der Downloadlink bzw. die Fehlermeldung geht.</summary>
        [DataMember]
        public string Mail { get; set; }

        /// <summary>Passwort des Zip-Archivs mit den Ergebnissen.</summary>
        [DataMember]
        public string Passwort { get; set; }

        /// <summary>Name der Gruppe.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>Kennung des Auftrags.</summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>Zeitpunkt des Auftrags.</summary>
        [DataMember]
        public DateTime Zeit { get; set; }
    }
}
