/*
 * Describes the first risk class finder question, an outline point asking about basic knowledge of
 * three pension insurance types. Each type is asked as its own yes/no question carrying a document
 * file name. The static properties build fresh instances, Alle yields the three in order, and
 * Create finds one by its question ID. FuelleBipro ensures the person's risk class finder data,
 * question complex and outline point 1 exist, then writes the named yes/no question and stores the
 * flag as its decision. GetWert follows the same path without creating anything and returns the
 * stored decision.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Each instance is one yes/no sub-question of outline point 1, holding its position, ID, text
    /// and a document file name.
    /// </summary>
    public class BT_ErsteFrageInfo
    {
        /// <summary>
        /// Position of the sub-question, which is also the number GetFrageJaNein receives to find
        /// it under the outline point.
        /// </summary>
        public int Ordnungsnummer { get; set; }
        public string TechnischeIDFuerFrage { get; set; }
        public string FrageText { get; set; }
        public string HinweisPdf { get; set; }

        #region Hilfen

        public static int GliederungspunktOrdnungsnummer
        {
            get
            {
                return 1;
            }
        }

        public static string GliederungspunktTechnischeID
        {
            get
            {
                // Prefix of the three question IDs.
                return "RisikoklassenFinderFrageEins";
            }
        }

        public static string Anzeigenummer
        {
            get
            {
                // 1 + ". " gives "1. ".
                return GliederungspunktOrdnungsnummer + ". ";
            }
        }

        public static string GliederungspunktFragetext
        {
            get
            {
                return "Haben Sie grundlegende Kenntnisse zu den genannten Rentenversicherungsformen?";
            }
        }

        public static string Ueberschrift
        {
            get
            {
                return Anzeigenummer + GliederungspunktFragetext;
            }
        }

        #endregion Hilfen

        #region JaNeinFragen

        public static BT_ErsteFrageInfo ErsteJaNein
        {
            get
            {
                // Built anew on each access; the ID becomes "RisikoklassenFinderFrageEins" +
                // "ErsteJaNein".
                return new BT_ErsteFrageInfo()
                {
                    Ordnungsnummer = 1,
                    TechnischeIDFuerFrage = GliederungspunktTechnischeID + "ErsteJaNein",
                    FrageText = "Konventionelle Rentenversicherung",
                    HinweisPdf = "LV000_609.pdf"
                };
            }
        }

        public static BT_ErsteFrageInfo ZweiteJaNein
        {
            get
            {
                return new BT_ErsteFrageInfo()
                {
                    Ordnungsnummer = 2,
                    TechnischeIDFuerFrage = GliederungspunktTechnischeID + "ZweiteJaNein",
                    FrageText = "Fondsgebundene Rentenversicherung mit Beitragserhaltungs-Garantie",
                    HinweisPdf = "LV000_607.pdf"
                };
            }
        }

        public static BT_ErsteFrageInfo DritteJaNein
        {
            get
            {
                return new BT_ErsteFrageInfo()
                {
                    Ordnungsnummer = 3,
                    TechnischeIDFuerFrage = GliederungspunktTechnischeID + "DritteJaNein",
                    FrageText = "Fondsgebundene Rentenversicherung ohne Beitragserhaltungs-Garantie",
                    HinweisPdf = "LV000_608.pdf"
                };
            }
        }

        #endregion JaNeinFragen

        #region Methoden

        /// <summary>
        /// Yields the sub-questions in order 1 to 3.
        /// </summary>
        public static IEnumerable<BT_ErsteFrageInfo> Alle()
        {
            yield return ErsteJaNein;
            yield return ZweiteJaNein;
            yield return DritteJaNein;
        }

        /// <summary>
        /// Writes one sub-question's answer. The key is not checked before the containers are
        /// created, so a null or unknown key still adds risk class finder data and a question
        /// complex but writes no question. A null flag is stored as it is, replacing any earlier
        /// decision.
        /// </summary>
        public static void FuelleBipro(string _schluessel, BT_Person _person, bool? _wertBool)
        {
            if (_person == null)
            {
                return;
            }

            // Get-or-create, fetched again after the add; if the getter still returns null,
            // nothing is written.
            var RisikoklassenFinderdaten = _person.GetErsteRisikoklassenfinderdaten();
            if (RisikoklassenFinderdaten == null)
            {
                var RisikoklassenFinderdaten2 = new BT_RisikoklassenFinder();
                _person.ZusaetzlichePartnerdaten.Add(RisikoklassenFinderdaten2);
            }
            RisikoklassenFinderdaten = _person.GetErsteRisikoklassenfinderdaten();
            if (RisikoklassenFinderdaten != null)
            {
                var FragenKomplex = RisikoklassenFinderdaten.GetErstenFragekomplex();
                if (FragenKomplex == null)
                {
                    var Fragenkomplex2 = new BT_Fragenkomplex();
                    Fragenkomplex2.Bezeichnung = "RisikoklassenFinder-Fragen";
                    RisikoklassenFinderdaten.Fragenkomplex.Add(Fragenkomplex2);
                }
                FragenKomplex = RisikoklassenFinderdaten.GetErstenFragekomplex();
                if (FragenKomplex != null)
                {
                    var RisikoklassenFinderFrage = Create(_schluessel);
                    if (RisikoklassenFinderFrage != null)
                    {
                        // RisikoklassenFinderdaten-Gliederungspunkt
                        var RisikoklassenFinderdaten2 = FragenKomplex.GetGliederungspunkt(GliederungspunktOrdnungsnummer);
                        if (RisikoklassenFinderdaten2 == null)
                        {
                            RisikoklassenFinderdaten2 = new BT_Gliederungspunkt();
                            FragenKomplex.Element.Add(RisikoklassenFinderdaten2);
                        }
                        RisikoklassenFinderdaten2.Ordnungsnummer = GliederungspunktOrdnungsnummer;
                        RisikoklassenFinderdaten2.Anzeigenummer = Anzeigenummer;
                        RisikoklassenFinderdaten2.Text = GliederungspunktFragetext;

                        // FrageJaNein
                        var FrageJaNein = RisikoklassenFinderdaten2.GetFrageJaNein(RisikoklassenFinderFrage.Ordnungsnummer);
                        if (FrageJaNein == null)
                        {
                            FrageJaNein = new BT_FrageJaNein();
                            RisikoklassenFinderdaten2.Element.Add(FrageJaNein);
                        }
                        // Technical and business ID both take the question ID, for example
                        // RisikoklassenFinderFrageEinsZweiteJaNein for position 2.
                        FrageJaNein.TechnischeID = RisikoklassenFinderFrage.TechnischeIDFuerFrage;
                        FrageJaNein.FachlicheID = RisikoklassenFinderFrage.TechnischeIDFuerFrage;
                        FrageJaNein.Text = RisikoklassenFinderFrage.FrageText;
                        FrageJaNein.Ordnungsnummer = RisikoklassenFinderFrage.Ordnungsnummer;
                        if (FrageJaNein.AntwortJaNein == null)
                        {
                            FrageJaNein.AntwortJaNein = new BT_AntwortJaNein();
                        }
                        // Stored unconditionally, whether true, false or null.
                        FrageJaNein.AntwortJaNein.Entscheidung = _wertBool;
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the question ID; a null or unknown key gives null.
        /// </summary>
        public static BT_ErsteFrageInfo Create(string _schluessel)
        {
            if (_schluessel == null)
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.TechnischeIDFuerFrage == _schluessel);
        }

        /// <summary>
        /// Returns the stored decision, which can be true, false or null. It also returns null when
        /// the key is unknown or any level of the path is missing.
        /// </summary>
        public static bool? GetWert(string _schluessel, BT_Person _person)
        {
            if (_schluessel == null)
            {
                return null;
            }

            if (_person == null)
            {
                return null;
            }

            var RisikoklassenFinderFrage = Create(_schluessel);
            if (RisikoklassenFinderFrage == null)
            {
                return null;
            }
            var RisikoklassenFinderdaten = _person.GetErsteRisikoklassenfinderdaten();
            if (RisikoklassenFinderdaten == null)
            {
                return null;
            }
            var FragenKomplex = RisikoklassenFinderdaten.GetErstenFragekomplex();
            if (FragenKomplex == null)
            {
                return null;
            }
            // RisikoklassenFinderdaten-Gliederungspunkt
            var RisikoklassenFinderdaten2 = FragenKomplex.GetGliederungspunkt(GliederungspunktOrdnungsnummer);
            if (RisikoklassenFinderdaten2 == null)
            {
                return null;
            }
            // FrageJaNein
            var FrageJaNein = RisikoklassenFinderdaten2.GetFrageJaNein(RisikoklassenFinderFrage.Ordnungsnummer);
            if (FrageJaNein == null)
            {
                return null;
            }
            if (FrageJaNein.AntwortJaNein == null)
            {
                return null;
            }
            return FrageJaNein.AntwortJaNein.Entscheidung;
        }

        #endregion Methoden
    }
}
