using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// Entspricht einem Zwischenergebnis in einem Beitragsrechenweg.
    /// Also der Summierung einer gegebenen Beitragszeile aus der Produktstammtabelle plus der Klasseneinteilungsdaten
    /// und gegebenenfalls der vorherigen Beiträge als bisherigen Beitrag.
    /// </summary>
    public struct Zwischenergebnis
    {
        #region Konstruktoren

        /// <summary>
        /// Übernahmekonstruktor um ein Zwischenergebnis zu erstellen.
        /// </summary>
        /// <param name="tabellendaten">
        /// Übergibt die Daten aus einer Zeile aus einer Produktstamm- bzw.
        /// Vorsorgefondsmindestbestandstabelle. Defaultmäßig vorbelegt um eine Rechenoperation.
        /// </param>
        internal Zwischenergebnis(DatenAusBeitragstabelle tabellendaten)
        {
            // Only the rate values, the factor, the text and the step size come from the table
            // row. The bases, the result and the order number start at zero and must be set by the
            // calling calculation.
            Eurowert = tabellendaten.BeitragssatzEuro;
            Promillewert = tabellendaten.BeitragssatzPromille;
            Faktor = tabellendaten.Faktor;
            Text = tabellendaten.Erläuterung;

            BasisAddition = 0;
            BasisZurProzentwertermittlung = 0;
            Ergebnis = 0;
            Reihenfolge = 0;
            // Defaults to a plain value line, which prints only the text and the result.
            Typ = EZwischenergebnistyp.AusweisungWert;
            Schrittweite = tabellendaten.Schrittweite;
        }

        #endregion Konstruktoren

        #region Öffentliche Methoden

        /// <summary>
        /// Erstellt eine Kopie des Zwischenergebnisses. Dies ist nützlich, um die Rechenwegerstellung von der Ergebnisermittlung zu entkoppeln.
        /// </summary>
        public Zwischenergebnis ErstelleKopie()
        {
            // Works on a struct because MemberwiseClone copies the boxed value. Every field is a
            // value type or an immutable string, so the copy shares no state that can change.
            return (Zwischenergebnis)MemberwiseClone();
        }

        /// <summary>
        /// Erstellt aus dem gegebenen Zwischenergebnis eine Zeichenkette.
        /// </summary>
        public override string ToString()
        {
            switch (Typ)
            {
                case EZwischenergebnistyp.AusweisungWert:
                    // Every line format starts with the step number right-aligned to 3 places.
                    // Texts are cut to fit their column so that the result columns stay aligned
                    // across lines. Currency values use the shared culture so the output does not
                    // depend on the machine's culture.
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-100}                             = {2,12}", Reihenfolge, KürzeString(Text, 100),
                        Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.StandardBeitragstabellenoperation:
                    // Format index 3 is used twice: the percentage base is printed both as the
                    // base for the percent and before the "*". Eurowert is printed without
                    // currency formatting. The change is printed as Ergebnis minus BasisAddition.
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40} {2,12}% auf {3,12} + {3,12} * {4,9} = {5,12} + {6,12} = {7,12}", Reihenfolge, KürzeString(Text, 40), Prozentwert, KürzeString(BasisZurProzentwertermittlung.ToString("C", AllgemeinesPrüfungsModul.Kultur), 12), Eurowert, ÄnderungInEuro.ToString("C", AllgemeinesPrüfungsModul.Kultur), BasisAddition.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.ZuAbschlagÜberFreienProzentwert:
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40} {2,12}% auf {3,12}                            = {4,12} + {5,12} = {6,12}", Reihenfolge, KürzeString(Text, 40), Prozentwert, BasisZurProzentwertermittlung.ToString("C", AllgemeinesPrüfungsModul.Kultur), ÄnderungInEuro.ToString("C", AllgemeinesPrüfungsModul.Kultur), BasisAddition.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.VeränderungAufProzentwert:
                    // Index 5 repeats the result, so the line shows the same amount twice.
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40} {2,12}% von {3,12}                            = {4,12}                = {5,12}", Reihenfolge, KürzeString(Text, 40), Prozentwert, BasisAddition.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.ZuAbschlagÜberFreienEurowert:
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40} {2,12} von {3,12} = {4,12}                          = {5,12}", Reihenfolge, KürzeString(Text, 40), Eurowert.ToString("C", AllgemeinesPrüfungsModul.Kultur), BasisAddition.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.Addition:
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40}                                                           = {2,12} + {3,12} = {4,12}", Reihenfolge, KürzeString(Text, 40), ÄnderungInEuro.ToString("C", AllgemeinesPrüfungsModul.Kultur), BasisAddition.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.Division:
                    // The divisor Eurowert is printed as a plain number, not as currency.
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40}                                                           = {2,12} / {3,12} = {4,12}", Reihenfolge, KürzeString(Text, 40), BasisZurProzentwertermittlung.ToString("C", AllgemeinesPrüfungsModul.Kultur), Eurowert, Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.Faktormultiplikation:
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40}                                                           = {2,12} * {3,12} = {4,12}", Reihenfolge, KürzeString(Text, 40), BasisZurProzentwertermittlung.ToString("C", AllgemeinesPrüfungsModul.Kultur), Faktor, Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                case EZwischenergebnistyp.Überschrift:
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-100}", Reihenfolge, KürzeString(Text, 100));
                case EZwischenergebnistyp.AusweisungFaktor:
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-90}         = {2,-42}", Reihenfolge, KürzeString(Text, 90), Faktor);
                case EZwischenergebnistyp.EuroMultiplikation:
                    // The multiplier is BasisZurProzentwertermittlung, printed as a plain number
                    // cut to 9 characters. Because it is cut, long values can lose digits in the
                    // text output.
                    return string.Format(AllgemeinesPrüfungsModul.Kultur, "{0,3}.: {1,-40}                                  {2,9} * {3,12} = {4,12} + {5,12} = {6,12}", Reihenfolge, KürzeString(Text, 40), KürzeString(BasisZurProzentwertermittlung.ToString(AllgemeinesPrüfungsModul.Kultur), 9), KürzeString(Eurowert.ToString("C", AllgemeinesPrüfungsModul.Kultur), 12), ÄnderungInEuro.ToString("C", AllgemeinesPrüfungsModul.Kultur), BasisAddition.ToString("C", AllgemeinesPrüfungsModul.Kultur), Ergebnis.ToString("C", AllgemeinesPrüfungsModul.Kultur));

                default:
                    // Unknown types produce an explanatory line instead of throwing, so one
                    // unmapped step cannot break the whole calculation record.
                    return "Für den gegebenen Zwischenergebnistypen " + Typ + " wurde noch keine ToString()-Methode implementiert.";
            }
        }

        #endregion Öffentliche Methoden

        #region Private Methoden

        /// <summary>
        /// Kürzt eine Zeichenkette auf die angegebene Länge, falls sie länger ist.
        /// </summary>
        /// <param name="zeichenkette">Die zu kürzende Zeichenkette.</param>
        /// <param name="länge">Die maximale Länge.</param>
        private static string KürzeString(string zeichenkette, int länge)
        {
            // Null and empty texts pass through unchanged; string.Format then prints them as
            // padding only.
            if (string.IsNullOrEmpty(zeichenkette) || zeichenkette.Length <= länge)
            {
                return zeichenkette;
            }

            return zeichenkette.Substring(0, länge);
        }

        #endregion Private Methoden

        #region Öffentliche Operatoren

        public static bool operator !=(Zwischenergebnis zwischenErgebnis1, Zwischenergebnis zwischenErgebnis2)
        {
            return !(zwischenErgebnis1 == zwischenErgebnis2);
        }

        /// <summary>Überladung des Gleich-Operators.</summary>
        public static bool operator ==(Zwischenergebnis zwischenErgebnis1, Zwischenergebnis zwischenErgebnis2)
        {
            // Reihenfolge and Schrittweite take no part in equality, so the same step at a
            // different position counts as equal.
            return (zwischenErgebnis1.BasisAddition == zwischenErgebnis2.BasisAddition) &&
                (zwischenErgebnis1.BasisZurProzentwertermittlung == zwischenErgebnis2.BasisZurProzentwertermittlung) &&
                (zwischenErgebnis1.Ergebnis == zwischenErgebnis2.Ergebnis) && (zwischenErgebnis1.Eurowert == zwischenErgebnis2.Eurowert) &&
                (zwischenErgebnis1.Promillewert == zwischenErgebnis2.Promillewert) && (zwischenErgebnis1.Text == zwischenErgebnis2.Text) &&
                (zwischenErgebnis1.Typ == zwischenErgebnis2.Typ) && (zwischenErgebnis1.Faktor == zwischenErgebnis2.Faktor);
        }

        /// <summary>
        /// Überschreibung des Equals-Operators
        /// </summary>
        /// <param name="obj">Das Vergleichsobjekt.</param>
        public override bool Equals(object obj)
        {
            if (obj is Zwischenergebnis)
            {
                return (Zwischenergebnis)obj == this;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Überschreibung des GetHashCode()-Operators
        /// </summary>
        public override int GetHashCode()
        {
            // Equal values may still return different hash codes, because this does not use the
            // same fields as ==. Because of this mismatch, these values do not work reliably as
            // dictionary or hash set keys.
            return base.GetHashCode();
        }

        #endregion Öffentliche Operatoren

        #region Öffentliche Eigenschaften

        /// <summary>
        /// Die Änderung der Prämie von der alten zur neuen Prämie.
        /// </summary>
        public decimal ÄnderungInEuro
        {
            // Derived value, not stored. For example, with a base of 100.00 and a result of 112.50
            // the change is 12.50; it turns negative for discounts.
            get { return Ergebnis - BasisAddition; }
        }

        /// <summary>
        /// Gibt die Basis an, auf welcher verschiedene Operationen (wie Aufschläge) aufsetzen.
        /// </summary>
        public decimal BasisAddition { get; set; }

        /// <summary>
        /// Gibt die Basis an, welche zur Ermittlung von Prozenterhöhungen im Eurobereich benötigt wird.
        /// </summary>
        public decimal BasisZurProzentwertermittlung { get; set; }

        /// <summary>
        /// Entspricht dem Ergebnis, welches sich jeweils aus jeder Berechnungsoperation ergibt.
        /// </summary>
        public decimal Ergebnis { get; set; }

        /// <summary>
        /// Wird immer dann benutzt, wenn Euroaufschläge robustifiziert werden sollen.
        /// </summary>
        public decimal Eurowert { get; set; }

        /// <summary>
        /// Stellt einen Faktor da, der von Bedeutung ist, wenn entsprechende Zwischenergebnisse miteinander in Verbindung stehen.
        /// </summary>
        public decimal Faktor { get; set; }

        /// <summary>
        /// Stellt einen promillebezogen Zusatz dar, der immer dann Verwendung findet, wenn Prozentwerte robustifiziert werden sollen.
        /// </summary>
        public decimal Promillewert { get; set; }

        /// <summary>
        /// Gibt den Prozentwert, der in einer prozentualen Änderung involviert ist an.
        /// Diese werden immer aus den Promillewerten errechnet.
        /// </summary>
        public decimal Prozentwert
        {
            // Only the per-mille value is stored. For example, 25 per mille reads as 2.5 percent,
            // and setting 2.5 stores 25, so both views always stay in step.
            get { return Promillewert / 10; }
            set { Promillewert = value * 10; }
        }

        /// <summary>
        /// Gibt die Reihenfolge des Rechenwegs aus.
        /// </summary>
        public int Reihenfolge { get; set; }

        /// <summary>
        /// Gibt die zur angegebenen Element-Id aufzurundende Schrittweise absolut und aufgerundet an.
        /// </summary>
        public decimal Schrittweite { get; set; }

        /// <summary>
        /// Bezeichnet die Tätigkeit, welche an diesem Zwischenergebnislauf ausgeführt wird.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Beschreibt den Zwischenergebnistypen eindeutig.
        /// </summary>
        public EZwischenergebnistyp Typ { get; set; }

        #endregion Öffentliche Eigenschaften
    }
}
