/*
 * Builds the print data for the flat-rate withholding tax annex of an offer and appends it to
 * m_variantenListe. It reads the insured person, the main product (_hvProd, _elProdHv) and its
 * first fund investment. The blocks are appended in a fixed order: 2000 personal data, 2010
 * product values, an optional chart group 2020, then 2030 and 2040. Each block carries a list of
 * named variables for its report module. insuredPerson, _hvProd and _elProdHv are dereferenced
 * without null checks, so they must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck:BT_LebenBasis
    {
        #region Abgeltungssteuer

        /// <summary>
        /// Erstellt das Annex Abgeltungssteuer für ein Angebot
        /// </summary>
        public void AbgeltungssteuerAngebot()
        {
            BT_DruckInfo info = null;
            // The first block starts on a new page, names the layout file and carries the insured
            // person's details.
            info = new BT_DruckInfo("0_AR1.1")
            {
                VariantenNrInReport = 2000,
                ElmevexName = "BT_Leben_V.elmevex",
                BausteinAufNeuerSeite = true
            };


            List<BT_DruckVarWert> varL = new List<BT_DruckVarWert>();
            // The salutation stays empty for a null Anrede or any other key. Herr_1 gives " Herr
            // ", while Frau_2 and Ehepaar both give "Frau ".
            string anrede = "";
            if (insuredPerson.Anrede != null && (insuredPerson.Anrede == BT_ST_Anredeschluessel.Herr_1))
            {
                anrede = " Herr ";
            }
            else if (insuredPerson.Anrede != null &&
                (insuredPerson.Anrede == BT_ST_Anredeschluessel.Frau_2 || insuredPerson.Anrede == BT_ST_Anredeschluessel.Ehepaar))
            {
                anrede = "Frau ";
            }
            varL.Add(new BT_DruckVarWert("Name", anrede + insuredPerson.NamensString(true)));
            // Each optional value adds its variable on both branches, so every block always
            // defines the same variable names whatever the data is.
            if (insuredPerson.Geburtsdatum_DateTime != null)
            {
                varL.Add(new BT_DruckVarWert("Gebdat", ((DateTime)insuredPerson.Geburtsdatum_DateTime).ToString("dd.MM.yyyy")));
            }
            else
            {
                varL.Add(new BT_DruckVarWert("Gebdat", ""));
            }
            varL.Add(new BT_DruckVarWert("Bundesland",
                BT_EnumToString.Bundesland(insuredPerson.GetBundesland())));

            // Kist is filled only for people liable to church tax. A null rate prints as "0 %",
            // and N0 shows no decimal places.
            if(insuredPerson.IstKirchensteuerpflichtig()==true)
            {
                varL.Add(new BT_DruckVarWert("Kist",
                (insuredPerson.GetKirchensteuer() ?? 0).ToString("N0") + " %"));

            }
            else
            {
                varL.Add(new BT_DruckVarWert("Kist",""));
            }

            // A null marginal tax rate becomes "0 %" rather than an empty value.
            varL.Add(new BT_DruckVarWert("Steuersatz",
                (insuredPerson.GetGrenzsteuersatz() ?? 0).ToString("N0") + " %"));

            info.VariablenListe = varL;
            // A block is appended only once its list is complete, and the order of the appends
            // sets the order of the modules in the report.
            m_variantenListe.Add(info);

            // Annex-Werte
            info = new BT_DruckInfo("0_AR2.1")
            {
                VariantenNrInReport = 2010
            };

            varL = new List<BT_DruckVarWert>();

            #region B0
            // The product type only decides which label text goes into ErfassungB0.
            if (_hvProd.IstLordatra())
            {
                varL.Add(new BT_DruckVarWert("ErfassungB0", "Exempla Beamtenvorsorge"));
            }
            else
            {
                varL.Add(new BT_DruckVarWert("ErfassungB0", "Exempla Vorsorge"));
            }
            #endregion

            #region B9
            var b9 = "EXEMPLA ";
            // The VorteilsRente check comes first, so a product that also has a safety concept
            // still gets the VorteilsRente label.
            if (_elProdHv.IstVorteilsRente())
            {
                b9 += "VorteilsRente InvestGarant";
            }
            else if (_elProdHv.HatSicherungskonzept())
            {
                b9 += "PrivatRente InvestGarant";
            }
            else
            {
                b9 += "Fondsgebundene PrivatRente";
            }
            varL.Add(new BT_DruckVarWert("ErfassungB9", b9));
            varL.Add(new BT_DruckVarWert("TarifkennzeichenB9", _elProdHv.Bezeichnung));
            #endregion

            #region ate

            // A set begin date is formatted as two-digit day and month and a four-digit year. A
            // missing date gives an empty string.
            if (_elProdHv.Beginn_DateTime != null)
            {
                varL.Add(new BT_DruckVarWert("Beginn", ((DateTime)_elProdHv.Beginn_DateTime).ToString("dd.MM.yyyy")));
            }
            else
            {
                varL.Add(new BT_DruckVarWert("Beginn", ""));
            }

            varL.Add(new BT_DruckVarWert("Endalter", _elProdHv.Endalter.ToString() + " Jahre"));




            #endregion

            #region C
            // 31_BsparAP-Sparbeitrag PROZ_DD_268_HI
            var _hvBeitrSparkapital = _hvProd.Beitrag.FirstOrDefault(_beitr =>
                _beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

            // The contribution is the first total-contribution entry whose payment mode matches
            // the product's. If no entry matches or its amount is null, a marker text is printed
            // instead. The same lookup feeds B3 in block 2030.
            if (_hvBeitrSparkapital != null && _hvBeitrSparkapital.Betrag != null)
            {
                varL.Add(new BT_DruckVarWert("Sparkapital", ((decimal)_hvBeitrSparkapital.Betrag).ToString("N2") + " EUR"));
            }
            else
            {
                varL.Add(new BT_DruckVarWert("Sparkapital", "<Fehler: Beitrag>"));
            }

            varL.Add(new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(_hvProd.GetZahlweise())));

            #endregion

            #region B25

            // Only the first BT_Fondsanlage is used. Whether it is null decides the fallbacks
            // here, whether the chart group exists, and the B4, B5 and B8 values in block 2040.
            var fondsanlage = _hvProd.Elementarprodukt.OfType<BT_Fondsanlage>().FirstOrDefault();

            if (fondsanlage != null)
            {
                varL.Add(new BT_DruckVarWert("BSumme", _hvProd.GetBeitragssumme().ToString("N0") + " EUR"));
                // These values are concatenated as they are, so a null value leaves only the unit,
                // such as " %". Block 2040 formats the same fields with ?? 0 and N0 instead.
                varL.Add(new BT_DruckVarWert("Ausgabeaufschlag", fondsanlage.Ausgabeaufschlag + " %"));
                varL.Add(new BT_DruckVarWert("ErfassungB5", fondsanlage.Fondsswitch + " Jahre"));
                varL.Add(new BT_DruckVarWert("ErfassungB8", fondsanlage.AnteilZinsenDividenden+ " %"));
            }
            else
            {
                // With no fund investment, only the units are printed.
                varL.Add(new BT_DruckVarWert("BSumme", " EUR"));
                varL.Add(new BT_DruckVarWert("Ausgabeaufschlag", " %"));
                varL.Add(new BT_DruckVarWert("ErfassungB5", " Jahre"));
                varL.Add(new BT_DruckVarWert("ErfassungB8", " %"));
            }

            #endregion

            // The growth rate comes from prozentsatzAllgOhneNK for the total surrender value in
            // the current scenario. The same call fills B7 in blocks 2030 and 2040.
            varL.Add(new BT_DruckVarWert("Wertsteigerung", prozentsatzAllgOhneNK(
                _hvProd, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, GetSzenario())));

            info.VariablenListe = varL;
            m_variantenListe.Add(info);

            #region Gruppe Grafik und Text

            // The chart group is added only when a fund investment exists, so variant 2020 is
            // missing from the list otherwise.
            if (fondsanlage != null)
            {
                var gruppGrafikText = new BT_DruckInfoGruppen("0_AR3.1")
                {
                    VariantenNrInReport = 2020
                };

                #region Grafik

                var grafik = new BT_DruckInfoGrafik("Chart")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.DruckChart,
                    GrafikName = "Chart"
                };

                // Null totals become 0, so both labels and both chart values are always present.
                var fondsgeb = fondsanlage.GetFondsgebundeneRentenversicherungGesamt() ?? 0;
                var invest = fondsanlage.GetInvenstmentfondsGesamt() ?? 0;

                grafik.NurLabel = true;
                grafik.YText.Add("Fondsgebundene Rentenversicherung " + fondsgeb.ToString("N0") + " EUR ");
                grafik.YText.Add("Investmentfonds mit Abgeltungsteuer " + invest.ToString("N0") + " EUR");

                // Series 0 holds the two amounts in the same order as the YText labels above.
                grafik.AddListeLinieWerte(0, new List<decimal>{
                    fondsgeb,
                    invest
                });

                gruppGrafikText.AddGruppeelemente(grafik);

                m_variantenListe.Add(gruppGrafikText);
                #endregion
            }

            #endregion

            info = new BT_DruckInfo("0_AR4.1")
            {
                VariantenNrInReport = 2030
            };

            // Dauer prints the duration in years without formatting, and a null duration gives
            // "0".
            varL = new List<BT_DruckVarWert>();

            #region Dauer
            // 08_DGarantVP-Garantie-Laufzeit in Jahren
            varL.Add(new BT_DruckVarWert("Dauer", (_elProdHv.DauerInJahren() ?? 0).ToString()));
            #endregion

            #region B7

            varL.Add(new BT_DruckVarWert("B7", prozentsatzAllgOhneNK(
                _hvProd, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, GetSzenario())));

            #endregion

            // ZW uses the payment mode of _elProdHv, while zahlweise in block 2010 uses that of
            // _hvProd.
            varL.Add(new BT_DruckVarWert("ZW", BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())));

            #region B3

            // B3 repeats the Sparkapital amount, but it falls back to an empty string instead of
            // the marker text.
            if (_hvBeitrSparkapital != null && _hvBeitrSparkapital.Betrag != null)
            {
                varL.Add(new BT_DruckVarWert("B3", ((decimal)_hvBeitrSparkapital.Betrag).ToString("N2") + " EUR"));
            }
            else
            {
                varL.Add(new BT_DruckVarWert("B3", ""));
            }

            #endregion

            // A3 holds the same marginal rate as Steuersatz, but without the percent sign.
            varL.Add(new BT_DruckVarWert("A3", (insuredPerson.GetGrenzsteuersatz() ?? 0).ToString("N0")));
            // In this block B6 is the fixed text "62". In block 2040 the same variable name
            // carries the end age.
            varL.Add(new BT_DruckVarWert("B6", "62"));

            info.VariablenListe = varL;
            m_variantenListe.Add(info);

            info = new BT_DruckInfo("0_AR5.1")
            {
                VariantenNrInReport = 2040
            };

            varL = new List<BT_DruckVarWert>();

            varL.Add(new BT_DruckVarWert("B7", prozentsatzAllgOhneNK(
                _hvProd, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, GetSzenario())));

            if (fondsanlage != null)
            {
                // Null fund values become 0 and are printed as whole numbers without units.
                varL.Add(new BT_DruckVarWert("B4", (fondsanlage.Ausgabeaufschlag ?? 0).ToString("N0")));
                varL.Add(new BT_DruckVarWert("B5", (fondsanlage.Fondsswitch ?? 0).ToString("N0")));
                varL.Add(new BT_DruckVarWert("B8", (fondsanlage.AnteilZinsenDividenden ?? 0).ToString("N0")));
            }
            else
            {
                varL.Add(new BT_DruckVarWert("B4", ""));
                varL.Add(new BT_DruckVarWert("B5", ""));
                varL.Add(new BT_DruckVarWert("B8", ""));
            }
            // B6 here is the end age as plain text, without the " Jahre" unit used in block 2010.
            varL.Add(new BT_DruckVarWert("B6", _elProdHv.Endalter.ToString()));

            info.VariablenListe = varL;
            m_variantenListe.Add(info);
        }

        #endregion
    }
}
