/*
 * Decides how MELTENEX is driven for a group of document requests and whether a business
 * transaction needs a PDF. GetAnsteuerungsArt ORs the flags PdfNotwendig and Gruppenstruktur
 * together from the first document ID of each request. The private helpers parse the transaction
 * XML string again on each call and query it with the standard namespace mapping.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.MELTENEX
{
    using static SYRIVO.MELTENEX.Enumerationen;
    using SYRIVO.Net.Global.Serialisierung;

    public static class BT_AnforderungsEntscheider
    {
        /// <summary>
        /// An empty group returns NichtAnSteuern. A request without any document ID throws, even if
        /// a later request would have matched.
        /// </summary>
        public static AnsteuerungsArt GetAnsteuerungsArt(IGrouping<string, BT_Dokumentanforderung> _dokumentAnforderungen, string _geschaeftsvorgang)
        {
            if (_dokumentAnforderungen == null) throw new ArgumentNullException("_dokumentAnforderungen");

            var ret = AnsteuerungsArt.NichtAnSteuern;

            foreach (var da in _dokumentAnforderungen)
            {
                if (da.DokumentID == null || da.DokumentID.Count < 1)
                    throw new BT_ProxyException("Dokumentanforderung enthält keine Dokumente");


                // Only the first ID of each request is evaluated; further IDs are ignored.
                var dokumentenID = da.DokumentID.First();

                if (!da.Dokumentquelle.HasValue) continue;
                
                // Requests from any other source, or with no source, add no flag.
                if (da.Dokumentquelle.Value != BT_ST_Dokumentquelle.A_Dokumentenanforderung) continue;

                if (BT_Enumerationen.SeitenID.SeitenID70.ToString() == dokumentenID || BT_Enumerationen.SeitenID.SeitenID13.ToString() == dokumentenID)
                {
                    ret |= AnsteuerungsArt.PdfNotwendig;
                }

                // Only pages 69, 81 and 84 can add the group flag; pages 70 and 13 have already
                // added the PDF flag above.
                if (!(BT_Enumerationen.SeitenID.SeitenID69.ToString() == dokumentenID ||
                      BT_Enumerationen.SeitenID.SeitenID81.ToString() == dokumentenID ||
                      BT_Enumerationen.SeitenID.SeitenID84.ToString() == dokumentenID))
                    continue;

                // Ausnahme für MELTENEX-Gruppenstruktur // Abfrage wegen Produkt AuslandsreiseKrankenVersicherung vs XML-Berechnung AKV
                if (!IsAuslandsreiseKranken(_geschaeftsvorgang))
                    // Ausnahme für MELTENEX-Gruppenstruktur // Abfrage wegen Produkt NPV
                    IsKvNPV(_geschaeftsvorgang);

                // Gruppenstruktur is set as soon as the transaction holds a kranken:TarifID whose
                // text differs from 'NPVxxx'; a TarifID without a text node does not count.
                if (!IsGroupNecessary(_geschaeftsvorgang)) continue;

                ret |= AnsteuerungsArt.Gruppenstruktur; // D.h. ev. Reste der alten Gruppenstruktur werden mit zurückgegeben
            }

            return ret;
        }

        /// <summary>
        /// Returns true as soon as any request's first document ID is not page 13. It returns false
        /// when all of them are page 13 or when there are no requests.
        /// </summary>
        public static bool GetPdfNotwendig(BT_Geschaeftsvorgang _geschaeftsVorgang)
        {
            if (_geschaeftsVorgang == null)
                throw new ArgumentNullException("_geschaftsVorgang");

            var pdfNotwendig = false;

            foreach (var dokumentAnforderung in _geschaeftsVorgang.Dokumentanforderung)
            {
                if (BT_Enumerationen.SeitenID.SeitenID13.ToString() == dokumentAnforderung.DokumentID[0]) continue;
                pdfNotwendig = true;
                break;
            }
            return pdfNotwendig;
        }

        private static bool IsAuslandsreiseKranken(string _geschaeftsvorgang)
        {
            var d = new XmlDocument();
            // Clearing the resolver keeps the parser from loading external resources named in the
            // XML.
            d.XmlResolver = null;
            d.LoadXml(_geschaeftsvorgang);
            var nsmgr = BT_XmlNamensraumPraefixMapping.LiefereStandardMapping();
            var xpath = d.CreateNavigator();
            xpath.SetNspm(nsmgr);
            // Matches only a product extension whose ZusatzProduktattribut text is exactly
            // 'Auslandsreisekrankenversicherung'.
            var ret = xpath.Exists("/allgemein:Geschaeftsvorgang/taa:Verkaufsprodukt/taa:Produkt/allgemein:Erweiterung[nvgkranken:ZusatzProduktattribut/text()='Auslandsreisekrankenversicherung']");
            return ret;
        }


        private static bool IsKvNPV(string _geschaeftsvorgang)
        {
            var d = new XmlDocument();
            d.XmlResolver = null;
            d.LoadXml(_geschaeftsvorgang);
            var nsmgr = BT_XmlNamensraumPraefixMapping.LiefereStandardMapping();
            var xpath = d.CreateNavigator();
            xpath.SetNspm(nsmgr);
            var ret = xpath.Exists("//kranken:TarifID [text()='NPV']");
            return ret;
        }


        private static bool IsGroupNecessary(string _geschaeftsvorgang)
        {
            var d = new XmlDocument();
            d.XmlResolver = null;
            d.LoadXml(_geschaeftsvorgang);
            var nsmgr = BT_XmlNamensraumPraefixMapping.LiefereStandardMapping();
            var xpath = d.CreateNavigator();
            xpath.SetNspm(nsmgr);
            var ret = xpath.GetCount("//kranken:TarifID[text()!='NPVxxx']") > 0;
            return ret;
        }
    }
}
