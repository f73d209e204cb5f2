/*
 * Back-solves the yearly rate at which Aktivwert plus 90 percent of the yearly premium,
 * compounded, reaches the Ablaufleistung. It reuses the BT_Naeherung search without a BT_BAV.
 * SetVorgabe stores the rate, Rechne evaluates a closed formula and returns null, and LeseErgebnis
 * passes the value on. The rate ranges from −0.999 to 1.0 with ten decimals.
 */
using System;
using System.Diagnostics.Contracts;

using SYRIVO.Net.BL.BAV.Datenklassen;

using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.BAV.Naeherung
{
    public class BT_NaeherungZinsBisherigeRueckdeckung : BT_Naeherung
    {
        #region =====   Konstruktoren   =====
        public BT_NaeherungZinsBisherigeRueckdeckung(BT_AktivwertBisherigeRueckdeckung werte)
        {
            Contract.Requires(werte != null);
            this.Werte  = werte;
            this.Ziel   = Werte.Ablaufleistung;
        }
        #endregion


        #region =====   Properties   =====
        protected override int MaxIterationen               { get { return 200;} }
        protected override int MaxIterationenStartwert      { get { return 25; } }
        protected override decimal MinVorgabe               { get { return -0.999m; } }
        protected override decimal MaxVorgabe               { get { return 1.0m; } }
        protected override decimal MinVorgabenschritt       { get { return 0.0000000001m; } }
        protected override int NachkommastellenVorgabewert  { get { return 10; } }
        /// <summary>
        /// With this true, Naehere returns the last interpolated rate even when its result is below
        /// target.
        /// </summary>
        protected override bool IstNiedrigeresErgebnisErlaubt    { get { return true; } }

        private decimal BerechneteAblaufleistung            { get; set; }
        private decimal Zins                                { get; set; }
        private double Q
        {
            get { return 1.0 + (double)Zins; }
        }

        private BT_AktivwertBisherigeRueckdeckung Werte { get; set; }
        #endregion


        /// <summary>
        /// Uses the Ablaufleistung that the constructor stored as Ziel.
        /// </summary>
        public decimal Naehere()
        {
            if (Ziel != null)
            {
                return this.Naehere(Ziel.Value);
            }

            throw new InvalidOperationException("Die parameterlose Näherungsmethode kann nur aufgerufen, wenn der Zielwert vorher gesetzt wurde.");
        }


        #region =====   Methoden   =====

        /// <summary>
        /// A target of 100000 allows 0.10; below 10000, the floor of 0.01 applies.
        /// </summary>
        protected override decimal GetErlaubteAbweichung(decimal ziel)
        {
            //0,0001 Prozent der Ablaufleistung
            return Math.Max(ziel *0.000001m, 0.01m);
        }

        /// <summary>
        /// 0.9 × Jahresbeitrag × Beitragszahldauer is the premium sum without interest. A target
        /// under Aktivwert starts at −0.1, a target above Aktivwert plus that sum starts at 0.01,
        /// and any other target starts at −0.01.
        /// </summary>
        protected override decimal GetNiedrigenStartwert(decimal ziel)
        {
            if (Werte.Ablaufleistung < Werte.Aktivwert)
                return -0.1m;
            if (Werte.Ablaufleistung > (Werte.Aktivwert + 0.9m * Werte.Jahresbeitrag * Werte.Beitragszahldauer))
                return 0.01m;

            return -0.01m;
        }

        protected override decimal GetHohenStartwert(decimal ziel)
        {
            // Below Aktivwert plus the same premium sum, the high start is −0.8; otherwise it is
            // 0.06.
            if (Werte.Ablaufleistung < (Werte.Aktivwert + 0.9m * Werte.Jahresbeitrag * Werte.Beitragszahldauer))
                return -0.8m;

            return 0.06m;
        }

        protected override void SetVorgabe(BT_Naeherungswerte naeherung)
        {
            Zins = naeherung.Vorgabe;
        }

        protected override void LeseErgebnis(BT_Naeherungswerte naeherung)
        {
            naeherung.Ergebnis = BerechneteAblaufleistung;
        }


        /// <summary>
        /// Ablaufleistung = Aktivwert·q^R + 0.9·Jahresbeitrag·(q^n − 1)/Zins·q^(R−n+1), with q = 1
        /// + Zins. Example: Aktivwert 1000, Jahresbeitrag 100, n 2, R 3 and Zins 0.1 give 1331 +
        /// 90·2.1·1.21 = 1559.69.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<SYRIVO.Net.Global.Meldung.IBT_Meldung> Rechne()
        {
            double Rlzf           = (double)Werte.Restlaufzeit;   // Faktor des Zinseszinses für Restlaufzeit (aufzinsen "rauf")
            int    Beitragszahldauer = Werte.Beitragszahldauer;      // Beitragszahldauer
            decimal Rlzq            = (decimal)Math.Pow(Q, Rlzf);   // Ergebnis Restlaufzeit rauf zinsen
            decimal Bzdq            = (decimal)Math.Pow(Q, Beitragszahldauer);   // Ergebnis Beitragzahldauer rauf zinsen
            decimal Rlzbzdq         = (decimal)Math.Pow(Q, (Rlzf - Beitragszahldauer + 1));   // Ergebnis Restlaufzeit - Beitragzahldauer runter zinsen

            BerechneteAblaufleistung = Werte.Aktivwert * Rlzq + 0.9m * Werte.Jahresbeitrag * ((Bzdq - 1) / Zins) * Rlzbzdq;

            return null;
        }

        #endregion
    }
}
