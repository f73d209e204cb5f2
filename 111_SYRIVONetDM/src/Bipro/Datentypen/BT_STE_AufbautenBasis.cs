using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "STE_AufbautenBasis", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public enum BT_STE_AufbautenBasis
    {
        /// <summary>
        /// 00 - Grundstellung, ohne Angabe
        /// </summary>
        [EnumMember(Value = "00")]
        GrundstellungOhneAngabe_00,

        /// <summary>
        /// 01 - Aufzug (Bau/Schräg)/Möbel
        /// </summary>
        [EnumMember(Value = "01")]
        AufzugBauSchraegMoebel_01,
        
        /// <summary>
        /// 02 - Bootstransporter
        /// </summary>
        [EnumMember(Value = "02")]
        Bootstransporter_02,
        
        /// <summary>
        /// 03 - Fahrzeugbefoerderung KFZ
        /// </summary>
        [EnumMember(Value = "03")]
        FahrzeugBefoerderungKfz_03,
        
        /// <summary>
        /// 04 - Glastransporter
        /// </summary>
        [EnumMember(Value = "04")]
        Glastransporter_04,
        
        /// <summary>
        /// 05 - Kabeltransporter
        /// </summary>
        [EnumMember(Value = "05")]
        Kabeltransporter_05,
        
        /// <summary>
        /// 06 - Langmaterial/Nachlaeufer
        /// </summary>
        [EnumMember(Value = "06")]
        LangmaterialNachlaeufer_06,
        
        /// <summary>
        /// 07 - Pferde/Tier/Viehtransporter
        /// </summary>
        [EnumMember(Value = "07")]
        PferdeTierViehtransporter_07,
        
        /// <summary>
        /// 08 - Sportgeraete
        /// </summary>
        [EnumMember(Value = "08")]
        Sportgeraete_08,
        
        /// <summary>
        /// 09 - Verkehrsleittafel/Warnsignal
        /// </summary>
        [EnumMember(Value = "09")]
        VerkehrsleittafelWarnsignal_09,
        
        /// <summary>
        /// 10 - Plane und Spriegel
        /// </summary>
        [EnumMember(Value = "10")]
        PlaneUndSpriegel_10,
        
        /// <summary>
        /// 11 - Plane und Spriegel + Ladegeraet
        /// </summary>
        [EnumMember(Value = "11")]
        PlaneUndSpriegelLadegeraet_11,
        
        /// <summary>
        /// 15 - Fuer Wechselaufbauten (ATL)
        /// </summary>
        [EnumMember(Value = "15")]
        FuerWechselaufbautenATL_15,
        
        /// <summary>
        /// 16 - Tieflader
        /// </summary>
        [EnumMember(Value = "16")]
        Tieflader_16,
        
        /// <summary>
        /// 20 - Kipper
        /// </summary>
        [EnumMember(Value = "20")]
        Kipper_20,
        
        /// <summary>
        /// 21 - Kipper + Ladegeraet
        /// </summary>
        [EnumMember(Value = "21")]
        KipperLadegeraet_21,
        
        /// <summary>
        /// 22 - Kippmulde
        /// </summary>
        [EnumMember(Value = "22")]
        Kippmulde_22,
        
        /// <summary>
        /// 23 - Abrollbehaelter
        /// </summary>
        [EnumMember(Value = "23")]
        Abrollbehaelter_23,
        
        /// <summary>
        /// 30 - Geschlossener Kasten
        /// </summary>
        [EnumMember(Value = "30")]
        GeschlossenerKasten_30,
        
        /// <summary>
        /// 35 - Geschlossener Kasten
        /// </summary>
        [EnumMember(Value = "35")]
        GeschlossenerKasten_35,
        
        /// <summary>
        /// 40 - Geschlossener Kasten
        /// </summary>
        [EnumMember(Value = "40")]
        GeschlossenerKasten_40,
        
        /// <summary>
        /// 41 - Geschlossener Kasten
        /// </summary>
        [EnumMember(Value = "41")]
        GeschlossenerKasten_41,
        
        /// <summary>
        /// 45 - Offener Kasten
        /// </summary>
        [EnumMember(Value = "45")]
        OffenerKasten_45,
        
        /// <summary>
        /// 46 - Offener Kasten + Ladegeraet
        /// </summary>
        [EnumMember(Value = "46")]
        OffenerKastenLadegeraet_46,
        
        /// <summary>
        /// 47 - Plattform
        /// </summary>
        [EnumMember(Value = "47")]
        Plattform_47,
        
        /// <summary>
        /// 48 - Plattform + Ladegeraet
        /// </summary>
        [EnumMember(Value = "48")]
        PlattformLadegeraet_48,
        
        /// <summary>
        /// 50 - Tank-/Silofahrzeug
        /// </summary>
        [EnumMember(Value = "50")]
        TankSilofahrzeug_50,
        
        /// <summary>
        /// 51 - Wechseltank
        /// </summary>
        [EnumMember(Value = "51")]
        Wechseltank_51,
        
        /// <summary>
        /// 60 - Selbstlader + Ladegeraet fuer
        /// </summary>
        [EnumMember(Value = "60")]
        SelbstladerLadegeraetFuer_60,
        
        /// <summary>
        /// 70 - Betontransportmischer
        /// </summary>
        [EnumMember(Value = "70")]
        Betontransportmischer_70,
        
        /// <summary>
        /// 71 - Asphalt-/Teerkocher/Pfannen-Ausbau
        /// </summary>
        [EnumMember(Value = "71")]
        AsphaltTeerKocherUnd_71,
        
        /// <summary>
        /// 72 - Betonmischer
        /// </summary>
        [EnumMember(Value = "72")]
        Betonmischer_72,
        
        /// <summary>
        /// 73 - Beton-Estrich-Hochdruck
        /// </summary>
        [EnumMember(Value = "73")]
        BetonEstrichHochdruck_73,
        
        /// <summary>
        /// 74 - Dampf-/Sandstrahl-/Reiniger
        /// </summary>
        [EnumMember(Value = "74")]
        DampfSandstrahlReiniger_74,
        
        /// <summary>
        /// 75 - Foerderband-/Siebanlage
        /// </summary>
        [EnumMember(Value = "75")]
        FoerderbandSiebanlage_75,
        
        /// <summary>
        /// 76 - Hebebuehne
        /// </summary>
        [EnumMember(Value = "76")]
        Hebebuehne_76,
        
        /// <summary>
        /// 77 - Kompressor
        /// </summary>
        [EnumMember(Value = "77")]
        Kompressor_77,
        
        /// <summary>
        /// 78 - Kran/Turmdrehkran
        /// </summary>
        [EnumMember(Value = "78")]
        KranTurmdrehkran_78,
        
        /// <summary>
        /// 79 - Markierungsmaschine fuer
        /// </summary>
        [EnumMember(Value = "79")]
        MarkierungsmaschineFuer_79,
        
        /// <summary>
        /// 80 - Schweissgeraet/Generator
        /// </summary>
        [EnumMember(Value = "80")]
        SchweissgeraetGenerator_80,
        
        /// <summary>
        /// 81 - Siloentleer-/ Geblaese
        /// </summary>
        [EnumMember(Value = "81")]
        Siloentleergeblaese_81,
        
        /// <summary>
        /// 82 - Stromaggregat/Netzersatzanlage
        /// </summary>
        [EnumMember(Value = "82")]
        StromaggregatNetzersatzanlage_82,
        
        /// <summary>
        /// 83 - Winde fuer Kabel-Seil-Ausbau
        /// </summary>
        [EnumMember(Value = "83")]
        WindeFuerKabelSeilAusbau_83,
        
        /// <summary>
        /// 90 - Sonstige
        /// </summary>
        [EnumMember(Value = "90")]
        Sonstige_90,
        
        /// <summary>
        /// 92 - Sonstige Aufbauten + Ladegeraet
        /// </summary>
        [EnumMember(Value = "92")]
        SonstigeAufbautenLadegeraet_92,
        
        /// <summary>
        /// 93 - ohne fest installiertes
        /// </summary>
        [EnumMember(Value = "93")]
        OhneFestInstalliertes_93,
        
        /// <summary>
        /// 94 - mit fest installiertem
        /// </summary>
        [EnumMember(Value = "94")]
        MitFestInstalliertem_94,
        
        /// <summary>
        /// 99 - Freitext
        /// </summary>
        [EnumMember(Value = "99")]
        Freitext_99,
    }
}
