/*
 * Holds one person's record as a data contract: names, address and contact details, income and tax
 * inputs, health and pension figures, and nested objects and lists for contracts, wishes,
 * solutions and the Antrag and Beratung data. DataContractSerializer writes and reads every member
 * marked DataMember under its own name, so the property names and enum member names are the stored
 * format. The constructor creates most nested objects and lists and sets starting values for
 * several mode and flag fields. Beyond that the class has no logic; every value is a plain
 * auto-property that callers read and assign in any order.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Service.Kranken;
using SYRIVO.Service.Leben;
using SYRIVO.Service.bAV;

namespace SYRIVO.Service
{
    /// <summary>
    /// With DataContract present, DataContractSerializer writes only the members marked DataMember,
    /// public or private. None of them sets Name or Order, so each element takes the member's name
    /// and members are written in alphabetical order. The contract namespace follows the CLR
    /// namespace, so moving the class changes it.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class Anal_KV_Data
    {
        /// <summary>
        /// Sets up a fresh record so callers can add to its lists and fill its nested objects
        /// without null checks. DataContractSerializer builds instances without calling any
        /// constructor, so after deserialization each member holds only what the payload carried: a
        /// missing list is null, a missing bool is false and a missing mode string is null, not the
        /// values set here.
        /// </summary>
        public Anal_KV_Data()
        {
            // An empty list rather than null lets code call Add or loop over it at once;
            // Bestehender_Vertrag, the TALNETIX lists, KV_Solutions, both Druckauswahl lists and
            // KrankenGesundheitsfragen all start this way.
            this.Bestehender_Vertrag = new List<Anal_Bestehender_Vertrag_Data>();

            // Each nested object is a new, separate instance for this record, so two records never
            // share one through this constructor; what each holds at first depends on its own
            // constructor.
            this.VV_Leben = new Anal_VorhandeneVersorgungLeben();
            this.Luecke = new Anal_Luecke();
            this.TALNETIX_Besitz = new Anal_TALNETIX_Data_Besitz();
            this.TALNETIX_Bedarf = new List<SYRIVO.Net.BL.Basis.BT_Handlungsempfehlung>();
            this.TALNETIX_Wishes = new List<Anal_TALNETIX_Wishes>();
            this.LU_Wishes = new Anal_LU_Wishes();
            this.KV_Wishes = new Anal_KV_Wishes();
            this.LU_Solution = new Anal_LU_Solution();
            this.Expense = new Anal_Expense();
            this.KV_Solutions = new List<Anal_KV_Solution>();
            this.AllgemeineAntragDatenData = new AllgemeineAntragDaten();
            this.Geld = new Geldwaesche();
            this.AntragErf = new AntragsErfassung();
            this.Beratung = new Beratungsbogen();
            this.Druckauswahl = new List<DruckauswahlEntry>();
            this.DruckauswahlAntrag = new List<DruckauswahlAntragEntry>();
            this.Vermittler = new Vermittler_Daten();
            this.AddData = new Dictionary<string, object>();
            this.KrankenGesundheitsfragen = new List<Kranken_Gesundheitsfragen>();

            // Each new instance draws a fresh random Guid. Deserialization sets _id straight from
            // the payload without running this line, so a stored record keeps its identity across
            // a round trip, while a record rebuilt with new and filled by hand gets a different
            // one.
            this._id = System.Guid.NewGuid();
            this.Kirchensteuer = 2m;
            // VV_ZALRORIX_Versichert starts true while VV_ZALRORIX_Pflichtmitglied,
            // VV_ZALRORIX_FreiwilligesMitglied and VV_ZALRORIX_familienversichert start false, so
            // a fresh record has the main flag set and none of those three; this class does not
            // tie them together.
            this.VV_ZALRORIX_Versichert = true;
            // Krankenversicherung, Land and the mode fields below are free strings, not enums, so
            // their spelling, their case and the umlaut in Näherung are part of the stored value,
            // and this class accepts any other text just as well.
            this.Krankenversicherung = "Gesetzlich";
            this.Anzahl_Gehaelter = 12;
            // Three modes start as Näherung and four as Direkteingabe. PKV_ArtDerErmittlung,
            // Einkommen_Brutto_Steuer_VorgabeArt and Einkommen_Brutto_SV_VorgabeArt get no
            // starting value here and stay null on a new record.
            this.grv_ArtDerErmittlung = "Näherung";
            this.Tod_ArtDerErmittlung = "Näherung";
            this.Monatliches_Netto_Mode = "Näherung";
            this.SHKRS_ArtDerErmittlung = "Direkteingabe"; // ebenso als Vorbelegung einsetzten wegen Default
            this.bav_ArtDerErmittlung = "Direkteingabe";
            this.privat_ArtDerErmittlung = "Direkteingabe";
            this.Unfall_ArtDerErmittlung = "Direkteingabe";
            // Only the mode is preset; GewuenschterRentenbeginn itself stays null and
            // Renteneintrittsalter stays 0.
            this.GewuenschterRentenbeginn_Art = "Beginn der GRV-Regelaltersrente";
            this.Land = "D";
            // AnzahlKinder is decimal?, and the Int32 zero converts to it implicitly. A new record
            // therefore holds 0 rather than null, unlike the other nullable numbers in the class,
            // which start null. A deserialized record without this member holds null.
            Int32 _i = default(Int32);
            this.AnzahlKinder = _i;
            // KV_VNgleichVP starts true; a deserialized record that lacks it reads false, the bool
            // default.
            this.KV_VNgleichVP = true;
            // MelleNorten is initialized here, but bavData_Leben is not.
            this.MelleNorten = new Leben_Daten();
            this.bavData = new bAV_Daten();
        }

        #region Properties und Lokale Variablen

        /// <summary>
        /// No DataMember sets Name, so the element for this property is literally _id. Renaming
        /// this or any other DataMember property renames its element, and on the next read the
        /// values stored under the old name are skipped and the property keeps its default.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Guid _id { get; set; }
        /// <summary>
        /// Nothing in this class sets _LastServiceSeen, so a new record holds DateTime.MinValue;
        /// being non-nullable, it has no other way to show an unset value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime _LastServiceSeen { get; set; }
        /// <summary>
        /// KrankenTarifDaten and KrankenBeratungDaten are not created in the constructor, so both
        /// start null and must be assigned before their members are read.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Kranken_TarifDaten KrankenTarifDaten { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Leben_Daten MelleNorten { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Kranken_BeratungDaten KrankenBeratungDaten { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<Kranken_Gesundheitsfragen> KrankenGesundheitsfragen { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Vermittler_Daten Vermittler { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string KV_Versicherungsart { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Boolean KV_VNgleichVP { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Ausgabe_AnschreibenText { get; set; }

        /// <summary>
        /// Rolle der Erfassung Kunde, Partner, Kind
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public rolle Rolle { get; set; }
        /// <summary>
        /// The members carry no explicit values, so they number 0 to 3 in order (unknown 0, Kunde
        /// 1, Partner 2, Kind 3), and a Rolle never assigned reads as unknown. The enum has no
        /// DataContract, so DataContractSerializer writes the member name: renaming a member stops
        /// older data from being read, while adding one changes only the numbers of the members
        /// after it.
        /// </summary>
        public enum rolle
        {
            unknown
            ,
            Kunde
            ,
            Partner
            ,
            Kind
        }

        // #0297 - Absicherung des Partners
        /// <summary>
        /// 1:1 in die Ausgabe übernehmen, um kümmert sich später die Ausgabe.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal VNist1VP { get; set; }


        /// <summary>
        /// Betr 2 == Herr, Betr 3 == Frau
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Anrede { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Titel { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Vorname { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Nachname { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Strasse { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Hausnummer { get; set; }

        /// <summary>
        /// Of the name and address fields, only Land gets a starting value from the constructor, D;
        /// the strings start null and PLZ starts at 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Land { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal PLZ { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Ort { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Geburtsort { get; set; }

        /// <summary>
        /// Geburtsdatum is nullable, so null marks a missing date. The non-nullable dates that
        /// follow, such as KV_Selbst_Seit and KV_Freiberuf_Seit, start at DateTime.MinValue
        /// instead.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? Geburtsdatum { get; set; }

        /// <summary>
        /// Threads.ots:1068 Betr:1068
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime KV_Selbst_Seit { get; set; }

        /// <summary>
        /// Threads.ots:1069 Betr:1069
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime KV_Freiberuf_Seit { get; set; }

        /// <summary>
        /// Threads.ots:1070 Betr:1070
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal KV_Selbst_Einkommen { get; set; }

        /// <summary>
        /// Threads.ots:1071 Betr:1071
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal KV_Freiberuf_Einkommen { get; set; }

        /// <summary>
        /// Threads.ots:1072 Betr:1072
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Alter { get; set; }

        /// <summary>
        /// Threads.ots:1073  Betr:1073
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string GewuenschterRentenbeginn_Art { get; set; }

        /// <summary>
        /// Threads.ots:1074 Betr:1074
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? GewuenschterRentenbeginn { get; set; }

        /// <summary>
        /// Threads.ots:1076
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Renteneintrittsalter { get; set; }

        /// <summary>
        /// // 1 == weiblich, 2 == männlich
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Geschlecht { get; set; }

        /// <summary>
        /// Betr 2 == Familienstand, 1 == ledig,  2 == geschieden, 3 == verheiratet, 4 == verwitwet
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Familienstand { get; set; }

        /// <summary>
        /// Threads.ots:1079 Betr:1079
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Person_Ist { get; set; }

        /// <summary>
        /// Person_Ist_Seit is a plain decimal that starts at 0, so unlike the nullable decimals
        /// further down it cannot tell zero apart from a value never entered.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Person_Ist_Seit { get; set; }

        /// <summary>
        /// Threads.ots:1081 Betr:1081
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string UmfangAngebot { get; set; }

        /// <summary>
        /// CheckEinwilligungVVG is a bool that starts false; it is separate from the three decimal
        /// Einwilligungserkaerung fields below, and nothing here links them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Boolean CheckEinwilligungVVG { get; set; }

        /// <summary>
        /// // betr 1143
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Ausgeuebte_Taetigkeit { get; set; }

        /// <summary>
        /// // betr 1144
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Ausgeuebte_Taetigkeit_Seit { get; set; }

        /// <summary>
        ///  // Betr 1145
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Erlernte_Taetigkeit { get; set; }

        /// <summary>
        /// // Betr 1146
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Branche { get; set; }

        /// <summary>
        /// // Betr 1147
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? AnteilTaetigkeit_PraktischKoerperlich { get; set; }

        /// <summary>
        /// // Betr 1148
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? AnteilTaetigkeit_KaufmaennischLeitend { get; set; }

        /// <summary>
        /// // Betr 1149
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? AnzahlMitarbeiter { get; set; }

        /// <summary>
        /// // Betr 1137
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? AnzahlKinder { get; set; }

        /// <summary>
        /// // Betr 1138
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? Kindergeldberechtigung_bis { get; set; }

        /// <summary>
        /// // Betr 1139
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Kindergeldberechtigung_bis_Alter { get; set; }

        /// <summary>
        /// // Betr:1140 1 == Vater, 2 == Mutter, 3 == Beide
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string KinderGeldWer { get; set; }

        /// <summary>
        /// // Betr 964
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string E_Mail { get; set; }

        // Betr 1111
        [System.Runtime.Serialization.DataMember]
        public decimal Analysevertrag { get; set; }

        // Betr 1112
        [System.Runtime.Serialization.DataMember]
        public DateTime date_Analysevertrag { get; set; }

        /// <summary>
        /// // Betr 1097
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Grundlage_Erfassung { get; set; }

        /// <summary>
        ///  // Betr 1098
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Kundennummer { get; set; }

        /// <summary>
        /// // Betr 1099
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TIN_Steuer_ID { get; set; }

        /// <summary>
        /// // Betr 961
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Nationalitaet { get; set; }

        /// <summary>
        /// // Betr 962
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Telefon { get; set; }

        /// <summary>
        /// // Betr 967
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Mobil { get; set; }

        /// <summary>
        /// // Betr 968
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Fax { get; set; }

        /// <summary>
        /// // Betr 965
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Verwandtschaftsgrad { get; set; }

        /// <summary>
        /// // 1 == nein, 2 == Zahnzusatz, 3 == Krankenhauszusatz, 4 == Zahn + Krankenhauszusatz, 9 == unbekannt
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal BereitsKundeBeiNbger { get; set; }

        /// <summary>
        /// // Betr 966
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VSNR { get; set; }
        /// <summary>
        /// //a 1 == Raucher, 2 == Nichtraucher, 9 == weiss nicht
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Nichtraucher { get; set; }

        /// <summary>
        /// // Betr 1124
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal EinwilligungserkaerungPerTelefonEMailErlaeutert { get; set; }
        /// <summary>
        /// // Betr 1125
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal EinwilligungserkaerungPerTelefon { get; set; }

        /// <summary>
        /// // Betr 1126
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal EinwilligungserkaerungPerEMail { get; set; }

        /// <summary>
        /// // Betr - Gibts noch nicht - Frage XXXX - welche Dokumente drucken oder ausgeben
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<DruckauswahlEntry> Druckauswahl { get; set; }

        /// <summary>
        /// DruckauswahlAntrag holds DruckauswahlAntragEntry items, which have the same shape as
        /// DruckauswahlEntry but are a separate type. The two lists are independent, and a List
        /// accepts the same Key more than once.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<DruckauswahlAntragEntry> DruckauswahlAntrag { get; set; }

        #region GRV

        /// <summary>
        /// Einkuenfte starts at 0. Each GRV figure comes as a _manu value and a _calc value, stored
        /// side by side next to grv_ArtDerErmittlung, which starts as Näherung; this class keeps
        /// both values and does not pick one.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Einkuenfte { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string grv_ArtDerErmittlung { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal grv_Rente_manu { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal grv_Rente_calc { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal grv_BUrente_manu { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal grv_BUrente_calc { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal grv_TODrente_manu { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal grv_TODrente_calc { get; set; }
        #endregion

        #region Tod

        /// <summary>
        /// Like the GRV figures, Tod_Bedarf is kept twice, as _calc and _manu, next to a mode
        /// string that starts as Näherung.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Tod_ArtDerErmittlung { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal Tod_Bedarf_calc { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal Tod_Bedarf_manu { get; set; }

        #endregion
        #region Einkommensrechner

        /// <summary>
        /// Steuerrechnung, both Steuersatz fields and the Betrachtungs fields are strings, and
        /// Einkommen_BetrachtungsJahr is an Int32? that starts null; this class neither parses nor
        /// checks any of them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Steuerrechnung { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SteuersatzAktiv { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SteuersatzRente { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_BetrachtungsMonat { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Int32? Einkommen_BetrachtungsJahr { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_BetrachtungsWeise { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_Steuertabelle { get; set; }

        /// <summary>
        /// These four bools start false, so a new record has none of the four cases set until code
        /// assigns them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool Einkommen_AN_is_Azubi { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool Einkommen_AN_is_MiniJob { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool Einkommen_AN_hat_Kinder_oder_unter_22 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool Einkommen_AN_is_Not_SV_Pflicht { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_Bundesland_AG { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_Krankenversicherung { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_KrankenversichertBei { get; set; }

        /// <summary>
        /// Both rates are decimal? and start null, so null marks a rate not entered while 0 is a
        /// stored rate of zero.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? Einkommen_KrankenBeitragssatz { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal? Einkommen_KrankenZusatzbeitrag { get; set; }

        /// <summary>
        /// Each VorgabeArt string sits next to a nullable amount with the same prefix. Both start
        /// null, and nothing here requires one when the other is set.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Einkommen_Brutto_Steuer_VorgabeArt { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal? Einkommen_Brutto_Steuer { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Einkommen_Brutto_SV_VorgabeArt { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal? Einkommen_Brutto_SV { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal? Einkommen_Brutto_VWL_AG { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal? Einkommen_Brutto_VWL { get; set; }

        /// <summary>
        /// Einkommen_Is_Beamter is a decimal, not a bool, so it can hold more than two states; a
        /// new record holds 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Einkommen_Is_Beamter { get; set; }
        #endregion

        #region Vorbelegungswerte
        /// <summary>
        ///  1 == Brutto-Lohn,   2 == Netto-Lohn
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Steuerklasse { get; set; }

        /// <summary>
        /// The constructor sets Kirchensteuer to 2, while Kirchensteuer_Prozent starts at 0 and
        /// KirchensteuerString starts null; nothing in the class keeps the three in step.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Kirchensteuer { get; set; }

        /// <summary>
        /// Obsolete only makes the compiler warn at each use in code; the property keeps its
        /// DataMember and the serializer still writes and reads it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Obsolete("Zur Zeit wird der Prozentsatz aks Key der Combobox verwendet verwendet")]
        public string KirchensteuerString { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal Kirchensteuer_Prozent { get; set; }

        // Informatonen für Vorsorgefinanzprodukte
        [System.Runtime.Serialization.DataMember]
        public string bav_ArtDerErmittlung { get; set; }

        // Informatonen für Vorsorgefinanzprodukte
        [System.Runtime.Serialization.DataMember]
        public string privat_ArtDerErmittlung { get; set; }

        // Informatonen für Vorsorgefinanzprodukte
        [System.Runtime.Serialization.DataMember]
        public string Unfall_ArtDerErmittlung { get; set; }

        // Informatonen für Vorsorgefinanzprodukte
        [System.Runtime.Serialization.DataMember]
        public string SHKRS_ArtDerErmittlung { get; set; }

        #endregion

        #region KV-Seite
        // Betr:761
        [System.Runtime.Serialization.DataMember]
        public string Bundesland { get; set; }

        // Betr:755
        [System.Runtime.Serialization.DataMember]
        public string Krankenversicherung { get; set; }

        // Betr: 752
        [System.Runtime.Serialization.DataMember]
        public decimal Beitrag_PKV { get; set; }

        // Betr:753
        [System.Runtime.Serialization.DataMember]
        public decimal Beitrag_PPV { get; set; }

        /// <summary>
        /// Betr:757
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Beitrag_PKV_Steuer { get; set; }

        /// <summary>
        /// Betr:758
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Beitrag_PPV_Steuer { get; set; }

        /// <summary>
        /// Betr:756
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PKV_ArtDerErmittlung { get; set; }

        /// <summary>
        /// Betr:695
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? Monatliches_Brutto { get; set; }

        /// <summary>
        /// Betr 697
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? ZusaetzlichesEinkommen { get; set; }

        /// <summary>
        /// betr:698
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal Monatlicher_Freibetrag { get; set; }

        /// <summary>
        /// Betr:703
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal Anzahl_Gehaelter { get; set; }

        /// <summary>
        /// Betr:590
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? Monatliches_Netto { get; set; }

        /// <summary>
        /// Betr:583
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal Monatliches_Netto_calc { get; set; }

        /// <summary>
        /// Betr:584
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public String Monatliches_Netto_Mode { get; set; }

        /// <summary>
        /// Betr:696
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? Jaehrliches_Brutto { get; set; }

        /// <summary>
        /// Betr:769
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public String GesetzlicheRentenversicherung { get; set; }

        /// <summary>
        /// Betr:595
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? JaehrlicherGewinnVorSteuer { get; set; }

        /// <summary>
        /// Betr:594
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? ZusaetzlicheEinkuenfte { get; set; }

        /// <summary>
        /// Betr:593
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? Monatliches_Brutto_Ehegatte { get; set; }

        /// <summary>
        /// Betr:592
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? Anzahl_Gehaelter_Ehegatte { get; set; }

        /// <summary>
        /// Betr:775
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_ZALRORIX_Versichert { get; set; }

        /// <summary>
        /// Betr:776
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_ZALRORIX_Pflichtmitglied { get; set; }

        /// <summary>
        /// Betr:777
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_ZALRORIX_FreiwilligesMitglied { get; set; }

        /// <summary>
        /// Betr:778
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_ZALRORIX_familienversichert { get; set; }

        /// <summary>
        /// Betr:780
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal VV_ZALRORIX_Beitragssatz { get; set; }

        /// <summary>
        /// Betr:1345
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal VV_GPV_Beitragssatz { get; set; }

        /// <summary>
        /// Betr:1055
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal VV_ZALRORIX_Zusatzbeitrag { get; set; }

        /// <summary>
        /// Betr:1055
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal VV_ZALRORIX_Zusatzbeitrag_Prozent { get; set; }


        /// <summary>
        /// Betr:1530
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal VV_ZALRORIX_Zusatzbeitrag_Prozent_InEUR { get; set; }


        /// <summary>
        /// VV_ZALRORIX_Zusatzbeitrag_Set is a string and VV_ZALRORIX_Beitragssatz_ManualSet is a
        /// bool. They start null and false, and neither is derived here from the rate values above.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VV_ZALRORIX_Zusatzbeitrag_Set { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool VV_ZALRORIX_Beitragssatz_ManualSet { get; set; }

        /// <summary>
        /// Betr:781
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VV_ZALRORIX_Name_VU { get; set; }

        /// <summary>
        /// Betr:782
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? VV_ZALRORIX_Versichert_Seit { get; set; }


        /// <summary>
        /// Betr:1346
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_ZALRORIX_PKV_Angesprochen { get; set; }

        // #0169456 ZV PKV
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_Versichert { get; set; }

        /// <summary>
        /// Betr:758
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VV_PKV_VersicherungsArt { get; set; }

        /// <summary>
        /// Betr:790
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_ZALRORIX { get; set; }

        /// <summary>
        /// Betr:791
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_Zahn { get; set; }

        /// <summary>
        /// Betr:792
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_Stat { get; set; }

        /// <summary>
        /// Betr:793
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_Vorsorge { get; set; }

        /// <summary>
        /// Betr:794
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_KHT { get; set; }

        /// <summary>
        /// Betr:795
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_Pflege { get; set; }

        /// <summary>
        /// Betr:796
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? VV_PKV_ZV_Pflege_Satz { get; set; }

        /// <summary>
        /// Betr:797
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? VV_PKV_ZV_Pflege_Rente { get; set; }

        /// <summary>
        /// Betr:799
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_KrankenTageGeld { get; set; }

        /// <summary>
        /// Betr:803
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? VV_PKV_ZV_KT_Satz { get; set; }

        /// <summary>
        /// Betr:805
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool VV_PKV_ZV_Ausland { get; set; }

        /// <summary>
        /// Betr:807
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VV_PKV_Tarifname { get; set; }

        /// <summary>
        /// Betr:808
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal VV_PKV_VU_NBG { get; set; }

        /// <summary>
        /// Betr:809
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string VV_PKV_VU_andere { get; set; }

        /// <summary>
        /// The constructor creates every nested object and list from here down to Beratung except
        /// KV_Luecke and KV_Solution_Sum, which start null. A fresh record can therefore be filled
        /// through Luecke, Expense or LU_Solution at once.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Anal_VorhandeneVersorgungLeben VV_Leben { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Anal_Luecke Luecke { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<Anal_Bestehender_Vertrag_Data> Bestehender_Vertrag { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Anal_TALNETIX_Data_Besitz TALNETIX_Besitz { get; set; }
        /// <summary>
        /// Net.BL.Basis resolves from the enclosing namespace to the same SYRIVO.Net.BL.Basis type
        /// that the constructor names in full. The constructor's assignment would not compile
        /// otherwise, since List&lt;T&gt; is invariant.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<Net.BL.Basis.BT_Handlungsempfehlung> TALNETIX_Bedarf { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<Anal_TALNETIX_Wishes> TALNETIX_Wishes { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Anal_LU_Wishes LU_Wishes { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Anal_KV_Wishes KV_Wishes { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Anal_LU_Solution LU_Solution { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Anal_Expense Expense { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<Anal_KV_Solution> KV_Solutions { get; set; }
        /// <summary>
        /// KV_Luecke is its own type, separate from Anal_Luecke above; the two are stored
        /// independently and nothing here copies one into the other.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Service.Analyse.KV_Luecke KV_Luecke { get; set; }
        /// <summary>
        /// KV_Solution_Sum is a single object, not a list, and this class does not compute it from
        /// KV_Solutions.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Anal_KV_Solution_Summ KV_Solution_Sum { get; set; }

        // NEUER ALLGEMEINER ANTRAG
        [System.Runtime.Serialization.DataMember]
        public AllgemeineAntragDaten AllgemeineAntragDatenData { get; set; }

        // NEUER Geldwaescheantrag
        [System.Runtime.Serialization.DataMember]
        public Geldwaesche Geld { get; set; }

        // Daten aus der Antragerfassung
        [System.Runtime.Serialization.DataMember]
        public AntragsErfassung AntragErf { get; set; }

        // NEW Daten aus der Beratung
        [System.Runtime.Serialization.DataMember]
        public Beratungsbogen Beratung { get; set; }
        #endregion

        #region bAV-Arbeitergeberfinanziert

        /// <summary>
        /// Daten zum betrieblichen Alterversorgung
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bAV_Daten bavData { get; set; }

        /// <summary>
        /// Daten zum Thema Leben
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Leben_Daten bavData_Leben { get; set; }
        /// <summary>
        /// The yearly and monthly amounts in this region are all decimal? and start null.
        /// EinkommenNettoEingabe is a string stored next to EinkommenNettoMonat, and neither is
        /// computed here from the other.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Decimal? ZusatzEinkuenfteJahr { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? BeitragPkvPflegeMonatBeguenstigt { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? BeitragSteuerwirksamJahr { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? BeitragGrvVersorgungswerkJahr { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? LvBeitraegeJahr { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? SonstigjalveNexAufwendung { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string EinkommenNettoEingabe { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? EinkommenNettoMonat { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Decimal? EinkommenZuVersteuernd { get; set; }
        #endregion
        /// <summary>
        /// AnalyseOptimierung and CallPara are strings with no starting value, and this class
        /// imposes no format on them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AnalyseOptimierung { get; set; }


        [System.Runtime.Serialization.DataMember]
        public string CallPara { get; set; }

        /// <summary>
        /// AddData is private, so only code inside the class can reach this dictionary, yet
        /// DataMember still makes it serialized. Its values are typed object, so
        /// DataContractSerializer writes each one with its runtime type, and that type must be
        /// known to the serializer when the record is read back.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private Dictionary<string, object> AddData { get; set; }

        #endregion
    }
}
