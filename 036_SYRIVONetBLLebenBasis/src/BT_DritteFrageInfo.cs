/*
 * Describes the third risk class finder question, which asks how much guaranteed benefit at
 * survival matters. Also describes its three answer options, and writes or reads the question in a
 * person's BiPRO data. The static properties build fresh instances on every access. Alle yields
 * the three options in order, and Create searches them by technical ID. FuelleBipro makes sure the
 * person carries risk class finder data, a question complex and a value-list question for this
 * question. It then rewrites the question's text and options and, on request, records the option
 * named by the key as the answer. GetWert walks the same path without creating anything and
 * reports whether the stored answer is that option.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Each instance stands for one answer option with its position, technical ID, displayed text
    /// and score, while the question itself is described by the static members.
    /// </summary>
    public class BT_DritteFrageInfo
    {
        #region Eigenschaften

        public int Ordnungsnummer { get; set; }
        public string TechnischeID { get; set; }
        public string AntwortText { get; set; }
        /// <summary>
        /// Score copied into the value list as the option's integer Wert; the three options use 3,
        /// 4 and 5, rising as the wish for guarantees falls.
        /// </summary>
        public int? AntwortPunktezahl { get; set; }

        #endregion Eigenschaften

        #region Konstanten

        public static int FrageOrdnungsnummer
        {
            get
            {
                return 3;
            }
        }

        public static string FrageTechnischeID
        {
            get
            {
                // Prefix of every option ID, key passed to GetFrageWertelisteMitGanzzahl when
                // reading and writing, and the value written as the question's technical and
                // business ID.
                return "RisikoklassenFinderFrageDrei";
            }
        }

        public static string FrageAnzeigenummer
        {
            get
            {
                // An int concatenated with a string, so the number 3 yields "3. ".
                return FrageOrdnungsnummer + ". ";
            }
        }

        public static string Fragetext
        {
            get
            {
                return "Wie wichtig sind Ihnen garantierte Leistungen im Erlebensfall?";
            }
        }

        public static string FrageUeberschrift
        {
            get
            {
                // Yields "3. " followed by the question text.
                return FrageAnzeigenummer + Fragetext;
            }
        }

        #endregion Konstanten

        #region Antwortoptionen

        public static BT_DritteFrageInfo ErsteAuswahlmoeglichkeit
        {
            get
            {
                // A new object is built on every access, so a caller changing the returned option
                // does not affect later reads; its ID becomes "RisikoklassenFinderFrageDrei" +
                // "ErsteAuswahlmoeglichkeit".
                return new BT_DritteFrageInfo()
                {
                    Ordnungsnummer = 1,
                    TechnischeID = FrageTechnischeID + "ErsteAuswahlmoeglichkeit",
                    AntwortText = "Eine hohe Garantieleistung hat oberste Priorität. Eine niedrigere Rendite nehme ich dafür in Kauf.",
                    AntwortPunktezahl = 3
                };
            }
        }

        public static BT_DritteFrageInfo ZweiteAuswahlmoeglichkeit
        {
            get
            {
                // Middle option with score 4.
                return new BT_DritteFrageInfo()
                {
                    Ordnungsnummer = 2,
                    TechnischeID = FrageTechnischeID + "ZweiteAuswahlmoeglichkeit",
                    AntwortText = "Eine Garantieleistung in Höhe der eingezahlten Beiträge und eine gute Rendite sind mir wichtig.",
                    AntwortPunktezahl = 4
                };
            }
        }

        public static BT_DritteFrageInfo DritteAuswahlmoeglichkeit
        {
            get
            {
                // Option with the highest score, 5.
                return new BT_DritteFrageInfo()
                {
                    Ordnungsnummer = 3,
                    TechnischeID = FrageTechnischeID + "DritteAuswahlmoeglichkeit",
                    AntwortText = "Eine Garantieleistung ist nicht erforderlich. Hohe Renditechancen haben oberste Priorität.",
                    AntwortPunktezahl = 5
                };
            }
        }

        #endregion Antwortoptionen

        #region Methoden

        /// <summary>
        /// Yields the options in display order 1 to 3, creating new instances through the property
        /// getters on each enumeration.
        /// </summary>
        public static IEnumerable<BT_DritteFrageInfo> Alle()
        {
            yield return ErsteAuswahlmoeglichkeit;
            yield return ZweiteAuswahlmoeglichkeit;
            yield return DritteAuswahlmoeglichkeit;
        }

        /// <summary>
        /// Returns the option whose technical ID equals the key exactly, using C#'s case-sensitive
        /// ordinal string equality. A null or unknown key yields null.
        /// </summary>
        public static BT_DritteFrageInfo Create(string _schluessel)
        {
            if (_schluessel == null)
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.TechnischeID == _schluessel);
        }

        /// <summary>
        /// Writes this question into the person's data. A null key, person or flag returns at once,
        /// while a non-null unknown key still creates the containers below but writes no question.
        /// With the flag true, the option named by the key becomes the single answer entry; with
        /// false, question text and options are refreshed and existing answer entries stay as they
        /// are.
        /// </summary>
        public static void FuelleBipro(string _schluessel, BT_Person _person, bool? _wertBool)
        {
            if (_schluessel == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            if (_wertBool == null)
            {
                return;
            }

            // Get-or-create: a missing risk class finder record is appended to the additional
            // partner data and then fetched again. If the getter still returns null, nothing is
            // written.
            var RisikoklassenFinderdaten = _person.GetErsteRisikoklassenfinderdaten();
            if (RisikoklassenFinderdaten == null)
            {
                var RisikoklassenFinderdaten2 = new BT_RisikoklassenFinder();
                _person.ZusaetzlichePartnerdaten.Add(RisikoklassenFinderdaten2);
            }
            RisikoklassenFinderdaten = _person.GetErsteRisikoklassenfinderdaten();
            if (RisikoklassenFinderdaten != null)
            {
                // Same get-or-create step for the first question complex, labelled
                // "RisikoklassenFinder-Fragen" when new.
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
                    // The key is resolved only after the containers exist, so an unknown key still
                    // leaves them in the person's data.
                    var RisikoklassenFinderFrage = Create(_schluessel);
                    if (RisikoklassenFinderFrage != null)
                    {
                        // FrageWertelisteMitGanzzahl
                        var FrageWertelisteMitGanzzahl = FragenKomplex.GetFrageWertelisteMitGanzzahl(FrageTechnischeID);
                        // Reuses the question stored under FrageTechnischeID or appends a new one
                        // whose ID is set just below, so that later calls look it up by the same
                        // key.
                        if (FrageWertelisteMitGanzzahl == null)
                        {
                            FrageWertelisteMitGanzzahl = new BT_FrageWertelisteMitGanzzahl();
                            FragenKomplex.Element.Add(FrageWertelisteMitGanzzahl);
                        }
                        FrageWertelisteMitGanzzahl.TechnischeID = FrageTechnischeID;
                        FrageWertelisteMitGanzzahl.FachlicheID = FrageTechnischeID;
                        FrageWertelisteMitGanzzahl.Erlaeuterung = "Dies ist die dritte Frage zum RisikoklassenFinder: Garantiehöhe";
                        FrageWertelisteMitGanzzahl.Ordnungsnummer = FrageOrdnungsnummer;
                        FrageWertelisteMitGanzzahl.FreitextErlaubt = false;
                        FrageWertelisteMitGanzzahl.Anzeigenummer = FrageAnzeigenummer;
                        FrageWertelisteMitGanzzahl.Text = Fragetext;

                        // Mögliche Werte
                        FrageWertelisteMitGanzzahl.MoeglicherWert.Clear();
                        // The option list has just been cleared and is rebuilt from the three
                        // option properties in order, so after the call it holds exactly these
                        // three entries with the score as Wert.
                        var MoeglicherWertErsteAuswahlmoeglichkeit = new BT_TextMitGanzzahl()
                        {
                            TechnischeID = ErsteAuswahlmoeglichkeit.TechnischeID,
                            Text = ErsteAuswahlmoeglichkeit.AntwortText,
                            Wert = ErsteAuswahlmoeglichkeit.AntwortPunktezahl,
                        };
                        FrageWertelisteMitGanzzahl.MoeglicherWert.Add(MoeglicherWertErsteAuswahlmoeglichkeit);
                        var MoeglicherWertZweiteAuswahlmoeglichkeit = new BT_TextMitGanzzahl()
                        {
                            TechnischeID = ZweiteAuswahlmoeglichkeit.TechnischeID,
                            Text = ZweiteAuswahlmoeglichkeit.AntwortText,
                            Wert = ZweiteAuswahlmoeglichkeit.AntwortPunktezahl,
                        };
                        FrageWertelisteMitGanzzahl.MoeglicherWert.Add(MoeglicherWertZweiteAuswahlmoeglichkeit);
                        var MoeglicherWertDritteAuswahlmoeglichkeit = new BT_TextMitGanzzahl()
                        {
                            TechnischeID = DritteAuswahlmoeglichkeit.TechnischeID,
                            Text = DritteAuswahlmoeglichkeit.AntwortText,
                            Wert = DritteAuswahlmoeglichkeit.AntwortPunktezahl,
                        };
                        FrageWertelisteMitGanzzahl.MoeglicherWert.Add(MoeglicherWertDritteAuswahlmoeglichkeit);

                        // Antwort falls gewünscht
                        if (FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl == null)
                        {
                            // The answer container is created even when the flag is false, so
                            // after the question is written it always has one, possibly empty.
                            FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl = new BT_AntwortWertelisteMitGanzzahl();
                        }
                        // Only true records an answer: the list is cleared and the matching option
                        // object, the same instance that sits in the option list, is added. For
                        // example, the key ending in ZweiteAuswahlmoeglichkeit adds the entry with
                        // Wert 4.
                        if (_wertBool == true)
                        {
                            FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl.Listeneintrag.Clear();
                            if (RisikoklassenFinderFrage.TechnischeID == MoeglicherWertErsteAuswahlmoeglichkeit.TechnischeID)
                            {
                                FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(MoeglicherWertErsteAuswahlmoeglichkeit);
                                // Returning after the first match leaves exactly one answer entry.
                                return;
                            }
                            if (RisikoklassenFinderFrage.TechnischeID == MoeglicherWertZweiteAuswahlmoeglichkeit.TechnischeID)
                            {
                                FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(MoeglicherWertZweiteAuswahlmoeglichkeit);
                                return;
                            }
                            if (RisikoklassenFinderFrage.TechnischeID == MoeglicherWertDritteAuswahlmoeglichkeit.TechnischeID)
                            {
                                FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(MoeglicherWertDritteAuswahlmoeglichkeit);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the first stored answer entry carries the key's technical ID.
        /// Every other case, including another option being chosen, yields null and never false.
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

            // An unknown key returns null before the person's data is looked at.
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
            // FrageWertelisteMitGanzzahl
            var FrageWertelisteMitGanzzahl = FragenKomplex.GetFrageWertelisteMitGanzzahl(FrageTechnischeID);
            if (FrageWertelisteMitGanzzahl == null)
            {
                return null;
            }

            var AntwortWerteliste = FrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl;
            if (AntwortWerteliste == null)
            {
                return null;
            }
            if (AntwortWerteliste.Listeneintrag == null)
            {
                return null;
            }
            // Only the first entry is compared; FuelleBipro leaves exactly one after a call with
            // true.
            var Listeneintrag = AntwortWerteliste.Listeneintrag.FirstOrDefault();
            if (Listeneintrag == null)
            {
                return null;
            }
            // Example: a stored entry ending in DritteAuswahlmoeglichkeit and the key ending in
            // ErsteAuswahlmoeglichkeit give null, the same result as no answer at all.
            if (Listeneintrag.TechnischeID == RisikoklassenFinderFrage.TechnischeID)
            {
                return true;
            }
            return null;
        }

        #endregion Methoden
    }
}
