/*
 * Writes the answer of one input field (efi) into the Fragenkomplex lists of the application's
 * risk checks. VerarbeiteEfi splits the field key with ErmittleIdsAusEfiSchluessel and, when the
 * key names another insured person, switches to that person's Fragenkomplex list. It then either
 * flags outline points (BT_Gliederungspunkt) or elements with the technical info "Loeschen", or
 * finds or creates the matching question and fills it through FuelleWert. The caller shares the
 * list, the current _zuordnung, the list of last updated questions, the answer-changed flag and
 * the index i by reference, so each field starts from the list and assignment the previous field
 * left. Child fields are then handed to SetWertFrageKomplexAusEfi with the same by-ref state.
 */
#region Using-Direktiven
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung;

#endregion

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF: BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Processes efi against _fragenKomplexListe. _info is only used for counting its KindInfos
        /// and for the multiple-choice fill. Setting _fragenKomplexListe to null makes the next
        /// call reload it from the person named by the key. A return at the person lookup skips the
        /// child fields as well.
        /// </summary>
        private void VerarbeiteEfi(BT_ErfassungsfeldInfo _info, ref List<BT_Fragenkomplex> _fragenKomplexListe, ref string _zuordnung,
                                      ref List<BT_EinfacheFrage> _letzteAktualisierteFragen, ref Boolean _antwortGeaendert, BT_ErfassungsfeldInfo efi,
            BT_ErfassungsfeldInfo nachfolgeEfi, ref int i)
        {
            // A field that carries a "mitEinheit" data pair and whose key contains "EinheitsListe"
            // is skipped entirely, including the hand-off of its children at the end.
            if (!(efi.DatenPaare.Where(_d => _d.Schluessel == "mitEinheit").Any() && (efi.Schluessel.Contains("EinheitsListe"))))
            {
                if (efi.Schluessel.Contains("Fragenkomplex"))
                {
                    String _fragenkomplexschluessel = "";
                    String _fragenschluessel = "";
                    String _elementschluessel = "";
                    String _gliederungspunktschluessel = "";
                    String _fragenText = "";
                    String _gliederungspunktText = "";
                    Boolean _istMehrzeilig = false;
                    //Prüfen ob _zuordnung gesetzt wurde (nur Kranken_Vpx) und ob ein neues Set an Fragenkomplex-Daten vorliegt
                    String _zuordnung_neu = _zuordnung;
                    // Filled by the key parser with one outline number per
                    // OrdnungsnummerGliederungspunkt part, in key order; an empty entry means
                    // "outline point without number".
                    List<string> _ordnungsnummerGliederungspunkt = new List<string>();
                    // Argument order matters: the parser's Erlaeuterung part lands in
                    // _gliederungspunktschluessel and its von/bis flag lands in _istMehrzeilig.
                    // _zuordnung is only overwritten when the key has a prefix before a
                    // Fragenkomplex part.
                    ErmittleIdsAusEfiSchluessel(efi.Schluessel, ref _fragenkomplexschluessel, ref _elementschluessel,
                                                 ref _ordnungsnummerGliederungspunkt, ref _fragenschluessel,
                                                 ref _fragenText, ref _zuordnung, ref _gliederungspunktschluessel, ref _istMehrzeilig, ref _gliederungspunktText);
                    // Normalises the prefix so that "VP_2" and "VP-2" compare equal to the
                    // assignment stored from the previous field.
                    _zuordnung = _zuordnung.Replace("_", "-");
                    // _zuordnung_neu holds the assignment from before parsing. The list is
                    // reloaded when none is loaded yet, or when a non-empty earlier assignment
                    // differs from the new one. Example: earlier "VP-1", key prefix "VP-2" gives a
                    // reload; an empty earlier assignment with a loaded list keeps the list.
                    if (_fragenKomplexListe == null || (_zuordnung_neu != "" && _zuordnung_neu != _zuordnung))
                    {
                        //noch ist keine Person-Instanz ausgewählt, unklar an welche Person die Antwort adressiert werden soll
                        _fragenKomplexListe = null;
                        // Strips "VP" and leading dashes to get the one-based person number used
                        // for the index below.
                        String _zuordnung_neu_temp = _zuordnung.Replace("VP", "").TrimStart('-');
                        List<BT_Person> personen = GetVersichertePersonen();
                        // The key is expected to hold "VP" plus a one-based person number, e.g.
                        // "VP-2" gives "2" here. If the remainder is not numeric, Convert.ToInt32
                        // throws. A number beyond the person count leaves no list.
                        if (personen.Count > (Convert.ToInt32(_zuordnung_neu_temp) - 1))
                        {
                            // One-based number to zero-based index: person 2 is personen[1].
                            BT_Partner partner = (personen[Convert.ToInt32(_zuordnung_neu_temp) - 1]);
                            if (partner != null)
                                for (int l = 0; l < partner.ZusaetzlichePartnerdaten.Count; l++)
                                {
                                    // The first additional partner data item that is a risk check
                                    // wins; either the Leben (BT_Risikopruefung) or the Kranken
                                    // variant supplies the Fragenkomplex list.
                                    if (partner.ZusaetzlichePartnerdaten[l] is BT_Risikopruefung)
                                    {
                                        _fragenKomplexListe = ((BT_Risikopruefung)partner.ZusaetzlichePartnerdaten[l]).Fragenkomplex;
                                        break;
                                    }
                                    if (partner.ZusaetzlichePartnerdaten[l] is DM.Bipro.Kranken.BT_Risikopruefung)
                                    {
                                        _fragenKomplexListe = ((DM.Bipro.Kranken.BT_Risikopruefung)partner.ZusaetzlichePartnerdaten[l]).Fragenkomplex;
                                        break;
                                    }
                                }
                        }
                        // No risk check was found for the person, or the number was out of range.
                        // The field is then dropped, along with its children.
                        if (_fragenKomplexListe == null)
                            return;
                    }
                    // Not all three of fachlicheID, technischeID and Fragenkomplex are present, so
                    // the key addresses an outline point or a whole element rather than a
                    // question.
                    if (!(_fragenschluessel.Length > 0 && _fragenText.Length > 0 && _fragenkomplexschluessel.Length > 0))
                    //Prüfung für Gliederungspunkte
                    {
                        // With outline numbers the target is an outline point inside the named
                        // Fragenkomplex; only the first outline number is used in the completeness
                        // checks below.
                        if (_ordnungsnummerGliederungspunkt.Count() > 0 && _fragenkomplexschluessel.Length > 0)
                        {
                            // SuchenFragenkomplex gets the list by ref, so whatever it does to the
                            // list is visible to the caller.
                            BT_Fragenkomplex _fragenKomplex = SuchenFragenkomplex(ref _fragenKomplexListe, _fragenkomplexschluessel);
                            if (_fragenKomplex != null && _fragenKomplex.Element != null)
                            {
                                // Deletion flags are only set once the complex is judged complete,
                                // i.e. its outline points match the fields on screen.
                                Boolean istVollstaendig = false;
                                // For "Gesundheit" the outline points can be nested one level:
                                // first look for a top-level point that has a child point with the
                                // wanted number and text.
                                if (_fragenkomplexschluessel == "Gesundheit")
                                {
                                    // A child matches if its Ordnungsnummer equals the first
                                    // outline number, or it has no Ordnungsnummer and that number
                                    // is "". Its Text must also contain _gliederungspunktText.
                                    // Example: number "3" and text "Herz" match a child with
                                    // Ordnungsnummer 3 and Text "Herz und Kreislauf".
                                    BT_Gliederungspunkt _result = _fragenKomplex.Element.FirstOrDefault(e =>
                                                                                                               e is
                                                                                                               BT_Gliederungspunkt &&
                                                                                                               ((e as
                                                                                                               BT_Gliederungspunkt).
                                                                                                               Element.
                                                                                                               Any(
                                                                                                               ele =>
                                                                                                               ele is
                                                                                                               BT_Gliederungspunkt && ((((ele as
                                                                                                               BT_Gliederungspunkt).
                                                                                                               Ordnungsnummer.
                                                                                                               HasValue &&
                                                                                                               (ele as
                                                                                                               BT_Gliederungspunkt).
                                                                                                               Ordnungsnummer.
                                                                                                               ToString() ==
                                                                                                               _ordnungsnummerGliederungspunkt
                                                                                                               [0]) ||
                                                                                                               (!(ele as
                                                                                                               BT_Gliederungspunkt).
                                                                                                               Ordnungsnummer.
                                                                                                               HasValue &&
                                                                                                               _ordnungsnummerGliederungspunkt
                                                                                                               [0] == ""))
                                                                                                               && ((ele as BT_Gliederungspunkt).Text.Contains(_gliederungspunktText)))))) as BT_Gliederungspunkt;
                                    // A nested match counts as complete only when the parent holds
                                    // as many child outline points as _info has KindInfos. A match
                                    // with a different count leaves istVollstaendig false.
                                    if (_result != null && _result.Element.OfType<BT_Gliederungspunkt>().Count() == _info.KindInfos.Count)
                                    {
                                        istVollstaendig = true;
                                    }
                                    else if (_result == null)
                                    {
                                        // No nested match: the same number and text test is
                                        // applied to the top-level outline points, and any hit
                                        // counts as complete without a count check.
                                        _result = _fragenKomplex.Element.FirstOrDefault(e =>
                                                                                                   e is BT_Gliederungspunkt && ((((e as BT_Gliederungspunkt).Ordnungsnummer.HasValue && (e as BT_Gliederungspunkt).Ordnungsnummer.ToString() == _ordnungsnummerGliederungspunkt[0]) || (!(e as BT_Gliederungspunkt).Ordnungsnummer.HasValue && _ordnungsnummerGliederungspunkt[0] == "")) && ((e as BT_Gliederungspunkt).Text.Contains(_gliederungspunktText)))) as BT_Gliederungspunkt;
                                        if (_result != null)
                                        {
                                            istVollstaendig = true;
                                        }
                                    }
                                }
                                else
                                    if (_fragenKomplex.ArtID != BT_EnumFragenkomplexArtErweitert.Sonstige || _fragenKomplex.Bezeichnung == "Gesundheit und Risiko")
                                    istVollstaendig = true;
                                    else
                                    {
                                        // The ArtID value becomes part of the key pattern counted
                                        // next; complexes that are not Sonstige, or that are named
                                        // "Gesundheit und Risiko", are taken as complete without a
                                        // count.
                                        string type = _fragenKomplex.ArtID.Wert.ToString();
                                        // Complete when the number of sibling fields whose key
                                        // contains "Fragenkomplexggg" plus this type equals the
                                        // number of outline points in the complex. Example: three
                                        // such KindInfos and three outline points give true.
                                        if (_info.KindInfos.Where(p => p.Schluessel.Contains("Fragenkomplexggg" + type)).Count() ==
                                        _fragenKomplex.Element.OfType<BT_Gliederungspunkt>().Count())
                                        {
                                            istVollstaendig = true;
                                        }
                                    }
                                if (istVollstaendig)
                                {
                                    BT_Gliederungspunkt gliederungspunkt = null;
                                    // Resolves the outline point through all outline numbers and
                                    // the text, not only through the first number used above.
                                    gliederungspunkt = SuchenGliederungspunktInFragenKomplex(ref _fragenKomplex, _ordnungsnummerGliederungspunkt, _gliederungspunktText);

                                    // The delete request comes from the DatenLoeschenErwuenscht
                                    // flag of the field. A null Kennzeichen or a missing outline
                                    // point leaves the data unchanged.
                                    if (efi.Kennzeichen != null && ((BT_Kennzeichen)efi.Kennzeichen).HasFlag(BT_Kennzeichen.DatenLoeschenErwuenscht) && gliederungspunkt != null)
                                    {
                                        gliederungspunkt.AddTechnischeInfo("Loeschen", "true");

                                        // If any Antragspruefung of the application already has a
                                        // Pruefergebnis, the field is also passed to
                                        // RechneMichDatenpaarHinzufuegen with true.
                                        if (this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Any(za => za.Pruefergebnis != null))
                                            BT_BasisOF.RechneMichDatenpaarHinzufuegen(true, efi);

                                    }
                                }
                            }
                        }
                        else if (_fragenkomplexschluessel.Length > 0)
                        {
                            // Without outline numbers the deletion addresses an element of the
                            // complex by its position, taken from the key.
                            BT_Fragenkomplex FK = SuchenFragenkomplex(ref _fragenKomplexListe, _fragenkomplexschluessel);
                            // A null Kennzeichen is read as the enum's default value.
                            BT_Kennzeichen kennzeichenFK = efi.Kennzeichen.GetValueOrDefault();
                            if (kennzeichenFK.HasFlag(BT_Kennzeichen.DatenLoeschenErwuenscht) && FK != null)
                            {
                                // Keys with "eaeaea" carry a one-based element number up to
                                // "ezezez"; keys with "eaeaea6" are handled by the last branch
                                // instead.
                                if (efi.Schluessel.Contains("eaeaea") && !(efi.Schluessel.Contains("eaeaea6")))
                                {
                                    // Skips the six characters of "eaeaea". Example:
                                    // "...eaeaea3ezezez..." leaves "3ezezez...", cut to "3" below,
                                    // which flags element index 2.
                                    string elementnummer = efi.Schluessel.Substring(efi.Schluessel.IndexOf("eaeaea") + 6);
                                    if (elementnummer.Contains("ezezez"))
                                    {
                                        // Without "ezezez" after the number nothing is flagged.
                                        elementnummer = elementnummer.Substring(0, elementnummer.IndexOf("ezezez"));
                                        // ElementAt and Convert.ToInt32 throw if the number is not
                                        // numeric or is beyond the element count.
                                        FK.Element.ElementAt(Convert.ToInt32(elementnummer) - 1).AddTechnischeInfo("Loeschen", "true");
                                    }
                                }
                                else if (!efi.Schluessel.Contains("eaeaea6"))
                                {
                                    // Reached only when the key has no "eaeaea" at all: the first
                                    // element is flagged.
                                    FK.Element.ElementAt(0).AddTechnischeInfo("Loeschen", "true");
                                }
                                else
                                {
                                    // Keys containing "eaeaea6" flag the last element of the
                                    // complex.
                                    FK.Element.Last().AddTechnischeInfo("Loeschen", "true");
                                }
                            }
                        }
                    }
                    //Prüfung für Fragen
                    if (_fragenschluessel.Length > 0 && _fragenText.Length > 0 && _fragenkomplexschluessel.Length > 0)
                    {
                        // From here the key names a concrete question by fachlicheID and
                        // technischeID inside the complex.
                        BT_Fragenkomplex _fragenKomplex;
                        _fragenKomplex = SuchenFragenkomplex(ref _fragenKomplexListe, _fragenkomplexschluessel);
                        BT_Gliederungspunkt _gliederungspunkt;
                        _gliederungspunkt = null;
                        // With outline numbers the question is searched inside that outline point;
                        // otherwise _gliederungspunkt stays null and the complex's own elements
                        // are searched.
                        if (_ordnungsnummerGliederungspunkt.Count>0)
                        {
                            _gliederungspunkt = SuchenGliederungspunktInFragenKomplex(ref _fragenKomplex,
                                                                                      _ordnungsnummerGliederungspunkt,
                                                                                      _gliederungspunktText);
                        }
                        BT_Kennzeichen kennzeichen = efi.Kennzeichen.GetValueOrDefault();
                        // A delete request flags the enclosing outline point, but the question
                        // below is still filled.
                        if (kennzeichen.HasFlag(BT_Kennzeichen.DatenLoeschenErwuenscht) && _gliederungspunkt != null)
                        {
                            _gliederungspunkt.AddTechnischeInfo("Loeschen", "true");
                        }

                        BT_Frage _frage = null;
                        // The question lies directly under the Fragenkomplex.
                        if (_gliederungspunkt == null) //Alte Suche (Element direkt unter Fragenkomplex)
                        {
                            // An empty KomplexeFrage part means a simple question in the element
                            // list; otherwise it sits inside a BT_KomplexeFrage.
                            if (_elementschluessel.Length == 0)
                            {
                                // Matches on both fachlicheID and technischeID from the key.
                                _frage = BT_BLAntrag.SucheEinfacheFrageAusElementListe(_fragenKomplex.Element, _fragenschluessel, _fragenText);
                                // Not found: FuelleWert gets a null reference and the question it
                                // leaves in _frage is appended to the complex.
                                if (_frage == null)
                                {
                                    // The Erlaeuterung part and the von/bis flag from the key are
                                    // passed on here under the names _gliederungspunktschluessel
                                    // and _istMehrzeilig.
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel,
                                               _istMehrzeilig, ref _antwortGeaendert);
                                    _fragenKomplex.Element.Add(_frage);
                                }
                                else
                                {
                                    // A "Mehrfach" data pair first fills the multiple-choice list;
                                    // because i is by ref, this may change the caller's position.
                                    // FuelleWert then runs as well, unlike in the outline-point
                                    // branch.
                                    if (efi.DatenPaare.Where(_d => _d.Schluessel == "Mehrfach").Any())
                                        FuelleWertFuerMehrfachauswahlliste(ref _frage, efi, _info, ref i);
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel,
                                               _istMehrzeilig, ref _antwortGeaendert);

                                    // Questions tagged Gliederungspunkt=True or
                                    // keinUpdateBeiFalse=false control follow-up sections: a false
                                    // answer flags those sections for deletion.
                                    if (_frage.LiefereTechnischeInfo("Gliederungspunkt", "True") != null || _frage.LiefereTechnischeInfo("keinUpdateBeiFalse", "false") != null)
                                    {
                                        // Only a false answer triggers the walk; a true answer
                                        // leaves the follow-up sections unchanged.
                                        if (efi.WertBool() == false)
                                        {
                                            // Becomes true once the walk has passed the answered
                                            // question at top level; later outline points are then
                                            // flagged.
                                            bool eintrag_loeschen = false;
                                            // Walks the elements in stored order, so "following"
                                            // means later in Element.
                                            for (int m11 = 0; m11 < _fragenKomplex.Element.Count; m11++)
                                            {

                                                BT_Element el;

                                                el = _fragenKomplex.Element[m11];
                                                // Marks the position of the answered question among
                                                // the top-level elements.
                                                if (_frage.Equals(el))
                                                {
                                                    eintrag_loeschen = true;

                                                }
                                                else
                                                    if (eintrag_loeschen && el is BT_Gliederungspunkt)
                                                    {
                                                        // After the question, each top-level outline point
                                                        // is flagged unless one of its elements carries
                                                        // Maske 5701 or 9029.
                                                        if (!(el as BT_Gliederungspunkt).Element.Any(e => e.LiefereTechnischeInfo("Maske", "5701") != null || e.LiefereTechnischeInfo("Maske", "9029") != null)) //Suchen der ersten beiden zu justierenden Fragen, Basistarif Start Frage 1 und 2
                                                            (el as BT_Gliederungspunkt).AddTechnischeInfo("Loeschen", "true");

                                                    }
                                                else
                                                {
                                                    // The next yes/no question after the answered one
                                                    // ends the walk, so only the sections between them
                                                    // are affected.
                                                    if (eintrag_loeschen && el is BT_FrageJaNein)
                                                        break; //Abbrechen der Schleife, da Fragenkomplex schon abgearbeitet ist          
                                                    // While the question has not been met at top level,
                                                    // each outline point is searched for it one level
                                                    // down.
                                                    if (el is BT_Gliederungspunkt)
                                                    {

                                                        // Local to each outline point: after the question is
                                                        // found inside it, only its later child outline
                                                        // points are flagged.
                                                        bool eintrag_loeschen_gliederung = false;
                                                        for (int m1 = 0; m1 < (el as BT_Gliederungspunkt).Element.Count; m1++)
                                                        {

                                                            BT_Element el_gliederung;

                                                            el_gliederung = (el as BT_Gliederungspunkt).Element[m1];
                                                            // Inside the outline point, child outline points
                                                            // after the question are flagged until the next
                                                            // BT_FrageJaNein.
                                                            if (_frage.Equals(el_gliederung))
                                                            {
                                                                eintrag_loeschen_gliederung = true;

                                                            }
                                                            else
                                                                if (eintrag_loeschen_gliederung && el_gliederung is BT_Gliederungspunkt)
                                                                {
                                                                    (el_gliederung as BT_Gliederungspunkt).AddTechnischeInfo("Loeschen", "true");

                                                                }
                                                            else
                                                                if (eintrag_loeschen_gliederung && el_gliederung is BT_FrageJaNein)
                                                                    break; //Abbrechen der Schleife, da Fragenkomplex schon abgearbeitet ist          

                                                        }
                                                    }

                                                }

                                            }


                                        }
                                    } ;
                                }
                                // Only questions from complexes that are not Sonstige, or are
                                // named "Inhaus" or "Gesundheit und Risiko", are reported back in
                                // _letzteAktualisierteFragen. The as-cast adds null when _frage is
                                // not a BT_EinfacheFrage.
                                if (_fragenKomplex.ArtID != BT_EnumFragenkomplexArtErweitert.Sonstige || (_fragenKomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && (_fragenKomplex.Bezeichnung == "Inhaus" || _fragenKomplex.Bezeichnung == "Gesundheit und Risiko")))
                                {
                                    _letzteAktualisierteFragen.Add(_frage as BT_EinfacheFrage);
                                }
                            }
                            else
                            {
                                // The element list is copied into a local because the search takes
                                // it by ref.
                                BT_List<BT_Element> _element1 = _fragenKomplex.Element;
                                BT_KomplexeFrage komplexeFrage = SuchenKomplexeFrageInElementListe(ref _element1, _elementschluessel);
                                // The simple question is looked up in the found BT_KomplexeFrage's
                                // EinfacheFrage list by fachlicheID and technischeID; a new one is
                                // appended there.
                                _frage = SucheEinfacheFrageAusEinfachenFragen(komplexeFrage.EinfacheFrage, _fragenschluessel, _fragenText);
                                if (_frage == null)
                                {
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel,
                                             _istMehrzeilig, ref _antwortGeaendert);
                                    komplexeFrage.EinfacheFrage.Add(_frage as BT_EinfacheFrage);
                                }
                                else
                                {
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel,
                                               _istMehrzeilig, ref _antwortGeaendert);
                                }

                                if (_fragenKomplex.ArtID != BT_EnumFragenkomplexArtErweitert.Sonstige || (_fragenKomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && (_fragenKomplex.Bezeichnung == "Inhaus" || _fragenKomplex.Bezeichnung == "Gesundheit und Risiko")))
                                {
                                    _letzteAktualisierteFragen.Add(_frage as BT_EinfacheFrage);
                                }

                            }

                        }
                        else // Fragen im Gliederungspunkt werden geprüft.
                        {
                            // Same search-or-create rules as above, but on the elements of the
                            // resolved outline point.
                            if (_elementschluessel.Length == 0)
                            {
                                // Searches only within this outline point, so equal keys in other
                                // points do not match.
                                _frage = BT_BLAntrag.SucheEinfacheFrageAusElementListe(_gliederungspunkt.Element, _fragenschluessel, _fragenText);
                                if (_fragenschluessel.Contains("Suche") && _frage != null && !(_frage as BT_EinfacheFrage).FachlicheID.Contains("Suche"))
                                {
                                    _frage = BT_BLAntrag.SucheEinfacheFrageAusElementListe(_gliederungspunkt.Element, _fragenschluessel, _fragenText);
                                }
                                // Not found: the question FuelleWert creates is appended to the
                                // outline point.
                                if (_frage == null)
                                {
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel,
                                               _istMehrzeilig, ref _antwortGeaendert);
                                    _gliederungspunkt.Element.Add(_frage);
                                }
                                else
                                {
                                    // Here a "Mehrfach" field is filled only through the
                                    // multiple-choice path; FuelleWert runs only for other fields.
                                    if (efi.DatenPaare.Where(_d => _d.Schluessel == "Mehrfach").Any())
                                        FuelleWertFuerMehrfachauswahlliste(ref _frage, efi, _info, ref i);
                                    else
                                    {
                                        FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel,
                                               _istMehrzeilig, ref _antwortGeaendert);
                                    }
                                }
                                // Same reporting rule as for questions directly under the complex.
                                if (_fragenKomplex.ArtID != BT_EnumFragenkomplexArtErweitert.Sonstige || (_fragenKomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && (_fragenKomplex.Bezeichnung == "Inhaus" || _fragenKomplex.Bezeichnung == "Gesundheit und Risiko")))
                                {
                                    _letzteAktualisierteFragen.Add(_frage as BT_EinfacheFrage);
                                }
                            }
                            else
                            {
                                // Local copy because SuchenKomplexeFrageInElementListe takes the
                                // list by ref.
                                BT_List<BT_Element> _element1;
                                _element1 = _gliederungspunkt.Element;
                                BT_KomplexeFrage komplexeFrage;
                                // The BT_KomplexeFrage is searched within the outline point rather
                                // than the whole complex.
                                komplexeFrage = SuchenKomplexeFrageInElementListe(ref _element1, _elementschluessel);
                                _frage = SucheEinfacheFrageAusEinfachenFragen(komplexeFrage.EinfacheFrage,
                                                                              _fragenschluessel,
                                                                              _fragenText);
                                if (_frage == null)
                                {
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel, _istMehrzeilig, ref _antwortGeaendert);
                                    komplexeFrage.EinfacheFrage.Add(_frage as BT_EinfacheFrage);
                                }
                                else
                                {
                                    FuelleWert(ref _frage, efi, nachfolgeEfi, _fragenschluessel, _fragenText, _gliederungspunktschluessel, _istMehrzeilig, ref _antwortGeaendert);
                                }


                                // Same reporting rule as for the other branches.
                                if (_fragenKomplex.ArtID != BT_EnumFragenkomplexArtErweitert.Sonstige || (_fragenKomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && (_fragenKomplex.Bezeichnung == "Inhaus" || _fragenKomplex.Bezeichnung == "Gesundheit und Risiko")))
                                {
                                    _letzteAktualisierteFragen.Add(_frage as BT_EinfacheFrage);
                                }

                            }
                        }

                    }

                }


                // Runs for every field that passed the first check, whether or not its key names a
                // Fragenkomplex, so container fields still pass on their children.
                if (efi.KindInfos != null && efi.KindInfos.Count > 0)
                {
                    // The by-ref state is shared, so a list or assignment switched here is what
                    // the caller sees next.
                    SetWertFrageKomplexAusEfi(efi, ref _fragenKomplexListe, ref _zuordnung, ref _letzteAktualisierteFragen,
                                       ref _antwortGeaendert);

                }
            }
        }

        /// <summary>
        /// Reads the parts of a question field key back out of it. The key was built as
        /// "[Zuordnung]CCCFragenkomplex=..[CCCKomplexeFrage=..][CCCOrdnungsnummerGliederungspunkt=..[CCCText=..EndeText]]..
        /// CCCfachlicheID=..CCCtechnischeID=..CCCErlaeuterung =..[CCCvonCCC|CCCbisCCC]" and then cleaned
        /// (efiSchluesselBereinigen), so it is turned back first. Each part runs up to the next "CCC".
        /// A part missing from the key leaves its argument as it was; the outline numbers are added
        /// in key order, one per level.
        /// </summary>
        public void ErmittleIdsAusEfiSchluessel(string _schluessel, ref string _fragenkomplexschluessel, ref string _elementschluessel,
                                                ref List<string> _ordnungsnummerGliederungspunkt, ref string _fragenschluessel,
                                                ref string _fragenText, ref string _zuordnung, ref string _erlaeuterung,
                                                ref bool _istVonBis, ref string _gliederungspunktText)
        {
            // A null or empty key returns at once and leaves every ref argument unchanged.
            if (string.IsNullOrEmpty(_schluessel))
            {
                return;
            }

            // Turns the cleaned key back into its separator form so the "CCC" split below works.
            string schluessel = efiSchluesselZurueckBereinigen(_schluessel);
            // StringSplitOptions.None keeps empty parts. Example:
            // "VP1CCCFragenkomplex=GesundheitCCCfachlicheID=F1CCCtechnischeID=T1" gives "VP1",
            // "Fragenkomplex=Gesundheit", "fachlicheID=F1" and "technischeID=T1".
            string[] teile = schluessel.Split(new[] { "CCC" }, StringSplitOptions.None);

            // The assignment (e.g. the insured person "VP1") stands before the first part.
            if (teile[0].Length > 0 && schluessel.Contains("CCCFragenkomplex="))
            {
                // Only a key that holds a Fragenkomplex part can set _zuordnung; other keys keep
                // the caller's value.
                _zuordnung = teile[0];
            }

            // Only the first Text part is used; later Text parts match no branch and are ignored.
            bool textGefunden = false;
            // The first part is the assignment prefix and is not parsed as a key=value part.
            foreach (string teil in teile.Skip(1))
            {
                if (teil.StartsWith("Fragenkomplex="))
                {
                    _fragenkomplexschluessel = teil.Substring("Fragenkomplex=".Length);
                }
                else if (teil.StartsWith("KomplexeFrage="))
                {
                    _elementschluessel = teil.Substring("KomplexeFrage=".Length);
                }
                else if (teil.StartsWith("OrdnungsnummerGliederungspunkt="))
                {
                    // A null list from the caller is replaced, so the call always leaves a usable
                    // list when the key has outline numbers.
                    if (_ordnungsnummerGliederungspunkt == null)
                    {
                        _ordnungsnummerGliederungspunkt = new List<string>();
                    }
                    // Example: "OrdnungsnummerGliederungspunkt=3" adds "3"; an empty value adds
                    // "", which VerarbeiteEfi matches with outline points without an
                    // Ordnungsnummer.
                    _ordnungsnummerGliederungspunkt.Add(teil.Substring("OrdnungsnummerGliederungspunkt=".Length));
                }
                else if (teil.StartsWith("Text=") && !textGefunden)
                {
                    // The text part runs to the next "CCC" and ends in the "EndeText" marker.
                    string text = teil.Substring("Text=".Length);
                    // LastIndexOf with ordinal comparison cuts at the final marker. Example:
                    // "HerzEndeText" gives "Herz".
                    int ende = text.LastIndexOf("EndeText", StringComparison.Ordinal);
                    // Without the marker the whole rest of the part is taken as the text.
                    _gliederungspunktText = ende >= 0 ? text.Substring(0, ende) : text;
                    textGefunden = true;
                }
                else if (teil.StartsWith("fachlicheID="))
                {
                    _fragenschluessel = teil.Substring("fachlicheID=".Length);
                }
                else if (teil.StartsWith("technischeID="))
                {
                    _fragenText = teil.Substring("technischeID=".Length);
                }
                else if (teil.StartsWith("Erlaeuterung ="))
                {
                    // The prefix includes a space before "=", so "Erlaeuterung=" without the space
                    // is not recognised.
                    _erlaeuterung = teil.Substring("Erlaeuterung =".Length);
                }
                else if (teil == "von" || teil == "bis")
                {
                    // A part that is exactly "von" or "bis" sets the flag; it is never set back to
                    // false here, so the caller's starting value matters.
                    _istVonBis = true;
                }
            }
        }
    }
}
