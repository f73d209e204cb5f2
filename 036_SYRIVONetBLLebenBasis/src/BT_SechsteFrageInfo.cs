/*
 * Describes the sixth question of the risk-class finder questionnaire as fixed data (ID, number,
 * text) with three answer choices, and writes or reads a person's answer in the partner data tree.
 * Each answer-choice property builds a fresh instance, Alle yields those three in order, and
 * Create picks one by its TechnischeID. FuelleBipro walks person, first RisikoklassenFinder, first
 * Fragenkomplex and then the question with FrageTechnischeID, creating any missing level, rewrites
 * the question's metadata and choice list, and on true stores the chosen choice as the single
 * answer entry. GetWert walks the same path without creating anything and reports whether the
 * first stored entry is the given choice.
 */
using SYRIVO.Net.DM.Bipro.Partner;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Enthält Konstanten zur Anzeige in der Oberfläche
    /// Info zur 6. Frage des RisikoklassenFinder 
    /// </summary>
    public class BT_SechsteFrageInfo
    {
        /// <summary>
        /// Technische ID zur Sechsten Frage des RisikoklassenFinder 
        /// </summary>
        public static string FrageTechnischeID
        {
            get
            {
                // The answer-choice IDs are built by appending a suffix to this value, and
                // FuelleBipro and GetWert both use it as the key to look up the question inside
                // the shared Fragenkomplex.
                return "RisikoklassenFinderFrageSechs";
            }
        }

        /// <summary>
        /// Ordnungsnummer zur Sechsten Frage des RisikoklassenFinder 
        /// </summary>
        public static int FrageOrdnungsnummer
        {
            get
            {
                // Feeds FrageAnzeigenummer and is also written as the question's Ordnungsnummer by
                // FuelleBipro.
                return 6;
            }
        }

        /// <summary>
        /// Prefix für die Anzeige-Nummer zur Sechsten Frage des RisikoklassenFinder 
        /// </summary>
        public static string FrageAnzeigenummer
        {
            get
            {
                // Example: 6 becomes "6. ", the prefix that FrageUeberschrift puts before the text
                // and that FuelleBipro stores as Anzeigenummer.
                return FrageOrdnungsnummer.ToString() + ". ";
            }
        }

        /// <summary>
        /// Text zur Sechsten Frage des RisikoklassenFinder 
        /// </summary>
        public static string Fragetext
        {
            get
            {
                // Stored as the question's Text by FuelleBipro and combined with the number prefix
                // in FrageUeberschrift.
                return "Die Anlagedauer zur Rentenversicherung beträgt voraussichtlich";
            }
        }

        /// <summary>
        /// Überschriftstext zur Sechsten Frage des RisikoklassenFinder 
        /// </summary>
        public static string FrageUeberschrift
        {
            get
            {
                // Example: "6. " followed by Fragetext; FuelleBipro does not write this combined
                // value, only its two parts separately.
                return FrageAnzeigenummer + Fragetext;
            }
        }

        /// <summary>
        /// Antwort-Angaben zum Element: RisikoklassenFinderFrageSechsErsteAuswahlmoeglichkeit 
        /// </summary>
        public static BT_SechsteFrageInfo ErsteAuswahlmoeglichkeit
        {
            get
            {
                // Each read builds a new object, so changes made to a returned instance are not
                // seen by later reads, by Alle or by Create.
                BT_SechsteFrageInfo result = new BT_SechsteFrageInfo();
                result.Ordnungsnummer = 1;
                // Yields "RisikoklassenFinderFrageSechsErsteAuswahlmoeglichkeit", the key that
                // Create, FuelleBipro and GetWert compare against.
                result.TechnischeID = BT_SechsteFrageInfo.FrageTechnischeID +"ErsteAuswahlmoeglichkeit";
                result.AntwortText = "weniger als 12 Jahre";
                // Copied into the Wert of the matching choice in FuelleBipro; the three choices
                // carry 1, 4 and 5 points.
                result.AntwortPunktezahl = 1;
                return result;
            }
        }

        /// <summary>
        /// Antwort-Angaben zum Element: RisikoklassenFinderFrageSechsZweiteAuswahlmoeglichkeit 
        /// </summary>
        public static BT_SechsteFrageInfo ZweiteAuswahlmoeglichkeit
        {
            get
            {
                BT_SechsteFrageInfo result = new BT_SechsteFrageInfo();
                result.Ordnungsnummer = 2;
                // Same pattern with the suffix ZweiteAuswahlmoeglichkeit; the three suffixes must
                // differ, because Create returns the first match and FuelleBipro tests the IDs in
                // order.
                result.TechnischeID = BT_SechsteFrageInfo.FrageTechnischeID + "ZweiteAuswahlmoeglichkeit";
                result.AntwortText = "12 bis 16 Jahre";
                result.AntwortPunktezahl = 4;
                return result;
            }
        }

        /// <summary>
        /// Antwort-Angaben zum Element: RisikoklassenFinderFrageSechsDritteAuswahlmoeglichkeit 
        /// </summary>
        public static BT_SechsteFrageInfo DritteAuswahlmoeglichkeit
        {
            get
            {
                BT_SechsteFrageInfo result = new BT_SechsteFrageInfo();
                result.Ordnungsnummer = 3;
                // Third suffix; together with the first two it gives the only keys Create accepts.
                result.TechnischeID = BT_SechsteFrageInfo.FrageTechnischeID + "DritteAuswahlmoeglichkeit";
                result.AntwortText = "mehr als 16 Jahre";
                result.AntwortPunktezahl = 5;
                return result;
            }
        }

        /// <summary>
        /// Liste aller Antwortmöglichkeiten liefern 
        /// </summary>
        public static IEnumerable<BT_SechsteFrageInfo> Alle()
        {
            // The order here decides which instance Create finds first and matches Ordnungsnummer
            // 1 to 3; every call yields three new instances because the properties build them on
            // access.
            yield return BT_SechsteFrageInfo.ErsteAuswahlmoeglichkeit;
            yield return BT_SechsteFrageInfo.ZweiteAuswahlmoeglichkeit;
            yield return BT_SechsteFrageInfo.DritteAuswahlmoeglichkeit;
        }

        /// <summary>
        /// Ordnungsnummer 
        /// </summary>
        public int Ordnungsnummer { get; set; }

        /// <summary>
        /// Technische ID 
        /// </summary>
        public string TechnischeID { get; set; }

        /// <summary>
        /// Anzeige-Text der Antwortmöglichkeit 
        /// </summary>
        public string AntwortText { get; set; }

        /// <summary>
        /// Punktewert der Antwortmöglichkeit 
        /// </summary>
        public int? AntwortPunktezahl { get; set; }

        /// <summary>
        /// Eine spezifizierte Info-Klasse finden 
        /// </summary>
        public static BT_SechsteFrageInfo Create(string _schluessel)
        {
            // A null key returns null before enumerating; an unknown key also ends as null via
            // FirstOrDefault, and FuelleBipro and GetWert both stop their answer handling on a
            // null result.
            if (_schluessel == null) return null;
            return BT_SechsteFrageInfo.Alle().FirstOrDefault(_info => _info.TechnischeID == _schluessel);
        }

        /// <summary>
        /// Löscht alle bisherigen Antworten zu dieser Frage und 
        /// setzt die angegebene Antwort als einzige auf den übergebenen Wert. 
        /// </summary>
        /// <param name="_schluessel">Technische Id</param>
        /// <param name="_person">zu bearbeitende Person</param>
        /// <param name="_wertBool">Antwortwert</param>
        public static void FuelleBipro(string _schluessel, BT_Person _person, bool? _wertBool)
        {
            // Without key, person or value nothing is created or changed; false still passes and
            // refreshes the question, only true touches the answer list.
            if (_schluessel == null) return;
            if (_person == null) return;
            if (!_wertBool.HasValue) return;
            // The person's first risk-finder entry is used, the same one the fifth question writes
            // into; if the getter returns none, a new one is added to ZusaetzlichePartnerdaten.
            DM.Zendelio.Leben.BT_RisikoklassenFinder risikoklassenFinder = _person.GetErsteRisikoklassenfinderdaten();
            if (risikoklassenFinder == null)
            {
                risikoklassenFinder = new DM.Zendelio.Leben.BT_RisikoklassenFinder();
                _person.ZusaetzlichePartnerdaten.Add(risikoklassenFinder);
            }
            // Read again after adding, so the code continues with whatever the getter now returns
            // as first entry instead of the local new object; the null test below covers a getter
            // that still yields none.
            risikoklassenFinder = _person.GetErsteRisikoklassenfinderdaten();
            if (risikoklassenFinder != null)
            {
                // Same find-or-create step for the first Fragenkomplex, labelled
                // "RisikoklassenFinder-Fragen" when new and read back the same way.
                SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex tempFragenkomplex = risikoklassenFinder.GetErstenFragekomplex();
                if (tempFragenkomplex == null)
                {
                    tempFragenkomplex = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex();
                    tempFragenkomplex.Bezeichnung = "RisikoklassenFinder-Fragen";
                    risikoklassenFinder.Fragenkomplex.Add(tempFragenkomplex);
                }
                tempFragenkomplex = risikoklassenFinder.GetErstenFragekomplex();
                if (tempFragenkomplex != null)
                {
                    // The key is resolved only after the containers exist, so an unknown key still
                    // leaves a new RisikoklassenFinder and Fragenkomplex on the person but adds no
                    // question.
                    BT_SechsteFrageInfo metaInfo = BT_SechsteFrageInfo.Create(_schluessel);
                    if (metaInfo != null)
                    {
                        // Looked up by the question ID rather than the answer key, so all three
                        // choices share one question object next to the other questions in the
                        // same Fragenkomplex.
                        SYRIVO.Net.DM.Zendelio.Allgemein.BT_FrageWertelisteMitGanzzahl tempFrage = tempFragenkomplex.GetFrageWertelisteMitGanzzahl(FrageTechnischeID);
                        if (tempFrage == null)
                        {
                            tempFrage = new SYRIVO.Net.DM.Zendelio.Allgemein.BT_FrageWertelisteMitGanzzahl();
                            tempFragenkomplex.Element.Add(tempFrage);
                        }
                        // Metadata is overwritten on every call that gets this far, so an existing
                        // question picks up the current ID, number, text and explanation.
                        tempFrage.TechnischeID = FrageTechnischeID;
                        tempFrage.FachlicheID = FrageTechnischeID;
                        tempFrage.Erlaeuterung = "Dies ist die sechste Frage zum RisikoklassenFinder: Geplante Anlagedauer";
                        tempFrage.Ordnungsnummer = FrageOrdnungsnummer;
                        tempFrage.FreitextErlaubt = false;
                        tempFrage.Anzeigenummer = FrageAnzeigenummer;
                        tempFrage.Text = Fragetext;

                        // Alle Auswahlmöglichkeiten neu anlegen
                        tempFrage.MoeglicherWert.Clear();
                        // The choice list is rebuilt from the static properties on each call and
                        // was cleared just before, so it holds exactly these three. Example for
                        // the first: ID ending in ErsteAuswahlmoeglichkeit, text "weniger als 12
                        // Jahre", Wert 1.
                        SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl tempAuswahl1 = new SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl()
                        {
                            TechnischeID = BT_SechsteFrageInfo.ErsteAuswahlmoeglichkeit.TechnischeID,
                            Text = BT_SechsteFrageInfo.ErsteAuswahlmoeglichkeit.AntwortText,
                            Wert = BT_SechsteFrageInfo.ErsteAuswahlmoeglichkeit.AntwortPunktezahl
                        };
                        tempFrage.MoeglicherWert.Add(tempAuswahl1);
                        SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl tempAuswahl2 = new SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl()
                        {
                            TechnischeID = BT_SechsteFrageInfo.ZweiteAuswahlmoeglichkeit.TechnischeID,
                            Text = BT_SechsteFrageInfo.ZweiteAuswahlmoeglichkeit.AntwortText,
                            Wert = BT_SechsteFrageInfo.ZweiteAuswahlmoeglichkeit.AntwortPunktezahl
                        };
                        tempFrage.MoeglicherWert.Add(tempAuswahl2);
                        SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl tempAuswahl3 = new SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl()
                        {
                            TechnischeID = BT_SechsteFrageInfo.DritteAuswahlmoeglichkeit.TechnischeID,
                            Text = BT_SechsteFrageInfo.DritteAuswahlmoeglichkeit.AntwortText,
                            Wert = BT_SechsteFrageInfo.DritteAuswahlmoeglichkeit.AntwortPunktezahl
                        };
                        tempFrage.MoeglicherWert.Add(tempAuswahl3);

                        // Created only when missing, so earlier answer entries remain in place
                        // across calls that pass false.
                        if (tempFrage.AntwortWertelisteMitGanzzahl == null)
                        {
                            tempFrage.AntwortWertelisteMitGanzzahl = new SYRIVO.Net.DM.Zendelio.Allgemein.BT_AntwortWertelisteMitGanzzahl();
                        }

                        // Only true replaces the answer: the list is cleared and the single choice
                        // whose ID equals the key is added, the same object also held in
                        // MoeglicherWert; false leaves the answer entries as they are.
                        if (_wertBool == true)
                        {
                            tempFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Clear();
                            // Create returns only one of the three known IDs, so exactly one
                            // branch matches. Example: a key ending in ZweiteAuswahlmoeglichkeit
                            // clears the list and adds tempAuswahl2 with Wert 4.
                            if (metaInfo.TechnischeID == tempAuswahl1.TechnischeID)
                            {
                                tempFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(tempAuswahl1);
                            }
                            else if (metaInfo.TechnischeID == tempAuswahl2.TechnischeID)
                            {
                                tempFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(tempAuswahl2);
                            }
                            else if (metaInfo.TechnischeID == tempAuswahl3.TechnischeID)
                            {
                                tempFrage.AntwortWertelisteMitGanzzahl.Listeneintrag.Add(tempAuswahl3);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Liefert den Antwort-Wert aus der BiPRO-Datenstruktur. 
        /// </summary>
        /// <param name="_schluessel">Technische Id</param>
        /// <param name="_person">betroffene Person</param>
        public static bool? GetWert(string _schluessel, BT_Person _person)
        {
            // Any missing input or level on the path returns null; unlike FuelleBipro, nothing is
            // created here.
            if (_schluessel == null) return null;
            if (_person == null) return null;
            BT_SechsteFrageInfo metaInfo = BT_SechsteFrageInfo.Create(_schluessel);
            if (metaInfo == null) return null;

            DM.Zendelio.Leben.BT_RisikoklassenFinder risikoklassenFinder = _person.GetErsteRisikoklassenfinderdaten();
            if (risikoklassenFinder == null) return null;
            SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex tempFragenkomplex = risikoklassenFinder.GetErstenFragekomplex();
            if (tempFragenkomplex == null) return null;
            SYRIVO.Net.DM.Zendelio.Allgemein.BT_FrageWertelisteMitGanzzahl tempFrageWertelisteMitGanzzahl = tempFragenkomplex.GetFrageWertelisteMitGanzzahl(FrageTechnischeID);
            if (tempFrageWertelisteMitGanzzahl == null) return null;

            SYRIVO.Net.DM.Zendelio.Allgemein.BT_AntwortWertelisteMitGanzzahl tempAntwortliste = tempFrageWertelisteMitGanzzahl.AntwortWertelisteMitGanzzahl;
            if (tempAntwortliste == null) return null;
            if (tempAntwortliste.Listeneintrag == null) return null;
            // Only the first entry counts; a true call to FuelleBipro leaves exactly one entry.
            SYRIVO.Net.DM.Zendelio.Allgemein.BT_TextMitGanzzahl erste = tempAntwortliste.Listeneintrag.FirstOrDefault();
            if (erste == null) return null;
            // True only when the stored answer is the requested choice; a different stored answer
            // yields null, not false. Example: stored Dritte, asked Erste gives null; asked Dritte
            // gives true.
            if (erste.TechnischeID == metaInfo.TechnischeID) return true;

            return null;
        }
    }
}
