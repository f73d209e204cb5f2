/*
 * Fills a MELTENEX request package with one GrundDaten entry for each product node that the mapped
 * "Produkt_SHU" XPath selects in the BiPRO source. Bestuecke sets the shared tariff data for each
 * entry (company and category IDs, function group). It then passes each KinderUnfall and each
 * HandwerkerSchutz elementary product of that node to bestueckeMaja or bestueckeHandwerker. Both
 * helpers write into the same GrundDaten and its first NOT_LV_TARIFE element, so they must run
 * after that element exists.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using SYRIVO.MELTENEX;

namespace SYRIVO.Net.BL.MELTENEX
{
    /// <summary>
    /// Implementierung eines MELTENEX-Bestückers für den DopeFormSatz für Sonderhaftpflicht HO-Unfall
    /// </summary>
    public class BT_AVBSHUBestuecker : IAVBBestuecker
    {
        /// <summary>
        /// Bestückt ein MELTENEX-DatePaket für einen SonderHaftpflichtUnfall-Dope-Form-Satz
        /// </summary>
        /// <param name="_xpnQuelle">Interessante XML-Daten eines BiPRO440-Aufrufs</param>
        /// <param name="_daten">Ziel-MELTENEX-Paket</param>
        public void Bestuecke(XPathNavigator _xpnQuelle, AnfrageDaten _daten)
        {
            var vpXPath = XPathMap.Map["Verkaufsprodukt"].Eintrag.XPathes["Verkaufsprodukt"];

            // This XPath picks the product nodes; each node it matches becomes one GrundDaten
            // slot.
            var produktLatwXPath = XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_SHU"];

            string maja = @".//taa:Elementarprodukt[taa:Bezeichnung=""KinderUnfall""]";
            string elementarProdukteXPath = @"descendant-or-self::taa:Produkt[taa:Bezeichnung=""HandwerkerSchutz""]/taa:Elementarprodukt";
            
            var lLatwArts = _xpnQuelle.GetNodes(produktLatwXPath);

            // The array is sized from the node count before iterating, so index i stays within
            // bounds while the loop runs once per counted node.
            _daten.GrundDatenArray = new GrundDaten[lLatwArts.Count];
            var i = 0;

            while (lLatwArts.MoveNext())
            {
                var lArtNavi = lLatwArts.Current;

                if (_daten.GrundDatenArray[i] == null)
                    _daten.GrundDatenArray[i] = new GrundDaten();

                var grundDaten = _daten.GrundDatenArray[i];

                var ndaten = new NichtLVDaten();
                ndaten.Spez_calnedex = new CalneDexSpezTALNETIX();

                var compProv = lArtNavi.GetWert("taa:Versicherungsunternehmen/allgemein:Erweiterung/nvgallg:Konzerngesellschaft/text()");

                // Only the exact company text "GARANTA" gives KGID 13; any other value, including
                // an empty or missing one, gives 2.
                ndaten.KGID = compProv == "GARANTA" ? 13 : 2;

                ndaten.KATID = 71;


                grundDaten.FunkGruppe = "TALNETIX";
                // A single tariff element is stored, and the helpers below always address it as
                // NOT_LV_TARIFE[0].
                grundDaten.NOT_LV_TARIFE = new[] { ndaten };

                // KinderUnfall products are handled first; a HandwerkerSchutz product handled
                // after them overwrites the PIBs and tariff IDs but keeps every ArtID attribute
                // appended so far.
                var iterator = lArtNavi.GetNodes(maja);
                while (iterator.MoveNext())
                {
                    var elementarProduktNavigator = iterator.Current;
                    bestueckeMaja(elementarProduktNavigator, grundDaten);
                }

                // The same iterator variable is reused for a second query on the same product
                // node, so both queries search independently of each other.
                iterator = lArtNavi.GetNodes(elementarProdukteXPath);
                while (iterator.MoveNext())
                {
                    var elementarProduktNavigator = iterator.Current;
                    bestueckeHandwerker(elementarProduktNavigator, grundDaten);
                }

                i++;
            }
        }

        /// <summary>
        /// Adds the product's ArtID as a product attribute, then replaces the PIBs with one adult
        /// entry whose start date comes from taa:Beginn and whose premium comes from
        /// taa:Beitrag/taa:Betrag.
        /// </summary>
        private void bestueckeHandwerker(XPathNavigator elementarProduktNavigator, GrundDaten grundDaten)
        {
            var artId = elementarProduktNavigator.GetWert("komposit:ArtID/text()");

            var ndaten = grundDaten.NOT_LV_TARIFE[0];

            ndaten.Spez_calnedex.ProduktAttribute.Add(new MeltenexKeyValuePair<string, string> { Key = "ArtID", Value = artId });
            grundDaten.PIBs = new C_PIBs();
            grundDaten.PIBs.Produktinfos = new C_PIB[1];
            C_PIB pib = new C_PIB();

            var datum = elementarProduktNavigator.GetWert("taa:Beginn");


            // The start date is parsed with English culture and written twice: as day.month.year
            // text for display, and as eight yyyyMMdd digits for the numeric field.
            var versicherungsbeginn = string.Format("{0:dd.MM.yyyy}", DateTime.Parse(datum, new CultureInfo("EN")));
            var versicherungsbeginnCalneDex = string.Format("{0:yyyyMMdd}", DateTime.Parse(datum, new CultureInfo("EN")));

            grundDaten.sVersicherungsbeginn = versicherungsbeginn;
            // UInt64.Parse works because the yyyyMMdd text holds only digits.
            ndaten.Versicherungsbeginn = UInt64.Parse(versicherungsbeginnCalneDex);
            pib.Versicherungsbeginn = versicherungsbeginnCalneDex;
            pib.Waehrung = "EUR";
            string betrag = elementarProduktNavigator.GetWert("taa:Beitrag/taa:Betrag");
            double betr = 0;
            // Only a decimal point is allowed, so "12.5" parses to 12.5, while a sign, a thousands
            // separator or an empty value leaves betr at 0.
            double.TryParse(betrag, NumberStyles.AllowDecimalPoint, new CultureInfo("EN"), out betr);
            // German formatting gives a comma and two decimals, e.g. 12.5 becomes "12,50" and a
            // failed parse becomes "0,00".
            pib.Beitrag = string.Format(new CultureInfo("DE"), "{0:0.00}", betr);

            pib.Faelligkeit = "monatlich";
            pib.KAT_Index = 71;
            pib.Laufzeit = "3 Jahre";

            pib.Sub = "Erwachsener";


            grundDaten.PIBs.Produktinfos[0] = pib;

            // These tariff IDs belong to the adult product; bestueckeMaja sets 4 and 59 instead.
            ndaten.TarifAddArtID = 5;
            ndaten.TarifArtID = 63;
        }

        /// <summary>
        /// Works like bestueckeHandwerker for the child product, but the premium is not read from
        /// the source.
        /// </summary>
        private void bestueckeMaja(XPathNavigator elementarProduktNavigator, GrundDaten grundDaten)
        {
            var artId = elementarProduktNavigator.GetWert("komposit:ArtID/text()");

            var ndaten = grundDaten.NOT_LV_TARIFE[0];

            ndaten.Spez_calnedex.ProduktAttribute.Add(new MeltenexKeyValuePair<string, string> { Key = "ArtID", Value = artId });
            grundDaten.PIBs = new C_PIBs();
            grundDaten.PIBs.Produktinfos = new C_PIB[1];
            C_PIB pib = new C_PIB();
            var datum = elementarProduktNavigator.GetWert("taa:Beginn");

            var versicherungsbeginn = string.Format("{0:dd.MM.yyyy}", DateTime.Parse(datum, new CultureInfo("EN")));
            var versicherungsbeginnCalneDex = string.Format("{0:yyyyMMdd}", DateTime.Parse(datum, new CultureInfo("EN")));

            grundDaten.sVersicherungsbeginn = versicherungsbeginn;
            ndaten.Versicherungsbeginn = UInt64.Parse(versicherungsbeginnCalneDex);
            pib.Versicherungsbeginn = versicherungsbeginnCalneDex;
            pib.Waehrung = "EUR";

            // The child premium is a fixed German-formatted amount, whatever the source states.
            pib.Beitrag = "11,20";


            pib.Faelligkeit = "monatlich";
            pib.KAT_Index = 71;
            pib.Laufzeit = "3 Jahre";


            pib.Sub = "Kind";

            grundDaten.PIBs.Produktinfos[0] = pib;

            ndaten.TarifAddArtID = 4;
            ndaten.TarifArtID = 59;
        }

    }
}
