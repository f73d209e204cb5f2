/*
 * Builds the print blocks for the premium and due-date section of a life insurance document and
 * appends them, in print order, to the shared m_variantenListe. It first derives text pieces from
 * the main insurance: a net premium string, four quarter months counted from the start month, and
 * a due-date sentence that fits the requested payment mode. It then takes one of two paths. Care
 * tariffs whose tariff ending is 11 or 12 get start premium, payment period and follow-up premium
 * blocks; every other product gets a tariff gross block, possibly a funeral provision block and a
 * net premium block. Optional closing blocks come next, and the last block created is marked as
 * the end of the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        // ---------------------------------------------------------------------
        public void btBeitragsfaelligkeitPib(
            BT_Produkt       _prod,
            bool             _ohneFett,
            bool             _ohneUeb,
            BT_DruckInfo     _kopf,
            BT_DruckInfo     _fuss)
        {
            // The main insurance drives everything below: its start date, its requested payment
            // mode, its premiums and its tariff checks.
            BT_Elementarprodukt hauptVs = _prod.GetHauptVersicherung();
            // Two-digit tariff ending of the main insurance. Only the values 11 and 12 are
            // compared below; 23 is looked up again separately for funeral provision products.
            int? iEnde = TarifEndung(hauptVs, 2);

            // One variable is reused for every block. The final statement of the method relies on
            // it still pointing at the block created last.
            BT_DruckInfoErweitert artBaustein;
            List<BT_DruckVarWert> artVarListe;

            // nur den Nettobeitrag ausgeben, wenn nur ein Bttrag und nicht mit dem Gesamtbeitrag identisch
            string sSummeNetto = BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.Antrag, 0);
            // A missing, zero or literal "NULL" net premium is turned into an empty string, and
            // the net premium block further down is then skipped. The "0,00" literal only matches
            // when the amount was formatted with a comma decimal separator.
            if (sSummeNetto == null || sSummeNetto == "0,00" || sSummeNetto == "NULL")
            {
                sSummeNetto = "";
            }
            else
            {
                // The net string is also cleared when it equals the gross premium formatted with
                // N2 in the current culture. For example, a gross of 123.45 printed as "123,45"
                // and a net string of "123,45" match, so no separate net line is printed. A null
                // gross counts as 0.
                decimal decBruttoNettoBeitrag = _prod.GetBruttoNettoBeitragWert() ?? 0;
                if (decBruttoNettoBeitrag.ToString("N2") == sSummeNetto)
                {
                    sSummeNetto = "";
                }
            }
            // sSBeitrag is never reassigned, so every SBeitrag variable below is filled with an
            // empty string.
            string sSBeitrag = "";
            string sFaelligkeitQ1 = "";                                         // Faelligkeitsmonat 1. Quartal
            string sFaelligkeitQ2 = "";
            string sFaelligkeitQ3 = "";
            string sFaelligkeitQ4 = "";

            // Q1 is the start month itself, padded to two digits; a start in March gives "03".
            // Each quarter string stays empty when the main insurance has no start date.
            if (hauptVs.Beginn_DateTime != null)
            {
                int i = 0;
                i = hauptVs.Beginn_DateTime.Value.Month;
                if (i > 12)
                {
                    i = i - 12;
                }

                if (i < 10)
                {
                    sFaelligkeitQ1 = "0";
                }
                sFaelligkeitQ1 += i.ToString();
            }

            if (hauptVs.Beginn_DateTime != null)
            {
                int i = 0;
                // Q2 is three months later and wraps past December by subtracting 12. A start in
                // November gives 14, which becomes 2 and then "02".
                i = hauptVs.Beginn_DateTime.Value.Month + 3;
                if (i > 12)
                {
                    i = i - 12;
                }

                if (i < 10)
                {
                    sFaelligkeitQ2 = "0";
                }
                sFaelligkeitQ2 += i.ToString();
            }

            if (hauptVs.Beginn_DateTime != null)
            {
                int i = 0;
                // Q3 is six months later, so for semi-annual payment it is the second due month; a
                // start in April gives "10".
                i = hauptVs.Beginn_DateTime.Value.Month + 6;
                if (i > 12)
                {
                    i = i - 12;
                }

                if (i < 10)
                {
                    sFaelligkeitQ3 = "0";
                }
                sFaelligkeitQ3 += i.ToString();
            }

            if (hauptVs.Beginn_DateTime != null)
            {
                int i = 0;
                // Q4 is nine months later; a start in November gives 20, which wraps to 8 and
                // prints as "08".
                i = hauptVs.Beginn_DateTime.Value.Month + 9;
                if (i > 12)
                {
                    i = i - 12;
                }

                if (i < 10)
                {
                    sFaelligkeitQ4 = "0";
                }
                sFaelligkeitQ4 += i.ToString();
            }

            // The text opens a parenthesis that is deliberately left unclosed. Each consumer
            // appends either ")" or a suffix such as ", erstmals zu Versicherungsbeginn)". Payment
            // modes not handled in the switch leave it empty.
            string sFaelligkeitsText = ""; 
            switch (hauptVs.GewuenschteZahlungsweise)
            {
                case BT_ST_Zahlungsweise.Einmalig_6:
                    {
                        // A single premium shows the full start date. Here and in the semi-annual
                        // and quarterly cases, .Value throws when the start date is null.
                        sFaelligkeitsText = "(fällig am " + hauptVs.Beginn_DateTime.Value.ToString("dd.MM.yyyy");
                        break;
                    }
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    {
                        // Annual payment is due on the first day of the start month every year.
                        sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ1 + ". jedes Jahres";
                        break;
                    }
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    {
                        // This orders the two semi-annual months by calendar. A start in April
                        // gives Q3 = 10 > 4, so "01.04. und 01.10.". A start in September gives Q3
                        // = 3, so Q3 comes first: "01.03. und 01.09.". int.Parse throws if Q3
                        // stayed empty because there is no start date.
                        if (int.Parse(sFaelligkeitQ3) > hauptVs.Beginn_DateTime.Value.Month)
                        {
                            sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ1 + ". und 01." + sFaelligkeitQ3 + ". jedes Jahres";
                        }
                        else
                        {
                            sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ3 + ". und 01." + sFaelligkeitQ1 + ". jedes Jahres";
                        }

                        break;
                    }
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    {
                        // The four quarter months are rotated so the list starts with the earliest
                        // month of the year. A start in November (> 9) gives Q2 = 02, Q3 = 05, Q4
                        // = 08 and Q1 = 11, printed as "01.02., 01.05., 01.08. und 01.11.".
                        if (hauptVs.Beginn_DateTime.Value.Month > 9)
                        {
                            sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ2 + "., 01." + sFaelligkeitQ3  + "., 01." + sFaelligkeitQ4 + ". und 01." + sFaelligkeitQ1 + ". jedes Jahres";
                        }
                        else if (hauptVs.Beginn_DateTime.Value.Month > 6)
                        {
                            sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ3  + "., 01." + sFaelligkeitQ4  + "., 01." + sFaelligkeitQ1  + ". und 01." + sFaelligkeitQ2 + ". jedes Jahres";
                        }
                        else if (hauptVs.Beginn_DateTime.Value.Month > 3)
                        {
                            sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ4  + "., 01." + sFaelligkeitQ1  + "., 01." + sFaelligkeitQ2  + ". und 01." + sFaelligkeitQ3  + ". jedes Jahres";
                        }
                        else
                        {
                            sFaelligkeitsText = "(fällig am 01." + sFaelligkeitQ1  + "., 01." + sFaelligkeitQ2  + "., 01." + sFaelligkeitQ3  + ". und 01." + sFaelligkeitQ4 + ". jedes Jahres";
                        }

                        break;
                    }
                case BT_ST_Zahlungsweise.Monatlich_8:
                    {
                        // Monthly payment needs no month, because every month is due.
                        sFaelligkeitsText = "(fällig am 01. jedes Monats";
                        break;
                    }
            }

            // Only the first block added in this method gets ErsterBausteinInGruppe = true. Each
            // block that sets the flag clears it right after, so the order of creation decides
            // which block opens the group.
            bool bErsterBaustein = true;
            if (!_ohneUeb)
            {
                // The heading block is added only when _ohneUeb is false. Otherwise the first
                // content block opens the group.
                artBaustein = new BT_DruckInfoErweitert("AV_Btrga");
                artBaustein.VariantenNrInReport = 170;                  // AV_Btrga
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Absatz;
                artBaustein.AnGruppeAnhaengen = true;
                artBaustein.ErsterBausteinInGruppe = bErsterBaustein;
                bErsterBaustein = false;
                m_variantenListe.Add(artBaustein);
            }
            
            // Offset in months used to step back from an expiry date to the last due date: one
            // payment period before expiry. Monthly payment, single premium and any other mode
            // keep the default of -1. For quarterly payment, an expiry on the first of a month
            // gives the first of the month three months earlier.
            int iMonateVonEnde = -1;
            switch (hauptVs.GewuenschteZahlungsweise)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    {
                        iMonateVonEnde = -12;
                        break;
                    }
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    {
                        iMonateVonEnde = -6;
                        break;
                    }
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    {
                        iMonateVonEnde = -3;
                        break;
                    }
            }
    
            // The first premium of type Folgebeitrag, or null when there is none. Both the care
            // tariff path and the closing follow-up period block use it.
            BT_Beitrag folgeBeitrag = hauptVs.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();
            // eTermin stays at default(DateTime) unless the follow-up premium has a collection
            // start date and an amount. Otherwise that default value is what gets printed later.
            DateTime eTermin = new DateTime();
            // Care tariffs with ending 11 or 12 get three blocks in this order: start or running
            // premium, payment period, and follow-up or additional single premium.
            if (hauptVs.IstPflegeTarif() && (iEnde == 11 || iEnde == 12))
            {
                artBaustein = new BT_DruckInfoErweitert("AV_Btrge");
                artVarListe = new List<BT_DruckVarWert>();

                artBaustein.VariantenNrInReport = 174;                  // AV_Btrge
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                artBaustein.AnGruppeAnhaengen = true;
                artBaustein.ErsterBausteinInGruppe = bErsterBaustein;
                bErsterBaustein = false;

                // Ending 11 labels the amount as a start premium; ending 12 labels it as a running
                // premium.
                if (iEnde == 11)
                {
                    artVarListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Anfangsbeitrag"));        // TarifbbeitragText
                }
                else
                {
                    artVarListe.Add(new BT_DruckVarWert("TarifbbeitragText", "laufender Beitrag"));     // TarifbbeitragText
                }

                // The amount and, further down, the end date of the payment period both come from
                // the first premium of type Anfangsbeitrag.
                BT_Beitrag anfangsBeitrag = hauptVs.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
                if (anfangsBeitrag != null && anfangsBeitrag.Betrag != null)
                {
                    artVarListe.Add(new BT_DruckVarWert("Brutto", anfangsBeitrag.Betrag.Value.ToString("N2")));
                }
                else
                {
                    // When there is no start premium or it has no amount, the literal "<Fehler>"
                    // is printed instead of a number.
                    artVarListe.Add(new BT_DruckVarWert("Brutto", "<Fehler>"));                                             // Brutto
                }
                artVarListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(hauptVs.GewuenschteZahlungsweise)));    // zw
                artVarListe.Add(new BT_DruckVarWert("EUR", "EUR"));                                                     // EUR
                artVarListe.Add(new BT_DruckVarWert("SBeitrag", sSBeitrag));                                            // SBeitrag                                       

                // Only recurring payment modes get the note that payment starts at the beginning
                // of the insurance. A single premium only closes the parenthesis.
                if (hauptVs.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    artVarListe.Add(new BT_DruckVarWert("txtTB", sFaelligkeitsText + ", erstmals zu Versicherungsbeginn)"));    // txtTB                        
                }
                else
                {
                    artVarListe.Add(new BT_DruckVarWert("txtTB", sFaelligkeitsText + ")"));                                 // txtTB
                }

                if (_kopf != null)
                {
                    artBaustein.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    artBaustein.FussBaustein = _fuss;
                }

                // When _ohneFett is true the block gets FettsetzenJa = true with Fett = 0. When it
                // is false, neither property is touched and the block keeps its defaults.
                if (_ohneFett == true)
                {
                    artBaustein.FettsetzenJa = true;
                    artBaustein.Fett = 0;
                }

                artBaustein.VariablenListe = artVarListe;
                m_variantenListe.Add(artBaustein);

                // --------------- Zeitraum, wann die Beitraege zu zahlen sind ---------------
                artBaustein = new BT_DruckInfoErweitert("PIB_Pkt3b");
                // Payment period block: start text and date, then end text and date. Its layout
                // changes come from the column and row deletions registered below.
                artVarListe = new List<BT_DruckVarWert>();

                artBaustein.VariantenNrInReport = 1021;                 // PIB_Pkt3b
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                artBaustein.AnGruppeAnhaengen = true;
                artBaustein.ZusatzInfo = BT_BausteinZusatzInfo.Tit_Absatz_entfernen;
                artBaustein.AddDeleteSpalte(2, 1);              // Rechte Spalte loeschen (daher die Zahl 2)
                artBaustein.AddDeleteZeile(2, 4);               // Zweite Zeile loeschen (daher die Zahl 4 bis maximale Zeilenzahl)

                // Ending 11 refers to the start premiums (first and further ones); ending 12 uses
                // the general wording.
                if (iEnde == 11)
                {
                    artVarListe.Add(new BT_DruckVarWert("BegTxt", 
                                                        "Die Beitragszahlung der Anfangsbeiträge (erster und weitere Anfangsbeiträge) beginnt am"));     // BegTxt
                }
                else
                {
                    artVarListe.Add(new BT_DruckVarWert("BegTxt", "Die Beitragszahlung beginnt am"));    // BegTxt
                }
                artVarListe.Add(new BT_DruckVarWert("BegDat", hauptVs.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));  // BegDat

                if (iEnde == 11)
                {
                    artVarListe.Add(new BT_DruckVarWert("EndeTxt", "Der letzte Anfangsbeitrag ist fällig zu"));         // EndeTxt
                }
                else
                {
                    artVarListe.Add(new BT_DruckVarWert("EndeTxt", "Der letzte Beitrag ist fällig zum "));         // EndeTxt
                }
                
                // The end date is the start premium's expiry moved back by iMonateVonEnde. With
                // annual payment, an expiry on the first of a month gives the same day one year
                // earlier.
                if ((anfangsBeitrag != null) && (anfangsBeitrag.Ablauf_DateTime != null))
                {
                    artVarListe.Add(new BT_DruckVarWert("EndeDat", anfangsBeitrag.Ablauf_DateTime.Value.AddMonths(iMonateVonEnde).ToString("dd.MM.yyyy")));    // EndeDat
                }
                else
                {
                    artVarListe.Add(new BT_DruckVarWert("EndeDat", "<Fehler>"));                                // EndeDat
                }

                if (_kopf != null)
                {
                    artBaustein.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    artBaustein.FussBaustein = _fuss;
                }

                artBaustein.VariablenListe = artVarListe;
                m_variantenListe.Add(artBaustein);

                // --------------- Folgebeitrag ---------------
                artBaustein = new BT_DruckInfoErweitert("AV_Btrge");

                artVarListe = new List<BT_DruckVarWert>();
                // Brutto is added only when the follow-up premium has a collection period with a
                // start date and an amount. Otherwise the block has no Brutto variable, and
                // eTermin keeps its default value.
                if (folgeBeitrag != null && folgeBeitrag.Erhebung != null)
                {
                    if (folgeBeitrag.Erhebung.Von_DateTime != null)
                    {
                        if (folgeBeitrag.Betrag != null)
                        {
                            eTermin = folgeBeitrag.Erhebung.Von_DateTime ?? new DateTime();

                            artVarListe.Add(new BT_DruckVarWert("Brutto", folgeBeitrag.Betrag.Value.ToString("N2")));         // Brutto
                        }
                    }
                }
                // Ending 11 treats the follow-up premium as recurring and reuses the due-date
                // text. Ending 12 prints it as an additional single premium with its own due date
                // and an empty payment mode.
                if (iEnde == 11)
                {
                    artVarListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Folgebeitrag"));                      // TarifbbeitragText
                    artVarListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(hauptVs.GewuenschteZahlungsweise))); // zw
                    artVarListe.Add(new BT_DruckVarWert("txtTB", sFaelligkeitsText + ")"));                             // txtTB
                }
                else
                {
                    // eTermin prints as the default DateTime when the follow-up premium data above
                    // were incomplete.
                    artVarListe.Add(new BT_DruckVarWert("txtTB", "(fällig am " + eTermin.ToString("dd.MM.yyyy") + ")")); // txtTB
                    artVarListe.Add(new BT_DruckVarWert("TarifbbeitragText", "zusätzlicher Einmalbeitrag"));            // TarifbbeitragText
                    artVarListe.Add(new BT_DruckVarWert("zw", ""));                                            // zw
                }
                artVarListe.Add(new BT_DruckVarWert("EUR", "EUR"));                                                     // EUR
                artVarListe.Add(new BT_DruckVarWert("SBeitrag", sSBeitrag));                                            // SBeitrag                                       
 
                // This third block never sets ErsterBausteinInGruppe, because one of the earlier
                // blocks already opened the group.
                artBaustein.VariantenNrInReport = 174;                  // AV_Btrge
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                artBaustein.AnGruppeAnhaengen = true;

                if (_kopf != null)
                {
                    artBaustein.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    artBaustein.FussBaustein = _fuss;
                }

                if (_ohneFett == true)
                {
                    artBaustein.FettsetzenJa = true;
                    artBaustein.Fett = 0;
                }

                artBaustein.VariablenListe = artVarListe;
                m_variantenListe.Add(artBaustein);
            }
            else
            {
                // --------------------- Tarifbrutto ---------------------
                artBaustein = new BT_DruckInfoErweitert("AV_Btrgb");
                // All other products: one tariff premium block showing the gross amount with its
                // payment mode.
                artVarListe = new List<BT_DruckVarWert>();

                artBaustein.VariantenNrInReport = 171;                  // AV_Btrgb
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                artBaustein.AnGruppeAnhaengen = true;
                artBaustein.ErsterBausteinInGruppe = bErsterBaustein;
                bErsterBaustein = false;
                
                artVarListe.Add(new BT_DruckVarWert("TarifbbeitragText", "Tarifbeitrag"));                          // TarifbbeitragText
                // A null gross premium prints as 0,00 instead of failing.
                artVarListe.Add(new BT_DruckVarWert("Brutto", (_prod.GetBruttoNettoBeitragWert() ?? 0).ToString("N2")));                    // Brutto
                artVarListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(hauptVs.GewuenschteZahlungsweise)));    // zw
                artVarListe.Add(new BT_DruckVarWert("EUR", "EUR"));                                                     // EUR
                artVarListe.Add(new BT_DruckVarWert("SBeitrag", sSBeitrag));                                            // SBeitrag

                // The suffix is chosen in order: a single premium only closes the parenthesis, a
                // capitalisation tariff refers to the start of the contract, and everything else
                // refers to the start of the insurance.
                if (hauptVs.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    artVarListe.Add(new BT_DruckVarWert("txtTB", sFaelligkeitsText + ")"));                             // txtTB
                }
                else if (hauptVs.IstKapitalisierungstarif())
                {
                    artVarListe.Add(new BT_DruckVarWert("txtTB", sFaelligkeitsText + ", erstmals zu Vertragsbeginn)"));   // txtTB
                }
                else
                {
                    artVarListe.Add(new BT_DruckVarWert("txtTB", sFaelligkeitsText + ", erstmals zu Versicherungsbeginn)"));   // txtTB
                }


                if (_kopf != null)
                {
                    artBaustein.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    artBaustein.FussBaustein = _fuss;
                }

                if (_ohneFett == true)
                {
                    artBaustein.FettsetzenJa = true;
                    artBaustein.Fett = 0;
                }

                artBaustein.VariablenListe = artVarListe;
                m_variantenListe.Add(artBaustein);

                // Funeral provision products with tariff ending 23 get an extra block after the
                // tariff premium.
                if (_prod.IstBestattungsvorsorge())
                {
                    if (TarifEndung(hauptVs, 2) == 23)
                    {
                        artBaustein = new BT_DruckInfoErweitert("AV_Btrgg");

                        artBaustein.VariantenNrInReport = 176;                  // AV_Btrgg
                        artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                        artBaustein.AnGruppeAnhaengen = true;
                        artBaustein.ZusatzInfo = BT_BausteinZusatzInfo.Tit_Absatz_entfernen;
                        // The rows removed depend on the product's payment mode from GetZahlweise,
                        // not on the main insurance's requested mode. Any other or null mode falls
                        // to the default pair of deletions.
                        switch(_prod.GetZahlweise())
                        {
                            case BT_ST_Zahlungsweise.Monatlich_8:
                                {
                                    artBaustein.AddDeleteZeile(0, 4);                   
                                    break;
                                }
                            case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                {
                                    artBaustein.AddDeleteZeile(4, 1);
                                    artBaustein.AddDeleteZeile(0, 3);
                                    break;
                                }
                            case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                {
                                    artBaustein.AddDeleteZeile(3, 2);
                                    artBaustein.AddDeleteZeile(0, 2);
                                    break;
                                }
                            case BT_ST_Zahlungsweise.Jaehrlich_1:
                                {
                                    artBaustein.AddDeleteZeile(2, 3);
                                    artBaustein.AddDeleteZeile(0, 1);
                                    break;
                                }
                            default:
                                {
                                    artBaustein.AddDeleteZeile(1, 4);
                                    break;
                                }
                        }

                        // This block gets no variable list, table header, footer or bold settings,
                        // only its row deletions.
                        m_variantenListe.Add(artBaustein);
                    }
                }

                // --------------------- Nettobeitrag ---------------------
                if (!string.IsNullOrWhiteSpace(sSummeNetto))
                {
                    // The net premium block exists only when sSummeNetto survived the checks at
                    // the top, that is when it was non-zero and differed from the gross amount.
                    artBaustein = new BT_DruckInfoErweitert("AV_Btrgc");

                    artVarListe = new List<BT_DruckVarWert>();
                    decimal decSumme      = _prod.GetBruttoNettoBeitragWert() ?? 0;
                    decimal decNetto      = SucheBetragDecimal(_prod, 0,
                                            BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2,
                                            BT_ST_Szenario.Antrag, null) ?? 0;
                    artVarListe.Add(new BT_DruckVarWert("Netto", sSummeNetto));       // Netto
                    // Diff is the gross amount minus the net amount looked up separately, with
                    // null counted as 0. A gross of 100.00 and a net of 85.50 give "14,50", while
                    // Netto shows the string computed earlier.
                    artVarListe.Add(new BT_DruckVarWert("Diff", (decSumme - decNetto).ToString("N2")));       // Diff

                    artBaustein.VariantenNrInReport = 172;                  // AV_Btrgc
                    artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                    artBaustein.AnGruppeAnhaengen = true;

                    if (_kopf != null)
                    {
                        artBaustein.TabellenKopf = _kopf;
                    }
                    if (_fuss != null)
                    {
                        artBaustein.FussBaustein = _fuss;
                    }

                    if (_ohneFett == true)
                    {
                        artBaustein.FettsetzenJa = true;
                        artBaustein.Fett = 0;
                    }

                    artBaustein.VariablenListe = artVarListe;
                    m_variantenListe.Add(artBaustein);
                }
            }

            // A second payment period block follows for care tariffs with ending 11 that have a
            // follow-up premium. Ending 12 gets no such block.
            if (hauptVs.IstPflegeTarif() && iEnde == 11 && folgeBeitrag != null)
            {
                artBaustein = new BT_DruckInfoErweitert("PIB_Pkt3b");
                artVarListe = new List<BT_DruckVarWert>();

                artBaustein.VariantenNrInReport = 1021;                 // PIB_Pkt3b
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                artBaustein.AnGruppeAnhaengen = true;
                artBaustein.ZusatzInfo = BT_BausteinZusatzInfo.Tit_Absatz_entfernen;
                artBaustein.AddDeleteSpalte(2, 1);              // Rechte Spalte loeschen (daher die Zahl 2)
                artBaustein.AddDeleteZeile(2, 4);               // Zweite Zeile loeschen (daher die Zahl 4 bis maximale Zeilenzahl)

                artVarListe.Add(new BT_DruckVarWert("BegTxt", "Die Beitragszahlung der Folgebeiträge beginnt am"));     // BegTxt
                // The start date is eTermin, set only inside the care tariff path when the
                // follow-up premium had a start date and an amount.
                artVarListe.Add(new BT_DruckVarWert("BegDat", eTermin.ToString("dd.MM.yyyy")));                         // BegDat

                artVarListe.Add(new BT_DruckVarWert("EndeTxt", "Der letzte Folgebeitrag ist fällig zum"));              // EndeTxt

                // .Value throws when the follow-up premium has no expiry date; the condition above
                // only checks that the premium exists.
                artVarListe.Add(new BT_DruckVarWert("EndeDat", folgeBeitrag.Ablauf_DateTime.Value.AddMonths(iMonateVonEnde).ToString("dd.MM.yyyy")));    // EndeDat

                if (_kopf != null)
                {
                    artBaustein.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    artBaustein.FussBaustein = _fuss;
                }

                artBaustein.VariablenListe = artVarListe;
                m_variantenListe.Add(artBaustein);
            }
            else if (hauptVs.IstZulagenRente() && (hauptVs as BT_ZulagenRente).IstVerrechnungsmodell())
            {
                // For pension products with an allowance in the Verrechnungsmodell, a block shows
                // the yearly premium. The as-cast gives null for a main insurance that is not a
                // BT_ZulagenRente, and calling IstVerrechnungsmodell on null would throw.
                artBaustein = new BT_DruckInfoErweitert("AV_Btrgd");
                artVarListe = new List<BT_DruckVarWert>();

                artBaustein.VariantenNrInReport = 173;                  // AV_Btrgd
                artBaustein.Abstand = BT_BausteinAbstand.Tit_Listenpunkt;
                artBaustein.AnGruppeAnhaengen = true;
                BT_ST_Zahlungsweise? zahlw = _prod.GetZahlweise();
                // Takes the first total premium of the product whose payment mode equals the
                // product's payment mode. When there is none, the yearly amount stays 0.
                BT_Beitrag beitrag=_prod.Beitrag.Where(_beitr=>_beitr.Zahlungsweise==zahlw && _beitr.ArtID==BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                decimal d_jahresbeitrag = 0;
                if (beitrag != null && beitrag.Betrag != null)
                {
                    // The instalment is scaled to a year: monthly × 12, quarterly × 4 and
                    // semi-annual × 2. A monthly 50.00 gives 600.00. Annual and any other mode
                    // leave 0, so JBtrg prints 0,00.
                    switch (_prod.GetZahlweise())
                    {
                        case (BT_ST_Zahlungsweise.Monatlich_8):
                            {
                                d_jahresbeitrag = (beitrag.Betrag ?? 0) * 12;
                                break;
                            }
                        case (BT_ST_Zahlungsweise.Vierteljaehrlich_4):
                            {
                                d_jahresbeitrag = (beitrag.Betrag ?? 0) * 4;
                                break;
                            }
                        case (BT_ST_Zahlungsweise.Halbjaehrlich_2):
                            {
                                d_jahresbeitrag = (beitrag.Betrag ?? 0) * 2;
                                break;
                            }
                    }
                }
                // Only the yearly amount is printed here; no due-date text is added to this block.
                artVarListe.Add(new BT_DruckVarWert("JBtrg", d_jahresbeitrag.ToString("N2"))); // JBtrg
                artVarListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(hauptVs.GewuenschteZahlungsweise)));           // zw
                artVarListe.Add(new BT_DruckVarWert("EUR", "EUR"));                                                     // EUR
                artVarListe.Add(new BT_DruckVarWert("SBeitrag", sSBeitrag));                                            // SBeitrag
                if (_kopf != null)
                {
                    artBaustein.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    artBaustein.FussBaustein = _fuss;
                }

                if (_ohneFett == true)
                {
                    artBaustein.FettsetzenJa = true;
                    artBaustein.Fett = 0;
                }

                artBaustein.VariablenListe = artVarListe;
                m_variantenListe.Add(artBaustein);
            }

            // Marks whichever block was created last as the end of the group. This can be the net,
            // funeral provision, follow-up, allowance or period block, depending on the path
            // taken.
            artBaustein.LetzterBausteinInGruppe = true;
        }
    }
}
