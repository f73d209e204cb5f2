/*
 * Turns one Compass screen into BiPRO question elements inside the risk check of one insured
 * person, and follows up on values picked in a selector. VerarbeiteScreenUndErzeugeBiPROFragen
 * first decides whether the screen ends the walk. It then picks the question group (Fragenkomplex)
 * and the target outline list from one of three sources: the entry screen ID, the simple question,
 * or a list passed by a recursive call. It hands the screen's group to VerarbeiteGruppe. Each
 * selector value that VerarbeiteGruppe reports is written into the existing question or into a
 * cloned, renumbered outline point, and its detail screens are opened by a Compass user action and
 * processed by a recursive call. ID renumberings are stored in the idAenderungen member, and only
 * on the top-level call do expander outline points get an answer appended to their title before a
 * final check for several insured persons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben
    {
        /// <summary>
        /// Returns false when processing must stop or new fields were created, with _abbruchGrund
        /// giving the reason, and true otherwise. _einstiegsScreen is the fixedID of the screen
        /// where the walk started, and it chooses the question group and the outline point. A
        /// non-null _zuVerwendendeEinfuegeListe marks a recursive call: it writes straight into
        /// that list and skips the entry-screen mapping and the closing expander and multi-person
        /// steps. _zaehlerArzt and _gliederungspunktAnlegen pass by reference to VerarbeiteGruppe.
        /// </summary>
        private bool VerarbeiteScreenUndErzeugeBiPROFragen(BT_BLCompassSocket _socketLightMode, object _screen, string _einstiegsScreen, BT_EinfacheFrage _einfacheFrage, 
            ref AbbruchGruende _abbruchGrund, ref int _zaehlerArzt, ref bool _gliederungspunktAnlegen, bool _vorabanfrage, List<string> _erkrankungenAusVorabanfrage, bool _antwortenFuellen, 
            string _vpName, bool _formular = false, 
            string _formularGehoertZu = "", List<BT_Element> _zuVerwendendeEinfuegeListe = null)
        {
            // Stays true unless one of three things happens: a missing element list is created,
            // VerarbeiteGruppe clears it through its ref parameter, or the closing multi-person
            // check stops the walk.
            bool _retVal = true;
            screen screen = _screen as screen;
            // Anything that is not a screen, including null, ends processing as if a stop screen
            // had been reached.
            if (_screen == null || screen == null)
            {
                _abbruchGrund = AbbruchGruende.AbbruchScreenErreicht;
                return false;
            }
            // The proposal selection screen always stops the walk. Screens 684, 9019 and 17927
            // stop it too, unless the walk started on that same screen or on 1964 or 17655. For
            // example, screen 9019 reached from entry 1969 returns false, while from entry 1964 it
            // is processed. Recursive calls pass an empty entry screen, so they stop at all three.
            if (screen.id == "proposalSelection" || (screen.fixedID == "684" && _einstiegsScreen != "684" && _einstiegsScreen != "1964" && _einstiegsScreen != "17655") || 
                (screen.fixedID == "9019" && _einstiegsScreen != "9019" && _einstiegsScreen != "1964" && _einstiegsScreen != "17655") || (screen.fixedID == "17927" && _einstiegsScreen != "17927" && _einstiegsScreen != "1964" && _einstiegsScreen != "17655"))
            {
                _abbruchGrund = AbbruchGruende.AbbruchScreenErreicht;
                return false;
            }
            // A screen whose title merely contains 'ohne Befund' is skipped with success and adds
            // nothing. A title of exactly 'ohne Befund' is processed normally.
            if (screen.title.Contains("ohne Befund") && screen.title != "ohne Befund")
            {
                return true;
            }
            // _caseObj stays empty when no matching navigation item is found. That also disables
            // the closing multi-person check, which needs at least six characters.
            string _caseObj = "";
            item _item = null;
            string _technischeID = "";
            List<BT_Element> _elementListe = null;
            // With a simple question, its FachlicheID becomes the lookup key. A value containing
            // 'Suche ' loses its first six characters, the length of that prefix, so 'Suche X'
            // becomes 'X'.
            if (_einfacheFrage != null)
            {
                _technischeID = _einfacheFrage.FachlicheID;
                if (_technischeID.Contains("Suche "))
                {
                    _technischeID = _technischeID.Substring(6);
                }
                // The navigation item is looked up by the screen's fixedID, the key and the person
                // name. Without a simple question the key is empty.
                _item = ermittleItemMitFixedId(screen.navigation.item, screen.fixedID, _technischeID, _vpName);
            }
            else
            {
                _item = ermittleItemMitFixedId(screen.navigation.item, screen.fixedID, "", _vpName);
            }
            if (_item != null)
            {
                _caseObj = _item.caseObj;
            }
            List<BT_Person> _versichertePersonen = GetVersichertePersonen();
            BT_Person _vpPerson = null;
            // The insured person is chosen in one of two ways. A name like '2. VP' is read as a
            // 1-based position from its first character only, so it selects list index 1. Any
            // other value picks the first person whose name string contains the trimmed value, or
            // null if none does.
            if (_vpName.Contains(". VP"))
            {
                int _vpNr = Convert.ToInt32(_vpName.Substring(0, 1));
                _vpPerson = _versichertePersonen[_vpNr - 1];
            }
            else
            {
                _vpPerson = _versichertePersonen.Where(_p => _p.NamensString(false).Contains(_vpName.Trim())).FirstOrDefault();
            }
            // Groups created below are added to this list, so later lookups in the same list find
            // them.
            List<BT_Fragenkomplex> _risikoPruefungFuerVP = SucheErstelleRisikopruefungFuerVP(_vpPerson);
            BT_Fragenkomplex _zuVerwendenderFKAlleEinfachenFragen=null;
            // Without an insertion list the group is chosen in this order. For forms it is the
            // 'Sonstige' group whose name contains 'Anlagen', created as 'Anlagen zum Antrag' when
            // absent. Otherwise it is the group that already holds the simple question. When
            // neither applies, the entry screen ID chooses it.
            if (_zuVerwendendeEinfuegeListe == null)
            {
                if (_formular)
                {
                    _zuVerwendenderFKAlleEinfachenFragen = _risikoPruefungFuerVP.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung.Contains("Anlagen")).FirstOrDefault();
                    if (_zuVerwendenderFKAlleEinfachenFragen == null)
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = new BT_Fragenkomplex();
                        _zuVerwendenderFKAlleEinfachenFragen.ArtID = BT_EnumFragenkomplexArtErweitert.Sonstige;
                        _zuVerwendenderFKAlleEinfachenFragen.Bezeichnung = "Anlagen zum Antrag";
                        _risikoPruefungFuerVP.Add(_zuVerwendenderFKAlleEinfachenFragen);
                    }
                }
                else if (_einfacheFrage != null)
                {
                    // Finds the group that already contains the simple question, matched by its
                    // TechnischeID and by the key derived from its FachlicheID.
                    _zuVerwendenderFKAlleEinfachenFragen = BT_BLAntrag.SucheEinfacheFrage(_risikoPruefungFuerVP, _einfacheFrage.TechnischeID, _technischeID);
                }
                if (_zuVerwendenderFKAlleEinfachenFragen == null)
                {
                    // Each set of entry screen IDs maps to one kind of group: occupation, hobby,
                    // abroad, insurance, health, other or income. An entry screen in none of the
                    // sets leaves the group null, and the method then returns false without
                    // setting an abort reason.
                    if (_einstiegsScreen == "1964" || _einstiegsScreen == "17655" || _einstiegsScreen == "17183" || _einstiegsScreen == "17181")
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtBasis.Beruf);
                    }
                    else if (_einstiegsScreen == "1969" || _einstiegsScreen == "17657" || _einstiegsScreen == "16947" || _einstiegsScreen == "16948")
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtBasis.Hobby);
                    }
                    else if (_einstiegsScreen == "1972" || _einstiegsScreen == "17659" || _einstiegsScreen == "16949" || _einstiegsScreen == "16950")
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtErweitert.Ausland);
                    }
                    else if (_einstiegsScreen == "1974" || _einstiegsScreen == "9029" || _einstiegsScreen == "17661" || _einstiegsScreen == "17185" || _einstiegsScreen == "17187")
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtErweitert.Versicherung);
                    }
                    else if (_einstiegsScreen == "3332" || _einstiegsScreen == "3318" || _einstiegsScreen == "17689" || _einstiegsScreen == "3328" || _einstiegsScreen == "17664" ||  _einstiegsScreen == "17689" ||
                        _einstiegsScreen == "17687" || _einstiegsScreen == "17763" || _einstiegsScreen == "17763"  || _einstiegsScreen == "17791" || _einstiegsScreen == "17910" || _einstiegsScreen == "3336" || _einstiegsScreen == "4514" || _einstiegsScreen == "3342" || _einstiegsScreen == "17694" || _einstiegsScreen == "3352" ||
                        _einstiegsScreen == "3348" || _einstiegsScreen == "17696" || _einstiegsScreen == "4540" || _einstiegsScreen == "4520" || _einstiegsScreen == "4542" || _einstiegsScreen == "16911" || _einstiegsScreen == "16933" || _einstiegsScreen == "16935" || _einstiegsScreen == "16937" || _einstiegsScreen == "16939" ||
                        _einstiegsScreen == "17037" || _einstiegsScreen == "17039" || _einstiegsScreen == "17051" || _einstiegsScreen == "17063" || _einstiegsScreen == "17075" || _einstiegsScreen == "17087" || _einstiegsScreen == "16927" || _einstiegsScreen == "17089" || _einstiegsScreen == "16913" ||
                        _einstiegsScreen == "17101" || _einstiegsScreen == "17103" || _einstiegsScreen == "16915" || _einstiegsScreen == "16917" || _einstiegsScreen == "17135" || _einstiegsScreen == "16928" || _einstiegsScreen == "16930" || _einstiegsScreen == "16932" || 
                        _einstiegsScreen == "17145" || _einstiegsScreen == "16946" || _einstiegsScreen == "17045" || _einstiegsScreen == "17057" || _einstiegsScreen == "17069" || _einstiegsScreen == "17081" || _einstiegsScreen == "16916" || _einstiegsScreen == "16922" || _einstiegsScreen == "16924" || _einstiegsScreen == "17095" || _einstiegsScreen == "16912"
                        || _einstiegsScreen == "17109" || _einstiegsScreen == "17119" || _einstiegsScreen == "17129" || _einstiegsScreen == "16936")
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtBasis.Gesundheit);
                    }
                    else if (_einstiegsScreen == "8890" || _einstiegsScreen == "8952" || _einstiegsScreen == "8852" || _einstiegsScreen == "8854" || _einstiegsScreen == "8998" || _einstiegsScreen == "8999" ||
                        _einstiegsScreen == "9000" || _einstiegsScreen == "9001")
                    {
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtErweitert.Sonstige);
                    }
                    else if (_einstiegsScreen == "684" || _einstiegsScreen == "9019" || _einstiegsScreen == "17927")
                    {
                        // These are the three screens that pass the stop check above when they are
                        // themselves the entry screen.
                        _zuVerwendenderFKAlleEinfachenFragen = SucheFragenkomplex(_risikoPruefungFuerVP, BT_EnumFragenkomplexArtErweitert.Einkommen);
                    }
                }
            }
            else
            {
                // Recursive calls use the question group that holds the given target list.
                _zuVerwendenderFKAlleEinfachenFragen = _risikoPruefungFuerVP.FirstOrDefault(_r => _r.Element != null && (ReferenceEquals(_r.Element, _zuVerwendendeEinfuegeListe) || _r.Element.Any(_e => _e is BT_Gliederungspunkt && ReferenceEquals((_e as BT_Gliederungspunkt).Element, _zuVerwendendeEinfuegeListe))));
            }
            // Passed by reference to VerarbeiteGruppe and not read again in this method.
            int _indexEinzufuegendeeinfacheFrage = -1;
            // Target list for the screen's questions: the children of an outline point, the
            // caller's insertion list, or null when no fixed outline point applies.
            List<BT_Element> _elementListeGruppe = null;
            if (_zuVerwendenderFKAlleEinfachenFragen != null)
            {
                _elementListe = _zuVerwendenderFKAlleEinfachenFragen.Element;
                // A group without an element list gets an empty one. The result becomes false with
                // NeueEingabefelder, but processing continues on the fresh list.
                if (_elementListe == null)
                {
                    _retVal = false;
                    _abbruchGrund = AbbruchGruende.NeueEingabefelder;
                    _elementListe = new BT_List<BT_Element>();
                    _zuVerwendenderFKAlleEinfachenFragen.Element = _elementListe as BT_List<BT_Element>;
                }
            }
            else
            {
                // No group could be found, so there is nowhere to store questions; _abbruchGrund
                // is left as it was.
                return false;
            }
            if (_formular)
            {
                // Form screens get one outline point per screen title. An existing point is reused
                // only if its text also contains _formularGehoertZu, when that is given. Otherwise
                // a new point titled 'title (owner)' is appended; for example, title 'Zusatzbogen'
                // with owner '1. VP' gives 'Zusatzbogen (1. VP)'.
                BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, screen.title);
                if(_gpZuVerwenden != null && !string.IsNullOrEmpty(_formularGehoertZu))
                {
                    if(!_gpZuVerwenden.Text.Contains(_formularGehoertZu))
                    {
                        _gpZuVerwenden = null;
                    }
                }
                if (_gpZuVerwenden == null)
                {
                    _gpZuVerwenden = new BT_Gliederungspunkt();
                    _gpZuVerwenden.Text = screen.title + (string.IsNullOrEmpty(_formularGehoertZu) ? string.Empty : " (" + _formularGehoertZu + ")");
                    // A fresh outline point gets an empty child list so that questions can be
                    // added to it. The same step repeats for every section below.
                    if (_gpZuVerwenden.Element == null)
                    {
                        _gpZuVerwenden.Element = new BT_List<BT_Element>();
                    }
                    _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                }
                // Form screens already have their outline point, so the flag is cleared before it
                // goes to VerarbeiteGruppe and back to the caller.
                _gliederungspunktAnlegen = false;
                _elementListeGruppe = _gpZuVerwenden.Element;
            }
            else if (_zuVerwendendeEinfuegeListe != null)
            {
                // In a recursive call the questions go straight into the list the caller passed,
                // which this method supplies as its current group list when following a selector
                // value.
                _elementListeGruppe = _zuVerwendendeEinfuegeListe;
            }
            else
            {
                // Each entry screen below has one fixed section title. The outline point with that
                // title is looked up in the group and appended when absent, so repeated passes for
                // the same entry share one point.
                if (_einstiegsScreen == "3332" || _einstiegsScreen == "3348"  || _einstiegsScreen == "4520" || _einstiegsScreen == "17696" || _einstiegsScreen == "17664")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Angaben zum Gesundheitszustand");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Angaben zum Gesundheitszustand";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "4540")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Zusatzfragen");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Zusatzfragen";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "4542")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Angaben zum Gesundheitszustand");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Angaben zum Gesundheitszustand";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "4514")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Angaben zum Gesundheitszustand");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Angaben zum Gesundheitszustand";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "3318" || _einstiegsScreen == "17687")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Bösartige Tumorerkrankungen, Selbsttötungsversuch, HIV");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Bösartige Tumorerkrankungen, Selbsttötungsversuch, HIV";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "17689")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Krankheiten, Beschwerden, Funktionsstörungen");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Krankheiten, Beschwerden, Funktionsstörungen";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "17763")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Minderung der Erwerbsfähigkeit");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Minderung der Erwerbsfähigkeit";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "3328") // Behandlungen in den letzten 5 JAhren
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Behandlungen in den letzten 5 Jahren, Medikamente");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Behandlungen in den letzten 5 Jahren, Medikamente";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "17791")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Medikamente");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Medikamente";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "17910")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Vorsorgeuntersuchungen");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Vorsorgeuntersuchungen";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "3336")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Krankenhaus-, Kuraufenthalte in den letzten 5 Jahren");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Krankenhaus-, Kuraufenthalte in den letzten 5 Jahren";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "3342" || _einstiegsScreen == "17694") // Rauchgewohnheiten
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Rauchen");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Rauchen";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    else
                    {
                        // Reusing an existing smoking point removes its 'OKButton' technical info;
                        // a newly created smoking point never gets one.
                        BT_WertMitID ok = _gpZuVerwenden.LiefereTechnischeInfo("OKButton");
                        if (ok != null)
                        {
                            _gpZuVerwenden.TechnischeInfo.Remove(ok);
                        }
                        
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "3352") // Hausarzt
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Hausarzt");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Hausarzt";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        // The family doctor point is marked as expander, so the closing step may
                        // append an answer to its title, and it is flagged 'LoeschenErwuenscht'.
                        _gpZuVerwenden.AddTechnischeInfo("Expander", "true");
                        _gpZuVerwenden.AddTechnischeInfo("LoeschenErwuenscht", "");
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }
                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "684" || _einstiegsScreen == "9019" || _einstiegsScreen == "17927")
                {
                    // Screen 17927 uses the gross earnings title, while 684 and 9019 use the net
                    // income title.
                    string _text = "Nettoeinkommen der letzten Jahre";
                    if (_einstiegsScreen == "17927")
                    {
                        _text = "Brutto-Arbeitseinkommen der letzten Jahre";
                    }
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, _text);
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = _text;
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        _gpZuVerwenden.AddTechnischeInfo("Expander", "true");
                        _gpZuVerwenden.AddTechnischeInfo("OKButton", "");
                        // Marked 'LoeschenErwuenscht' when the person has no income entry with a
                        // net yearly income. For example, two entries that both lack
                        // Nettojahreseinkommen still get the mark.
                        if (_vpPerson.Einkommen == null || _vpPerson.Einkommen.Count == 0 || !_vpPerson.Einkommen.Any(e => e.Nettojahreseinkommen.HasValue))
                        {
                            _gpZuVerwenden.AddTechnischeInfo("LoeschenErwuenscht", "");
                        }
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }

                    _elementListeGruppe = _gpZuVerwenden.Element;
                }
                else if (_einstiegsScreen == "9029")
                {
                    BT_Gliederungspunkt _gpZuVerwenden = BT_BLAntrag.SucheGliederungspunktAusElementListe(_zuVerwendenderFKAlleEinfachenFragen.Element, "Zweck der Risiko-Versicherung");
                    if (_gpZuVerwenden == null)
                    {
                        _gpZuVerwenden = new BT_Gliederungspunkt();
                        _gpZuVerwenden.Text = "Zweck der Risiko-Versicherung";
                        if (_gpZuVerwenden.Element == null)
                        {
                            _gpZuVerwenden.Element = new BT_List<BT_Element>();
                        }
                        // Like the income point, the insurance purpose point is created as an
                        // expander with an 'OKButton' entry.
                        _gpZuVerwenden.AddTechnischeInfo("Expander", "true");
                        _gpZuVerwenden.AddTechnischeInfo("OKButton", "");
                        _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gpZuVerwenden);
                    }

                    _elementListeGruppe = _gpZuVerwenden.Element;
                }

                // The fixed outline point is a target only on the entry screen itself and only
                // without a simple question. On follow-up screens, or for a single question, the
                // list is reset to null, but a point created above stays in the group.
                if (screen.fixedID != _einstiegsScreen || _einfacheFrage != null)
                {
                    _elementListeGruppe = null;
                }
            }
            // Only the text items of the screen's group are passed on as navigation texts.
            IEnumerable<object> _navigationItemListe = screen.group.Items.Where(_i => _i is text);
            string _neueNavigationId = "";
            bool _beenden = true;
            bool _holeArztHinzufuegeninformation = true;
            List<value> _ergebnisItemSelectorItemListe = null;
            // VerarbeiteGruppe receives most of the state by reference and may change the element
            // lists, the result, the abort reason, the doctor counter and the navigation id. A
            // non-null _ergebnisItemSelectorItemListe afterwards is the list of selector values
            // handled below.
            VerarbeiteGruppe(_risikoPruefungFuerVP, _zuVerwendenderFKAlleEinfachenFragen, screen.fixedID, _navigationItemListe.Cast<text>().ToList(), _gliederungspunktAnlegen, screen.group, 
                _einfacheFrage, _formular, _caseObj, ref _neueNavigationId, ref _elementListe, ref _retVal, 
                ref _elementListeGruppe, ref _indexEinzufuegendeeinfacheFrage, ref _abbruchGrund, ref _zaehlerArzt, ref _beenden, _einstiegsScreen, ref _holeArztHinzufuegeninformation, _vorabanfrage, _erkrankungenAusVorabanfrage,
                _antwortenFuellen, ref _ergebnisItemSelectorItemListe);

            // Each selector value is written into the current question group and then followed on
            // its own Compass screens. fixerItemZaehler counts the values: the first one fills the
            // existing first question, and each later one gets a cloned outline point.
            // hakenuebernehmen holds the question that received the current value.
            if (_ergebnisItemSelectorItemListe != null)
            {
                int fixerItemZaehler = 0;
                BT_Element hakenuebernehmen = null;
                foreach (value _item1 in _ergebnisItemSelectorItemListe)
                {
                    List<item> _itemListe = new List<item>();
                    string _namePruef = _item1.value1;
                    // The id suffix after the last underscore later selects the matching
                    // navigation items; for example, 'x_12' gives '12'.
                    string _idPruefSuffix = _item1.id;
                    if (_idPruefSuffix.Contains("_"))
                    {
                        _idPruefSuffix = _idPruefSuffix.Substring(_idPruefSuffix.LastIndexOf("_") + 1);
                    }
                    // The display text is reduced to a bare name. 'Sport' and 'Auslandsreise'
                    // entries lose everything up to the first space, 'beruf' entries keep only the
                    // last word, and any ' [' or ' :' tail is cut. For example, 'Sport Tauchen
                    // [2]' becomes 'Tauchen [2]' and then 'Tauchen'.
                    if (_namePruef.Contains("Sport") || _namePruef.Contains("Auslandsreise"))
                    {
                        _namePruef = _namePruef.Substring(_namePruef.IndexOf(" ") + 1);
                    }
                    else if (_namePruef.Contains("beruf"))
                    {
                        _namePruef = _namePruef.Substring(_namePruef.LastIndexOf(" ") + 1);
                    }
                    if (_namePruef.Contains(" ["))
                    {
                        _namePruef = _namePruef.Substring(0, _namePruef.IndexOf(" ["));
                    }
                    if (_namePruef.Contains(" :"))
                    {
                        _namePruef = _namePruef.Substring(0, _namePruef.IndexOf(" :"));
                    }
                    // This step needs _elementListeGruppe to be set. An empty list writes no
                    // answer and leaves hakenuebernehmen unchanged from the previous value.
                    if (_elementListeGruppe.Count > 0)
                    {

                        // The first value goes into the group's first question. A text question
                        // takes the name as free text; a value-list question takes the first
                        // option whose text contains the name.
                        if (fixerItemZaehler == 0 && _elementListeGruppe[0] is BT_FrageText)
                        {
                            (_elementListeGruppe[0] as BT_FrageText).AntwortText = new BT_AntwortText();
                            (_elementListeGruppe[0] as BT_FrageText).AntwortText.Freitext = _namePruef;
                            hakenuebernehmen = _elementListeGruppe[0];
                        }
                        else if (fixerItemZaehler == 0 && _elementListeGruppe[0] is BT_FrageWertelisteMitID)
                        {
                            (_elementListeGruppe[0] as BT_FrageWertelisteMitID).AntwortWertelisteMitID = new BT_AntwortWertelisteMitID();
                            BT_WertMitID _itemZuAufzunehmenderWert = (_elementListeGruppe[0] as BT_FrageWertelisteMitID).WertMitID.FirstOrDefault(_w => _w.Wert.Contains(_namePruef));
                            if (_itemZuAufzunehmenderWert != null)
                            {
                                BT_WertMitID _idNewWert = new BT_WertMitID();
                                // The answer entry stores ID and text swapped: the option's text
                                // goes into ID and its ID into Wert. The closing step relies on
                                // this when it looks up the option by ID.
                                _idNewWert.ID = _itemZuAufzunehmenderWert.Wert;
                                _idNewWert.Wert = _itemZuAufzunehmenderWert.ID;
                                (_elementListeGruppe[0] as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID.Add(_idNewWert);
                            }
                            hakenuebernehmen = _elementListeGruppe[0];
                        }
                        else
                        {
                            // Every later value, and a first question of any other type, needs a
                            // new outline point. It is cloned from the point holding the current
                            // first question and gets an empty child list and the next
                            // Ordnungsnummer. Its title is the template's first word plus the
                            // value count, so template 'Sportart 1' with fixerItemZaehler 1 gives
                            // 'Sportart 2'.
                            BT_Gliederungspunkt _gruppenVorlage = null;
                            _gruppenVorlage = BT_BLAntrag.SucheGliederungspunktMitEinfacherFrage(_zuVerwendenderFKAlleEinfachenFragen, (_elementListeGruppe[0] as BT_EinfacheFrage).FachlicheID, (_elementListeGruppe[0] as BT_EinfacheFrage).TechnischeID);
                            // The FachlicheID suffix after the last underscore must be numeric.
                            // The clone gets it incremented, so 'x_3' becomes 'x_4'.
                            string _vBeendung = (_elementListeGruppe[0] as BT_EinfacheFrage).FachlicheID.Substring((_elementListeGruppe[0] as BT_EinfacheFrage).FachlicheID.LastIndexOf("_") + 1);
                            string _newVBeendung = (Convert.ToInt32(_vBeendung) + 1).ToString();
                            BT_Gliederungspunkt _gruppeSpeichern = _gruppenVorlage.Clone() as BT_Gliederungspunkt;
                            _gruppeSpeichern.Element = new BT_List<BT_Element>();
                            _gruppeSpeichern.Ordnungsnummer = _gruppenVorlage.Ordnungsnummer + 1;
                            _zuVerwendenderFKAlleEinfachenFragen.Element.Add(_gruppeSpeichern);
                            _gruppeSpeichern.Text = _gruppenVorlage.Text.Remove(_gruppenVorlage.Text.IndexOf(" ") + 1) + (fixerItemZaehler + 1);
                            BT_EinfacheFrage _frageGruppeZuEinfuegen = null;
                            // Only text and value-list questions are cloned.
                            if (_elementListeGruppe[0] is BT_FrageText)
                            {
                                _frageGruppeZuEinfuegen = (_elementListeGruppe[0] as BT_FrageText).Clone() as BT_FrageText;
                            }
                            else if (_elementListeGruppe[0] is BT_FrageWertelisteMitID)
                            {
                                _frageGruppeZuEinfuegen = (_elementListeGruppe[0] as BT_FrageWertelisteMitID).Clone() as BT_FrageWertelisteMitID;
                            }
                            _frageGruppeZuEinfuegen.FachlicheID = _frageGruppeZuEinfuegen.FachlicheID.Substring(0, _frageGruppeZuEinfuegen.FachlicheID.LastIndexOf("_") + 1) + _newVBeendung;
                            if (_frageGruppeZuEinfuegen is BT_FrageText)
                            {
                                (_frageGruppeZuEinfuegen as BT_FrageText).AntwortText.Freitext = _namePruef;
                            }
                            else
                            {
                                // The option is looked up in the template question's options and
                                // added to the clone's answer, swapped as above.
                                BT_WertMitID _itemZuAufzunehmenderWert = (_elementListeGruppe[0] as BT_FrageWertelisteMitID).WertMitID.FirstOrDefault(_w => _w.Wert.Contains(_namePruef));
                                if (_itemZuAufzunehmenderWert != null)
                                {
                                    BT_WertMitID _idNewWert = new BT_WertMitID();
                                    _idNewWert.ID = _itemZuAufzunehmenderWert.Wert;
                                    _idNewWert.Wert = _itemZuAufzunehmenderWert.ID;
                                    (_frageGruppeZuEinfuegen as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID.Add(_idNewWert);
                                }
                            }
                            // From here on the new point's children are the current group, so the
                            // next value clones this copy and its suffix counts on from it.
                            hakenuebernehmen = _frageGruppeZuEinfuegen;
                            _gruppeSpeichern.Element.Add(_frageGruppeZuEinfuegen);
                            _elementListeGruppe = _gruppeSpeichern.Element;
                        }

                    }
                    // Looks through the whole group for the question whose answer matches the
                    // name. If that is the question just filled, the value is new and its detail
                    // screens are followed. Otherwise the filled question takes over the earlier
                    // question's FachlicheID, so a repeated value keeps its first ID.
                    BT_EinfacheFrage _pruefenFrage = BT_BLAntrag.SucheEinfacheFrageAusElementListeMitAntwort(_zuVerwendenderFKAlleEinfachenFragen.Element, _namePruef);
                    if (hakenuebernehmen == _pruefenFrage)
                    {
                        // Collects every navigation item for this name and id suffix into
                        // _itemListe, which starts empty for each value.
                        SucheAlleNavigationsItemsZuName(screen.navigation.item, true, _namePruef, _idPruefSuffix, ref _itemListe);
                        foreach (item item in _itemListe)
                        {
                            // Each item is opened with a Compass user action, and the response
                            // screen is processed recursively. The call has no entry screen and no
                            // simple question, fills answers, and uses the current group list as
                            // its insertion list, so the detail questions land beside the value's
                            // question.
                            RufeCompassUserAction(_socketLightMode, item.id, "_100");
                            response _response;
                            CompassResponseDeserialisierenUndPruefen(_socketLightMode, out _response);
                            // A fresh flag and abort reason per item keep the recursion from
                            // changing this call's flag and abort reason; its result is discarded,
                            // while _zaehlerArzt is shared.
                            bool _fastFertig = false;
                            AbbruchGruende _abbruchGrund2 = AbbruchGruende.OK;
                            VerarbeiteScreenUndErzeugeBiPROFragen(_socketLightMode, _response.Item, "", null, ref _abbruchGrund2, ref _zaehlerArzt, ref _fastFertig, 
                                _vorabanfrage, new List<string>(), true, _vpName, false, _formularGehoertZu, _elementListeGruppe);
                        }
                    }
                    else
                    {
                        (hakenuebernehmen as BT_EinfacheFrage).FachlicheID = _pruefenFrage.FachlicheID;
                    }
                    // When the group holds two or more questions, the numeric suffix of the second
                    // question is folded into the first question's suffix. A third suffix is
                    // folded too when the second is '*'. Each change is recorded in the
                    // idAenderungen member, which is created on first use.
                    if(_elementListeGruppe.Count>=2)
                    {
                        if(idAenderungen == null)
                        {
                            idAenderungen = new Dictionary<string, string>();
                        }
                        string fachIDErstesElement = (_elementListeGruppe[0] as BT_EinfacheFrage).FachlicheID.Substring((_elementListeGruppe[0] as BT_EinfacheFrage).FachlicheID.LastIndexOf("_") + 1);
                        string fachIDZweitesElement = (_elementListeGruppe[1] as BT_EinfacheFrage).FachlicheID.Substring((_elementListeGruppe[1] as BT_EinfacheFrage).FachlicheID.LastIndexOf("_") + 1);
                        // Questions carrying ';24_' are paired: the first such question and the
                        // question two places after it, if that one also carries ';24_'. The later
                        // suffix is replaced by the earlier one; with suffixes 7 and 9, ';24_9'
                        // becomes ';24_7' in each FachlicheID and '9;24_' becomes '7;24_' in each
                        // TechnischeID of the group.
                        if(_elementListeGruppe.Any(_e=>_e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).FachlicheID.Contains(";24_")))
                        {
                            BT_EinfacheFrage raucher = _elementListeGruppe.FirstOrDefault(_e => _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).FachlicheID.Contains(";24_")) as BT_EinfacheFrage;
                            string fachIDRaucherFrage = raucher.FachlicheID.Substring(raucher.FachlicheID.LastIndexOf(";24_") + 4);
                            int indexElementAuswahlvariable = _elementListeGruppe.IndexOf(raucher);
                            if (_elementListeGruppe.Count > indexElementAuswahlvariable+2)
                            {
                                BT_EinfacheFrage andererRaucher = _elementListeGruppe.ElementAt(indexElementAuswahlvariable+2) as BT_EinfacheFrage;
                                if(andererRaucher != null && andererRaucher.FachlicheID.Contains(";24_"))
                                {
                                    string fachIDAndererRaucher = andererRaucher.FachlicheID.Substring(andererRaucher.FachlicheID.LastIndexOf(";24_") + 4);
                                    foreach (var item in _elementListeGruppe)
                                    {
                                        string entfernt;
                                        // Only the first mapping for an old suffix is stored, and
                                        // because idAenderungen is a class member, this holds
                                        // across calls as well.
                                        if(!idAenderungen.TryGetValue(fachIDAndererRaucher, out entfernt))
                                        {
                                            idAenderungen.Add(fachIDAndererRaucher, fachIDRaucherFrage);
                                        }
                                        (item as BT_EinfacheFrage).FachlicheID = (item as BT_EinfacheFrage).FachlicheID.Replace(";24_" + fachIDAndererRaucher, ";24_" + fachIDRaucherFrage);
                                        (item as BT_EinfacheFrage).TechnischeID = (item as BT_EinfacheFrage).TechnischeID.Replace(fachIDAndererRaucher + ";24_", fachIDRaucherFrage + ";24_");
                                    }
                                }
                            }
                        }
                        string fachIDDrittesElement = "";
                        // A second suffix of '*' is not recorded; the third question's suffix is
                        // folded into the first instead.
                        if (fachIDZweitesElement == "*" && _elementListeGruppe.Count >= 3)
                        {
                            fachIDDrittesElement = (_elementListeGruppe[2] as BT_EinfacheFrage).FachlicheID.Substring((_elementListeGruppe[2] as BT_EinfacheFrage).FachlicheID.LastIndexOf("_") + 1);
                        }

                        // Example: with first 'x_5' and second 'y_6', 6 maps to 5. Every '_6'
                        // becomes '_5' in FachlicheID and every '6_' becomes '5_' in TechnischeID,
                        // for all questions, because String.Replace changes every occurrence.
                        foreach (var item in _elementListeGruppe)
                        {
                            string entfernt;
                            if (fachIDZweitesElement != "*" && !idAenderungen.TryGetValue(fachIDZweitesElement, out entfernt))
                            {
                                idAenderungen.Add(fachIDZweitesElement, fachIDErstesElement);
                            }
                           
                            (item as BT_EinfacheFrage).FachlicheID = (item as BT_EinfacheFrage).FachlicheID.Replace("_" + fachIDZweitesElement, "_" + fachIDErstesElement);
                            (item as BT_EinfacheFrage).TechnischeID = (item as BT_EinfacheFrage).TechnischeID.Replace(fachIDZweitesElement + "_", fachIDErstesElement + "_"); 
                            if (fachIDDrittesElement != "")
                            {
                                if (!idAenderungen.TryGetValue(fachIDDrittesElement, out entfernt))
                                {
                                    idAenderungen.Add(fachIDDrittesElement, fachIDErstesElement);
                                }
                                (item as BT_EinfacheFrage).FachlicheID = (item as BT_EinfacheFrage).FachlicheID.Replace("_" + fachIDDrittesElement, "_" + fachIDErstesElement);
                                (item as BT_EinfacheFrage).TechnischeID = (item as BT_EinfacheFrage).TechnischeID.Replace(fachIDDrittesElement + "_", fachIDErstesElement + "_");
                            }
                        }
                    }
                    
                    // When the first question's FachlicheID contains '27_3', the whole group is
                    // renumbered from 3 to 101: '27_3' becomes '27_101' in FachlicheID and every
                    // '_3' becomes '_101' in TechnischeID.
                    if (_elementListeGruppe.Count > 0 && (_elementListeGruppe[0] as BT_EinfacheFrage).FachlicheID.Contains("27_3"))
                    {
                        foreach (var item in _elementListeGruppe)
                        {
                            (item as BT_EinfacheFrage).FachlicheID = (item as BT_EinfacheFrage).FachlicheID.Replace("27_3", "27_101");
                            (item as BT_EinfacheFrage).TechnischeID = (item as BT_EinfacheFrage).TechnischeID.Replace("_3", "_101");
                        }
                    }
                    // Counts handled values, so the next value takes the cloning branch and gets
                    // title number fixerItemZaehler + 1.
                    fixerItemZaehler++;
                }
            }

            // The closing steps run only on the top-level call; recursive calls with an insertion
            // list return right after their selector work.
            if (_zuVerwendendeEinfuegeListe == null)
            {
                // Screens on which a value-list answer may be appended to an expander title.
                bool arztBefragt = screen.fixedID == "1705" || screen.fixedID == "1689" || screen.fixedID == "1690" || screen.fixedID == "17660" || screen.fixedID == "17750" || 
                    screen.fixedID == "17658" || screen.fixedID == "1691" || screen.fixedID == "17663" || screen.fixedID == "4175" || screen.fixedID == "17662" || screen.fixedID == "1695" || 
                    screen.fixedID == "17691" || screen.fixedID == "1696" || screen.fixedID == "8852" || screen.fixedID == "8854" || screen.fixedID == "9000" || screen.fixedID == "9001" || screen.fixedID == "16948" ||
                    screen.fixedID == "16950" || screen.fixedID == "17181" || screen.fixedID == "17187";
                // Collects expander outline points from the group's top-level elements and from
                // outline points one level below; deeper levels are not searched. A top-level
                // element is added once per 'Expander' entry it carries.
                List<BT_Gliederungspunkt> expanderlisteGliederungspunkt = new List<BT_Gliederungspunkt>();
                foreach (var element in _elementListe)
                {
                    IEnumerable<BT_WertMitID> expanderliste = element.TechnischeInfo.Where(_t => _t.ID == "Expander");
                    if (expanderliste.Any())
                    {
                        foreach (BT_WertMitID item in expanderliste)
                        {
                            expanderlisteGliederungspunkt.Add((element as BT_Gliederungspunkt));
                        }
                    }
                    else if (element is BT_Gliederungspunkt)
                    {
                        IEnumerable<BT_Element> inneresElement = (element as BT_Gliederungspunkt).Element.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).TechnischeInfo.Where(_t => _t.ID == "Expander").FirstOrDefault() != null);
                        if (inneresElement.Any())
                        {
                            foreach (var item in inneresElement)
                            {
                                expanderlisteGliederungspunkt.Add((item as BT_Gliederungspunkt));
                            }
                        }
                    }
                }
                if (expanderlisteGliederungspunkt.Any())
                {
                    foreach (var expanderPunkt in expanderlisteGliederungspunkt)
                    {
                        BT_Element frageText;
                        // A title that already contains '(' was annotated earlier and is left
                        // alone, so repeated passes do not append twice.
                        if (!expanderPunkt.Text.Contains("("))
                        {
                            frageText = expanderPunkt.Element.Where(_e => _e is BT_FrageText).FirstOrDefault();
                            if (frageText != null && BT_BLAntrag.FrageHatAntwort(frageText as BT_EinfacheFrage))
                            {
                                // A multi-word title whose last word is not a number gets the
                                // Ordnungsnummer appended without a space. For example, 'Hausarzt
                                // Praxis' with Ordnungsnummer 2 becomes 'Hausarzt Praxis2', while
                                // 'Arzt 1' stays as it is because ' 1' parses as an integer.
                                if (expanderPunkt.Text.Contains(" "))
                                {
                                    string suffix = expanderPunkt.Text.Substring(expanderPunkt.Text.LastIndexOf(" "));
                                    int zahl = 0;
                                    if (!int.TryParse(suffix, out zahl))
                                    {
                                        expanderPunkt.Text = expanderPunkt.Text + expanderPunkt.Ordnungsnummer;
                                    }
                                }
                                // The free-text answer is appended in brackets, as in 'Arzt 1
                                // (Antwort)', unless it contains 'Goldsalzvergiftung'. In that
                                // case the title stays without '(' and can still get a value-list
                                // answer below.
                                if (!(frageText as BT_FrageText).AntwortText.Freitext.Contains("Goldsalzvergiftung"))
                                {
                                    expanderPunkt.Text = expanderPunkt.Text + " (" + (frageText as BT_FrageText).AntwortText.Freitext + ")";
                                }
                            }
                        }
                        // On the doctor-related screens listed above, a title still without '('
                        // gets the text of the chosen option of the first answered value-list
                        // question. The option is found by matching its ID with the Wert of the
                        // answer's first entry.
                        if (!expanderPunkt.Text.Contains("(") && arztBefragt)
                        {
                            BT_FrageWertelisteMitID frageWerteliste = expanderPunkt.Element.Where(_e => _e is BT_FrageWertelisteMitID).FirstOrDefault() as BT_FrageWertelisteMitID;
                            if (frageWerteliste != null && BT_BLAntrag.FrageHatAntwort(frageWerteliste))
                            {
                                expanderPunkt.Text = expanderPunkt.Text + " (" + frageWerteliste.WertMitID.Where(w => w.ID == frageWerteliste.AntwortWertelisteMitID.WertMitID[0].Wert).FirstOrDefault().Wert;
                                if (screen.fixedID == "1690" || screen.fixedID == "1691" || screen.fixedID == "4175" || screen.fixedID == "17660" || screen.fixedID == "17662" || screen.fixedID == "17663")
                                {
                                    expanderPunkt.Text = expanderPunkt.Text + ")";
                                }
                                else
                                {
                                    expanderPunkt.Text = expanderPunkt.Text + ")";
                                }
                            }
                        }
                    }
                }
                // With several insured persons, the walk ends when the current screen is the last
                // sub-item of the final navigation entry that matches the first six characters of
                // this case. For example, with _caseObj 'ABCDEF12', the last sub-item whose
                // caseObj is 'ABCDEF' is compared by fixedID.
                if (_versichertePersonen.Count > 1)
                {
                    item lastItem = screen.navigation.item.LastOrDefault();
                    if (lastItem != null && _caseObj.Count() >= 6)
                    {
                        item _itemliste = lastItem.item1.Where(i => i.caseObj == _caseObj.Substring(0, 6)).LastOrDefault();
                        if (_itemliste != null && _itemliste.fixedID == screen.fixedID)
                        {
                            _retVal = false;
                            _abbruchGrund = AbbruchGruende.AbbruchScreenErreicht;
                        }
                    }
                }
            }
            // The end check overrides the earlier result. Otherwise the value reflects the
            // element-list creation and whatever VerarbeiteGruppe left in _retVal.
            return _retVal;
        }
    }
}
