/*
 * Builds and calculates a capital-forming endowment tariff with an optional tariff level. The
 * constructor fills Tarifproperties and prepares a sum-insured calculation presetting keyed to a
 * new main-insurance ID. Each data build replaces the base product's elementary products with a
 * single main BT_KapitalbildendeVersicherung, lets Tarifbelegung fill the general data, applies
 * the level and the projection rate, and adds one single-payment sum of 100000 or
 * TempVersicherungssumme. Kapitalisierung turns an annual pension into capital unless the wish
 * already asks for capital.
 */
using System;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Hilfsklassen;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Leben;
using Attribute = SYRIVO.Net.BL.LebenTOP.Tarife.Basis.Attribute;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
    internal class KonzeptKapital:ITarif
    {
        /// <summary>
        /// Tariff level from the constructor; with 0, the Tarifstufe present after Tarifbelegung is
        /// left untouched.
        /// </summary>
        private readonly int _stufe;

        // Properties
        public Tarifproperties Properties { get; set; }

        // Konstruktoren
        public KonzeptKapital(string bezeichnung, Vorgaben vorgabe, Attribute attribute, int stufe)
        {
            Properties = new Tarifproperties
            {
                Attribute = attribute,
                Bezeichnung = bezeichnung,
                Szenario = BT_ST_Szenario.FullInsurance,
                ProzentZvs = new EinschlussProzentZvs(),
                Vorgabe = vorgabe,
                Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
            };
            // _stufe is set after BelegeVorgabeBerechnung, which does not read it.
            BelegeVorgabeBerechnung();
            _stufe = stufe;
        }
        // Berechnung
        public BT_Verkaufsprodukt BerechneTarif()
        {
            var tarifRechner = new TarifRechner(this);
            return tarifRechner.BerechneTarif();
        }
        public BT_Leben BerechneKombo(IZvKombination kombo)
        {
            var kombiRechner = new TarifKomboRechner(this, kombo);
            return kombiRechner.BerechneKombo();
        }
        public BT_Leben BelegeDatenDefault()
        {
            BelegeTarifDaten();
            SetzeWerteDefault();
            return Properties.Leben;
        }
        public BT_Leben BelegeDatenNeu(IZvKombination kombo)
        {
            BelegeTarifDaten();
            SetzeWerteNeu();
            return Properties.Leben;
        }
        public decimal Kapitalisierung(decimal wert)
        {
            var kai = new KapitalRentenInfo();
            // If capital is wished, the value is returned unchanged. Otherwise it is taken as an
            // annual pension: 6000 becomes a monthly 500, which KapitalAusMtlRente converts using
            // Vorgabe.Daten.
            return Properties.Vorgabe.Wunsch.AblaufleistungKapital ? wert : kai.KapitalAusMtlRente(wert/12, Properties.Vorgabe.Daten);
        }

        // private Methoden //
        // Tarifdaten
        private void SetzeWerteDefault()
        {
            // Default sum insured of 100000, stored by AddVsoL as a one-off euro payment.
            AddVsoL(100000);
        }
        private void SetzeWerteNeu()
        {
            AddVsoL(Properties.TempVersicherungssumme);
        }
        private void BelegeTarifDaten()
        {
            InitTarifDaten();
            BelegeTarifDatenAllgemein();
            BelegeKonzeptKapitalTarifDaten();
        }


        private void InitTarifDaten()
        {
              var basis = new BT_BavBasis(new BT_Antrag());
              var produkt = basis.BavProdukt(); // Basisbav anlegen wegen AntragsdatenParameter
              Properties.Leben = new BT_Leben(basis.Daten);
              // produkt is rebound to the product exposed by Properties.Leben, so the changes
              // below land there.
              produkt = Properties.Leben.LebenProdukt;
              // Ensures a BAV block exists before Tarifbelegung fills the data.
              if (produkt.BAV == null) produkt.BAV = new BT_BAV();
              var kapVs = new BT_KapitalbildendeVersicherung{IstHauptversicherung = true, Beginn_DateTime = produkt.Beginn_DateTime };
              // All elementary products from the base are dropped, leaving the capital insurance,
              // flagged as main and starting at the product's begin date, as the only one.
              produkt.Elementarprodukt.Clear();
              produkt.Elementarprodukt.Add(kapVs);
        }
        private void BelegeTarifDatenAllgemein()
        {
            var tarifBelegung = new Tarifbelegung(this);
            tarifBelegung.BelegeTarifDaten();
        }
        private void BelegeKonzeptKapitalTarifDaten()
        {
            var hv = Properties.Leben.LebenProdukt.GetHauptVersicherung() as BT_KapitalbildendeVersicherung;
            // If the main insurance is not a BT_KapitalbildendeVersicherung, neither the level nor
            // the projection rate is set.
            if (hv == null) return;
            if (_stufe != 0) hv.Tarifstufe = _stufe;
            BelegeHochrechnungszins(hv);
        }
        private void BelegeHochrechnungszins(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hv)
        {
            // The projection rate comes from the concept rate in the Vorgabe surplus settings.
            hv.Hochrechnungszins = Properties.Vorgabe.Daten.UeberschussUndInvestment.KonzeptHochrechnungszins;
        }
        private void BelegeVorgabeBerechnung()
        {
            // A new GUID per instance links the presetting's ReferenzAufObjektID to the ObjektID
            // on the amount added in AddVsoL.
            Properties.ObjectIdHv = Guid.NewGuid().ToString();
            Properties.VorgabeBerechnung = new BT_VorgabeBerechnung()
                                               {
                                                   ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme, 
                                                   Kontext = BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung 
                                               };
            var vb = new SYRIVO.Net.DM.Zendelio.Leben.BT_VorgabeBerechnungErweiterung { ReferenzAufObjektID = Properties.ObjectIdHv };
            Properties.VorgabeBerechnung.Erweiterung = vb;
        }
        private void AddVsoL(decimal wert)
        {
            var produkt = Properties.Leben.LebenProdukt;
            var hv = produkt.GetHauptVersicherung();
            
            var erw = new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_VersicherungssummeOderLeistungErweiterung
                          {
                              ObjektID = Properties.ObjectIdHv
                          };
            var vsoL = new BT_VersicherungssummeOderLeistung
                           {
                               Wert = wert,
                               Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                               Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                               ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                               Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                               Erweiterung = erw
                           };
            // Without a main insurance the sum built above is discarded and no presetting is
            // added.
            if (hv == null) return;
            hv.VersicherungssummeOderLeistung.Add(vsoL);
            produkt.VorgabeBerechnung.Add(Properties.VorgabeBerechnung);
        }

        /// <summary>
        /// Returns the level exactly as passed in, including 0.
        /// </summary>
        public int GetStufe()
        {
            return _stufe;
        }
    }
}
