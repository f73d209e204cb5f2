/*
 * Writes tariff data into the BT_Leben held by the tariff properties. The values come from the
 * Versicherungsdaten of the Vorgaben, the tariff's Attribute and its current temporary surplus
 * use. BelegeTarifDaten is the only public step and runs the setters in a fixed order on the
 * product and its main insurance; many values go to both so they agree. Nothing is written when
 * the product has no main insurance. Missing objects such as BAV, Zusage and BarwertFirma are
 * created, while premium, fund and attribute lists are only appended to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using Log4BT = SYRIVO.Net.Global.Logging.Log4BT;
using Version = SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    /// <summary>
    /// Belegt die Tarifdaten in ein BT_Leben
    /// </summary>
    internal class Tarifbelegung
    {
        #region Private Felder

        /// <summary>
        /// References taken from the tariff properties at construction. If the properties later get
        /// another Leben or Vorgabe, this instance keeps writing to the old ones.
        /// </summary>
        private readonly ITarif _tarif;
        private readonly Versicherungsdaten _daten;

        private readonly BT_Leben _leben;
        private readonly Attribute _attribute;

        #endregion	

        #region Konstruktoren

        public Tarifbelegung(ITarif tarif)
        {
            _tarif = tarif;
            _daten = tarif.Properties.Vorgabe.Daten;
            _leben = tarif.Properties.Leben;
            _attribute = tarif.Properties.Attribute;

            // Sets the static logging application name; SetzeAllgemeineDaten sets the same value
            // again.
            Log4BT.Applikation = Global.Version.Modul.LV_Tarifoptimierung.ToString();
        }

        #endregion

        #region Öffentliche Methoden

        public void BelegeTarifDaten()
        {
            BT_Produkt produkt = _leben.LebenProdukt;
            // Without a main insurance the method returns before anything is written, not even a
            // BAV object.
            BT_Elementarprodukt hv = produkt.GetHauptVersicherung();
            //Strukteigenschaften, die in dieser BL bekannt sind belegen:
            if (hv == null)
            {
                return;
            }

            // BAV must exist before the Zusage and general-data steps write into it.
            if (produkt.BAV == null)
            {
                produkt.BAV = new BT_BAV();
            }

            SetzeTarifgeneration(produkt, hv);
            SetzeWeitereZusageform(produkt.BAV);
            SetzeZusageDatum(produkt.BAV);
            SetzeAllgemeineDaten(produkt);
            SetzePersonenDaten();
            SetzeDauernBeitraegeRabattUndZahlweise(produkt, hv);
            SetzeUeberschussverwendungUndInvestmentanlage(hv);
            SetzeAttribute(hv);
        }

        private void SetzeTarifgeneration(BT_Produkt produkt, BT_Elementarprodukt hv)
        {
            produkt.SetTarifgeneration(_tarif.Properties.Tarifgeneration);
            hv.SetTarifgeneration(_tarif.Properties.Tarifgeneration);
        }

        private void SetzeWeitereZusageform(BT_BAV bav)
        {
            bav.WeitereZusageform = _daten.Zusagedaten.WeitereZusageform;
        }

        private void SetzeZusageDatum(BT_BAV bav)
        {
            bav.Zusagedatum_DateTime = _daten.Zusagedaten.ZusageDatumDateTime;
        }

        /// <summary>
        /// All values except the insurer are fixed: the life line, direct insurance as the
        /// implementation path, and employee financing.
        /// </summary>
        private void SetzeAllgemeineDaten(BT_Produkt produkt)
        {
            produkt.Sparte = DM.Bipro.Datentypen.BT_ST_Sparte.Leben_010;
            produkt.Versicherungsunternehmen = _daten.Konzerndaten.Versicherungsunternehmen;
            produkt.BAV.Durchfuehrungsweg = DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg.Direktversicherung;
            _leben.Daten.Modulname = Global.Version.Modul.LV_Tarifoptimierung.ToString();
            Log4BT.Applikation = Global.Version.Modul.LV_Tarifoptimierung.ToString();
            produkt.BAV.Finanzierungsform = DM.Bipro.Datentypen.BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert;
        }

        private void SetzePersonenDaten()
        {
            _leben.VersichertePerson = _daten.Personen.VersichertePerson;
            _leben.AktuellerBenutzer = _daten.Personen.AktuellerBenutzer;
        }

        /// <summary>
        /// Chained assignments give the main insurance and the product the same payment mode, term,
        /// start and end; one BT_Dauer built from the desired term is set on both.
        /// </summary>
        private void SetzeDauernBeitraegeRabattUndZahlweise(BT_Produkt produkt, BT_Elementarprodukt hv)
        {
            //Zahlweise
            hv.GewuenschteZahlungsweise = produkt.GewuenschteZahlungsweise = _daten.Zahlweisen.Zahlweise;

            //Gewünschte Dauern
            hv.Dauer = produkt.Dauer = new BT_Dauer(_daten.TermineUndDauern.Dauer);

            SetzeBeitrag(produkt, hv);


            hv.Beginn_DateTime = produkt.Beginn_DateTime = _daten.TermineUndDauern.Beginn;
            hv.Ablauf_DateTime = produkt.Ablauf_DateTime = _daten.TermineUndDauern.Ablauf;

            // Endalter is optional and only goes to the main insurance; when it is null,
            // hv.Endalter keeps its earlier value.
            if (_daten.TermineUndDauern.Endalter != null)
            {
                hv.Endalter = _daten.TermineUndDauern.Endalter.LaufzeitJahre;
            }
            // Without a discount, both Variante fields stay as they were.
            if (_daten.Rabatte.Rabatt != null)
            {
                hv.Variante = produkt.Variante = _daten.Rabatte.Rabatt;
            }

            // Zusage and BarwertFirma are created only when missing, so existing ones are reused
            // and only their balance-sheet date is replaced.
            if (produkt.BAV.Zusage == null)
            {
                produkt.BAV.Zusage = new BT_Zusage();
            }

            if (produkt.BAV.Zusage.BarwertFirma == null)
            {
                produkt.BAV.Zusage.BarwertFirma = new BT_BarwertParameter();
            }
            produkt.BAV.Zusage.BarwertFirma.Bilanzstichtag_DateTime = _daten.TermineUndDauern.BilanzStichtag;
        }

        private void SetzeBeitrag(BT_Produkt produkt, BT_Elementarprodukt hv)
        {
            // One premium object with the premium term Bzd and the payment mode is appended to
            // both premium lists. Existing entries stay, so a second run adds a second premium.
            var beitrag = new BT_Beitrag
                              {
                                  Dauer = new BT_Dauer(_daten.TermineUndDauern.Bzd),
                                  Zahlungsweise = _daten.Zahlweisen.Zahlweise
                              };
            produkt.Beitrag.Add(beitrag);
            hv.Beitrag.Add(beitrag);
        }

        private void SetzeUeberschussverwendungUndInvestmentanlage(BT_Elementarprodukt hv)
        {
            // Without a surplus use from TarifRechner, none of the three steps runs and the main
            // insurance keeps its earlier surplus use.
            if (_tarif.Properties.TempUeberschussVerwendung == null)
            {
                return;
            }

            // SetzeInvestmentanlage and SetzeIndexpartizipation test the value set here, so this
            // call must come first.
            SetzeUeberschussverwednungHv(hv);
            SetzeInvestmentanlage(hv);
            SetzeIndexpartizipation(hv);
        }

        private void SetzeUeberschussverwednungHv(BT_Elementarprodukt hv)
        {
            // Maps the display text of the surplus-use entry to a code. Both bonus-pension texts
            // map to the same code, and any text not listed leaves the field unchanged. Codes from
            // the basic and the extended enumeration go into the same field.
            String ueberschussVerwendung = _tarif.Properties.TempUeberschussVerwendung.Wert;

            if (hv == null)
            {
                return;
            }

            switch (ueberschussVerwendung)
            {
                case "verzinsliche Ansammlung":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
                    break;
                case "Invest-Bonus":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
                    break;
                case "Beitragsabzug":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    break;
                case "Rentenbonus":
                case "Bonusrente":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Bonusrente_10;
                    break;
                case "Bonusansammlung":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07;
                    break;
                case "Erlebensfallbonus":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06;
                    break;
                case "Todesfallbonus":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.BonusTodesfall_05;
                    break;
                case "Kapitalbonus":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107;
                    break;
                case "Indexpartizipation":
                    hv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106;
                    break;
            }
        }

        private void SetzeInvestmentanlage(BT_Elementarprodukt hv)
        {
            // Only the investment surplus use gets a fund portfolio.
            if (hv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
            {
                return;
            }

            // A chosen Investmentanlage takes precedence over ProfiauswahlDepot. If neither is
            // given, a new ProfiAuswahlDepot portfolio with depot number 951 is added. Each branch
            // sets the same projection rate.
            if (_daten.UeberschussUndInvestment.Investmentanlage != null)
            {
                hv.FondsPortfolio.Add(_daten.UeberschussUndInvestment.Investmentanlage);
                hv.Hochrechnungszins = _daten.UeberschussUndInvestment.InvestBonusHochrechnungszins;
            }
            else if (_daten.UeberschussUndInvestment.ProfiauswahlDepot != null)
            {
                // The depot number is written into the input data itself, so _daten keeps 999999
                // after this call.
                _daten.UeberschussUndInvestment.ProfiauswahlDepot.Depotnummer = 999999;
                hv.FondsPortfolio.Add(_daten.UeberschussUndInvestment.ProfiauswahlDepot);
                hv.Hochrechnungszins = _daten.UeberschussUndInvestment.InvestBonusHochrechnungszins;
            }
            else
            {
                hv.FondsPortfolio.Add(new BT_FondsPortfolio
                                          {
                                              Portfolioart = BT_ST_Portfolioart.ProfiAuswahlDepot,
                                              Depotnummer = 951
                                          });
                hv.Hochrechnungszins = _daten.UeberschussUndInvestment.InvestBonusHochrechnungszins;
            }
        }

        private void SetzeIndexpartizipation(BT_Elementarprodukt hv)
        {
            // Only the index-participation surplus use gets index data.
            if (hv.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106)
            {
                return;
            }

            // FuelleBipro fills the main insurance from the chosen index. After that, the
            // participation, a fixed August reference month and the DaxHochrechnungszins rate are
            // set.
            BT_IndexInfo.FuelleBipro(_daten.UeberschussUndInvestment.Index, hv);

            hv.IndexPortfolio.Indexbeteiligung = _daten.UeberschussUndInvestment.Indexbeteiligung;
            hv.IndexPortfolio.IndexstichtagMonat = DM.Bipro.Datentypen.BT_ST_Monat.August_08;
            hv.Hochrechnungszins = _daten.UeberschussUndInvestment.DaxHochrechnungszins;
        }

        private void SetzeAttribute(BT_Elementarprodukt hv)
        {
            // Null attribute lists are skipped; other lists are appended to what the main
            // insurance already holds.
            if (_attribute.ProduktAttribute != null)
            {
                hv.Produktattribut.AddRange(_attribute.ProduktAttribute);
            }
            if (_attribute.WeitereAttribute != null)
            {
                hv.WeiteresProduktAttribut.AddRange(_attribute.WeitereAttribute);
            }

            // Produktgruppe is always overwritten, even with null.
            hv.Produktgruppe = _attribute.Produktgruppe;
        }

        #endregion
    }
}
