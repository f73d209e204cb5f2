/*
 * Sets up a fund-linked annuity tariff and fills its life-insurance data for calculation. The
 * constructor stores the tariff settings in Properties and creates a calculation target, of kind
 * premium sum, tied to a fresh object id. BelegeDatenDefault and BelegeDatenNeu rebuild
 * Properties.Leben from scratch. They fill the general tariff data, then the annuity-specific
 * settings of the main insurance, and finally add a premium-sum entry linked to the same id.
 * BerechneTarif and BerechneKombo pass this object to the calculators, which read Properties, so
 * data should be filled first.
 */
using System.Linq;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.BL.LebenTOP.ZVKombos;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
    internal class FondsRente : ITarif
    {
        public Tarifproperties Properties { get; set; }

        public decimal? TempPromBr { get; set; }

        public FondsRente(string bezeichnung, Vorgaben vorgabe, Attribute attribute)
        {
            Properties = new Tarifproperties
                {
                    Attribute = attribute,
                    Bezeichnung = bezeichnung,
                    Szenario = BT_ST_Szenario.Rente,
                    ProzentZvs = new EinschlussProzentZvs(),
                    Vorgabe = vorgabe,
                    Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration
                };
            // Runs in the constructor so ObjectIdHv and VorgabeBerechnung exist before any AddVsoL
            // call links to them.
            BelegeVorgabeBerechnung();
        }

        public BT_Verkaufsprodukt BerechneTarif()
        {
            var berechnung = new TarifRechner(this);
            return berechnung.BerechneTarif();
        }

        public BT_Leben BerechneKombo(IZvKombination kombo)
        {
            var berechnung = new TarifKomboRechner(this, kombo);
            return berechnung.BerechneKombo();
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

        /// <summary>
        /// Returns the value unchanged, so 500 gives 500.
        /// </summary>
        public decimal Kapitalisierung(decimal wert)
        {
            return wert;
        }

        //---------------------------------------------------------
        // Private
        //---------------------------------------------------------
        private void SetzeWerteDefault()
        {
            // Default premium sum of 100000 in euros, paid monthly.
            AddVsoL(100000);
        }

        private void SetzeWerteNeu()
        {
            AddVsoL(Properties.TempVersicherungssumme);
        }

        //---------------------------------------------------------
        // Tarifdaten
        //---------------------------------------------------------
        private void BelegeTarifDaten()
        {
            // InitTarifDaten replaces Properties.Leben, so both filling steps must follow it or
            // their changes would be lost.
            InitTarifDaten();
            BelegeTarifDatenAllgemein();
            BelegeFondsRentenTarifDaten();
        }

        private void InitTarifDaten()
        {
            // Builds the base product from an empty application and wraps its Daten in a new
            // BT_Leben.
            var zGo = new BavBasis.BT_BavBasis(new BT_Antrag());
            zGo.BavProdukt();
            Properties.Leben = new BT_Leben(zGo.Daten);
        }

        private void BelegeTarifDatenAllgemein()
        {
            var daten = new Tarifbelegung(this);
            daten.BelegeTarifDaten();
        }

        private void BelegeFondsRentenTarifDaten()
        {
            var produkt = Properties.Leben.LebenProdukt;
            var hv = produkt.GetHauptVersicherung() as BT_Rente;
            // If the main insurance is not an annuity, none of the annuity-specific settings are
            // applied.
            if (hv == null) return;
            BelegeHochrechnungszins(hv);
            BelegeRentengarantiezeit(produkt, hv);
            BelegeDatenRentenbeginn(hv);
            BelegeGarantiefondUndWertsicherung(hv);
            BelegeBeitragsgarantiestufe(hv);
        }

        private void BelegeHochrechnungszins(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hv)
        {
            // The DAX variant and the plain fund variant take their projection rates from
            // different preset fields.
            hv.Hochrechnungszins = hv.IstDaxRente()
                                       ? Properties.Vorgabe.Daten.UeberschussUndInvestment.DaxHochrechnungszins
                                       : Properties.Vorgabe.Daten.UeberschussUndInvestment.FondsHochrechnungszins;
        }

        private void BelegeRentengarantiezeit(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt, BT_Rente hv)
        {
            if (hv.HatRentengarantiezeit())
            {
                // A second BT_Leben over the same Daten supplies the product, limits, user,
                // partners and module that the guarantee-period manager needs. After the call with
                // 10, LaufzeitJahre is overwritten with the manager's MinWert.
                var leben = new BT_Leben(Properties.Leben.Daten);
                var rzzVerwaltung = new BT_RentengarantiezeitHV(leben.LebenProdukt, leben.TarifBegrenzungen, leben.AktuellerBenutzer, leben.PartnerListe, leben.GetModul(leben.TAA));
                hv.SetRentengarantiezeit(10);
                hv.Garantiezeit.LaufzeitJahre = rzzVerwaltung.MinWert;
            }
        }

        private void BelegeDatenRentenbeginn(BT_Rente hv)
        {
            hv.UeberschussverwendungNachLeistung = Properties.Vorgabe.Daten.UeberschussUndInvestment.UebNachLeistung;
            hv.VorgabeRentenbeginn = Properties.Vorgabe.Daten.TermineUndDauern.VorgabeRentenbeginn;
        }

        private void BelegeGarantiefondUndWertsicherung(BT_Rente hv)
        {
            // The test is case-sensitive and matches an S anywhere in the name. Names without it
            // get their high-water-mark protection cleared on every portfolio instead.
            if (Properties.Bezeichnung.Contains("S"))
            {
                if (Properties.Vorgabe.Daten.UeberschussUndInvestment.GarantieFond != null)
                {
                    hv.FondsPortfolio.Add(Properties.Vorgabe.Daten.UeberschussUndInvestment.GarantieFond);
                    // A preset fund without shares gets an empty share appended, so there is a
                    // last share to flag as the guarantee fund.
                    if (Properties.Vorgabe.Daten.UeberschussUndInvestment.GarantieFond.FondsAnteil.Count == 0)
                    {
                        hv.FondsPortfolio.Last().FondsAnteil.Add(new BT_FondsAnteil { Erweiterung = new BT_FondsAnteilErweiterung() });
                    }
                    hv.FondsPortfolio.Last().FondsAnteil.Last().Garantiefonds = true;
                }
                else
                {
                    // Without a preset fund, a new portfolio with one empty share is added so the
                    // guarantee flag still has a target.
                    hv.FondsPortfolio.Add(new BT_FondsPortfolio());
                    hv.FondsPortfolio.Last().FondsAnteil.Add(new BT_FondsAnteil { Erweiterung = new BT_FondsAnteilErweiterung() });
                    hv.FondsPortfolio.Last().FondsAnteil.Last().Garantiefonds = true;
                }
                // FirstOrDefault picks the first portfolio, which may be one that existed before
                // the add. It is not null here because a portfolio was just added.
                hv.FondsPortfolio.FirstOrDefault().Hoechststandsicherung = hv.IstInvestGarant() 
                    ? Properties.Vorgabe.Daten.UeberschussUndInvestment.HoechststandsicherungOptimumGarant
                    : Properties.Vorgabe.Daten.UeberschussUndInvestment.HoechststandsicherungDoppelInvest;
            }
            else
            {
                foreach (var zFondsPortfolio in hv.FondsPortfolio)
                {
                    zFondsPortfolio.Hoechststandsicherung = null;
                }
            }
        }

        private void BelegeBeitragsgarantiestufe(BT_Rente hv)
        {
            // Only invest-guarantee contracts get a guarantee level. Others keep their fields as
            // filled by the general step.
            if (hv.IstInvestGarant())
            {
                var invest = Properties.Vorgabe.Daten.UeberschussUndInvestment;
                // Two sentinel values map to a guarantee type without a level. int.MaxValue
                // selects the secondary-benefit guarantee, and int.MinValue the guaranteed
                // survival benefit from contract end. Any other non-zero value, for example 80,
                // gives a premium guarantee with level 80. Zero leaves both fields untouched.
                if (invest.Beitragsgarantiestufe == int.MaxValue)
                {
                    hv.VorgabeGarantierteErlebensfallleistung = BT_ST_VorgabeGarantierteErlebensfallleistung.Garantienebenleistung;
                    hv.Beitragsgarantiestufe = null;
                }
                else if (invest.Beitragsgarantiestufe == int.MinValue)
                {
                    hv.VorgabeGarantierteErlebensfallleistung = BT_ST_VorgabeGarantierteErlebensfallleistung.GarantierteErlebensfallleistungAbVertragsende;
                    hv.Beitragsgarantiestufe = null;
                }
                else if (invest.Beitragsgarantiestufe != 0)
                {
                    hv.VorgabeGarantierteErlebensfallleistung = BT_ST_VorgabeGarantierteErlebensfallleistung.Beitragsgarantie;
                    hv.Beitragsgarantiestufe = invest.Beitragsgarantiestufe;
                }
            }
        }

        private void BelegeVorgabeBerechnung()
        {
            // A new GUID per instance links the calculation target's extension and each
            // premium-sum entry to the same main-insurance object.
            Properties.ObjectIdHv = System.Guid.NewGuid().ToString();
            Properties.VorgabeBerechnung = new BT_VorgabeBerechnung
                                                     {
                                                         ArtID = BT_EnumVorgabeBerechnungErweitert.Beitragssumme,
                                                         Kontext = BT_EnumVorgabeBerechnungKontextBasis.Produkt
                                                     };
            var vbe = new BT_VorgabeBerechnungErweiterung
            {
                ReferenzAufObjektID = Properties.ObjectIdHv
            };
            Properties.VorgabeBerechnung.Erweiterung = vbe;
        }

        /// <summary>
        /// Builds a euro premium-sum entry with monthly payout, whose extension references
        /// ObjectIdHv.
        /// </summary>
        private void AddVsoL(decimal wert)
        {
            var produkt = Properties.Leben.LebenProdukt;
            var vustrKarenz = new BT_VersicherungssummeOderLeistungErweiterung
            {
                ObjektID = Properties.ObjectIdHv
            };
            var vustrKarenzBasis = new BT_VersicherungssummeOderLeistung()
            {
                Wert = wert,
                Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme,
                Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
            };
            vustrKarenzBasis.Erweiterung = vustrKarenz;
            // Without a product, the entry is built and then dropped, and no calculation target is
            // added either.
            if (produkt != null)
            {
                produkt.VersicherungssummeOderLeistung.Add(vustrKarenzBasis);
                // Adds the same VorgabeBerechnung instance each time. Because each BelegeDaten
                // call rebuilds Leben first, every fresh product receives it once.
                produkt.VorgabeBerechnung.Add(Properties.VorgabeBerechnung);
            }
        }
    }
}
