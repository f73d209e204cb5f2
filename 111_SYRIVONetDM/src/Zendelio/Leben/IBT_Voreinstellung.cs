/*
 * Preset switches: a flat set of nullable flags plus the UmfangAusgabe string, with every member
 * marked [DataMember]. Each member stands alone, and nothing in this interface makes one depend on
 * another.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Voreinstellung
    {
        [DataMember]
        bool? Ablaufmanagement { get; set; }

        /// <summary>
        /// AngebotMitBerufseingabe, AngebotMitBerufseingabeMVP, AngebotMitWeiterenBerufsangaben and
        /// AngebotMitWeitereBerufseingabeMPV are four separate flags, so match their names exactly.
        /// </summary>
        [DataMember]
        bool? AngebotMitBerufseingabe { get; set; }

        [DataMember]
        bool? WeiterePersonMitversichern { get; set; }

        [DataMember]
        bool? BUZ { get; set; }

        [DataMember]
        bool? BUZVersorger { get; set; }

        [DataMember]
        bool? FRV_Kombi { get; set; }

        [DataMember]
        bool? Inflationsbetrachtung { get; set; }

        [DataMember]
        bool? KrankenSchutz { get; set; }

        [DataMember]
        bool? ManuellerRisikozuschlag { get; set; }

        [DataMember]
        bool? PflegeOption { get; set; }

        [DataMember]
        bool? RisikoUndFondsfinder { get; set; }

        [DataMember]
        bool? ScanAntrag { get; set; }

        [DataMember]
        bool? SH { get; set; }

        [DataMember]
        bool? SteuerfinanzierteBasisrente { get; set; }

        [DataMember]
        bool? TA6 { get; set; }

        [DataMember]
        bool? Todesfallschutz { get; set; }

        [DataMember]
        bool? UnfallSchutz { get; set; }

        [DataMember]
        bool? AngebotMitBerufseingabeMVP { get; set; }
        
        [DataMember]
        bool? EinstiegAngebotPlus { get; set; }

        /// <summary>
        /// UmfangAusgabe is the only member that is not a flag, and it is a free string.
        /// </summary>
        [DataMember]
        string UmfangAusgabe { get; set; }

        [DataMember]
        bool? NESZ { get; set; }

        [DataMember]
        bool? AngebotMitWeiterenBerufsangaben { get; set; }

        [DataMember]
        bool? AngebotMitWeitereBerufseingabeMPV { get; set; }        
    }
}
