/*
 * Holds the balance-sheet values of one row, identified by Termin and Jahr, for a product and
 * commitment. The constructor sets the inputs and the two tax rates. Amounts such as
 * Rueckstellung, Aktivwert, Zeitwert, PsvBeitrag and the previous-year values are filled in
 * afterwards through the setters; nothing here checks or computes them.
 */
using System;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BavBasis.Bewertung
{
    public class BT_ZeileBilanzDaten
    {
        public BT_ZeileBilanzDaten(BT_Produkt produkt, BT_Zusage zusage, BT_Person vp, bool hatBolz, decimal steuersatzAg, decimal steuerersparnisProzentAn)
        {
            this.Produkt = produkt;
            this.Zusage = zusage;
            this.Vp = vp;
            this.IstBolz = hatBolz;
            this.SteuersatzAg = steuersatzAg;
            // The constructor parameter steuerersparnisProzentAn is stored under the name
            // ErsparnisVpProzent.
            this.ErsparnisVpProzent = steuerersparnisProzentAn;
        }

        public DateTime Termin { get; set; }
        public BT_Produkt Produkt { get; set; }
        public BT_Zusage Zusage { get; set; }
        public BT_Person Vp { get; set; }
        public bool IstBolz { get; set; }

        public decimal BeitragRueckdeckungsvers { get; set; }
        public decimal AktivwertZuwachs { get; set; }
        public decimal Rueckstellung { get; set; }
        public decimal Aktivwert { get; set; }
        public decimal Zeitwert { get; set; }
        public decimal RueckstellungZuwachs { get; set; }
        public decimal ErsparnisVpProzent { get; set; }
        public decimal SteuersatzAg { get; set; }
        public decimal PsvBeitrag { get; set; }
        public decimal Barwert { get; set; }
        public decimal BarwertVorjahr { get; set; }
        public decimal ZeitwertVorjahr { get; set; }
        public decimal LeistungImBilanzjahr { get; set; }
        public int Jahr { get; set; }
    }
}
