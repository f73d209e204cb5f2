/*
 * Sets up a capital-forming life insurance tariff with an optional tariff level, calculated on an
 * insured sum. The constructor creates the shared Tarifproperties and a calculation target that
 * points, by a generated object ID, at the sum AddVsoL later adds. Each data build discards the
 * previous BT_Leben, puts a single capital-forming main insurance in place, runs the general
 * tariff assignment, applies the tariff level, then adds the sum: a fixed 100000 for defaults or
 * TempVersicherungssumme otherwise. Combination calculation goes to TarifKomboRechner.
 * Kapitalisierung turns a yearly pension amount into capital when no capital payout is wished.
 */
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using Attribute = SYRIVO.Net.BL.LebenTOP.Tarife.Basis.Attribute;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
    internal class KonvKapital : ITarif
    {
        public Tarifproperties Properties { get; set; }
        /// <summary>
        /// Tariff level given to the constructor; zero leaves the main insurance's Tarifstufe as
        /// the build set it.
        /// </summary>
        private readonly int _stufe;

        public KonvKapital(string bezeichnung, Vorgaben vorgabe, Attribute attribute, int stufe)
        {
            this.Properties = new Tarifproperties()
            {
                Attribute = attribute,
                Bezeichnung = bezeichnung,
                Szenario = BT_ST_Szenario.Kunde,
                ProzentZvs = new EinschlussProzentZvs(),
                Vorgabe = vorgabe,
                Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
            };
            this.BelegeVorgabeBerechnung();
            this._stufe = stufe;
        }

        public BT_Verkaufsprodukt BerechneTarif()
        {
            TarifRechner rechner = new TarifRechner(this);
            return rechner.BerechneTarif();
        }

        public BT_Leben BerechneKombo(IZvKombination kombo)
        {
            // Combination calculation is handed to TarifKomboRechner together with this instance.
            TarifKomboRechner rechner = new TarifKomboRechner(this, kombo);
            return rechner.BerechneKombo();
        }
               
        public BT_Leben BelegeDatenDefault()
        {
            this.BelegeTarifDaten();
            this.SetzeWerteDefault();
            return this.Properties.Leben;

        }

        public BT_Leben BelegeDatenNeu(IZvKombination kombo)
        {
            this.BelegeTarifDaten();
            this.SetzeWerteNeu();

            return this.Properties.Leben;

        }

        public decimal Kapitalisierung(decimal wert)
        {
            // Converts an amount into capital only when the wish is not a capital maturity payout.
            KapitalRentenInfo krInfo = new KapitalRentenInfo();

            if (!this.Properties.Vorgabe.Wunsch.AblaufleistungKapital)
            {

                // The value is treated as a yearly amount and divided into a monthly one. Example:
                // 12000 becomes 1000, which KapitalRentenInfo converts into capital using the
                // preset data.
                return krInfo.KapitalAusMtlRente(wert / 12, this.Properties.Vorgabe.Daten);
            }
             return wert;
           
        }

        



        #region Tarifdaten
                
        #region SetzeWerte
        private void SetzeWerteDefault()
        {
            // Default builds use a fixed insured sum of 100000.
            this.AddVsoL(100000);
        }

        private void SetzeWerteNeu()
        {
            this.AddVsoL(this.Properties.TempVersicherungssumme);
        }
        #endregion
                
        private void BelegeTarifDaten()
        {
            this.InitTarifDaten();
            this.BelegeTarifDatenAllgemein();
            this.BelegeKonvKapitalTarifDaten();
        }

        private void InitTarifDaten()
        {
            // Starts from a fresh BAV data set, so each build begins without values from earlier
            // runs.
            BT_BavBasis bav = new BT_BavBasis(new BT_Antrag());
            BT_Produkt produkt = bav.BavProdukt();
            this.Properties.Leben = new BT_Leben(bav.Daten);

            produkt = this.Properties.Leben.LebenProdukt;
            if (produkt.BAV == null)
            {
                produkt.BAV = new BT_BAV();
            }

            BT_KapitalbildendeVersicherung neu = new BT_KapitalbildendeVersicherung() { IstHauptversicherung = true, Beginn_DateTime = produkt.Beginn_DateTime };
      
            BT_KapitalbildendeVersicherung hv = neu;
           // Clears any elementary products so that the new capital-forming cover is the only main
           // insurance.
           produkt.Elementarprodukt.Clear();
            produkt.Elementarprodukt.Add(hv);
        }

        private void BelegeTarifDatenAllgemein()
        {
            Tarifbelegung belegung = new Tarifbelegung(this);
            belegung.BelegeTarifDaten();
        }

        private void BelegeKonvKapitalTarifDaten()
        {
            BT_Produkt produkt = this.Properties.Leben.LebenProdukt;
            BT_KapitalbildendeVersicherung kon = (produkt.GetHauptVersicherung() as BT_KapitalbildendeVersicherung);
            // Without a capital-forming main insurance, the tariff level is not set.
            if (kon == null)
            {
                return;
            }

            if (this._stufe != 0)
            {
                kon.Tarifstufe = _stufe;
            }
        }
        #endregion


        #region Betrag

        private void BelegeVorgabeBerechnung()
        {
            // A new GUID per instance ties the calculation target to the insured sum through
            // ReferenzAufObjektID and ObjektID.
            this.Properties.ObjectIdHv = Guid.NewGuid().ToString();
            this.Properties.VorgabeBerechnung = new BT_VorgabeBerechnung() { ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme, Kontext = BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung };
            BT_VorgabeBerechnungErweiterung neueVorgabeErweiterung = new BT_VorgabeBerechnungErweiterung() { ReferenzAufObjektID = this.Properties.ObjectIdHv };
            this.Properties.VorgabeBerechnung.Erweiterung = neueVorgabeErweiterung;
        }


        #endregion

        #region AddSummen

        /// <summary>
        /// Adds an insured sum in euros with quarterly payout, using the amount given, to the main
        /// insurance.
        /// </summary>
        private void AddVsoL(decimal wert)
        {
            BT_Produkt produkt = this.Properties.Leben.LebenProdukt;
            BT_Elementarprodukt hv = produkt.GetHauptVersicherung();

            BT_VersicherungssummeOderLeistungErweiterung vsollE = new BT_VersicherungssummeOderLeistungErweiterung() { ObjektID = this.Properties.ObjectIdHv };
            BT_VersicherungssummeOderLeistung vsoL = new BT_VersicherungssummeOderLeistung()
            {
                Wert = wert,
                Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                Auszahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4

            };
            vsoL.Erweiterung = vsollE;


            // Without a main insurance, neither the sum nor the calculation target is added to the
            // product.
            if (hv != null)
            {
                hv.VersicherungssummeOderLeistung.Add(vsoL);
                produkt.VorgabeBerechnung.Add(this.Properties.VorgabeBerechnung);
            }
        }

        
        #endregion


        /// <summary>
        /// Returns the tariff level given to the constructor, including zero.
        /// </summary>
        public int GetStufe()
        {
            return this._stufe;
        }

        private decimal NEUKapitalAusMtlRente()
        {


            // Returns the fixed 100000 without any calculation.
            return 100000;
        }
    }
}
