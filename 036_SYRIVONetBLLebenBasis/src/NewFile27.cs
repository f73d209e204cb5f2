/*
 * Describes question 4 of the risk class finder, a single-choice question with two answers worth
 * points, and stores or reads the chosen answer in a BT_Person's Bipro data. The static properties
 * rebuild the two answer options on each access; Alle lists them, and Create finds one by its
 * technical ID, which callers pass as the key. FuelleBipro creates the risk class finder and
 * question complex when missing. It then finds or adds a BT_FrageWertelisteMitGanzzahl directly in
 * the complex by the question's technical ID and rewrites its text and possible values. GetWert
 * reports whether the given option is the recorded answer.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_VierteFrageInfo
    {
        public int Ordnungsnummer
        {
            get;
            set;
        }

        public string TechnischeID
        {
            get;
            set;
        }

        public string AntwortText
        {
            get;
            set;
        }

        public int? AntwortPunktezahl
        {
            get;
            set;
        }

        static public int FrageOrdnungsnummer
        {
            get
            {
                return 4;
            }
        }

        static public string FrageTechnischeID
        {
            get
            {
                return "RisikoklassenFinderFrageVier";
            }
        }

        static public string FrageAnzeigenummer
        {
            get
            {
                // Gives '4. ', used in FrageUeberschrift and as the display number on the stored
                // question.
                return FrageOrdnungsnummer + ". ";
            }
        }

        static public string Fragetext
        {
            get
            {
                return "Der Beitrag zur geplanten Rentenversicherung entspricht im Verhältnis zu meinem regelmäßigen Monats-Nettoeinkommen";
            }
        }

        static public string FrageUeberschrift
        {
            get
            {
                return FrageAnzeigenummer + Fragetext;
            }
        }

        // Eigenschaften

        static public BT_VierteFrageInfo ErsteAuswahlmoeglichkeit
        {
            // 'bis zu 10%' scores 5 points and 'über 10%' scores 4. The option keys are
            // 'RisikoklassenFinderFrageVierErsteAuswahlmoeglichkeit' and
            // 'RisikoklassenFinderFrageVierZweiteAuswahlmoeglichkeit'.
            get
            {
                return new BT_VierteFrageInfo
                {
                    Ordnungsnummer = 1,
                    TechnischeID = FrageTechnischeID + "ErsteAuswahlmoeglichkeit",
                    AntwortText = "bis zu 10%",
                    AntwortPunktezahl = 5
                };
            }
        }

        static public BT_VierteFrageInfo ZweiteAuswahlmoeglichkeit
        {
            get
            {
                return new BT_VierteFrageInfo
                {
                    Ordnungsnummer = 2,
                    TechnischeID = FrageTechnischeID + "ZweiteAuswahlmoeglichkeit",
                    AntwortText = "über 10%",
                    AntwortPunktezahl = 4
                };
            }
        }

        // statische Methoden

        static public IEnumerable<BT_VierteFrageInfo> Alle()
        {
            yield return ErsteAuswahlmoeglichkeit;
            yield return ZweiteAuswahlmoeglichkeit;
        }

        static public BT_VierteFrageInfo Create(string _schluessel)
        {
            if (_schluessel == null)
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.TechnischeID == _schluessel);
        }

        static public void FuelleBipro(string _schluessel, BT_Person _person, bool? _wertBool)
        {
            if (_schluessel == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            // Unlike BT_ZweiteFrageInfo.FuelleBipro, a null value is rejected before anything is
            // created, so the person's data stays unchanged.
            if (_wertBool == null)
            {
                return;
            }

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

            // The key is checked only after the containers exist, so an unknown key still leaves
            // an empty risk class finder and question complex behind.
            var frage = Create(_schluessel);
            if (frage == null)
            {
                return;
            }

            // The question sits directly in the question complex, found by FrageTechnischeID
            // rather than under an outline point, so both option keys write to this one question.
            var neueFrage = fragenkomplex.GetFrageWertelisteMitGanzzahl(FrageTechnischeID);
            
            if (neueFrage == null)
            {
                neueFrage = new BT_FrageWertelisteMitGanzzahl();
                fragenkomplex.Element.Add(neueFrage);
            }

            neueFrage.TechnischeID = FrageTechnischeID;
            neueFrage.FachlicheID = FrageTechnischeID;
            neueFrage.Erlaeuterung = "Dies ist die vierte Frage zum RisikoklassenFinder: Finanzielle Verhältnisse";
            neueFrage.Ordnungsnummer = FrageOrdnungsnummer;
            neueFrage.FreitextErlaubt = false;
            neueFrage.Anzeigenummer = FrageAnzeigenummer;
            neueFrage.Text = Fragetext;
            // Clearing before adding both options keeps the list at exactly two entries however
            // often FuelleBipro runs.
            neueFrage.MoeglicherWert.Clear();

            var textMitGanzzahl1 = new BT_TextMitGanzzahl
            {
                TechnischeID = ErsteAuswahlmoeglichkeit.TechnischeID,
                Text = ErsteAuswahlmoeglichkeit.AntwortText,
                Wert = ErsteAuswahlmoeglichkeit.AntwortPunktezahl
            };
            neueFrage.MoeglicherWert.Add(textMitGanzzahl1);

            var textMitGanzzahl2 = new BT_TextMitGanzzahl
            {
                TechnischeID = ZweiteAuswahlmoeglichkeit.TechnischeID,
                Text = ZweiteAuswahlmoeglichkeit.AntwortText,
                Wert = ZweiteAuswahlmoeglichkeit.AntwortPunktezahl
            };
            neueFrage.MoeglicherWert.Add(textMitGanzzahl2);

            if (neueFrage.AntwortWertelisteMitGanzzahl == null)
            {
                neueFrage.AntwortWertelisteMitGanzzahl = new BT_AntwortWertelisteMitGanzzahl();
            }

            // Only true changes the answer: the answer list is emptied and the option matching the
            // key is added, the same BT_TextMitGanzzahl instance that sits in MoeglicherWert. A
            // false value leaves any earlier selection in place, while the question text and
            // options are still rewritten.
            if (_wertBool == true)
            {
                neueFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Clear();
                
                if (frage.TechnischeID == textMitGanzzahl1.TechnischeID)
                {
                    neueFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(textMitGanzzahl1);
                }
                else if (frage.TechnischeID == textMitGanzzahl2.TechnischeID)
                {
                    neueFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(textMitGanzzahl2);
                }
            }
            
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

            // An unknown key returns null before the person's data is read.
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

            var neueFrage = fragenkomplex.GetFrageWertelisteMitGanzzahl(FrageTechnischeID);

            if (neueFrage == null)
            {
                return null;
            }

            var wertelisteMitGanzzahl = neueFrage.AntwortWertelisteMitGanzzahl;
            if (wertelisteMitGanzzahl == null)
            {
                return null;
            }

            if (wertelisteMitGanzzahl.Listeneintrag == null)
            {
                return null;
            }

            // Only the first answer entry is inspected; GetWert returns true when its ID equals
            // the key and null otherwise, never false. Example: after FuelleBipro with the second
            // option's key and true, the second key gives true and the first key gives null.
            var wertMitGanzzahl = wertelisteMitGanzzahl.Listeneintrag.FirstOrDefault();
            if (wertMitGanzzahl == null)
            {
                return null;
            }

            if (wertMitGanzzahl.TechnischeID == frage.TechnischeID)
            {
                return true;
            }

            return null;
        }
    }
}
