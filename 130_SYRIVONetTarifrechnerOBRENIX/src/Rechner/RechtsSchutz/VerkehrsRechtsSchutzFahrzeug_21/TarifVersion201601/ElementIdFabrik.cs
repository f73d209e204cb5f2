/*
 * Chooses the element ID for the vehicle traffic legal protection product from the Kennzeichenart,
 * which the constructor reads once from the Leistungsart data.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFahrzeug_21.TarifVersion201601
{
    /// <summary>
    /// Fabrik zur Bestimmung der benötigten ElementId
    /// </summary>
    internal class ElementIdFabrik : IElementIdFabrik
    {
        /// <summary>
        /// The field is nullable: when no Kennzeichenart is given, the comparison in
        /// BestimmeElementId is false and the result is 1011000.
        /// </summary>
        private BT_ST_KennzeichenartRechtsschutz? kennzeichenart;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="leistungsartDaten"></param>
        public ElementIdFabrik(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartDaten)
        {
            if(leistungsartDaten == null)
            {
              throw new ArgumentNullException("leistungsartDaten");   
            }

            kennzeichenart = leistungsartDaten.GetKennzeichenart();
        }

        /// <summary>
        /// Bestimmung ElementId
        /// </summary>
        /// <returns></returns>
        public int BestimmeElementId()
        {
            // Only this one Kennzeichenart maps to 1012000; every other value, as well as a
            // missing one, gives 1011000.
            if (kennzeichenart == BT_ST_KennzeichenartRechtsschutz.KraftleichtfahrzeugMitZulässigemGesamtgewichtVon41bis85Tonnen)
            {
                return 1012000;
            }
            else
            {
                return 1011000;
            }
        }
    }
}
