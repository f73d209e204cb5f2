/*
 * Builds the yearly Aktivwert schedule of a commitment's previous Rückdeckung and writes it into
 * Zusage.BilanzBisherigeRueckdeckung.Aktivwert. On the first call, BelegeAktivwertverlauf checks
 * the inputs, derives the remaining term and the remaining contribution years from the last
 * balance-sheet date, and caches them in Werte; later calls reuse that cache. It then validates
 * the cached values, picks an interest rate (zero, closed form or approximation) and projects the
 * value forward one year at a time. Problems come back as an IBT_Meldung, and null means success.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BAV.Datenklassen;
using SYRIVO.Net.BL.BAV.Naeherung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Ermittelt den Aktivwertverlauf der bisherigen Rückdeckungsversicherung einer Zusage vom letzten Bilanzstichtag bis zum Ablauf.
    /// 
    /// Entwicklung des Aktivwertes (Grundlage: Aktivwert zum letzten Bilanzstichtag):
    /// In Jahren mit Beitragszahlung: Aktivwert neu = (Aktivwert + 0,9 x Jahresbeitrag) x (1 + Zins)
    /// In Jahren ohne Beitragszahlung: Aktivwert neu = Aktivwert x (1 + Zins)
    /// Die Jahreswerte werden kaufmännisch auf 2 Stellen gerundet.
    /// 
    /// Zins:
    /// Ergibt sich die Ablaufleistung bereits ohne Verzinsung, ist der Zins 0.
    /// Ohne laufende Beiträge gilt Ablaufleistung = Aktivwert x (1 + Zins)^Restlaufzeit.
    /// Mit laufenden Beiträgen wird der Zins per Näherung bestimmt.
    /// </summary>
    public class BT_AktivwertBerechnung
    {
        /// <summary>
        /// Initialisiert den Konstruktor der Aktivwertberechnung.
        /// </summary>
        /// <param name="zusage">Zusage mit der bisherigen Rückdeckung</param>
        /// <param name="vp">Versicherte Person</param>
        public BT_AktivwertBerechnung(BT_Zusage zusage, BT_Person vp)
        {
            Zusage = zusage;
            Vp = vp;
        }

        private BT_Zusage Zusage { get; set; }

        private BT_Person Vp { get; set; }

        /// <summary>
        /// Cached inputs for the projection, built only by InitWerte and never reset, so later
        /// calls ignore changes to Zusage or Vp.
        /// </summary>
        private BT_AktivwertBisherigeRueckdeckung Werte { get; set; }

        /// <summary>
        /// Set as a side effect of BerechneRestlaufzeit and BerechneBeitragsdauer; PruefeWerte
        /// compares both dates, and a null on either side makes that comparison false.
        /// </summary>
        private DateTime? AblaufdatumRdv { get; set; }

        private DateTime? BeitragsendeRdv { get; set; }

        /// <summary>
        /// Belegt den Aktivwertverlauf der bisherigen Rückdeckung.
        /// </summary>
        public IBT_Meldung BelegeAktivwertverlauf()
        {
            IBT_Meldung meldung;

            if (Werte == null)
            {
                meldung = InitWerte();

                if (meldung != null)
                {
                    // Returns before the Clear below, so an earlier schedule stays in place when
                    // the inputs are incomplete.
                    return meldung;
                } 
            }

            // Cleared before validation, so a failing PruefeWerte leaves the schedule empty rather
            // than stale.
            Zusage.BilanzBisherigeRueckdeckung.Aktivwert.Clear();

            meldung = PruefeWerte();

            if (meldung != null)
            {
                return meldung;
            }

            var betrag = Werte.Aktivwert;
            var zinssatz = BerechneZinssatz();

            var letzterBiltanztermin = BestimmeLetztenBilanztermin();

            // The first entry holds the unrounded starting Aktivwert at the last balance-sheet
            // date.
            var aktivwertverlaufsEintrag = new BT_VerlaufsEintrag
            {
                Termin_DateTime = letzterBiltanztermin,
                Betrag = Werte.Aktivwert
            };

            Zusage.BilanzBisherigeRueckdeckung.Aktivwert.Add(aktivwertverlaufsEintrag);

            // Each step adds one year, and contributions count only while the step number is
            // within Beitragszahldauer. Example: Aktivwert 1000, Jahresbeitrag 100, rate 0.02
            // gives (1000 + 90) x 1.02 = 1111.80 in year 1, and a later year without contribution
            // gives 1111.80 x 1.02 = 1134.036.
            for (int restlaufzeit = 1; restlaufzeit <= Werte.Restlaufzeit; restlaufzeit++)
            {
                if (restlaufzeit <= Werte.Beitragszahldauer)
                {
                    betrag = (betrag + 0.9m*Werte.Jahresbeitrag)*(1 + zinssatz);
                }
                else
                {
                    betrag = betrag*(1 + zinssatz);
                }

                // Only the stored entry is rounded; betrag keeps full precision, so 1134.036 is
                // stored as 1134.04 but the next year compounds from 1134.036.
                var gerundeterBetrag = Math.Round(betrag, 2, MidpointRounding.AwayFromZero);

                var aktivwertverlaufseintrag = new BT_VerlaufsEintrag
                                               {
                                                   Betrag = gerundeterBetrag,
                                                   Termin_DateTime = letzterBiltanztermin.AddYears(restlaufzeit)
                                               };

                Zusage.BilanzBisherigeRueckdeckung.Aktivwert.Add(aktivwertverlaufseintrag);
            }

            return null;
        }

        /// <summary>
        /// The zero case wins even when contributions are still due; then comes the closed form
        /// without contributions, and otherwise BT_NaeherungZinsBisherigeRueckdeckung works on the
        /// cached Werte.
        /// </summary>
        private decimal BerechneZinssatz()
        {
            decimal zins = 0;

            if (IstZinsZero())
            {
                zins = 0m;
            }
            else if (Werte.Beitragszahldauer == 0)
            {
                zins = BerechneZinsOhneLaufendenBeitrag();
            }
            else
            {
                BT_NaeherungZinsBisherigeRueckdeckung naeherung = new BT_NaeherungZinsBisherigeRueckdeckung(Werte);
                zins = naeherung.Naehere();
            }

            return zins;
        }

        private bool IstZinsZero()
        {
            // Adds all remaining net contributions to the current value, rounds to cents with
            // Math.Round's default to-even rule and compares with the maturity benefit. Example:
            // 1000 + 0.9 x 100 x 5 = 1450 matches an Ablaufleistung of 1450, so the rate is 0.
            if (Math.Round(Werte.Aktivwert + 0.9m*Werte.Jahresbeitrag*Werte.Beitragszahldauer, 2) == Werte.Ablaufleistung)
            {
                return true;
            }

            return false;
        }

        private decimal BerechneZinsOhneLaufendenBeitrag()
        {
            // Solves Ablaufleistung = Aktivwert x (1 + Zins)^Restlaufzeit in double precision;
            // example: 1210 and 1000 over 2 years give sqrt(1.21) - 1 = 0.1.
            double ablaufleistung = (double) Werte.Ablaufleistung;
            double aktivwert = (double) Werte.Aktivwert;
            double restlaufzeit = (double) Werte.Restlaufzeit;

            // Guards the division and the 1/restlaufzeit exponent against zero.
            if (aktivwert == 0 || restlaufzeit == 0)
            {
                return 0; 
            }

            return (decimal)Math.Pow(ablaufleistung/aktivwert, 1.0/restlaufzeit) - 1;
        }

        private int BerechneBeitragsdauer()
        {
            // Without a contribution end date the remaining contribution years are 0 and
            // BeitragsendeRdv stays unset.
            if (Zusage.BilanzBisherigeRueckdeckung.Beitrag == null || !Zusage.BilanzBisherigeRueckdeckung.Beitrag.Ablauf_DateTime.HasValue)
            {
                return 0;
            }

            var bilanzStichtag = BestimmeLetztenBilanztermin();
            var bisherigeBeitragsDauerEnde = Zusage.BilanzBisherigeRueckdeckung.Beitrag.Ablauf_DateTime.Value;
            BeitragsendeRdv = bisherigeBeitragsDauerEnde;

           // Rounded to whole years away from zero: 547 days give 1.4976 and round to 1, while 548
           // days give 1.5003 and round to 2.
           return (int)Math.Round(BerechneDifferenzInJahren(bilanzStichtag, bisherigeBeitragsDauerEnde), 0, MidpointRounding.AwayFromZero);
        }

        private decimal BerechneRestlaufzeit()
        {
            var bilanzStichtag = BestimmeLetztenBilanztermin();
            BT_AltersVersorgung av = Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
            // A missing Endalter adds no years; PruefeInit has already made sure that av and the
            // birth date exist.
            var ablaufdatum = Vp.Geburtsdatum_DateTime.Value.AddYears(av.Endalter ?? 0);
            ablaufdatum = BT_AllgemeineFunktionen.NaechsterMonatsErster(ablaufdatum);
            AblaufdatumRdv = ablaufdatum;

            // Kept to two decimals, so 730 days give 1.9986 years and round to 2.00.
            return Math.Round(BerechneDifferenzInJahren(bilanzStichtag, ablaufdatum), 2);
        }

        private DateTime BestimmeLetztenBilanztermin()
        {
            DateTime heute = DateTime.Today;
            var bilanzStichtag = Zusage.BarwertFirma.Bilanzstichtag_DateTime.Value;

            int jahrMitBilanzstichtag;

            // Only month and day are compared: a stichtag at the end of December with today in
            // March takes last year's December, and on the stichtag's own day the current year is
            // used.
            if ((bilanzStichtag.Month > heute.Month) || (bilanzStichtag.Month == heute.Month && bilanzStichtag.Day > heute.Day)) // Prüfung, ob der Bilanzstichtag bereits im laufenden Jahr vergangen ist.
            {
                jahrMitBilanzstichtag = heute.Year - 1; // verwende Bilanzstichtag des letzten Jahres.
            }
            else
            {
                jahrMitBilanzstichtag = heute.Year; // verwende Bilanzstichtag des aktuellen Jahres.
            }

            // A 29 February date becomes 28 February in a year that is not a leap year.
            return new DateTime(jahrMitBilanzstichtag, bilanzStichtag.Month, Math.Min(bilanzStichtag.Day, DateTime.DaysInMonth(jahrMitBilanzstichtag, bilanzStichtag.Month)));
        }

        private decimal BerechneDifferenzInJahren(DateTime start, DateTime ende)
        {
            // Uses 365.25 days per year and clamps an end before the start to 0 years.
            return Math.Max((ende - start).Days / 365.25m, 0);
        }

        private IBT_Meldung InitWerte()
        {
            IBT_Meldung meldung = PruefeInit();

            if (meldung != null)
            {
                return meldung;
            }

            // Both calls also store AblaufdatumRdv and BeitragsendeRdv for PruefeWerte.
            var verbleibendeLaufzeit = BerechneRestlaufzeit();
            var verbleibendeBeitragszahldauer = BerechneBeitragsdauer();
            // A missing maturity benefit counts as 0.
            decimal ablaufleistung = Zusage.BilanzBisherigeRueckdeckung.Ablaufleistung ?? 0;

            Werte = new BT_AktivwertBisherigeRueckdeckung(Zusage, ablaufleistung, verbleibendeLaufzeit, verbleibendeBeitragszahldauer);

            return null;
        }

        private IBT_Meldung PruefeInit()
        {
            // The first failing check wins; a missing old-age benefit is only a warning, while a
            // missing birth date or balance-sheet date is an error.
            if (Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false) == null)
            {
                return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null,
                    "Es wurde keine bisherige Altersleistung erfasst. Der Ablauf der bisherigen Rückdeckungsversicherung kann nicht bestimmt werden. Die bisherige Rückdeckung wird in der bilanziellen Betrachtung nicht berücksichtigt.");
            }

            if (Vp == null || !Vp.Geburtsdatum_DateTime.HasValue)
            {
                return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Das Geburtsdatum der VP wurde nicht erfasst. Der Ablauf der bisherigen Rückdeckungsversicherung kann nicht bestimmt werden.");
            }

            if (Zusage.BarwertFirma == null || !Zusage.BarwertFirma.Bilanzstichtag_DateTime.HasValue)
            {
                return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Bilanzstichtag wurde nicht erfasst.");
            }

            return null;
        }

        private IBT_Meldung PruefeWerte()
        {
            IBT_Meldung meldung = null;

            // The checks exclude each other, so only the first matching problem is reported.
            if (AblaufdatumRdv < BeitragsendeRdv)
            {
                meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    "Bisherige Rückdeckung: Die Fälligkeit der Altersleistung darf nicht vor dem Ende der Beitragszahlung liegen.");
            }
            else if (Werte.Restlaufzeit == 0 && Werte.Aktivwert != Werte.Ablaufleistung)
            {
                // With no remaining term, only an Aktivwert that already equals the Ablaufleistung
                // passes, and the loop then adds nothing beyond the starting entry.
                meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null,
                    "Die bisherige Rückdeckung ist bereits abgelaufen. Der Aktivwertverlauf kann nicht bestimmt werden.");
            }
            else if (Werte.Beitragszahldauer == 0 && Werte.Aktivwert == 0 && Werte.Ablaufleistung > 0m)
            {
                // A zero value without contributions cannot reach a positive benefit at any rate,
                // and BerechneZinsOhneLaufendenBeitrag would return 0 for it.
                meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    "Bisherige Rückdeckung: Der angegebene letzte Aktivwert beträgt 0,00 EUR und es werden keine weiteren Beiträge eingezahlt. Mit diesen Daten kann kein Aktivwertverlauf ermittelt werden.");
            }

            return meldung;
        }
    }
}
