/*
 * Supplies an XmlNamespaceManager preloaded with prefixes for the Bipro and Nvg XML namespaces
 * plus the Xsi and Mime namespaces, all read from resources. Callers can hand it to XPath methods
 * such as SelectNodes so that prefixed names in their expressions resolve.
 */
using System.Xml;
using SYRIVO.Net.Global.Properties;
namespace SYRIVO.Net.Global.Serialisierung
{
    public class BT_XmlNamensraumPraefixMapping
    {
        /// <summary>
        /// Liefert ein vollständiges Namespace-Mapping
        /// </summary>
        public static XmlNamespaceManager LiefereStandardMapping()
        {
            // A new manager with its own NameTable on each call, so callers can add namespaces or
            // push scopes without changing anyone else's mapping.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
            // Registers 29 prefix and namespace pairs: 15 Bipro, 12 Nvg, then Xsi and Mime. A null
            // prefix or namespace resource makes AddNamespace throw ArgumentNullException, so a
            // missing resource value fails here rather than in a later query.
            nsmgr.AddNamespace(Resources.BiproAllgemeinPraefix, Resources.BiproAllgemeinXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproAnalysePraefix, Resources.BiproAnalyseXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproDatentypenPraefix, Resources.BiproDatentypenXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproFahrzeugPraefix, Resources.BiproFahrzeugXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproKompositGewerbePraefix, Resources.BiproKompositGewerbeXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproKompositPraefix, Resources.BiproKompositXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproHaftpflichtPraefix, Resources.BiproHaftpflichtXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproKraftfahrtPraefix, Resources.BiproKraftfahrtXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproKrankenPraefix, Resources.BiproKrankenXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproLebenPraefix, Resources.BiproLebenXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproPartnerPraefix, Resources.BiproPartnerXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproTarifierungPraefix, Resources.BiproTarifierungXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproUnfallPraefix, Resources.BiproUnfallXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproSachenPraefix, Resources.BiproSachenXmlNamensraum);
            nsmgr.AddNamespace(Resources.BiproSachPraefix, Resources.BiproSachXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgAllgemeinPraefix, Resources.NvgAllgemeinXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgKraftfahrtPraefix, Resources.NvgKraftfahrtXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgKrankenPraefix, Resources.NvgKrankenXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgLebenPraefix, Resources.NvgLebenXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgPartnerPraefix, Resources.NvgPartnerXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgTarifierungPraefix, Resources.NvgTarifierungXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgUnfallPraefix, Resources.NvgUnfallXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgRechtsschutzPraefix, Resources.NvgRechtsschutzXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgSachenPraefix, Resources.NvgSachenXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgHaftpflichtPraefix, Resources.NvgHaftpflichtXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgKompositPraefix, Resources.NvgKompositXmlNamensraum);
            nsmgr.AddNamespace(Resources.NvgSachPraefix, Resources.NvgSachXmlNamensraum);
            // An XPath expression that uses a prefix not registered in this manager fails with an
            // exception, so every prefix used in queries needs a pair here.
            nsmgr.AddNamespace(Resources.XsiXmlPraefix, Resources.XsiXmlNamensraum);
            nsmgr.AddNamespace(Resources.MimeXmlPraefix, Resources.MimeXmlNamensraum);
            return nsmgr;
        }
    }
}
