/*
 * Lists package variants for the Kraftfahrt namespace, mostly serialized under their own names.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    [Serializable()]
    [XmlTypeAttribute(TypeName = "STE_PaketErweitert", Namespace = "http://services.insurer.example/bipro/zendelio-kraftfahrt"), DataContract()]
    public enum BT_STE_PaketErweitert
    {
        [EnumMember(Value = "Komfort")]
        Komfort,
        
        [EnumMember(Value = "Kompakt")]
        Kompakt,
        
        [EnumMember(Value = "Flatrate")]
        Flatrate,
        
        [EnumMember(Value = "Mobil")]
        Mobil,
        
        [EnumMember(Value = "Torrania")]
        Torrania,
        
        [EnumMember(Value = "FahrerPlus")]
        FahrerPlus,
        
        /// <summary>
        /// Mobi is member 6 and distinct from Mobil at 3; their Values differ by one letter.
        /// </summary>
        [EnumMember(Value = "Mobi")]
        Mobi,
        
        /// <summary>
        /// This member serializes as "FHD" and the next as "OASE", not as their long names.
        /// </summary>
        [EnumMember(Value = "FHD")]
        FordHaendlerdienstHaftungsreduzierung_FHD,
        
        [EnumMember(Value = "OASE")]
        OnlineAntragsStreckE_OASE,
        
        [EnumMember(Value = "AktionFestpreistarif")]
        AktionFestpreistarif
    }
}
