/*
 * Builds the print data for the main-insurance description block of a life or pension product and
 * queues it for the report. AnhaengenBausteinBT003_A15 picks one report variant from traits of the
 * main insurance. It then fills a list of named placeholder values: entry ages, tariff name,
 * dates, a guaranteed amount, premium and payment mode, guarantee period, death or survivor
 * benefit, call-off phase and value protection. It may also attach table-row deletions to that
 * variant. The filled variant is appended to the shared m_variantenListe, and for products where
 * IstDTarif holds a second variant with the guaranteed increase is appended right after it. Most
 * keys are added in both branches of their check, with empty or placeholder text when data is
 * missing.
 */
using System;

using System.Linq;

using System.Collections.Generic;

using System.Text;



using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.BL.VersorgungBasis;


using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.BasisDruck;


using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.DM.Zendelio.Allgemein;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;



namespace SYRIVO.Net.BL.LebenDruck
{
	/// <summary>
	/// Klasse BT_LebenDruck
	/// </summary>
	public partial class BT_LebenDruck : BT_LebenBasis
	{

        //----------------------------------------------------

        /// <summary>
        ///	Computer soll komplette HV-Beschreibung	liefern.
        /// </summary>
        /// <param name="_prod">HV-Produkt</param>
        public void AnhaengenBausteinBT003_A15(BT_Produkt _prod, bool _anhaengen, bool _auslagerungBav = false)
        {
            // The main insurance drives every decision below, and vp is the insured person
            // resolved against PartnerListe; vp's entry age and age at the end of premium payment
            // are printed later.
            BT_Elementarprodukt hvProd = _prod.GetHauptVersicherung();
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mvp = _hvProd.GetMitVersichertePersonHV(PartnerListe);

            //Alle Pflichtelemente, die in jedem Fall b) und c) anzuzeigen sind, LÜCKE HANDLING
            BT_DruckInfoGruppen info;

            // The order of these checks decides the variant: an immediate annuity wins over every
            // other trait, then DAX pension, then InvestGarant, then survivor pension, then value
            // protection. For example, an immediate annuity with survivor pension gets B003A15.2
            // (1131), never B003A15.5 (1184).
            if (hvProd.IstSofortbeginnendeRente())
            {
                if (hvProd.HatHinterbliebenenrente())
                {
                    info = new BT_DruckInfoGruppen("B003A15.2") { VariantenNrInReport = 1131 };
                }
                else
                {
                    info = new BT_DruckInfoGruppen("B003A15.7") { VariantenNrInReport = 1186 };
                }
            }
            else if (hvProd.IstDaxRente())
            {
                info = new BT_DruckInfoGruppen("B003A15.8") { VariantenNrInReport = 1188 };
            }
            else if (hvProd.IstInvestGarant())
            {
                // Within InvestGarant, permitted value protection selects 3_A15.10 (1190),
                // otherwise 3_A15.9 (1189).
                if (hvProd.IstWertsicherungErlaubt())
                {
                    info = new BT_DruckInfoGruppen("3_A15.10") { VariantenNrInReport = 1190 };
                }
                else
                {
                    info = new BT_DruckInfoGruppen("3_A15.9") { VariantenNrInReport = 1189 };
                }
            }
            else if (hvProd.HatHinterbliebenenrente())
            {
                info = new BT_DruckInfoGruppen("B003A15.5") { VariantenNrInReport = 1184 };
            }
            else if (hvProd.IstWertsicherungErlaubt())
            {
                info = new BT_DruckInfoGruppen("B003A15.6") { VariantenNrInReport = 1185 };
            }
            else
            {
                info = new BT_DruckInfoGruppen("B003A15.1") { VariantenNrInReport = 1130 };
            }
            //18.09.2014: Kapitalwahlrecht wurde in der private Rente rausgenommen. Somit auch kein Satz b.
            info.Abstand = BT_BausteinAbstand.Abstand2mm;
            // The template file and whether the group is appended both apply to whichever variant
            // was chosen above.
            info.ElmevexName = "BT_Leben_A.elmevex";
            info.AnGruppeAnhaengen = _anhaengen;

            // Entry age of the insured person, printed as for example "35 Jahre".
            List<BT_DruckVarWert> valueListe = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert("BT000A15_Z1", (LebenBasis.BT_EintrittsalterHV.Eintrittsalter(_prod, vp).ToString() + " Jahre")),

            };

            //Nur InvestGarant GaraantierteAblauf
            if (hvProd.IstInvestGarant())
            {
                // N0 rounds to a whole amount with group separators, so 12345.6 prints as 12,346
                // EUR under an English culture.
                decimal gAblaufLeistung = hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung);
                valueListe.Add(new BT_DruckVarWert("ErlebSum", gAblaufLeistung.ToString("N0") + " EUR"));
            }


            //nur bei Hinterbliebenenrente
            if (hvProd.GetVertragFuerPartner() && mvp != null)
            {
                // The co-insured person's entry age and its label are printed only for partner
                // contracts with a resolved co-insured person; otherwise both keys are set to
                // empty strings.
                StringBuilder sb = new StringBuilder();
                sb.Append(LebenBasis.BT_EintrittsalterHV.Eintrittsalter(_prod, mvp).ToString());
                sb.Append(" Jahre");
                valueListe.Add(new BT_DruckVarWert("BT000_Z3", "Eintrittsalter mitversicherte Person"));
                valueListe.Add(new BT_DruckVarWert("BT000A15_Z2", sb.ToString()));
            }
            else
            {
                valueListe.Add(new BT_DruckVarWert("BT000_Z3", ""));
                valueListe.Add(new BT_DruckVarWert("BT000A15_Z2", ""));
            }

            // Honorarium tariffs get a suffix appended to the tariff name before it is stored.
            string tarifBez = HVTarifBez(_prod);

            //BAV Honorartarif klären Ticket TP02-21080
            if (hvProd.IstHonorartarif())
                tarifBez += " (Honorartarif)";

            valueListe.Add(new BT_DruckVarWert("BT003_Z1", tarifBez));

            // Start date is printed as dd.MM.yyyy. For BT000A15_Z4 the presence of Ablauf_DateTime
            // only gates the value, and the printed date comes from BeginnLeistung.
            valueListe.Add(hvProd.Beginn_DateTime == null ? new BT_DruckVarWert("BT000A15_Z3", "<nicht vorhanden>") : new BT_DruckVarWert("BT000A15_Z3", hvProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            valueListe.Add(hvProd.Ablauf_DateTime == null ? new BT_DruckVarWert("BT000A15_Z4", "<nicht vorhanden>") : new BT_DruckVarWert("BT000A15_Z4", BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
            // Immediate annuities and products without an end date leave this empty; otherwise the
            // text has a line break, e.g. "bis 01.01.2050/" then "Endalter 67".
            valueListe.Add(hvProd.IstSofortbeginnendeRente() || hvProd.Ablauf_DateTime == null ? new BT_DruckVarWert("BT000A15_Z5", "") :
                new BT_DruckVarWert("BT000A15_Z5", "bis " + (hvProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")) + "/\nEndalter " + hvProd.Endalter));


            valueListe.Add(new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_prod)));


            // istSpez becomes true only for Taldaza-form products whose BAV chain down to
            // FinanzierungTaldaza is fully present and whose investment strategy is Spezial or
            // Spezial2; any null link leaves it false.
            bool istSpez = false;
            if (_prod.IstTaldazaVersicherungsfoermig())
                if (_prod.BAV != null && _prod.BAV.Zusage != null && _prod.BAV.Zusage.Auslagerung != null && _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza != null)
                {
                    BT_FinanzierungTaldaza taldaZa = _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza;
                    if (taldaZa.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Spezial2 ||
                        taldaZa.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Spezial)
                        istSpez = true;
                }
            //LÜCKE HANDLING
            bool istDeckungVsVarianteSpezial = false;
            // Rückdeckungsvariante auslesen (Kapitalanlagestrategie = Spezial)
            if (_prod.HatLeistungszusage())
                if (_prod.BAV != null && _prod.BAV.Zusage != null && _prod.BAV.Zusage.Auslagerung != null && _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator != null)
                {
                    // The flag is set when the reinsurance variant is any one of Spezial, Standard
                    // or StandardRuhestand, and only when the product has a benefit promise and
                    // the BAV chain down to FinanzierungRaldator exists.
                    if (_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Spezial ||
                        _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Standard ||
                        _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.StandardRuhestand)
                        istDeckungVsVarianteSpezial = true;
                }

            // BT000A15_Z6 is filled by exactly one branch: the two BAV flags take precedence and
            // print the total pension, then fund-linked or DAX deferred products print the premium
            // sum, and all other products print the guaranteed pension. A value of zero or less
            // prints explanatory text instead of an amount.
            if (istDeckungVsVarianteSpezial || istSpez)
            {
                decimal gesRente = hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Beitragsfrei_9);
                if (gesRente > 0)
                {
                    valueListe.Add(new BT_DruckVarWert("BT000A15_Z6", gesRente.ToString("N0") + " EUR"));
                }
                else
                {
                    valueListe.Add(new BT_DruckVarWert("BT000A15_Z6", 
                        "keine garantierte Rente"));
                }
            }
            //Erkennung, ob Fonds gebundener Tarif vorliegt
            //Sonderregel bei DAX-Rente: in der GRV gibt es keine Beitragsrückgewähr, sondern lediglich die BS.
            else if ((hvProd.IstFondsgebunden() || hvProd.IstDaxRente()) && !hvProd.IstSofortbeginnendeRente())
            {
                decimal bSum = hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                // Rounding to two decimals and then formatting with N0 yields a whole number using
                // the m_nfi number format, e.g. 25199.50 becomes 25,200.
                valueListe.Add(bSum > 0 ? new BT_DruckVarWert("BT000A15_Z6", Math.Round(bSum, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("BT000A15_Z6", "keine Beitragssumme"));
            }
            else
            {
                decimal garRente = hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Beitragsfrei_9);       //BUG_3790
                valueListe.Add(garRente > 0 ? new BT_DruckVarWert("BT000A15_Z6", garRente.ToString("N0") + " EUR") : new BT_DruckVarWert("BT000A15_Z6", "keine garantierte Rente"));
            }

            // Only the first premium entry supplies the payment duration; an empty premium list
            // fills all four keys with fallback text.
            if (hvProd.Beitrag.Count > 0)
            {
                BT_Beitrag beitrag = hvProd.Beitrag[0];
                // Immediate annuities and single premiums have no payment period, so label and
                // value are left empty.
                if (hvProd.IstSofortbeginnendeRente() || hvProd.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)                 //LÜCKE HANDLING EInmalbeitrag
                {
                    valueListe.Add(new BT_DruckVarWert("BT003_Z4b", ""));
                    valueListe.Add(new BT_DruckVarWert("BT003_Z4a", ""));
                }
                else
                {
                    // End of premium payment is start plus duration years plus months, with
                    // missing parts counted as 0; e.g. start 01.01.2020 with 30 years and 6 months
                    // gives 01.07.2050, and Endalter is vp's age on that date.
                    DateTime sofortAblaufRente = hvProd.Beginn_DateTime.Value.AddYears(beitrag.Dauer.LaufzeitJahre ?? 0).AddMonths(beitrag.Dauer.LaufzeitMonate ?? 0);
                    valueListe.Add(new BT_DruckVarWert("BT003_Z4b", "bis " + sofortAblaufRente.ToString("dd.MM.yyyy") + "/\nEndalter " + vp.Lebensalter(sofortAblaufRente)));
                    valueListe.Add(new BT_DruckVarWert("BT003_Z4a", "Beitragszahlungsdauer"));
                }

                // A null payment mode prints an explicit hint instead of the converted text.
                valueListe.Add(hvProd.GewuenschteZahlungsweise != null ? new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(hvProd.GewuenschteZahlungsweise)) : new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!"));

                // The printed premium is the first entry whose payment mode matches the product's
                // and whose type is the total premium; a missing entry or amount prints "<kein
                // Beitrag>".
                BT_Beitrag bSumElement = hvProd.Beitrag.FirstOrDefault((beitr) => beitr.Zahlungsweise == _prod.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                valueListe.Add(bSumElement != null && bSumElement.Betrag != null ? new BT_DruckVarWert("BT000A15_Z8", bSumElement.Betrag.Value.ToString("N2") + " EUR") :
                    new BT_DruckVarWert("BT000A15_Z8", "<kein Beitrag>"));
            }
            else
            {
                valueListe.Add(new BT_DruckVarWert("BT003_Z4b", ""));
                valueListe.Add(new BT_DruckVarWert("BT003_Z4a", ""));
                valueListe.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
                valueListe.Add(new BT_DruckVarWert("BT000A15_Z8", "Kein Beitrag?"));
            }

            //Rentengarantiezeit
            if (hvProd.IstRentengarantiezeitErlaubt())
            {
                valueListe.Add(new BT_DruckVarWert("BT003_Z2a", "Rentengarantiezeit"));
                // A null guarantee period counts as 0 and prints "keine".
                if ((hvProd.GetRentengarantiezeitInJahren() ?? 0) > 0)
                {
                    valueListe.Add(new BT_DruckVarWert("BT003_Z2b", (hvProd.GetRentengarantiezeitInJahren() ?? 0) + " Jahre"));
                }
                else
                {
                    valueListe.Add(new BT_DruckVarWert("BT003_Z2b", "keine"));
                }
            }
            else
            {
                valueListe.Add(new BT_DruckVarWert("BT003_Z2a", ""));
                valueListe.Add(new BT_DruckVarWert("BT003_Z2b", ""));
            }


            //Wichtige Fragen FA
            valueListe.Add(new BT_DruckVarWert("BT000_Z10", liefereTextBT000_Z10(_prod)));
            //Hinterbliebenen oder Todesfallleistung
            if (hvProd.GetVertragFuerPartner())
            {
                hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente, BT_ST_Zahlungsweise.Beitragsfrei_9);
                valueListe.Add(new BT_DruckVarWert("BT000A15_Z10", hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente, BT_ST_Zahlungsweise.Beitragsfrei_9).ToString("N0") + " EUR"));
            }
            else if (hvProd.Produktattribut.Contains(BT_ST_Produktattribut.PrivateRente))      //Private Rente
            {
                // Private pensions whose tariff ending is 14 take the guaranteed death benefit
                // from GarantierteTodesfallleistung; all others take it from
                // GarantierteTodesfallleistungAusVsol.
                if (TarifEndung(hvProd, 2) == 14)
                {
                    valueListe.Add(new BT_DruckVarWert("BT000A15_Z10", GarantierteTodesfallleistung(_prod, 4) + " EUR"));
                }
                else
                {
                    valueListe.Add(new BT_DruckVarWert("BT000A15_Z10", GarantierteTodesfallleistungAusVsol(hvProd) + " EUR"));
                }
            }
            else if (hvProd.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21) || hvProd.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21))      //23.02.2016 CRQ-BU.3 Rürup stellen
            {
                valueListe.Add(new BT_DruckVarWert("BT000A15_Z10", GarantierteTodesfallleistungAusVsol(hvProd) + " EUR"));
            }
            else
            {
                // Products without partner contract, private pension or basic pension attribute
                // print no benefit here.
                valueListe.Add(new BT_DruckVarWert("BT000A15_Z10", ""));
            }

            // When the BT000_Z10 text is blank, a row-deletion instruction for the "Tabelle" table
            // is added to the variant, with arguments 5,1 for InvestGarant and 4,1 otherwise.
            if (String.IsNullOrWhiteSpace(liefereTextBT000_Z10(_prod)))
            {
                BT_DruckInfoErweitert delBkst = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.Natives_Word_StartTag_und_EndeTag_anhaengen };
                if (hvProd.IstInvestGarant())
                {
                    delBkst.AddDeleteZeile(5, 1);
                }
                else
                {
                    delBkst.AddDeleteZeile(4, 1);
                }
                info.AddGruppeelemente(delBkst);
            }

            //Beginn und Ende Abrufphase
            valueListe.Add(new BT_DruckVarWert("BeginnAbruf", BeginnAbrufphaseText(hvProd)));
            // A missing end of the call-off phase prints "nicht gesetzt" instead of a date.
            valueListe.Add(EndeAbrufphase(hvProd) == null ? new BT_DruckVarWert("EndeAbruf", "nicht gesetzt") : new BT_DruckVarWert("EndeAbruf", EndeAbrufphase(hvProd).Value.ToString("dd.MM.yyyy")));
            //Abschnitte bei named.Fonds.xls
            if (AbrufphaseJn(hvProd))
            {
                if (hvProd.IstFondsgebunden())
                {
                    // For fund-linked products the year index is total duration minus call-off
                    // years, e.g. 30 - 5 = 25. The guaranteed monthly amount at that year and at
                    // year 30 is multiplied by 12 and rounded to whole euros, so 123.45 gives
                    // 1481.40 and prints 1,481.00 EUR. A missing amount prints 0.
                    int abschnitt1 = ((hvProd.DauerInJahren() ?? 0) - (hvProd.GetAbrufphaseJahre() ?? 0));
                    //BT000Leistungsarten
                    decimal tWBetrag1 = SucheBetragDecimal(_prod, abschnitt1, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, null) ?? 0;
                    valueListe.Add(new BT_DruckVarWert("RenteBeginnAbruf", (Math.Round((tWBetrag1 * 12))).ToString("N2") + " EUR"));

                    decimal tWBetrag2 = SucheBetragDecimal(_prod, (hvProd.DauerInJahren() ?? 0), BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, null) ?? 0;
                    valueListe.Add(new BT_DruckVarWert("RenteEndeAbruf", (Math.Round((tWBetrag2 * 12))).ToString("N2") + " EUR"));
                }
                else
                {
                    // Non-fund products read the stored guaranteed pensions at start and end of
                    // the call-off phase instead of looking them up by year.
                    valueListe.Add(new BT_DruckVarWert("RenteBeginnAbruf", hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase, BT_ST_Zahlungsweise.Beitragsfrei_9).ToString("N0") + " EUR"));
                    valueListe.Add(new BT_DruckVarWert("RenteEndeAbruf", hvProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase, BT_ST_Zahlungsweise.Beitragsfrei_9).ToString("N0") + " EUR"));
                }
            }
            else
            {
                // Without a call-off phase both keys carry an error marker text.
                valueListe.Add(new BT_DruckVarWert("RenteBeginnAbruf", "<Abrufphase oder Rente falsch>"));
                valueListe.Add(new BT_DruckVarWert("RenteEndeAbruf", "<Abrufphase oder Rente falsch>"));
            }


            //Wertsicherung
            if (hvProd.IstWertsicherungErlaubt())
            {
                valueListe.Add(new BT_DruckVarWert("BT000_Z13", "Wertsicherung"));
                valueListe.Add(hvProd.getWertsicherungGanzzahl() > 0 ? new BT_DruckVarWert("BT000_Z14", hvProd.getWertsicherungGanzzahl() + " %") : new BT_DruckVarWert("BT000_Z14", "nicht vereinbart"));
            }
            else
            {
                // Without value protection, row deletion 5,1 is attached for table "Tab13" and
                // both keys are blanked.
                BT_DruckInfoErweitert delBkst = new BT_DruckInfoErweitert("Tab13") { ZusatzInfo = BT_BausteinZusatzInfo.Natives_Word_StartTag_und_EndeTag_anhaengen };
                delBkst.AddDeleteZeile(5, 1);
                info.AddGruppeelemente(delBkst);
                valueListe.Add(new BT_DruckVarWert("BT000_Z13", ""));
                valueListe.Add(new BT_DruckVarWert("BT000_Z14", ""));
            }


            // The list is attached before the variant is queued; after this the info variable is
            // reused for the optional second variant.
            info.VariablenListe = valueListe;
            m_variantenListe.Add(info);

            if (_prod.IstDTarif())
            {
                // The second variant is queued only for products where IstDTarif holds, always
                // after the main variant.
                info = new BT_DruckInfoGruppen("3_A15.1b") { VariantenNrInReport = 1135 };
                info.Abstand = BT_BausteinAbstand.Abstand2mm;
                List<BT_VersicherungssummeOderLeistung> vsOR = hvProd.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                // The guaranteed increase is the first increase of the first guaranteed-pension
                // object, printed with N1, e.g. 1.5 becomes "1.5 %". Any missing link prints an
                // error text in the document instead.
                if (vsOR != null && vsOR.Count > 0 && vsOR[0].GarantierteErhoehung.Count > 0 && vsOR[0].GarantierteErhoehung[0].Wert.HasValue)        //LÜCKE HANDLING
                {
                    info.VariablenListe.Add(new BT_DruckVarWert("BT003_Z3", vsOR[0].GarantierteErhoehung[0].Wert.Value.ToString("N1") + " %"));
                }
                else
                {
                    info.VariablenListe.Add(new BT_DruckVarWert("BT003_Z3", "<Fehler: Garantierte Rentensteigerung>"));
                }
                m_variantenListe.Add(info);
            }

        }




        //-----------------------------------------------------------

    }
}
