/*
 * Holds application-form data in three data contracts: general application details, identification
 * details, and free text gathered while entering the application. Each constructor gives its
 * instance a fresh Guid, and every property is a [DataMember], so the DataContractSerializer
 * carries it under its property name. The three types hold values only and do not refer to one
 * another.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service
{
    [DataContract]
    public class AllgemeineAntragDaten
    {
        public AllgemeineAntragDaten()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember] public System.Guid _id { get; set; } 
        /// <summary>
        /// The caller sets this flag independently; the class does not copy or clear KTO_Inhaber
        /// when it is true.
        /// </summary>
        [DataMember] public bool VNistKTO_Inhaber { get; set; }
        [DataMember] public string KTO_Inhaber { get; set; }
        [DataMember] public decimal KTO_Nummer { get; set; }
        [DataMember] public decimal BLZ { get; set; }
        [DataMember] public string Institut { get; set; }
        [DataMember] public string Zahlweise { get; set; }
        [DataMember] public string Zahlweg { get; set; }
        [DataMember] public string Merkblatt { get; set; }
        [DataMember] public string VVGForm { get; set; }
        [DataMember] public bool Schweigepflicht { get; set; }
        [DataMember] public bool Einwilligung { get; set; }
        [DataMember] public bool VNIstVertreter { get; set; }
        /// <summary>
        /// Nullable so that an application without a group contract carries null instead of 0.
        /// </summary>
        [DataMember] public Nullable<decimal> GruppenvertragNr { get; set; }
        [DataMember] public string Vertragspartner { get; set; }
        [DataMember] public string Mitgliedsnummer { get; set; }
        [DataMember] public bool VnIstMitarbeiter { get; set; }
        [DataMember] public bool VpIstAngehoeriger { get; set; }
        [DataMember] public bool EinwilligungInformationsanfrage { get; set; }
        [DataMember] public bool KontaktTelefon { get; set; }
        [DataMember] public bool KontaktEmail { get; set; }
        [DataMember] public string Vermerk { get; set; }
        [DataMember] public decimal Antragsnummer { get; set; }

        [DataMember] public string Ort { get; set; }
        /// <summary>
        /// Non-nullable, so an application whose date was never set carries DateTime.MinValue.
        /// </summary>
        [DataMember] public DateTime Datum { get; set; }
    }
    /// <summary>
    /// The class does not tie the name and address fields to the decimal members beside them; each
    /// value is stored exactly as the caller sets it.
    /// </summary>
    [DataContract]
    public class Geldwaesche
    {
        public Geldwaesche()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember] public System.Guid _id { get; set; } 
        [DataMember] public string Identifikationsdokument { get; set; }
        [DataMember] public string Identifikation_Nummer { get; set; }
        [DataMember] public string Ausstellende_Behoerde { get; set; }
        [DataMember] public decimal VNistWirtschaftlichBerechtigter { get; set; }
        [DataMember] public string WirtschaftlichBerechtigter { get; set; }
        [DataMember] public string WirtschaftlichBerechtigter_Anschrift { get; set; }
        [DataMember] public decimal WirtschaftlichBerechtigterIstPerson { get; set; }
    }
    /// <summary>
    /// The strings stay null and the decimals stay 0 until set, and the constructor assigns only
    /// the id.
    /// </summary>
    [DataContract]
    public class AntragsErfassung
    {
        public AntragsErfassung()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember] public System.Guid _id { get; set; }
        [DataMember] public string FreiText1 { get; set; }
        [DataMember] public string FreiText2 { get; set; }
        [DataMember] public decimal AntragVonBesonVorausAbhaengig { get; set; }
        [DataMember] public decimal ZulagenRenteMitAltersvorsorge { get; set; }
        [DataMember] public string DatenschutzEinwilligung { get; set; }
        [DataMember] public string Verbraucherinformationen { get; set; }
        [DataMember] public string ViSonstigerText { get; set; }
        [DataMember] public string ViDatumOrt { get; set; }
        [DataMember] public string Vermerke { get; set; }
    }
}
