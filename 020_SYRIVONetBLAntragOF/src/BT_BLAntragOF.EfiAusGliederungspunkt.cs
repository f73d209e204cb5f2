/*
 * Turns one BT_Gliederungspunkt and everything nested in it into a tree of BT_ErfassungsfeldInfo
 * entries for the input screen. GetEfiAusGliederungspunkt builds the top header entry and hands
 * the element list to GetEfisAusElementListe. That method walks the list recursively and sends
 * simple and complex questions to their own builders. Each entry's Schluessel is made by appending
 * "CCC…=" segments to its parent's key and is then encoded by efiSchluesselBereinigen. Technical
 * infos on the Gliederungspunkte (Unsichtbar, OKButton, Fehler, Hinweis, ExpanderOeffnen,
 * nieLoeschen and others) become Kennzeichen, buttons, messages and delete requests on the
 * entries. The condition list and the ref fields are shared by reference down the recursion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        #region EFIAuslesung

        /// <summary>
        /// Liest die Erfassungsfelder aus einem Gliederungspunkt als Nachfolger eer anderen Gliederungspunkte und deren Fragen aus.
        /// </summary>
        /// <param name="_schluessel">bisheriger Schlüssel</param>
        public List<BT_ErfassungsfeldInfo> GetEfiAusGliederungspunkt(BT_Gliederungspunkt _gliederungspunkt,
                                       string _schluessel,
                                       string _zuordnung,
                                       bool _rechneMich,
                                       bool _nieUpdate,
                                       bool _immerUpdate,
                                       bool _felderNieSperren,
                                       bool _seitenTeilung2zu1)
        {
            // Collects the result; the only entry added to it is the header, and all other entries
            // are nested below it as KindInfos.
            List<BT_ErfassungsfeldInfo> _neueElemente = new List<BT_ErfassungsfeldInfo>();

            // Hyphens in the assignment become underscores here, so this part of the key never
            // reaches the "-" to "tztztz" rule in efiSchluesselBereinigen.
            string _über = _zuordnung.Replace("-", "_");

            BT_ErfassungsfeldInfo _efiGPPunkt = null;

            // A missing Gliederungspunkt gives an empty list, not null, so callers can add the
            // result without checking.
            if (_gliederungspunkt == null)
            {
                return _neueElemente;
            }

            // A null Text also takes this branch, since null is not equal to "", so null is passed
            // on as the header text.
            if (_gliederungspunkt.Text != "")
            {
                _efiGPPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt(null, _gliederungspunkt.Text);
            }
            else
            {
                _efiGPPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt(null, "");
            }

            string _schlVorhaltend = "";

            if (_efiGPPunkt != null)
            {
                // Example: zuordnung "A-B" and key "7" give "A_BCCCFragenkomplex=7", which is
                // encoded below to "xxxA_BCCCFragenkomplexggg7".
                _efiGPPunkt.Schluessel = _über + "CCCFragenkomplex=" + _schluessel; // Nötig für leere Fragebögen Zusatzbeiträge

                // The unencoded key is kept so the children build on the raw prefix and each child
                // key is encoded only once.
                _schlVorhaltend = _efiGPPunkt.Schluessel;

                _efiGPPunkt.Schluessel = efiSchluesselBereinigen(_efiGPPunkt.Schluessel);

                _neueElemente.Add(_efiGPPunkt);
            }

            // Collects the conditions raised anywhere in the non-expander part of the tree; they
            // are all attached to the header afterwards.
            List<BT_BedingungGenerator> _bedingungen = new List<BT_BedingungGenerator>();

            // These five start as null and are passed by ref through the whole recursion, so what
            // one nested call stores is seen by later siblings; this method does not read them
            // after the call.
            BT_ErfassungsfeldInfo<string> _efiAuswahlDiagnose = null;
            BT_ErfassungsfeldInfo<string> _efiAuswahlVersicherung = null;
            BT_ErfassungsfeldInfo<string> _efiAuswahlArzt = null;
            BT_ErfassungsfeldInfo<string> _efiNameArzt = null;
            BT_ErfassungsfeldInfo<string> _efiTitel = null;

            // Becomes true only if a visible display-only child exists and deletion is not
            // blocked; a delete request also needs LoeschenErwuenscht, checked further down.
            bool _nLoeschen = false;
            bool _pflichtfeldPLZ = false;

            // All child entries come back in one flat list, except those below expanders, which
            // are already nested inside their expander entry.
            List<BT_ErfassungsfeldInfo> _neueKindElemente =
                GetEfisAusElementListe(_gliederungspunkt.Element,
                                         _schlVorhaltend,
                                         _rechneMich,
                                         ref _bedingungen,
                                         ref  _efiAuswahlDiagnose,
                                         ref  _efiAuswahlVersicherung,
                                         ref  _efiAuswahlArzt,
                                         ref  _efiNameArzt, ref _efiTitel,
                                         ref _pflichtfeldPLZ, _nieUpdate, _immerUpdate, _felderNieSperren, _seitenTeilung2zu1);

            // Nests all children under the header, so the returned list holds one entry whose
            // KindInfos carry the rest of the form.
            _efiGPPunkt.KindInfos.AddRange(_neueKindElemente);

            if (_neueKindElemente != null && _neueKindElemente.Count > 0)
            {
                foreach (BT_ErfassungsfeldInfo efi in _neueKindElemente)
                {
                    if (efi.IstNurAnzeige() && !efi.IstUnsichtbar())
                    {
                        // Deletion is blocked when any element is locked with Sperren=true or when
                        // the Gliederungspunkt carries nieLoeschen; the outcome is the same for
                        // each matching child.
                        if (!_gliederungspunkt.Element.Any(e => e.LiefereTechnischeInfo("Sperren", "true") != null)
                            && (_gliederungspunkt.LiefereTechnischeInfo("nieLoeschen") == null))
                        {
                            _nLoeschen = true;
                        }
                    }
                }
            }

            // Conditions from every nested question end up on the single header entry.
            if (_bedingungen.Count > 0)
            {
                foreach (BT_BedingungGenerator bedingung in _bedingungen)
                {
                    _efiGPPunkt.AddBedingung(bedingung);
                }
            }

            // The OK button is added only when no element is locked with Sperren=true.
            if (_gliederungspunkt.LiefereTechnischeInfo("OKButton") != null)
            {
                if (!_gliederungspunkt.Element.Any(e => e.LiefereTechnischeInfo("Sperren", "true") != null))
                {
                    UebernehmenButtonHinzufuegen(_efiGPPunkt);
                }
            }

            if (_gliederungspunkt.LiefereTechnischeInfo("Unsichtbar") != null)
            {
                _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            // Both sides are always evaluated; the delete request needs LoeschenErwuenscht and a
            // true _nLoeschen from the loop above.
            if (_gliederungspunkt.LiefereTechnischeInfo("LoeschenErwuenscht") != null & _nLoeschen)
            {
                _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.DatenLoeschenErwuenscht);
                // The "hatloeschenwunsch" pair and UpdateNoetig carry the delete request along
                // with the entry's data.
                _efiGPPunkt.DatenPaare.Add(new BT_AuswahlEintrag<string>("hatloeschenwunsch", "hatloeschenwunsch"));
                _efiGPPunkt.UpdateNoetig = true;
            }

            // An error info is turned into an error message on the header.
            BT_WertMitID meldung = _gliederungspunkt.LiefereTechnischeInfo("Fehler");


            if (meldung != null)
            {
                BT_MeldungsFactory mf = BT_Singleton<BT_MeldungsFactory>.Instance;

                _efiGPPunkt.AddMeldung(mf.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, meldung.Wert));
                // The error info is removed from the model after use, so a second call on the same
                // Gliederungspunkt does not attach it again.
                _gliederungspunkt.TechnischeInfo.Remove(meldung);
            }

            // Unlike the error, the hint stays in TechnischeInfo, so each call attaches it again.
            BT_WertMitID hinweis = _gliederungspunkt.LiefereTechnischeInfo("Hinweis");

            if (hinweis != null)
            {
                BT_MeldungsFactory mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                _efiGPPunkt.AddMeldung(mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, hinweis.Wert));

            }

            // ExpanderOeffnen makes the header appear expanded.
            if (_gliederungspunkt.LiefereTechnischeInfo("ExpanderOeffnen") != null)
            {
                _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
            }

            return _neueElemente;
        }

        /// <summary>
        /// liest die Erfassungsfelder aus eine Elementliste aus
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetEfisAusElementListe(List<BT_Element> _elementListe,
                                                                                string _bisherigerSchluessel,
                                                                                bool _rechneMich,
                                                                                ref List<BT_BedingungGenerator> _bedingungen,
                                                                                ref BT_ErfassungsfeldInfo<string> _efiAuswahlDiagnose,
                                                                                ref BT_ErfassungsfeldInfo<string> _efiAuswahlVersicherung,
                                                                                ref BT_ErfassungsfeldInfo<string> _efiAuswahlArzt,
                                                                                ref BT_ErfassungsfeldInfo<string> _efiNameArzt,
                                                                                ref BT_ErfassungsfeldInfo<string> _efiTitel,
                                                                                ref  bool _pflichtfeldPLZ,
                                                                                bool _nieUpdate, bool _immerUpdate,
                                                                                bool _felderNieSperren,
                                                                                bool _seitenTeilung2zu1)
        {
            // Entries of this level, appended in the order SucheBasisElemente yields the elements.
            List<BT_ErfassungsfeldInfo> _neueElemente = new List<BT_ErfassungsfeldInfo>();

            // Each element is handled by type: a Gliederungspunkt (expander, titled or untitled),
            // a simple question, or anything else as a complex question.
            foreach (BT_Element bt_element in SucheBasisElemente(_elementListe))
            {
                if (bt_element is BT_Gliederungspunkt)
                {
                    BT_Gliederungspunkt _gp = bt_element as BT_Gliederungspunkt;

                    // Null entries are removed from the model list itself, so the Any lambdas
                    // further down can dereference each element without a null check.
                    var postImport = _gp.Element.Where(_e => _e == null);

                    if (postImport.Any())
                    {
                        // The lazy Where result is copied with ToList first, because removing from
                        // _gp.Element while enumerating it would throw.
                        foreach (var remele in postImport.ToList())
                        {
                            _gp.Element.Remove(remele);
                        }
                    }

                    // An expander becomes its own entry with nested children, while the other
                    // Gliederungspunkt kinds are flattened into the caller's list.
                    if (_gp.LiefereTechnischeInfo("Expander", "true") != null)
                    {
                        BT_ErfassungsfeldInfo _efiGPPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt(null, (bt_element as BT_Gliederungspunkt).Text);
                        // The UID is derived from the entry's display text.
                        ErzeugeUidAusEfiAnzeigeText(_efiGPPunkt);

                        // Only the text before a bracket goes into the key, and the character just
                        // before "(" is also cut; example: "Vorerkrankung (Details)" becomes
                        // "Vorerkrankung".
                        string sichtbareAnzeige = _gp.Text;

                        if (sichtbareAnzeige.Contains('('))
                        {
                            sichtbareAnzeige = sichtbareAnzeige.Remove(sichtbareAnzeige.IndexOf('(') - 1);
                        }

                        // A missing order number is written back to the model as 1, so the key
                        // below and later runs see the same value.
                        if (_gp.Ordnungsnummer == null)
                        {
                            _gp.Ordnungsnummer = 1;
                        }

                        // Example: order number 2 and text "Vorerkrankung" append
                        // "CCCOrdnungsnummerGliederungspunkt=2CCCText=VorerkrankungEndeText" to
                        // the parent key before encoding.
                        _efiGPPunkt.Schluessel =
                          _bisherigerSchluessel +
                          "CCCOrdnungsnummerGliederungspunkt=" + _gp.Ordnungsnummer + "CCCText="
                          + sichtbareAnzeige + "EndeText";
                        _efiGPPunkt.Schluessel = efiSchluesselBereinigen(_efiGPPunkt.Schluessel);

                        if (_gp.LiefereTechnischeInfo("Unsichtbar") != null)
                        {
                            _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }

                        _neueElemente.Add(_efiGPPunkt);

                        // The expander gets a fresh condition list and fresh Diagnose,
                        // Versicherung and Arzt fields, so those stay inside it; NameArzt, Titel
                        // and the PLZ flag are still shared with the caller.
                        List<BT_BedingungGenerator> _bedingungen1 = new List<BT_BedingungGenerator>();

                        BT_ErfassungsfeldInfo<string> _efiAuswahlDiagnose1 = null;
                        BT_ErfassungsfeldInfo<string> _efiAuswahlVersicherung1 = null;
                        BT_ErfassungsfeldInfo<string> _efiAuswahlArzt1 = null;

                        // The already encoded expander key is the prefix here, so nested keys
                        // contain it and are encoded once more, which adds a further "xxx" at
                        // their front.
                        List<BT_ErfassungsfeldInfo> _neueKindElemente =
                          GetEfisAusElementListe(_gp.Element, _efiGPPunkt.Schluessel, _rechneMich, ref _bedingungen1,
                                                   ref _efiAuswahlDiagnose1,
                                                   ref _efiAuswahlVersicherung1,
                                                   ref _efiAuswahlArzt1, ref _efiNameArzt, ref _efiTitel, ref _pflichtfeldPLZ, _nieUpdate, _immerUpdate, _felderNieSperren, _seitenTeilung2zu1);

                        _efiGPPunkt.KindInfos.AddRange(_neueKindElemente);

                        // _nLoeschen decides the delete request; _wA decides whether the OK button
                        // may be shown.
                        bool _nLoeschen = false;
                        bool _wA = true;
                        if (_neueKindElemente != null && _neueKindElemente.Count > 0)
                        {
                            foreach (BT_ErfassungsfeldInfo efi in _neueKindElemente)
                            {
                                // Only the check on "weitereAnlegen" depends on efi; the remaining
                                // checks look at the whole element list and give the same answer
                                // for each child.
                                if (!_gp.Element.Any(ele => ele != null && ele.LiefereTechnischeInfo("Sperren", "true") != null))
                                {
                                    // Deletion is allowed only if no element carries one of the
                                    // three listed Maske values while lacking NurAnzeige.
                                    if (!_gp.Element.Any(ele => (ele.LiefereTechnischeInfo("Maske", "8952") != null ||
                                ele.LiefereTechnischeInfo("Maske", "8852") != null || ele.LiefereTechnischeInfo("Maske", "8854") != null)
                                                                                                                              && ele.LiefereTechnischeInfo("NurAnzeige") == null))
                                    {

                                        if (_gp.LiefereTechnischeInfo("nieLoeschen") == null)
                                        {
                                            _nLoeschen = true;
                                        }

                                        // If any element has Maske 9029, deletion is withdrawn
                                        // unless a BT_FrageText carries Einstieg 9029 or Maske
                                        // 121.
                                        if (_gp.Element.Any(ele => ele.LiefereTechnischeInfo("Maske", "9029") != null))
                                        {
                                            if (!_gp.Element.Any(ele => (ele.LiefereTechnischeInfo("Einstieg", "9029") != null || ele.LiefereTechnischeInfo("Maske", "121") != null) && ele is BT_FrageText))
                                            {
                                                _nLoeschen = false;
                                            }
                                        }


                                    }
                                }

                                // A child whose key contains "weitereAnlegen" suppresses the OK
                                // button and, together with Maske 9029, turns deletion back on;
                                // since a later child can reset the flag at the check above, child
                                // order can decide the result.
                                if (efi.Schluessel.Contains("weitereAnlegen"))
                                {
                                    _wA = false;

                                    if (_gp.Element.Any(ele => ele.LiefereTechnischeInfo("Maske", "9029") != null))
                                    {
                                        _nLoeschen = true;
                                    }

                                }

                            }
                        }
                        // _immerUpdate overrides the loop: no OK button, and deletion unless
                        // nieLoeschen is set.
                        if (_immerUpdate)
                        {
                            _wA = false;
                            if (_gp.LiefereTechnischeInfo("nieLoeschen") == null)
                            {
                                _nLoeschen = true;
                            }
                        }

                        if (_nLoeschen)
                        {
                            _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.DatenLoeschenErwuenscht);
                            _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.Information);
                            _efiGPPunkt.DatenPaare.Add(new BT_AuswahlEintrag<string>("hatloeschenwunsch", "hatloeschenwunsch"));
                            // The RechneMich data pair is added depending on _rechneMich, only
                            // together with the delete request.
                            BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, _efiGPPunkt);
                        }

                        // With OKButton set and _wA still true, unlocked elements get the OK
                        // button and locked ones get a button row instead, unless ButtonZeile=true
                        // adds that row below.
                        if (_gp.LiefereTechnischeInfo("OKButton") != null & _wA)
                        {


                            if (!_gp.Element.Any(ele => ele.LiefereTechnischeInfo("Sperren", "true") != null))
                            {
                                UebernehmenButtonHinzufuegen(_efiGPPunkt);
                            }
                            else
                            {
                                //sonst anderen Button evtl, auch wenn man ihn deaktivieren will
                                if (_gp.LiefereTechnischeInfo("ButtonZeile", "true") == null)
                                {
                                    // The button row is a plain Oberpunkt of type Button under the
                                    // group "GruppeButtonZeile".
                                    BT_ErfassungsfeldInfo _efiUpdateOk = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                                    _efiUpdateOk.Typ = BT_Typ.Button;
                                    _efiGPPunkt.Add(_efiUpdateOk);
                                }

                            }


                        }

                        // ButtonZeile=true always adds the button row; the else branch above skips
                        // its own row in this case, so it is never added twice.
                        if (_gp.LiefereTechnischeInfo("ButtonZeile", "true") != null)
                        {
                            BT_ErfassungsfeldInfo _efiUpdateOk = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
                            _efiUpdateOk.Typ = BT_Typ.Button;
                            _efiGPPunkt.Add(_efiUpdateOk);

                        }

                        BT_WertMitID meldung = _gp.LiefereTechnischeInfo("Fehler");

                        if (meldung != null)
                        {
                            BT_MeldungsFactory mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                            _efiGPPunkt.AddMeldung(mf.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, meldung.Wert));
                            // As at the top level, the error info is consumed from the model,
                            // while the hint below stays and is attached on every call.
                            _gp.TechnischeInfo.Remove(meldung);
                        }

                        BT_WertMitID hinweis = _gp.LiefereTechnischeInfo("Hinweis");

                        if (hinweis != null)
                        {
                            BT_MeldungsFactory mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                            _efiGPPunkt.AddMeldung(mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, hinweis.Wert));

                        }

                        if (_gp.LiefereTechnischeInfo("ExpanderOeffnen") != null)
                        {
                            _efiGPPunkt.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
                        }

                        // Conditions from inside the expander are attached to the expander entry,
                        // not to the caller's list.
                        if (_bedingungen1.Count > 0)
                        {
                            foreach (BT_BedingungGenerator _bedingung in _bedingungen1)
                            {
                                _efiGPPunkt.AddBedingung(_bedingung);
                            }
                        }
                    }

                    else if ((bt_element as BT_Gliederungspunkt).Text != null)
                    {
                        var _efi = new BT_ErfassungsfeldInfo(null)
                        {
                            AnzeigeText = (bt_element as BT_Gliederungspunkt).Text,
                            Kennzeichen = BT_Kennzeichen.NurAnzeige
                        };

                        // The key adds only the order number, with no text segment; a null order
                        // number is not defaulted here and adds nothing after "=".
                        _efi.Schluessel =
                          _bisherigerSchluessel +
                          "CCCOrdnungsnummerGliederungspunkt=" + _gp.Ordnungsnummer;

                        _efi.Schluessel = efiSchluesselBereinigen(_efi.Schluessel);

                        _efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                        // The 2:1 page split flag is passed on to the heading entry.
                        if (_seitenTeilung2zu1)
                        {
                            _efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                        }

                        if (_gp.LiefereTechnischeInfo("Unsichtbar") != null)
                        {
                            _efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }

                        _neueElemente.Add(_efi);

                        // This branch shares the caller's condition list and ref fields, so
                        // conditions found here reach the caller's entry.
                        _neueElemente.AddRange(GetEfisAusElementListe((bt_element as BT_Gliederungspunkt).Element,
                                                                        _efi.Schluessel,
                                                                        _rechneMich,
                                                                        ref  _bedingungen,
                                                                        ref  _efiAuswahlDiagnose,
                                                                        ref  _efiAuswahlVersicherung,
                                                                        ref _efiAuswahlArzt,
                                                                        ref _efiNameArzt, ref _efiTitel,
                                                                        ref _pflichtfeldPLZ, _nieUpdate, _immerUpdate, _felderNieSperren, _seitenTeilung2zu1));

                    }
                    else
                    {
                        // A Gliederungspunkt without text gets the placeholder heading "???";
                        // unlike the titled branch, Unsichtbar is not checked here.
                        var _efi = new BT_ErfassungsfeldInfo(null)
                        {
                            AnzeigeText = "???",
                            Kennzeichen = BT_Kennzeichen.NurAnzeige
                        };

                        _efi.Schluessel =
                                             _bisherigerSchluessel +
                                             "CCCOrdnungsnummerGliederungspunkt=" + _gp.Ordnungsnummer;

                        _efi.Schluessel = efiSchluesselBereinigen(_efi.Schluessel);

                        _efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                        if (_seitenTeilung2zu1)
                        {
                            _efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                        }

                        _neueElemente.Add(_efi);

                        List<BT_ErfassungsfeldInfo> _neueKindElemente =
                          GetEfisAusElementListe((bt_element as BT_Gliederungspunkt).Element,
                                                    _efi.Schluessel,
                                                    _rechneMich,
                                                    ref _bedingungen,
                                                    ref  _efiAuswahlDiagnose,
                                                    ref  _efiAuswahlVersicherung,
                                                    ref _efiAuswahlArzt,
                                                    ref _efiNameArzt, ref _efiTitel,
                                                    ref _pflichtfeldPLZ, _nieUpdate, _immerUpdate, _felderNieSperren, _seitenTeilung2zu1);

                        _neueElemente.AddRange(_neueKindElemente);
                    }
                }
                else if (bt_element is BT_EinfacheFrage)
                {
                    // A simple question may produce several entries; each gets a UID from its
                    // display text.
                    List<BT_ErfassungsfeldInfo> _efifrage = GetEfisAusEinfacherFrage(
                      bt_element as BT_EinfacheFrage,
                      _rechneMich,
                      _bisherigerSchluessel, ref _bedingungen, ref _efiAuswahlDiagnose,
                      ref _efiAuswahlVersicherung, ref _efiAuswahlArzt, ref
                        _efiNameArzt, ref _efiTitel, ref _pflichtfeldPLZ,
                      _nieUpdate, _immerUpdate, _felderNieSperren, _seitenTeilung2zu1);

                    foreach (var efi in _efifrage)
                    {
                        ErzeugeUidAusEfiAnzeigeText(efi);
                    }

                    // A field whose text holds "Ort" but not "PLZ" is nested under an entry "PLZ
                    // Ort" placed just before it, so place name and postcode are grouped;
                    // otherwise it is appended normally.
                    if (_efifrage.Count > 0 && _efifrage[0].AnzeigeText.Contains("Ort") && !_efifrage[0].AnzeigeText.Contains("PLZ"))
                    {
                        if (_neueElemente.Count > 0 && _neueElemente.Last().AnzeigeText == "PLZ Ort")
                        {
                            _neueElemente.Last().KindInfos.AddRange(_efifrage);
                        }
                        else
                        {
                            _neueElemente.AddRange(_efifrage);
                        }
                    }
                    else
                    {
                        _neueElemente.AddRange(_efifrage);
                    }
                }
                else
                {

                    //komplexe Fragen
                    var _efik = GetEfisAusKomplexerFrage(
                      bt_element as BT_KomplexeFrage, _rechneMich,
                      _bisherigerSchluessel, ref _bedingungen, ref _efiAuswahlDiagnose,
                      ref _efiAuswahlVersicherung, ref _efiAuswahlArzt, ref
                        _efiNameArzt, ref _efiTitel, ref _pflichtfeldPLZ,
                      _nieUpdate, _immerUpdate, _felderNieSperren, _seitenTeilung2zu1);
                    foreach (var efiuid in _efik)
                    {
                        ErzeugeUidAusEfiAnzeigeText(efiuid);
                    }
                    _neueElemente.AddRange(_efik);

                }
            }

            return _neueElemente;
        }
        #endregion

        #region Bereinigung der ToolSchlüssel
        /// <summary>
        /// Turns a key into letters, digits and the few characters not listed by replacing each
        /// listed character with a fixed letter sequence and prefixing "xxx"; example: "Größe (cm)"
        /// becomes "xxxGroeoeoeschschschebbbaaacmzzz". Each replacement emits only ASCII letters,
        /// which no later rule matches.
        /// </summary>
        private string efiSchluesselBereinigen(string _schluessel)
        {
            return _schluessel
                .Replace("?", "fff")
                .Replace("Geschlecht", "geschgeschgesch")
                .Replace("'", "hkhkhk")
                .Replace("ß", "schschsch")
                .Replace("ä", "aeaeae")
                .Replace("ö", "oeoeoe")
                .Replace("ü", "ueueue")
                .Replace("Ü", "UeUeUe")
                .Replace("Ä", "AeAeAe")
                .Replace(":", "ddd")
                .Replace(".", "ppp")
                .Replace(";", "strp")
                .Replace("=", "ggg")
                .Replace(",", "kkk")
                .Replace("(", "aaa")
                .Replace(")", "zzz")
                .Replace("[", "eaeaea")
                .Replace("]", "ezezez")
                .Replace("/", "sss")
                .Replace(" ", "bbb")
                .Replace("-", "tztztz")
                .Replace("*", "mmm")
                .Replace(">", "grgrgr")
                .Replace("+", "plplpl")
                .Replace("<", "klklkl")
                .Replace("%", "prozent")
                .Insert(0, "xxx");
        }
        #endregion
    }
}
