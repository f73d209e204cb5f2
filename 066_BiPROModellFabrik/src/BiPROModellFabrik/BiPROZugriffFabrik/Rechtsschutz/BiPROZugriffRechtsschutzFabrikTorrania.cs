/*
 * Builds a Torrania legal-protection product from the chosen traffic-protection type and
 * Leistungsart area, registers it with the sales product, and returns a new access object over its
 * Rechtsschutzversicherung.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BiPROModellFabrik.ProduktModell.Privat.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz;

namespace BiPROModellFabrik.BiPROZugriffFabrik.Rechtsschutz
{
    public class BiPROZugriffRechtsschutzFabrikTorrania
    {
        public static IBiPROZugriffRechtsschutzTorrania ErstelleProdukt(IBiPROZugriffVerkaufsprodukt vpZugriff, BT_ST_ArtVerkehrsrechtsschutz artVerkehrsrechtsschutz,
            BT_ST_LeistungsartBereich leistungsartBereich)
        {
            ProduktRechtsschutzTorrania produkt = new ProduktRechtsschutzTorrania();
            produkt.ArtVerkehrsrechtsschutz = artVerkehrsrechtsschutz;
            produkt.LeistungsartBereich = leistungsartBereich;
            // The Torrania product model builds the legal-protection object from the sales
            // product's TAA access and data.
            IBiPROZugriffRechtsschutzTorrania rechtsschutz = produkt.ErstelleProdukt(vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);

            // vorschaden
            rechtsschutz.AddVorschaden(vpZugriff);
            // Registration comes after the prior claims are added, so the product handed to
            // vpZugriff already carries them.
            vpZugriff.AddProdukt(rechtsschutz);  

            // The caller receives a new BiPROZugriffRechtsschutzTorrania built from
            // rechtsschutz.Rechtsschutzversicherung, not the instance passed to AddProdukt above.
            return new BiPROZugriffRechtsschutzTorrania(rechtsschutz.Rechtsschutzversicherung,
                vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);
        }
    }
}
