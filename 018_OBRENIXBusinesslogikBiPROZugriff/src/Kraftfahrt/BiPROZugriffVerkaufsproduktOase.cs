/*
 * Wraps a sales product whose first product is a motor insurance. When the second product is also
 * a motor insurance, it is kept as the comprehensive product. The constructor that also takes the
 * application access fills the regional, type and no-claims classes and the contribution rates. It
 * reads them from the vehicle stored for each motor insurance and from its liability and
 * comprehensive elementary products. The simpler constructor leaves all these properties null.
 * Nothing here recalculates them after construction.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffVerkaufsproduktOase : OBRENIX.Businesslogik.BiPROZugriff.Interfaces.IBiPROZugriffVerkaufsproduktOase
    {
        /// <summary>
        /// Wrapper for Produkt[0]. Both constructors cast that entry to BT_KfzVersicherung, so a
        /// sales product whose first entry is another product type fails during construction.
        /// </summary>
        private OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt.IBiPROZugriffKfzVersicherungOase KfzVersicherungOase;
        /// <summary>
        /// Wrapper for Produkt[1]. It stays null when there is only one product or when the second
        /// product is not a motor insurance.
        /// </summary>
        private OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt.IBiPROZugriffKfzVersicherungOase KaskoKfzVersicherungOase;

        private BT_Verkaufsprodukt Verkaufsprodukt;

        /// <summary>
        /// The class properties are set only by the constructor that takes the application access.
        /// Where several motor insurances are present, values from later products overwrite earlier
        /// ones.
        /// </summary>
        public string RegionalklasseKH { get; set; }

        public string RegionalklasseKT { get; set; }

        public string RegionalklasseKV { get; set; }

        public int? TypklasseKH { get; set; }

        public int? TypklasseKT { get; set; }

        public int? TypklasseKV { get; set; }

        public string SFKlasseKH { get; set; }

        public string SFKlasseKV { get; set; }

        public decimal? BeitragssatzKH { get; set; }

        public decimal? BeitragssatzKV { get; set; }

        public BiPROZugriffVerkaufsproduktOase(BT_Verkaufsprodukt verkaufsprodukt)
        {
            Verkaufsprodukt = verkaufsprodukt;
            // With a single product, only the first wrapper is created. With two or more, the
            // second entry is checked as a comprehensive candidate and any further entries are
            // ignored.
            if (verkaufsprodukt.Produkt.Count() > 1)
            {
                KfzVersicherungOase = new Kraftfahrt.BiPROZugriffKfzVersicherungOase((BT_KfzVersicherung)verkaufsprodukt.Produkt[0]);
                if (verkaufsprodukt.Produkt[1] is BT_KfzVersicherung)
                    KaskoKfzVersicherungOase = new Kraftfahrt.BiPROZugriffKfzVersicherungOase((BT_KfzVersicherung)verkaufsprodukt.Produkt[1]);
            }
            else
            {
                KfzVersicherungOase = new Kraftfahrt.BiPROZugriffKfzVersicherungOase((BT_KfzVersicherung)verkaufsprodukt.Produkt[0]);
            }
        }

        public BiPROZugriffVerkaufsproduktOase(BT_Verkaufsprodukt verkaufsprodukt, OBRENIX.Businesslogik.BiPROZugriff.Interfaces.IBiPROZugriffAntrag antragsZugriff)
        {
            Verkaufsprodukt = verkaufsprodukt;
            if (verkaufsprodukt.Produkt.Count() > 1)
            {
                KfzVersicherungOase = new BiPROZugriffKfzVersicherungOase((BT_KfzVersicherung)verkaufsprodukt.Produkt[0]);
                if (verkaufsprodukt.Produkt[1] is BT_KfzVersicherung)
                    KaskoKfzVersicherungOase = new BiPROZugriffKfzVersicherungOase((BT_KfzVersicherung)verkaufsprodukt.Produkt[1]);
            }
            else
            {
                // Only in the single-product case is the application access passed on to the
                // wrapper.
                KfzVersicherungOase = new BiPROZugriffKfzVersicherungOase((BT_KfzVersicherung)verkaufsprodukt.Produkt[0], antragsZugriff);
            }

            // The loop visits every motor insurance, not only the first two. The last vehicle or
            // elementary product that matches sets the final property values.
            foreach (BT_KfzVersicherung kfzVersicherung in verkaufsprodukt.Produkt.Where(p => p is BT_KfzVersicherung))
            {
                // An empty vehicle list passes null to GetGegenstand, and the result then depends
                // on that method.
                BT_VersichertesFahrzeug versichertesFahrzeug = (kfzVersicherung.VersichertesFahrzeug.Any()) ? kfzVersicherung.VersichertesFahrzeug[0] : null;
                BT_Fahrzeug fahrzeug = antragsZugriff.GetGegenstand(versichertesFahrzeug);
                // The partial and full comprehensive classes come from the vehicle only when it is
                // a passenger car. For other vehicle types these properties keep their previous
                // values.
                if (fahrzeug is BT_PKW)
                {
                    var pkwZugriff = new BiPROZugriff.Fahrzeug.BiPROZugriffPKW((BT_PKW)fahrzeug, antragsZugriff);
                    RegionalklasseKT = pkwZugriff.GetRegionalklasseKT();
                    TypklasseKT = pkwZugriff.GetTypklasseKT();
                    RegionalklasseKV = pkwZugriff.GetRegionalklasseKV();
                    TypklasseKV = pkwZugriff.GetTypklasseKV();
                }

                // Liability supplies the regional, type and no-claims classes plus the rate. Full
                // comprehensive supplies only the no-claims class and the rate. Other elementary
                // products are skipped.
                if (kfzVersicherung.Elementarprodukt != null)
                {
                    foreach (BT_Elementarprodukt elementarprodukt in kfzVersicherung.Elementarprodukt)
                    {
                        if (elementarprodukt is BT_KfzHaftpflichtVersicherung)
                        {
                            BT_KfzHaftpflichtVersicherung kh = (BT_KfzHaftpflichtVersicherung)elementarprodukt;
                            RegionalklasseKH = kh.Regionalklasse;
                            TypklasseKH = kh.Typklasse;
                            // The no-claims class is stored as the text of its Wert. It becomes
                            // null when either SFKlasse or Wert is missing.
                            SFKlasseKH = kh.SFKlasse?.Wert?.ToString();
                            BeitragssatzKH = kh.Beitragssatz;
                        }
                        else if (elementarprodukt is BT_Fahrzeugvollversicherung)
                        {
                            BT_Fahrzeugvollversicherung kv = (BT_Fahrzeugvollversicherung)elementarprodukt;
                            SFKlasseKV = kv.SFKlasse?.Wert?.ToString();
                            BeitragssatzKV = kv.Beitragssatz;
                        }
                    }
                    
                }
            }

        }

        public BT_List<BT_Beitrag> GetBeitraege()
        {
            return Verkaufsprodukt.Beitrag;
        }

        public OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt.IBiPROZugriffKfzVersicherungOase GetProdukt()
        {
            return KfzVersicherungOase;
        }

        public OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt.IBiPROZugriffKfzVersicherungOase GetKaskoProdukt()
        {
            return KaskoKfzVersicherungOase;
        }
    }
}
