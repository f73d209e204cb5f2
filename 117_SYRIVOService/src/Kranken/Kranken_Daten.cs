/*
 * Defines three serializable records: a tariff record of text choices paired with decimal amounts
 * and premiums, a consultation record of nullable yes/no answers, free-text reasons and meeting
 * details, and a key/value pair record. Each gets a new Guid when constructed in code, but
 * DataContractSerializer does not run these constructors when deserializing, so _id then comes
 * from the payload. No type here references another or validates values, so the caller decides how
 * they fit together.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Kranken
{
    [DataContract]
    public class Kranken_TarifDaten
    {
        public Kranken_TarifDaten()
        {
            this._id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public string AuslandVersicherung { get; set; }
        [DataMember()]
        public string Zusatz_Stationaer { get; set; }
        [DataMember()]
        public string Zusatz_Ergaenzung { get; set; }
        [DataMember()]
        public string Zusatz_Vorsorge { get; set; }
        [DataMember()]
        public string Zusatz_Zahn { get; set; }
        /// <summary>
        /// Plain bool, so a value absent from the payload comes back as false rather than unknown,
        /// unlike the bool? answers in Kranken_BeratungDaten.
        /// </summary>
        [DataMember()]
        public bool Zusatz_Option { get; set; }

        [DataMember()]
        public decimal Zusatz_OptionBeitrag { get; set; }

        [DataMember()]
        public decimal Zusatz_StationaerBeitrag { get; set; }
        [DataMember()]
        public decimal Zusatz_ErgaenzungBeitrag { get; set; }
        [DataMember()]
        public decimal Zusatz_VorsorgeBeitrag { get; set; }
        [DataMember()]
        public decimal Zusatz_ZahnBeitrag { get; set; }
        /// <summary>
        /// Stored, not derived: nothing here sums the Beitrag fields, so on a new instance setting
        /// part premiums of 10 and 5 still leaves GesamtBeitrag at 0 until the caller recomputes
        /// it.
        /// </summary>
        [DataMember()]
        public decimal GesamtBeitrag { get; set; }
        /// <summary>
        /// Each text choice in this block pairs with decimal value and premium fields that are set
        /// separately; the class keeps no rule that a value is zero when its choice is empty.
        /// </summary>
        [DataMember()]
        public string Tagegeld1 { get; set; }
        [DataMember()]
        public string Tagegeld2 { get; set; }
        [DataMember()]
        public decimal TagegeldWert1 { get; set; }
        [DataMember()]
        public decimal TagegeldWert1Beitrag { get; set; }
        [DataMember()]
        public decimal TagegeldWert2Beitrag { get; set; }
        [DataMember()]
        public decimal TagegeldWert2 { get; set; }
        [DataMember()]
        public string Krankenhaustagegeld { get; set; }
        [DataMember()]
        public decimal KrankenhaustagegeldWert { get; set; }
        [DataMember()]
        public decimal KrankenhaustagegeldBeitrag { get; set; }
        /// <summary>
        /// PTF carries three value/premium pairs and PTS one; these counts are fixed by the
        /// properties, not by a list.
        /// </summary>
        [DataMember()]
        public string PflegeabsicherungPTF { get; set; }
        [DataMember()]
        public string PflegeabsicherungPTS { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTFWert1 { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTFWert2 { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTFWert3 { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTFWert1Beitrag { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTFWert2Beitrag { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTFWert3Beitrag { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTSWert { get; set; }
        [DataMember()]
        public decimal PflegeabsicherungPTSWertBeitrag { get; set; }
    }

    [DataContract]
    public class Kranken_BeratungDaten
    {
        public Kranken_BeratungDaten()
        {
            // Only the Guid is set, so the nullable answers start as null and the decimals at 0.
            this._id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public decimal Krankheit { get; set; }
        [DataMember()]
        public decimal BerechnungLuecke { get; set; }
        /// <summary>
        /// Nullable so an unanswered question (null) stays distinct from an explicit no (false)
        /// after a round trip.
        /// </summary>
        [DataMember()]
        public bool? BeratungRisiko { get; set; }
        [DataMember()]
        public bool? BeratungZahnersatz { get; set; }
        [DataMember()]
        public bool? BeratungVorsorge { get; set; }
        [DataMember()]
        public bool? BeratungKrankenhaus { get; set; }
        [DataMember()]
        public bool? BeratungUnfall { get; set; }
        [DataMember()]
        public bool? BeratungKrankenhaustagegeld { get; set; }
        [DataMember()]
        public bool? BeratungPflege { get; set; }
        [DataMember()]
        public bool? BeratungLuecke { get; set; }
        [DataMember()]
        public bool? BeratungOptionsrecht { get; set; }
        [DataMember()]
        public bool? BeratungAusland { get; set; }
        [DataMember()]
        public string BeratungEmpfohleneAbsicherung { get; set; }
        [DataMember()]
        public string BeratungEmpfohleneAbsicherungBegruendung { get; set; }
        [DataMember()]
        public string BeratungAbweichendeAbsicherungBegruendung { get; set; }
        /// <summary>
        /// The Begruendung flags are stored apart from the matching Beratung flags; nothing ties
        /// one to the other.
        /// </summary>
        [DataMember()]
        public bool? BeratungBegruendungRisiko { get; set; }
        [DataMember()]
        public bool? BeratungBegruendungLuecke { get; set; }
        [DataMember()]
        public bool? BeratungBegruendungKrankenhaus { get; set; }
        [DataMember()]
        public bool? BeratungBegruendungPflege { get; set; }
        [DataMember()]
        public bool? BeratungBegruendungUnfall { get; set; }
        [DataMember()]
        public bool? BeratungBegruendungOptionsrecht { get; set; }
        [DataMember()]
        public bool? BeratungBegruendungAusland { get; set; }
        /// <summary>
        /// These four are plain bool, so unlike the answers above they cannot record "not asked".
        /// </summary>
        [DataMember()]
        public bool BeratungInteresseLeben { get; set; }
        [DataMember()]
        public bool BeratungInteresseKranken { get; set; }
        [DataMember()]
        public bool BeratungInteresseSchaden { get; set; }
        [DataMember()]
        public bool BeratungInteresse { get; set; }
        [DataMember()]
        public string BeratungInteresseText { get; set; }
        /// <summary>
        /// Non-nullable DateTime: with no follow-up set it holds DateTime.MinValue, which callers
        /// must treat as empty.
        /// </summary>
        [DataMember()]
        public DateTime BeratungFolgetermin { get; set; }
        [DataMember()]
        public string BeratungWeitereGespraechTeilnehmer { get; set; }
        /// <summary>
        /// Start and end are free text, so no ordering or time format is checked here.
        /// </summary>
        [DataMember()]
        public string BeratungDauerGespraechVon { get; set; }
        [DataMember()]
        public string BeratungDauerGespraechBis { get; set; }
    }

    [DataContract]
    public class Kranken_Gesundheitsfragen
    {
        public Kranken_Gesundheitsfragen()
        {
            _id = System.Guid.NewGuid();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        /// <summary>
        /// Key and Val are free strings; nothing keeps keys unique, so a list of these may hold the
        /// same Key twice and the consumer decides which wins.
        /// </summary>
        [DataMember()]
        public string Key { get; set; }
        [DataMember()]
        public string Val { get; set; }
    }
}
