/*
 * Declares enums and property-only extension interfaces that add fields to Kranken product,
 * partner, tariff and transfer-value data. Each enum opens with members that carry EnumMember
 * strings, and all but BT_ST_KVProduktmerkmal end with members set to an explicit number and
 * carrying none; XmlSerializer writes those by member name, but a DataContractSerializer only
 * writes members marked with EnumMember, so it cannot serialize them. The interfaces use nullable
 * types so that not given stays apart from false or zero, and two of them share
 * BT_ST_WeitereBerechnungsgrundlage.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVEinzelFamilie", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_KVEinzelFamilie
    {
        [EnumMember(Value = "Einzelversicherung")]
        Einzelversicherung,
        [EnumMember(Value = "Familienversicherung")]
        Familienversicherung,
        [EnumMember(Value = "MitversicherungInFamilienversicherung")]
        MitversicherungInFamilienversicherung,
        /// <summary>
        /// The marked members are 0 to 2 and AKF_1 is set to 3, so the sequence continues without a
        /// gap: AKFuEK_2 is 4 and AK_0 is 5; the digits in the names are not the values.
        /// </summary>
        AKF_1 = 3,
        AKFuEK_2,
        AK_0,
    }

    /// <summary>
    /// Every member here has an EnumMember string; values run from AmbulanteOP at 0 to
    /// Ein1BettzimmerUnterbringung at 10.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVProduktmerkmal", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_KVProduktmerkmal
    {
        [EnumMember(Value = "AmbulanteOP")]
        AmbulanteOP,
        [EnumMember(Value = "EinBettZimmer")]
        EinBettZimmer,
        [EnumMember(Value = "ZweiBettZimmer")]
        ZweiBettZimmer,
        [EnumMember(Value = "PrivatarztChefarzt")]
        PrivatarztChefarzt,
        [EnumMember(Value = "Risikobasis")]
        Risikobasis,
        [EnumMember(Value = "UmstellungsoptionZimmer")]
        UmstellungsoptionZimmer,
        [EnumMember(Value = "UmstellungsoptionVoll")]
        UmstellungsoptionVoll,
        [EnumMember(Value = "ErweiterterZahnersatz")]
        ErweiterterZahnersatz,
        [EnumMember(Value = "LeistungenHoechstsatz")]
        LeistungenHoechstsatz,
        [System.Runtime.Serialization.EnumMember(Value = "AllgemeineZweiBettzimmerunterbringung")]
        AllgemeineZweiBettzimmerunterbringung,
        [System.Runtime.Serialization.EnumMember(Value = "Ein1BettzimmerUnterbringung")]
        Ein1BettzimmerUnterbringung,
    }

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVVersicherungart", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_KVVersicherungart
    {
        [EnumMember(Value = "Vollversicherung")]
        Vollversicherung,
        [EnumMember(Value = "Zusatzversicherung")]
        Zusatzversicherung,
        [EnumMember(Value = "Beihilfe")]
        Beihilfe,
        [EnumMember(Value = "FreieHeilfuersorge ")]
        FreieHeilfuersorge,
        [EnumMember(Value = "TruppenaerztlicheVersorgung")]
        TruppenaerztlicheVersorgung,
        [EnumMember(Value = "Pflegeversicherung")]
        Pflegeversicherung,

        [EnumMember(Value = "VollkostenTarif")]
        VollkostenTarif,
        [System.Runtime.Serialization.EnumMember(Value = "gesetzlicheKrankenVersicherung")]
        gesetzlicheKrankenVersicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PKV_sonstige")]
        PKV_sonstige,
        [System.Runtime.Serialization.EnumMember(Value="BT_Versicherungsart_Kranken")]
        BT_Versicherungsart_Kranken,
        [System.Runtime.Serialization.EnumMember(Value="BT_Versicherungsart_Pflege")]
        BT_Versicherungsart_Pflege,
        [System.Runtime.Serialization.EnumMember(Value="ambulante")]
        ambulante,
        [System.Runtime.Serialization.EnumMember(Value = "VVaGAGKV")]
        VVaGAGKV,
        [System.Runtime.Serialization.EnumMember(Value = "BetrieblicheKrankenversicherung")]
        BetrieblicheKrankenversicherung,
        [System.Runtime.Serialization.EnumMember(Value="Arbeitnehmer")]
        Arbeitnehmer,
        [System.Runtime.Serialization.EnumMember(Value="Selbststaendig")]
        Selbststaendig,
        [System.Runtime.Serialization.EnumMember(Value = "Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value = "Krankentagegeld")]
        Krankentagegeld,
        [System.Runtime.Serialization.EnumMember(Value = "PrivatePlanung")]
        PrivatePlanung,
        [System.Runtime.Serialization.EnumMember(Value = "ZALRORIXErgaenzung")]
        ZALRORIXErgaenzung,
        /// <summary>
        /// ZALRORIXErgaenzung above is 19, so AbzlA_30 = 20 skips no number; the unmarked members
        /// run through stamm at 32, and suffixes such as _30 or _01 are not their values.
        /// </summary>
        AbzlA_30 = 20,
        Auslandsreise,
        DauernderGetrennt,
        ERGAENZUNGSVERSICHERUNGPFLEGEPFL_05,
        Krankenversicherung,
        PKV,
        Privatkrankenversicherung,
        PrivatmedVoll,
        Unbestimmt_5,
        Versicherte_01,
        Voll_mit_deckungskarte,
        ZALRORIX_Zusatzversicherung,
        stamm,
    }

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVVollProduktattribut", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_KVVollProduktattribut
    {
        [EnumMember(Value = "Hausarzttarif")]
        Hausarzttarif,
        [EnumMember(Value = "Grundschutz")]
        Grundschutz,
        [EnumMember(Value = "Hochleistungsschutz")]
        Hochleistungsschutz,
        [EnumMember(Value = "HochleistungsschutzHoherSB")]
        HochleistungsschutzHoherSB,
        [EnumMember(Value = "Krankentagegeld")]
        Krankentagegeld,
        [EnumMember(Value = "Krankenhaustagegeld")]
        Krankenhaustagegeld,
        [EnumMember(Value = "Pflegetagegeld")]
        Pflegetagegeld,
        [EnumMember(Value = "BeitragsfreiePPV")]
        BeitragsfreiePPV,
        [EnumMember(Value = "OptionVollversicherung")]
        OptionVollversicherung,
        /// <summary>
        /// OptionVollversicherung is 8, so Einzelperson = 9 leaves no gap and
        /// OhneLeistungsmerkmale_06 is 10.
        /// </summary>
        Einzelperson = 9,
        OhneLeistungsmerkmale_06,
    }

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVZusatzProduktattribut", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_KVZusatzProduktattribut
    {
        [EnumMember(Value = "AbsicherungFinanziellesRisiko")]
        AbsicherungFinanziellesRisiko,
        [EnumMember(Value = "Zahnersatz")]
        Zahnersatz,
        [EnumMember(Value = "AlternativeAmalgam")]
        AlternativeAmalgam,
        [EnumMember(Value = "ZuzahlungBrillen")]
        ZuzahlungBrillen,
        [EnumMember(Value = "AlternativeHeilmethoden")]
        AlternativeHeilmethoden,
        [EnumMember(Value = "ErstattungPraxisgebuehr")]
        ErstattungPraxisgebuehr,
        [EnumMember(Value = "IndividuelljalveNex")]
        IndividuelljalveNex,
        [EnumMember(Value = "UnfallKrankenhaus")]
        UnfallKrankenhaus,
        [EnumMember(Value = "Krankenhaus")]
        Krankenhaus,
        /// <summary>
        /// Krankentagegeld is 9 here but 4 in BT_ST_KVVollProduktattribut and 17 in
        /// BT_ST_KVVersicherungart, so converting between these enums must go by name, never by
        /// number.
        /// </summary>
        [EnumMember(Value = "Krankentagegeld")]
        Krankentagegeld,
        [EnumMember(Value = "Krankenhaustagegeld")]
        Krankenhaustagegeld,
        [EnumMember(Value = "Pflegetagegeld")]
        Pflegetagegeld,
        [EnumMember(Value = "OptionVollversicherung")]
        OptionVollversicherung,
        [EnumMember(Value = "Auslandsreisekrankenversicherung")]
        Auslandsreisekrankenversicherung,
        [EnumMember(Value = "ZalrorixErgaenzung")]
        ZalrorixErgaenzung,
        [EnumMember(Value = "ZalrorixZusatzBeitrag")]
        ZalrorixZusatzBeitrag,
        [System.Runtime.Serialization.EnumMember(Value = "vorsorge")]
        vorsorge,
        [System.Runtime.Serialization.EnumMember(Value = "Krankenhaustagegeld_Branchenfremd")]
        Krankenhaustagegeld_Branchenfremd,
        [System.Runtime.Serialization.EnumMember(Value = "Pflegerentenversicherung")]
        Pflegerentenversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Krankenzusatzversicherung")]
        Krankenzusatzversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Arbeitsunfaehigkeitszusatzversicherung")]
        Arbeitsunfaehigkeitszusatzversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "WechselLinks")]
        WechselLinks,
        [System.Runtime.Serialization.EnumMember(Value = "Restkostenversicherung")]
        Restkostenversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Ambulant")]
        Ambulant,
        [System.Runtime.Serialization.EnumMember(Value = "AmbulanteZusatzversicherungTarifGehobeneAmbulanteLeistungen1")]
        AmbulanteZusatzversicherungTarifGehobeneAmbulanteLeistungen1,
        [System.Runtime.Serialization.EnumMember(Value = "KV_Gesetzlich")]
        KV_Gesetzlich,
        [System.Runtime.Serialization.EnumMember(Value = "KrankenKasseneigen")]
        KrankenKasseneigen,
        [System.Runtime.Serialization.EnumMember(Value = "KrankenVollversicherung")]
        KrankenVollversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "KrankentagegeldAnspruch")]
        KrankentagegeldAnspruch,
        [System.Runtime.Serialization.EnumMember(Value = "PFLEGE_PFLEGERENTE_EIGENST_PERSONAL")]
        PFLEGE_PFLEGERENTE_EIGENST_PERSONAL,
        [System.Runtime.Serialization.EnumMember(Value = "Pflege")]
        Pflege,
        [System.Runtime.Serialization.EnumMember(Value = "Stationaer")]
        Stationaer,
        [System.Runtime.Serialization.EnumMember(Value = "StationaereWahlleistungenTarifGehobene1")]
        StationaereWahlleistungenTarifGehobene1,
        [System.Runtime.Serialization.EnumMember(Value = "StationametrHeilbehandlung")]
        StationametrHeilbehandlung,
        [System.Runtime.Serialization.EnumMember(Value = "Tagegeld")]
        Tagegeld,
        [System.Runtime.Serialization.EnumMember(Value = "TagegeldKrankenhausHeilbehandlung")]
        TagegeldKrankenhausHeilbehandlung,
        [System.Runtime.Serialization.EnumMember(Value = "VollstaendigenZALRORIXSchutzErhalten")]
        VollstaendigenZALRORIXSchutzErhalten,
        [System.Runtime.Serialization.EnumMember(Value = "Zahn")]
        Zahn,
        [System.Runtime.Serialization.EnumMember(Value = "Zahnzusatzversicherung")]
        Zahnzusatzversicherung,
        /// <summary>
        /// Zahnzusatzversicherung above is 38, so BedarfAusland = 39 continues without a gap; the
        /// unmarked members run through NurFamilie_13 at 51.
        /// </summary>
        BedarfAusland = 39,
        BedarfBhbAAWEigenanteil,
        BedarfKrankenhaustagegeld,
        BedarfOptionsrecht,
        BedarfPKV,
        BedarfPflege,
        BedarfStationaer,
        BedarfUnfall,
        BedarfVorsorge,
        BedarfZahnersatz,
        Kindertarif_aktiv,
        Kostenerstattungstarif,
        NurFamilie_13,
    }

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_WeitereBerechnungsgrundlage", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_WeitereBerechnungsgrundlage
    {
        [EnumMember(Value = "Netto_3")]
        Netto_3,

        [EnumMember(Value = "GoPTarife_GruppentarifeohneProvision_0")]
        GoPTarife_GruppentarifeohneProvision_0,
        [System.Runtime.Serialization.EnumMember(Value="Umlagesatz")]
        Umlagesatz,
        [System.Runtime.Serialization.EnumMember(Value="keine")]
        keine,
        [System.Runtime.Serialization.EnumMember(Value="GruppeI")]
        GruppeI,
        [System.Runtime.Serialization.EnumMember(Value="SummaryTarif")]
        SummaryTarif,
        /// <summary>
        /// SummaryTarif is 5 and GoP is set to 7, so no member has the value 6 and casting 6 to
        /// this enum yields an undefined value; Verguetungsanspruch is 8,
        /// VermittlerprovisionberuecksichtigungNetto 9 and unbekannt_00 10.
        /// </summary>
        GoP = 7,
        Verguetungsanspruch,
        VermittlerprovisionberuecksichtigungNetto,
        unbekannt_00,
    }

    public interface IBT_KrankenProduktErweiterung
    {
        /// <summary>
        /// Every AusVoreinstellungen flag in this interface is bool?, so null is a third state
        /// beside true and false, and the interface does not say which state a reader should
        /// assume.
        /// </summary>
        bool? ErgaenzungAusVoreinstellungen
        {
            get;
            set;
        }

        bool? StationaerAusVoreinstellungen
        {
            get;
            set;
        }

        /// <summary>
        /// Versichertengruppe and Versicherungsart hold one nullable value each, while the two
        /// Produktattribut lists can hold several values of their enums at once.
        /// </summary>
        BT_ST_KVEinzelFamilie? Versichertengruppe
        {
            get;
            set;
        }

        BT_ST_KVVersicherungart? Versicherungsart
        {
            get;
            set;
        }

        BT_List<BT_ST_KVVollProduktattribut> VollProduktattribut
        {
            get;
            set;
        }

        BT_EnumVorgabeBerechnungBasis VorgabeArt
        {
            get;
            set;
        }

        bool? VorsorgeAusVoreinstellungen
        {
            get;
            set;
        }

        bool? ZahnergaenzungAusVoreinstellungen
        {
            get;
            set;
        }

        bool? ZahnzusatzAusVoreinstellungen
        {
            get;
            set;
        }

        BT_List<BT_ST_KVZusatzProduktattribut> ZusatzProduktattribut
        {
            get;
            set;
        }

        bool? TagegeldTaAusVoreinstellungen
        {
            get;
            set;
        }

        bool? TagegeldTsAusVoreinstellungen
        {
            get;
            set;
        }

        bool? TagegeldTfAusVoreinstellungen
        {
            get;
            set;
        }

        bool? TagegeldKhtAusVoreinstellungen
        {
            get;
            set;
        }

        bool? OptionAusVoreinstellungen
        {
            get;
            set;
        }

        /// <summary>
        /// Berechnungsgrundlage and WeitereBerechnungsgrundlage below are separate nullable fields
        /// of different enum types, so a product can carry one, both or neither.
        /// </summary>
        BT_ST_Berechnungsgrundlage? Berechnungsgrundlage
        {
            get;
            set;
        }

        string Produktvariante
        {
            get;
            set;
        }

        BT_ST_WeitereBerechnungsgrundlage? WeitereBerechnungsgrundlage
        {
            get;
            set;
        }

        BT_List<BT_Beitragsentwicklung> Beitragsentwicklung
        {
            get;
            set;
        }

        BT_VersichertePersonenGruppe VersichertePersonenGruppe
        {
            get;
            set;
        }
    }

    public interface IBT_PartnerdatenErweiterung
    {
        /// <summary>
        /// bool?, so an unanswered question stays null rather than false.
        /// </summary>
        bool? VerbeamtungVorStichtag
        {
            get;
            set;
        }

        string Brillengestellnummer
        {
            get;
            set;
        }
    }

    /// <summary>
    /// WeitereBerechnungsgrundlage repeats the product-level field with the same enum, so a tariff
    /// can hold a value of its own next to the product's.
    /// </summary>
    public interface IBT_TarifErweiterung
    {
        BT_ST_WeitereBerechnungsgrundlage? WeitereBerechnungsgrundlage
        {
            get;
            set;
        }

        /// <summary>
        /// Both reimbursement percentages are int? with no range set by the interface; null means
        /// not given, not 0 percent.
        /// </summary>
        int? ErstattungsprozentsatzAmbulant
        {
            get;
            set;
        }

        int? ErstattungsprozentsatzStationaer
        {
            get;
            set;
        }

        string FinanzierungID
        {
            get;
            set;
        }

        BT_Dauer Karenzzeit
        {
            get;
            set;
        }

        BT_List<BT_BeitragNachAltersgruppe> BeitragNachAltersgruppe
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This and the Pflege extension below declare the same single decimal? member but remain
    /// separate interfaces, so code written for one does not accept the other; null means no
    /// SonstigerAbzug was given, which differs from 0.
    /// </summary>
    public interface IBT_UebertragungswertKrankenErweiterung
    {
        decimal? SonstigerAbzug
        {
            get;
            set;
        }
    }

    public interface IBT_UebertragungswertPflegeErweiterung
    {
        decimal? SonstigerAbzug
        {
            get;
            set;
        }
    }

    public interface IBT_UebertragungswerteErweiterung
    {
        /// <summary>
        /// A plain string; the interface sets no format or length.
        /// </summary>
        string KVNr
        {
            get;
            set;
        }
    }
}
