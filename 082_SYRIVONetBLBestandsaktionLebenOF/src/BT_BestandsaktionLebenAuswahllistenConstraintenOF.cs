/*
 * Four static classes back the selection lists for a life portfolio action (Bestandsaktion)
 * attached to a business transaction. The lists cover the desired activity, the action type, the
 * product assignment and the reference action. The first three classes read and write the first
 * BT_BestandsaktionDaten entry found in daten.ZusaetzlicheGeschaeftsvorgangDaten, and their
 * FuelleBiPro creates and appends that entry when none exists yet. Create returns the stored value
 * as a string for the list, a Liefere method returns it as an enum with a fallback, and
 * Auswahlliste builds key/display pairs whose keys are the strings that FuelleBiPro parses back.
 * The Zuordnung and Referenzaktion classes each lazily create and keep their own static
 * BT_BestandsaktionLeben instance. Methods wrapped in try log any exception under
 * BT_LogBereich.OFML and then rethrow it.
 */
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Eintrag in der Auswahlliste 'Gewünschte Tätigkeit'.
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteGewuenschteTaetigkeit
    {
        #region Öffentliche Methoden

        /// <summary>
        /// Liefert die aus den Daten der Schnittstelle ermittelten Auswahltexte -> SPEZIELL - mit gesetztem Wert versehen.
        /// </summary>
        /// <param name="daten">Konkrete Instanz.</param>
        /// <returns>Ausgewählter Wert.</returns>
        public static object Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Takes the first entry of type BT_BestandsaktionDaten; if several exist, only
                    // the first is read, and null results when there is none.
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (bestandsaktionDaten != null)
                    {
                        if (bestandsaktionDaten.Bearbeitungskontext != null)
                        {
                            // The enum member name, e.g. "BearbeitungBestehenderAktion", is
                            // returned because it equals the key that Auswahlliste uses for that
                            // entry.
                            return bestandsaktionDaten.Bearbeitungskontext.Value.ToString();
                        }
                    }
                }
                // Reached when daten is null, no action data entry exists, or Bearbeitungskontext
                // is unset, so the caller gets an empty string rather than null.
                return string.Empty;
            }
            catch (Exception error)
            {
                // Any exception, for example from a null ZusaetzlicheGeschaeftsvorgangDaten, is
                // logged in the OFML area before it propagates to the caller.
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liefert den aus den Daten der Schnittstelle ermittelten Auswahlwert.
        /// </summary>
        /// <param name="daten">Konkrete Instanz.</param>
        /// <returns>Ausgewählter Wert als Enum.</returns>
        public static BT_ST_BestandsaktionBearbeitungskontext LiefereBearbeitungskontext(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (bestandsaktionDaten != null)
                    {
                        if (bestandsaktionDaten.Bearbeitungskontext != null)
                        {
                            // Unlike Create, the value is returned as the enum itself rather than
                            // as its name.
                            return bestandsaktionDaten.Bearbeitungskontext.Value;
                        }
                    }
                }
                // Fallback when no context is stored: the caller sees Neuerstellung, whereas
                // Create returns an empty string for the same data.
                return BT_ST_BestandsaktionBearbeitungskontext.Neuerstellung;
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Befüllt die BiPRO Schnittstelle mit den FeldValuen.
        /// </summary>
        /// <param name="wert">Enthält den in der Auswahliste gewählten Wert.</param>
        /// <param name="daten">Konkrete Instanz.</param>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                BT_ST_BestandsaktionBearbeitungskontext auswahlWert;

                // Null daten, an empty wert or a text that is not an enum member name leave the
                // data untouched without an error. Parsing ignores case, so "neuerstellung" yields
                // Neuerstellung, and Enum.TryParse also accepts a numeric string such as "2".
                if (daten != null && !string.IsNullOrEmpty(wert) && Enum.TryParse(wert, true, out auswahlWert))
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten; 

                    // On the first write the entry is created with only Bearbeitungskontext set
                    // and appended, so later reads and the other lists' writes find this same
                    // instance.
                    if(bestandsaktionDaten == null)
                    {
                        bestandsaktionDaten = new BT_BestandsaktionDaten() { Bearbeitungskontext = auswahlWert };
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestandsaktionDaten);  
                    }
                    else
                    {
                        // An existing entry is updated in place, which keeps its Aktionsart and
                        // Produktzuordnung as they were.
                        bestandsaktionDaten.Bearbeitungskontext = auswahlWert;
                    }
                }
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liste der möglichen Bestandsaktion Bearbeitungskontext.
        /// </summary>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            // The variable is typed as List, but a BT_List is created; the assignment compiles
            // only because BT_List derives from List.
            List<BT_AuswahlEintrag<string>> eintraege = new BT_List<BT_AuswahlEintrag<string>>();

            // Keys are enum member names so that Create's output preselects the matching entry and
            // FuelleBiPro can parse the chosen key back. Entries appear in the order they are
            // added here.
            eintraege.Add(new BT_AuswahlEintrag<string>(BT_ST_BestandsaktionBearbeitungskontext.Neuerstellung.ToString(), NeueAktionErstellenText));
            eintraege.Add(new BT_AuswahlEintrag<string>(BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion.ToString(), NeueAktionAusVorlageErstellenText));
            eintraege.Add(new BT_AuswahlEintrag<string>(BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion.ToString(), BestehendeAktionBearbeitenText));
            eintraege.Add(new BT_AuswahlEintrag<string>(BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion.ToString(), BestehendeAktionLoeschenText));

            return eintraege;
        }
        #endregion Öffentliche Methoden

        #region Konstanten

        /// <summary>
        /// Display texts shown next to each Bearbeitungskontext key; as public static readonly
        /// fields they can be read from other classes.
        /// </summary>
        public static readonly string NeueAktionErstellenText = "Neue Aktion erstellen";
        public static readonly string NeueAktionAusVorlageErstellenText = "Neue Aktion unter Verwendung einer bestehenden Aktion als Vorlage verwenden";
        public static readonly string BestehendeAktionBearbeitenText = "Bestehende Aktion bearbeiten"; 
        public static readonly string BestehendeAktionLoeschenText = "Bestehende Aktion löschen";
        #endregion Konstanten
    }


    /// <summary>
    /// Eintrag in der Auswahlliste 'Aktionsart'.
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteAktionsTyp
    {
        #region Öffentliche Methoden

        /// <summary>
        /// Liefert die aus den Daten der Schnittstelle ermittelten Auswahltexte -> SPEZIELL - mit gesetztem Wert versehen.
        /// </summary>
        /// <param name="daten">Konkrete Instanz.</param>
        /// <returns>Ausgewählter Wert.</returns>
        public static object Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (bestandsaktionDaten != null)
                    {
                        if (bestandsaktionDaten.Aktionsart != null)
                        {
                            // Returns the Aktionsart member name, matching the keys produced by
                            // Auswahlliste in this class.
                            return bestandsaktionDaten.Aktionsart.Value.ToString();
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary> 
        /// Liefert den aus den Daten der Schnittstelle ermittelten Auswahlwert.
        /// </summary>
        /// <param name="daten">Konkrete Instanz.</param>
        /// <returns>Ausgewählter Wert als Enum.</returns>
        public static BT_ST_BestandsaktionAktionsArt LiefereBestandsaktionAktionsArt(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (bestandsaktionDaten != null)
                    {
                        if (bestandsaktionDaten.Aktionsart != null)
                        {
                            return bestandsaktionDaten.Aktionsart.Value;
                        }
                    }
                }
                // Fallback when no action type is stored is MitAngebot, whereas Create returns an
                // empty string in that case.
                return BT_ST_BestandsaktionAktionsArt.MitAngebot;
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Befüllt die BiPRO Schnittstelle mit den FeldValuen.
        /// </summary>
        /// <param name="wert">Enthält den in der Auswahliste gewählten Wert.</param>
        /// <param name="daten">Konkrete Instanz.</param>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                BT_ST_BestandsaktionAktionsArt auswahlWert;

                // The guard matches the Bearbeitungskontext list: null daten, an empty wert or an
                // unparsable wert change nothing, and parsing ignores case.
                if (daten != null && !string.IsNullOrEmpty(wert) && Enum.TryParse(wert, true, out auswahlWert))
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;

                    if (bestandsaktionDaten == null)
                    {
                        // A newly created entry carries only Aktionsart, and document requests are
                        // not cleared on this path.
                        bestandsaktionDaten = new BT_BestandsaktionDaten() { Aktionsart = auswahlWert };
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestandsaktionDaten);
                    }
                    else
                    {
                        // Changing the action type discards the collected document requests. For
                        // example, with MitAngebot stored and wert "NurDatenblatt",
                        // daten.Dokumentanforderung is cleared. Choosing the same type again, or
                        // setting it for the first time on an existing entry whose Aktionsart is
                        // null, keeps them.
                        if (bestandsaktionDaten.Aktionsart != null)
                        {
                            if (bestandsaktionDaten.Aktionsart.Value != auswahlWert)
                            {
                                daten.Dokumentanforderung.Clear();
                            }
                        }
                        // Assigned after the comparison above, because the old value is needed to
                        // detect a change.
                        bestandsaktionDaten.Aktionsart = auswahlWert;
                    }
                }
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liste der möglichen Bestandsaktion Aktionsart.
        /// </summary>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            List<BT_AuswahlEintrag<string>> eintraege = new BT_List<BT_AuswahlEintrag<string>>();

            // Keys are member names of BT_BestandsaktionenLebenAktionsTyp, while FuelleBiPro
            // parses into BT_ST_BestandsaktionAktionsArt. A chosen key is therefore stored only if
            // that enum has a member of the same name, ignoring case, as it does for MitAngebot.
            eintraege.Add(new BT_AuswahlEintrag<string>(BT_BestandsaktionenLebenAktionsTyp.MitAngebot.ToString(), AnzeigeTextMitAngebot));
            eintraege.Add(new BT_AuswahlEintrag<string>(BT_BestandsaktionenLebenAktionsTyp.NurDatenblatt.ToString(), AnzeigeTextNurDatenblatt));
            return eintraege;
        }
        #endregion Öffentliche Methoden

        #region Konstanten

        /// <summary>
        /// Display texts for the two action types offered by Auswahlliste.
        /// </summary>
        public static readonly string AnzeigeTextMitAngebot = "Mit Angebot"; 
        public static readonly string AnzeigeTextNurDatenblatt = "Nur Datenblatt";
        #endregion Konstanten
    }

    /// <summary>
    /// Eintrag in der Auswahlliste 'Zuordnung'.
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteZuordnung
    {
        /// <summary>
        /// Backing field for the lazy getter below; being static, the instance is created on first
        /// access and then shared by every call in this class.
        /// </summary>
        private static BT_BestandsaktionLeben bestandsaktionLeben;
        /// <summary>
        /// Die BL für die Bestandsaktion Leben.
        /// </summary>
        public static BT_BestandsaktionLeben BestandsaktionLeben
        {
            get
            {
                // Creates the business logic object only on first use, so merely loading the class
                // does not construct it.
                if (bestandsaktionLeben == null)
                {
                    bestandsaktionLeben = new BT_BestandsaktionLeben();
                }
                return bestandsaktionLeben;
            }
        }

        #region Öffentliche Methoden

        /// <summary>
        /// Liefert die aus den Daten der Schnittstelle ermittelten Auswahltexte -> SPEZIELL - mit gesetztem Wert versehen.
        /// </summary>
        /// <param name="daten">Konkrete Instanz.</param>
        /// <returns>Ausgewählter Wert.</returns>
        public static string Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;
                    if (bestandsaktionDaten != null)
                    {
                        // The stored assignment is returned as it is; unlike the enum-based lists,
                        // there is no null check here and no empty-string substitution.
                        return bestandsaktionDaten.Produktzuordnung;
                    }
                }
                return string.Empty;
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }
      
        /// <summary>
        /// Befüllt die BiPRO Schnittstelle mit den FeldValuen.
        /// </summary>
        /// <param name="wert">Enthält den in der Auswahliste gewählten Wert.</param>
        /// <param name="daten">Konkrete Instanz.</param>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                // There is no parsing or check against Auswahlliste here: any non-empty string is
                // stored as the product assignment.
                if (daten != null && !string.IsNullOrEmpty(wert) )
                {
                    BT_BestandsaktionDaten bestandsaktionDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item is BT_BestandsaktionDaten).FirstOrDefault() as BT_BestandsaktionDaten;

                    if (bestandsaktionDaten == null)
                    {
                        // As in the other lists, the entry is created and appended on the first
                        // write and updated in place afterwards.
                        bestandsaktionDaten = new BT_BestandsaktionDaten() { Produktzuordnung = wert};
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestandsaktionDaten);
                    }
                    else
                    {
                        bestandsaktionDaten.Produktzuordnung = wert;
                    }
                }
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liste der möglichen Bestandsaktion Zuordnung.
        /// </summary>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            BT_List<BT_AuswahlEintrag<string>> eintraege = new BT_List<BT_AuswahlEintrag<string>>();

            // The choices come from the business logic object at call time, so the list reflects
            // whatever Zuordnungen returns; a null result yields an empty list.
            List<BT_BestandsaktionLebenProduktZuordnung> zuordnungen = BestandsaktionLeben.Zuordnungen();
            if (zuordnungen != null)
            {
                foreach (BT_BestandsaktionLebenProduktZuordnung item in zuordnungen)
                {
                    // Null items and items without Name or Anzeigename are skipped. The key is
                    // Name, which is what FuelleBiPro later stores and Create returns.
                    if (item != null && !string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(item.Anzeigename))
                    {
                        eintraege.Add(new BT_AuswahlEintrag<string>(item.Name, item.Anzeigename));
                    }
                }
            }
            return eintraege;
        }
        #endregion Öffentliche Methoden
    }

    /// <summary>
    /// Eintrag in der Auswahlliste Referenzaktion.
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteReferenzaktion
    {
        /// <summary>
        /// Backing field for the lazily created business logic object of this class; it is separate
        /// from the one held by the Zuordnung list.
        /// </summary>
        private static BT_BestandsaktionLeben bestandsaktionLeben;
        /// <summary>
        /// Die BL für die Bestandsaktion Leben.
        /// </summary>
        public static BT_BestandsaktionLeben BestandsaktionLeben
        {
            get
            {
                if (bestandsaktionLeben == null)
                {
                    bestandsaktionLeben = new BT_BestandsaktionLeben();
                }
                return bestandsaktionLeben;
            }
        }

        /// <summary>
        /// Liste der möglichen Referenzaktionen ohne produktive Aktionen.
        /// </summary>
        /// <param name="evradorBestandsaktion">Kennzeichen der Bestandsaktion.</param>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> AuswahllisteOhneProduktiveAktionenGefiltert(bool evradorBestandsaktion)
        {
            try
            {
                // Returns a new empty list on each call.
                return new BT_List<BT_AuswahlEintrag<string>>();
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liste der möglichen Referenzaktionen ohne produktive Aktionen.
        /// </summary>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> AuswahllisteOhneProduktiveAktionen()
        {
            try
            {
                return new BT_List<BT_AuswahlEintrag<string>>();
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liste der möglichen Referenzaktionen.
        /// </summary>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            try
            {
                return new BT_List<BT_AuswahlEintrag<string>>();
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Liste der möglichen Referenzaktionen.
        /// </summary>
        /// <param name="evradorBestandsaktion">Kennzeichen der Bestandsaktion.</param>
        /// <returns>Liste.</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(bool evradorBestandsaktion)
        {
            try
            {
                return new BT_List<BT_AuswahlEintrag<string>>();
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Generiert die Auswahllisteneinträge.
        /// </summary>
        /// <param name="bestandsaktionen">Bestandsaktionen.</param>
        /// <returns>Die Auswahllisteneinträge.</returns>
        private static BT_List<BT_AuswahlEintrag<string>> LiefereAuswahlEintraege(List<BT_BestandsaktionLebenAktion> bestandsaktionen)
        {
            // Turns actions into list entries keyed by UID, with the display text built by
            // GeneriereReferenzaktionAuswahlElementAnzeigeText.
            try
            {
                BT_List<BT_AuswahlEintrag<string>> auswahlEintraege = new BT_List<BT_AuswahlEintrag<string>>();

                if (bestandsaktionen != null)
                {
                    foreach (BT_BestandsaktionLebenAktion item in bestandsaktionen)
                    {
                        // Actions without a UID are skipped, since the UID is the key stored for a
                        // selection.
                        if (!string.IsNullOrEmpty(item.UID))
                        {
                            string ausgabe = string.Empty;

                            ausgabe = GeneriereReferenzaktionAuswahlElementAnzeigeText(item);

                            // Actions whose name and action number are both empty produce no text
                            // and are left out of the list.
                            if (!string.IsNullOrEmpty(ausgabe))
                            {
                                auswahlEintraege.Add(new BT_AuswahlEintrag<string>(item.UID, ausgabe));
                            }
                        }
                    }
                }
                return auswahlEintraege;
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }

        /// <summary>
        /// Generiert den Auswahllt anzeigenamen.
        /// </summary>
        /// <param name="bestandsaktion">Bestandsaktion.</param>
        /// <returns>Der Anzeigename.</returns>
        private static string GeneriereReferenzaktionAuswahlElementAnzeigeText(BT_BestandsaktionLebenAktion bestandsaktion)
        {
            // Joins the non-empty parts with " - " in the order name, action number, client. For
            // example, Name "Vorlage", Aktionsnummer "42" and Auftraggeber "Zentrale" give
            // "Vorlage - 42 - Zentrale", and an empty Name with Aktionsnummer "42" gives "42".
            try
            {
                string ausgabeText = string.Empty;
                // Without an action or without a UID the text stays empty, so
                // LiefereAuswahlEintraege drops the entry.
                if (bestandsaktion != null && !string.IsNullOrEmpty(bestandsaktion.UID))
                {
                    if (!string.IsNullOrEmpty(bestandsaktion.Name))
                    {
                        ausgabeText = bestandsaktion.Name;
                    }
                    if (!string.IsNullOrEmpty(bestandsaktion.Aktionsnummer))
                    {
                        // The separator is added only when a name already precedes the number, so
                        // the text never starts with " - ".
                        if (!string.IsNullOrEmpty(ausgabeText))
                        {
                            ausgabeText = ausgabeText + " - "  + bestandsaktion.Aktionsnummer;
                        }
                        else
                        {
                            ausgabeText = bestandsaktion.Aktionsnummer;
                        }
                    }
                    // The client alone never forms a text: it is appended only when a name or an
                    // action number is present, so an action with only Auftraggeber set yields an
                    // empty string.
                    if (!string.IsNullOrEmpty(bestandsaktion.Auftraggeber) && !string.IsNullOrEmpty(ausgabeText))
                    {
                        ausgabeText = ausgabeText + " - " +  bestandsaktion.Auftraggeber;
                    }
                }
                return ausgabeText;
            }
            catch (Exception error)
            {
                Log4BT.Fehler(BT_LogBereich.OFML, error);
                throw error;
            }
        }
    }
}
