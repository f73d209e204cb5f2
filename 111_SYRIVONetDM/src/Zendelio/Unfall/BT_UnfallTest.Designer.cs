namespace SYRIVO.Net.DM.Zendelio.Unfall
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.DB;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    
    public interface IBT_UnfallTest
    {
        System.Nullable<bool> Testfrage
        {
            get;
            set;
        }
    }
    
    [Serializable()]
    [XmlType(TypeName="STE_DeckungErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    [DataContract()]
    public enum BT_STE_DeckungErweitert
    {
        
        [EnumMember(Value="0310")]
        UnfallRente_0310,
        
        [EnumMember(Value="0311")]
        UnfallSchutzbrief_0311,
        
        [EnumMember(Value="0312")]
        UnfallRehaPlusMitManagementKinder_0312,
        
        [EnumMember(Value="0313")]
        UnfallRehaPlusMitManagementErwachsene_0313,
        
        [EnumMember(Value="0314")]
        UnfallRehaPlus_0314,
        
        [EnumMember(Value="0315")]
        TopSchutz_0315,
        
        [EnumMember(Value="0316")]
        SofortServiceUnfall_0316,

        [EnumMember(Value="0317")]
        FamilienSchutzBrief_0317,
        
        [EnumMember(Value="0318")]
        UnfallKundenPlusMobil_0318,
        
        [EnumMember(Value="0319")]
        UnfallTorraniaBasis_0319,
        
        [EnumMember(Value="0320")]
        UnfallTorraniaComfort_0320,
        
        [EnumMember(Value="0321")]
        StationaereZusatzversicherung_0321,
        
        [EnumMember(Value="0322")]
        KomfortPlus_0322,
        
        [EnumMember(Value="0323")]
        SofortServiceKinder_0323,
        
        [EnumMember(Value="KomplettSchutz")]
        KomplettSchutz,
        
        [EnumMember(Value="Oberschenkelhalsbruch")]
        Oberschenkelhalsbruch,
        
        [EnumMember(Value="Verletzungsgeld")]
        Verletzungsgeld,
    }
    
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="STE_PaketErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    public enum BT_STE_PaketErweitert
    {
        
        [EnumMember(Value="Komfort")]
        Komfort,
        
        [EnumMember(Value="Kompakt")]
        Kompakt,
        
        [EnumMember(Value="Mobil")]
        Mobil,
        
        [EnumMember(Value="Torrania")]
        Torrania,
        
        [EnumMember(Value="HandwerkerSchutz")]
        HandwerkerSchutz,
        
        [EnumMember(Value="BieneMajaKompakt")]
        BieneMajaKompakt,
        
        [EnumMember(Value="SportbootUnfallSchutz")]
        SportbootUnfallSchutz,
        
        [EnumMember(Value="ReitsportUnfallSchutz")]
        ReitsportUnfallSchutz,
        
        [EnumMember(Value="StationaereZusatzversicherungBeiUnfall")]
        StationaereZusatzversicherungBeiUnfall,
    }
    
    [Serializable()]
    [XmlType(TypeName="STE_BeitragErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    [DataContract()]
    public enum BT_STE_BeitragErweitert
    {
        
        [EnumMember(Value="SummenabhaengigerGrundbeitragVP")]
        SummenabhaengigerGrundbeitragVP,
    }
    
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="STE_VersicherungssummeOderLeistungErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    public enum BT_STE_VersicherungssummeOderLeistungErweitert
    {
        
        [EnumMember(Value="Leistungsbeispiel")]
        Leistungsbeispiel,
    }
    
    [Serializable()]
    [XmlType(TypeName="STE_KonditionErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    [DataContract()]
    public enum BT_STE_KonditionErweitert
    {
        
        [EnumMember(Value="Reiter")]
        Reiter,
        
        [EnumMember(Value="Risiko")]
        Risiko,
        
        [EnumMember(Value="Heilberuf")]
        Heilberuf,
    }
    
    [Serializable()]
    [XmlType(TypeName="STE_VarianteErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    [DataContract()]
    public enum BT_STE_VarianteErweitert
    {
        
        [EnumMember(Value="59")]
        BieneMajaKompakt_59,
        
        [EnumMember(Value="63")]
        HandwerkerSchutz_63,
        
        [EnumMember(Value="16")]
        ErwachseneKinderVonMitarbeitern_16,
        
        [EnumMember(Value="21")]
        AuszubildendenTarif_21,
    }
    
    [Serializable()]
    [XmlType(TypeName="STE_LeistungSchluesselErweitert", Namespace="http://services.insurer.example/bipro/zendelio-unfall")]
    [DataContract()]
    public enum BT_STE_LeistungSchluesselErweitert
    {
        
        [EnumMember(Value="1")]
        Progression100_1,
        
        [EnumMember(Value="2")]
        Progression225_2,
        
        [EnumMember(Value="4")]
        Progression250_4,
        
        [EnumMember(Value="5")]
        Progression350_5,
        
        [EnumMember(Value="7")]
        Progression375_7,
        
        [EnumMember(Value="8")]
        Progression500_8,
        
        [EnumMember(Value="10")]
        Progression525_10,
        
        [EnumMember(Value="3")]
        Progression225M_3,
        
        [EnumMember(Value="6")]
        Progression350M_6,
        
        [EnumMember(Value="9")]
        Progression500M_9,
        
        [EnumMember(Value="11")]
        Progression1000_11,
    }
}
