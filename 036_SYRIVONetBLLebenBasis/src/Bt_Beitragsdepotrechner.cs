/*
 * Computes a withdrawal deposit for a life insurance product, in which a lump sum is paid in and
 * then paid out in equal instalments per payment period, earning interest at the after-tax rate
 * given by NettoZinssatz. Every calculation goes through RBW_vs, which is the present value of one
 * unit per year paid in k instalments over n years. The product-based methods read the rate, term,
 * payment mode, withdrawal and deposit value from the product's Beitragsdepot and main insurance,
 * and return null when any of these is missing. They then call the matching numeric overload.
 * DepotWertEntwicklung appends yearly history series and an interest total to the product, and
 * KillDepotWert removes them again.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Has only static members, so all callers share the one AnpassungEntnahmedauer flag.
    /// </summary>
    public class BT_Beitragsdepotrechner
    {
        /// <summary>
        /// These are fixed decimal values; none of the calculations below read them, and each takes
        /// its rate as a parameter instead.
        /// </summary>
        public static readonly decimal DEPOTZINSAKT = 0.9M;
        public static readonly decimal DEPOTZINS = 1.25M;
        public static readonly decimal DEPOTZINSMAX = 1.75M;
        public static readonly decimal MINDEPOTEINZAHLUNG = 500M;

        /// <summary>
        /// Shared static state. It is set to true when BerechneDepoteinzahlung shortens the term to
        /// keep the deposit under the cap, and while it is true that method writes its term back
        /// into the product.
        /// </summary>
        public static bool AnpassungEntnahmedauer = false;

        public static decimal? MAXDEPOTEINZAHLUNG(IBT_Benutzer _aktuellerbenutzer)
        {
            // A user holding this right has no deposit cap, so the result is null. A null user, or
            // a user without the right, gets the fixed cap of 100000.
            if (_aktuellerbenutzer != null && _aktuellerbenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinMaxBeitragsdepot))
            {
                return null;
            }
            return new decimal?(100000M);
        }

        /// <summary>
        /// Keeps 72.005 % of the gross rate and stays in percent. For example, 1.25 gives
        /// 0.9000625.
        /// </summary>
        private static decimal NettoZinssatz(decimal zinssatz)
        {
            return (zinssatz * 0.72005M);
        }

        /// <summary>
        /// Turns the net percent into a fraction, so 1.25 gives 0.009000625. This is the factor
        /// DepotWertEntwicklung multiplies balances by.
        /// </summary>
        private static decimal Nettozins(decimal _zinssatz)
        {
            return(NettoZinssatz(_zinssatz) / 100);
        }

        /// <summary>
        /// jahr counts completed years. The value is the present value of the withdrawals still due
        /// over the remaining laufzeit - jahr years.
        /// </summary>
        public static decimal DepotWert(int jahr, int laufzeit, decimal beitrag, int zahlweise, decimal zinssatz)
        {
            // Outside 0..laufzeit the value is 0. At jahr == laufzeit, RBW_vs gets n = 0 and also
            // returns 0.
            if (jahr < 0 || jahr > laufzeit) return 0.0M;
            return Math.Round(beitrag * zahlweise * RBW_vs(NettoZinssatz(zinssatz), laufzeit - jahr, zahlweise), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Computes simple interest for year jahr, where jahr runs from 1 to laufzeit. It starts
        /// from the depot value at the start of that year.
        /// </summary>
        public static decimal ZinsErtrag(int jahr, int laufzeit, decimal beitrag, int zahlweise, decimal zinssatz)
        {
            if (jahr < 1 || jahr > laufzeit) return 0.0M;
            // jahr - 1 is the number of completed years, which is what DepotWert expects.
            decimal depotWert = DepotWert(jahr - 1, laufzeit, beitrag, zahlweise, zinssatz);
            decimal zinsErtrag=0.0M;
            for (int anz = 0; anz < zahlweise; anz++)
            {
                // Each instalment period earns interest on the balance left after its withdrawal
                // for 1 / zahlweise of a year. For example, with zahlweise 12, each of the 12
                // periods counts one twelfth of the yearly interest.
                decimal anzZinswochen = 1.0M / zahlweise;
                // After instalment anz + 1 has been taken, the balance earns interest for one
                // period, and each period's amount is rounded to cents before it is added. For
                // example, with a depot value of 1200, beitrag 100, monthly payments and gross
                // rate 1.25, the first period gives 1100 × 0.01 × 0.9000625 / 12 ≈ 0.83.
                zinsErtrag = zinsErtrag + (Math.Round(((depotWert - ((anz + 1) * beitrag)) * 0.01M * NettoZinssatz(zinssatz) * anzZinswochen), 2, MidpointRounding.AwayFromZero));
            }
            return (zinsErtrag);
        }

        public static decimal? BerechneDepoteinzahlung(BT_Produkt _produkt, IBT_Benutzer _aktuellerbenutzer)
        {
            decimal zinssatz, beitrag;
            int laufzeit, zahlweise;
            BT_Elementarprodukt versicherung = _produkt.GetHauptVersicherung();
            BT_Beitragsdepot _beitragsdepot = _produkt.Beitragsdepot;
            // Without a Beitragsdepot there is nothing to compute, so the result is null. The same
            // happens when a required field below is null.
            if (_beitragsdepot == null)
                return null;
            if (_beitragsdepot.Zinssatz == null || _beitragsdepot.Entnahmedauer == null ||
                _beitragsdepot.Entnahmedauer.LaufzeitJahre == null || versicherung.GewuenschteZahlungsweise == null ||
                _beitragsdepot.Entnahmebetrag == null || _beitragsdepot.Entnahmebetrag.Betrag == null)
            {
                return null;
            }
            zinssatz = _beitragsdepot.Zinssatz.Value;
            zahlweise = BT_DatenAllgemein.IntZahlweise(versicherung.GewuenschteZahlungsweise.Value);
            laufzeit = _beitragsdepot.Entnahmedauer.LaufzeitJahre.Value;
            beitrag = _beitragsdepot.Entnahmebetrag.Betrag.Value;

            decimal einzahlung = BerechneDepoteinzahlung(zinssatz, laufzeit, zahlweise, beitrag);

            // Despite its name, this value is the upper limit on the deposit. It is null when the
            // user may exceed the cap.
            decimal? minspar = MAXDEPOTEINZAHLUNG(_aktuellerbenutzer);
            if (minspar != null)
            {
                // Cuts the withdrawal term by one year until the deposit fits under the cap. The
                // loop ends at the latest when laufzeit reaches 0, because RBW_vs then returns 0
                // and the deposit becomes 0.
                while (einzahlung > minspar.Value) //Abfrage Depotbegrenzung
                {
                    laufzeit--;
                    einzahlung = BerechneDepoteinzahlung(zinssatz, laufzeit, zahlweise, beitrag);
                    AnpassungEntnahmedauer = true;
                }
            }
            // Writing the term back lets the product reflect the shorter withdrawal period that
            // the returned deposit was computed for.
            if (AnpassungEntnahmedauer)
            {
                _beitragsdepot.Entnahmedauer.LaufzeitJahre = laufzeit;
            }

            return einzahlung;
        }

        /// <summary>
        /// Returns the lump sum needed to fund zahlweise withdrawals of beitrag per year for
        /// laufzeit years. For example, at rate 0 with monthly payments of 100 over 5 years, RBW_vs
        /// returns 5, and the deposit is 12 × 100 × 5 = 6000.
        /// </summary>
        public static decimal BerechneDepoteinzahlung(decimal zinssatz, int laufzeit, int zahlweise, decimal beitrag)
        {
            decimal rbw = RBW_vs(NettoZinssatz(zinssatz), laufzeit, zahlweise);

            // Math.Round on a decimal with no digit count rounds to a whole amount, and a midpoint
            // goes to the even neighbour.
            return Math.Round(zahlweise * beitrag * rbw);
        }

        /// <summary>
        /// Inverse of BerechneDepoteinzahlung, with no rounding. Using the same example, 6000 / 5 /
        /// 12 gives 100.
        /// </summary>
        public static decimal BerechneBeitrag(decimal zinssatz, int laufzeit, int zahlweise, decimal einzahlung)
        {
            decimal rbw = RBW_vs(NettoZinssatz(zinssatz), laufzeit, zahlweise);

            // When RBW_vs returns 0 (no term, no payments), the division is avoided and the result
            // is 0.
            if (rbw > 0.0M && zahlweise > 0)
            {
                return (einzahlung / rbw / zahlweise);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the deposit value (Wert) and the withdrawal amount to find how many whole years the
        /// deposit lasts.
        /// </summary>
        public static int? BerechneLaufzeit(BT_Produkt _produkt)
        {
            decimal zinssatz, einzahlung, beitrag;
            int zahlweise;
            BT_Elementarprodukt versicherung = _produkt.GetHauptVersicherung();
            BT_Beitragsdepot _beitragsdepot = _produkt.Beitragsdepot;
            if (_beitragsdepot == null)
                return null;
            if (_beitragsdepot.Zinssatz == null || _beitragsdepot.Wert == null ||
                versicherung.GewuenschteZahlungsweise == null || _beitragsdepot.Entnahmebetrag == null || 
                _beitragsdepot.Entnahmebetrag.Betrag == null)
            {
                return null;
            }
            zinssatz = _beitragsdepot.Zinssatz.Value;
            zahlweise = BT_DatenAllgemein.IntZahlweise(versicherung.GewuenschteZahlungsweise.Value);
            einzahlung = _beitragsdepot.Wert.Value;
            beitrag = _beitragsdepot.Entnahmebetrag.Betrag.Value;

            return BerechneLaufzeit(zinssatz, zahlweise, einzahlung, beitrag);
        }

        /// <summary>
        /// Solves the annuity formula from RBW_vs for n, given the deposit, the instalment and the
        /// payment mode. Zero payment mode, zero withdrawal or zero deposit gives null.
        /// </summary>
        public static int? BerechneLaufzeit(decimal zinssatz, int zahlweise, decimal einzahlung, decimal beitrag)
        {
            if (zahlweise == 0)
            {
                return null;
            }
            if ((beitrag == 0) || (einzahlung == 0))
            {
                return null;
            }
            // Only a positive gross rate takes the logarithmic path. A zero or negative rate is
            // treated as having no interest.
            if (zinssatz > 0)
            {
                double rwz = 1.0 / (1.0 + (double)NettoZinssatz(zinssatz) / 100.0);
                double rwz1 = 1.0 / zahlweise;
                // The quotient is v^n, where v is the yearly discount factor. It follows from
                // einzahlung = beitrag × (1 - v^n) / (1 - v^(1/k)).
                double quotient = (double)(1 - einzahlung * (1 - (decimal)Math.Pow(rwz, rwz1)) / beitrag);
                // A quotient of 0 or below means the interest of one period covers a whole
                // instalment, so no finite term exists and the result is null.
                if (quotient <= 0)
                {
                    return null;
                }
                else
                {
                    // Gives n = log(v^n) / log(v), cut down to whole years, so a result of 4.9
                    // becomes 4.
                    return ((int)Math.Truncate(Math.Log10(quotient) / Math.Log10(rwz)));
                }
            }
            else
            {
                // With no interest, the term is the deposit divided by the yearly withdrawals, cut
                // down to whole years. For example, 6000 / (100 × 12) gives 5.
                decimal gesBeitrag = beitrag * zahlweise;
                return ((int)Math.Truncate(einzahlung / gesBeitrag));
            }
        }

        public static decimal? BerechneBeitrag(BT_Produkt _produkt)
        {
            decimal zinssatz, einzahlung, beitrag;
            int laufzeit, zahlweise;
            BT_Elementarprodukt versicherung = _produkt.GetHauptVersicherung();
            BT_Beitragsdepot _beitragsdepot = _produkt.Beitragsdepot;
            if (_beitragsdepot == null)
                return null;
            if (_beitragsdepot.Zinssatz == null || _beitragsdepot.Wert == null || _beitragsdepot.Entnahmedauer == null ||
                _beitragsdepot.Entnahmedauer.LaufzeitJahre == null || versicherung.GewuenschteZahlungsweise == null)
            {
                return null;
            }
            zinssatz = _beitragsdepot.Zinssatz.Value;
            einzahlung = _beitragsdepot.Wert.Value;
            laufzeit = _beitragsdepot.Entnahmedauer.LaufzeitJahre.Value;
            zahlweise = BT_DatenAllgemein.IntZahlweise(versicherung.GewuenschteZahlungsweise.Value);
            // Cuts the instalment down to whole cents rather than rounding it, so 83.3379 becomes
            // 83.33.
            beitrag = Math.Truncate(BerechneBeitrag(zinssatz, laufzeit, zahlweise, einzahlung) * 100) / 100;
            return beitrag;
        }

        //Formeln aus RBWProto04.vbs (Rentenbarwert allgemein)
        private static decimal RBW_vs(decimal zins, int n, int k)
        {
            //parameter sanitaet
            if ((k <= 0) || (n <= 0))
            {
                // Sanity check on the parameters: a zero or negative term or payment count has a
                // present value of 0.
                return 0.0M;
            }
            // A net rate below 0.0001 %, including any negative rate, counts as no interest. The
            // value is then simply n, one unit for each year.
            if (zins < 0.0001M)
            {
                return n;
            }
            // The formula reduces to (1/k) × (1 - v^n) / (1 - v^(1/k)), which sums v^(j/k) over
            // all n × k instalments, each paid at the start of its period. For example, with k =
            // 1, n = 2 and 1 % interest, this gives 1 + 1/1.01 ≈ 1.990099.
            decimal vz = 1.0M / (1.0M + (zins / 100.0M));
            //v = 1 / (1 + (i / 100))

            //V=1/(1+(Z/100))
            decimal d = 1.0M - vz;
            //F=1-V
            return (1.0M / k * (d / (1.0M - (decimal)Math.Pow((double)vz, 1.0 / k))) * ((1.0M - (decimal)Math.Pow((double)vz, n)) / d));
            //RBW=1/A7*(F/(1-VA7 ^ (1/A7)))*((1-VA7^n)/F)
        }

        /// <summary>
        /// The decimal constructor with scale 5 yields 0.27995, which together with the 0.72005
        /// factor in NettoZinssatz sums to 1.
        /// </summary>
        private static readonly decimal AbzugSteuern = new decimal(27995, 0, 0, false, 5);

        /// <summary>
        /// Adds up ZinsErtrag over all withdrawal years. It returns null under the same
        /// missing-field rules as the other product methods.
        /// </summary>
        public static decimal? SummeZinsErtraege(BT_Produkt _produkt)
        {
            decimal zinsErtragsumme = 0.0M;
            decimal zinssatz, wert, beitrag;
            int laufzeit, zahlweise;

            BT_Elementarprodukt versicherung = _produkt.GetHauptVersicherung();
            BT_Beitragsdepot depot = _produkt.Beitragsdepot;

            if (depot == null)
                return null;

            if (depot.Zinssatz == null || depot.Wert == null || depot.Entnahmedauer == null ||
                depot.Entnahmedauer.LaufzeitJahre == null || versicherung.GewuenschteZahlungsweise == null ||
                depot.Entnahmebetrag == null || depot.Entnahmebetrag.Betrag == null)
            {
                return null;
            }
            
            zinssatz = depot.Zinssatz.Value;
            wert     = depot.Wert.Value;
            laufzeit = depot.Entnahmedauer.LaufzeitJahre.Value;
            zahlweise = BT_DatenAllgemein.IntZahlweise(versicherung.GewuenschteZahlungsweise.Value);
            beitrag  = depot.Entnahmebetrag.Betrag.Value;

            for (int jahr = 1; jahr <= laufzeit; jahr++)
            {
                zinsErtragsumme += ZinsErtrag(jahr, laufzeit, beitrag, zahlweise, zinssatz);
            }

            return (zinsErtragsumme);
        }

        public static void DepotWertEntwicklung(BT_Produkt _produkt)
        {
            decimal zinssatz, wert, beitrag;
            int laufzeit, zahlweise;

            BT_Elementarprodukt versicherung = _produkt.GetHauptVersicherung();
            BT_Beitragsdepot _beitragsdepot = _produkt.Beitragsdepot;
            if (_beitragsdepot == null)
                return;
            if (_beitragsdepot.Zinssatz == null || _beitragsdepot.Wert == null || _beitragsdepot.Entnahmedauer == null ||
                _beitragsdepot.Entnahmedauer.LaufzeitJahre == null || versicherung.GewuenschteZahlungsweise == null ||
                _beitragsdepot.Entnahmebetrag == null || _beitragsdepot.Entnahmebetrag.Betrag == null)
            {
                return;
            }
            zinssatz = _beitragsdepot.Zinssatz.Value;
            wert = _beitragsdepot.Wert.Value;
            laufzeit = _beitragsdepot.Entnahmedauer.LaufzeitJahre.Value;
            zahlweise = BT_DatenAllgemein.IntZahlweise(versicherung.GewuenschteZahlungsweise.Value);
            beitrag = _beitragsdepot.Entnahmebetrag.Betrag.Value;
            // The first history year is the calendar year of the main insurance's start date. The
            // loop produces one entry per series for each of the laufzeit years.
            var anfDatum = versicherung.Beginn_DateTime.Value.Year;

            // Verlaufsgruppen erzeugen
            BT_Verlauf beitraganfVe = new BT_Verlauf() { ArtID = BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotZuBeginnDes_172 };
            // One series holds the depot at the start of each year, one holds the balance at the
            // end of each year, and one holds the interest for each year.
            BT_Verlauf guthabenVe = new BT_Verlauf() { ArtID = BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotAmEndeDes_173 };
            BT_Verlauf zinsVe = new BT_Verlauf() { ArtID = BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotZinsertraege_174 };


            // This value is multiplied by beitrag and added to the base on which interest is
            // computed. With monthly payments of 100, for example, 550 is added. A yearly payment
            // mode, or any other mode, adds nothing.
            decimal vz = 0.0M;
            if (zahlweise == 12)
            {
                vz = 5.5M;
            }
            else if (zahlweise == 4)
            {
                vz = 1.5M;
            }
            else if (zahlweise == 2)
            {
                vz = 0.5M;
            }

            // The first instalment is taken at the start, so the opening depot is wert minus one
            // instalment.
            decimal Depotbeitrag = Math.Round(wert - beitrag, 2, MidpointRounding.AwayFromZero);
            // The remaining zahlweise - 1 instalments of the year are then taken.
            decimal LFDepotGuthaben = Math.Round(Depotbeitrag - (zahlweise - 1) * beitrag, 2, MidpointRounding.AwayFromZero);
            // For example, with wert 12000, beitrag 100, monthly payments and gross rate 1.25: the
            // opening depot is 11900, the balance is 10800, and the interest is (10800 + 550) ×
            // 0.009000625 ≈ 102.16, so the year-end balance is 10902.16.
            decimal LFZins = Math.Round((LFDepotGuthaben + (beitrag * vz)) * Nettozins(zinssatz), 2, MidpointRounding.AwayFromZero);

            decimal summe_LFZins = 0.0M;

            int beginnMonat = versicherung.Beginn_DateTime.Value.Month;
            int beginnTag = versicherung.Beginn_DateTime.Value.Day;

            for (int jahr = anfDatum; jahr < (anfDatum + laufzeit); jahr++)
            {

                // The start-of-year date is the anniversary of the start date. The day is clamped
                // to the month length, so a start on 29 February becomes 28 February in a non-leap
                // year.
                beitraganfVe.Verlaufseintrag.Add(new BT_VerlaufsEintrag()
                {
                    Termin_DateTime = new DateTime(jahr, beginnMonat, Math.Min(beginnTag, DateTime.DaysInMonth(jahr, beginnMonat))),
                    Betrag = Math.Round(Depotbeitrag, 2, MidpointRounding.AwayFromZero)
                });
                guthabenVe.Verlaufseintrag.Add(new BT_VerlaufsEintrag()
                {
                    Termin_DateTime = new DateTime(jahr, 12, 31),
                    Betrag = Math.Round(LFDepotGuthaben + LFZins, 2, MidpointRounding.AwayFromZero)
                });
                zinsVe.Verlaufseintrag.Add(new BT_VerlaufsEintrag()
                {
                    Termin_DateTime = new DateTime(jahr, 12, 31),
                    Betrag = Math.Round(LFZins, 2, MidpointRounding.AwayFromZero)
                });

                // The sum is built from the same rounded amounts that appear in the interest
                // series, so it matches their total.
                summe_LFZins += Math.Round(LFZins, 2, MidpointRounding.AwayFromZero);

                // The next year opens with the year-end balance minus its first instalment, which
                // would give 10802.16 in the example above. Math.Max stops the balance from going
                // below 0 once the depot is used up.
                Depotbeitrag = Math.Max(0, Math.Round(LFDepotGuthaben + LFZins - beitrag, 2, MidpointRounding.AwayFromZero));
                LFDepotGuthaben = Math.Max(0, Math.Round(Depotbeitrag - (zahlweise - 1) * beitrag, 2, MidpointRounding.AwayFromZero));
                LFZins = Math.Round((LFDepotGuthaben + (beitrag * vz)) * Nettozins(zinssatz), 2, MidpointRounding.AwayFromZero);

            }
            // These are appended to what the product already holds, so a second run adds a second
            // set of series. KillDepotWert removes every set.
            _produkt.Verlauf.Add(beitraganfVe);
            _produkt.Verlauf.Add(guthabenVe);
            _produkt.Verlauf.Add(zinsVe);

            _produkt.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung()
            {
                ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot,
                Wert = summe_LFZins
            });
        }

        /// <summary>
        /// Removes all history series with the three depot kinds, and every interest-total entry,
        /// including duplicates.
        /// </summary>
        public static void KillDepotWert(BT_Produkt _produkt)
        {
            BT_Verlauf vr;

            // The search starts again after each removal, so the collection is never changed while
            // it is being enumerated.
            while ((vr = _produkt.Verlauf.FirstOrDefault(_item => _item.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotZuBeginnDes_172 ||
                                                                            _item.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotAmEndeDes_173 ||
                                                                            _item.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotZinsertraege_174)) != null)
            {
                _produkt.Verlauf.Remove(vr);
            }

            BT_VersicherungssummeOderLeistung vsol;

            // Repeats until no SummeZinsertraegeBeitragsdepot entry is left.
            while ((vsol = _produkt.VersicherungssummeOderLeistung.FirstOrDefault(_item => _item.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot)) != null)
            {
                _produkt.VersicherungssummeOderLeistung.Remove(vsol);
            }
        }

    }
}
