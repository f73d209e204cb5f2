/*
 * Builds and calculates a concept pension tariff. It works like the conventional pension tariff,
 * adding a projection rate and an optional tariff level. The constructor fills Tarifproperties and
 * prepares a guaranteed-pension presetting keyed to a new main-insurance ID. Each data build
 * rebuilds Properties.Leben from a Bav base and lets Tarifbelegung fill general data. It then sets
 * projection rate, guarantee period, pension-start data and level on a BT_Rente main insurance,
 * and adds a monthly amount of 12000 or TempVersicherungssumme. The amount gets a yearly increase
 * when one is selected, or a fixed 0.5 for view products.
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
    internal class KonzeptRente : ITarif
    {
        /// <summary>
        /// Tariff level from the constructor; with 0, the Tarifstufe left by Tarifbelegung stays as
        /// it is.
        /// </summary>
        private readonly int _stufe;
        // Properties
        public Tarifproperties Properties { get; set; }

        // Konstruktoren
        public KonzeptRente(string bezeichnung, Vorgaben vorgabe, Attribute attribute, int stufe)
        {
            // Properties must be assigned before BelegeVorgabeBerechnung writes ObjectIdHv and
            // VorgabeBerechnung into it.
            Properties = new Tarifproperties
            {
                Attribute = attribute,
                Bezeichnung = bezeichnung,
                Szenario = BT_ST_Szenario.FullInsurance,
                ProzentZvs = new EinschlussProzentZvs(),
                Vorgabe = vorgabe,
                Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
            };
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
            // Identity mapping: a monthly pension of 500 stays 500, so no conversion is applied.
            return wert; // nicht verändern
        }

        // private Methoden //
        // Tarifdaten
        private void SetzeWerteDefault()
        {
            // Default guaranteed pension of 12000, stored as a monthly euro payout.
            AddVsoL(12000);
        }
        private void SetzeWerteNeu()
        {
            AddVsoL(Properties.TempVersicherungssumme);
        }
        private void BelegeTarifDaten()
        {
            
            // Order matters: Leben is replaced first, Tarifbelegung fills it, and only then can
            // the pension-specific step read the main insurance.
            InitTarifDaten();
            BelegeTarifDatenAllgemein();
            BelegeKonzeptRentenTarifDaten();
        }


        private void InitTarifDaten()
        {
            var basis = new BT_BavBasis(new BT_Antrag());
            // The returned product is not used; only basis.Daten feeds the new BT_Leben.
            basis.BavProdukt(); // Basisbav anlegen wegen AntragsdatenParameter
            Properties.Leben = new BT_Leben(basis.Daten);
        }
        private void BelegeTarifDatenAllgemein()
        {
            var tarifBelegung = new Tarifbelegung(this);
            tarifBelegung.BelegeTarifDaten();
        }
        private void BelegeKonzeptRentenTarifDaten()
        {
            var produkt = Properties.Leben.LebenProdukt;
            var hvRente = produkt.GetHauptVersicherung() as BT_Rente;
            // If the main insurance is missing or not a BT_Rente, none of the steps below run,
            // including the level assignment.
            if(hvRente == null) return;
            BelegeHochrechnungszins(hvRente);
            BelegeRentengarantiezeit(produkt, hvRente);
            BelegeDatenRentenbeginn(hvRente);
            // The level is applied last, after the rate, guarantee period and start data.
            if (_stufe != 0) hvRente.Tarifstufe = _stufe;
        }
        private void BelegeHochrechnungszins(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hv)
        {
            // The projection rate is the concept rate from the Vorgabe surplus settings.
            hv.Hochrechnungszins = Properties.Vorgabe.Daten.UeberschussUndInvestment.KonzeptHochrechnungszins;
        }
        private void BelegeRentengarantiezeit(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt, BT_Rente hv)
        {

            if (!hv.HatRentengarantiezeit()) return;



            // A second BT_Leben over the same Daten supplies the arguments for the
            // guarantee-period rules object.
            var leben = new BT_Leben(Properties.Leben.Daten);
            var grantiezeit = new BT_RentengarantiezeitHV(leben.LebenProdukt, leben.TarifBegrenzungen, leben.AktuellerBenutzer, leben.PartnerListe, leben.GetModul(leben.TAA));
            hv.SetRentengarantiezeit(10);// muss 10 sein
            // The period of 10 set above then gets its LaufzeitJahre overwritten with the rule
            // object's minimum value.
            hv.Garantiezeit.LaufzeitJahre = grantiezeit.MinWert;
        }
        private void BelegeDatenRentenbeginn(BT_Rente hv)
        {
            // Both values are copied from Vorgabe.Daten, so its sub-objects must be non-null.
            hv.UeberschussverwendungNachLeistung = Properties.Vorgabe.Daten.UeberschussUndInvestment.UebNachLeistung;
            hv.VorgabeRentenbeginn = Properties.Vorgabe.Daten.TermineUndDauern.VorgabeRentenbeginn;
        }

        private void BelegeVorgabeBerechnung()
        {
            // A new GUID per instance links the presetting's ReferenzAufObjektID to the ObjektID
            // on the amount in AddVsoL.
            Properties.ObjectIdHv = Guid.NewGuid().ToString();
            Properties.VorgabeBerechnung = new BT_VorgabeBerechnung()
                                               {
                                                   ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente, 
                                                   Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente 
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
                               ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                               Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                               Erweiterung = erw
                           };

            // A selected guaranteed increase takes precedence: a yearly progressive dynamic at
            // Rentensteigerungssatz is attached.
            if (Properties.Vorgabe.Daten.Tarifauswahl.GarantierteRentensteigerung)
            {
                var dyn = new BT_Dynamik
                    {
                        ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
                        Frequenz = BT_EnumFrequenzBasis.jaehrlich,
                        Wert = Properties.Vorgabe.Daten.Tarifauswahl.Rentensteigerungssatz
                    };
                vsoL.GarantierteErhoehung.Add(dyn);
            }
            else if(hv != null && hv.Produktattribut.Contains(BT_ST_Produktattribut.Ansichtsprodukt))
            {
                // Otherwise, if the main insurance carries the Ansichtsprodukt attribute, a fixed
                // yearly progressive dynamic of 0.5 is added instead. hv is null-checked there
                // because that test comes before the return below.
                var dyn = new BT_Dynamik
                {
                    ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
                    Frequenz = BT_EnumFrequenzBasis.jaehrlich,
                    Wert = 0.5M
                };
                vsoL.GarantierteErhoehung.Add(dyn);
            }
            // Without a main insurance nothing is stored, and the amount built above, with any
            // dynamic, is discarded.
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
