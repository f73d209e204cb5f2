using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    /// <summary>
    /// Bundles the insurance data of one optimisation run, read once from the bAV product and its
    /// tariff optimisation: persons, dates and terms, payment mode, tariff choice, surplus and
    /// investment, disability cover, discount, company group and pension promise.
    /// </summary>
    internal class Versicherungsdaten
    {
        public Personendaten Personen { get; private set; }
        public TermineUndDauern TermineUndDauern { get; private set; }
        public Zahlweisen Zahlweisen { get; private set; }
        public Tarifauswahl Tarifauswahl { get; private set; }
        public UeberschussUndInvestment UeberschussUndInvestment { get; private set; }
        public BuDaten BuDaten { get; private set; }
        public Rabatte Rabatte { get; private set; }
        public Konzerndaten Konzerndaten { get; private set; }
        public Zusagedaten Zusagedaten { get; private set; }

        public Versicherungsdaten(BT_BavBasis bav, IBT_Benutzer aktuellerBenutzer)
        {
            Personen = new Personendaten(bav, aktuellerBenutzer);
            TermineUndDauern = new TermineUndDauern(bav);
            Zahlweisen = new Zahlweisen(bav);
            Tarifauswahl = new Tarifauswahl(bav);
            UeberschussUndInvestment = new UeberschussUndInvestment(bav);
            // Needs the persons and the terms, so it is built after them.
            BuDaten = new BuDaten(bav, Personen, TermineUndDauern);
            Rabatte = new Rabatte(bav);
            Konzerndaten = new Konzerndaten(bav);
            Zusagedaten = new Zusagedaten(bav);
        }

        /// <summary>
        /// A guaranteed pension increase only applies to a wished pension; a capital wish turns it
        /// off.
        /// </summary>
        public void KorrigiereGarRentensteigerung(GewuenschteLeistungen wunsch)
        {
            Tarifauswahl.KorrigiereGarRentensteigerung(wunsch);
        }
    }
}
