using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
    #region Fonds
    /// <summary>Datenmodell zur Darstellung eines Fonds im Bereich der Lebensversicherung</summary>
    public class BT_Fonds
    {
        #region Properties

        /// <summary>Fondsnummer</summary>
        public int Fondsnummer { get; set; }

        /// <summary>Fondsname</summary>
        public string Fondsname { get; set; }

        /// <summary>Factsheet-Dokumentennr</summary>
        public string DruckstueckNrFactsheet
        {
            get
            {
                // Zero-padded to at least six digits: Fondsnummer 1234 gives "GNF001234"; numbers
                // with more than six digits are not cut.
                int nr = this.Fondsnummer;
                return string.Format("GNF{0:d6}", nr);
            }
        }
        /// <summary>Factsheet-Dokumentennr mit Premium Anlagebroschüre</summary>
        public string DruckstueckNrFactsheetImPAD
        {
            get
            {
                // Same padding with the "GNFP" prefix: 1234 gives "GNFP001234".
                int nr = this.Fondsnummer;
                return string.Format("GNFP{0:d6}", nr);
            }
        }

        /// <summary>WKN des Fonds</summary>
        public string WKN { get; set; }

        /// <summary>Zugelassen für AAA</summary>
        public bool? ZugelassenFuerAAA { get; set; }

        /// <summary>Zugelassen für LifeCycle Fonds</summary>
        public bool? ZugelassenFuerLifeCycle { get; set; }

        /// <summary>KategorieKennzeichen-Kennzeichen bzw Anlagestock (Key für SL-Berechnung)</summary>
        public int? AnlagestockKategorie { get; set; }

        /// <summary>ISIN der Fonds-Produktversion</summary>
        public string ISIN { get; set; }

        /// <summary>Name der KAG</summary>
        public string KAG { get; set; }

        /// <summary>Angezeigter Fonds-Text</summary>
        public string Fondstext { get; set; }

        /// <summary>Fonds-Anlageschwerpunkt</summary>
        public BT_ST_Anlageschwerpunkt? Anlageschwerpunkt { get; set; }

        /// <summary>Fonds-Kategorie (als Rohdaten-String, im Unterschied zu <see cref="AnlageKategorie"/>)</summary>
        public string KategorieAusExcel { get; set; }
        /// <summary>(als Rohdaten-String, im Unterschied zu <see cref="AnlageRegion"/>)</summary>
        public string RegionAusExcel { get; set; }
        /// <summary>(als Rohdaten-String, im Unterschied zu <see cref="AnlageBesonderheit"/>)</summary>
        public string BesonderheitAusExcel { get; set; }

        /// <summary>Fonds-Klassifizierung - Art des Anlageschwerpunkts</summary>
        public BT_ST_AnlageKategorie? AnlageKategorie { get; set; }
        /// <summary>Fonds-Klassifizierung - Region des Anlageschwerpunkts</summary>
        public BT_ST_AnlageRegion? AnlageRegion { get; set; }
        /// <summary>Fonds-Klassifizierung - Besonderheit des Anlageschwerpunkts</summary>
        public BT_ST_AnlageBesonderheit? AnlageBesonderheit { get; set; }

        /// <summary>Rating des Fonds</summary>
        public string Rating { get; set; }

        /// <summary>Fondsrisikoklasse</summary>
        public int? Fondsrisikoklasse { get; set; }

        /// <summary>Wertentwicklungsanfangsdatum</summary>
        public DateTime? WE_Datum { get; set; }

        /// <summary>Wertentwicklung im laufenden Jahr</summary>
        public decimal? WE_LFDJ { get; set; }

        /// <summary>Wertentwicklung im letzten Jahr</summary>
        public decimal? WE_1J { get; set; }

        /// <summary>Wertentwicklung in den letzten drei Jahren</summary>
        public decimal? WE_3Jpa { get; set; }

        /// <summary>Wertentwicklung in den letzten fünf Jahren</summary>
        public decimal? WE_5Jpa { get; set; }

        /// <summary>Wertentwicklung in den letzten zehn Jahren</summary>
        public decimal? WE_10Jpa { get; set; }

        /// <summary>Wertentwicklung in den letzten 20 Jahren</summary>
        public decimal? WE_20Jpa { get; set; }

        /// <summary>Volatilität des Fonds</summary>
        public decimal? Volatilitaet { get; set; }

        /// <summary>Volatilität in Jahren</summary>
        public int? VolatilitaetJahre { get; set; }

        /// <summary>Fondsrisikoklasse aus Volatilität</summary>
        public int RisikoklasseAusVola { get; set; }

        /// <summary>Prozentsatz der Performance-Satisfaction-Rate, falls zutreffend</summary>
        public int Prozentsatz { get; set; }

        /// <summary>Vergleichbarer Fonds mit Performance-Satisfaction-Rate (FondsSL)</summary>
        public int FondsSL { get; set; }

        /// <summary>Wieviele Grafikwerte wurden aus Fonds-Datenbank für Grafik ausgelesen</summary>
        public int? AnzahlWerteFuerGrafik { get; set; }

        /// <summary>Startmonat der Grafik</summary>
        public int? BeginnMonat { get; set; }

        /// <summary>Startjahr der Grafik</summary>
        public int? BeginnJahr { get; set; }

        /// <summary>Werteliste für Wertentwicklungsgrafik</summary>
        public decimal[] Werte { get; set; }

        /// <summary>Zugelassen für Einzelfonds-Depot für nFV ab 10-Sep</summary>
        public bool? ZugelassenFuerEinzelfondsDepotFuerNFVxx10S { get; set; }

        #endregion

        #region Spezialfälle
        /// <summary>Spezialfall: Für Zulagenbasisrenten erlaubt? (im Unterschied zu AAA)</summary>
        public bool? FuerZulagenBasisRentenErlaubt { get; set; }

        /// <summary>Zugelassen für freien Verkauf?</summary>
        public bool? ZugelassenFürFreienVerkauf { get; set; }

        /// <summary>Zugelassen für Honorartarife?</summary>
        public bool? ZugelassenFürHonorartarife { get; set; }

        /// <summary>Zugelassen für SLD?</summary>
        public bool? ZugelassenFürSLD { get; set; }

        #endregion
        }
    #endregion    
}
