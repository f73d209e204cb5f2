/*
 * Builds the print data for a loan-calculator offer as five report blocks, 0_DR1.1 through
 * 0_DR5.1, and appends them in that order to m_variantenListe. Each block gets named variables
 * that are read from insuredPerson, mitversicherterPerson, _elProdHv and _hvProd and formatted as
 * text, with dates as dd.MM.yyyy. Missing data becomes an empty string or a "<Fehler: ...>" text,
 * so the variable is still added. Some values are carried between blocks: bruttokreditForderung
 * from block 2 sets the chart's first line in block 4, and beitrSchutz from block 2 is printed
 * again and added into the burden in block 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        public void DarlehensRechnerAngebot()
        {
            // ***********************************************************************
            BT_DruckInfo vari;
            // ***********************************************************************
            vari = null;

            List<BT_DruckVarWert> cvL;
            // The time part is dropped so only today's day is printed, and the same dt is used for
            // DarlDatum here and for Datum in block 0_DR5.1.
            DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // Stays 0 unless block 2 finds the Ratenzahlung condition in the Auszahlungsbetrag
            // unit, and the chart reads 0 as "not found" when choosing its fallback.
            decimal bruttokreditForderung = 0;

            // ***********************************************************************
            vari = new BT_DruckInfoGruppen("0_DR1.1") { VariantenNrInReport = 5000 ,ElmevexName = "BT_Leben_V.elmevex", BausteinAufNeuerSeite = true };
            // Each block gets its own new list, which is attached to its block through
            // VariablenListe before the block is added.
            cvL = new List<BT_DruckVarWert>();

            cvL.Add(new BT_DruckVarWert("DarlDatum", dt.ToString("dd.MM.yyyy")));

            // Stellung
            string stellung = BerufsStandScoringfragen(insuredPerson);
            // Both branches add "Stellung", so the variable is present even when it is blank, and
            // most fields below follow the same rule.
            if (!string.IsNullOrWhiteSpace(stellung))
            {
                cvL.Add(new BT_DruckVarWert("Stellung", stellung));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Stellung", ""));
            }

            // Berufstätigkeit
            if (insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.BerufSeit_DateTime != null)
            {
                // The label and the date are set or blanked together, so the label never prints
                // without a date.
                cvL.Add(new BT_DruckVarWert("beschaeftigtSeitText", "beschäftigt seit"));
                cvL.Add(new BT_DruckVarWert("beschaeftigtSeit", insuredPerson.Berufstaetigkeit.BerufSeit_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("beschaeftigtSeitText", ""));
                cvL.Add(new BT_DruckVarWert("beschaeftigtSeit", ""));
            }

            if (insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.Beruf != null)
            {
                // Beruf is checked apart from the start date, so a job title can print without a
                // "beschäftigt seit" line.
                cvL.Add(new BT_DruckVarWert("Beruf", insuredPerson.Berufstaetigkeit.Beruf));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Beruf", ""));
            }

            // Geburtstag
            if (insuredPerson.Geburtsdatum_DateTime != null)
            {
                // A missing birth date prints as an empty string.
                cvL.Add(new BT_DruckVarWert("Gebdat", insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Gebdat", ""));
            }
            // Bundesland
            if (string.IsNullOrWhiteSpace(BT_EnumToString.Bundesland(insuredPerson.GetBundesland())))
            {
                // When the state text is blank, no Bundesland variable is added at all. Instead a
                // "Tabelle" element marked as having no value, with delete row (1, 1), is attached
                // to the block. That cast works only because vari was created as
                // BT_DruckInfoGruppen.
                var zg = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.InputAnforderung_KeinWertVorhanden };
                zg.AddDeleteZeile(1, 1);
                ((BT_DruckInfoGruppen)vari).AddGruppeelemente(zg);
            }
            else
            {
                // BT_EnumToString.Bundesland is called again here for the same state, with the
                // same result as in the test above.
                cvL.Add(new BT_DruckVarWert("Bundesland", BT_EnumToString.Bundesland(insuredPerson.GetBundesland())));
            }
            
            // Geburtstag Partner2
            if (mitversicherterPerson != null)
            {
                // The label prints whenever a co-insured person exists, even if that person's
                // birth date is missing.
                cvL.Add(new BT_DruckVarWert("GebdatText", "Geburtsdatum Partner"));
                if (mitversicherterPerson.Geburtsdatum_DateTime != null)
                {
                    cvL.Add(new BT_DruckVarWert("GebdatPartner", mitversicherterPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    cvL.Add(new BT_DruckVarWert("GebdatPartner", ""));
                }
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("GebdatText", ""));
                cvL.Add(new BT_DruckVarWert("GebdatPartner", ""));
            }

            // Besoldungsdaten can be read only when Berufstaetigkeit exists, so bD stays null
            // otherwise and both variables below are blanked.
            BT_Besoldungsdaten bD = null;
            if (insuredPerson.Berufstaetigkeit != null)
            {
                bD = insuredPerson.Berufstaetigkeit.Besoldungsdaten;
            }
            if (bD != null)
            {
                cvL.Add(new BT_DruckVarWert("RestverpflichtungszeitText", "Restverpflichtungszeit"));
                // A null LaufzeitJahre prints as "0 Jahre", and 12 prints as "12 Jahre".
                cvL.Add(new BT_DruckVarWert("RVZeit", (bD.Dienstzeit.LaufzeitJahre ?? 0).ToString() + " Jahre"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("RestverpflichtungszeitText", ""));
                cvL.Add(new BT_DruckVarWert("RVZeit", ""));
            }

            if (insuredPerson.Einkommen != null)
            {
                // Only the first income entry is used. An empty list or a null
                // Nettomonatseinkommen prints 0 in N2 format followed by " EUR".
                cvL.Add(new BT_DruckVarWert("Netto", (insuredPerson.Einkommen.FirstOrDefault()?.Nettomonatseinkommen ?? 0).ToString("N2") + " EUR"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Netto", ""));
            }

            vari.VariablenListe = cvL;
            // The order of the Add calls on m_variantenListe sets the block order.
            m_variantenListe.Add(vari);

            // work Begin Ende Zins // -----------
            vari = new BT_DruckInfo("0_DR2.1") { VariantenNrInReport = 2510 };
            cvL = new List<BT_DruckVarWert>();

            // A missing Beginn_DateTime prints an empty string here, as in block 0_DR3.1 below.
            cvL.Add(new BT_DruckVarWert("Beginn", _elProdHv.Beginn_DateTime?.ToString("dd.MM.yyyy") ?? ""));

            // The `is var` pattern binds the first condition of type Ratenzahlung in the
            // Auszahlungsbetrag unit, or null if there is none. The amount is stored unformatted
            // for the chart. DBrutto and DNetto print the same value, rounded to whole euros by
            // N0.
            if (_elProdHv.Kondition != null && _elProdHv.Kondition.Where(_p => _p.ArtID == BT_EnumKonditionBasis.Ratenzahlung && _p.Werteinheit == BT_ST_Werteinheit.Auszahlungsbetrag_3_P).FirstOrDefault() is var kondRate && kondRate != null)
            {
                bruttokreditForderung = kondRate.Wert ?? 0;
                cvL.Add(new BT_DruckVarWert("DBrutto", (kondRate.Wert ?? 0).ToString("N0") + " EUR"));
                cvL.Add(new BT_DruckVarWert("DNetto", (kondRate.Wert ?? 0).ToString("N0") + " EUR"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("DBrutto", "<Fehler: Kondition Ratenzahlung>"));
                cvL.Add(new BT_DruckVarWert("DNetto", "<Fehler: Kondition Ratenzahlung>"));
            }
            // The annual interest comes from the same Ratenzahlung condition type, but in the
            // Zinssatz unit, and prints with two decimals and " %".
            if (_elProdHv.Kondition != null && _elProdHv.Kondition.Where(_p => _p.ArtID == BT_EnumKonditionBasis.Ratenzahlung && _p.Werteinheit == BT_ST_Werteinheit.Zinssatz_1_P).FirstOrDefault() is var kond && kond != null)
            {
                cvL.Add(new BT_DruckVarWert("Jahreszins", (kond.Wert ?? 0).ToString("N2") + " %"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Jahreszins", "<Fehler: Jahreszins>"));
            }
            // Laufzeit and Festschreibung both print the contract duration, and a null duration
            // prints "0 Jahre".
            cvL.Add(new BT_DruckVarWert("Laufzeit", (_elProdHv.DauerInJahren() ?? 0).ToString() + " Jahre"));
            cvL.Add(new BT_DruckVarWert("Festschreibung", (_elProdHv.DauerInJahren() ?? 0).ToString() + " Jahre"));
            if (_elProdHv.Hochrechnungszins != null)
            {
                cvL.Add(new BT_DruckVarWert("Zinssatz", (_elProdHv.Hochrechnungszins ?? 0).ToString("N2") + " %"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Zinssatz", "<Fehler: Hochrechnungszins>"));
            }

            // ProdHV ...            
            var beitrSchutz = _hvProd.Beitrag.Where(_beitr => _beitr.Zahlungsweise == _hvProd.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06).FirstOrDefault();
            // beitrSchutz is the first type-06 contribution for the contract's current payment
            // mode. It is reused in block 3 for B3 and for the Belastung sum.
            if (beitrSchutz != null && beitrSchutz.Betrag != null)
            {
                cvL.Add(new BT_DruckVarWert("Zins_mtl", (beitrSchutz.Betrag ?? 0).ToString("N2") + " EUR"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Zins_mtl", "<Fehler: Beitrag 06>"));
            }
            // The payment-mode text is followed by " nachschüssig".
            cvL.Add(new BT_DruckVarWert("ZW", BT_EnumToString.Zahlweise(_hvProd.GetZahlweise()) + " nachschüssig"));

            vari.VariablenListe = cvL;
            m_variantenListe.Add(vari);


            // work Gesellschaft Tarif Versicherung ----------
            vari = new BT_DruckInfo("0_DR3.1") { VariantenNrInReport = 2520 };
            cvL = new List<BT_DruckVarWert>();

            // The Gesellschaft text depends only on IstLordatra.
            if (_hvProd.IstLordatra())
            {
                cvL.Add(new BT_DruckVarWert("Gesellschaft", "Evridex Beamten Lebensversicherung AG"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Gesellschaft", "Evridex Lebensversicherung AG"));
            }
            // IstRententarif sets the product line here and, in block 3, whether the guaranteed
            // annual pension or the sum insured is shown.
            if (_hvProd.IstRententarif())
            {
                cvL.Add(new BT_DruckVarWert("ProdLinie", "Comfort-Rente mit Todesfallschutz"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("ProdLinie", "Kapitalversicherung"));
            }
            cvL.Add(new BT_DruckVarWert("Tarif", _elProdHv.Bezeichnung));
            if (_elProdHv.Beginn_DateTime != null)
            {
                cvL.Add(new BT_DruckVarWert("Beginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Beginn", ""));
            }
            if (_elProdHv.Ablauf_DateTime != null)
            {
                cvL.Add(new BT_DruckVarWert("Ablauf", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Ablauf", ""));
            }
            cvL.Add(new BT_DruckVarWert("B4", (_elProdHv.DauerInJahren() ?? 0).ToString() + " Jahre"));

            if (_hvProd.IstRententarif())
            {
                cvL.Add(new BT_DruckVarWert("SumText", "Garantierte Jahresrente"));
                // The guaranteed annual pension is computed twice. Only a value above 0 prints in
                // N2 format, and 0 or less prints the error text.
                cvL.Add(GarantierteJahresrente(_elProdHv) > 0  ? new BT_DruckVarWert("VSumme", GarantierteJahresrente(_elProdHv).ToString("N2") + " EUR"):  new BT_DruckVarWert("VSumme", "<Fehler: keine garantierte Rente>"));
            }
            else
            {

                cvL.Add(new BT_DruckVarWert("SumText", "Versicherungssumme"));
                // Kapital
                decimal vsgesamt = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, BT_ST_Zahlungsweise.Einmalig_6);
                // The sum insured is read for the single-payment mode, and only a positive value
                // prints, in N0 format.
                if (vsgesamt > 0)
                {
                    cvL.Add(new BT_DruckVarWert("VSumme", vsgesamt.ToString("N0") + " EUR"));
                }
                else
                {
                    cvL.Add(new BT_DruckVarWert("VSumme", "<Fehler: keine Versicherungssumme>"));
                }
            }

            // Belastung ----------------------
            decimal belastung = 0;
            // belastung adds the total contribution (type 01) and the type-06 contribution for the
            // current payment mode. For example, 120.50 and 30.25 give 150.75. A missing part adds
            // nothing: it prints Btrg as blank, but B3 as the error text.
            var betrag = _hvProd.Beitrag.Where(_beitr => _beitr.Zahlungsweise == _hvProd.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            if (betrag != null && betrag.Betrag != null)
            {
                cvL.Add(new BT_DruckVarWert("Btrg", (betrag.Betrag ?? 0).ToString("N2") + " EUR"));
                belastung = belastung + (betrag.Betrag ?? 0);
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("Btrg", ""));
            }

            // for display only 
            decimal gesamt = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung, BT_ST_Zahlungsweise.Einmalig_6);
            if (gesamt > 0)
            {
                // Whole euros through N0, and only a positive maturity benefit prints.
                cvL.Add(new BT_DruckVarWert("LeistungErleben", gesamt.ToString("N0") + " EUR"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("LeistungErleben", "<Fehler: keine Ablaufleistung>"));
            }
            decimal tod = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung, BT_ST_Zahlungsweise.Einmalig_6);
            // The guaranteed death benefit, also for the single-payment mode, prints only when
            // positive.
            if (tod > 0)
            {
                cvL.Add(new BT_DruckVarWert("TodLeistung", tod.ToString("N0") + " EUR"));
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("TodLeistung", "<Fehler: keine Todesfallleistung>"));
            }


            if (beitrSchutz != null && beitrSchutz.Betrag != null)
            {
                cvL.Add(new BT_DruckVarWert("B3", (beitrSchutz.Betrag ?? 0).ToString("N2") + " EUR"));
                belastung = belastung + (beitrSchutz.Betrag ?? 0);
            }
            else
            {
                cvL.Add(new BT_DruckVarWert("B3", "<Fehler: Beitrag 06>"));
            }
            // Printed even when both parts are missing, which shows 0 in N2 format.
            cvL.Add(new BT_DruckVarWert("Belastung", belastung.ToString("N2") + " EUR"));

            vari.VariablenListe = cvL;
            m_variantenListe.Add(vari);

            // Chart Bruttokosten -----------------------
            vari = new BT_DruckInfoGruppen("0_DR4.1") { VariantenNrInReport = 2530 };
            
            // One chart element holds both lines. Each entry adds one x-position with two values
            // and one year label.
            var grChart = new BT_DruckInfoGrafik("Chart") { ZusatzInfo = BT_BausteinZusatzInfo.GrafikFeld, GrafikName = "Chart" };
            // Only the first Verlauf of the total surrender-value type feeds the chart.
            var _verl = _hvProd.Verlauf.Where(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8).FirstOrDefault();

            if (_verl != null && _verl.Verlaufseintrag.Count() > 0)
            {
                for (int i = 0; i < _verl.Verlaufseintrag.Count(); i++)
                {
                    var verlEle = _verl.Verlaufseintrag[i];

                    // This is a fallback chain: the loan amount, then the guaranteed maturity
                    // benefit, then the sum insured. For example, with no loan condition, a
                    // maturity benefit of 0 and a sum of 50000, every point's first value is
                    // 50000. The first line is flat because nothing in this chain depends on i.
                    decimal maxTod = bruttokreditForderung;
                    if (maxTod == 0)
                    {
                        maxTod = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung, BT_ST_Zahlungsweise.Einmalig_6);
                    }
                    if (maxTod == 0)
                    {
                        maxTod = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                    }


                    // The second value is the surrender value at this entry, and a null amount
                    // counts as 0.
                    grChart.AddListeLinieWerte(i, new List<decimal>() { maxTod, (verlEle.Betrag ?? 0) });
                    if (verlEle.Termin_DateTime != null)
                    {
                        // Only the year of the entry date labels the axis, and a missing date
                        // leaves an empty label so labels stay aligned with points.
                        grChart.YText.Add(verlEle.Termin_DateTime.Value.ToString("yyyy"));
                    }
                    else
                    {
                        grChart.YText.Add("");
                    }
                }
            }

            if (_verl != null && _verl.Verlaufseintrag.Count() > 0)
            {
                // TTMM takes the day and month of the first surrender-value entry.
                vari.VariablenListe.Add(new BT_DruckVarWert("TTMM", _verl.Verlaufseintrag[0].Termin_DateTime.Value.ToString("dd.MM")));
            }
            else
            {
                vari.VariablenListe.Add(new BT_DruckVarWert("TTMM", "<Fehler: Termin>"));
            }
            ((BT_DruckInfoGruppen)vari).AddGruppeelemente(grChart);
            // Runs on _hvProd right before GesZins reads Ansammlungszins(false). A null rate
            // prints 0 in N2 format.
            ResetUeberschuesse(_hvProd);
            vari.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Ansammlungszins(false) ?? 0).ToString("N2")));

            m_variantenListe.Add(vari);


            // Textbaustein Datum
            vari = new BT_DruckInfoErweitert("0_DR5.1")  { VariantenNrInReport = 2540 ,ZusatzInfo = BT_BausteinZusatzInfo.InputAnforderung_KeinWertVorhanden };
            // Uses the same date as DarlDatum in block 1.
            vari.VariablenListe.Add(new BT_DruckVarWert("Datum", dt.ToString("dd.MM.yyyy")));

            // For a non-group tariff, delete row (5, 2) is registered on this block. That cast is
            // valid because vari was created as BT_DruckInfoErweitert.
            if (!GruppenTarif(_hvProd))
            {
                ((BT_DruckInfoErweitert)vari).AddDeleteZeile(5, 2);
            }
            // This is the last block added, so it follows the chart block in m_variantenListe.
            m_variantenListe.Add(vari);
 

        }

    }




    
}
