/*
 * Chooses a special path for single requests by inspecting the serialized transaction through
 * SourceNavigator. A foreign-travel health product is checked first, then an NPV tariff. Anything
 * else raises BT_MELTENEXBestueckerException. SourceNavigator must be set before Build is called,
 * and Druckstuecke before either special path runs.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System.Collections.Generic;
    using System.Xml.XPath;

    using SYRIVO.MELTENEX;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Zendelio.Kranken;

    public class EinzelAnforderungsBuilder
    {
        public Druckstueck[] Druckstuecke { get; set; }

        public XPathNavigator SourceNavigator { get; set; }

        public Druckstueck[] Build()
        {
            if (isKvAuslandsreise())
            {
                return sonderWegKvAuslandsreise();
            }
            if (isKvNPV())
            {
                return sonderWegKvNPV();
            }

            throw new BT_MELTENEXBestueckerException("keine Einzelanforderung buildbar");
        }

        private bool isKvAuslandsreise()
        {
            // True only when the text of ZusatzProduktattribut at this path equals
            // "Auslandsreisekrankenversicherung" exactly, case included.
            return SourceNavigator.GetWert("/allgemein:Geschaeftsvorgang/taa:Verkaufsprodukt/taa:Produkt/allgemein:Erweiterung/nvgkranken:ZusatzProduktattribut/text()")
                   == "Auslandsreisekrankenversicherung";
        }

        private bool isKvNPV()
        {
            // Matches a kranken:TarifID element with the text NPV anywhere in the document.
            return SourceNavigator.Exists("//kranken:TarifID[text()='NPV']");
        }

        private Druckstueck[] sonderWegKvNPV()
        {
            var result = new List<Druckstueck>();

            foreach (Druckstueck druckstueck in Druckstuecke)
            {
            }

            return result.ToArray();
        }

        private Druckstueck[] sonderWegKvAuslandsreise()
        {
            var result = new List<Druckstueck>();

            foreach (Druckstueck druckstueck in Druckstuecke)
            {
            }

            return result.ToArray();
        }
    }
}
