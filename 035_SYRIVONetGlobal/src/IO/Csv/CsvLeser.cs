namespace SYRIVO.Net.Global.IO.Csv
{
    using System;
    using System.Text;
    using global::SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;

    /// <summary>
    /// Liest Csv-Text in Zeilen und Spalten: Felder durch das Trennzeichen getrennt, Zeilen durch
    /// CR/LF, LF oder CR. Ein Feld in Anführungszeichen darf Trennzeichen und Zeilenumbrüche
    /// enthalten, "" darin steht für ein Anführungszeichen. Ganz leere Zeilen werden übersprungen.
    /// </summary>
    public class CsvLeser : ICsvLeser
    {
        private const char c_Anführungszeichen = '"';

        /// <summary>
        /// Das Trennzeichen der Felder.
        /// </summary>
        public char Trennzeichen { get; private set; }

        public CsvLeser(char trennzeichen)
        {
            if (trennzeichen == c_Anführungszeichen || trennzeichen == '\r' || trennzeichen == '\n')
            {
                throw new ArgumentException("Ungültiges Csv-Trennzeichen.", "trennzeichen");
            }
            Trennzeichen = trennzeichen;
        }

        public IZeilen CsvLesen(byte[] ba)
        {
            if (ba == null) throw new ArgumentNullException("ba");

            return CsvLesen(CsvKodierung.Lesen(ba));
        }

        /// <summary>
        /// Liest bereits dekodierten Csv-Text.
        /// </summary>
        public IZeilen CsvLesen(string text)
        {
            if (text == null) throw new ArgumentNullException("text");

            var zeilen = new Zeilen();
            var spalten = new Spalten();
            var feld = new StringBuilder();
            bool inAnführungszeichen = false;
            bool feldBegonnen = false;     // Zeile hat bereits Inhalt (Zeichen oder Trennzeichen)
            bool feldWarQuotiert = false;

            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (inAnführungszeichen)
                {
                    if (c == c_Anführungszeichen)
                    {
                        if (i + 1 < text.Length && text[i + 1] == c_Anführungszeichen)
                        {
                            feld.Append(c_Anführungszeichen);
                            i += 2;
                            continue;
                        }
                        inAnführungszeichen = false;
                    }
                    else
                    {
                        feld.Append(c);
                    }
                    i++;
                    continue;
                }

                if (c == c_Anführungszeichen && feld.Length == 0 && !feldWarQuotiert)
                {
                    inAnführungszeichen = true;
                    feldWarQuotiert = true;
                    feldBegonnen = true;
                }
                else if (c == Trennzeichen)
                {
                    spalten.Add(new Spalte(feld.ToString()));
                    feld.Clear();
                    feldWarQuotiert = false;
                    feldBegonnen = true;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    beendeZeile(zeilen, ref spalten, feld, feldBegonnen);
                    feldWarQuotiert = false;
                    feldBegonnen = false;
                }
                else
                {
                    feld.Append(c);
                    feldBegonnen = true;
                }
                i++;
            }

            if (inAnführungszeichen)
            {
                throw new CsvFileException("Die Csv-Daten enden innerhalb eines Feldes in Anführungszeichen.");
            }
            beendeZeile(zeilen, ref spalten, feld, feldBegonnen);

            return zeilen;
        }

        /// <summary>
        /// Schließt die aktuelle Zeile ab; eine Zeile ohne jeden Inhalt wird nicht übernommen.
        /// </summary>
        private static void beendeZeile(Zeilen zeilen, ref Spalten spalten, StringBuilder feld, bool feldBegonnen)
        {
            if (feldBegonnen)
            {
                spalten.Add(new Spalte(feld.ToString()));
                zeilen.Add(new Zeile { Spalten = spalten });
                spalten = new Spalten();
            }
            feld.Clear();
        }
    }
}
