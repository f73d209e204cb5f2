/*
 * Builds a dictionary that pairs XML namespace resource strings, as keys, with the matching
 * Namensraum resource strings, as values. It covers the same 27 Bipro and Nvg XML namespaces that
 * BT_XmlNamensraumPraefixMapping binds to prefixes, without its Xsi and Mime entries.
 */
using System.Collections.Generic;
using SYRIVO.Net.Global.Properties;

namespace SYRIVO.Net.Global.Serialisierung
{
    class BT_XmlNamensraumMapping
    {
        
        /// <summary>
        /// Builds a fresh dictionary on each call, so a caller may change its copy without
        /// affecting other callers.
        /// </summary>
        internal static Dictionary<string, string> xmlNamensraumNamensraumMapping()
        {
            // The collection initializer calls Add for each pair, so two resources with the same
            // key value make the call throw ArgumentException and a null key throws
            // ArgumentNullException; lookups use the default ordinal comparison, so keys match
            // only with exact case.
            return new Dictionary<string, string>() {
            { Resources.BiproKraftfahrtXmlNamensraum, Resources.BiproKraftfahrtNamensraum},
            { Resources.BiproFahrzeugXmlNamensraum, Resources.BiproFahrzeugNamensraum},
            { Resources.BiproKompositXmlNamensraum, Resources.BiproKompositNamensraum},
            { Resources.BiproHaftpflichtXmlNamensraum, Resources.BiproHaftpflichtNamensraum},
            { Resources.BiproKompositGewerbeXmlNamensraum, Resources.BiproKompositGewerbeNamensraum},
            { Resources.BiproLebenXmlNamensraum, Resources.BiproLebenNamensraum},
            { Resources.NvgLebenXmlNamensraum, Resources.NvgLebenNamensraum},
            { Resources.NvgAllgemeinXmlNamensraum, Resources.NvgAllgemeinNamensraum},
            { Resources.NvgTarifierungXmlNamensraum, Resources.NvgTarifierungNamensraum},
            { Resources.NvgKraftfahrtXmlNamensraum, Resources.NvgKraftfahrtNamensraum},
            { Resources.BiproAllgemeinXmlNamensraum, Resources.BiproAllgemeinNamensraum},
            { Resources.BiproTarifierungXmlNamensraum, Resources.BiproTarifierungNamensraum},
            { Resources.BiproUnfallXmlNamensraum, Resources.BiproUnfallNamensraum},
            { Resources.BiproDatentypenXmlNamensraum, Resources.BiproDatentypenNamensraum},
            { Resources.BiproPartnerXmlNamensraum, Resources.BiproPartnerNamensraum},
            { Resources.NvgPartnerXmlNamensraum, Resources.NvgPartnerNamensraum},
            { Resources.BiproKrankenXmlNamensraum, Resources.BiproKrankenNamensraum},
            { Resources.BiproSachenXmlNamensraum, Resources.BiproSachenNamensraum},
            { Resources.BiproSachXmlNamensraum, Resources.BiproSachNamensraum},
            { Resources.NvgKrankenXmlNamensraum, Resources.NvgKrankenNamensraum},
            { Resources.BiproAnalyseXmlNamensraum, Resources.BiproAnalyseNamensraum},
            { Resources.NvgUnfallXmlNamensraum, Resources.NvgUnfallNamensraum},
            { Resources.NvgRechtsschutzXmlNamensraum, Resources.NvgRechtsschutzNamensraum},
            { Resources.NvgSachenXmlNamensraum, Resources.NvgSachenNamensraum},
            { Resources.NvgHaftpflichtXmlNamensraum, Resources.NvgHaftpflichtNamensraum},
            { Resources.NvgKompositXmlNamensraum, Resources.NvgKompositNamensraum},
            { Resources.NvgSachXmlNamensraum, Resources.NvgSachNamensraum}
            };
        }
    }
}
