/*
 * Deletes entries marked for removal from the question complexes of a health application. It also
 * builds a data address path for a field and offers shortcut overloads of the risk check.
 * LoescheAusFragenKomplex drives deletion: SucheZuLoeschendeElementeAusElementListe collects the
 * elements whose "Loeschen" info is "true", and ReferenzVorhanden can block a deletion when
 * another entry still carries the same bracketed reference. Otherwise LoescheElement searches the
 * element tree recursively and removes the match. Outside host health-check mode it renumbers the
 * following outline points of the same series; in host mode it resets the point to a single blank
 * text question. After a successful deletion with a reference, the matching "risikodaten_" option
 * is dropped from the "Anlagen zum Antrag" complex, and that complex goes too once it is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.AntragKranken.NormRisk;

namespace SYRIVO.Net.BL.AntragKranken
{
    public partial class BT_BLAntragKranken : BT_BLAntrag
    {
        /// <summary>
        /// Builds DataAddr from Addr, leaving out the entry whose name contains "formular" and
        /// using the last slot for an entry named after the selected form. For example, four Addr
        /// entries with one "formular" entry give length 3, and slot 2 receives the form entry.
        /// </summary>
        public void ErzeugeDataAddr(ref FieldObject _fieldObject)
        {
            var length = _fieldObject.Addr.Count();
            // Only one slot is subtracted, however many Addr entries contain "formular".
            if (_fieldObject.Addr.Where(_a => _a.N.Contains("formular")).Any())
            {
                length--;
            }
            _fieldObject.DataAddr = new AddressEntry[length];
            // Copied entries keep their Addr index, and the loop stops before Addr's final entry,
            // so slot length - 1 stays free for the form entry written below.
            for (var count = 0; count < _fieldObject.Addr.Count() - 1; count++)
            {
                if (!_fieldObject.Addr[count].N.Contains("formular"))
                {
                    _fieldObject.DataAddr[count] = _fieldObject.Addr[count];
                }
            }
            // The form name is chosen in the order Diagnosis, Investigation, Labor, and the first
            // match wins; if none match, wert is stored without a name being assigned.
            var wert = new AddressEntry();
            if (_fieldObject.SelectForm.Contains("Diagnosis"))
            {
                wert.N = "diagnosen";
            }
            else if (_fieldObject.SelectForm.Contains("Investigation"))
            {
                wert.N = "untersuchungen";
            }
            else if (_fieldObject.SelectForm.Contains("Labor"))
            {
                wert.N = "laborwerte";
            }
            // Overwrites the last slot, so the form entry always closes the path.
            _fieldObject.DataAddr[length - 1] = wert;
        }

        /// <summary>
        /// Loescht zu markierte Einträge raus
        /// Der Datensatz wird dabei nicht gelöscht.
        /// </summary>
        /// <param name="_fragenKomplexListe"></param>
        /// <returns></returns>
        public bool LoescheAusFragenKomplex(ref List<BT_Fragenkomplex> _fragenKomplexListe, bool _hostGesundheitspruefung)
        {
            // Holds the result of the most recent LoescheElement call, so the method returns false
            // when nothing was marked and otherwise reports only the last deletion.
            var erfolg = false;
            var gefundeneElemente = new List<BT_Element>();
            var gefundenerIndex = -1;
            // Iterates over a copy because the "Anlagen zum Antrag" complex can be removed from
            // _fragenKomplexListe further down inside this loop.
            foreach (var fKomplex in _fragenKomplexListe.ToList())
            {
                var zuLoeschendeElementeListe = this.SucheZuLoeschendeElementeAusElementListe(fKomplex.Element);
                if (zuLoeschendeElementeListe.Count > 0)
                {
                    foreach (var zuLöschendesElement in zuLoeschendeElementeListe)
                    {
                        string zuLoeschenderText = null;
                        string bezugsgroesse = null;
                        if (zuLöschendesElement is BT_Gliederungspunkt)
                        {
                            zuLoeschenderText = (zuLöschendesElement as BT_Gliederungspunkt).Text;
                            // An "OKButton" info on a deleted outline point is appended to the
                            // element just before the index reported by
                            // SucheElementListeMitGliederungspunkt; an index of 0 or -1 leaves it
                            // unmoved.
                            var okbuttonInfo = (zuLöschendesElement as BT_Gliederungspunkt).LiefereTechnischeInfo("OKButton");
                            if (okbuttonInfo != null)
                            {
                                SucheElementListeMitGliederungspunkt(fKomplex.Element, zuLoeschenderText, ref gefundeneElemente, ref gefundenerIndex);
                                if (gefundenerIndex > 0)
                                {
                                    gefundeneElemente[gefundenerIndex - 1].TechnischeInfo.Add(okbuttonInfo);
                                }
                            }
                        }
                        else if (zuLöschendesElement is BT_EinfacheFrage)
                        {
                            zuLoeschenderText = (zuLöschendesElement as BT_EinfacheFrage).Text;
                        }
                        else if (zuLöschendesElement is BT_KomplexeFrage)
                        {
                            zuLoeschenderText = (zuLöschendesElement as BT_KomplexeFrage).Text;
                        }
                        // Cuts out the first bracketed part including the brackets, for example
                        // "Diabetes (zu 2)" gives "(zu 2)". Only texts containing "(" take part in
                        // the reference handling below.
                        if (zuLoeschenderText != null && zuLoeschenderText.Contains("("))
                        {
                            bezugsgroesse = zuLoeschenderText.Substring(zuLoeschenderText.IndexOf("("));
                            bezugsgroesse = bezugsgroesse.Substring(0, bezugsgroesse.IndexOf(")") + 1);
                        }
                        var referenz = ElementHatVerweis(zuLöschendesElement);
                        // The reference check runs only in health complexes, and only for elements
                        // that have no reference of their own according to ElementHatVerweis.
                        if (!referenz && bezugsgroesse != null && fKomplex.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit)
                        {
                            //prüfen, ob Verweis vorhanden ist.
                            if (ReferenzVorhanden(fKomplex.Element, zuLoeschenderText, bezugsgroesse))
                            {
                                // When another entry still uses the reference, the "true" deletion
                                // marker is removed so the element is not picked again. A "Fehler"
                                // message is attached, and the whole pass ends with false;
                                // deletions already done earlier in this pass stay in place.
                                var loesche = zuLöschendesElement.LiefereTechnischeInfo("Loeschen");
                                if (loesche != null && loesche.Wert == "true")
                                {
                                    zuLöschendesElement.TechnischeInfo.Remove(loesche);
                                }
                                var meldung = "Bitte loeschen Sie zunächst alle Verweise auf diese Antwort!";
                                zuLöschendesElement.AddTechnischeInfo("Fehler", meldung);
                                return false;
                            }
                        }
                        List<BT_Element> elementliste = fKomplex.Element;
                        // Resets the search state shared with the OK-button handling, so values
                        // from an earlier element do not carry over.
                        gefundeneElemente = new List<BT_Element>();
                        gefundenerIndex = -1;
                        erfolg = this.LoescheElement(ref elementliste, zuLöschendesElement, _hostGesundheitspruefung);
                        if (erfolg && bezugsgroesse != null)
                        {
                            //aus Sonstige Daten raus
                            var wegen = bezugsgroesse.Remove(bezugsgroesse.IndexOf("("), 1);
                            // Strips the brackets from the reference, for example "(zu 2)" becomes
                            // "zu 2" after the first Remove and the second one. This matches the
                            // option with technischeID "risikodaten_zu 2".
                            wegen = wegen.Remove(wegen.IndexOf(")"));
                            // The extra options live in the Sonstige complex named "Anlagen zum
                            // Antrag"; if it is absent, nothing more is cleaned up.
                            var fragenKomplex = _fragenKomplexListe.Where(_r => (_r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Anlagen zum Antrag")).FirstOrDefault();
                            if (fragenKomplex != null)
                            {
                                var optionsfrage = fragenKomplex.Element.Where(_e => _e.LiefereTechnischeInfo("technischeID") != null && _e.LiefereTechnischeInfo("technischeID").ID == "risikodaten_" + wegen).FirstOrDefault();
                                if (optionsfrage != null)
                                {
                                    fragenKomplex.Element.Remove(optionsfrage);
                                }
                                // An empty attachment complex is removed from the list, and the
                                // flag for filling in additional forms is reset to null.
                                if (fragenKomplex.Element.Count == 0)
                                {
                                    _fragenKomplexListe.Remove(fragenKomplex);
                                    this.Antrag.ZusatzFormulareAusfuellenJN = null;
                                }
                            }
                        }
                    }
                }
            }
            // Reaching the end means no reference blocked a deletion.
            return erfolg;
        }

        /// <summary>
        /// Prüft ob das _element bzw. enthaltene Einzelfragen einen Verweis haben
        /// </summary>
        /// <param name="_element"></param>
        /// <returns></returns>
        public bool ElementHatVerweis(BT_Element _element)
        {
            // Returns true at the first hit in a depth-first search; element types other than
            // simple questions and outline points count as having no reference.
            bool erfolg = false;
            var verweisInfo = _element.LiefereTechnischeInfo("Verweis");
            // A simple question counts as a reference when its TechnischeID contains "_verweis".
            if (_element is BT_EinfacheFrage && (_element as BT_EinfacheFrage).TechnischeID.Contains("_verweis"))
            {
                return true;
            }
            // Outline points are checked through their children recursively, not through their own
            // info.
            if (_element is BT_Gliederungspunkt)
            {
                foreach (var elem in (_element as BT_Gliederungspunkt).Element)
                {
                    erfolg = this.ElementHatVerweis(elem);
                    if (erfolg)
                    {
                        return true;
                    }
                }
            }
            return erfolg;
        }

        /// <summary>
        /// Löscht das Element aus der Elementliste.
        /// </summary>
        /// <param name="_elementListe"></param>
        /// <param name="_element"></param>
        /// <returns></returns>
        public bool LoescheElement(ref List<BT_Element> _elementListe, BT_Element _element, bool _hostGesundheitspruefung)
        {
            // Finds _element by reference equality and searches outline points recursively and
            // complex questions one level deep. It returns true right after the first removal or
            // reset, so at most one element is handled per call.
            var erfolg = false;
            for (var index = 0; index < _elementListe.Count; index++)
            {
                var zuBesuchernElement = _elementListe[index];
                var merker = 0;
                var zaehler = 0;
                // merker and zaehler are per-iteration values used only by the renumbering below.
                if (_element == zuBesuchernElement)
                {
                    // An outline point whose text contains "1" counts as the first of a series.
                    // last stays true unless the next sibling is an outline point whose text
                    // contains "2".
                    if (_element is BT_Gliederungspunkt && (_element as BT_Gliederungspunkt).Text.Contains("1"))
                    {
                        var last = true;
                        if (_elementListe.Count > index + 1)
                        {
                            var folgeGp = _elementListe[index + 1] as BT_Gliederungspunkt;
                            if (folgeGp != null)
                            {
                                if (folgeGp.Text.Contains("2"))
                                {
                                    last = false;
                                }
                            }
                        }
                        // When the only entry of a series is deleted outside host mode, the yes/no
                        // question just before it is answered "no" again.
                        if (index > 0 & last && !_hostGesundheitspruefung)
                        {
                            if (_elementListe[index - 1] is BT_FrageJaNein)
                            {
                                if ((_elementListe[index - 1] as BT_FrageJaNein).AntwortJaNein != null)
                                {
                                    (_elementListe[index - 1] as BT_FrageJaNein).AntwortJaNein.Entscheidung = false;
                                }
                            }
                        }
                    }
                    // A "weitere " question inside the deleted point is moved to the preceding
                    // outline point, so the option to add further entries survives the deletion.
                    if (_element is BT_Gliederungspunkt)
                    {
                        var weitereAnlegenFrage = (_element as BT_Gliederungspunkt).Element.Where(_e => _e is BT_FrageJaNein && (_e as BT_FrageJaNein).Erlaeuterung != null && (_e as BT_FrageJaNein).Erlaeuterung.Contains("weitere ")).FirstOrDefault();
                        if (weitereAnlegenFrage != null)
                        {
                            if (index > 0 && _elementListe[index - 1] is BT_Gliederungspunkt)
                            {
                                (_elementListe[index - 1] as BT_Gliederungspunkt).Element.Add(weitereAnlegenFrage);
                            }
                        }
                        else
                        {
                            // Derives the base text, for example "Diabetes 1 (zu 2)" is cut to
                            // "Diabetes 1" and then to "Diabetes" at the last space.
                            var gpText = (_element as BT_Gliederungspunkt).Text;
                            if (gpText.Contains("("))
                            {
                                gpText = gpText.Substring(0, gpText.IndexOf("(") - 1);
                                if (gpText.Contains(" "))
                                {
                                    gpText = gpText.Substring(0, gpText.LastIndexOf(" "));
                                }
                            }
                            //Hinzufügen der Frage "weitere Die Krankheit anlegen"
                            var anderesGP = _elementListe.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text.Contains(gpText)).FirstOrDefault();
                            // A new "add more" question is built only when the first outline point
                            // containing the base text is the deleted one itself or when none
                            // exists.
                            if (anderesGP == null || anderesGP == _element)
                            {
                                var weitereFrage = new BT_FrageJaNein();
                                weitereFrage.Text = "Weitere " + gpText + " anlegen";
                                weitereFrage.FachlicheID = "weitere " + gpText;
                                weitereFrage.TechnischeID = "weitere " + gpText;
                                weitereFrage.Erlaeuterung = "weitereAnlegen " + gpText;
                                // When the text contains "zu ", the visible text takes the part of
                                // gpText after the first ") " and the prefix "Weitere(s) ".
                                if (weitereFrage.Text.Contains("zu 1"))
                                {
                                    weitereFrage.Text = "Weitere(s) " + gpText.Substring(gpText.IndexOf(") ") + 2) + " anlegen";
                                }
                                else if (weitereFrage.Text.Contains("zu "))
                                {
                                    weitereFrage.Text = "Weitere(s) " + gpText.Substring(gpText.IndexOf(") ") + 2) + " anlegen";
                                }
                                // The added question is marked with "keinUpdateBeiFalse" and
                                // "keinDruck" set to "true", and it is mandatory.
                                weitereFrage.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                weitereFrage.AddTechnischeInfo("keinDruck", "true");
                                weitereFrage.Optional = false;
                                // It is attached only when the preceding sibling is an outline
                                // point; otherwise the built question is discarded.
                                if (index > 0 && _elementListe[index - 1] is BT_Gliederungspunkt)
                                {
                                    (_elementListe[index - 1] as BT_Gliederungspunkt).Element.Add(weitereFrage);
                                }
                            }
                        }
                    }
                    // Outside host mode the element is removed from the list; in host mode it
                    // stays and is reset instead.
                    if (!_hostGesundheitspruefung)
                    {
                        var loeschenWert = zuBesuchernElement.LiefereTechnischeInfo("Loeschen");
                        // Renumbering happens only for outline points whose "Loeschen" info ID
                        // does not contain "Alle".
                        if (loeschenWert != null && !loeschenWert.ID.Contains("Alle") && _element is BT_Gliederungspunkt)
                        {
                            // Remembers the deleted point's position, because index is moved
                            // forward while the following siblings are walked.
                            merker = index;
                            var gpText = (_element as BT_Gliederungspunkt).Text;
                            // Splits the text into series base and number, for example "Diagnose 2
                            // (Knie)" gives gpText "Diagnose" and vorher "2".
                            var klammerIndex = gpText.IndexOf(" (");
                            var vorher = "";
                            if (klammerIndex > -1)
                            {
                                gpText = gpText.Substring(0, klammerIndex);
                                klammerIndex = gpText.LastIndexOf(" ");
                                if (klammerIndex > -1)
                                {
                                    vorher = gpText.Substring(klammerIndex + 1);
                                    gpText = gpText.Substring(0, klammerIndex);//anderer Text
                                }

                            }
                            //folgende nach vorne ziehen
                            BT_Gliederungspunkt unterNaechster = null;
                            if (_elementListe.Count > index + 1)
                            {
                                unterNaechster = _elementListe[index + 1] as BT_Gliederungspunkt;
                            }
                            // Walks the directly following outline points as long as their text
                            // contains the base text, moving each one up by one position.
                            while (unterNaechster != null && unterNaechster.Text.Contains(gpText))
                            {
                                var unterNaechsterText = unterNaechster.Text;
                                // mitte is the current number of the sibling, taken as the last
                                // word before " (" or before the end of the trimmed text.
                                klammerIndex = unterNaechsterText.IndexOf(" (");
                                var mitte = "";
                                if (klammerIndex > -1)
                                {
                                    unterNaechsterText = unterNaechsterText.Substring(0, klammerIndex);
                                }
                                else
                                {
                                    unterNaechsterText = unterNaechsterText.TrimEnd();
                                }
                                klammerIndex = unterNaechsterText.LastIndexOf(" ");
                                if (klammerIndex > -1)
                                {
                                    mitte = unterNaechsterText.Substring(klammerIndex + 1);
                                }
                                if (unterNaechster.Ordnungsnummer != null)
                                {
                                    // The order number goes down by one to close the gap left by
                                    // the deleted point.
                                    unterNaechster.Ordnungsnummer = unterNaechster.Ordnungsnummer - 1;
                                }
                                if (klammerIndex > -1)
                                {
                                    // Replaces the sibling's number with the one it moves into,
                                    // for example "Diagnose 3 (Hüfte)" becomes "Diagnose 2
                                    // (Hüfte)".
                                    unterNaechster.Text = unterNaechster.Text.Remove(klammerIndex + 1, mitte.Length).Insert(klammerIndex + 1, vorher);
                                }
                                foreach (var einzelFrage in unterNaechster.Element)
                                {
                                    if (einzelFrage is BT_EinfacheFrage)
                                    {
                                        var ef = einzelFrage as BT_EinfacheFrage;
                                        // Rewrites the data addresses of the sibling's simple
                                        // questions the same way, for example "N=diagnosen,I=3"
                                        // becomes "N=diagnosen,I=2".
                                        var alt = "N=diagnosen,I=" + mitte;
                                        var neu = "N=diagnosen,I=" + vorher;
                                        ef.FachlicheID = ef.FachlicheID.Replace(alt, neu);
                                    }
                                }
                                // The freed number is handed on, so each sibling takes the number
                                // of the one before it.
                                vorher = mitte;
                                index++;
                                zaehler++;
                                unterNaechster = null;
                                if (_elementListe.Count > index + 1)
                                {
                                    unterNaechster = _elementListe[index + 1] as BT_Gliederungspunkt;
                                }
                            }
                            // Fetches the deleted point again by its saved position and records
                            // how many siblings were shifted as "AnzahlEintraege".
                            zuBesuchernElement = _elementListe[merker];
                            zuBesuchernElement.AddTechnischeInfo("AnzahlEintraege", zaehler.ToString());
                        }
                        _elementListe.Remove(zuBesuchernElement);
                    }
                    else
                    {
                        // Host mode expects an outline point whose first child is a BT_FrageText.
                        // The " (" suffix is cut from the text, and the point's "Erkrankung" and
                        // "Loeschen" infos are removed.
                        var indexGliederungspunkt = (zuBesuchernElement as BT_Gliederungspunkt).Text.IndexOf(" (");
                        if (indexGliederungspunkt >= 0)
                        {
                            (zuBesuchernElement as BT_Gliederungspunkt).Text = (zuBesuchernElement as BT_Gliederungspunkt).Text.Remove(indexGliederungspunkt);
                        }
                        ((zuBesuchernElement as BT_Gliederungspunkt).Element[0] as BT_FrageText).AntwortText = null;
                        // The answer is cleared before cloning, so the clone that becomes the
                        // point's only child starts blank; the clone also loses "keinDruck",
                        // "NurAnzeige" and "ICD9".
                        BT_FrageText frage = ((zuBesuchernElement as BT_Gliederungspunkt).Element[0] as BT_FrageText).Clone() as BT_FrageText;
                        (zuBesuchernElement as BT_Gliederungspunkt).RemoveTechnischeInfo("Erkrankung");
                        (zuBesuchernElement as BT_Gliederungspunkt).RemoveTechnischeInfo("Loeschen");
                        frage.RemoveTechnischeInfo("keinDruck");
                        frage.RemoveTechnischeInfo("NurAnzeige");
                        frage.RemoveTechnischeInfo("ICD9");
                        (zuBesuchernElement as BT_Gliederungspunkt).Element.Clear();
                        (zuBesuchernElement as BT_Gliederungspunkt).Element.Add(frage);
                    }
                    // Returning here ends the call, so the advanced index is never used by the
                    // outer loop.
                    return true;
                }
                //Suche im Gliederungspunktelement und im komplexen Element
                if (zuBesuchernElement is BT_Gliederungspunkt)
                {
                    // Recurses into the outline point's children and passes the first success
                    // straight up.
                    List<BT_Element> elementliste = (zuBesuchernElement as BT_Gliederungspunkt).Element;
                    erfolg = this.LoescheElement(ref elementliste, _element, _hostGesundheitspruefung);
                    if (erfolg)
                    {
                        return erfolg;
                    }
                }
                else if (zuBesuchernElement is BT_KomplexeFrage)
                {
                    // Complex questions are searched one level deep. The method returns right
                    // after Remove, so the enumeration does not continue over the changed
                    // collection.
                    foreach (var eFrage in (zuBesuchernElement as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (eFrage == _element) // gefunden
                        {
                            (zuBesuchernElement as BT_KomplexeFrage).EinfacheFrage.Remove(eFrage);
                            return true;
                        }
                    }
                }
            }
            // False means _element was not found anywhere in the tree.
            return erfolg;
        }

        /// <summary>
        /// Sucht die zu löschenden Elemente in den Elementlisten der Fragenkomplexe
        /// </summary>
        /// <param name="_elementListe"></param>
        public List<BT_Element> SucheZuLoeschendeElementeAusElementListe(List<BT_Element> _elementListe)
        {
            // Collects marked elements depth-first in list order and skips null entries. A marked
            // element is taken as a whole, so its children are not searched or added separately.
            var elementeListe = new List<BT_Element>();
            foreach (var element in _elementListe)
            {
                if (element != null)
                {
                    var loeschenWert = element.LiefereTechnischeInfo("Loeschen");
                    if (loeschenWert != null && loeschenWert.Wert == "true")
                    {
                        elementeListe.Add(element);
                        continue;
                    }
                    if (element is BT_Gliederungspunkt)
                    {
                        var gelöschteElement = SucheZuLoeschendeElementeAusElementListe((element as BT_Gliederungspunkt).Element);
                        elementeListe.AddRange(gelöschteElement);
                    }
                    else if (element is BT_KomplexeFrage)
                    {
                        foreach (var eFrage in (element as BT_KomplexeFrage).EinfacheFrage)
                        {
                            // A complex question is first checked itself, then each of its simple
                            // questions, which can be marked on their own.
                            loeschenWert = eFrage.LiefereTechnischeInfo("Loeschen");
                            if (loeschenWert != null && loeschenWert.Wert == "true")
                            {
                                elementeListe.Add(eFrage);
                                continue;
                            }
                        }
                    }
                }
            }
            return elementeListe;
        }

        /// <summary>
        /// Prüft ob das _referenzText vorhanden ist => Verhinderung des Löschens
        /// </summary>
        /// <param name="_elementListe"></param>
        /// <param name="_text"></param>
        /// <param name="_referenzText"></param>
        /// <returns></returns>
        public bool ReferenzVorhanden(List<BT_Element> _elementListe, string _text, string _referenzText)
        {
            // Returns true as soon as any entry other than one with exactly _text contains
            // _referenzText. Entries whose text equals the deleted element's text are ignored.
            var erfolg = false;
            foreach (var element in _elementListe)
            {
                if (element is BT_Gliederungspunkt)
                {
                    var gp = element as BT_Gliederungspunkt;
                    // An outline point's own text is checked before its children.
                    if (gp.Text != _text && gp.Text.Contains(_referenzText))
                    {
                        return true;
                    }
                    erfolg = ReferenzVorhanden(gp.Element, _text, _referenzText);
                    if (erfolg)
                    {
                        return true;
                    }
                }
                else if (element is BT_KomplexeFrage)
                {
                    foreach (var eFrage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (eFrage.Text != _text && eFrage.Text.Contains(_referenzText))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // Simple questions outside complex questions are checked here, and entries
                    // with null text are skipped.
                    var einzelntFrage = element as BT_EinfacheFrage;
                    if (einzelntFrage != null)
                    {
                        if (einzelntFrage.Text != null && einzelntFrage.Text != _text && einzelntFrage.Text.Contains(_referenzText))
                        {
                            return true;
                        }
                    }
                }
            }
            return erfolg;
        }

        /// <summary>
        /// Prüft ob die Antragsdaten ein Risiko beinhalten.
        /// </summary>
        /// <returns></returns>
        public bool RisikoPruefung(bool _nurGesundheit)
        {
            // Forwards to the full overload with no user and every other flag false.
            return RisikoPruefung(_nurGesundheit, null, false, false, false, false, false);
        }

        public bool RisikoPruefung(bool _nurGesundheit, bool _hostGesundheitspruefung)
        {
            // Same as the one-argument form, with the host health-check flag passed through.
            return RisikoPruefung(_nurGesundheit, null, _hostGesundheitspruefung, false, false, false, false);
        }

        /// <summary>
        /// Prüft ob die Antragsdaten ein Risiko beinhalten.
        /// </summary>
        /// <returns></returns>
        public bool RisikoPruefungZentaTor()
        {
            // The dental questions are corrected first, then the full check runs with the fourth
            // flag set.
            KorrekturZahnfragen();
            return RisikoPruefung(false, null, false, true, false, false, false);
        }


        public bool RisikoPruefungFuerArztanfrage(IBT_Benutzer _benutzer)
        {
            // Checks health data only, passes the user, and sets the last flag.
            return RisikoPruefung(true, _benutzer, false, false, false, false, true);
        }
    }
}
