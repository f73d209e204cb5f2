/*
 * Implements the employee variant of the pharmacy bAV calculator by filling in the hooks of
 * BT_ApothekenOF. InitKonkret configures the main insurance of the bAV product: salary conversion,
 * a fixed set of product attributes, the discounted tariff variant, a fund portfolio, a guarantee
 * fund and the projection rate. The monthly contribution field is defined in GetEfiKonkret,
 * written by SetWertKonkret and read back by GetWertKonkret. All three go through the
 * employee-contribution entry of the main insurance. The class also chooses the required print
 * pieces, the footnote and the product detail output.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.BavOF.Rechner
{
    // ApothekenArbeitnehmer-Rechner
    public class BT_ApothekenArbeitnehmerRechner : BT_ApothekenOF
    {
        public BT_ApothekenArbeitnehmerRechner(BT_Geschaeftsvorgang daten)
            : base(daten)
        { }

        public BT_ApothekenArbeitnehmerRechner()
            : base()
        {}

        protected override void InitKonkret()
        {
            // The value 100 is used only as Hoechststandsicherung of the portfolio entry below,
            // and 6 is used only as Hochrechnungszins.
            int garantierterZinssatz = 100;
            int hochrechnungszinssatz = 6;

            BT_Produkt prod = BavProdukt();
            BT_Elementarprodukt hauptVers = prod.GetHauptVersicherung();

            this.Ueberschrift = "bAV-Apothekenrechner für Arbeitnehmer";

            prod.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Entgeldumwandlung;
            // Adds the attributes to the main insurance's lists rather than replacing them.
            hauptVers.Produktattribut.Add(BT_ST_Produktattribut.bAVStandard_0);
            hauptVers.Produktattribut.Add(BT_ST_Produktattribut.CommutationTarif_21);
            hauptVers.Produktattribut.Add(BT_ST_Produktattribut.FixerGarantierterZins_22);
            hauptVers.Produktattribut.Add(BT_ST_Produktattribut.ZinsEndalterFix_36);
            hauptVers.Produktattribut.Add(BT_ST_Produktattribut.KV_PV_Zuschlag_47);
            hauptVers.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.Verrechnungseinheit_2);
            hauptVers.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.MitKVundPVZuschlagRechnen_6);

            // The same variant is set on both the main insurance and the product so that the two
            // agree.
            hauptVers.Variante = BT_EnumVarianteErweitert.RabattierterTarif_K3;
            prod.Variante = BT_EnumVarianteErweitert.RabattierterTarif_K3;

            hauptVers.VorgabeGarantierteErlebensfallleistung = BT_ST_VorgabeGarantierteErlebensfallleistung.KapitalRente_1;
            hauptVers.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;

            //Portfolio muss beim Anlegen der Versicherung nicht gesetzt werden, also vor allem die Hoechststandsicherung auch erst im InitKonkret setzen

            hauptVers.FondsPortfolio.Add(new BT_FondsPortfolio()
            {
                Portfolioart = BT_ST_Portfolioart.DepotAVignaRenten_1,
                Depotnummer = 951,
                Hoechststandsicherung = garantierterZinssatz
            });

            // Assigns the guarantee fund to the main insurance through the Fondsnummer of the
            // Dax80Garant entry, after the portfolio entry has been added.
            BT_GarantiefondsInfo.SetGarantieFonds(BT_GarantiefondsInfo.Dax80Garant.Fondsnummer, hauptVers);
            hauptVers.Hochrechnungszins = hochrechnungszinssatz;


        }

        protected override IEnumerable<BT_AusgabeObjekt> Produktdetails(BT_Produkt prod)
        {
            // Product details come entirely from the shared life-insurance output builder.
            return BLLebenOF.ErzeugeNFRAusgabe(prod);
        }

        protected override bool DruckstueckNotwendig(string druckstueck)
        {
            // A print piece is needed if the general rule accepts it or if its key matches one of
            // three keys. The third key is derived from the current bAV product on every call.
            return (DruckstueckeAllgemeinBenoetigt(druckstueck) ||
                    druckstueck == BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.Schluessel ||
                    druckstueck == BT_SeitenAuswahlInfo.Garantiewerte.Schluessel ||
                    druckstueck == BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(BavProdukt()).Schluessel);
        }

        protected override void FussnoteKonkret(List<BT_AusgabeObjekt> ausgabeObjekte)
        {
            // Adds exactly one footnote, marked with a superscript 1.
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.Fussnote(BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ") angenommene Wertsteigerung unverbindlich"));
        }

        protected override void SetWertKonkret(BT_ErfassungsfeldInfo efi)
        {
            BT_Produkt prod = this.BavProdukt();
            BT_Elementarprodukt versicherung = this.LebenElementarProduktHV;

            // Only the monthly contribution key is handled, and values for any other key are
            // ignored here.
            switch (efi.Schluessel)
            {
                case BT_ApothekenOF.BT_ApothekenEfiFactory.BeitragMonatlichSchluessel:
                    // The value is stored as an Arbeitnehmerbeitrag, which is the same type that
                    // GetWertKonkret searches for, so a written value reads back unchanged.
                    beitragSetzen(((BT_ErfassungsfeldInfo<decimal?>)efi).Wert, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag); break;

            }
        }

        protected override Object GetWertKonkret(string schluessel)
        {
            // The main insurance is expected to be a BT_Rente here, because its contribution list
            // is read directly.
            BT_Rente rente = this.LebenElementarProduktHV as BT_Rente;

            switch (schluessel)
            {
                case BT_ApothekenOF.BT_ApothekenEfiFactory.BeitragMonatlichSchluessel:
                    {
                        // Takes the first employee contribution. If there is none, null is
                        // returned and the field stays empty.
                        BT_Beitrag beitrag = rente.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                        return (beitrag != null) ? beitrag.Betrag : null;
                    }
            }

            // Any key not handled above yields null.
            return null;
            
        }

        protected override BT_ErfassungsfeldInfo GetEfiKonkret(string schluessel)
        {
            // The smallest monthly contribution accepted in the field is 20.
            int mindestbeitragApotheke = 20;

            BT_Produkt prod = this.LebenProdukt;

            BT_ErfassungsfeldInfo efi;
            switch (schluessel)
            {
                case BT_ApothekenOF.BT_ApothekenEfiFactory.BeitragMonatlichSchluessel:

                    efi = new BT_ErfassungsfeldInfo<decimal?>()
                    {
                        Schluessel = BT_ApothekenOF.BT_ApothekenEfiFactory.BeitragMonatlichSchluessel,
                        AnzeigeFormat = "#,##0.00",
                        Max = BT_Steuergroessen.MaxBavBeitrag(prod.BAV.Zusagedatum_DateTime.Value, prod.GewuenschteZahlungsweise.Value),
                        Min = mindestbeitragApotheke,
                        PflichtFeld = true
                    };
                    // The label shows the maximum without decimals, with thousands grouping from
                    // the current culture. For example, a maximum of 1234 gives "max. 1.234 EUR"
                    // under German culture.
                    efi.AnzeigeText = "Monatlicher Beitrag (max. " + ((BT_ErfassungsfeldInfo<decimal?>)efi).Max.Value.ToString("N0") + " EUR)";

                    break;
                case BT_ApothekenOF.BT_ApothekenEfiFactory.RentengarantiezeitSchluessel:
                    // Returns the shared factory field object directly instead of creating a new
                    // one.
                    return BT_ApothekenOF.BT_ApothekenEfiFactory.Rentengarantiezeit;
                default:
                    return null;
                    
            }
            return efi;
        }
    }
}
