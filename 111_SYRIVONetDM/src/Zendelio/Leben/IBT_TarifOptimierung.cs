using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Settings and results of the tariff optimisation.
    /// </summary>
    public interface IBT_TarifOptimierung
    {
        /// <summary>   Tarifoptimierung vereinfacht für das VisualProgramming auf dem Client</summary>
        [DataMember]
        BT_ST_TopArt? ArtID { get; set; }

        /// <summary>   Beitragsaufteilung</summary>
        [DataMember]
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag Beitrag { get; set; }

        /// <summary>   Ausfinanzierungsart</summary>
        [DataMember]
        BT_ST_AusfinanzierungArt? AusfinanzierungArt { get; set; }

        /// <summary>   StichtagBeginn</summary>
        [DataMember]
        string Beginn { get; set; }

        /// <summary>   Konzerngesellschaft</summary>
        [DataMember]
        SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Konzerngesellschaft? Konzern { get; set; }

        /// <summary>   Tarifauswahl</summary>
        [DataMember]
        BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut> Produktattribut { get; set; }

        /// <summary>   Möglichkeiten zur Absenkung bei Rabatt</summary>
        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVarianteBasis Rabatt { get; set; }

        /// <summary>
        /// Death cover for all years.
        /// </summary>
        [DataMember]
        bool? TodAlleJahre { get; set; }

        /// <summary>Verkaufsproduktdatenbank-Datensatz ohne Zendelio-Bezug</summary>
        BT_List<BT_TarifArt> TarifAuswahl { get; set; }

        /// <summary>
        /// Annuitisation at reduced cost.
        /// </summary>
        [DataMember]
        bool? VerrentungKostenreduziert { get; set; }

        /// <summary>   Ziel der Tarifoptimierung</summary>
        [DataMember]
        BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart> Ziel { get; set; }

        /// <summary>   Liste der möglichen weiterien Produktattribute</summary>
        [DataMember]
        BT_List<BT_ST_WeiteresProduktAttribut> WeiteresProduktAttribut { get; set; }

        /// <summary>   Verrentung teildynamische Bonusrente</summary>
        [DataMember]
        bool? VerrentungTeildynamischeBonusrente { get; set; }
        
        /// <summary>   Ablauf der Rückdeckung - Auswahl linear/FIFO</summary>
        [DataMember]
        BT_ST_AblaufRueckdeckung? AblaufDerRueckdeckung { get; set; }

        /// <summary>
        /// Ranked results of the optimisation.
        /// </summary>
        [DataMember]
        BT_List<BT_TopErgebnis> Ergebnis { get; set; }

        /// <summary>
        /// Profit participation settings of the optimisation.
        /// </summary>
        [DataMember]
        BT_TopUeberschuss Ueberschuss { get; set; }

        /// <summary>   Vorgabe zur maximalen/minimalen Leistung</summary>
        BT_List<BT_ZusageVerlauf> Vorgabe { get; set; }

        /// <summary>
        /// Disability settings; no DataMember attribute.
        /// </summary>
        BT_TopBu Bu { get; set; }
    }
}
