using System;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;

namespace SYRIVO.Net.BL.LebenTOP.SimplexAlgorithmus
{
    /// <summary>
    /// Zweiphasen-Simplex-Algorithmus für das Tableau, das die ZV-Kombination für den Tarif belegt:
    /// Minimum von Summe(j) Oc[j] * x[j] unter Summe(j) Oa[i, j] * x[j] &lt;= Ob[i] (i = 1 bis Om), x &gt;= 0.
    /// Zeilen mit negativer rechter Seite (Grösser-Bedingungen) bekommen eine Hilfsvariable, deren
    /// Summe in Phase 1 minimiert wird. Die Pivotwahl folgt der Regel von Bland (kleinster Index),
    /// damit der Algorithmus bei entarteten Ecken nicht zykelt.
    /// </summary>
    internal class Simplex
    {
        #region Attribute & Konstruktor

        // Die grösste Kombination (ZvKombo4 mit BU) belegt als letzte Zeile Dauer + 12.
        private const int ZusatzZeilen = 12;

        // Die grösste Kombination (ZvKombo4 mit BU) hat Oq = 4 Entscheidungsvariablen.
        private const int MaxEntscheidungsvariablen = 4;

        // Rundungsreste der decimal-Rechnung unterhalb dieser Grenze gelten als 0.
        private const decimal Toleranz = 0.000000001m;

        private readonly ITarif _tarif;
        private readonly IZvKombination _zvKombo;

        private int _om;
        private int _ersteHilfsvariable;
        private int _anzahlVariablen;
        private int[] _mue;
        private decimal[,] _gamma;

        public Simplex(ITarif tarif, IZvKombination zvKombo)
        {
            _tarif = tarif;
            _zvKombo = zvKombo;
        }

        #endregion

        /// <summary>
        /// Lässt die ZV-Kombination das Tableau belegen und löst es.
        /// </summary>
        public SimplexErgebnis Rechne()
        {
            var tableau = new Simplextableau(_tarif.Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren + ZusatzZeilen,
                                             MaxEntscheidungsvariablen);
            _zvKombo.BelegeSimplexTableau(_tarif, tableau);

            BelegeStarttableau(tableau);

            var loesungExistiert = true;

            // Phase 1: Summe der Hilfsvariablen minimieren. Bleibt sie über 0, ist keine Ecke zulässig.
            if (_ersteHilfsvariable <= _anzahlVariablen)
            {
                var hilfsKosten = new decimal[_anzahlVariablen + 1];
                for (var j = _ersteHilfsvariable; j <= _anzahlVariablen; j++)
                {
                    hilfsKosten[j] = 1;
                }

                BelegeZielfunktionszeile(hilfsKosten);
                Optimiere(_anzahlVariablen);

                loesungExistiert = _gamma[1, 1] <= Toleranz;
                EntferneHilfsvariablenAusBasis();
            }

            // Phase 2: die eigentliche Zielfunktion; Hilfsvariablen dürfen nicht mehr in die Basis.
            if (loesungExistiert)
            {
                var kosten = new decimal[_anzahlVariablen + 1];
                for (var j = 1; j <= tableau.Oq; j++)
                {
                    kosten[j] = tableau.Oc[j];
                }

                BelegeZielfunktionszeile(kosten);
                loesungExistiert = Optimiere(_ersteHilfsvariable - 1);
            }

            return new SimplexErgebnis(loesungExistiert, _om, _mue, _gamma);
        }

        #region private Methoden

        /// <summary>
        /// Baut das Starttableau Gamma: Zeile i + 1 ist Bedingung i mit Schlupfvariable Oq + i.
        /// Bei negativer rechter Seite wird die Zeile mit -1 multipliziert und eine Hilfsvariable
        /// wird Basisvariable, sonst die Schlupfvariable.
        /// </summary>
        private void BelegeStarttableau(Simplextableau tableau)
        {
            _om = tableau.Om;

            var anzahlHilfsvariablen = 0;
            for (var i = 1; i <= _om; i++)
            {
                if (tableau.Ob[i] < 0)
                    anzahlHilfsvariablen++;
            }

            _ersteHilfsvariable = tableau.Oq + _om + 1;
            _anzahlVariablen = tableau.Oq + _om + anzahlHilfsvariablen;
            _gamma = new decimal[_om + 2, _anzahlVariablen + 2];
            _mue = new int[_om + 1];

            var hilfsvariable = _ersteHilfsvariable;
            for (var i = 1; i <= _om; i++)
            {
                var vz = tableau.Ob[i] < 0 ? -1 : 1;

                _gamma[i + 1, 1] = vz * tableau.Ob[i];
                for (var j = 1; j <= tableau.Oq; j++)
                {
                    _gamma[i + 1, j + 1] = vz * tableau.Oa[i, j];
                }
                _gamma[i + 1, tableau.Oq + i + 1] = vz;

                if (vz < 0)
                {
                    _gamma[i + 1, hilfsvariable + 1] = 1;
                    _mue[i] = hilfsvariable;
                    hilfsvariable++;
                }
                else
                {
                    _mue[i] = tableau.Oq + i;
                }
            }
        }

        /// <summary>
        /// Belegt Zeile 1 für die aktuelle Basis: Spalte j + 1 erhält z[j] - c[j],
        /// Spalte 1 den Zielfunktionswert (kosten[0] ist 0).
        /// </summary>
        private void BelegeZielfunktionszeile(decimal[] kosten)
        {
            for (var s = 1; s <= _anzahlVariablen + 1; s++)
            {
                var summe = -kosten[s - 1];
                for (var i = 1; i <= _om; i++)
                {
                    summe += kosten[_mue[i]] * _gamma[i + 1, s];
                }
                _gamma[1, s] = summe;
            }
        }

        /// <summary>
        /// Simplex-Schritte bis zum Minimum. Eintretende Variable ist die kleinste unter 1 bis
        /// letzteVariable mit z[j] - c[j] &gt; 0, austretende die mit kleinstem Quotienten (bei
        /// Gleichstand die mit kleinerem Index).
        /// </summary>
        /// <returns>false, wenn die Zielfunktion nach unten unbeschränkt ist</returns>
        private bool Optimiere(int letzteVariable)
        {
            while (true)
            {
                var spalte = 0;
                for (var j = 1; j <= letzteVariable && spalte == 0; j++)
                {
                    if (_gamma[1, j + 1] > Toleranz)
                        spalte = j;
                }

                if (spalte == 0)
                    return true;

                var zeile = 0;
                var kleinsterQuotient = 0m;
                for (var i = 1; i <= _om; i++)
                {
                    if (_gamma[i + 1, spalte + 1] <= Toleranz)
                        continue;

                    var quotient = _gamma[i + 1, 1] / _gamma[i + 1, spalte + 1];
                    if (zeile == 0 || quotient < kleinsterQuotient - Toleranz ||
                        (Math.Abs(quotient - kleinsterQuotient) <= Toleranz && _mue[i] < _mue[zeile]))
                    {
                        zeile = i;
                        kleinsterQuotient = quotient;
                    }
                }

                if (zeile == 0)
                    return false;

                Pivotiere(zeile, spalte);
            }
        }

        /// <summary>
        /// Nach Phase 1 noch (mit Wert 0) in der Basis stehende Hilfsvariablen gegen eine andere
        /// Variable ihrer Zeile tauschen. Hat die Zeile keine solche, ist sie überflüssig und bleibt.
        /// </summary>
        private void EntferneHilfsvariablenAusBasis()
        {
            for (var i = 1; i <= _om; i++)
            {
                if (_mue[i] < _ersteHilfsvariable)
                    continue;

                for (var j = 1; j < _ersteHilfsvariable; j++)
                {
                    if (Math.Abs(_gamma[i + 1, j + 1]) > Toleranz)
                    {
                        Pivotiere(i, j);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Variable spalte wird Basisvariable der Bedingung zeile.
        /// </summary>
        private void Pivotiere(int zeile, int spalte)
        {
            var pivot = _gamma[zeile + 1, spalte + 1];
            for (var s = 1; s <= _anzahlVariablen + 1; s++)
            {
                _gamma[zeile + 1, s] /= pivot;
            }

            for (var t = 1; t <= _om + 1; t++)
            {
                var faktor = _gamma[t, spalte + 1];
                if (t == zeile + 1 || faktor == 0)
                    continue;

                for (var s = 1; s <= _anzahlVariablen + 1; s++)
                {
                    var wert = _gamma[t, s] - faktor * _gamma[zeile + 1, s];
                    _gamma[t, s] = Math.Abs(wert) < Toleranz ? 0 : wert;
                }
            }

            _mue[zeile] = spalte;
        }

        #endregion
    }
}
