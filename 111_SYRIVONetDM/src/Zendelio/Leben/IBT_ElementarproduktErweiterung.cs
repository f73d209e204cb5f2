/*
 * Extra settings for an Elementarprodukt: nullable tariff and guarantee levels, Vorgabe
 * enumerations and flags. It also holds a serialized list of further product attributes, an index
 * portfolio and a Zuzahlung course.
 */
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_ElementarproduktErweiterung
    {
        //
        // Attribute
        // 
        [DataMember]
        int? Tarifstufe { get; set; }

        [DataMember]
        bool? UmstellungAufComfortBU { get; set; }

        [DataMember]
        bool? BeitragserhaltungsgarantieAusVoreinstellungen { get; set; }

        [DataMember]
        BT_ST_VorgabeRentenbeginn? VorgabeRentenbeginn { get; set; }

        [DataMember]
        BT_ST_VorgabeEndalterDauer? VorgabeEndalterDauer { get; set; }

        /// <summary>
        /// Beitragsgarantiestufe is an int level, and IBT_TopUeberschuss declares a member of the
        /// same name.
        /// </summary>
        [DataMember]
        int? Beitragsgarantiestufe { get; set; }

        [DataMember]
        BT_ST_VorgabeGarantierteErlebensfallleistung? VorgabeGarantierteErlebensfallleistung { get; set; }

        // Liste der möglichen weiterien Produktattribute
        [DataMember]
        BT_List<BT_ST_WeiteresProduktAttribut> WeiteresProduktAttribut { get; set; }

        /// <summary>
        /// IndexPortfolio and VerlaufZuzahlung are unmarked references. IBT_TopUeberschuss and
        /// IBT_ProduktErweiterung use the same types under the same names.
        /// </summary>
        BT_IndexPortfolio IndexPortfolio { get; set; }

        BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf> VerlaufZuzahlung { get; set; }
    }
}
