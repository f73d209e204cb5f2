#region Using Directives
using System;
using System.Data.SqlClient;

using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion
#pragma warning disable 1591

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    /// <summary>
    /// Vorvertragsdatenjahrestransferobjekt.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BT_BestandsaktionLebenVorvertragsdatenTransferObjekt
    {
        /// <summary>
        /// private Vorvertragsindex
        /// </summary>
        [XmlIgnore]
        private int vorvertragsindex = 0;
        #region Setter / Getter
        /// <summary>
        /// Getter / Setter: Vorvertragsindex
        /// </summary>
        [DataMember]
        public int Vorvertragsindex
        {
            // The index is the only non-text member and defaults to 0, so a record whose index was
            // never set cannot be told apart from one set to 0. The setter accepts any int,
            // negative values included, without checks.
            get { return this.vorvertragsindex; }
            set { this.vorvertragsindex = value; }
        }
        /// <summary>
        /// private Versart_Schluessel
        /// </summary>
        [XmlIgnore]
        private string versart_Schluessel = string.Empty;
        /// <summary>
        /// Getter / Setter: Versart_Schluessel
        /// </summary>
        [DataMember]
        public string Versart_Schluessel
        {
            // Every text member starts as an empty string on a newly constructed object.
            // DataContractSerializer does not run field initializers when it deserializes, so a
            // member missing from an incoming message comes back as null, not empty. Readers
            // should handle both values.
            get { return this.versart_Schluessel; }
            set { this.versart_Schluessel = value; }
        }
        /// <summary>
        /// private Ursprung_Schluessel
        /// </summary>
        [XmlIgnore]
        private string ursprung_Schluessel = string.Empty;
        /// <summary>
        /// Getter / Setter: Ursprung_Schluessel
        /// </summary>
        [DataMember]
        public string Ursprung_Schluessel
        {
            // The setter stores the value exactly as given. It does not trim, check length, or
            // reject null, so any validation has to happen where the value is produced or
            // consumed.
            get { return this.ursprung_Schluessel; }
            set { this.ursprung_Schluessel = value; }
        }

        /// <summary>
        /// private Vorvertragsnummer
        /// </summary>
        [XmlIgnore]
        private string vorvertragsnummer = string.Empty;
        /// <summary>
        /// Getter / Setter: Vorvertragsnummer
        /// </summary>
        [DataMember]
        public string Vorvertragsnummer
        {
            // The contract number is carried as text, which keeps leading zeros. Comparing two
            // records by this value is an ordinal string comparison, not a numeric one.
            get { return this.vorvertragsnummer; }
            set { this.vorvertragsnummer = value; }
        }
        /// <summary>
        /// private Betreuungsnummer
        /// </summary>
        [XmlIgnore]
        private string betreuungsnummer = string.Empty;
        /// <summary>
        /// Getter / Setter: Betreuungsnummer
        /// </summary>
        [DataMember]
        public string Betreuungsnummer
        {
            get { return this.betreuungsnummer; }
            set { this.betreuungsnummer = value; }
        }
        /// <summary>
        /// private Tarifstring
        /// </summary>
        [XmlIgnore]
        private string tarifstring = string.Empty;
        /// <summary>
        /// Getter / Setter: Tarifstring
        /// </summary>
        [DataMember]
        public string Tarifstring
        {
            // The tariff string is passed through unparsed. Any structure inside it is only known
            // to the code that builds or reads it.
            get { return this.tarifstring; }
            set { this.tarifstring = value; }
        }
        /// <summary>
        /// private Bruttobeitrag
        /// </summary>
        [XmlIgnore]
        private string bruttobeitrag = string.Empty;
        /// <summary>
        /// Getter / Setter: Bruttobeitrag
        /// </summary>
        [DataMember]
        public string Bruttobeitrag
        {
            // Amounts are held as text in whatever format the producer wrote, so decimal
            // separators and culture are not normalised here. Parsing must use the producer's
            // culture, or "12,50" and "12.50" will give different results.
            get { return this.bruttobeitrag; }
            set { this.bruttobeitrag = value; }
        }
        /// <summary>
        /// private Nettobeitrag
        /// </summary>
        [XmlIgnore]
        private string nettobeitrag = string.Empty;
        /// <summary>
        /// Getter / Setter: Nettobeitrag
        /// </summary>
        [DataMember]
        public string Nettobeitrag
        {
            // The net premium is stored on its own and is never derived from the gross premium in
            // this class. The two values may disagree if the producer sends inconsistent data.
            get { return this.nettobeitrag; }
            set { this.nettobeitrag = value; }
        }
        /// <summary>
        /// private GesamtJahresBruttoBeitrag
        /// </summary>
        [XmlIgnore]
        private string gesamtJahresBruttoBeitrag = string.Empty;
        /// <summary>
        /// Getter / Setter: GesamtJahresBruttoBeitrag
        /// </summary>
        [DataMember]
        public string GesamtJahresBruttoBeitrag
        {
            // The annual gross total is not calculated from Bruttobeitrag and Zahlweise here. It
            // is only as accurate as the value that was set.
            get { return this.gesamtJahresBruttoBeitrag; }
            set { this.gesamtJahresBruttoBeitrag = value; }
        }
        /// <summary>
        /// private Zahlweise
        /// </summary>
        [XmlIgnore]
        private string zahlweise = string.Empty;
        /// <summary>
        /// Getter / Setter: Zahlweise
        /// </summary>
        [DataMember]
        public string Zahlweise
        {
            get { return this.zahlweise; }
            set { this.zahlweise = value; }
        }
        /// <summary>
        /// private Teilbetrag_BUZ
        /// </summary>
        [XmlIgnore]
        private string teilbetrag_BUZ = string.Empty;
        /// <summary>
        /// Getter / Setter: Teilbetrag_BUZ
        /// </summary>
        [DataMember]
        public string Teilbetrag_BUZ
        {
            get { return this.teilbetrag_BUZ; }
            set { this.teilbetrag_BUZ = value; }
        }
        /// <summary>
        /// private Vorvertragsstatus
        /// </summary>
        [XmlIgnore]
        private string vorvertragsstatus = string.Empty;
        /// <summary>
        /// Getter / Setter: Vorvertragsstatus
        /// </summary>
        [DataMember]
        public string Vorvertragsstatus
        {
            get { return this.vorvertragsstatus; }
            set { this.vorvertragsstatus = value; }
        }
        /// <summary>
        /// private Beginn_Datum
        /// </summary>
        [XmlIgnore]
        private string beginn_Datum = string.Empty;
        /// <summary>
        /// Getter / Setter: Beginn_Datum
        /// </summary>
        [DataMember]
        public string Beginn_Datum
        {
            // Dates are text, so nothing here ensures that Beginn_Datum comes before Ablauf_Datum
            // or that either one is a valid date. Sorting these strings gives date order only if
            // the format puts the year first.
            get { return this.beginn_Datum; }
            set { this.beginn_Datum = value; }
        }
        /// <summary>
        /// private Ablauf_Datum
        /// </summary>
        [XmlIgnore]
        private string ablauf_Datum = string.Empty;
        /// <summary>
        /// Getter / Setter: Ablauf_Datum
        /// </summary>
        [DataMember]
        public string Ablauf_Datum
        {
            get { return this.ablauf_Datum; }
            set { this.ablauf_Datum = value; }
        }
        /// <summary>
        /// private Dynamik_Prozentwert
        /// </summary>
        [XmlIgnore]
        private string dynamik_Prozentwert = string.Empty;
        /// <summary>
        /// Getter / Setter: Dynamik_Prozentwert
        /// </summary>
        [DataMember]
        public string Dynamik_Prozentwert
        {
            // An empty percentage is not the same as "0". Parsing an empty string to a number
            // throws, so check for empty or null before converting.
            get { return this.dynamik_Prozentwert; }
            set { this.dynamik_Prozentwert = value; }
        }
        /// <summary>
        /// private Dynamik_ADG_Text
        /// </summary>
        [XmlIgnore]
        private string dynamik_ADG_Text = string.Empty;
        /// <summary>
        /// Getter / Setter: Dynamik_ADG_Text
        /// </summary>
        [DataMember]
        public string Dynamik_ADG_Text
        {
            get { return this.dynamik_ADG_Text; }
            set { this.dynamik_ADG_Text = value; }
        }
        /// <summary>
        /// private Versicherungssumme
        /// </summary>
        [XmlIgnore]
        private string versicherungssumme = string.Empty;
        /// <summary>
        /// Getter / Setter: Versicherungssumme
        /// </summary>
        [DataMember]
        public string Versicherungssumme
        {
            get { return this.versicherungssumme; }
            set { this.versicherungssumme = value; }
        }
        /// <summary>
        /// private BU_Jahresrente
        /// </summary>
        [XmlIgnore]
        private string bU_Jahresrente = string.Empty;
        /// <summary>
        /// Getter / Setter: BU_Jahresrente
        /// </summary>
        [DataMember]
        public string BU_Jahresrente
        {
            get { return this.bU_Jahresrente; }
            set { this.bU_Jahresrente = value; }
        }
        /// <summary>
        /// private buEndalter
        /// </summary>
        [XmlIgnore]
        private string buEndalter = string.Empty;
        /// <summary>
        /// Getter / Setter: BU_Endalter
        /// </summary>
        [DataMember]
        public string BU_Endalter
        {
            // End ages are text. Any range check or comparison with HV_Endalter must be done after
            // parsing, outside this class.
            get { return this.buEndalter; }
            set { this.buEndalter = value; }
        }
        /// <summary>
        /// private hvEndalter
        /// </summary>
        [XmlIgnore]
        private string hvEndalter = string.Empty;
        /// <summary>
        /// Getter / Setter: HV_Endalter
        /// </summary>
        [DataMember]
        public string HV_Endalter
        {
            get { return this.hvEndalter; }
            set { this.hvEndalter = value; }
        }
        /// <summary>
        /// private kundensatzId
        /// </summary>
        [XmlIgnore]
        private string kundensatzId = string.Empty;
        /// <summary>
        /// Getter / Setter: KundensatzId
        /// </summary>
        [DataMember]
        public string KundensatzId
        {
            get { return this.kundensatzId; }
            set { this.kundensatzId = value; }
        }
        /// <summary>
        /// private anzahl_Riestervertraege
        /// </summary>
        [XmlIgnore]
        private string anzahl_Riestervertraege = string.Empty;
        /// <summary>
        /// Getter / Setter: Anzahl_Riestervertraege
        /// </summary>
        [DataMember]
        public string Anzahl_Riestervertraege
        {
            // Counts such as this one and Anzahl_Kinder are text. An empty value means "not
            // supplied", not zero, so callers should decide explicitly how to treat it.
            get { return this.anzahl_Riestervertraege; }
            set { this.anzahl_Riestervertraege = value; }
        }
        /// <summary>
        /// private Fondsgar_Schluessel
        /// </summary>
        [XmlIgnore]
        private string fondsgar_Schluessel = string.Empty;
        /// <summary>
        /// Getter / Setter: Fondsgar_Schluessel
        /// </summary>
        [DataMember]
        public string Fondsgar_Schluessel
        {
            get { return this.fondsgar_Schluessel; }
            set { this.fondsgar_Schluessel = value; }
        }
        /// <summary>
        /// private Deckstock_Schluessel
        /// </summary>
        [XmlIgnore]
        private string deckstock_Schluessel = string.Empty;
        /// <summary>
        /// Getter / Setter: Deckstock_Schluessel
        /// </summary>
        [DataMember]
        public string Deckstock_Schluessel
        {
            get { return this.deckstock_Schluessel; }
            set { this.deckstock_Schluessel = value; }
        }
        /// <summary>
        /// private Ueberschuss_Schluessel
        /// </summary>
        [XmlIgnore]
        private string ueberschuss_Schluessel = string.Empty;
        /// <summary>
        /// Getter / Setter: Ueberschuss_Schluessel
        /// </summary>
        [DataMember]
        public string Ueberschuss_Schluessel
        {
            get { return this.ueberschuss_Schluessel; }
            set { this.ueberschuss_Schluessel = value; }
        }
        /// <summary>
        /// private Avwl
        /// </summary>
        [XmlIgnore]
        private string avwl = string.Empty;
        /// <summary>
        /// Getter / Setter: Avwl
        /// </summary>
        [DataMember]
        public string Avwl
        {
            get { return this.avwl; }
            set { this.avwl = value; }
        }
        /// <summary>
        /// private Zulage_Anteilig
        /// </summary>
        [XmlIgnore]
        private string zulage_Anteilig = string.Empty;
        /// <summary>
        /// Getter / Setter: Zulage_Anteilig
        /// </summary>
        [DataMember]
        public string Zulage_Anteilig
        {
            // The share value is passed through unchanged. No link to the granted subsidy members
            // below is enforced.
            get { return this.zulage_Anteilig; }
            set { this.zulage_Anteilig = value; }
        }
        /// <summary>
        /// private Kinderzulage_gewaehrt_2
        /// </summary>
        [XmlIgnore]
        private string kinderzulage_gewaehrt_2 = string.Empty;
        /// <summary>
        /// Getter / Setter: Kinderzulage_gewaehrt_2
        /// </summary>
        [DataMember]
        public string Kinderzulage_gewaehrt_2
        {
            // The _1 and _2 members form parallel pairs together with
            // Jahr_Zulagenbeantragung_1/_2. Nothing here keeps a pair consistent, and a value may
            // be set for _2 while _1 is empty.
            get { return this.kinderzulage_gewaehrt_2; }
            set { this.kinderzulage_gewaehrt_2 = value; }
        }
        /// <summary>
        /// private Kinderzulage_gewaehrt_1
        /// </summary>
        [XmlIgnore]
        private string kinderzulage_gewaehrt_1 = string.Empty;
        /// <summary>
        /// Getter / Setter: Kinderzulage_gewaehrt_1
        /// </summary>
        [DataMember]
        public string Kinderzulage_gewaehrt_1
        {
            get { return this.kinderzulage_gewaehrt_1; }
            set { this.kinderzulage_gewaehrt_1 = value; }
        }
        /// <summary>
        /// private Grundzulage_gewaehrt_2
        /// </summary>
        [XmlIgnore]
        private string grundzulage_gewaehrt_2 = string.Empty;
        /// <summary>
        /// Getter / Setter: Grundzulage_gewaehrt_2
        /// </summary>
        [DataMember]
        public string Grundzulage_gewaehrt_2
        {
            get { return this.grundzulage_gewaehrt_2; }
            set { this.grundzulage_gewaehrt_2 = value; }
        }
        /// <summary>
        /// private Grundzulage_gewaehrt_1
        /// </summary>
        [XmlIgnore]
        private string grundzulage_gewaehrt_1 = string.Empty;
        /// <summary>
        /// Getter / Setter: Grundzulage_gewaehrt_1
        /// </summary>
        [DataMember]
        public string Grundzulage_gewaehrt_1
        {
            get { return this.grundzulage_gewaehrt_1; }
            set { this.grundzulage_gewaehrt_1 = value; }
        }
        /// <summary>
        /// private Dauerzulageantrag_liegt_vor
        /// </summary>
        [XmlIgnore]
        private string dauerzulageantrag_liegt_vor = string.Empty;
        /// <summary>
        /// Getter / Setter: Dauerzulageantrag_liegt_vor
        /// </summary>
        [DataMember]
        public string Dauerzulageantrag_liegt_vor
        {
            get { return this.dauerzulageantrag_liegt_vor; }
            set { this.dauerzulageantrag_liegt_vor = value; }
        }
        /// <summary>
        /// private Jahr_Zulagenbeantragung_2
        /// </summary>
        [XmlIgnore]
        private string jahr_Zulagenbeantragung_2 = string.Empty;
        /// <summary>
        /// Getter / Setter: Jahr_Zulagenbeantragung_2
        /// </summary>
        [DataMember]
        public string Jahr_Zulagenbeantragung_2
        {
            // The year is text, so a sort or comparison works like a year only while every value
            // has the same number of digits.
            get { return this.jahr_Zulagenbeantragung_2; }
            set { this.jahr_Zulagenbeantragung_2 = value; }
        }
        /// <summary>
        /// private Jahr_Zulagenbeantragung_1
        /// </summary>
        [XmlIgnore]
        private string jahr_Zulagenbeantragung_1 = string.Empty;
        /// <summary>
        /// Getter / Setter: Jahr_Zulagenbeantragung_1
        /// </summary>
        [DataMember]
        public string Jahr_Zulagenbeantragung_1
        {
            get { return this.jahr_Zulagenbeantragung_1; }
            set { this.jahr_Zulagenbeantragung_1 = value; }
        }
        /// <summary>
        /// private Anzahl_Kinder
        /// </summary>
        [XmlIgnore]
        private string anzahl_Kinder = string.Empty;
        /// <summary>
        /// Getter / Setter: Anzahl_Kinder
        /// </summary>
        [DataMember]
        public string Anzahl_Kinder
        {
            get { return this.anzahl_Kinder; }
            set { this.anzahl_Kinder = value; }
        }
        /// <summary>
        /// private Klausel
        /// </summary>
        [XmlIgnore]
        private string klausel = string.Empty;
        /// <summary>
        /// Getter / Setter: Klausel
        /// </summary>
        [DataMember]
        public string Klausel
        {
            get { return this.klausel; }
            set { this.klausel = value; }
        }
        /// <summary>
        /// private MedZuschlag
        /// </summary>
        [XmlIgnore]
        private string medZuschlag = string.Empty;
        /// <summary>
        /// Getter / Setter: MedZuschlag
        /// </summary>
        [DataMember]
        public string MedZuschlag
        {
            get { return this.medZuschlag; }
            set { this.medZuschlag = value; }
        }

        /// <summary>
        /// private Aktionsnummer.
        /// </summary>
        [XmlIgnore]
        private string aktionsnummer = string.Empty;
        /// <summary>
        /// Getter / Setter: Aktionsnummer
        /// </summary>
        [DataMember]
        public string Aktionsnummer
        {
            get { return this.aktionsnummer; }
            set { this.aktionsnummer = value; }
        }
        /// <summary>
        /// private Zusatzdaten_1.
        /// </summary>
        [XmlIgnore]
        private string zusatzdaten_1 = string.Empty;
        /// <summary>
        /// Getter / Setter: Zusatzdaten_1
        /// </summary>
        [DataMember]
        public string Zusatzdaten_1
        {
            // The three Zusatzdaten members are free text with no format imposed by this class.
            // Their meaning is set by whoever fills them.
            get { return this.zusatzdaten_1; }
            set { this.zusatzdaten_1 = value; }
        }
        /// <summary>
        /// private Zusatzdaten_2.
        /// </summary>
        [XmlIgnore]
        private string zusatzdaten_2 = string.Empty;
        /// <summary>
        /// Getter / Setter: Zusatzdaten_2
        /// </summary>
        [DataMember]
        public string Zusatzdaten_2
        {
            get { return this.zusatzdaten_2; }
            set { this.zusatzdaten_2 = value; }
        }
        /// <summary>
        /// private Zusatzdaten_3.
        /// </summary>
        [XmlIgnore]
        private string zusatzdaten_3 = string.Empty;
        /// <summary>
        /// Getter / Setter: Zusatzdaten_3
        /// </summary>
        [DataMember]
        public string Zusatzdaten_3
        {
            get { return this.zusatzdaten_3; }
            set { this.zusatzdaten_3 = value; }
        }
        /// <summary>
        /// private dauer_antrag_ab.
        /// </summary>
        [XmlIgnore]
        private string dauer_antrag_ab = string.Empty;
        /// <summary>
        /// Getter / Setter: Dauer_Antrag_Ab
        /// </summary>
        [DataMember]
        public string Dauer_Antrag_Ab
        {
            // This is the last serialized member. Because it is a DataMember, renaming the
            // property changes the wire contract for every service layer that exchanges this
            // record.
            get { return this.dauer_antrag_ab; }
            set { this.dauer_antrag_ab = value; }
        }
        #endregion
    }
}
