/*
 * Describes the two yes/no sub-questions of outline point 2 of the risk class finder questionnaire
 * and stores or reads their answers in a BT_Person's Bipro data. The static properties build a
 * fresh info object on every access; Alle enumerates them, and Create picks one by its technical
 * ID, which is the key for both FuelleBipro and GetWert. FuelleBipro creates the chain
 * RisikoklassenFinder, Fragenkomplex, Gliederungspunkt and BT_FrageJaNein wherever a link is
 * missing and then sets the answer. GetWert walks the same chain read-only and yields null at the
 * first missing link.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZweiteFrageInfo
    {
        public int Ordnungsnummer
        {
            get;
            set;
        }

        public string TechnischeIDFuerFrage
        {
            get;
            set;
        }

        public string FrageText
        {
            get;
            set;
        }

        public string HinweisPdf
        {
            get;
            set;
        }

        /// <summary>
        /// Number of the outline point that holds both sub-questions; FuelleBipro and GetWert pass
        /// it to GetGliederungspunkt.
        /// </summary>
        static public int GliederungspunktOrdnungsnummer
        {
            get
            {
                return 2;
            }
        }

        static public string GliederungspunktTechnischeID
        {
            get
            {
                return "RisikoklassenFinderFrageZwei";
            }
        }

        /// <summary>
        /// Yields '2. ', so Ueberschrift reads '2. Haben Sie grundlegende Kenntnisse zu den
        /// genannten Anlageformen?'.
        /// </summary>
        static public string Anzeigenummer
        {
            get
            {
                return GliederungspunktOrdnungsnummer + ". ";
            }
        }

        static public string GliederungspunktFragetext
        {
            get
            {
                return "Haben Sie grundlegende Kenntnisse zu den genannten Anlageformen?";
            }
        }

        static public string Ueberschrift
        {
            get
            {
                return Anzeigenummer + GliederungspunktFragetext;
            }
        }

        // Eigenschaften

        static public BT_ZweiteFrageInfo ErsteJaNein
        {
            // The key of this entry is 'RisikoklassenFinderFrageZweiErsteJaNein', and its
            // Ordnungsnummer 1 is passed to GetFrageJaNein inside the outline point.
            get
            {
                return new BT_ZweiteFrageInfo
                {
                    Ordnungsnummer = 1,
                    TechnischeIDFuerFrage = GliederungspunktTechnischeID + "ErsteJaNein",
                    FrageText = "Investmentfonds",
                    HinweisPdf = "LV000_606.pdf",
                };
            }
        }

        static public BT_ZweiteFrageInfo ZweiteJaNein
        {
            get
            {
                return new BT_ZweiteFrageInfo
                {
                    Ordnungsnummer = 2,
                    TechnischeIDFuerFrage = GliederungspunktTechnischeID + "ZweiteJaNein",
                    FrageText = "Vermögensverwaltung",
                    HinweisPdf = "LV000_605.pdf",
                };
            }
        }

        // statische Methoden

        public static IEnumerable<BT_ZweiteFrageInfo> Alle()
        {
            yield return ErsteJaNein;
            yield return ZweiteJaNein;
        }

        static public void FuelleBipro(string _schluessel, BT_Person _person, bool? _wertBool)
        {
            if (_person == null)
            {
                return;
            }

            // Each missing container is added and then fetched again through the getter, so the
            // code continues with whatever the person's data returns; if the lookup still gives
            // null, the method stops without further changes.
            var risikoklassenFinder = _person.GetErsteRisikoklassenfinderdaten();
            if (risikoklassenFinder == null)
            {
                _person.ZusaetzlichePartnerdaten.Add(new BT_RisikoklassenFinder());
            }

            risikoklassenFinder = _person.GetErsteRisikoklassenfinderdaten();
            if (risikoklassenFinder == null)
            {
                return;
            }

            var fragenkomplex = risikoklassenFinder.GetErstenFragekomplex();
            if (fragenkomplex == null)
            {
                var neuerFragenkomplex = new BT_Fragenkomplex();
                neuerFragenkomplex.Bezeichnung = "RisikoklassenFinder-Fragen";
                risikoklassenFinder.Fragenkomplex.Add(neuerFragenkomplex);
            }

            fragenkomplex = risikoklassenFinder.GetErstenFragekomplex();
            if (fragenkomplex == null)
            {
                return;
            }

            // The key is resolved only after the risk class finder and the question complex were
            // created, so an unknown key still leaves those two empty containers on the person.
            var frage = Create(_schluessel);
            if (frage == null)
            {
                return;
            }

            var gliederungspunkt = fragenkomplex.GetGliederungspunkt(GliederungspunktOrdnungsnummer);
            if (gliederungspunkt == null)
            {
                gliederungspunkt = new BT_Gliederungspunkt();
                fragenkomplex.Element.Add(gliederungspunkt);
            }

            // The outline point's number, display number and text are rewritten on every call,
            // whether the point was found or newly added.
            gliederungspunkt.Ordnungsnummer = GliederungspunktOrdnungsnummer;
            gliederungspunkt.Anzeigenummer = Anzeigenummer;
            gliederungspunkt.Text = GliederungspunktFragetext;

            var neueFrage = gliederungspunkt.GetFrageJaNein(frage.Ordnungsnummer);
            if (neueFrage == null)
            {
                neueFrage = new BT_FrageJaNein();
                gliederungspunkt.Element.Add(neueFrage);
            }

            neueFrage.TechnischeID = frage.TechnischeIDFuerFrage;
            neueFrage.FachlicheID = frage.TechnischeIDFuerFrage;
            neueFrage.Text = frage.FrageText;
            neueFrage.Ordnungsnummer = frage.Ordnungsnummer;

            if (neueFrage.AntwortJaNein == null)
            {
                neueFrage.AntwortJaNein = new BT_AntwortJaNein();
            }

            // A null _wertBool is stored as is, replacing an earlier yes or no.
            neueFrage.AntwortJaNein.Entscheidung = _wertBool;
        }

        /// <summary>
        /// Compares against TechnischeIDFuerFrage case-sensitively and returns null for a null or
        /// unknown key.
        /// </summary>
        static public BT_ZweiteFrageInfo Create(string _schluessel)
        {
            if (_schluessel == null)
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.TechnischeIDFuerFrage == _schluessel);
        }

        static public bool? GetWert(string _schluessel, BT_Person _person)
        {
            if (_schluessel == null)
            {
                return null;
            }

            if (_person == null)
            {
                return null;
            }

            var frage = Create(_schluessel);
            if (frage == null)
            {
                return null;
            }

            var risikoklassenFinder = _person.GetErsteRisikoklassenfinderdaten();
            if (risikoklassenFinder == null)
            {
                return null;
            }

            var fragenkomplex = risikoklassenFinder.GetErstenFragekomplex();
            if (fragenkomplex == null)
            {
                return null;
            }

            var gliederungspunkt = fragenkomplex.GetGliederungspunkt(GliederungspunktOrdnungsnummer);
            if (gliederungspunkt == null)
            {
                return null;
            }

            var neueFrage = gliederungspunkt.GetFrageJaNein(frage.Ordnungsnummer);
            if (neueFrage == null)
            {
                return null;
            }

            if (neueFrage.AntwortJaNein == null)
            {
                return null;
            }

            // Null comes back both when no answer is stored and when the stored decision itself is
            // null, so callers cannot tell the two cases apart.
            return neueFrage.AntwortJaNein.Entscheidung;
        }
    }
}
