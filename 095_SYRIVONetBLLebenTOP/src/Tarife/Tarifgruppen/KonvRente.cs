/*
 * Builds and calculates a guaranteed-pension tariff. The constructor fills the shared
 * Tarifproperties and prepares a calculation presetting whose extension refers to a freshly
 * generated main-insurance ID. BelegeDatenDefault and BelegeDatenNeu both rebuild Properties.Leben
 * from a new Bav base. Tarifbelegung then fills the general data, pension-specific fields follow,
 * and one monthly guaranteed-pension amount carrying that same ID is added. The amount is 12000 by
 * default, otherwise Properties.TempVersicherungssumme. BerechneTarif and BerechneKombo pass this
 * instance to TarifRechner or TarifKomboRechner.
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
    internal class KonvRente :ITarif
    {
        // Properties
        public Tarifproperties Properties { get; set; }

        // Konstruktoren
        public KonvRente(string bezeichnung, Vorgaben vorgabe, Attribute attribute)
        {
            // Properties must exist before BelegeVorgabeBerechnung runs, because that method
            // writes ObjectIdHv and VorgabeBerechnung into it.
            Properties = new Tarifproperties
                             {
                                 Attribute = attribute,
                                 Bezeichnung = bezeichnung,
                                 Szenario = BT_ST_Szenario.FullInsurance,
                                 ProzentZvs = new EinschlussProzentZvs(),
                                 Vorgabe = vorgabe,
                                 Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
                             };
            // Runs once per instance, so every later data build reuses the same ObjectIdHv and the
            // same VorgabeBerechnung object.
            BelegeVorgabeBerechnung();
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
            // Each call rebuilds Leben from scratch, and the amount can only be added after the
            // main insurance exists.
            BelegeTarifDaten();
            SetzeWerteDefault();
            return Properties.Leben;
        }
        public BT_Leben BelegeDatenNeu(IZvKombination kombo)
        {
            // Same build as the default path; only the amount differs, taken from whatever
            // TempVersicherungssumme holds at call time.
            BelegeTarifDaten();
            SetzeWerteNeu();
            return Properties.Leben;
        }
        public decimal Kapitalisierung(decimal wert)
        {
            // Identity mapping: a pension value of 500 yields 500, unlike the capital conversion
            // in KonzeptKapital.
            return wert; // nicht verändern
        }

        // private Methoden //
        // Tarifdaten
        private void SetzeWerteDefault()
        {
            // Default guaranteed pension of 12000, stored by AddVsoL as a monthly euro payout.
            AddVsoL(12000);
        }
        private void SetzeWerteNeu()
        {
            AddVsoL(Properties.TempVersicherungssumme);
        }
        private void BelegeTarifDaten()
        {
            // Order matters: InitTarifDaten replaces Properties.Leben, Tarifbelegung fills it, and
            // only then can the pension step read the main insurance.
            InitTarifDaten();
            BelegeTarifDatenAllgemein();
            BelegeKonvRentenTarifDaten();
        }


        private void InitTarifDaten()
        {
            // BavProdukt is called for its effect on basis.Daten, which seeds the new BT_Leben;
            // its return value is not used here.
            var basis = new BT_BavBasis(new BT_Antrag());
            basis.BavProdukt();
            Properties.Leben = new BT_Leben(basis.Daten);
        }
        private void BelegeTarifDatenAllgemein()
        {
            var tarifBelegung = new Tarifbelegung(this);
            tarifBelegung.BelegeTarifDaten();
        }
        private void BelegeKonvRentenTarifDaten()
        {
            var produkt = Properties.Leben.LebenProdukt;
            var hvRente = produkt.GetHauptVersicherung() as BT_Rente;
            // If there is no main insurance, or it is not a BT_Rente, the pension-specific fields
            // are left unset.
            if (hvRente == null) return;
            BelegeRentengarantiezeit(produkt, hvRente);
            BelegeDatenRentenbeginn(hvRente);
        }
       
        private void BelegeRentengarantiezeit(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt, BT_Rente hv)
        {
            if (!hv.HatRentengarantiezeit()) return;
            // A second BT_Leben over the same Daten supplies the arguments that the
            // guarantee-period rules object needs.
            var leben = new BT_Leben(Properties.Leben.Daten);
            var grantiezeit = new BT_RentengarantiezeitHV(leben.LebenProdukt, leben.TarifBegrenzungen, leben.AktuellerBenutzer, leben.PartnerListe, leben.GetModul(leben.TAA));
            hv.SetRentengarantiezeit(10);// muss 10 sein
            // The period set to 10 just above then gets its LaufzeitJahre overwritten with the
            // rule object's minimum value.
            hv.Garantiezeit.LaufzeitJahre = grantiezeit.MinWert;
        }
        private void BelegeDatenRentenbeginn(BT_Rente hv)
        {
            // Both values are copied straight from Vorgabe.Daten, so that object and its
            // sub-objects must be non-null here.
            hv.UeberschussverwendungNachLeistung = Properties.Vorgabe.Daten.UeberschussUndInvestment.UebNachLeistung;
            hv.VorgabeRentenbeginn = Properties.Vorgabe.Daten.TermineUndDauern.VorgabeRentenbeginn;
        }

        private void BelegeVorgabeBerechnung()
        {
            // A new GUID per instance links the presetting's ReferenzAufObjektID to the amount's
            // ObjektID set in AddVsoL.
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
            
            // The extension's ObjektID equals ObjectIdHv, tying this amount to the calculation
            // presetting.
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

            // When a guaranteed pension increase is selected, a yearly progressive dynamic at
            // Rentensteigerungssatz is attached to the amount.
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


            // Without a main insurance nothing is stored, and the amount and dynamic built above
            // are discarded.
            if (hv == null) return;
            hv.VersicherungssummeOderLeistung.Add(vsoL);
            produkt.VorgabeBerechnung.Add(Properties.VorgabeBerechnung);
        }
    }
}
