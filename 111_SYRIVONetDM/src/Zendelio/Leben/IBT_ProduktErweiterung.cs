/*
 * Zendelio additions to a product: a serialized Risikoprofil plus unmarked links to Biene Maja
 * data, company product attributes, the ADG list, an extra Zuzahlung course, the optimizer result
 * and a Beitragsdepot. Only Risikoprofil carries [DataMember].
 */
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_ProduktErweiterung
    {
        //
        // Attribute
        //
        [DataMember]
        BT_ST_Risikoprofil? Risikoprofil { get; set; }

        // BestandsfKorrektur Bienen Maja
        BT_BieneMajaDaten BieneMajaDaten { get; set; }

        BT_FirmenProdukt FirmenProdukt { get; set; }

        BT_List<BT_ADG> ADG { get; set; }

        // zusätzliche Zuzahlung
        BT_List<SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf> VerlaufZuzahlung { get; set; }

        // Ergebnisdaten für den TarifOptimierer
        BT_Ergebnis Ergebnis { get; set; }

        BT_Beitragsdepot Beitragsdepot { get; set; }
    }
}
