/*
 * Holds the data exchanged for one advisory case: an advisory sheet, expense amounts, existing
 * life, accident and pension provision, the resulting gaps, single existing contracts, and
 * health-insurance wishes with the tariffs offered for them. The types carry no logic. A caller
 * fills them, and the DataContractSerializer writes every [DataMember] property under its own
 * property name, so renaming a property changes the wire format. Each constructor gives the
 * instance a fresh Guid in _id. Anal_VorhandeneVersorgungLeben nests a list of
 * Anal_VorhandeneVersorgungLeben_sonstige rows, and Anal_KV_Solution can nest a further
 * Anal_KV_Solution.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SYRIVO.Service
{
    /// <summary>
    /// A flat record of one advisory sheet. Non-nullable decimals read 0 when never set, while the
    /// decimal? and DateTime? members stay null, so a reader can tell an empty entry from a real
    /// zero.
    /// </summary>
    [DataContract]
    public class Beratungsbogen
    {
        /// <summary>
        /// A new id is assigned only when code constructs the object. The DataContractSerializer
        /// does not run constructors while deserializing, so a received instance keeps the _id
        /// carried in the payload.
        /// </summary>
        public Beratungsbogen()
        {
            _id = System.Guid.NewGuid();
        }
        /// <summary>
        /// The setter lets a caller replace the generated id, for example to keep the id of a
        /// record that already exists.
        /// </summary>
        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public string Beratungsbogen_Gewuenscht { get; set; }
        [DataMember]
        public string Anlass { get; set; }
        [DataMember]
        public decimal Bedarfsanalyse { get; set; }
        [DataMember]
        public string NaehrungOrEingabeKunde { get; set; }
        [DataMember]
        public string ViSonstigerText { get; set; }

        [DataMember]
        public decimal Versorgungswunsch_brutto { get; set; }

        [DataMember]
        public decimal Ansprueche_GRV_brutto { get; set; }
        [DataMember]
        public decimal Ansprueche_Vorhandene_Versorgung_netto { get; set; }
        [DataMember]
        public decimal Nettorentenluecke_netto { get; set; }
        [DataMember]
        public decimal Beitragsaufwand_netto { get; set; }

        [DataMember]
        public string Empfohlene_Absicherung { get; set; }
        [DataMember]
        public string Begruendung_Empfohlene_Absicherung { get; set; }
        [DataMember]
        public string Begruendung_Empfohlene_Absicherung_FreiesFeld { get; set; }
        [DataMember]
        public string Empfohlene_Absicherung_Nicht_Gewaehlt { get; set; }
        [DataMember]
        public string Empfohlene_Absicherung_Nicht_Gewaehlt_FreiesFeld { get; set; }
        
        [DataMember]
        public string Inter_Sonstige_Text { get; set; }
        [DataMember]
        public string Empfohlene_Weitere_Gespraechsteilnehmer { get; set; }
        /// <summary>
        /// Start and end are two separate nullable times, and the class does not check that the end
        /// follows the start. A duration can only be taken when both are set, for example 14:00 to
        /// 15:30 gives 90 minutes.
        /// </summary>
        [DataMember]
        public DateTime? Gespraechs_Dauer_Von { get; set; }
        [DataMember]
        public DateTime? Gespraechs_Dauer_Bis { get; set; }
        
        
        #region Fixkosten seit 2010!
        /// <summary>
        /// Every figure in this block is nullable, so a question left unanswered serializes as null
        /// rather than 0.
        /// </summary>
        [DataMember]
        public decimal? Kapitalauszahlung { get; set; }
        [DataMember]
        public decimal? Wohnriester { get; set; }
        [DataMember]
        public decimal? Ansparphase { get; set; }

        [DataMember]
        public decimal? ArbeitslosengeldII { get; set; }
        [DataMember]
        public decimal? Kapitalauszahlung30 { get; set; }
        [DataMember]
        public decimal? Auf_Dynamik_Verzichtet { get; set; }
        [DataMember]
        public decimal?  Inter_Lebensversicherung { get; set; }
        #endregion
        #region Fixkosten seit 2010!
        [DataMember]
        public string Weitere_Themenbereiche { get; set; }
        [DataMember]
        public decimal? Inter_Krankenverischerung { get; set; }
        [DataMember]
        public decimal? Inter_Schadenversicherung { get; set; }
        [DataMember]
        public decimal? Inter_Sonstige { get; set; }
        /// <summary>
        /// Nullable so that a sheet without a follow-up appointment carries null instead of
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Folgetermin { get; set; }
        [DataMember]
        public decimal? AltersversorgungMit { get; set; }
        #endregion
        /// <summary>
        /// These nullable figures sit beside the non-nullable ones further up that have similar
        /// names. The class links neither set to the other, so a writer must fill whichever set its
        /// reader expects.
        /// </summary>
        [DataMember]
        public decimal? VersorgungswunschGesamt { get; set; }
        [DataMember]
        public decimal? AnspruecheGrvBrutto { get; set; }
        [DataMember]
        public decimal? VorhandeneVersorgungBrutto { get; set; }
        [DataMember]
        public decimal? VersorgungslueckeNetto { get; set; }
        [DataMember]
        public decimal? BeitragsaufwandMaximal { get; set; }
    }

    /// <summary>
    /// Four expense amounts, each a non-nullable decimal that defaults to 0. The class keeps no
    /// total, so a sum such as 800 + 200 + 500 + 100 = 1600 must be formed by whoever reads it.
    /// </summary>
    [DataContract]
    public class Anal_Expense
    {
        public Anal_Expense()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public decimal Miete { get; set; }
        [DataMember]
        public decimal Verbindlichkeiten { get; set; }
        [DataMember]
        public decimal Lebenshaltung { get; set; }
        [DataMember]
        public decimal sonstiges { get; set; }
    }
    #region sonstige
    /// <summary>
    /// One extra row of other provision: a free-text kind plus amounts in the same three columns,
    /// BU, Alter and Tod, that the numbered slots of Anal_VorhandeneVersorgungLeben use. Any number
    /// of these rows go into its sonstiges list.
    /// </summary>
    [DataContract]
    public class Anal_VorhandeneVersorgungLeben_sonstige
    {
        public Anal_VorhandeneVersorgungLeben_sonstige()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public string Art { get ; set  ; }
        [DataMember]
        public decimal  BU{ get  ; set  ; }
        [DataMember]
        public decimal  Alter{ get ; set ; }
        [DataMember]
        public decimal  Tod{ get ; set ; }
    }
    #endregion
    /// <summary>
    /// Existing provision laid out as a fixed grid: six numbered bav slots and three privat slots,
    /// each with BU, Alter and Tod amounts, followed by accident, net, sum and list members.
    /// </summary>
    [DataContract]
    public class Anal_VorhandeneVersorgungLeben
    {
        /// <summary>
        /// The collections are created here so that code building the object can add to them at
        /// once. A deserialized instance does not pass through this constructor, so its lists and
        /// array are whatever the payload holds, and they are null if the sender left them out.
        /// </summary>
        public Anal_VorhandeneVersorgungLeben()
        {
            _id = System.Guid.NewGuid();
            sonstiges = new List<Anal_VorhandeneVersorgungLeben_sonstige>();
            // Starts as two zeroed entries. The class gives the two indexes no names and does not
            // enforce the length, so a caller can assign an array of any size.
            AbAufZinsung = new decimal[2];
            MoeglicheEinzelrenten = new List<object[]>();
        }
        [DataMember]
        public System.Guid _id { get; set; }
        #region bav
        [DataMember]
        public decimal VV_bav_1_BU { get; set; }
        [DataMember]
        public decimal VV_bav_1_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_1_Tod { get; set; }
        [DataMember]
        public decimal VV_bav_2_BU { get; set; }
        [DataMember]
        public decimal VV_bav_2_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_2_Tod { get; set; }
        [DataMember]
        public decimal VV_bav_3_BU { get; set; }
        [DataMember]
        public decimal VV_bav_3_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_3_Tod { get; set; }
        [DataMember]
        public decimal VV_bav_4_BU { get; set; }
        [DataMember]
        public decimal VV_bav_4_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_4_Tod { get; set; }
        [DataMember]
        public decimal VV_bav_5_BU { get; set; }
        [DataMember]
        public decimal VV_bav_5_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_5_Tod { get; set; }
        [DataMember]
        public decimal VV_bav_6_BU { get; set; }
        [DataMember]
        public decimal VV_bav_6_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_6_Tod { get; set; }
        /// <summary>
        /// The sums are stored, not computed: the class never adds slots 1 to 6. After changing a
        /// slot, the caller must update the matching sum itself; for example, 100 and 50 in slots 1
        /// and 2 with the rest 0 gives 150.
        /// </summary>
        [DataMember]
        public decimal VV_bav_Sum_BU { get; set; }
        [DataMember]
        public decimal VV_bav_Sum_Alter { get; set; }
        [DataMember]
        public decimal VV_bav_Sum_Tod { get; set; }
        #endregion
        #region private
        [DataMember]
        public decimal VV_privat_1_BU { get; set; }
        [DataMember]
        public decimal VV_privat_1_Alter { get; set; }
        [DataMember]
        public decimal VV_privat_1_Tod { get; set; }
        [DataMember]
        public decimal VV_privat_2_BU { get; set; }
        [DataMember]
        public decimal VV_privat_2_Alter { get; set; }
        [DataMember]
        public decimal VV_privat_2_Tod { get; set; }
        [DataMember]
        public decimal VV_privat_3_BU { get; set; }
        [DataMember]
        public decimal VV_privat_3_Alter { get; set; }
        [DataMember]
        public decimal VV_privat_3_Tod { get; set; }
        #endregion
        #region Unfall
        [DataMember]
        public decimal VV_Unfall_Grundsumme { get; set; }
        [DataMember]
        public decimal VV_Unfall_Hoechstsumme { get; set; }
        [DataMember]
        public decimal VV_Unfall_mtlRente { get; set; }        
        [DataMember]
        public decimal VV_Unfall_Tod { get; set; }        
        #endregion
        #region Netto-Renten
        [DataMember]
        public decimal VV_Nettorenten_BU { get; set; }
        [DataMember]
        public decimal VV_Nettorenten_Alter { get; set; }
        [DataMember]
        public decimal VV_Nettorenten_Tod { get; set; }
        #endregion
        #region Summen
        /// <summary>
        /// Another stored total that this class never calculates. Which figures it combines is
        /// decided by the code that fills it.
        /// </summary>
        [DataMember]
        public decimal VV_Sum_Alter_ALL { get; set; }
        #endregion
        #region Sonstiges Abzüglich aufgezinster Gesamtbetrag
        [DataMember]
        public decimal[] AbAufZinsung { get; set; }
        #endregion
        #region moegliche Einzelrenten
        /// <summary>
        /// Each entry is an untyped object array. The DataContractSerializer can only write an
        /// element whose runtime type it knows, such as a string or a decimal, so putting any other
        /// type into an entry makes serialization fail unless that type is registered as a known
        /// type.
        /// </summary>
        [DataMember]
        public List<object[]> MoeglicheEinzelrenten { get; set; }
        #endregion
        #region sonstige
        [DataMember]
        public List<Anal_VorhandeneVersorgungLeben_sonstige> sonstiges { get; set; }
        #endregion
    }
    /// <summary>
    /// Gap figures per risk, each a non-nullable decimal that defaults to 0. A gap that was never
    /// calculated therefore cannot be told apart from a gap of zero.
    /// </summary>
    [DataContract]
    public class Anal_Luecke
    {
        public Anal_Luecke()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public decimal LU_Rente { get; set; }
        [DataMember]
        public decimal LU_BUrente { get; set; }
        [DataMember]
        public decimal KV_Tagegeld { get; set; }
        [DataMember]
        public decimal LU_TODrente { get; set; }
        [DataMember]
        public decimal LU_UnfallKapital { get; set; }
        [DataMember]
        public decimal KV_Pflege { get; set; }
        #region Summen
        [DataMember]
        public decimal VV_Luecke_Alter_ALL { get; set; }
        #endregion
    }
#region Bestehende_Versicherungsverträge
    /// <summary>
    /// One existing contract of any kind. The class holds members for every kind of contract side
    /// by side and checks none of them against Gruppe, so every member is serialized whatever the
    /// group.
    /// </summary>
    [DataContract]
    public class Anal_Bestehender_Vertrag_Data
    {
        public Anal_Bestehender_Vertrag_Data()
        {
            _id = System.Guid.NewGuid();
        }
        [DataMember]
        public System.Guid _id { get; set; }
        /// <summary>
        /// The constructor does not set this, so a new contract starts as unknown, the enum member
        /// with value 0.
        /// </summary>
        [DataMember]
        public gruppe Gruppe { get; set; }
        /// <summary>
        /// The enum carries no DataContract or EnumMember attributes, so the serializer writes its
        /// members by name. Renaming a member breaks exchange with peers that still use the old
        /// name, and a numeric value that matches no member cannot be serialized.
        /// </summary>
        public enum gruppe { unknown = 0, bav = 1, privat = 2, SHKRS = 3, sonstiges_Leben = 4, unfall = 5, kranken = 6, kranken_voll = 7 };
        [DataMember]
        public string VersicherungsArt { get; set; }
        [DataMember]
        public string Finanzierungsform { get; set; }
        /// <summary>
        /// Yes and no are two independent flags that nothing here keeps exclusive. Both false reads
        /// as unanswered, and both can be true at once.
        /// </summary>
        [DataMember]
        public bool Is_VU_Nbg_J { get; set; }
        [DataMember]
        public bool Is_VU_Nbg_N { get; set; }
        [DataMember]
        public string Gesellschaft { get; set; }
        [DataMember]
        public string VSNR { get; set; }
        [DataMember]
        public decimal Versicherungssumme { get; set; }
        [DataMember]
        public decimal? Beitrag { get; set; }
        [DataMember]
        public decimal? Beitrag_Arbeitgeberanteil { get; set; }
        [DataMember]
        public string Zahlweise { get; set; }
        /// <summary>
        /// Both dates are optional, and nothing checks that Ablauf comes after Beginn.
        /// </summary>
        [DataMember]
        public DateTime? Beginn { get; set; }
        [DataMember]
        public DateTime? Ablauf { get; set; }
        [DataMember]
        public decimal? Leistung_BU_Summe { get; set; }
        [DataMember]
        public DateTime? Leistung_BU_Wann { get; set; }
        [DataMember]
        public string Leistung_Erleben_Art { get; set; }
        [DataMember]
        public decimal? Leistung_Erleben_Summe { get; set; }
        [DataMember]
        public decimal? Leistung_Rente_Summe { get; set; }
        [DataMember]
        public DateTime? Leistung_Erleben_Wann { get; set; }
        [DataMember]
        public decimal? Leistung_Tod_Summe { get; set; }
        [DataMember]
        public DateTime? Leistung_Tod_Wann { get; set; }
        [DataMember]
        public string Leistung_Tod_Art { get; set; }
        /// <summary>
        /// The same independent yes and no pair as Is_VU_Nbg_J and Is_VU_Nbg_N.
        /// </summary>
        [DataMember]
        public bool Selbstbeteiligung_J { get; set; }
        [DataMember]
        public bool Selbstbeteiligung_N { get; set; }
        [DataMember]
        public decimal Selbstbeteiligung_Wert { get; set; }
        [DataMember]
        public decimal Selbstbeteiligung_Wert_VK { get; set; }
        [DataMember]
        public string KFZ_Kennzeichen { get; set; }
        [DataMember]
        public string Notiz { get; set; }
        [DataMember]
        public decimal Leistung_Unf_GrundSumme { get; set; }
        [DataMember]
        public decimal Leistung_Unf_HoechstSumme { get; set; }
        [DataMember]
        public decimal Leistung_Unf_Rente { get; set; }
        [DataMember]
        public decimal Unf_Prozent_Inv { get; set; }  
        [DataMember]
        public decimal Leistung_Unf_Tod { get; set; }
        [DataMember]
        public decimal Unf_Assistance_JN { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_ZALRORIX { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Zahn { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Stat { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Stat_1Bett { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Stat_2Bett { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Vorsorge { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_KHT { get; set; }
        /// <summary>
        /// Each _Satz amount belongs with the flag just above it. The class keeps the amount even
        /// when that flag is false, so a nonzero amount alone does not show that the cover is
        /// selected.
        /// </summary>
        [DataMember]
        public decimal VV_PKV_ZV_KHT_Satz { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Pflege { get; set; }
        [DataMember]
        public decimal VV_PKV_ZV_Pflege_Satz { get; set; }
        [DataMember]
        public decimal? VV_PKV_ZV_Pflege_Rente { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_KrankenTageGeld { get; set; }
        [DataMember]
        public decimal VV_PKV_ZV_KrankenTageGeld_Satz { get; set; }
        [DataMember]
        public bool VV_PKV_ZV_Ausland { get; set; }
        [DataMember]
        public string VV_PKV_Voll_Tarif { get; set; }
        
    }
#endregion
#region KV Beratung
    [DataContract]
    public class Anal_KV_Wishes
    {
        public Anal_KV_Wishes()
        {
            _id = System.Guid.NewGuid();
            // Objects built in code start with this fixed text. A deserialized instance takes the
            // value that was sent instead, because its constructor is not run.
            Versicherungsart = "Zusatzversicherung";
        }
        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public string Versicherungsart { get; set; }
        [DataMember]
        public decimal ZV_0_ProdsWithoutQuest { get; set; }
        [DataMember]
        public decimal ZV_1_finaziellesRisiko { get; set; }
        [DataMember]
        public decimal ZV_2_Zahnersatz { get; set; }
        [DataMember]
        public decimal ZV_3_indivVorsorge { get; set; }
        [DataMember]
        public decimal ZV_4_KrankenhausAbgesichert { get; set; }
        [DataMember]
        public decimal ZV_4_U_KrankenhausAbgesichert { get; set; }
        [DataMember]
        public decimal ZV_5_Krankenhaustagegeld { get; set; }
        [DataMember]
        public decimal ZV_6_Pflegetagegeld { get; set; }
        [DataMember]
        public decimal ZV_7_Auslandsreise { get; set; }
        [DataMember]
        public decimal ZV_8_ZALRORIX_Luecke { get; set; }
        [DataMember]
        public decimal ZV_PKV_als_Alternative { get; set; }
        [DataMember]
        public decimal ZV_PKV_Tarif { get; set; }
        [DataMember]
        public decimal ZV_PKV_Tarif_1 { get; set; }
        [DataMember]
        public decimal? ZV_PKV_Tagesatz1 { get; set; }
        [DataMember]
        public decimal ZV_PKV_Tarif_2 { get; set; }
        [DataMember]
        public decimal? ZV_PKV_Tagesatz2 { get; set; }
    }
    [DataContract]
    public class Anal_KV_Solution
    {
        public Anal_KV_Solution()
        {
            _id = System.Guid.NewGuid();
            // This matches the value 0 that an enum property starts with anyway, so it changes
            // nothing for objects built in code.
            Typ = typ.unknown;
        }
        /// <summary>
        /// Serialized by member name in the same way as gruppe, so the same renaming rule applies.
        /// </summary>
        public enum typ { unknown = 0, solution = 1, alt_solution = 2 };
        [DataMember]
        public System.Guid _id { get; set; }
        [DataMember]
        public typ Typ { get; set; }
        [DataMember]
        public decimal selected { get; set; }
        [DataMember]
        public string Tarif_Name { get; set; }
        [DataMember]
        public decimal? Benefit { get; set; }
        [DataMember]
        public decimal Tarif_Beitrag { get; set; }
        [DataMember]
        public string Tarif_desc { get; set; }
        [DataMember]
        public string Tarif_ZW { get; set; }
        /// <summary>
        /// Nests a further tariff of the same type, which makes a solution a chain. IsReference is
        /// not set on the contract, so each link is written out in full and the chain must end in
        /// null rather than loop back to an earlier object.
        /// </summary>
        [DataMember]
        public Anal_KV_Solution Sub_Tarif { get; set; }
        
    }
#endregion
    }
