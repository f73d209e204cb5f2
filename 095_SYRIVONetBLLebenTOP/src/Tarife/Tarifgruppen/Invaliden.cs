/*
 * Sets up and calculates a tariff whose main insurance is a disability pension cover
 * (BT_ArbeitskraftAbsicherung, paid as a pension). The constructor creates the shared
 * Tarifproperties and a calculation target that points, by a generated object ID, at the
 * guaranteed-pension benefit AddVsoL later adds. Every data build throws away the previous
 * BT_Leben and rebuilds the product: base data, general tariff data, disability-specific data,
 * then the benefit from TempVersicherungssumme. BerechneKombo calculates once with the wished
 * pension and, for the bonus-pension surplus option, once more with a rescaled input. Messages
 * from each calculation are recorded with the tariff name prefixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using Attribute = SYRIVO.Net.BL.LebenTOP.Tarife.Basis.Attribute;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen
{
    internal class Invaliden : ITarif
    {
        public Tarifproperties Properties { get; set; }

        /// <summary>
        /// Builds the shared state for the customer scenario and current tariff generation, then
        /// creates ObjectIdHv and the calculation target that AddVsoL links its benefit to.
        /// </summary>
        public Invaliden(string bezeichnung, Vorgaben vorgabe, Attribute attribute)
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
        }

        public BT_Verkaufsprodukt BerechneTarif()
        {
            // TarifRechner runs the full tariff calculation on this instance and returns the sales
            // product.
            TarifRechner rechner = new TarifRechner(this);
            return rechner.BerechneTarif();
        }

        public BT_Leben BerechneKombo(IZvKombination kombo)
        {
            // Gives callers an empty BT_Leben; Berechne replaces it with a fully built one through
            // BelegeDatenNeu.
            this.Properties.Leben = new BT_Leben();
            this.Berechne(kombo);
            // Must follow Berechne, because it reads the total pension from the product that the
            // first run left in Properties.Leben.
            this.BerechneNeu(kombo);
            return this.Properties.Leben;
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

        /// <summary>
        /// Disability pensions are not capitalised, so the value comes back unchanged.
        /// </summary>
        public decimal Kapitalisierung(decimal wert)
        {
            return wert;
        }

        #region Berechnung

        private void Berechne(IZvKombination kombo)
        {
            // The wished pension is used directly as the input amount for the first calculation.
            decimal mrente = this.Properties.Vorgabe.Wunsch.Invalidenwunsch;
            this.Properties.TempVersicherungssumme = mrente;
            this.BelegeDatenNeu(kombo);
            // Only a non-empty message list is recorded, each message prefixed with the tariff and
            // combination.
            var meldungen = this.Properties.Leben.RechneAngebot();
            if (meldungen != null && meldungen.Count() > 0)
            {
                this.AddMeldungen(meldungen, kombo);
            }
        }

        private void BerechneNeu(IZvKombination kombo)
        {
            // The second run happens only when the surplus use value is exactly "Bonusrente" and
            // the Gesamt flag is set; otherwise the first result stands.
            if (this.Properties.TempUeberschussVerwendung.Wert != "Bonusrente" ||
                !this.Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt)
            {
                return;
            }

            decimal mrente = this.Properties.Vorgabe.Wunsch.Invalidenwunsch;
            decimal garantierteRente = (this.Properties.Leben.LebenElementarProduktHV as BT_ArbeitskraftAbsicherung).GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
            // A zero total would divide by zero, so the first result is kept.
            if (garantierteRente == 0) { return; }
            // Scales the input by wish divided by the total the first run produced. Example: wish
            // 1000, total 800 gives 1000 / 800 * 1000 = 1250.
            decimal newrente = mrente / garantierteRente * mrente;
            // Rounds to a whole amount with half-to-even rounding, so 1250.5 becomes 1250.
            newrente = Decimal.Round(newrente);

            this.Properties.TempVersicherungssumme = newrente;
            // Rebuilds the whole product with the new amount rather than changing the existing
            // one.
            this.BelegeDatenNeu(kombo);
            var meldungen = this.Properties.Leben.RechneAngebot();
            if (meldungen != null && meldungen.Count() > 0)
            {
                this.AddMeldungen(meldungen, kombo);
            }
        }
        #endregion

        #region Tarifdaten
                
        #region SetzeWerte
        private void SetzeWerteDefault()
        {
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
            this.BelegeInvalidenTarifDaten();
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

            BT_ArbeitskraftAbsicherung neu = new BT_ArbeitskraftAbsicherung() { IstHauptversicherung = true, Beginn_DateTime = produkt.Beginn_DateTime };
            neu.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;


            BT_ArbeitskraftAbsicherung hv = neu;
            // Removes any elementary products so that the new pension cover is the only main
            // insurance.
            produkt.Elementarprodukt.Clear();

            produkt.Elementarprodukt.Add(hv);
        }

        private void BelegeTarifDatenAllgemein()
        {
            Tarifbelegung belegung = new Tarifbelegung(this);
            belegung.BelegeTarifDaten();
        }

        private void BelegeInvalidenTarifDaten()
        {
            BT_Produkt produkt = this.Properties.Leben.LebenProdukt;
            BT_ArbeitskraftAbsicherung inv = (produkt.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung);
            // The same duration goes onto both the cover and the product.
            inv.Dauer = produkt.Dauer = this.Properties.Vorgabe.Daten.BuDaten.BuDauer;
            inv.Auspraegung = this.Properties.Vorgabe.Daten.BuDaten.BuAuspraegung;
            inv.Staffel = this.Properties.Vorgabe.Daten.BuDaten.Staffel;

            // Any exception while reading or setting the duration or end age is swallowed, and the
            // build continues with what was set so far.
            try
            {
                inv.Dauer = produkt.Dauer = this.Properties.Vorgabe.Daten.BuDaten.BuDauer;
                inv.Endalter = this.Properties.Vorgabe.Daten.BuDaten.BuEndalter;
            }
            catch (Exception)
            {
            }
        }


        #endregion


        #region Betrag

        private void BelegeVorgabeBerechnung()
        {
            // A new GUID per instance ties the calculation target to the benefit through
            // ReferenzAufObjektID and ObjektID.
            this.Properties.ObjectIdHv = Guid.NewGuid().ToString();
            this.Properties.VorgabeBerechnung = new BT_VorgabeBerechnung() { ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente, Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung };
            BT_VorgabeBerechnungErweiterung neueVorgabeErweiterung = new BT_VorgabeBerechnungErweiterung() { ReferenzAufObjektID = this.Properties.ObjectIdHv };
            this.Properties.VorgabeBerechnung.Erweiterung = neueVorgabeErweiterung;
        }


        #endregion

        #region AddSummen

        /// <summary>
        /// Adds a guaranteed monthly pension in euros, with the amount given, to the main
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
                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8

            };
            vsoL.Erweiterung = vsollE;

            // When a guaranteed pension increase is chosen, a yearly progressive dynamic with the
            // chosen rate is attached.
            if (this.Properties.Vorgabe.Daten.Tarifauswahl.GarantierteRentensteigerung)
            {
                BT_Dynamik rentenerhoehung = new BT_Dynamik()
                {
                    ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
                    Frequenz = BT_EnumFrequenzBasis.jaehrlich,
                    Wert = this.Properties.Vorgabe.Daten.Tarifauswahl.Rentensteigerungssatz
                };
                vsoL.GarantierteErhoehung.Add(rentenerhoehung);
            }

            // Without a main insurance, neither the benefit nor the calculation target is added to
            // the product.
            if (hv != null)
            {
                hv.VersicherungssummeOderLeistung.Add(vsoL);
                produkt.VorgabeBerechnung.Add(this.Properties.VorgabeBerechnung);
            }
        }

        private void AddMeldungen(IEnumerable<IBT_Meldung> meldungen, IZvKombination kombo)
        {
            foreach (IBT_Meldung meldung in meldungen)
            {
                // Builds e.g. "Name Bonusrente + BUZ: text", where the BUZ part appears only for
                // combinations with kombo.Buz set.
                string text = this.Properties.Bezeichnung + " ";
                text += this.Properties.TempUeberschussVerwendung.Wert;
                if (kombo.Buz)
                {
                    text += " + BUZ";
                }
                Fehlermeldungen.AddMeldung(text + ": " + meldung.Text);
            }
        }
        #endregion

    }
}
