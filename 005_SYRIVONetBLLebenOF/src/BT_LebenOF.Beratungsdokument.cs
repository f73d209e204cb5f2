/*
 * Builds the "Beendigung bestehender Versicherungen" section of the advisory form and writes
 * entered values back into the advisory data. AddBeendigungBestehenderVersicherungen reads the
 * stored BeratungBeendigungVersicherung answers. It shows the follow-up question only when
 * existing insurance was confirmed, and shows the disadvantage fields only when continuation was
 * answered "no". Values of hidden fields are cleared as it goes. The SetBeendigungVersicherung
 * overloads and SetBeendigungVersicherungText map a field key to the matching property, creating
 * the BeratungBeendigungVersicherung object on demand. The file also supplies static key lists for
 * the Zielplanung columns and turns contra reasons into checkbox fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Fügt den Bereich der "Beendigung bestehender Versicherungen".
        /// </summary>
        public void AddBeendigungBestehenderVersicherungen(BT_ErfassungsfeldInfo gruppe, BT_Partner person, bool fuerAntragReiter)
        {
            // Starts from the regular advisory data. For a legal person this is replaced by the
            // employer advisory data, so the same section reads and clears different stored
            // answers depending on the partner type.
            BT_Beratung beratungsdaten = Beratungsdaten;
            if (person is BT_JuristischePerson)
            {
                // OfType skips entries of other types, and FirstOrDefault gives null when no
                // employer advisory data exists. Every later access uses ?., so a null here hides
                // all dependent fields and skips every clearing step instead of throwing.
                beratungsdaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeber>().FirstOrDefault();
            }

            // The bold heading is added to the group before any question, so it is placed above
            // the whole section.
            BT_ErfassungsfeldInfo bestehendeVersicherungen = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("BeendigungBestehenderVersicherungen", "Beendigung bestehender Versicherungen");
            gruppe.Add(bestehendeVersicherungen);

            // The theme is inserted into the text of both questions below.
            string thema = BT_LebenOF.GetThemaDerBeratung(LebenProdukt);

            // A null, empty or blank theme is replaced with a visible placeholder. The question
            // then reads "Bestehen bereits Versicherungen zur <Thema nicht definiert>?" instead of
            // containing a gap.
            if (string.IsNullOrWhiteSpace(thema)) { thema = "<Thema nicht definiert>"; }

            // The first question gets no visibility mark here, so it is added as returned by the
            // factory method, whatever the stored answers are.
            BT_ErfassungsfeldInfo<bool?> bestehenBereitsVersicherungenEfi = GetBestehenBereitsVersicherungenEfi(thema);
            bestehenBereitsVersicherungenEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            BT_ErfassungsfeldInfo<bool?> sollenVersicherungenWeiterbestehenEfi = GetSollenVersicherungenWeiterbestehenEfi(thema);
            // Only an explicit true shows the follow-up question. A stored false, an unanswered
            // null or missing data all hide it.
            if (beratungsdaten?.BeratungBeendigungVersicherung?.BestehtBereitsVersicherung == true)
            {
                sollenVersicherungenWeiterbestehenEfi.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                // Hiding is done by setting the Unsichtbar mark; the field is still added to the
                // group at the end of this if/else.
                sollenVersicherungenWeiterbestehenEfi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clears a stale answer whenever the follow-up question is hidden. This step
                    // must come before the checks below: they all test
                    // SollVersicherungWeiterbestehen == false, so clearing it here also hides and
                    // clears every disadvantage field. Example: BestehtBereitsVersicherung = false
                    // with an old SollVersicherungWeiterbestehen = false becomes null here, and
                    // all disadvantage fields are then hidden and reset.
                    beratungsdaten.BeratungBeendigungVersicherung.SollVersicherungWeiterbestehen = null;
                }
            }
            sollenVersicherungenWeiterbestehenEfi.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // This heading groups the disadvantage fields that follow and uses the same visibility
            // rule as they do.
            BT_ErfassungsfeldInfo weiterNichtWeiterExpander = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("VersicherungenNichtWeiterbestehenNachteileBeachten", "Falls \"Nein\", sind die folgenden möglichen Nachteile zu beachten:");
            // Only an explicit "no" (false) shows the disadvantages. An unanswered null hides them
            // just like "yes".
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                weiterNichtWeiterExpander.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                weiterNichtWeiterExpander.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            gruppe.Add(weiterNichtWeiterExpander);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Abschlusskosten"
            BT_ErfassungsfeldInfo<bool?> efiNachteilAbschlusskosten = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilNeueAbschlusskosten", "Neue Abschlusskosten", false);
            // Each disadvantage checkbox follows the same pattern. It is visible only when
            // continuation was answered false; otherwise it is marked Unsichtbar and its stored
            // value is set to null, so a hidden box keeps no earlier answer.
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilAbschlusskosten.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilAbschlusskosten.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // The property cleared here must be the one the field key
                    // "NachteilNeueAbschlusskosten" writes to in SetBeendigungVersicherung;
                    // otherwise a hidden box would keep its value.
                    beratungsdaten.BeratungBeendigungVersicherung.NeueAbschlusskosten = null;
                }

            }
            // The field is added in both branches, so the order of fields in the group is fixed
            // regardless of visibility.
            efiNachteilAbschlusskosten.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Provisionskosten"
            BT_ErfassungsfeldInfo<bool?> efiNachteilProvisionskosten = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilNeueProvisionskosten", "Neue Provisionskosten", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilProvisionskosten.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilProvisionskosten.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clears the property that the key "NachteilNeueProvisionskosten" writes to in
                    // SetBeendigungVersicherung.
                    beratungsdaten.BeratungBeendigungVersicherung.NeueProvisionskosten = null;
                }
            }
            efiNachteilProvisionskosten.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Stornokosten"
            BT_ErfassungsfeldInfo<bool?> efiNachteilStornokosten = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilStornokosten", "Stornokosten", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilStornokosten.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilStornokosten.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clears the property that the key "NachteilStornokosten" writes to in
                    // SetBeendigungVersicherung.
                    beratungsdaten.BeratungBeendigungVersicherung.Stornokosten = null;
                }
            }
            efiNachteilStornokosten.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Verlust der Garantieverzinsung"
            BT_ErfassungsfeldInfo<bool?> efiNachteilVerlustGarantieverzinsung = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilVerlustGarantieverzinsung", "Verlust einer höheren Garantieverzinsung", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilVerlustGarantieverzinsung.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilVerlustGarantieverzinsung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // The key "NachteilVerlustGarantieverzinsung" maps to
                    // VerlustHoherGarantieverzinsung in SetBeendigungVersicherung; that property
                    // is the one reset here.
                    beratungsdaten.BeratungBeendigungVersicherung.VerlustHoherGarantieverzinsung = null;
                }
            }
            efiNachteilVerlustGarantieverzinsung.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Wegfall versicherter Risiken und Änderung wesentlicher Leistungsinhalte"
            BT_ErfassungsfeldInfo<bool?> efiNachteilWegfallVersicherterRisiken = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilWegfallVersicherterRisiken", "Wegfall versicherter Risiken und Änderung wesentlicher Leistungsinhalte", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilWegfallVersicherterRisiken.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilWegfallVersicherterRisiken.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clears the property that the key "NachteilWegfallVersicherterRisiken" writes
                    // to.
                    beratungsdaten.BeratungBeendigungVersicherung.WegfallVersicherterRisiken = null;
                }
            }
            efiNachteilWegfallVersicherterRisiken.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil neue Gesundheitsprüfung"
            BT_ErfassungsfeldInfo<bool?> efiNachteilNeueGesundheitspruefung = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilNeueGesundheitspruefung", "Neue Gesundheitsprüfung / Risikoeinstufung", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilNeueGesundheitspruefung.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilNeueGesundheitspruefung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clears the property that the key "NachteilNeueGesundheitspruefung" writes
                    // to.
                    beratungsdaten.BeratungBeendigungVersicherung.NeueGesundheitspruefung = null;
                }
            }
            efiNachteilNeueGesundheitspruefung.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil höherer Beitrag für die Risikoabdeckung"
            BT_ErfassungsfeldInfo<bool?> efiNachteilHoehererBeitrag = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilHoehererBeitrag", "Höherer Beitrag für die Risikoabdeckung", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)

            {
                efiNachteilHoehererBeitrag.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilHoehererBeitrag.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clears the property that the key "NachteilHoehererBeitrag" writes to.
                    beratungsdaten.BeratungBeendigungVersicherung.HoehererBeitrag = null;
                }
            }
            efiNachteilHoehererBeitrag.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Steuerliche Auswirkungen"
            BT_ErfassungsfeldInfo<bool?> efiNachteilSteuerlicheAuswirkungen = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilSteuerlicheAuswirkungen", "Steuerliche Auswirkungen", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilSteuerlicheAuswirkungen.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilSteuerlicheAuswirkungen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // The key "NachteilSteuerlicheAuswirkungen" maps to SteuerlicheAuswirkung
                    // (singular). That property is reset here.
                    beratungsdaten.BeratungBeendigungVersicherung.SteuerlicheAuswirkung = null;
                }
            }
            efiNachteilSteuerlicheAuswirkungen.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Nachteil Kv - teilweiser Verlust der Altersrückstellungen"
            BT_ErfassungsfeldInfo<bool?> efiNachteilKvVerlustAltersrueckstellungen = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("NachteilKvVerlustAltersrueckstellungen", "Bei Krankenversicherungen: Teilweiser Verlust der Altersrückstellungen", false);
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilKvVerlustAltersrueckstellungen.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilKvVerlustAltersrueckstellungen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // The key "NachteilKvVerlustAltersrueckstellungen" maps to
                    // KvVerlustAltersrueckstellung in SetBeendigungVersicherung.
                    beratungsdaten.BeratungBeendigungVersicherung.KvVerlustAltersrueckstellung = null;
                }
            }
            efiNachteilKvVerlustAltersrueckstellungen.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);

            // ++++++++++++++++++++++++++++++++++++++++++++
            // "Freie Eingabe"
            BT_ErfassungsfeldInfo<string> efiNachteilFreieEingabe = BT_ErfassungsfeldFabrik.InfoString("NachteilFreieEingabe", "Weitere Nachteile");
            if (beratungsdaten?.BeratungBeendigungVersicherung?.SollVersicherungWeiterbestehen == false)
            {
                efiNachteilFreieEingabe.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiNachteilFreieEingabe.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                if (beratungsdaten?.BeratungBeendigungVersicherung != null)
                {
                    // Clearing the text with null follows the same rule as the checkboxes: no
                    // hidden field keeps a value.
                    beratungsdaten.BeratungBeendigungVersicherung.NachteilFreieEingabe = null;
                }
            }
            efiNachteilFreieEingabe.AddTo(gruppe, person, GetWertBeratungObj, SetWertBeratungObj, false);
        }

        /// <summary>
        /// Liefert das <see cref="BT_ErfassungsfeldInfo(bool?)"/> für "Bestehen bereits Versicherungen?" (Beendigung bestehender Versicherung).
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> GetBestehenBereitsVersicherungenEfi(string beratungsThema)
        {
            // The key "BestehenBereitsVersicherungen" must match the case label in
            // SetBeendigungVersicherung, so the answer lands in BestehtBereitsVersicherung. That
            // property is what AddBeendigungBestehenderVersicherungen checks to show the follow-up
            // question. A new instance is returned on each call.
            return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "BestehenBereitsVersicherungen",
                    AnzeigeText = "Bestehen bereits Versicherungen zur " + beratungsThema + "?",
                    PflichtFeld = false,
                    UpdateNoetig = true
                };
        }

        /// <summary>
        /// Liefert das <see cref="BT_ErfassungsfeldInfo(bool?)"/> für "Sollen die Versicherungen weiterbestehen?" (Beendigung bestehender Versicherung).
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> GetSollenVersicherungenWeiterbestehenEfi(string beratungsThema)
        {
            // The key "SollenVersicherungenWeiterbestehen" maps to SollVersicherungWeiterbestehen.
            // All disadvantage fields depend on that value being exactly false.
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "SollenVersicherungenWeiterbestehen",
                AnzeigeText = "Sollen bestehende Versicherungen zur " + beratungsThema + " weiterbestehen?",
                PflichtFeld = false,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Liefert das <see cref="BT_ErfassungsfeldInfo.Schluessel"/> für "Fahrt zur Arbeit mit PKW von mehr als" (Berufliche Tätigkeit).
        /// </summary>
        public static string GetSchlueselFahrtZurArbeitMitPkwVonMehrAls()
        {
            // Returns the fixed key. GetZielplanungSpaltenSchluesselKostenOderKapital adds it only
            // when bereitsSprachGeaendert is false.
            return "FahrtZurArbeitMitPkwVonMehrAls";
        }

        /// <summary>
        /// liefert die Schlusselliste für den Bereich der Zielplanung
        /// </summary>
        public static string[] GetZielplanungSpaltenSchluessel()
        {
            // Returns the 14 base Zielplanung column keys as a new array on each call, so a caller
            // changing the array does not affect other calls.
            return new string[] { "Zielplanung.Jahre",
          "Zielplanung.Monate", "Zielplanung.Kosten", "Zielplanung.Einmalkapital", "Zielplanung.Beitrag",
          "Zielplanung.ZielplanungVersicherungsart", "Zielplanung.Rentenbezugsdauer", "Zielplanung.Rentenzahlabschnitt",
          "Zielplanung.Bezugsalter", "Zielplanung.AbRenteNach", "Zielplanung.Versicherungssteuerpflichtig",
          "Zielplanung.Versicherungsprozente", "Zielplanung.VersicherungssteuerDrucken", "Zielplanung.KostenInflation"};
        }

        /// <summary>
        /// liefert die Schlusselliste für den Bereich der Zielplanung für Kosten oder Kapital
        /// </summary>
        public static string[] GetZielplanungSpaltenSchluesselKostenOderKapital(bool bereitsSprachGeaendert)
        {
            // Copies the 14 base keys into a list so further keys can be appended in a fixed order
            // after them.
            List<string> result = new List<string>(BT_LebenOF.GetZielplanungSpaltenSchluessel());
            // The PKW key comes directly after the base keys and only when bereitsSprachGeaendert
            // is false.
            if (!bereitsSprachGeaendert)
            {
                result.Add(BT_LebenOF.GetSchlueselFahrtZurArbeitMitPkwVonMehrAls());
            }
            // The 22 keys from here on are always appended. Example: bereitsSprachGeaendert =
            // false gives 14 + 1 + 22 = 37 keys; true gives 36.
            result.Add(Schluessel.BeitragText);
            result.Add(Schluessel.Garantiezins);
            result.Add("Zielplanung.GarantiezinsLetzteLaufzeit");
            result.Add(Schluessel.Ueberschuss);
            result.Add("Zielplanung.UeberschussLetzteLaufzeit");
            result.Add(Schluessel.UEBERSCHUSS_SONDERARTEN);
            result.Add(Schluessel.UEBERSCHUSS_TATSAECHLICH);

            result.Add(BT_LebenOF.GetSchluesselBvGesamt());
            result.Add(BT_LebenOF.GetSchluesselRentenFaktor());
            result.Add(BT_LebenOF.GetSchluesselRenteMonatlich());
            result.Add("Zielplanung.RenteJaehrlichLetzteLaufzeit");

            result.Add(BT_LebenOF.GetSchluesselBvPmRente());
            result.Add(BT_LebenOF.GetSchluesselRenteMonatlichPmRente());

            result.Add(BT_LebenOF.GetSchluesselVsGarantie());
            result.Add(BT_LebenOF.GetSchluesselVsUeberschuss());
            result.Add(BT_LebenOF.GetSchluesselBvMitUeberschuss());

            result.Add(BT_LebenOF.GetSchluesselTod());
            result.Add(BT_LebenOF.GetSchluesselTodLetztenLaufzeit());

            result.Add(BT_LebenOF.GetSchluesselSchlussueberschuss());

            result.Add(BT_LebenOF.GetSchluesselBvRbExtraGarantiezins());
            result.Add(BT_LebenOF.GetSchluesselUeberschuesse());

            result.Add(BT_LebenOF.GetSchluesselKapitalabfindungmarktuebl());

            // The list is returned as a new array, in insertion order.
            return result.ToArray();
        }

        /// <summary>
        /// Setzt die "Beendigung bestehender Versicherungen"
        /// </summary>
        /// <param name="beratungsdaten">Zu setzende Beratungsdaten</param>
        public static void SetBeendigungVersicherung(string beratungVorkenntnisseFeldschluessel, object beratungVorkenntisseFeldwert, BT_Beratung beratungsdaten)
        {
            // The "as" casts sort the value: a bool ends up in the bool? variable, a string in the
            // string variable. Any other type, or null, leaves both variables null.
            bool? vKKenntnisseFeldwertBool = beratungVorkenntisseFeldwert as bool?;
            string vKKenntnisseFeldwertString = beratungVorkenntisseFeldwert as string;

            // With no advisory data there is nowhere to store a value. A real value (a non-null
            // bool or a non-blank string) throws ArgumentNullException. A null or blank value just
            // returns, so clearing a field on missing data is silent.
            if (beratungsdaten == null)
            {
                if (vKKenntnisseFeldwertBool != null || !string.IsNullOrWhiteSpace(vKKenntnisseFeldwertString))
                {
                    throw new ArgumentNullException("beratungsdaten", "SetBeendigungVersicherung benötigt gültige BiPRO-Beratungsdaten");
                }

                // Wenn im  Feld kein Wert steht, dann muss auch nichts neu angelegt werden
                return;
            }

            // The container object is created on demand. Once beratungsdaten is non-null, even a
            // key that matches no case below leaves an empty BeratungBeendigungVersicherung
            // behind.
            if (beratungsdaten.BeratungBeendigungVersicherung == null)
            {
                beratungsdaten.BeratungBeendigungVersicherung = new BT_BeratungBeendigungVersicherung();
            }

            BT_BeratungBeendigungVersicherung beratungDaten = beratungsdaten.BeratungBeendigungVersicherung;

            // Keys that match no case fall through to default and change nothing. Every case
            // assigns the bool? value, so a string passed through this overload never reaches a
            // property.
            switch (beratungVorkenntnisseFeldschluessel)
            {
                case "BestehenBereitsVersicherungen":
                    // A null value is assigned as is, which resets the answer to "not answered".
                    beratungDaten.BestehtBereitsVersicherung = vKKenntnisseFeldwertBool;
                    break;
                case "SollenVersicherungenWeiterbestehen":
                    // This is the value AddBeendigungBestehenderVersicherungen tests for false to
                    // show the disadvantage fields.
                    beratungDaten.SollVersicherungWeiterbestehen = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilHaftungArbeitgeber":
                    beratungDaten.HaftungArbeitgeber = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilNeueAbschlusskosten":
                    beratungDaten.NeueAbschlusskosten = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilNeueProvisionskosten":
                    beratungDaten.NeueProvisionskosten = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilStornokosten":
                    beratungDaten.Stornokosten = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilVerlustGarantieverzinsung":
                    beratungDaten.VerlustHoherGarantieverzinsung = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilWegfallVersicherterRisiken":
                    beratungDaten.WegfallVersicherterRisiken = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilNeueGesundheitspruefung":
                    beratungDaten.NeueGesundheitspruefung = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilHoehererBeitrag":
                    beratungDaten.HoehererBeitrag = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilSteuerlicheAuswirkungen":
                    beratungDaten.SteuerlicheAuswirkung = vKKenntnisseFeldwertBool;
                    break;
                case "NachteilKvVerlustAltersrueckstellungen":
                    beratungDaten.KvVerlustAltersrueckstellung = vKKenntnisseFeldwertBool;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Setzt den Wert im BiPRO-Feld (bool-Felder)
        /// </summary>
        /// <param name="efi">EFI mit neuem Wert des Erfassungsfeldes</param>
        /// <param name="beratungDaten">Beratungsdaten.</param>
        public static void SetWertBeendigungVersicherung(BT_ErfassungsfeldInfo efi, object beratungDaten)
        {
            // A value that is not a BT_Beratung becomes null. SetBeendigungVersicherung then
            // throws if the field holds a value and returns quietly if it does not.
            BT_Beratung beratung = beratungDaten as BT_Beratung;
            // Reads the field value as bool? through the DM interface extension.
            bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(efi);

            // Because wert is typed bool?, overload resolution picks the object-valued
            // SetBeendigungVersicherung, not the string overload.
            SetBeendigungVersicherung(efi.Schluessel, wert, beratung);
        }

        /// <summary>
        /// Setze TextWert in bipro-Beratungsdaten
        /// </summary>
        /// <param name="beratungVorkenntnisseFeldschluessel">Schlüssel des Feldes, aus denen der Wert geholt wurde</param>
        /// <param name="beratungVorkenntnisseFeldwert">Feldwert.</param>
        /// <param name="_beratung">Zu setzende BiPRO-Beratungs-Datenklasse.</param>
        public static void SetBeendigungVersicherung(string beratungVorkenntnisseFeldschluessel, string beratungVorkenntnisseFeldwert, BT_Beratung _beratung)
        {
            // Forwards text values to SetBeendigungVersicherungText. This overload is chosen
            // whenever the value is statically typed string, so text never goes through the
            // bool-only switch.
            SetBeendigungVersicherungText(beratungVorkenntnisseFeldschluessel, beratungVorkenntnisseFeldwert, _beratung);
        }

        /// <summary>
        /// Setzt die "Beendigung bestehender Versicherungen"
        /// </summary>
        /// <param name="beratungDaten">zu setzende Beratungsdaten</param>
        public static void SetBeendigungVersicherungText(string beratungVorkenntnisseFeldschluessel, string beratungVorkenntisseFeldwert, object beratungDaten)
        {
            // There is no null guard. The data must be a non-null BT_Beratung, otherwise the
            // access to BeratungBeendigungVersicherung on the next line throws.
            BT_Beratung bipro = beratungDaten as BT_Beratung;
            // As in the bool overload, the container is created on demand, even for keys that are
            // then ignored.
            if (bipro.BeratungBeendigungVersicherung == null)
            {
                BT_BeratungBeendigungVersicherung be = new BT_BeratungBeendigungVersicherung();
                bipro.BeratungBeendigungVersicherung = be;
            }
            BT_BeratungBeendigungVersicherung beratung = bipro.BeratungBeendigungVersicherung;

            // Only "NachteilFreieEingabe" is stored. Every other key is ignored, including the
            // checkbox keys.
            switch (beratungVorkenntnisseFeldschluessel)
            {
                case "NachteilFreieEingabe":
                    beratung.NachteilFreieEingabe = beratungVorkenntisseFeldwert;
                    break;
                default:
                    break;
            }
        }

        #region GründeMarkt 30.04.13
        /// <summary>
        /// Turns the contra reasons of the product into checkbox fields. Returns an empty list,
        /// never null, when the passed product or its main insurance is missing.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetAlleGruendeContraEfis(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            List<BT_ErfassungsfeldInfo> ret = new List<BT_ErfassungsfeldInfo>();
            if (_lebenProdukt == null) return ret;
            if (_lebenProdukt.GetHauptVersicherung() == null) return ret;

            // The contra evaluation is built from the current context (product, partners, BUZ
            // variants, tariff limits, user and module), not from the method parameters.
            SYRIVO.Net.BL.LebenBasis.Beratungsbogen.BT_BeratungsbogenCONTRA gruendeContraMarkt = new SYRIVO.Net.BL.LebenBasis.Beratungsbogen.BT_BeratungsbogenCONTRA(TAA, LebenProdukt, PartnerListe, IstRentenkompass, AlleBuzAuspraegungen,
                                                                TarifBegrenzungen, AktuellerBenutzer, GetModul(null));

            if (gruendeContraMarkt != null)
            {
                // Runs before ListeGruendeCONTRA is read; the loop below processes whatever that
                // list holds afterwards.
                gruendeContraMarkt.BestueckeBiPROMitGruendeCONTRA();
                if (gruendeContraMarkt.ListeGruendeCONTRA != null)
                {
                    // Null entries in the list are skipped by the check inside the loop.
                    foreach (SYRIVO.Net.BL.LebenBasis.Beratungsbogen.BT_BeratungsbogenGruendeCONTRABasis grundContra in gruendeContraMarkt.ListeGruendeCONTRA)
                    {
                        if (grundContra != null)
                        {
                            // Only reasons with SollZugesteuertWerden exactly true produce a
                            // field; null and false are treated the same.
                            if (grundContra.SollZugesteuertWerden == true)
                            {
                                BT_ErfassungsfeldInfo<bool?> efi = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel(grundContra.Schluessel, grundContra.GuiText);

                                // Zustimmung true gives a ticked box. Null and false both give an
                                // unticked one. StandardWert and Wert are always set to the same
                                // value.
                                if (grundContra.Zustimmung == true)
                                {
                                    efi.StandardWert = true;
                                    efi.Wert = true;
                                }
                                else
                                {
                                    efi.StandardWert = false;
                                    efi.Wert = false;
                                }

                                // Reasons with SollFestVorbelegtWerden exactly true also get the
                                // NurAnzeige mark; null counts as false.
                                if (grundContra.SollFestVorbelegtWerden == true)
                                {
                                    efi.AddKennzeichen((BT_Kennzeichen.NurAnzeige));
                                }

                                ret.Add(efi);
                            }
                        }
                    }
                }
            }
            // The returned fields keep the order of ListeGruendeCONTRA, minus skipped entries.
            return ret;
        }
        #endregion
    }
}
