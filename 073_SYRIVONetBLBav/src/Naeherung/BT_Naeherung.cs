/*
 * Finds the input value (Vorgabe) whose calculated result meets a target, using a false-position
 * search between a low and a high start value. Naehere first pushes each start value outward in
 * RechneMitStartwert. It then interpolates a new Vorgabe, evaluates it and lets it replace the
 * bracket end with the same sign of deviation. Every evaluation goes through BestimmeErgebnis: the
 * subclass writes the Vorgabe into its model (SetVorgabe), Rechne calculates, and LeseErgebnis
 * stores the result. When the default Rechne is used, Init must run first, because Rechne calls
 * Bl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Bipro.Leben;


namespace SYRIVO.Net.BL.BAV.Naeherung
{
    public abstract class BT_Naeherung
    {
        #region =====   Konstruktoren   =====
        protected BT_Naeherung()
        {
        }
        #endregion


        #region =====   Properties   =====
        /// <summary>
        /// Every proposed Vorgabe is clamped into [MinVorgabe, MaxVorgabe]. IstErgebnisErreicht
        /// treats a bound as final when the result still misses on the side that would need to go
        /// past it.
        /// </summary>
        protected abstract decimal MinVorgabe           { get; }
        protected abstract decimal MaxVorgabe           { get; }
        protected abstract decimal MinVorgabenschritt   { get; }
        
        /// <summary>
        /// Maximale Iterationen bis das beste Ergebnis genommen wird
        /// </summary>
        protected virtual int MaxIterationen                { get { return 10; } }
        /// <summary>
        /// Maximale Iterationen zur Festlegung eines Startwertes (Versuchung, dass Ergebis weniger als der Startwert)
        /// </summary>
        protected virtual int MaxIterationenStartwert       { get { return 2; } }
        /// <summary>
        /// Nachkommastellen der Vorgabewerte
        /// </summary>
        protected virtual int NachkommastellenVorgabewert   { get { return 2; } }
        /// <summary>
        /// Ein niedrigeres Ergebnis als erwartet ist gültig!
        /// </summary>
        protected virtual bool IstNiedrigeresErgebnisErlaubt { get { return false; } }


        protected decimal? Ziel                     { get; set; }
        protected BT_BAV Bl                         { get; set; }
        protected BT_Produkt Produkt                { get; set; }
        protected BT_Elementarprodukt Hv            { get; set; }
        #endregion


        #region =====   Methoden   =====
        protected virtual void Init(BT_BAV bl)
        {
            Bl = bl;

            ReInit(bl);
        }

        protected virtual void ReInit(BT_BAV bl)
        {
            // A null bl leaves Produkt and Hv untouched, so a subclass that overrides Rechne can
            // use the search without any BT_BAV.
            if (bl != null)
            {
                Produkt = bl.LebenProdukt;
                Hv = Produkt.GetHauptVersicherung();    
            }
            
        }

        /// <summary>
        /// Ermittelt die erlaubte Abweichung zum Zielwert
        /// </summary>
        protected abstract decimal GetErlaubteAbweichung(decimal ziel);

        protected abstract void SetVorgabe(BT_Naeherungswerte werte);

        protected abstract void LeseErgebnis(BT_Naeherungswerte werte);


        protected virtual decimal GetNiedrigenStartwert(decimal ziel)
        {
            return MinVorgabe;
        }

        protected virtual decimal GetHohenStartwert(decimal ziel)
        {
            return MaxVorgabe;
        }

        protected virtual IEnumerable<IBT_Meldung> Rechne()
        {
            return Bl.RechneAngebot();
        }
        #endregion


        #region Haupt- Nebenrechentage und Schnittstelle
        public decimal Naehere(decimal ziel)
        {
            var i = 0;
            // One BT_Ergebnis is kept per evaluation for viewing in the debugger; the return value
            // does not depend on this list.
            var ergebnisse = new List<BT_Ergebnis>();

            var erlaubteAbweichung = GetErlaubteAbweichung(ziel);

            var werteFuerWZ = new BT_Naeherungswerte(GetNiedrigenStartwert(ziel), ziel);
            var werteFuerHZ = new BT_Naeherungswerte(GetHohenStartwert(ziel), ziel);
            var werteNew = new BT_Naeherungswerte(0M, ziel);

            if (RechneMitStartwert(werteFuerWZ, erlaubteAbweichung, true))
                return werteFuerWZ.Vorgabe;
            if (RechneMitStartwert(werteFuerHZ, erlaubteAbweichung, false))
                return werteFuerHZ.Vorgabe;

            ergebnisse.Add(new BT_Ergebnis(werteFuerWZ));
            ergebnisse.Add(new BT_Ergebnis(werteFuerHZ));

            do
            {
                // Equal results at both ends would make the divisor below zero, so the method
                // returns 0 instead of a Vorgabe.
                if (werteFuerHZ.Ergebnis - werteFuerWZ.Ergebnis == 0)
                    return 0M;

                // Interpolates on the line through both (Vorgabe, Ergebnis) points. Example: low
                // 10→80, high 30→160, target 120 give Differenz 40 and −40, so (40·30 −
                // (−40)·10)/(160−80) = 20.
                decimal werteNewVorgabe = (werteFuerWZ.Differenz*werteFuerHZ.Vorgabe - werteFuerHZ.Differenz*werteFuerWZ.Vorgabe) / (werteFuerHZ.Ergebnis - werteFuerWZ.Ergebnis);
                werteNewVorgabe = Math.Round(werteNewVorgabe, NachkommastellenVorgabewert);

                //Der neue Vorgabewert kann nicht außerhalb des definierten Bereichs liegen. Dann nehmen wir die letzte Grenze.
                werteNew.Vorgabe = Math.Min(Math.Max(MinVorgabe, werteNewVorgabe), MaxVorgabe);

                BestimmeErgebnis(werteNew);
                ergebnisse.Add(new BT_Ergebnis(werteNew));

                if (IstErgebnisErreicht(werteNew, erlaubteAbweichung))
                    break;

                // Opposite signs of Differenz mean the target lies between the low end and the new
                // point, so the new point replaces the high end; otherwise it replaces the low
                // end.
                if (werteFuerWZ.Differenz * werteNew.Differenz < 0)
                    werteNew.CopyTo(werteFuerHZ);
                else
                    werteNew.CopyTo(werteFuerWZ);

            } while (++i < MaxIterationen);


            // ErhoeheVorgabe raises the Vorgabe without another calculation, so the returned value
            // is not evaluated again.
            if (werteNew.IstWertZuNiedrig && !IstNiedrigeresErgebnisErlaubt)
            {
                ErhoeheVorgabe(werteNew);
            }

            return werteNew.Vorgabe;
        }

        /// <summary>
        /// Moves the low start downward while its result is too high, and the high start upward
        /// while its result is too low. Returns true when a step lands within tolerance or on a
        /// bound, and Naehere then returns that value directly.
        /// </summary>
        private bool RechneMitStartwert(BT_Naeherungswerte werte, decimal erlaubteAbweichung, bool istNiedrigerWert)
        {
            BestimmeErgebnis(werte);  //Hier mit kleinstem Wert beginnen ansatt 0
            int i = 0;

            while(istNiedrigerWert ? werte.IstWertZuHoch : werte.IstWertZuNiedrig && i++ < MaxIterationenStartwert)
            {
                decimal multiplikator = GetMultiplikator(werte, istNiedrigerWert);

                werte.Vorgabe *= multiplikator;

                if (werte.Vorgabe < MinVorgabe)
                    werte.Vorgabe = MinVorgabe;
                else if (werte.Vorgabe > MaxVorgabe)
                    werte.Vorgabe = MaxVorgabe;

                BestimmeErgebnis(werte);

                if (IstErgebnisErreicht(werte, erlaubteAbweichung))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 0.8 lowers a positive value and 1.2 lowers a negative one (−0.1 → −0.12), so any
        /// non-zero low start moves down and any non-zero high start moves up.
        /// </summary>
        private decimal GetMultiplikator(BT_Naeherungswerte werte, bool istNiedrigerWert)
        {
            if (istNiedrigerWert)
            {
                if (werte.Vorgabe > 0)
                    return 0.8m;
                else
                    return 1.2m;
            }
            else
            {
                if (werte.Vorgabe > 0)
                    return 1.2m;
                else
                    return 0.8m;
            }
        }
        private void BestimmeErgebnis(BT_Naeherungswerte werte)
        {
            //Setzt die Vorgabe, rechnet und fragt das Ergebnis ab
            SetVorgabe(werte);

            // On an error LeseErgebnis is skipped, so werte keeps its previous Ergebnis; a
            // debugger that is attached breaks here.
            if (!Rechne().HatFehler())
            {
                ReInit(Bl);
                LeseErgebnis(werte);
            }
            else
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }


        /// <summary>
        /// Done when the deviation is within tolerance, or when the Vorgabe already sits at the
        /// bound it would have to pass to move toward the target.
        /// </summary>
        private bool IstErgebnisErreicht(BT_Naeherungswerte werte, decimal erlaubteAbweichung)
        {
            bool istErreicht = false;

            if (werte.IstWertZuHoch && werte.Vorgabe == MinVorgabe)
            {
                //Der niedrigste Wert wird genommen
                istErreicht = true;
            }
            else if (werte.IstWertZuNiedrig && werte.Vorgabe == MaxVorgabe)
            {
                //Der höchste Wert erreicht... es kann nicht mehr angepasst werden.
                istErreicht = true;
            }
            else if (Math.Abs(werte.Differenz) <= erlaubteAbweichung)
            {
                //Der Wert ist in einem akzeptierbaren Bereich
                istErreicht = true;
            }

            return istErreicht;
        }

        /// <summary>
        /// Assumes the result grows in proportion to the Vorgabe and adds the shortfall, rounded up
        /// to MinVorgabenschritt. Example: Vorgabe 100, Ergebnis 200 and target 201 give slope 2
        /// and an increase of 0.5, so the Vorgabe becomes 100.5.
        /// </summary>
        private void ErhoeheVorgabe(BT_Naeherungswerte werte)
        {
            decimal versicherungsverlaufAnstiegProVorgabe   = werte.Ergebnis / werte.Vorgabe;
            decimal neueVorgabe                             = Math.Ceiling(werte.Differenz / versicherungsverlaufAnstiegProVorgabe / MinVorgabenschritt) * MinVorgabenschritt;

            werte.Vorgabe += neueVorgabe;
        }
        #endregion


        #region =====   Hilfsklassen   =====
        /// <summary>
        /// Snapshot of one evaluation for DebuggerDisplay; it shows the deviation as an absolute
        /// value, followed by " zu viel" or " zu wenig".
        /// </summary>
        [DebuggerDisplay("{ToString()}")]
        private struct BT_Ergebnis
        {
            private readonly decimal    vorgabe;
            private readonly decimal    ergebnis;
            private readonly decimal    abweichung;
            private readonly string     vorzeichenText;
            
            public BT_Ergebnis(BT_Naeherungswerte werte)
            {
                this.vorgabe    = werte.Vorgabe;
                this.abweichung = werte.Differenz;
                this.ergebnis   = werte.Ergebnis;
                
                if (werte.IstWertZuHoch)
                    this.vorzeichenText = " zu viel";
                else if (werte.IstWertZuNiedrig)
                    this.vorzeichenText = " zu wenig";
                else
                    this.vorzeichenText = "";
            }

            public override string ToString()
            {
                return "Vorgabe: " + vorgabe + ", Ergebnis: " + ergebnis + "; Abweichung: " + Math.Abs(abweichung) + vorzeichenText;
            }
        }
        #endregion
    }
}
