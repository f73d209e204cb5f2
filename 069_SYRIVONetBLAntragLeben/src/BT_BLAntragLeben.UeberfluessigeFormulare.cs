namespace SYRIVO.Net.BL.AntragLeben
{
    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.Compass;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;

    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        private void PrueftUndLoeschtUeberfluessigTaetigkeitEinkommenFormular(List<item> _nav, string _vpname)
        {
            BT_Person vpAlsPerson = null;
            var gliederungVp = this.LiefereVPundFormulareFuerVP(_vpname, out vpAlsPerson);

            //POST Workaround, da das erste Formular in der Navigation, das über fach_source als TemplateFile gespeichert wird nicht richtig den Fragenkomplex enthält, sondern den nächsten in der Folge, so dass im Baum-Post geschaut werden muss, ob der Baum das Formular enthält
            if (!_nav.Any(n => n.name.Contains("L095 - Zusätzliche Erklärung Tätigkeitsbeschreibung") || n.name.Contains("LV110_878 - Zusätzliche Erklärung Tätigkeitsbeschreibung")))
            {
                // The risk check is fetched before the null check on gliederungVp, so vpAlsPerson
                // may be null here when no person matched.
                var risikopruefung = SucheErstelleRisikopruefungFuerVP(vpAlsPerson);

                if (gliederungVp != null)
                {
                    // Removes the occupation description forms, in either of their two form codes,
                    // from the attachment complex when the upper navigation does not contain them.
                    if (gliederungVp.Element.OfType<BT_Gliederungspunkt>().Count() > 0)
                    {
                        gliederungVp.Element.RemoveAll(e => (e is BT_Gliederungspunkt) &&
                            ((e as BT_Gliederungspunkt).Text.Contains("L095 - Zusätzliche Erklärung Tätigkeitsbeschreibung") ||
                            (e as BT_Gliederungspunkt).Text.Contains("LV110_878 - Zusätzliche Erklärung Tätigkeitsbeschreibung")));
                    }
                    // An attachment complex left empty is removed from the risk check as a whole,
                    // so no empty "Anlagen" folder remains.
                    if (gliederungVp.Element.Count == 0)
                    {
                        // Removes every "Sonstige" complex whose Bezeichnung contains "Anlagen",
                        // not only gliederungVp.
                        risikopruefung.RemoveAll(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung.Contains("Anlagen"));
                    }
                }
            }

            //Jetzt prüfen, ob das Einkommensformular für diese VP benötigt wird
            this.LoeschtEinkommenFormular(vpAlsPerson, this.Antrag, _nav, _vpname);
            
        }

        /// <summary>
        /// Schaut, ob im oberen Navigationsbaum der Inhalt für die Berufgruppenspezifischen Summen gibt. Ist das nicht der Fall, soll es den Fragenkomplex nicht geben.
        /// </summary>
        /// <param name="_nav">Navigationsbaum von oben</param>
        /// <param name="_vpname">Name der VP, für die geprüft werden soll</param>
        private void PrueftUndLoeschtUeberfluessigSummenFormular(List<item> _nav, string _vpname)
        {
            BT_Person vpAlsPerson = null;
            // POST Workaround, da das erste Formular in der Navigation, das über fach_source als TemplateFile gespeichert wird nicht richtig den Fragenkomplex enthält, sondern den nächsten in der Folge, so dass im Baum-Post geschaut werden muss, ob der Baum das Formular enthält
            if (!_nav.Any(n => n.name.Contains("LV100_821")))
            {
                // Person lookup happens only when LV100_821 is missing from the navigation;
                // otherwise nothing is changed.
                var gliederungVp = this.LiefereVPundFormulareFuerVP(_vpname, out vpAlsPerson);
                var risikopruefung = SucheErstelleRisikopruefungFuerVP(vpAlsPerson);

                if (gliederungVp != null)
                {
                    // Same removal pattern as for the occupation forms, here for form LV100_821.
                    if (gliederungVp.Element.OfType<BT_Gliederungspunkt>().Count() > 0)
                    {
                        gliederungVp.Element.RemoveAll(e => (e is BT_Gliederungspunkt) &&
                            ((e as BT_Gliederungspunkt).Text.Contains("LV100_821")));

                    }
                    // An attachment complex left empty is dropped from the risk check.
                    if (gliederungVp.Element.Count == 0)
                    {
                        risikopruefung.RemoveAll(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung.Contains("Anlagen"));
                    }
                }
            }
        }

        /// <summary>
        /// Zu dem übergebenen Namen der VP wird diese als BT_Person gesucht und der Fragenkomplex "Anlagen" ihrer Risikoprüfung zurückgegeben. 
        /// </summary>
        /// <param name="_vpname">Name der BerufsGruppe+(VP) des Formulars</param>
        /// <param name="_vp">Übergabe BT_Person</param>
        /// <returns>Fragenkomplex "Anlagen" der VP</returns>
        private BT_Fragenkomplex LiefereVPundFormulareFuerVP(string _vpname, out BT_Person _vp)
        {
            //die VP des Antrags anschauen und als Person cachen
            var vps = this.GetVersichertePersonen();

            _vp = null;
            if (_vpname.Contains(". VP"))
            {
                // Only the first character is parsed, so "1. VP" gives index 1 and element 0; a
                // name like "10. VP" would read as 1, and a non-digit first character makes
                // Convert.ToInt32 throw.
                int indexvp = Convert.ToInt32(_vpname.Substring(0, 1));
                _vp = vps[indexvp - 1];
            }
            else
            {
                // Matches by substring of the name string, so the first person whose name contains
                // _vpname wins; null when none matches.
                _vp = vps.Where(_p => _p.NamensString(false).Contains(_vpname)).FirstOrDefault();
            }

            // Callers must handle null, which is returned both when no person is found and when no
            // "Anlagen" complex exists.
            if (_vp == null)
            {
                return null;
            }

            // Returns the first complex of the person's risk check whose Bezeichnung contains
            // "Anlagen", or null when there is none.
            return SucheErstelleRisikopruefungFuerVP(_vp).FirstOrDefault(_r => _r.Bezeichnung != null && _r.Bezeichnung.Contains("Anlagen"));

        }

        /// <summary>
        /// Über das obere navi den Inhalt der Formulare für die const-VP-Formulare (Einkommensformular usw ...) zu prüfen. Wenn sich darin kein Inhalt befindet wird das Formular unten im Ordner
        /// Anlagen gelöscht
        /// </summary>
        /// <param name="_nav">Nav des oberen Navigationsbaums</param>
        /// <param name="_vpname">Name der BerufsGruppe mit VP zur Identifizierung für welche VP hier die verbliebenen Zusatzformulare bestimmt werden soll</param>
        private void PrueftUndLoeschtAlleUeberfluessigenFormulare(List<item> _nav, string _vpname)
        {

            BT_Person Person = null;
            var gliederungVp = this.LiefereVPundFormulareFuerVP(_vpname, out Person);
            //cachen der Risikoprüfung
            var risikopruefung = SucheErstelleRisikopruefungFuerVP(Person);
            if (gliederungVp != null)
            {
                // The clone is filtered while the original is being enumerated; removing from the
                // original inside the foreach would change the collection during iteration.
                BT_Fragenkomplex _neuerfragenkomplexmitzusatzformularen = gliederungVp.Clone() as BT_Fragenkomplex;
                if (_neuerfragenkomplexmitzusatzformularen == null)
                {
                    return;
                }

                foreach (var g in gliederungVp.Element.OfType<BT_Gliederungspunkt>())
                {
                    string _formularname = g.Text;

                    int index = _formularname.IndexOf(" - ");
                    if (index > 0)
                    {
                        // The part before " - " is the form code; only the title after it is kept.
                        // "L095 - Zusätzliche Erklärung (x)" becomes "Zusätzliche Erklärung (x)"
                        // here.
                        _formularname = _formularname.Substring(index + 3);
                    }
                    index = _formularname.IndexOf("(");
                    if (index > 0)
                    {
                        // Cuts before the space that precedes "(", so "Zusätzliche Erklärung (x)"
                        // becomes "Zusätzliche Erklärung". The check index > 0 keeps a text that
                        // starts with "(" unchanged and avoids a negative length.
                        _formularname = _formularname.Substring(0, index - 1);
                    }

                    // Navi rauschreiben
                    if (!_nav.Any(n => n.name.Contains(_formularname)))
                    {
                        _neuerfragenkomplexmitzusatzformularen.Element.RemoveAll(e => {
                            return (e is BT_Gliederungspunkt) &&
                            (e as BT_Gliederungspunkt).Text.Contains(_formularname);
                        });
                    }
                }

                // The original complex is replaced by the filtered clone, or dropped entirely when
                // no forms remain.
                risikopruefung.Remove(gliederungVp);
                if (_neuerfragenkomplexmitzusatzformularen.Element.Count > 0)
                {
                    risikopruefung.Add(_neuerfragenkomplexmitzusatzformularen);
                }
                else
                {
                    // With no attachment forms left, the request to fill in extra forms is
                    // cleared.
                    Antrag.ZusatzFormulareAusfuellenJN = null;
                }
            }
        }

        /// <summary>
        /// Die Fangfragen und Ihre Antworten erhalten einen entsprechenden String hinter Ihrem Text zugewiesen, 
        /// damit diese bei Anforderung im BT_Net.BusinessObjekte.NVG.Antrag.Provider.PDFDefault von der Printmethode erfasst und aufgeschrieben werden.
        /// Nur für die Fragen, die eine Antwort haben, werden die Antworten an den Fragentext gehängt.
        /// </summary>
        /// <param name="_gliederungspunkte">Alle Gliederungspunkte und deren KindElemente aus der risikopruefung.</param>
        private static void ErgaenztGliederungsText(IEnumerable<BT_Gliederungspunkt> _gliederungspunkte)
        {
            foreach (var g in _gliederungspunkte)
            {
                var thisgliederungspunkt = g;
                // A "(" in the heading marks it as already extended, which keeps a second call
                // from appending the answer again.
                if (!thisgliederungspunkt.Text.Contains("("))
                {
                    var _frage = thisgliederungspunkt.Element.OfType<BT_FrageText>().FirstOrDefault();
                    if (_frage != null && FrageHatAntwort(_frage))
                    {
                        // Headings without a space are left unchanged even when they have an
                        // answer.
                        if (thisgliederungspunkt.Text.Contains(" "))
                        {
                            // Takes the last word including its leading space; Int32.TryParse
                            // allows surrounding whitespace, so " 3" counts as a number.
                            string _zahl = thisgliederungspunkt.Text.Substring(thisgliederungspunkt.Text.LastIndexOf(" "));
                            int _dummy = 0;
                            if (!Int32.TryParse(_zahl, out _dummy))
                            {
                                // Appends the order number only when the heading does not already
                                // end in a number.
                                thisgliederungspunkt.Text += g.Ordnungsnummer; // Ordnungsnr fehlt nach Baumerstellung
                            }
                            // Only the free-text part of the answer is appended, e.g. "Frage 3"
                            // becomes "Frage 3 (Rückenschmerzen)".
                            thisgliederungspunkt.Text += (" (" + _frage.AntwortText.Freitext + ")"); // sonstige Freitext-Antwort einfügen
                        }
                    }
                    else if (_frage == null && g.Element.OfType<BT_Gliederungspunkt>().Count() > 0) // wenn Gliederung eine Gliederung enthält
                    {
                        // Recurses only into headings that have no text question of their own but
                        // contain sub-headings.
                        ErgaenztGliederungsText(g.Element.OfType<BT_Gliederungspunkt>().ToList());
                    }
                }
            }
        }

        /// <summary>
        /// Prüft, ob im übergebenen String nur Buchstaben ohne Sonderzeichen bzw. Zahlen enthalten ist.
        /// </summary>
        /// <param name="_zupruefttext">zu prüfender Text</param>
        /// <param name="_erlaubtsonderzeichen">Sonderzeichen, die im String erlaubt sind, jedoch nicht im Auswertungstext</param>
        /// <returns>true, wenn Zeichen im String enthalten sind, andernfalls false </returns>
        public static bool ErsetzeSonderzeichen(string _zupruefttext, string _erlaubtsonderzeichen)
        {
            // Allowed characters are removed first, so they never count as special characters.
            var zuprueftext = _erlaubtsonderzeichen;
            foreach (var ch in zuprueftext)
            {
                _zupruefttext = _zupruefttext.Replace(ch.ToString(), "");
            }

            foreach (var ch in _zupruefttext)
            {
                // Only ASCII letters pass; digits, umlauts and spaces count as special characters
                // here, unlike in HatSonderzeichen. An empty text returns false.
                if (ch >= 'A' && ch <= 'Z') //A-Z
                {
                }
                else if (ch >= 'a' && ch <= 'z')//a-z
                {
                }
                else
                {
                    // Returns on the first disallowed character, so true means at least one
                    // special character is present; the text itself is not changed for the caller.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prüft, ob im übergebenen String nur Buchstaben ohne Sonderzeichen bzw. Zahlen enthalten ist.
        /// </summary>
        /// <param name="_zupruefttext">zu prüfender Text</param>
        /// <param name="_erlaubtsonderzeichen">Sonderzeichen, die im String erlaubt sind, jedoch nicht im Auswertungstext</param>
        /// <returns>true, wenn Zeichen im String enthalten sind, andernfalls false </returns>
        public static bool HatSonderzeichen(string _zupruefttext, string _erlaubtsonderzeichen)
        {
            var zuprueftext = _erlaubtsonderzeichen;
            foreach (var ch in zuprueftext)
            {
                if (_zupruefttext.Contains(ch.ToString()))
                {
                    _zupruefttext = _zupruefttext.Replace(ch.ToString(), "");
                }
            }

            // ASCII letters and digits pass; umlauts, ß and whitespace return true unless they are
            // listed as allowed.
            foreach (var ch in _zupruefttext)
            {
                if (ch >= 'A' && ch <= 'Z') //A-Z
                {
                }
                else if (ch >= 'a' && ch <= 'z')//a-z
                {
                }
                else if (ch >= '0' && ch <= '9')//0-9
                {
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        private static void StopwatchBeendenErgaenzeRisikodaten(Stopwatch _stopwatch)
        {
        }

        private static BT_EinfacheFrage DeepCopy(BT_EinfacheFrage _einfacheFrage)
        {
            // Vergleich der Klassenobjekte, Alternativ kann man auch über die konkreten Definierten Frageklassen arbeiten.
            var _frageWerteliste = _einfacheFrage as BT_FrageWertelisteMitID; // Radio oder Checkbox
            var _frageText = _einfacheFrage as BT_FrageText; // Textbox Fang-Kommentar-Frage

            BT_EinfacheFrage _einfacheFrageCopy = null;

            if (_frageWerteliste != null)
            {
                // Value and answer lists are rebuilt entry by entry so the copy shares no list
                // with the source.
                _einfacheFrageCopy = new BT_FrageWertelisteMitID();
                var _frageWertelisteCopy = _einfacheFrageCopy as BT_FrageWertelisteMitID;
                foreach (var werte in _frageWerteliste.WertMitID)
                {
                    _frageWertelisteCopy.WertMitID.Add(new BT_WertMitID() { ID = werte.ID, Wert = werte.Wert }); // Frage selbst
                }
                _frageWertelisteCopy.AntwortWertelisteMitID = new BT_AntwortWertelisteMitID();
                // AntwortWertelisteMitID of the source must not be null here.
                foreach (var _ant in _frageWerteliste.AntwortWertelisteMitID.WertMitID)
                {
                    _frageWertelisteCopy.AntwortWertelisteMitID.WertMitID.Add(new BT_WertMitID() { ID = _ant.ID, Wert = _ant.Wert });
                }
                _frageWertelisteCopy.MehrfachAntwortErlaubt = _frageWerteliste.MehrfachAntwortErlaubt;
            }
            else if (_frageText != null)
            {
                _einfacheFrageCopy = new BT_FrageText();
                (_einfacheFrageCopy as BT_FrageText).AntwortText = new BT_AntwortText();
                (_einfacheFrageCopy as BT_FrageText).AntwortText.Freitext = _frageText.AntwortText.Freitext;
            }
            else
            {
                // Question types other than value-list or text questions are not copied; the
                // caller gets null.
                return null;
            }

            _einfacheFrageCopy.Text = _einfacheFrage.Text;
            _einfacheFrageCopy.TechnischeID = _einfacheFrage.TechnischeID;
            _einfacheFrageCopy.FachlicheID = _einfacheFrage.FachlicheID;
            _einfacheFrageCopy.FreitextErlaubt = _einfacheFrage.FreitextErlaubt;
            _einfacheFrageCopy.Optional = _einfacheFrage.Optional;
            _einfacheFrageCopy.Ordnungsnummer = _einfacheFrage.Ordnungsnummer;

            if (_einfacheFrage.Erlaeuterung == null)
            {
                // This writes to the source question, not only the copy: a null Erlaeuterung
                // becomes an empty string on both.
                _einfacheFrage.Erlaeuterung = string.Empty;
            }
            _einfacheFrageCopy.Erlaeuterung = _einfacheFrage.Erlaeuterung;
            _einfacheFrageCopy.Wiederholbar = _einfacheFrage.Wiederholbar;

            _einfacheFrageCopy.Anzeigenummer = _einfacheFrage.Anzeigenummer;
            foreach (var info in _einfacheFrage.TechnischeInfo)
            {
                _einfacheFrageCopy.AddTechnischeInfo(info.ID, info.Wert);
            }
            return _einfacheFrageCopy;
        }

        /// <summary>
        /// Konvertiert einen String in eine Byte-Datei und von da aus wieder in einen string
        /// </summary>
        /// <param name="_casedata">zu konvertierender Text</param>
        /// <returns>konvertierter String als String</returns>
        private static string KonvertStringZuBase64Byte(string _casedata)
        {
            // UTF-8 keeps umlauts; "ä" becomes two bytes and "w6Q=" in Base64.
            var _binaryData = Encoding.UTF8.GetBytes(_casedata);
            string _base64String = Convert.ToBase64String(_binaryData);
            return _base64String;
        }

        private static string KonvertBase64ByteZuString(string _casedata)
        {
            // Throws FormatException on input that is not valid Base64; the decoding must use
            // UTF-8, as the encoding above does.
            byte[] byteBuffer = Convert.FromBase64String(_casedata);
            var _text = Encoding.UTF8.GetString(byteBuffer);
            return _text;
        }

        /// <summary>
        /// Sperrt alle Gesundheitsfragen, bis auf die Hausarzt und Krankenhausnachfrage. Gibt es keine Hausarztfrage, so wird der erste Gliederungspunkt, der nicht den Namen der VP und Risikoprüfung trägt gesperrt werden.
        /// </summary>
        /// <param name="_risikopruefung">Risikoprüfung</param>
        private void SperrtAndereGesundheitsfragen(List<BT_Fragenkomplex> _risikopruefung)
        {
            // Looks up the first health question still needed, without creating new entries.
            BT_Gliederungspunkt _erstegebrauchtegesundheitsfrage = base.SucheGliederungspunktMitOkOhneWeitereAnlegen(_risikopruefung, false);

            // The family doctor question itself is never locked.
            if (_erstegebrauchtegesundheitsfrage != null && !_erstegebrauchtegesundheitsfrage.Text.Contains("Name des Arztes, der am besten über Ihre Gesundheitsverhältnisse unterrichtet ist "))
            {
                base.SetzeSperrenFlag(_risikopruefung, _erstegebrauchtegesundheitsfrage);
            }
        }
    }
}
