/*
 * Computes the effective annual rate of a loan from a BT_EffektivzinsDaten object and writes the
 * results back into it. The term is first taken as given or derived per loan type. Then a
 * month-indexed cash-flow array is built, with the net payout as a negative amount in slot 0 and
 * repayments and interest in later slots. Alongside the rate, it fills the first-year repayment
 * rate and the term in years and months. The array is reversed and passed to the Newton root
 * search in BT_MatFkt, which is retried with a new start value and an adjusted final flow when the
 * result is missing or out of range.
 */
using System;

namespace SYRIVO.Net.BL.MatheFunktionen.Effektivzins
{
    public static class BT_EffektivzinsRechner
    {
        /// <summary>
        /// Reads its inputs from werte and writes the results back, and for repayment loans it also
        /// overwrites werte.Tilgung. Any exception is only traced. An exception thrown before
        /// ErgebnisEffektivzins is cleared leaves that field's previous value in place.
        /// </summary>
        public static void BerechneEffektivzins(BT_EffektivzinsDaten werte)
        {
            // Upper bound for an accepted result: a rate of 150 or more counts as failure,
            // triggers the retries and in the end leaves the result null.
            int intAuslaufFehler = 150;     //Variable für Auslaufwert des Newton-Algorithmus

            // Exceptions werden im Trace-modus geloggt, sonst keine Auswirkung
            try
            {
                // Payments per year; positions are multiples of 12 / anzahlZahlweise, so with 4 a
                // payment falls every third month (indices 3, 6, 9, 12).
                int anzahlZahlweise =
                    BT_MatFkt.WandleInAnzahl(werte.Zahlweise);  //Wandelt die Zahlweise in die entsprechende Anzahl um
                int anzahlTilgungsverrechnung =
                    BT_MatFkt.WandleInAnzahl(werte.Tilgungsverrechnung);    //Wandelt die Tilgungsverrechnung in die entsprechende Anzahl um
                // A missing settlement frequency is forced to one settlement a year, whatever
                // WandleInAnzahl returned for it.
                if (werte.Tilgungsverrechnung == null)
                {
                    anzahlTilgungsverrechnung = 1;
                }

                decimal decStartMinusKosten = 1; //Nominalkredit minus Kosten (Disagio & Damnum)
                double dblEffektivzinsPlusOne, dblNominalzinsPlusOne; //Effektivzins, der zur Nominalverzinsung addiert wird
                decimal? decEffektivzins; //Effektivzins in Prozent
                decimal decQuartalsweiseVerzinsung; //Vierteljährlicher Zinssatz
                int restmonatCounter = 0;    //Zähler für Restmonate

                decimal[] zahlungMonatlich;
                //Monatliche Zahlweise

                decimal[] quartalszahlung;
                //Vierteljährliche Zahlweise

                int quartalCounter; //Zählt die um Festschreibungen bereinigten Quartale
                decimal ratesumme;                  //Die Summe aller Zahlungen im Jahr
                decimal[] zinsenMonatlich, zinsenQuartalsweise;
                //Die monatlichen und quartalsweisen Zinsen
                decimal schuldrest;
                int i, z;
                decimal cashflow, schuldenAnnuitaet;

                // Net payout share: a 1 % fee and a 2 % disagio give 1 - 3/100 = 0.97, so 100,000
                // borrowed pays out 97,000.
                decStartMinusKosten -=
                    ((werte.Gebuehr ?? 0m) + (werte.Disagio ?? 0m)) / 100; //Rechnet den eigentlichen Nominalkredit aus
                dblEffektivzinsPlusOne = 1; //Variable dient als Übergabe für den Effektivzins
                // For life-insurance loans the nominal rate is scaled by 1.0065 below, so 5 %
                // gives 1 + 0.05 × 1.0065 = 1.050325; other loan types keep the factor 1.
                if (werte.ArtDesDarlehens == "LvDarlehen")
                {
                    dblEffektivzinsPlusOne = 1.0065; //Darlehen ist ein Lebensversicherungsdarlehen
                }

                dblNominalzinsPlusOne = 1 + (double)(werte.Nominalzins ?? 0) / 100 * dblEffektivzinsPlusOne;
                //Nominalzins+1 aus dem vorher errechneten Ergebnis und dem Nominalzins

                decQuartalsweiseVerzinsung =
                    (decimal)(Math.Pow(
                        dblNominalzinsPlusOne, 1.0 / anzahlZahlweise) - 1); //Berechnet den Nachkommaexponent für die Zahlweise //EffektivzinsPlusOne
                //und Nominalzins sind doubles, weil Pow sonst nicht funktioniert
                decimal decEffektivzinsTilgungsverrechnung =
                    (decimal)(Math.Pow(
                        1 + (double)(werte.Nominalzins ?? 0) / 100, 1.0 / anzahlTilgungsverrechnung) - 1);
                //Berechnet den Nachkommaexponent für die Tilgungsverrechnung

                //Berechnet nach Vorgabe des Tilgungssatzes die Tilgung
                if (werte.Vorgabe == "Tilgung" && werte.ArtDesDarlehens == "TilgungsDarlehen")
                {
                    werte.Tilgung = 5.00m; //Für ein Tilgungsdarlehen ist die Tilgung festgelegt
                }

                decimal nominalkredit = werte.Nominalkredit ?? 0; //Variable für den reinen Nominalkredit
                // psauberj holds whole years of the term and psaubert holds leftover payment
                // periods; only the derived annuity term sets psaubert.
                int psauberj = 0, psaubert = 0;                    //Produktionsvariablen für Jahre und Monate

                // A given term is taken as whole years with no leftover periods. Otherwise the
                // term is derived per loan type, and a loan type other than the two below leaves
                // it at 0.
                if (werte.Vorgabe == "LaufzeitEffektivzins")
                {
                    //Hier endet bei Produktion das Ende, 
                    psauberj = werte.Laufzeit ?? 0; //Das Array wird entsprechend lang angelegt
                }
                else
                {
                    //Hier berechnet der Algorithmus die Darlehenslaufzeit
                    switch (werte.ArtDesDarlehens)
                    {
                        case "AnnuitaetenDarlehen":
                            // The term is derived only for end-of-period payments. Any other
                            // ArtDerZahlweise, or a Vorgabe other than Tilgung or Annuitaet, keeps
                            // logarithmus and so the term at 0.
                            if (werte.ArtDerZahlweise == "AuswahleintragNachschuessig")
                            {
                                double logarithmus = 0;
                                switch (werte.Vorgabe)
                                {
                                    case "Tilgung":
                                        // Periods n = log(1 + i / t) / log(1 + i), with i the
                                        // per-payment rate and t the per-payment repayment share.
                                        // For 5 % monthly with 2 % repayment: i ≈ 0.004074, t ≈
                                        // 0.0016667, n ≈ log(3.4445) / log(1.004074) ≈ 304.2. The
                                        // log base cancels, so Log10 works.
                                        logarithmus = Math.Log10(
                                            (double)decQuartalsweiseVerzinsung /
                                            (double)((werte.Tilgung ?? 1) / anzahlZahlweise /
                                            100) + 1);
                                        logarithmus /=
                                            Math.Log10(
                                                (double)(1 +
                                                    decQuartalsweiseVerzinsung));
                                        break;
                                    case "Annuitaet":
                                        // Periods n = -log(1 - i × K / A), with A the instalment
                                        // per payment. The instalment must exceed one period's
                                        // interest i × K, or the logarithm's argument is not
                                        // positive.
                                        logarithmus = -Math.Log10(
                                            1 - (double)(decQuartalsweiseVerzinsung *
                                                nominalkredit / (werte.Annuitaet ?? 1)));
                                        logarithmus /=
                                            Math.Log10(
                                                (double)(1 +
                                                    decQuartalsweiseVerzinsung));
                                        break;
                                }

                                // Splits the rounded period count into years and leftover periods:
                                // 304 monthly periods give 304 % 12 = 4 leftover and (304 - 4) /
                                // 12 = 25 years.
                                psauberj = (int)Math.Round(logarithmus);
                                psaubert = psauberj % anzahlZahlweise;
                                psauberj = (psauberj - psaubert) / anzahlZahlweise;
                            }

                            break;
                        case "TilgungsDarlehen":
                            // Term in whole years from the repayment rate. Decimal Math.Round
                            // rounds half to even, so 5 % gives 20, 3 % gives 33 and 8 % (12.5)
                            // gives 12. A rate of 0 throws and ends in the catch block.
                            psauberj = (int)Math.Round(
                                100 / (werte.Tilgung ?? 1));
                            break;
                    }
                }

                // One slot per month plus slot 0 for the payout, and leftover periods add psaubert
                // × 12 / n months: 25 years and 4 monthly periods give 300 + 1 + 4 = 305 slots.
                // Later writes must stay below this length, or the catch block ends the run.
                zahlungMonatlich = new decimal[psauberj * 12 + 1 + (psaubert * 12) / anzahlZahlweise];
                //Das Array wird genau soweit angelegt, dass es der Produktionslaufzeit entspricht; das wird aber auch im
                //weiteren Verlauf noch dynamisiert
                zahlungMonatlich[0] -= nominalkredit * decStartMinusKosten;
                //Dieser Code entsteht aus dem Gedanken, dass der Kredit aus dem Kontostand fließt
                BT_MatFkt.RundeBeitragspol(ref zahlungMonatlich);

                // Despite its name, zinsenMonatlich collects the principal repaid at each month
                // index; it feeds the rounding residual and the first-year repayment rate below.
                zinsenMonatlich = new decimal[zahlungMonatlich.Length];
                quartalCounter = 1;
                ratesumme = 0;

                switch (werte.ArtDesDarlehens)
                {
                    // quartalszahlung refers to the same array here, so the whole loan is written
                    // into zinsenMonatlich as a single repayment at the end of the fixed period
                    // or, without one, at the end of the term.
                    case "LvDarlehen":
                        //Die Tilgung erfolgt hier am Ende
                        quartalszahlung = zinsenMonatlich;
                        if (werte.Festschreibung != null)
                        {
                            quartalszahlung[(werte.Festschreibung ?? 1) * 12] = nominalkredit;
                        }
                        else
                        {
                            quartalszahlung[psauberj * 12] = nominalkredit;
                        }

                        break;
                    case "TilgungsDarlehen":
                        if (werte.Vorgabe == "LaufzeitEffektivzins")
                        {
                            // With a given term the repayment rate is derived and written back to
                            // werte: 20 years gives 1 / 20 × 100 = 5, and a term of 0 throws a
                            // division by zero.
                            werte.Tilgung = 1 / (decimal)psauberj * 100;
                        }

                        quartalCounter = 1;
                        // Each month adds Tilgung / 100 / 12 × K to the end of the current payment
                        // period, so 5 % of 100,000 with n = 4 puts 1,250 at indices 3, 6, 9 and
                        // so on. The period advances only inside the fixed period. After it, and
                        // throughout when Festschreibung is null (the lifted comparison is false),
                        // the remaining months pile onto the last index reached.
                        for (i = 1; i < zinsenMonatlich.Length; i++)
                        {
                            zinsenMonatlich[quartalCounter * 12 / anzahlZahlweise] +=
                                (werte.Tilgung ?? 0) / 100 / 12 * nominalkredit;
                            if (i == 12 / anzahlZahlweise * quartalCounter)
                            {
                                if (i < werte.Festschreibung * 12)
                                {
                                    quartalCounter++;
                                }
                            }
                        }

                        break;
                    case "AnnuitaetenDarlehen":
                        // kennt_nicht_die_eulersche_zahl holds the principal per settlement in the
                        // first period and ratesumme the instalment per payment. r below means
                        // dblNominalzinsPlusOne - 1.
                        quartalCounter = 1;
                        decimal kennt_nicht_die_eulersche_zahl = 0;
                        // From the repayment rate: 100,000 at 2 % with annual settlement gives
                        // 2,000, and at 5 % with monthly payments the instalment is (2,000 +
                        // 5,000) / 12 ≈ 583.33.
                        if (werte.Vorgabe == "Tilgung")
                        {
                            kennt_nicht_die_eulersche_zahl =
                                nominalkredit * ((werte.Tilgung ?? 0) / 100) /
                                anzahlTilgungsverrechnung;
                            ratesumme = (kennt_nicht_die_eulersche_zahl * anzahlTilgungsverrechnung +
                                nominalkredit *
                                ((decimal)dblNominalzinsPlusOne - 1)) / anzahlZahlweise;
                        }
                        else if (werte.Vorgabe != "Annuitaet") //Hier muss NewtonPolynomMin des Nachkommaexponenten aus dem Nominalzins und der Tilgungsverrechnung benutzt werden
                        {
                            // From the term, the first principal share is K × (r / m) / ((1 + r /
                            // m)^periods - 1), with m settlements a year. For 100,000 at 5 % over
                            // 20 annual settlements this gives 5,000 / (1.05^20 - 1) ≈ 3,024.3.
                            kennt_nicht_die_eulersche_zahl =
                                nominalkredit * ((decimal)dblNominalzinsPlusOne - 1) /
                                anzahlTilgungsverrechnung /
                                (BT_MatFkt.Pow(
                                    (1 +
                                        ((decimal)dblNominalzinsPlusOne - 1) /
                                        anzahlTilgungsverrechnung),
                                    psauberj * anzahlTilgungsverrechnung + psaubert) - 1);

                            ratesumme =
                                (kennt_nicht_die_eulersche_zahl * anzahlTilgungsverrechnung +
                                nominalkredit *
                                ((decimal)dblNominalzinsPlusOne - 1)) / anzahlZahlweise;
                        }
                        else
                        {
                            // From a given instalment, the principal per settlement is what a
                            // year's instalments leave after a year's interest on the full loan,
                            // (A × n - K × r) / m.
                            ratesumme = werte.Annuitaet ?? 0;
                            kennt_nicht_die_eulersche_zahl =
                                (ratesumme * anzahlZahlweise -
                                nominalkredit * ((decimal)dblNominalzinsPlusOne - 1)) /
                                anzahlTilgungsverrechnung;
                        }

                        // The first principal share goes to index 12 / m, and the index moves on
                        // at once only for a fixed period longer than one year.
                        zinsenMonatlich[quartalCounter * 12 / anzahlTilgungsverrechnung] =
                            kennt_nicht_die_eulersche_zahl;
                        if (werte.Festschreibung > 1)
                        {
                            quartalCounter++;
                        }

                        for (z = 1; z < zinsenMonatlich.Length; z++)
                        {
                            // Each month recomputes the current settlement's principal as the
                            // yearly instalments minus interest on nominalkredit - schuldrest.
                            // schuldrest comes from BT_MatFkt.Summe over the principal slots, and
                            // the last month before a settlement index sets its final value.
                            schuldrest = BT_MatFkt.Summe(zinsenMonatlich, z - 1);
                            zinsenMonatlich[quartalCounter * 12 / anzahlTilgungsverrechnung] =
                                (ratesumme * anzahlZahlweise -
                                    (nominalkredit - schuldrest) *
                                    ((decimal)dblNominalzinsPlusOne - 1)) /
                                anzahlTilgungsverrechnung;
                            if (z == 12 / anzahlTilgungsverrechnung * quartalCounter)
                            {
                                if ((z < werte.Festschreibung * 12) &&
                                    (quartalCounter + 1) * 12 / anzahlTilgungsverrechnung < zinsenMonatlich.Length)
                                {
                                    quartalCounter++;
                                }
                                else
                                {
                                    // z is set past the end to leave the loop. When there is no
                                    // term, or the fixed period ends before it, the last slot
                                    // receives the outstanding principal as a final repayment.
                                    z = zinsenMonatlich.Length;
                                    if (werte.Laufzeit == null ||
                                        werte.Festschreibung < werte.Laufzeit)
                                    {
                                        zinsenMonatlich[zinsenMonatlich.Length - 1] =
                                            nominalkredit - BT_MatFkt.Summe(zinsenMonatlich, z - 1);
                                    }
                                }
                            }
                        }

                        break;
                }

                // zinsenQuartalsweise collects interest per payment index; the annuity branch
                // leaves it at zero because its instalments already include interest.
                zinsenQuartalsweise = new decimal[zahlungMonatlich.Length];
                //Eine Matrix für quartalsweise Zinsen muss angelegt werden

                quartalszahlung = new decimal[zahlungMonatlich.Length];

                quartalCounter = 1;
                switch (werte.ArtDesDarlehens)
                {
                    case "LvDarlehen":
                        // Interest accrues monthly as balance × r / 12, with the whole loan
                        // outstanding until its single repayment, and is summed per payment period
                        // until the fixed period or the term ends.
                        quartalszahlung[(werte.Festschreibung ?? psauberj) * 12] = nominalkredit;
                        switch (werte.ArtDerZahlweise)
                        {
                            case "AuswahleintragNachschuessig":
                                // End-of-period booking: the counter starts at 1, so with n = 4
                                // interest lands at indices 3, 6, 9, 12.
                                for (z = 1; z < zinsenQuartalsweise.Length; z++)
                                {
                                    schuldenAnnuitaet = BT_MatFkt.Summe(quartalszahlung, z - 1);
                                    zinsenQuartalsweise[quartalCounter * 12 / anzahlZahlweise] +=
                                        (nominalkredit - schuldenAnnuitaet) * ((decimal)dblNominalzinsPlusOne - 1) /
                                        12;
                                    if (z == 12 / anzahlZahlweise * quartalCounter)
                                    {
                                        if (z < (werte.Festschreibung ?? psauberj) * 12)
                                        {
                                            quartalCounter++;
                                        }
                                        else
                                        {
                                            z = zinsenQuartalsweise.Length;
                                        }
                                    }
                                }

                                break;
                            case "AuswahleintragVorschuessig":
                                // Start-of-period booking: the counter starts at 0, so interest
                                // lands at indices 0, 3, 6, 9, and the first amount offsets part
                                // of the payout in slot 0.
                                quartalCounter = 0;
                                for (z = 1; z < zinsenQuartalsweise.Length; z++)
                                {
                                    cashflow = BT_MatFkt.Summe(quartalszahlung, z - 1);
                                    zinsenQuartalsweise[quartalCounter * 12 / anzahlZahlweise] +=
                                        (nominalkredit - cashflow) * ((decimal)dblNominalzinsPlusOne - 1) / 12;
                                    if (z == 12 / anzahlZahlweise * (quartalCounter + 1))
                                    {
                                        if (z < (werte.Festschreibung ?? psauberj) * 12)
                                        {
                                            quartalCounter++;
                                        }
                                        else
                                        {
                                            z = zinsenQuartalsweise.Length;
                                        }
                                    }
                                }

                                break;
                        }

                        break;
                    case "TilgungsDarlehen":
                        i = 1;
                        z = 1;
                        // Rebuilds the principal schedule per settlement, advancing at each
                        // settlement end whatever the fixed period, so the interest below is
                        // charged on a falling balance.
                        for (z = 1; z < quartalszahlung.Length; z++)
                        {
                            quartalszahlung[i * 12 / anzahlTilgungsverrechnung] +=
                                (werte.Tilgung ?? 0) / 100 / 12 * nominalkredit;
                            if (z == 12 / anzahlTilgungsverrechnung * i)
                            {
                                i++;
                            }
                        }

                        quartalCounter = 1;
                        // With Festschreibung null the comparison is false, so this loop stops
                        // after the first payment period.
                        for (z = 1; z < zinsenQuartalsweise.Length; z++)
                        {
                            cashflow = BT_MatFkt.Summe(quartalszahlung, z - 1);
                            zinsenQuartalsweise[quartalCounter * 12 / anzahlZahlweise] +=
                                (nominalkredit - cashflow) * ((decimal)dblNominalzinsPlusOne - 1) / 12;
                            if (z == 12 / anzahlZahlweise * quartalCounter)
                            {
                                if (z < werte.Festschreibung * 12)
                                {
                                    quartalCounter++;
                                }
                                else
                                {
                                    z = zinsenQuartalsweise.Length;
                                }
                            }
                        }

                        break;
                    case "AnnuitaetenDarlehen":
                        quartalCounter = 1;
                        if (werte.Vorgabe == "Tilgung")
                        {
                            // Writes the instalment at each payment index while inside the fixed
                            // period and the array, then adds the residual principal from the last
                            // slot of zinsenMonatlich to the last instalment.
                            for (z = 0; z < zahlungMonatlich.Length; z++)
                            {
                                zahlungMonatlich[quartalCounter * 12 / anzahlZahlweise] = ratesumme;
                                if (z == 12 / anzahlZahlweise * quartalCounter)
                                {
                                    if (z < werte.Festschreibung * 12 &&
                                        (quartalCounter + 1) * 12 / anzahlZahlweise < zahlungMonatlich.Length)
                                    {
                                        quartalCounter++;
                                    }
                                    else
                                    {
                                        z = zahlungMonatlich.Length;
                                    }
                                }
                            }

                            zahlungMonatlich[quartalCounter * 12 / anzahlZahlweise] +=
                                zinsenMonatlich[zinsenMonatlich.Length - 1];
                        }
                        else
                        {
                            for (z = 0; z < zahlungMonatlich.Length; z++)
                            {
                                zahlungMonatlich[quartalCounter * 12 / anzahlZahlweise] = ratesumme;
                                if (z == 12 / anzahlZahlweise * quartalCounter)
                                {
                                    if (z < werte.Festschreibung * 12)
                                    {
                                        quartalCounter++;
                                    }
                                    else
                                    {
                                        z = zahlungMonatlich.Length;
                                    }
                                }
                            }

                            // The residual debt is only added when the term runs past the
                            // fixed-rate period; with a given instalment no term is entered.
                            if (werte.Laufzeit == null || werte.Laufzeit > werte.Festschreibung)
                            {
                                zahlungMonatlich[quartalCounter * 12 / anzahlZahlweise] +=
                                    zinsenMonatlich[zinsenMonatlich.Length - 1];
                            }
                        }

                        break;
                }

                BT_MatFkt.RundeBeitragspol(ref zinsenMonatlich);
                BT_MatFkt.RundeBeitragspol(ref zinsenQuartalsweise);
                // Principal the schedule leaves unpaid, to two decimals; it is used only to adjust
                // the final cash flow in the retries below.
                decimal restnominalRundung = Math.Round(nominalkredit - BT_MatFkt.Summe(zinsenMonatlich, zinsenMonatlich.Length - 1), 2);
                //Diese Variable MUSS vorhanden sein, weil was auch immer irgendwo auf die invasive Art und Weise verändert wird

                if (werte.ArtDesDarlehens != "AnnuitaetenDarlehen")
                {
                    for (restmonatCounter = 0; restmonatCounter < zahlungMonatlich.Length; restmonatCounter++)
                    {
                        zahlungMonatlich[restmonatCounter] += (zinsenMonatlich[restmonatCounter] +
                            zinsenQuartalsweise[restmonatCounter]);
                    }
                }

                //Wird in der Problemstellung Barwert | Effektivzins berechnet, wird zum Effektivzins iteriert
                decimal erstesJahr = BT_MatFkt.Summe(zinsenMonatlich, 12);
                //zinsenMonatlich ist hier die Zahlung, weil der Code absteigend ist; ab hier muss beachtet werden, dass die Tilgung
                //noch einberechnet werden muss... bei Tilgungsdarlehen geschieht es auch, weil die Tilgung mit in den Zinsen eingerechnet wird

                if (werte.ArtDesDarlehens == "AnnuitaetenDarlehen")
                {
                    erstesJahr = zinsenMonatlich[12 / anzahlTilgungsverrechnung] * anzahlTilgungsverrechnung;
                }

                if (werte.ArtDesDarlehens == "TilgungsDarlehen" && werte.Vorgabe == "LaufzeitEffektivzins")
                {
                    // With a one-year fixed period and annual payments, the loop above piled all
                    // principal onto index 12, because its counter never advances; the sum is
                    // therefore divided by the term.
                    if (werte.Festschreibung == 1 && anzahlZahlweise == 1)
                    {
                        erstesJahr = erstesJahr / (werte.Laufzeit ?? 1);
                    }
                    else
                    {
                        erstesJahr = zinsenMonatlich[12 / anzahlZahlweise] * anzahlZahlweise;
                    }
                }

                //Hier die Berechnung des effektiven Zinssatzes
                werte.ErgebnisTilgungssatz =
                    Math.Round(erstesJahr / (decimal)werte.Nominalkredit * 100 + (decimal)0.0001, 2);
                // With a given repayment rate the reported rate is the input itself, or 5 for
                // repayment loans, replacing the figure just derived.
                if (werte.Vorgabe == "Tilgung")
                {
                    if (werte.ArtDesDarlehens == "TilgungsDarlehen")
                    {
                        werte.ErgebnisTilgungssatz = 5.00m;
                    }

                    if (werte.ArtDesDarlehens == "AnnuitaetenDarlehen")
                    {
                        werte.ErgebnisTilgungssatz =
                            Math.Round((werte.Tilgung + (decimal)0.0001).Value, 2);
                    }
                }

                werte.ErgebnisLaufzeit = psauberj;
                if (psaubert != 0)
                {
                    // Leftover periods in months, e.g. 2 periods with n = 4 give 2 / 4 × 12 = 6;
                    // with none the field keeps its previous value.
                    werte.ErgebnisRestmonate = (int)(psaubert / (double)anzahlZahlweise * 12);
                }

                // der SYRIVO Newton-Algorithmus rechnet von rechts (ab x^greatest_exponent) nach links, darum die Matrix umdrehen
                BT_MatFkt.Reverse(ref zahlungMonatlich);

                // Cleared before solving, so a failed search leaves null. After the reversal
                // above, slot 0 holds the last month's flow, and that is the slot the retries
                // adjust.
                werte.ErgebnisEffektivzins = null;

                // Newton search from 1.0335 with tolerance 0.000001 on a polynomial with one
                // coefficient per month, converted with 12 steps a year.
                decEffektivzins = BT_MatFkt.RechnevonAlgErgZuAusg(BT_MatFkt.NullstelleNewtonPolynom(
                    zahlungMonatlich, (decimal)1.0335, (decimal)0.000001), 12);

                //Wenn die Berechnung des effektiven Zinssatzes keine Ergebnisse bringt, wird der effektive Zinssatz in den Bereich
                //unter 3,350 % verlagert
                if (decEffektivzins == null || decEffektivzins < 0 || decEffektivzins > intAuslaufFehler && restnominalRundung != 0)
                {
                    zahlungMonatlich[0] += restnominalRundung;
                    var dec0 = BT_MatFkt.NullstelleNewtonPolynom(
                        zahlungMonatlich, (decimal)1.0035, (decimal)0.000001);

                    decEffektivzins = BT_MatFkt.RechnevonAlgErgZuAusg(dec0, 12);
                }

                if (decEffektivzins == null || decEffektivzins < 0 ||
                        decEffektivzins > intAuslaufFehler &&
                    restnominalRundung != 0)
                {
                    // Subtracting twice the residual leaves the last flow one residual below its
                    // original value: a 0.03 residual moves it from +0.03 to -0.03.
                    zahlungMonatlich[0] -= 2 * restnominalRundung;
                    var decx = BT_MatFkt.NullstelleNewtonPolynom(
                        zahlungMonatlich, (decimal)1.0035, (decimal)0.000001);

                    decEffektivzins = BT_MatFkt.RechnevonAlgErgZuAusg(decx, 12);
                }

                // Only results between -0.01 and 150 are kept; a null result compares false and
                // leaves the field null.
                if (decEffektivzins > (decimal)-0.01 && decEffektivzins < intAuslaufFehler)
                {
                    werte.ErgebnisEffektivzins = decEffektivzins;
                    //Errechneter Wert wird auch angezeigt, in Prozent umgewandelt
                }
            }
            catch (Exception exc)
            {
                // nur Logging bei Trace-Modus ... Exceptions sind bei Effektivzinsrechner ok, dass eben nichts errechnet wurde
                System.Diagnostics.Trace.WriteLine(exc);
            }
        }
    }
}
