/*
 * Turns entry-field descriptions into read-only display form and builds two-column print tables
 * from them. alleFelderSperren marks a field display-only and walks its children recursively. It
 * merges composite fields (salutation and name, street and number, postcode and place, country
 * with postcode and place) into one text, and returns a new string label for a date field.
 * SetWertProdukt and GetWertProdukt route the key "VersBeginn" to the start date of the sales
 * products in TAA. ErzeugeTabellenzeilen walks a field list depth-first, formats each value as
 * text, drops or relabels fields by caption, and emits rows through ErzeugeTabellenzeile while
 * sharing one row counter passed by ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, Basis.IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Sperrt alle Eingabefelder, die in der Erfassungsliste gefunden werden
        /// </summary>
        private BT_ErfassungsfeldInfo<string> alleFelderSperren(BT_ErfassungsfeldInfo _efi)
        {
            // Stays null unless a non-group field holds a date. The parent replaces a child only
            // when a non-null result comes back, so all other changes are made in place on _efi.
            BT_ErfassungsfeldInfo<string> ergEfi = null;


            #region zuerst wird geprüft, ob die Daten als Label gesetzt werden sollen
            // Added before the date copy below takes over Kennzeichen, so the returned copy
            // carries the display-only mark as well.
            _efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            // für alle Felder & bei einem Datum wird nur das Datum angezeigt
            if (!_efi.Schluessel.Contains("Gruppe"))
            {

                // A field with a date value is not changed further here; a string label with the
                // formatted date is built in its place.
                DateTime? datum = _efi.WertDatum();

                if (datum != null)
                {
                    // Datum
                    ergEfi = new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = _efi.Schluessel,
                            AnzeigeText = _efi.AnzeigeText,
                            Kennzeichen = _efi.Kennzeichen,
                            PflichtFeld = _efi.PflichtFeld
                        };

                    // ToShortDateString follows the current culture's short date pattern, unlike
                    // the fixed "dd.MM.yyyy" used for table rows further down.
                    ergEfi.SetWert(((DateTime)datum).ToShortDateString(), false);

                }
                else
                {
                    // Only string fields carry a selection list. The stored key is replaced by the
                    // matching entry's display text and the list is dropped, so the label shows
                    // plain text; without a match, value and list stay as they were.
                    if (_efi is BT_ErfassungsfeldInfo<string>)
                    {
                        // danach suche nach Anzeigetext eines Schluessels in allen Itemlisten
                        string neuerText = HoleAnzeigetextAusAuswahlliste(_efi);
                        if (!string.IsNullOrEmpty(neuerText))
                        {
                            // auswahlliste ohne Einträge
                            ((BT_ErfassungsfeldInfo<string>)_efi).AuswahlListe = null;
                            _efi.SetWert(neuerText, false);
                        }
                    }

                    // Runs after the selection lookup, so for the composite types below the
                    // field's own value is overwritten by the merged child texts.
                    switch (_efi.Typ)
                    {
                        case BT_Typ.AnredeTitel:
                            // kindInfos: 0=Anrede; 1=Name
                            if (_efi.KindInfos.Count <= 0) { _efi.KindInfos = null; break; }

                            string ergText = string.Empty;
                            // The first child's value is compared with the enum names through
                            // ToString. An unknown salutation adds no text and only breaks into an
                            // attached debugger.
                            var anredeWert = _efi.KindInfos[0].WertText();
                            if (!string.IsNullOrEmpty(anredeWert))
                            {
                                if (anredeWert == BT_ST_Anredeschluessel.Herr_1.ToString())
                                {
                                    ergText += "Herr ";
                                }
                                else if (anredeWert == BT_ST_Anredeschluessel.Frau_2.ToString())
                                {
                                    ergText += "Frau ";
                                }
                                else if (anredeWert == BT_ST_Anredeschluessel.HerrUndFrau_4.ToString())
                                {
                                    ergText += "Herr und Frau ";
                                }
                                else if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
                            }

                            // zweites Element in KindInfo ist der Name
                            if (_efi.KindInfos.Count > 1)
                            {
                                // For example "Frau " plus a name gives "Frau Name". Without a
                                // name the trailing space is removed by Trim, so only "Frau"
                                // remains.
                                ergText += _efi.KindInfos[1].WertText() ?? string.Empty;
                            }

                            _efi.SetWert(ergText.Trim(), false);

                            // Children are removed after merging so they are not rendered a second
                            // time next to the combined text.
                            _efi.KindInfos = null;
                            break;

                        case BT_Typ.StrasseHausnummer:
                            // Only exactly two children are merged. With any other count the field
                            // keeps its children, and they are not turned into labels here.
                            if (_efi.KindInfos.Count != 2) { break; }

                            // For example "Hauptstr." and "5" give "Hauptstr. 5"; an empty house
                            // number leaves a trailing space that Trim removes.
                            var ergStr = _efi.KindInfos[0].WertText() + " " + _efi.KindInfos[1].WertText();
                            _efi.SetWert(ergStr.Trim(), false);
                            _efi.KindInfos = null;

                            break;

                        case BT_Typ.PlzOrt:
                            // Same merge for postcode and place; with fewer or more than two
                            // children, nothing is merged.
                            if (_efi.KindInfos.Count != 2) { break; }
                            var pfText = _efi.KindInfos[0].WertText() + " " + _efi.KindInfos[1].WertText();
                            _efi.SetWert(pfText.Trim(), false);
                            _efi.KindInfos = null;
                            break;

                        case BT_Typ.LandPlzOrt:
                            // Ergänze Euro an Text
                            if (_efi.KindInfos.Count != 3) { break; }

                            // The country child's display text comes from its selection list and
                            // is an empty string when no entry matches.
                            string erg1 = HoleAnzeigetextAusAuswahlliste(_efi.KindInfos[0]);
                            if (erg1.Contains("- "))
                            {
                                // Keeps the text up to one character past the first "-" (IndexOf
                                // looks for "-" alone), so "X - Land" becomes "X - ".
                                erg1 = erg1.Remove(erg1.IndexOf("-") + 2);
                            }
                            // Repeats until no double space is left, so "a    b" becomes "a b". It
                            // applies only to the country part, before postcode and place are
                            // appended.
                            while (erg1.Contains("  "))
                            {
                                erg1 = erg1.Replace("  ", " ");
                            }

                            erg1 += " " + _efi.KindInfos[1].WertText() + " " + _efi.KindInfos[2].WertText();

                            _efi.SetWert(erg1.Trim(), false);
                            _efi.KindInfos = null;
                            break;

                        default:
                            // alle im Kind enthaltenen Inhalte sperren
                            foreach (var efi in _efi.KindInfos.ToList())
                            {
                                // The recursive call returns non-null only for a date child, whose
                                // new label replaces it; every other child has already been
                                // converted in place.
                                BT_ErfassungsfeldInfo<string> kindAlsLabel = alleFelderSperren(efi);
                                if (kindAlsLabel != null)
                                {
                                    int index = _efi.KindInfos.IndexOf(efi);
                                    if (index >= 0) { _efi.KindInfos[index] = kindAlsLabel; }
                                }
                            }
                            break;
                    }
                }

                // Non-group fields become left-aligned labels with the key suffix "_alsLabel".
                // Group fields keep their type and key, and only their children are converted.
                _efi.Typ = BT_Typ.LabelLinks;
                _efi.Schluessel += "_alsLabel";
            }
            else
            {
                // Gruppe
                // alle im Kind enthaltenen Inhalte sperren
                foreach (var efi in _efi.KindInfos.ToList())
                {
                    BT_ErfassungsfeldInfo<string> kindAlsLabel = alleFelderSperren(efi);
                    if (kindAlsLabel != null)
                    {
                        int index = _efi.KindInfos.IndexOf(efi);
                        if (index >= 0) { _efi.KindInfos[index] = kindAlsLabel; }
                    }
                }
            }
            #endregion



            #region dann wird für Felder, die als Label gesetzt werden sollen, das Label erzeugt
            // The date copy gets the same label type and key suffix as the original received
            // above, so it can stand in for it in the parent's list.
            if (ergEfi != null)
            {
                ergEfi.Typ = BT_Typ.LabelLinks;
                ergEfi.Schluessel += "_alsLabel";
            }
            #endregion
            return ergEfi;
        }

        /// <summary>
        /// durchsucht die BT_ErfassungsfeldInfo-Auswahlliste nach einem Schlüssel und gibt den dazugehörigen Anzeigetext zurück
        /// </summary>
        private string HoleAnzeigetextAusAuswahlliste(BT_ErfassungsfeldInfo _efi)
        {
            // The result is never null: it is empty for a non-string field, a missing list, an
            // empty value or no matching entry.
            string ergText = string.Empty;

            if (_efi is BT_ErfassungsfeldInfo<string>)
            {
                List<BT_AuswahlEintrag<string>> auswahlListe = ((BT_ErfassungsfeldInfo<string>)_efi).AuswahlListe;
                if ((auswahlListe != null) && (!string.IsNullOrEmpty(_efi.WertText())))
                {

                    // welches Item ist "selected"
                    BT_AuswahlEintrag<string> item =
                        auswahlListe.FirstOrDefault(_a => _a.Schluessel == _efi.WertText());
                    // Entry keys are compared with the current value by string equality; among
                    // duplicates the first entry wins.
                    if (item != null) { ergText = item.Wert; }
                }
            }

            return ergText;
        }

        public void SetWertProduktObj(BT_ErfassungsfeldInfo _erfassungInfo, Object _krankenProdukt)
        {
            // The as-cast yields null for any other object type; the SetWertProdukt body in this
            // class reads only the key and the field value.
            BT_KrankenProdukt krankenProdukt = _krankenProdukt as BT_KrankenProdukt;

            SetWertProdukt(_erfassungInfo, krankenProdukt);
        }

        /// <summary>
        /// Setze den Wert
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_krankenProdukt"></param>
        public virtual void SetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _krankenProdukt)
        {
            string schluessel = _erfassungInfo.Schluessel;

            // Only "VersBeginn" is handled here; any other key does nothing unless an override
            // handles it.
            switch (schluessel)
            {
                case "VersBeginn":
                    DateTime? datum = _erfassungInfo.WertDatum();

                    // The same start date, null included, is written to every health product of
                    // every sales product and to the sales product itself, keeping them all
                    // aligned.
                    foreach (BT_Verkaufsprodukt verkaufsprodukt in TAA.Verkaufsprodukt)
                    {
                        foreach (BT_KrankenProdukt krankProd in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                        {
                            krankProd.SetBeginn(datum);
                        }

                        verkaufsprodukt.Beginn_DateTime = datum;
                    }

                    break;
            }
        }

        /// <summary>
        /// Hole den Wert.
        /// </summary>
        /// <param name="_erfassungsfeldInfo"></param>
        /// <param name="_produkt">BT_KrankenProdukt</param>
        /// <returns></returns>
        public object GetWertProduktObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, Object _produkt)
        {
            // The as-cast yields null for any other object type; GetWertProdukt accepts a null
            // product.
            BT_KrankenProdukt krankenProdukt = _produkt as BT_KrankenProdukt;

            return GetWertProdukt(_erfassungsfeldInfo, krankenProdukt);
        }

        public virtual object GetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt)
        {
            string schluessel = _erfassungInfo.Schluessel;
            if (_produkt != null)
            {
                // Called for every key whenever a product is given, before the key is examined.
                _produkt.GetVersichertePerson(PartnerListe);
            }

            switch (schluessel)
            {
                case "VersBeginn":
                    // Because SetWertProdukt writes the same date to all sales products, the first
                    // one stands for all of them. The product's own date is used only when the
                    // list itself is null.
                    if (TAA.Verkaufsprodukt != null)
                        return TAA.Verkaufsprodukt.FirstOrDefault().Beginn_DateTime;
                    else
                        return _produkt?.Beginn_DateTime;
            }
            // Keys that are not handled yield null.
            return null;
        }

        /// <summary>
        /// erstellt die Tabellenueberschrift für den Ausdruck
        /// </summary>
        /// <param name="tabellenName"></param>
        /// <param name="ueberschrift"></param>
        /// <param name="spaltenueberschriften"></param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo ErzeugeTabelle(string tabellenName, string ueberschrift, string[] spaltenueberschriften)
        {
            // The table's key is "Tabelle" plus the name, and the heading becomes its caption.
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt(ueberschrift, "Tabelle" + tabellenName);
            erfassungsfeldInfo.Typ = BT_Typ.Tabelle;

            // A heading row is added only if at least one column heading is non-empty. All
            // headings, empty ones included, then become labels so the column count stays the
            // same.
            if (spaltenueberschriften.Any(s => !string.IsNullOrEmpty(s)))
            {
                var tableHeader = BT_LebenEfiFactory.TabellenUeberschriftEfi;
                erfassungsfeldInfo.Add(tableHeader);

                // Inhalt der Tabellenüberschrift prüfen
                int i = -1;
                foreach (var spaltenUeberschrift in spaltenueberschriften)
                {
                    // The counter starts at -1, so the header keys are "UeberschriftSpalte0",
                    // "UeberschriftSpalte1" and so on.
                    i += 1;

                    BT_ErfassungsfeldInfo<string> header = BT_ErfassungsfeldFabrik.InfoString(
                        "UeberschriftSpalte" + i,
                        spaltenUeberschrift);
                    header.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    header.Typ = BT_Typ.LabelLinks;
                    tableHeader.Add(header);
                }
            }

            return erfassungsfeldInfo;
        }


        /// <summary>
        /// erstellt die Tabellenzeile für den Ausdruck
        /// </summary>
        /// <param name="zeilenIndex">Bezeichnung der Zeile (zur Zeit ist es der Index)</param>
        /// <param name="anzeigeStrings">Inhalte der Zeilenspalten</param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo ErzeugeTabellenzeile(int zeilenIndex, string[] anzeigeStrings)
        {
            // The row index serves as both caption and key, for example "zeile7".
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile" + zeilenIndex, "zeile" + zeilenIndex);
            erfassungsfeldInfo.Typ = BT_Typ.TabelleZeile;

            int i = -1;
            foreach (var anzeigeText in anzeigeStrings)
            {
                i += 1;

                // The key joins row index and column index as text; row 7, column 1 gives
                // "Zeile71". ErzeugeTabellenzeilen later checks for this "Zeile" prefix.
                BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = anzeigeText,
                    Schluessel = "Zeile" + zeilenIndex + i
                };
                // The caption is copied into the value so the printed cell shows the text.
                efi.Wert = efi.AnzeigeText;
                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                // Only in two-column rows is the second (value) column printed bold; other column
                // counts get no bold cell.
                if (anzeigeStrings.Length == 2 && i == 1)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                }

                efi.AddTo(erfassungsfeldInfo);
            }
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// verarbeitet eine ANTRAG-LOGIK-ErfassungsfeldInfoListe in Tabellenzeilen
        /// </summary>
        /// <param name="zeilenIndex">Beginn- Index; danach ist er um die Anzahl erzeugter Zeilen höher</param>
        /// <param name="efiListe"></param>
        public List<BT_ErfassungsfeldInfo> ErzeugeTabellenzeilen(ref int zeilenIndex, List<BT_ErfassungsfeldInfo> efiListe)
        {
            var tabellenzeileListe = new List<BT_ErfassungsfeldInfo>();

            foreach (BT_ErfassungsfeldInfo efi in efiListe)
            {

                // Containers and the "Hinweis" field are skipped together with their children.
                // Every other field is recursed into at the end of the loop body, unless a
                // continue below ends the iteration first.
                if (efi.Typ != BT_Typ.Container && efi.Schluessel != "Hinweis")
                {
                    // Incremented before the row is built, so the first row gets the start value
                    // plus one. Fields later dropped by continue still use up a number.
                    zeilenIndex += 1;

                    #region Feldinhalt as Text formatieren
                    string feldinhaltText = "";
                    // Formats by priority: date, text, bool, decimal, whole number; the first kind
                    // that is non-null wins.
                    if (efi.HatWert())
                    {
                        if (BT_DMSchnittstelleErweiterungen.WertDatum(efi) != null)
                        {
                            DateTime? datum = BT_DMSchnittstelleErweiterungen.WertDatum(efi);
                            if (datum != null)
                            {
                                feldinhaltText = ((DateTime) datum).ToString("dd.MM.yyyy");
                            }
                        }
                        else if (BT_DMSchnittstelleErweiterungen.WertText(efi) != null)
                        {
                            feldinhaltText = BT_DMSchnittstelleErweiterungen.WertText(efi);
                            // Text is cut at its last underscore, so "Wert_X" becomes "Wert"; a
                            // text without "_" stays unchanged.
                            int suffixIndex = feldinhaltText.LastIndexOf("_", StringComparison.Ordinal);
                            if (suffixIndex != -1) // Suffix gefunden
                            {
                                feldinhaltText = feldinhaltText.Substring(0, suffixIndex);
                            }
                        }
                        else if (BT_DMSchnittstelleErweiterungen.WertBool(efi) != null)
                        {
                            // The words "Ja" and "Nein" produced here are what the caption checks
                            // below compare against.
                            feldinhaltText = BT_DMSchnittstelleErweiterungen.WertBool(efi) == true ? "Ja" : "Nein";
                        }
                        else if (BT_DMSchnittstelleErweiterungen.WertDezimal(efi) != null)
                        {
                            feldinhaltText = (BT_DMSchnittstelleErweiterungen.WertDezimal(efi)).ToString();
                        }
                        else if (BT_DMSchnittstelleErweiterungen.WertZahl(efi) != null)
                        {
                            feldinhaltText = (BT_DMSchnittstelleErweiterungen.WertZahl(efi)).ToString();
                        }
                    }
                    #endregion

                    // Beginn Tabellenerstellung

                    // A field without a caption, such as the phone type, gives no row of its own.
                    if (efi.KindInfos.Count == 0 && efi.AnzeigeText != null)
                    {
                        #region Wert ohne Subwerte
                        // Enum.TryParse accepts an enum name or a numeric string. On success, the
                        // shown text is replaced by the nationality text for that country.
                        if (efi.AnzeigeText.Contains("Staatsangehörigkeit")
                            && Enum.TryParse(efi.GetWert()?.ToString(), out BT_ST_Laenderkennzeichen result))
                        {
                            feldinhaltText = Basis.BT_EnumToString.Staatsangehoerigkeit(result);
                        }

                        // With "Nein" the field and its children are dropped. With "Ja" a question
                        // row is printed with the option caption as the answer. Any other value
                        // prints no row, but the children are still processed.
                        if ((efi.AnzeigeText.Contains("Mich selbst")) || (efi.AnzeigeText.Contains("Nur meine Familie")))
                        {
                            if (feldinhaltText == "Nein")
                            {
                                continue;
                            }
                            if (feldinhaltText == "Ja")
                            {
                                feldinhaltText = efi.AnzeigeText;
                                // The caption is overwritten on the input field itself, so any
                                // later pass over the same list sees the new caption.
                                efi.AnzeigeText = "Wen möchten Sie versichern?";
                                tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                                {
                                    efi.AnzeigeText,
                                    feldinhaltText
                                }));
                            }
                        }
                        else if ((efi.AnzeigeText.StartsWith("Geburtsdatum"))
                                 && (feldinhaltText == "" || feldinhaltText == "Geburtsdatum"))
                        {
                            continue;
                        }
                        else if ((efi.AnzeigeText == "(Ehe-)partner") || (efi.AnzeigeText == "Kind"))
                        {

                            // For partner or child, an empty value drops the field. "Ja" prints a
                            // relationship row, and "Nein" prints nothing while its children are
                            // still processed.
                            if (feldinhaltText == "")
                            {
                                continue;
                            }
                            if (feldinhaltText == "Ja")
                            {
                                feldinhaltText = efi.AnzeigeText;
                                efi.AnzeigeText = "Beziehung zum Versicherungsnehmer ";
                                tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                                {
                                    efi.AnzeigeText,
                                    feldinhaltText
                                }));
                            }
                        }

                        else if ((efi.AnzeigeText.Contains("wiederhol"))
                                 || (efi.AnzeigeText.Contains("ermitteln"))
                                 || (efi.AnzeigeText.Contains("Für einen Online-Abschluss "))
                                 || (efi.AnzeigeText.Contains("Die eingegebene "))
                                 || (efi.AnzeigeText.Contains("Für versicherte Personen, die "))
                                 || (efi.AnzeigeText.Contains("IBAN erzeugen"))
                                 || (efi.AnzeigeText == "Person")
                                 || (efi.AnzeigeText == "Beziehung zum Versicherungsnehmer")
                                 || (efi.AnzeigeText.Contains("Die in der IBAN "))
                                 || (efi.AnzeigeText.Contains("BiPRO")))
                        {
                            continue;
                        }
                        else
                        {
                            if (efi.AnzeigeText.Contains("Anrede"))
                            {
                                // The spacer row takes the current number and the post-increment
                                // moves the counter on, so the salutation row that follows gets
                                // the next number.
                                tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex++, new[]
                                {
                                    "",
                                    ""
                                }));
                            }

                            // When a field whose key starts with "Zeile" shows its own caption as
                            // its value, it is relabelled "Geburtsdatum".
                            if ((efi.AnzeigeText == feldinhaltText) && (efi.Schluessel.StartsWith("Zeile")))
                            {
                                efi.AnzeigeText = "Geburtsdatum";
                            }

                            if (efi.AnzeigeText == "IBAN")
                            {
                                // The value is split into groups of four, e.g. 22 characters give
                                // "DE12 3456 7890 1234 5678 90"; a shorter or empty text is grouped
                                // the same way.
                                string ibanNeu = Regex.Replace(feldinhaltText, ".{4}(?!$)", "$0 ");
                                tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                                {
                                    efi.AnzeigeText,
                                    ibanNeu
                                }));
                            }
                            else
                            {

                                tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                                {
                                    efi.AnzeigeText,
                                    feldinhaltText
                                }));
                            }

                        }

                        #endregion
                    }
                    else
                    {
                        #region Wert mit Subwerten
                        // A field with children gets its own row only for IBAN, the insured
                        // person's birth date and the account number. For any other caption only
                        // the rows of its children are printed.
                        if (efi.AnzeigeText == "IBAN")
                        {
                            // Same grouping into blocks of four as for the IBAN field without
                            // children.
                            string ibanNeu = Regex.Replace(feldinhaltText, ".{4}(?!$)", "$0 ");
                            tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                            {
                                efi.AnzeigeText,
                                ibanNeu
                            }));
                        }
                        else if (efi.AnzeigeText == "Geburtsdatum der zu versichernden Person")
                        {
                            tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                            {
                                efi.AnzeigeText,
                                feldinhaltText
                            }));
                        }
                        else if (efi.AnzeigeText == "Kontonummer")
                        {
                            tabellenzeileListe.Add(this.ErzeugeTabellenzeile(zeilenIndex, new[]
                            {
                                efi.AnzeigeText,
                                feldinhaltText
                            }));
                        }

                        #endregion
                    }

                    // einen eventuellen Subwert verarbeiten
                    tabellenzeileListe.AddRange(this.ErzeugeTabellenzeilen(ref zeilenIndex, efi.KindInfos));
                }

            }

            // Rows come back depth-first, each parent row ahead of its children's rows. The ref
            // counter is left at the last number used, so the caller can continue from there.
            return tabellenzeileListe;
        }
    }
}
