using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Setzt aus einer Bedingung und den Anweisungen für den Wahr- und den Falsch-Fall die Texte für die EFI-Auswertung zusammen
    /// </summary>
    public class BT_BedingungGenerator
    {
        /// <summary>
        /// Die (ggf. verknüpfte) Bedingung
        /// </summary>
        public BT_EfiBedingung Bedingung { get; set; }

        /// <summary>
        /// Anweisungen, die ausgeführt werden, wenn die Bedingung erfüllt ist
        /// </summary>
        public List<BT_Anweisung> AnweisungenTrue { get; set; }

        /// <summary>
        /// Anweisungen, die ausgeführt werden, wenn die Bedingung nicht erfüllt ist
        /// </summary>
        public List<BT_Anweisung> AnweisungenFalse { get; set; }

        public BT_BedingungGenerator()
        {
            this.Bedingung = null;
            this.AnweisungenTrue = new List<BT_Anweisung>();
            this.AnweisungenFalse = new List<BT_Anweisung>();
        }

        public BT_BedingungGenerator(BT_EfiBedingung _bedingung, IEnumerable<BT_Anweisung> _anweisungenTrue, IEnumerable<BT_Anweisung> _anweisungenFalse)
        {
            this.Bedingung = _bedingung;
            this.AnweisungenTrue = (_anweisungenTrue == null) ? new List<BT_Anweisung>() : _anweisungenTrue.ToList();
            this.AnweisungenFalse = (_anweisungenFalse == null) ? new List<BT_Anweisung>() : _anweisungenFalse.ToList();
        }

        public BT_BedingungGenerator(BT_EfiBedingung _bedingung)
        {
            this.Bedingung = _bedingung;
            this.AnweisungenTrue = new List<BT_Anweisung>();
            this.AnweisungenFalse = new List<BT_Anweisung>();
        }

        /// <summary>
        /// Bedingung mit einer Anweisung für den erfüllten Fall; für den nicht erfüllten Fall gibt es keine.
        /// </summary>
        public BT_BedingungGenerator(BT_EfiBedingung _bedingung, BT_Anweisung _anweisungTrue)
            : this(_bedingung, _anweisungTrue, null)
        {
        }

        public BT_BedingungGenerator(BT_EfiBedingung _bedingung, BT_Anweisung _anweisungTrue, BT_Anweisung _anweisungFalse)
        {
            this.Bedingung = _bedingung;
            this.AnweisungenTrue = (_anweisungTrue != null) ? new List<BT_Anweisung>() { _anweisungTrue } : new List<BT_Anweisung>();
            this.AnweisungenFalse = (_anweisungFalse != null) ? new List<BT_Anweisung>() { _anweisungFalse } : new List<BT_Anweisung>();
        }

        /// <summary>
        /// Hängt weitere Bedingungen mit der angegebenen Verknüpfung an; ohne vorhandene Bedingung wird die erste zur Bedingung
        /// </summary>
        public void AddBedingungen(BT_Verknuepfung _verknuepfung, params BT_EfiBedingung[] _weitereBedingungen)
        {
            AddBedingungen(_verknuepfung, (IEnumerable<BT_EfiBedingung>)_weitereBedingungen);
        }

        /// <summary>
        /// Hängt weitere Bedingungen mit der angegebenen Verknüpfung an; ohne vorhandene Bedingung wird die erste zur Bedingung
        /// </summary>
        public void AddBedingungen(BT_Verknuepfung _verknuepfung, IEnumerable<BT_EfiBedingung> _weitereBedingungen)
        {
            // An empty or null sequence leaves the condition unchanged, even when none is set yet.
            if (_weitereBedingungen == null || _weitereBedingungen.Count() == 0) { return; }

            int skip = 0;
            if (this.Bedingung == null)
            {
                // Without an existing condition the first entry becomes the root, so it is skipped
                // below to avoid linking it to itself.
                skip = 1;
                this.Bedingung = _weitereBedingungen.FirstOrDefault();
            }
            // Guards against a null list set through the property setter.
            if (this.Bedingung.WeitereBedingungen == null) { this.Bedingung.WeitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>(); }
            // Every added condition gets the same link and hangs flat on the root, so mixing Und
            // and Oder across calls is not grouped by precedence.
            foreach (BT_EfiBedingung bed in _weitereBedingungen.Skip(skip))
            {
                this.Bedingung.WeitereBedingungen.Add(new Tuple<BT_Verknuepfung, BT_EfiBedingung>(_verknuepfung, bed));
            }
        }

        /// <summary>
        /// Liefert Bedingung, Anweisungen für den Wahr-Fall und Anweisungen für den Falsch-Fall als Texte
        /// </summary>
        public Tuple<string, string, string> ToEfi()
        {
            // No condition yields the text of true, which is "True".
            string bed = (this.Bedingung == null) ? true.ToString() : this.Bedingung.ToString();
            string anwTrue = AnweisungText(this.AnweisungenTrue);
            string anwFalse = AnweisungText(this.AnweisungenFalse);

            // äußere Klammer entfernen
            if (!string.IsNullOrWhiteSpace(bed) && bed.First() == '(' && bed.Last() == ')')
            {
                // Strips one outer pair, e.g. "(A==1&&(B==2))" becomes "A==1&&(B==2)"; for
                // "(A)||(B)" this would also strip parentheses that do not belong together.
                bed = bed.Substring(1, bed.Length - 2);
            }
            // An empty condition, from an unknown comparison, is returned as null.
            return new Tuple<string, string, string>(string.IsNullOrWhiteSpace(bed) ? null : bed, anwTrue, anwFalse);
        }

        private static string AnweisungText(IList<BT_Anweisung> _anweisungen)
        {
            // No instructions give null rather than an empty string.
            if (_anweisungen == null || !_anweisungen.Any()) { return null; }
            if (_anweisungen.Count == 1) { return _anweisungen[0].ToString(); }

            StringBuilder sb = new StringBuilder();
            int index = 0;
            foreach (BT_Anweisung anw in _anweisungen)
            {
                sb.Append(anw.ToString());
                // Every entry except the one in the last position is followed by a separator.
                if (++index < _anweisungen.Count) { sb.Append("; "); }
            }
            return sb.ToString();
        }
    }
}
