/*
 * Builds a fixed legal-protection insurance product (Rechtsschutz) with preset values and wraps
 * it, together with the sales product's TAA access and data, in a BiPROZugriffRechtsschutz.
 * ErstelleProdukt fills the product fields. It then calls ErzeugeBeitrag once for the product and
 * once for each of the two Leistungsart areas, and ErzeugeSelbstbeteiligung once, so each of these
 * gets its own new object. Apart from the package and the start time, every product value is fixed
 * here.
 */
using System;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Tarifierung;
using BT_EnumVarianteErweitert = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert;

namespace BiPROModellFabrik.BiPROZugriffFabrik.Rechtsschutz
{
    public class BiPROZugriffRechtsschutzFabrik
    {
        /// <summary>
        /// vpZugriff is read only at the end, after the product is complete, so a null vpZugriff
        /// fails on the return line with a NullReferenceException.
        /// </summary>
        public static IBiPROZugriffRechtsschutz ErstelleProdukt(IBiPROZugriffVerkaufsprodukt vpZugriff, BT_EnumPaketErweitert paket, bool willkommensBonus)
        {
            var product = new BT_Rechtsschutzversicherung();

            product.WeitereSparte = BT_ST_WeitereSparte.Rechtsschutz_070;
            // A null package falls back to NRVPlus; any other value is taken as given.
            product.Paket = paket == null ? BT_EnumPaketErweitert.NRVPlus : paket;
            product.Bezeichnung = "RS-1";
            product.Dauer = new BT_Dauer() { LaufzeitJahre = 1 };
            // This is the local clock time at the moment of the call, so products built at
            // different moments differ in their start.
            product.Beginn_DateTime = DateTime.Now;
            product.Tarifjahr = 201601;
            product.Variante = BT_EnumVarianteErweitert.Honorartarife_H;
            product.Produkteigenschaft = null;
            product.Versichertenkreis = BT_ST_Versichertenkreis.Selbststaendige;

            product.Beitrag.Add(ErzeugeBeitrag());

            product.Selbstbeteiligung.Add(ErzeugeSelbstbeteiligung());

            // A surcharge/discount condition with value 10, unit Prozent_10 and category Abschlag.
            BT_Kondition carreerBonus = new BT_Kondition();
            carreerBonus.ArtID = SYRIVO.Net.DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert.SonderZuAbschlag;
            carreerBonus.Wert = 10;
            carreerBonus.Werteinheit = BT_ST_Werteinheit.Prozent_10;
            carreerBonus.KategorieID = BT_EnumKategorieIDBasis.Abschlag;

            product.Kondition.Add(carreerBonus);

            // This Kondition type comes from the Komposit enum, while the one above comes from the
            // Tarifierung enum; the fully qualified names choose between the two enums of the same
            // name.
            BT_Kondition familienSchutz = new BT_Kondition() { ArtID = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert.FamilienSchutz };
            product.Kondition.Add(familienSchutz);

            var laufendeRechtsberatung = new BT_LeistungsartBereich();
            laufendeRechtsberatung.LeistungsartBereich = BT_ST_LeistungsartBereich.LaufendeRechtsberatung;
            laufendeRechtsberatung.Beitrag.Add(ErzeugeBeitrag());
            product.Elementarprodukt.Add(laufendeRechtsberatung);

            // The second Elementarprodukt area is Verkehr and, like the first, gets its own newly
            // built Beitrag.
            var straf = new BT_LeistungsartBereich();
            straf.LeistungsartBereich = BT_ST_LeistungsartBereich.Verkehr;
            straf.Beitrag.Add(ErzeugeBeitrag());
            product.Elementarprodukt.Add(straf);

            return new BiPROZugriffRechtsschutz(product, vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);
        }

        /// <summary>
        /// Returns a new annual total premium in euros with one insurance-tax entry at rate 19.
        /// Each call yields a separate object, so changing one Beitrag leaves the others untouched.
        /// </summary>
        private static BT_Beitrag ErzeugeBeitrag()
        {
            BT_Beitrag beitrag = new BT_Beitrag()
            {
                ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1,
            };
            beitrag.Steuer.Add(new BT_Steuer()
            {
                Satz = 19,
                ArtID = BT_ST_Steuerart.Versicherungsteuer_1,
            });
            return beitrag;
        }

        private static BT_Selbstbeteiligung ErzeugeSelbstbeteiligung()
        {
            // A flat deductible of 150.00 euros, newly created on each call.
            BT_Selbstbeteiligung selbstbeteiligung = new BT_Selbstbeteiligung();
            selbstbeteiligung.ArtID = BT_EnumSelbstbeteiligungBasis.PauschaleSelbstbeteiligung_01;
            selbstbeteiligung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
            selbstbeteiligung.Wert = 150.00M;
            return selbstbeteiligung;
        }
    }
}
