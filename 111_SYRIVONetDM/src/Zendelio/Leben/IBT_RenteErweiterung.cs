/*
 * Pension extensions: chance/risk class, earliest and latest Rentenbeginn, and unmarked links to
 * Basisrente presets and survivor benefit.
 */
using System;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_RenteErweiterung
    {
        //
        // Attribute
        // 
        [DataMember]
        BT_ST_ChanceRisikoKlasse? ChanceRisikoKlasse { get; set; }

        /// <summary>
        /// Both start dates are independent nullable DateTime values, and the contract does not
        /// enforce that the earliest date comes before the latest.
        /// </summary>
        [DataMember]
        DateTime? Rentenbeginn_fruehestens_DateTime { get; set; }

        [DataMember]
        DateTime? Rentenbeginn_spaetestens_DateTime { get; set; }

        // Mögliche Vorgaben der Basisrenten
        BT_BasisRenteDaten BasisRenteDaten { get; set; }

        BT_Hinterbliebenenversorgung Hinterbliebenenversorgung { get; set; }
    }
}
