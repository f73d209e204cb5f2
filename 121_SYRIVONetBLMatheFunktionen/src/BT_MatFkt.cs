/*
 * Works on decimal polynomials whose coefficient at index i belongs to x^i. It offers evaluation,
 * derivative, trimming of zero coefficients, Newton and secant root search, and helpers for
 * rounding, partial sums and payment counts. BT_MatheFunktionen builds a "Finanzrechner" tab with
 * a calculator selection list, stores the chosen key through TechnischeDaten, and for that key
 * hands expander building, value setting and screen output to a calculator object over the shared
 * Daten. The Rendite and Kapitalwert objects are cached in fields and created in
 * GetTabErfassungsfeld or SetWert. ErzeugeBildschirmausgabe uses them directly, so for those two
 * keys one of those calls has to come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.MatheFunktionen
{
    public static class BT_MatFkt
    {
        /// <summary>
        /// Berechnet x^n für n>=0.
        /// </summary>
        /// <remarks>
        /// Diese Methode ist analog zu Math.Pow() bzw. zum nicht ganzzahligen
        /// Exponenten des **-Operators aus Visual Basic:
        /// x**y = 0^0 = 1, 
        /// x**y = 0^y = 0 für y > 0
        /// x^n = Übliche Berechnung einer Potenz
        /// </remarks>
        /// <param name="x">Die Basis der Potenz.</param>
        /// <param name="n">Der ganzzahlige, nicht negative Exponent</param>
        /// <returns>Die Basis x n-mal miteinander multipliziert.</returns>
        public static decimal Pow(decimal x, int n)
        {
            // The loop starts from 1 and runs n times, so n = 0 (including 0^0) and any negative n
            // give 1. Example Pow(2, 3): 1 → 2 → 4 → 8.
            decimal erg = 1;
            for (int i = 1; i <= n; i++)
                erg *= x;
            return erg;
        }

        /// <summary>
        /// Sums polynom[i] * x^i in ascending order, recomputing each power from scratch; an empty
        /// array gives 0. Example {1, 0, 2} at x = 3: 1 + 0 + 2*9 = 19.
        /// </summary>
        public static decimal EvPolynom(decimal[] polynom, decimal x)
        {
            decimal erg = 0.0m;
            for (int i = 0; i < polynom.Length; i++)
                erg += Pow(x, i) * polynom[i];
            return erg;
        }

        /// <summary>
        /// Entry i of the result is the x^(i+1) coefficient times (i+1), so the result is one entry
        /// shorter and the input needs at least one coefficient. Example {1, 0, 2} (1 + 2x²) → {0,
        /// 4} (4x); a constant gives an empty array, which EvPolynom evaluates to 0.
        /// </summary>
        private static decimal[] Ableitung(IList<decimal> polynom)
        {
            decimal[] ableitung = new decimal[polynom.Count - 1];
            for (int i = 0; i < ableitung.Length; i++)
                ableitung[i] = polynom[i + 1] * (i + 1);
            return ableitung;
        }

        public static decimal? NullstelleNewtonPolynom(decimal[] polynom2, decimal startwert, decimal tol)
        {
            // Dropping k leading zero coefficients divides the polynomial by x^k and dropping
            // trailing zeros lowers the degree, so every root other than zero is kept.
            decimal[] polynom = BerechneVereinfachtesPolynom(polynom2);
            if (polynom == null)
                return null;

            // Vermeiden einer Endlosschleife für konvergente aber nicht endlich berechenbare Werte:
            const int MAXITERATION = 60;
            int Anzahl = 0;
            decimal nextx, x = startwert;
            // The derivative is built once from the trimmed polynomial and reused in every step
            // and in the final checks.
            decimal[] ableitung = Ableitung(polynom);
            do
            {
                Anzahl += 1;
                // nextx keeps the current point and x receives the Newton step nextx - f/f'. If f'
                // is zero, x stays equal to nextx, so the step is 0 and the loop ends. Example f =
                // x² - 2 ({-2, 0, 1}) from 1: f = -1, f' = 2 gives x = 1.5, then f = 0.25, f' = 3
                // gives x ≈ 1.41667.
                nextx = x;
               decimal fx = EvPolynom(polynom, nextx);
               decimal dfx = EvPolynom(ableitung, nextx);
                                if (dfx != 0.0m)
                    x = nextx - fx / dfx;
            }
            // Vermeiden einer Endlosschleife für konvergente aber nicht endlich berechenbare Werte:
            while (Math.Abs(nextx - x) >= tol && Anzahl < MAXITERATION);

            // A run that ends on the iteration limit, or stalls on a zero slope away from a root,
            // yields null, so callers can tell convergence from failure; a run whose last step is
            // below the tolerance counts as converged.
            if (Math.Abs(EvPolynom(polynom, x)) < tol)
            {
                // The iteration count is written to the console only on this branch.
                Console.WriteLine("Anzahl Iterationen Newtonverfahren: " + Anzahl);
                return x;
            }
            else if (Math.Abs(nextx - x) < tol && EvPolynom(ableitung, x) != 0.0m)
            {
                return x;
            }
            else
            {
                return null;
            }
        }


           /// <summary>
           /// Orders the two start values so that xl &lt;= xr. The loop then keeps a bracket, so
           /// f(xl) and f(xr) should differ in sign at the start, and f(xl) and f(xr) must never be
           /// equal or the division throws.
           /// </summary>
           public static decimal? NullstelleSekantePolynom(decimal[] polynom, decimal startwert1, decimal startwert2, decimal tol)
        {
            int Anzahl = 0;

            decimal xl, xr;
           if (startwert2 < startwert1)
            {
                xl = startwert2;
                xr = startwert1;
            }
            else
            {
                xl = startwert1;
                xr = startwert2;
            }

            decimal x;
            do
            {
                // Each round costs several polynomial evaluations, because f(xr), f(xl) and f(x)
                // are recomputed rather than kept.
                Anzahl += 1;

                // x is where the line through (xl, f(xl)) and (xr, f(xr)) crosses zero. Example f
                // = x² - 2 with xl = 1, xr = 2: f(1) = -1, f(2) = 2, x = 2 - 1/3 * 2 ≈ 1.3333;
                // f(x) ≈ -0.222 has the sign of f(xl), so xl becomes 1.3333.
                x = xr - (xr - xl) / (EvPolynom(polynom, xr) - EvPolynom(polynom, xl)) * EvPolynom(polynom, xr);
                // A value with the same sign as f(xl) replaces xl, otherwise x replaces xr, so
                // the bracket shrinks for increasing and decreasing polynomials alike.
                if (Math.Sign(EvPolynom(polynom, x)) == Math.Sign(EvPolynom(polynom, xl)))
                    xl = x;
                else
                    xr = x;
            }
            while (Math.Abs(EvPolynom(polynom, x)) >= tol && Anzahl < 10);

            Console.WriteLine("Anzahl Iterationen Sekantenverfahren: " + Anzahl);
            // After at most ten rounds the last x is returned whether or not |f(x)| fell below
            // tol, and null is never returned here.
            return x;
        }

        // Liefert die Anzahl der Zahlungen/Jahr.
                   public static int WandleInAnzahl(this string zahlweise)
        {
             // Extension method that maps a payment mode to payments per year. Any other text,
             // including "einmalzahlung", "keinezahlung" and a null string, falls to the default
             // of 12.
             switch (zahlweise)
            {
                case "monatlich":
                    return 12;
                case "vierteljaehrlich":
                   return 4;
                case "halbjaehrlich":
                    return 2;
                case "jaehrlich":
                    return 1;
                default:
                    return 12;
            }
        }

        public static void Reverse(ref decimal[] array)
        {
            // The elements go to a temporary array first and are then copied back into the
            // caller's array instance, so the reference passed by ref is never reassigned. Example
            // {1, 2, 3} → {3, 2, 1}.
            decimal[] tmpArray;
            tmpArray = new decimal[array.Length];
            // Umkopieren...
            for (int i = 0; i < array.Length; ++i)
                tmpArray[i] = array[array.Length - 1 - i];
            for (int i = 0; i < array.Length; i++)
                array[i] = tmpArray[i];
        }


           // Entfernt in den Anfangs- bzw. Endkoeffizienten führende Nullen.
       public static decimal[] BerechneVereinfachtesPolynom(IList<decimal> polynom)
        {
             // nullen counts zeros removed from both ends and first marks the first nonzero
             // coefficient.
             int nullen = 0;
            int first = 0;
            while (first < polynom.Count && polynom[first] == 0.0m)
            {
                first += 1;
                nullen += 1;
            }
            // An empty or all-zero input returns the one-element polynomial {0}.
            if (first == polynom.Count)
                return new decimal[1];

            int last = polynom.Count - 1;
            // This loop needs no lower bound, because the check above guarantees at least one
            // nonzero coefficient.
            while (polynom[last] == 0.0m)
            {
                last -= 1;
                nullen += 1;
            }

            // Copies the middle part. Example {0, 0, 3, 0, 5, 0}: first = 2, last = 4, nullen = 3,
            // so the result has length 3 and is {3, 0, 5}; inner zeros stay.
            decimal[] vPolynom = new decimal[polynom.Count - nullen];
            for (int i = 0; i < vPolynom.Length; i++)
                vPolynom[i] = polynom[i + first];

            return vPolynom;
        }

        /// <summary>
        /// Treats algoerg as a per-period factor (1 + r), raises it to zahlweise periods, subtracts
        /// 1 and scales to percent with two decimals. Example 1.005 with 12: 1.005^12 ≈ 1.061678 →
        /// 0.061678 * 100 → 6.17. A null input gives null.
        /// </summary>
        public static decimal? RechnevonAlgErgZuAusg(decimal? algoerg, int zahlweise)
        {
            int MINUS = 1;
            int MALHUND = 100;

            if (algoerg != null)
            {
                // Math.Pow works on double, so the decimal factor passes through double precision
                // before being turned back into decimal.
                decimal? onePlusR =  (decimal?)Math.Pow((double)algoerg, zahlweise);
                decimal? minus = onePlusR - MINUS;
                decimal? ergebnis = minus * MALHUND;
                // Math.Round on decimal uses banker's rounding by default, so a value such as
                // 6.125 becomes 6.12.
                ergebnis = Math.Round((decimal)ergebnis, 2);
                return ergebnis;
            }
            return null;
        }

        public static void RundeBeitragspol(ref decimal[] beitragspol)
        {
            // Rounds each entry in place to two decimals with the default banker's rounding; the
            // array reference itself is not replaced.
            for (int i = 0; i < beitragspol.Length; i++)
                beitragspol[i] = Math.Round(beitragspol[i], 2);
        }

        // n einschließlich; n wird intern gekappt auf 0 <= n <= array.Length - 1. 
        public static decimal Summe(decimal[] array, int n)
        {
            // Clamps n before summing. Example {1, 2, 3}: n = 5 becomes 2 and gives 6, and n = -1
            // becomes 0 and gives 1. For an empty array the upper bound is -1, so n becomes -1,
            // the loop does not run, and the result is 0.
            n = Math.Min(Math.Max(n, 0), array.Length - 1);
            decimal summe = 0.0m;
            for (int i = 0; i <= n; i++)
                summe += array[i];
            return summe;
        }
    }



    public class BT_MatheFunktionen : BasisOF.BT_BasisOF
    {
        // Liste mit den Opjekten der Klasse BT_Zahlung.
        protected  List<BT_Zahlung> Auszahlungen;
        protected  List<BT_Zahlung> Einzahlungen;
  
        /// <summary>
        /// Unlike the other calculators, which are newly built on every call, the Kapitalwert and
        /// Rendite objects are kept in these fields, so their state survives between tab builds,
        /// SetWert and output.
        /// </summary>
        Kapitalwert.BT_KapitalwertOF _kapitalwertOf;
        Rendite.BT_RenditeOF _renditeOf;

        #region MatheFunktion

        /// <summary>
        /// Every calculator object is built over this one Daten instance.
        /// </summary>
        public BT_MatheFunktionen()
        {
            Daten = new DM.Bipro.Tarifierung.BT_Antrag();
        }

        /// <summary>
        /// The selected calculator key lives in TechnischeDaten under "AuswahlMatheFunktion", not
        /// in a field of this class.
        /// </summary>
        private string AuswahlMatheFunktion
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("AuswahlMatheFunktion");
            }

            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("AuswahlMatheFunktion", value);
            }
        }

        #endregion MatheFunktion



        #region Tabs

        #region GetTabErfassungsfeld

        /// <summary>
        /// Den Finanzrechner als ErfassungsfeldInfo für das Tab zurückgeben.
        /// </summary>
        /// <returns>Objekt vom Typ ErfassungsfeldInfo mit dem 
        /// Finanzrechner als Kind Objekt.</returns>
        public override DM.Schnittstelle.BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            // Das Tab als ErfassungsfeldInfo anlegen.
            DM.Schnittstelle.BT_ErfassungsfeldInfo tabInfo = new DM.Schnittstelle.BT_ErfassungsfeldInfo() 
            { 
                Schluessel = tabSchluessel 
        };

            DM.Schnittstelle.BT_ErfassungsfeldInfo matheExpander = new DM.Schnittstelle.BT_ErfassungsfeldInfo("ExpanderMatheFunktionen", "Finanzrechner");
            matheExpander.AddTo(tabInfo);

            DM.Schnittstelle.BT_ErfassungsfeldInfo<string> matheRechnerAuswahl = new DM.Schnittstelle.BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "AuswahlMatheFunktion",
                AnzeigeText = "Rechnerauswahl",
                AuswahlListe = AuswahllisteMatheFunktion(),
                UpdateNoetig = true
            };

            // The selection field reads and writes through GetWertAuswahlFunktion and
            // SetWertAuswahlFunktion, and UpdateNoetig makes a change of selection rebuild the
            // tab.
            matheRechnerAuswahl.AddTo(matheExpander, GetWertAuswahlFunktion, SetWertAuswahlFunktion, true);



            {
                // Only the expander of the currently stored selection is added. With no selection
                // or an unknown key, the tab holds just the selection list and the button row.
                switch (AuswahlMatheFunktion)
                {


                    case "AuswahleintragLvRendite":
                        LvRendite.BT_LvRenditeOF lvRenditeOF = new LvRendite.BT_LvRenditeOF(Daten);
                        matheExpander.Add(lvRenditeOF.GetExpander());
                        break;
                    case "AuswahleintragEffektivzins":
                        Effektivzins.BT_EffektivzinsOF effektivzinsOF = new Effektivzins.BT_EffektivzinsOF(Daten);
                        matheExpander.Add(effektivzinsOF.GetExpander());
                        break;
                    case "AuswahleintragZinsrechnung":
                        Zinsrechnung.BT_ZinsrechnungOF zinsrechnungOF = new Zinsrechnung.BT_ZinsrechnungOF(Daten);
                        matheExpander.Add(zinsrechnungOF.GetExpander());
                        break;
                    case "AuswahleintragRentenrechnung":
                        Rentenrechnung.BT_RentenrechnungOF rentenrechnungOF = new Rentenrechnung.BT_RentenrechnungOF(Daten);
                        matheExpander.Add(rentenrechnungOF.GetExpander());
                        break;

                    case "AuswahleintragRendite":
                        // The Rendite object is created on the first build and reused afterwards;
                        // the Kapitalwert branch below works the same way.
                        if (_renditeOf == null)
                            _renditeOf = new Rendite.BT_RenditeOF(Daten);
                        matheExpander.Add(_renditeOf.GetExpander());
                        break;
                    case "AuswahleintragKapitalwert":
                        if (_kapitalwertOf == null)
                            _kapitalwertOf = new Kapitalwert.BT_KapitalwertOF(Daten);
                        matheExpander.Add(_kapitalwertOf.GetExpander());
                        break;
                }


              }
                      
                      
            // The button row is appended last, below whichever calculator expander was added.
            matheExpander.Add(GetUpdateBerechnenZeile());                           
          
            return tabInfo;
        }


        private DM.Schnittstelle.BT_ErfassungsfeldInfo GetUpdateBerechnenZeile()
        {
           // Builds a segmented group holding a single "Berechnen" button, which starts as false
           // and carries the UPDATE_BLOCKIEREN flag.
           DM.Schnittstelle.BT_ErfassungsfeldInfo updateBerechnenZeile = new DM.Schnittstelle.BT_ErfassungsfeldInfo() 
            { Schluessel = "GruppeButtonZeile", AnzeigeText = "ButtonZeile", Typ = DM.Schnittstelle.BT_Typ.SEGMENTIERT };

            DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?> btnBerechnen = new DM.Schnittstelle.BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "ButtonBerechnen",
                AnzeigeText = "Berechnen",
                PflichtFeld = false,
                Typ = DM.Schnittstelle.BT_Typ.Button,
                Wert = false,
                Kennzeichen = DM.Schnittstelle.BT_Kennzeichen.UPDATE_BLOCKIEREN
            };

            btnBerechnen.AddTo(updateBerechnenZeile);
           
            return updateBerechnenZeile;
        }

     
        private object GetWertAuswahlFunktion(DM.Schnittstelle.BT_ErfassungsfeldInfo efi)
        {
            // Answers only for the selection key and gives null for any other field.
            return efi.Schluessel == "AuswahlMatheFunktion" ? (object)(AuswahlMatheFunktion) : null;
        }

        public override void SetWert(List<DM.Schnittstelle.BT_ErfassungsfeldInfo> efisTab)
        {
            // Walks three levels, from the tab infos to their child expanders and then to those
            // children, and dispatches each innermost field by its key.
            foreach (DM.Schnittstelle.BT_ErfassungsfeldInfo efi in efisTab)
                foreach (DM.Schnittstelle.BT_ErfassungsfeldInfo matheExpander in efi.KindInfos)
                    foreach (DM.Schnittstelle.BT_ErfassungsfeldInfo mInfo in matheExpander.KindInfos)
                    {
                        switch (mInfo.Schluessel)
                        {
                            case "AuswahlMatheFunktion":
                                SetWertAuswahlFunktion(mInfo);
                                break;
                            case "ExpanderLvRendite":
                                LvRendite.BT_LvRenditeOF lvRenditeOF = new LvRendite.BT_LvRenditeOF(Daten);
                                lvRenditeOF.SetWert(mInfo);
                                break;
                            case "ExpanderEffektivzins":
                                Effektivzins.BT_EffektivzinsOF effektivzinsOF = new Effektivzins.BT_EffektivzinsOF(Daten);
                                effektivzinsOF.SetWert(mInfo);
                                break;
                            case "Zinsrechnung":
                                Zinsrechnung.BT_ZinsrechnungOF zinsrechnungOF = new Zinsrechnung.BT_ZinsrechnungOF(Daten);
                                zinsrechnungOF.SetWert(mInfo);
                                break;
                            case "ExpanderRentenrechnung":
                                Rentenrechnung.BT_RentenrechnungOF rentenrechnungOF = new Rentenrechnung.BT_RentenrechnungOF(Daten);
                                rentenrechnungOF.SetWert(mInfo);
                                break;
                            case "ExpanderRendite":
                                if (_renditeOf == null)
                                {
                                    _renditeOf = new Rendite.BT_RenditeOF(Daten);
                                }
                                else
                                {
                                    _renditeOf.SetWert(mInfo);
                                }
                                break;
                            case "ExpanderKapitalwert":
                                if (_kapitalwertOf == null)
                                {
                                    _kapitalwertOf = new Kapitalwert.BT_KapitalwertOF(Daten);
                                }
                                else
                                {

                                    _kapitalwertOf.SetWert(mInfo);

                                }     

                                break;
                        }
                    }
        }

        private void SetWertAuswahlFunktion(DM.Schnittstelle.BT_ErfassungsfeldInfo efi)
        {
            // Stores the field's text as the new selection, which decides the expander on the next
            // GetTabErfassungsfeld and the output of ErzeugeBildschirmausgabe.
            AuswahlMatheFunktion = efi.WertText();
        }



        #endregion GetTabErfassungsfeld

        #region GetBildschirmausgabe

        public override Tuple<IEnumerable<DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>, IEnumerable<DM.Schnittstelle.BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string tabSchluessel)
        {
            // With no selection or an unknown key, the default branch returns a tuple of two
            // nulls.
            switch (AuswahlMatheFunktion)
            {
                case "AuswahleintragLvRendite":
                    LvRendite.BT_LvRenditeOF lvRenditeOF = new LvRendite.BT_LvRenditeOF(Daten);
                    return lvRenditeOF.ErzeugeBildschirmausgabe();
                case "AuswahleintragZinsrechnung":
                    Zinsrechnung.BT_ZinsrechnungOF zinsrechnungOF = new Zinsrechnung.BT_ZinsrechnungOF(Daten);
                    return zinsrechnungOF.ErzeugeBildschirmausgabe();
                case "AuswahleintragEffektivzins":
                    Effektivzins.BT_EffektivzinsOF effektivzinsOF = new Effektivzins.BT_EffektivzinsOF(Daten);
                    return effektivzinsOF.ErzeugeBildschirmausgabe();
                case "AuswahleintragRentenrechnung":
                    Rentenrechnung.BT_RentenrechnungOF rentenrechnungOF = new Rentenrechnung.BT_RentenrechnungOF(Daten);
                    return rentenrechnungOF.ErzeugeBildschirmausgabe();
                case "AuswahleintragRendite":
                    // Uses the cached object from an earlier GetTabErfassungsfeld or SetWert call
                    // for this key, without creating one here.
                    return _renditeOf.ErzeugeBildschirmausgabe();
                case "AuswahleintragKapitalwert":
                    return _kapitalwertOf.ErzeugeBildschirmausgabe();
                default:
                    return new Tuple<IEnumerable<DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>, IEnumerable<DM.Schnittstelle.BT_ErfassungsfeldInfo>>(null, null);
            }
        }

        #endregion GetBildschirmausgabe


        #endregion Tabs


        #region Zusätzliche Objekte

        // Bereitstellen einer Auswahlliste von Strings mit den Auswahlmöglichkeiten.
        private static List<DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteMatheFunktion()
        {
            // The first string of each entry is the key that the switches in GetTabErfassungsfeld
            // and ErzeugeBildschirmausgabe compare against, and the second is the display text.
            return new List<DM.Schnittstelle.BT_AuswahlEintrag<string>>()
            {{ new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragLvRendite", "LV-Rendite") },
                { new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragEffektivzins", "Effektivzins") },
                { new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragZinsrechnung", "Zinsrechnung") },
                {new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragRentenrechnung", "Rentenrechnung")},
                {new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragRendite", "Rendite")},
                {new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragKapitalwert", "Kapitalwert")}
            };
        }

        /// <summary>
        /// Offers the given mode and every less frequent regular mode, with null treated like
        /// "monatlich". Example "vierteljaehrlich" → vierteljährlich, halbjährlich, jährlich.
        /// "einmalzahlung" appends einmalig after the four regular modes, the two "keine" keys put
        /// their own entry and einmalig before them, and any other text gives an empty list.
        /// </summary>
        public static List<DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteZahlweise(string z = null)
        {
            List<DM.Schnittstelle.BT_AuswahlEintrag<string>> auswahlliste = new List<DM.Schnittstelle.BT_AuswahlEintrag<string>>();
            DM.Schnittstelle.BT_AuswahlEintrag<string> monat = new DM.Schnittstelle.BT_AuswahlEintrag<string>("monatlich", "monatlich");
            DM.Schnittstelle.BT_AuswahlEintrag<string> quartal = new DM.Schnittstelle.BT_AuswahlEintrag<string>("vierteljaehrlich", "vierteljährlich");
            DM.Schnittstelle.BT_AuswahlEintrag<string> halbjahr = new DM.Schnittstelle.BT_AuswahlEintrag<string>("halbjaehrlich", "halbjährlich");
            DM.Schnittstelle.BT_AuswahlEintrag<string> jahr = new DM.Schnittstelle.BT_AuswahlEintrag<string>("jaehrlich", "jährlich");
            DM.Schnittstelle.BT_AuswahlEintrag<string> einmal = new DM.Schnittstelle.BT_AuswahlEintrag<string>("einmalzahlung", "einmalig");

            DM.Schnittstelle.BT_AuswahlEintrag<string> keineeinzahlung = new DM.Schnittstelle.BT_AuswahlEintrag<string>("keinezahlung", "keine laufende Einzahlung");
            DM.Schnittstelle.BT_AuswahlEintrag<string> keineauszahlung = new DM.Schnittstelle.BT_AuswahlEintrag<string>("keineauszahlung", "keine laufende Auszahlung");
            
            
            switch (z)
            {
                case null:
                case "monatlich":
                    auswahlliste.Add(monat);
                    auswahlliste.Add(quartal);
                    auswahlliste.Add(halbjahr);
                    auswahlliste.Add(jahr);
                    break;
                case "vierteljaehrlich":
                    auswahlliste.Add(quartal);
                    auswahlliste.Add(halbjahr);
                    auswahlliste.Add(jahr);
                    break;
                case "halbjaehrlich":
                    auswahlliste.Add(halbjahr);
                    auswahlliste.Add(jahr);
                    break;
                case "jaehrlich":
                    auswahlliste.Add(jahr);
                    break;
                case "einmalzahlung":
                    auswahlliste.Add(monat);
                    auswahlliste.Add(quartal);
                    auswahlliste.Add(halbjahr);
                    auswahlliste.Add(jahr);
                    auswahlliste.Add(einmal);
                    break;
                case "keinezahlung":
                    auswahlliste.Add(keineeinzahlung);
                    auswahlliste.Add(einmal);
                    auswahlliste.Add(monat);
                    auswahlliste.Add(quartal);
                    auswahlliste.Add(halbjahr);
                    auswahlliste.Add(jahr);
                    break;
                case "keineauszahlung":
                    auswahlliste.Add(keineauszahlung);
                    auswahlliste.Add(einmal);
                    auswahlliste.Add(monat);
                    auswahlliste.Add(quartal);
                    auswahlliste.Add(halbjahr);
                    auswahlliste.Add(jahr);
                    break;
            }
            
            return auswahlliste;
        }

        public List<DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteArtDerBerechnung()
        {
            // Offers the two timing options, in arrears and in advance, as key and display text.
            return new List<DM.Schnittstelle.BT_AuswahlEintrag<string>>()
            {{ new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragNachschuessig", "nachschüssig") },
              { new DM.Schnittstelle.BT_AuswahlEintrag<string>("AuswahleintragVorschuessig", "vorschüssig") },
        
            };

        }

        public List<DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteZielDerBerechnung()
        {
            // Offers Barwert and Endwert as both key and display text.
            return new List<DM.Schnittstelle.BT_AuswahlEintrag<string>>()
            {{ new DM.Schnittstelle.BT_AuswahlEintrag<string>("Barwert", "Barwert") },
                {new DM.Schnittstelle.BT_AuswahlEintrag<string>("Endwert", "Endwert")}
              

        
            };
        }

        #endregion Zusätzliche Objekte


        #region Hilfsmethoden

        /// <summary>
        /// Returns a headline field and two optional int fields for year (Max 99) and month (Max
        /// 11). Each input key is its sub key followed by the outer key, so sub key "A" under "B"
        /// gives "AB". The caller has to place the three fields itself.
        /// </summary>
        internal static Tuple<DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>, DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>, DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>> GetEfiBeitragszahlungsdauer(string schluesselOberEfi, string schluesselUnterEfi1, string schluesselUnterEfi2)
        {
            DM.Schnittstelle.BT_ErfassungsfeldInfo<int?> efiUeberschrift = new DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>()
            {
                Schluessel = schluesselOberEfi,
                AnzeigeText = "am Ende von Jahr/Monat",
                UpdateNoetig = true,
                Typ = DM.Schnittstelle.BT_Typ.ANZEIGEHEADLINE
            };

            DM.Schnittstelle.BT_ErfassungsfeldInfo<int?> efiJahr = new DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>()
            {
                Schluessel = schluesselUnterEfi1 + schluesselOberEfi,
                PflichtFeld = false,
                Max = 99,
                UpdateNoetig = true
            };

                  DM.Schnittstelle.BT_ErfassungsfeldInfo<int?> efiMonat = new DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>()
            {
                Schluessel = schluesselUnterEfi2 + schluesselOberEfi,
                UpdateNoetig = true,
                Max = 11,
                PflichtFeld = false
            };

            return new Tuple<DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>, DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>, DM.Schnittstelle.BT_ErfassungsfeldInfo<int?>>(efiUeberschrift, efiJahr, efiMonat);
        }

        #endregion Hilfsmethoden
    }


    







    public class BT_Zahlung
    {
        public decimal? ZahlungsBetrag { get; set; }
          public Tuple<int?,int?> ZahlungsDatum { get; set; }
    }
}
