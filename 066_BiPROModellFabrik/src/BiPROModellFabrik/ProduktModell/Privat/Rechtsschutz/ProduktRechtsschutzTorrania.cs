using BiPROModellFabrik.Modell.Fabrik.Komposit;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;

namespace BiPROModellFabrik.ProduktModell.Privat.Rechtsschutz
{
    /// <summary>
    /// Modell zum Befuellen des Durchstichformular und des BiPROModelles Rechtsschutz für das Produkt Torrania
    /// </summary>
    public class ProduktRechtsschutzTorrania : ProduktRechtsschutz<IBiPROZugriffRechtsschutzTorrania>
    {
        /// <summary>
        /// Auswählen, ob ArtVerkehrsrechtsschutz im BT_Rechtsschutzversicherung erzeugt werden soll oder nicht
        /// </summary>
        public BT_ST_ArtVerkehrsrechtsschutz ArtVerkehrsrechtsschutz { get; set; }

        /// <summary>
        /// Auswählen, ob LeistungsartBereich im BT_Rechtsschutzversicherung erzeugt werden soll oder nicht
        /// </summary>
        public BT_ST_LeistungsartBereich LeistungsartBereich { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProduktRechtsschutzTorrania()
        {
        }

        /// <summary>
        /// Gibt das von der Schnittstelle erzeugte Produkt zurück
        /// </summary>
        /// <param name="taaZugriff">Taa Zugriff</param>
        /// <param name="verkaufsprodukt">Verkaufsprodukt</param>
        /// <returns></returns>
        public override IBiPROZugriffRechtsschutzTorrania ErstelleProdukt(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
        {
            // The product is built on a fresh, empty legal-protection object;
            // ArtVerkehrsrechtsschutz and LeistungsartBereich are not read in this method.
            IBiPROZugriffRechtsschutzTorrania produkt = new OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz.BiPROZugriffRechtsschutzTorrania(new BT_Rechtsschutzversicherung(), taaZugriff, verkaufsprodukt);
            // Values are written into the new object only after the access wrapper owns it, so
            // they land in the returned product.
            FügeWerteZuBiPROModellHinzu(produkt.Rechtsschutzversicherung);

            return produkt;
        }
    }
}
