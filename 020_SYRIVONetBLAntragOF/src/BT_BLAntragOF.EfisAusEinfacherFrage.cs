/*
 * Turns one BT_EinfacheFrage into the BT_ErfassungsfeldInfo input fields shown for it, picking the
 * layout by the question's runtime subtype and copying any stored answer into the field values.
 * Every field is named by a key built from the caller's key and the question's IDs, and technical
 * info entries on the question switch on hiding, locking, date formats, limits and messages. State
 * shared between calls travels through ref parameters: display rules are appended to _bedingungen,
 * and the diagnosis, insurance and doctor selection fields, the doctor name field and the PLZ flag
 * are kept for later questions. Selection questions must therefore be handled before the text
 * questions that react to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.AntragOF
{    
    public partial class BT_BLAntragOF : BT_BLAntrag, BL.Basis.IBT_Oberflaechensteuerung
    {        
        #region private Methoden
        /// <summary>
        /// Returns the fields for one question, in display order. _bisherigerSchluessel prefixes
        /// every key. _nieUpdate and _immerUpdate override the question's own update setting.
        /// _felderNieSperren suppresses every lock. _seitenTeilung2zu1 adds the split-width mark to
        /// most fields. The ref parameters are read and written, so a value set while handling one
        /// question is seen by the next call that gets the same variables.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetEfisAusEinfacherFrage(BT_EinfacheFrage _frage,
                                                                     bool _rechneMich,
                                                                     string _bisherigerSchluessel,
                                                                    ref List<BT_BedingungGenerator> _bedingungen,
                                                                    ref BT_ErfassungsfeldInfo<String> _efiAuswahlDiagnose,
                                                                    ref BT_ErfassungsfeldInfo<String> _efiAuswahlVersicherung,
                                                                    ref BT_ErfassungsfeldInfo<String> _efiAuswahlArzt,
                                                                    ref BT_ErfassungsfeldInfo<String> _efiNameArzt,
                                                                    ref BT_ErfassungsfeldInfo<String> _efiTitel,
                                                                    ref bool _pflichtfeldPLZ,
                                                                    bool _nieUpdate,
                                                                    bool _immerUpdate,
                                                                    bool _felderNieSperren,
                                                                    bool _seitenTeilung2zu1)
        {
            // Lower bound given only to the decimal number field further down. The integer number
            // field uses 0 instead.
            int min = -999; // wird nur für EinfacheFragen mit Zahlen benötigt
            List<BT_ErfassungsfeldInfo> erg = new List<BT_ErfassungsfeldInfo>();
            bool updateNoetig = true;
            // A question whose technical info holds ID "keinUpdate" with value "true" starts with
            // updateNoetig false. Every other question starts with true.
            updateNoetig = !_frage.TechnischeInfo.Where(_t => (_t.ID == "keinUpdate") && (_t.Wert == "true")).Any();
            
            // The two flags are checked in this order, so _immerUpdate wins when both are set. For
            // example, _nieUpdate = true and _immerUpdate = true give updateNoetig = true.
            if (_nieUpdate)
            {
                updateNoetig = false;
            }
            if (_immerUpdate)
            {
                updateNoetig = true;
            }
            // Base key for all fields of this question. Example: prior key "P", FachlicheID "F1",
            // TechnischeID "T1" and Erlaeuterung "E" give
            // "PCCCfachlicheID=F1CCCtechnischeID=T1CCCErlaeuterung =E". Each field passes its key
            // through efiSchluesselBereinigen before use.
            string schluessel = _bisherigerSchluessel + "CCCfachlicheID=" + _frage.FachlicheID + "CCCtechnischeID=" + _frage.TechnischeID;
            schluessel = schluessel + "CCCErlaeuterung =" + _frage.Erlaeuterung;
            // zunächst eine Zeile des Fragetextes für Name, ggf. weitere Zeilen in Erfassungsfelder vom Typ Info
            List<string> text = null;
            // Splits the question text into the list text, which is read with Count, First, Last
            // and indexes below.
            ZerlegeFragetext(out text, _frage);
            string erstezeile = "";
            if (TAA.HatKranken() == false || TAA.HatLeben() == true)
            {
                if (text.Count > 0)
                {
                    erstezeile = text.Last();
                }
                // Weitere Zeilen in Erfassungsfelder vom Typ Info
                BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo(null);
                for (int i = 0; i < text.Count - 1; i++)
                {
                    efi = new BT_ErfassungsfeldInfo(null) { AnzeigeText = text[i], Schluessel = schluessel + "text" + i.ToString() };
                    efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                    if (_seitenTeilung2zu1)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }
                    erg.Add(efi);
                }
                // bei Arztsuche und Behandlersuche wird eine Überschrift benötigt.
                if (efi.AnzeigeText == "Ärzte " || efi.AnzeigeText == "Behandler " || efi.AnzeigeText == "Stationäre Einrichtungen ")
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                }
            }
            else
            {
                // In the HatKranken-without-HatLeben case, a yes/no question takes its first text
                // line as label, and its further lines are added after the yes/no field at the end
                // of that branch. Every other question type uses the unsplit _frage.Text.
                if (_frage as BT_FrageJaNein != null && text.Count > 0)
                {
                    erstezeile = text.First();
                }
                else
                {
                    erstezeile = _frage.Text;
                }
            }
            // weiteres Vorgehen richtet sich nach dem Fragetyp
            if (_frage as BT_FrageWerteliste != null)
            {
                BT_FrageWerteliste frage = _frage as BT_FrageWerteliste;
                // zunächst einmal ein Erfassungsfeld vom Typ Text
                BT_ErfassungsfeldInfo<String> efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = schluessel,
                    AnzeigeText = erstezeile,
                    UpdateNoetig = updateNoetig,
                };
                // The data pair Werteliste = "true" marks this as a plain value list, as opposed
                // to the "mitID" pair used by the ID-based lists below.
                BT_AuswahlEintrag<String> datenpaar = new BT_AuswahlEintrag<String>();
                datenpaar.Schluessel = "Werteliste";
                datenpaar.Wert = "true";
                efi.DatenPaare.Add(datenpaar);
                if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                // Auswahlwerte vorbereiten. Wegen Spezialfällen 2.Schleife

                List<BT_AuswahlEintrag<String>> auswahlWerte = new List<BT_AuswahlEintrag<string>>();
                String beibehTxt = null;
                String neuTxt = null;
                // Moves the values containing "beibehalten" and "neu eingeben" to the end of the
                // list, in that order. ["A","X beibehalten","B","neu eingeben"] becomes
                // ["A","B","X beibehalten","neu eingeben"]. If several values contain the same
                // phrase, only the last of them stays in the list. Each value is used as both key
                // and text.
                foreach (String wert in frage.MoeglicherWert)
                {
                    if (wert.Contains("beibehalten"))
                    {
                        beibehTxt = wert;
                    }
                    else if (wert.Contains("neu eingeben"))
                    {
                        neuTxt = wert;
                    }
                    else
                    {
                        auswahlWerte.Add(new BT_AuswahlEintrag<String>(wert, wert));
                    }
                }

                if (beibehTxt != null)
                {
                    auswahlWerte.Add(new BT_AuswahlEintrag<String>(beibehTxt, beibehTxt));
                }
                if (neuTxt != null)
                {
                    auswahlWerte.Add(new BT_AuswahlEintrag<String>(neuTxt, neuTxt));
                }

                efi.AuswahlListe = auswahlWerte;
                // Only the first answer entry is taken as the preset value. Any further entries
                // are ignored.
                if (frage.AntwortWerteliste != null && frage.AntwortWerteliste.Listeneintrag.Count > 0)
                {
                    efi.Wert = frage.AntwortWerteliste.Listeneintrag[0];
                }
                efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                // A question with Optional null or false is mandatory. The lock step below can
                // clear this again.
                if (frage.Optional == null || frage.Optional == false)
                {
                    efi.PflichtFeld = true;
                }
                // wann kann man das Feld im Balken anklicken, wann kann man nur anzeigen?
                if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                {
                    if (_felderNieSperren == false)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.OFSperren);
                        efi.PflichtFeld = false;
                    }
                }
                // Kennzeichen Sichtbarkeit Seitenbreite für logische Zusammenhänge
                if (_seitenTeilung2zu1)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                }
                // technischeInfo konvertieren (Fehler, Hinweise)
                BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                if (fehler != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                    _frage.TechnischeInfo.Remove(fehler);
                }
                BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                if (hinweis != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                }
                // The _rechneMich flag is applied to the field just before it is added to the
                // result.
                BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, efi);
                erg.Add(efi);
            }
            else if (_frage as BT_FrageWertelisteMitID != null)
            {
                // für war oder ist
                BT_FrageWertelisteMitID frage = _frage as BT_FrageWertelisteMitID;
                // Multi-select layout. A heading field marked StartMehrfachAuswahl comes first,
                // then one bool? field per list entry, and the last entry is marked
                // EndeMehrfachAuswahl.
                if (frage.MehrfachAntwortErlaubt == true)
                {
                    // mehrfachauswahl
                    // zunächst einmal ein Erfassungsfeld vom Typ Überschrift
                    // das alles funktioniert allerdings nur, wenn nicht mit IDs, sondern nur mit Werten gearbeitet wird
                    // Idee ist ein Erfassungsfeld vom QS-Typ "Werteliste", bei dem in der QS nicht nur die reine Wertliste
                    // sondern alle gewählten Listenpasseinträge ein datenpaar bekommen. Damit kann die QR dann feststellen,
                    // ob eine Auswahl stattgefunden hat.
                    bool mitFaelligkeiten = false;
                    BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo(null)
                    {
                        AnzeigeText = erstezeile,
                        UpdateNoetig = updateNoetig,
                        Kennzeichen = BT_Kennzeichen.StartMehrfachAuswahl
                    };

                    // Here the two-argument lookup with "true" decides visibility, while most
                    // other branches only test that an "Unsichtbar" entry is present.
                    if (frage.LiefereTechnischeInfo("Unsichtbar", "true") != null)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                    if (frage.Optional == null || frage.Optional == false)
                    {
                        efi.PflichtFeld = true;
                    }

                    // wenn verschiedene Tabellensichten es vorsehen, ist die Sicht zwischen
                    // Diagnosen und Symptomen firmenabhängig. Übers Kennzeichen wird hier gesteuert, zu welchem Unterthema die erfassung geht
                    if (_frage.LiefereTechnischeInfo("auswahlDiagnose") != null)
                    {
                        mitFaelligkeiten = true;
                        _efiAuswahlDiagnose = new BT_ErfassungsfeldInfo<string>()
                        {
                            Schluessel = "mehrfachAuswahllisteDiagnose",
                            Kennzeichen = BT_Kennzeichen.Unsichtbar,
                            AnzeigeText = "mehrfachauswahllisteDiagnose",
                        };
                        if (frage.AntwortWertelisteMitID != null && frage.AntwortWertelisteMitID.WertMitID != null)
                        {
                            if (frage.AntwortWertelisteMitID.WertMitID.Any(w => w.Wert == "999999"))
                            {
                                _efiAuswahlDiagnose.Wert = "999999";
                            }
                        }
                        erg.Add(_efiAuswahlDiagnose);
                    }

                    // The heading gets the base key itself. The entries get the same key with an
                    // index appended.
                    efi.Schluessel = schluessel;
                    efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                    BT_AuswahlEintrag<String> datenpaar = new BT_AuswahlEintrag<String>();
                    datenpaar.Schluessel = "Werteliste";
                    datenpaar.Wert = "mitID";
                    efi.DatenPaare.Add(datenpaar);
                    BT_AuswahlEintrag<String> datenpaar2 = new BT_AuswahlEintrag<String>();
                    datenpaar2.Schluessel = "Mehrfach";
                    datenpaar2.Wert = "true";
                    efi.DatenPaare.Add(datenpaar2);
                    erg.Add(efi);

                    // keinen Bedarf

                    string keinBedarfSchluessel = null;
                    // Finds the entry whose ID is "unknown", "999999" or "none". Its field key is
                    // the base key with its index, for example "...[2]" for the third entry. If
                    // several entries match, the last one wins.
                    for (int wertIdx = 0; wertIdx < frage.WertMitID.Count; wertIdx++)
                    {
                        if ((frage.WertMitID[wertIdx].ID == "unknown" || frage.WertMitID[wertIdx].ID == "999999" || frage.WertMitID[wertIdx].ID == "none"))
                        {
                            keinBedarfSchluessel = schluessel + "[" + wertIdx.ToString() + "]";
                            keinBedarfSchluessel = efiSchluesselBereinigen(keinBedarfSchluessel);
                        }
                    }

                    // pro Eintrag der Werteliste ein Feld vom Typ Boolean. Gewählte Einträge stehen in der Antwort-Werteliste.
                    List<BT_EfiBedingung> mengeEfis = new List<BT_EfiBedingung>();
                    List<String> mengeEfiSchluessel = new List<String>();
                    bool kurzeAntwort = true;

                    // One bool? field per entry, keyed by its index. An entry counts as selected
                    // when some answer entry's ID equals this entry's Wert text.
                    for (int wertIdx = 0; wertIdx < frage.WertMitID.Count; wertIdx++)
                    {
                        BT_WertMitID wert = frage.WertMitID[wertIdx];
                        BT_ErfassungsfeldInfo<bool?> fwie = new BT_ErfassungsfeldInfo<bool?>()
                        {
                            AnzeigeText = wert.Wert,
                            Schluessel = schluessel + "[" + wertIdx.ToString() + "]"
                        };
                        // A single entry longer than 70 characters keeps the heading from getting
                        // the split-width mark after the loop.
                        if (wert.Wert.Length > 70)
                        {
                            kurzeAntwort = false;
                        }
                        datenpaar.Schluessel = "Werteliste";
                        datenpaar.Wert = "mitID";
                        fwie.DatenPaare.Add(datenpaar);
                        datenpaar2.Schluessel = "Mehrfach";
                        datenpaar2.Wert = "true";
                        fwie.DatenPaare.Add(datenpaar2);

                        if (wertIdx == frage.WertMitID.Count - 1)
                        {
                            fwie.AddKennzeichen(BT_Kennzeichen.EndeMehrfachAuswahl);
                        }
                        if (_frage.LiefereTechnischeInfo("Unsichtbar", "true") != null)
                        {
                            fwie.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }

                        if (frage.AntwortWertelisteMitID != null)
                        {
                            foreach (BT_WertMitID w in frage.AntwortWertelisteMitID.WertMitID)
                            {
                                if (w.ID == wert.Wert)
                                {
                                    fwie.Wert = true;
                                }
                            }
                        }

                        fwie.Schluessel = efiSchluesselBereinigen(fwie.Schluessel);

                        // When such an entry exists, the heading is mandatory even if the question
                        // is optional. The lock step can still clear this.
                        if (keinBedarfSchluessel != null)
                        {
                            efi.PflichtFeld = true;
                        }
                        // For every other entry, a rule clears it when the exclusive entry becomes
                        // true. The first such entry creates one generator on the exclusive key
                        // through BT_BedingungFabrik.Wert. Later entries find that generator by
                        // key, access and comparison, and append a false assignment to its
                        // AnweisungenTrue list instead of adding a second generator. With entries
                        // A, B and exclusive N, one generator on N clears A and B.
                        if (keinBedarfSchluessel != null && wert.ID != "unknown" && fwie.Schluessel != keinBedarfSchluessel && !mitFaelligkeiten)
                        {
                            Tuple<String, object>[] anweisungenFalse = { new Tuple<String, object>(null, false) };
                            BT_EfiBedingung testUnknown = new BT_EfiBedingung(keinBedarfSchluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true);
                            if (_bedingungen.Any(bg => bg.Bedingung.Schluessel == testUnknown.Schluessel && bg.Bedingung.Zugriff == testUnknown.Zugriff && bg.Bedingung.Vergleich == testUnknown.Vergleich))
                            {
                                _bedingungen.Where(bg => bg.Bedingung.Schluessel == testUnknown.Schluessel && bg.Bedingung.Zugriff == testUnknown.Zugriff && bg.Bedingung.Vergleich == testUnknown.Vergleich).FirstOrDefault().AnweisungenTrue.Add(new BT_Anweisung(fwie.Schluessel, BT_Zugriff.Wert, BT_Methode.Zuweisen, false));
                            }
                            else
                            {
                                _bedingungen.Add(BT_BedingungFabrik.Wert(keinBedarfSchluessel, BT_Vergleich.Gleich, true, fwie.Schluessel, anweisungenFalse));
                            }
                            BT_EfiBedingung bedingung = new BT_EfiBedingung(fwie.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true);
                            mengeEfis.Add(bedingung);
                            mengeEfiSchluessel.Add(fwie.Schluessel);
                        }
                        if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                        {
                            if (_felderNieSperren == false)
                            {
                                fwie.AddKennzeichen(BT_Kennzeichen.OFSperren);
                                efi.PflichtFeld = false;
                                fwie.PflichtFeld = false;
                            }
                        }
                        // technischeInfo konvertieren (Fehler, Hinweise)
                        BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                        if (fehler != null)
                        {
                            var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                            fwie.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                            _frage.TechnischeInfo.Remove(fehler);
                        }
                        BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                        if (hinweis != null)
                        {
                            var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                            fwie.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                        }

                        BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, fwie);
                        erg.Add(fwie);
                    }
                    if (kurzeAntwort && _seitenTeilung2zu1)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }

                    // Bedingungsgeneratoren für Mengeneinfos mit keinAngabe einstellen.
                    if (keinBedarfSchluessel != null && mengeEfis.Count > 0 && !mitFaelligkeiten)
                    {
                        Tuple<String, object>[] anweisungenFalse = { new Tuple<String, object>(null, false) };
                        for (int x = 0; x < mengeEfiSchluessel.Count; x++)
                        {
                            _bedingungen.Add(BT_BedingungFabrik.Wert(mengeEfiSchluessel[x], BT_Vergleich.Gleich, true, keinBedarfSchluessel, anweisungenFalse));
                        }
                    }
                    // Diagnoseauswahl abhängig vom Eintrag "kein Bedarf" setzen
                    if (_efiAuswahlDiagnose != null)
                    {
                        _bedingungen.Add(BT_BedingungFabrik.Wert(keinBedarfSchluessel, BT_Vergleich.Gleich, true, "mehrfachAuswahllisteDiagnose",
                                                                 new Tuple<String, object>[] { new Tuple<String, object>(null, "999999") },
                                                                 new Tuple<String, object>[] { new Tuple<String, object>(null, "") }));
                    }
                }
                else
                {
                    // Annahmeentscheidung oder Art der Versicherung echte Werteliste mit IDs
                    bool kurzeAntwort = true;
                    // Single select with IDs. Each option stores the ID as key and the Wert as
                    // text, and an entry containing "beibehalten" is moved to the end. If several
                    // entries contain it, only the last one is kept.
                    BT_ErfassungsfeldInfo<String> efi = new BT_ErfassungsfeldInfo<String>()
                    {
                        Schluessel = schluessel,
                        AnzeigeText = erstezeile
                    };
                    if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                    List<BT_AuswahlEintrag<String>> auswahlWerte = new List<BT_AuswahlEintrag<string>>();
                    BT_WertMitID beibeh = null;
                    foreach (BT_WertMitID wert in frage.WertMitID)
                    {
                        if (wert.Wert.Contains("beibehalten"))
                        {
                            beibeh = wert;
                        }
                        else
                        {
                            auswahlWerte.Add(new BT_AuswahlEintrag<String>(wert.ID, wert.Wert));
                        }
                    }

                    if (beibeh != null)
                    {
                        auswahlWerte.Add(new BT_AuswahlEintrag<String>(beibeh.ID, beibeh.Wert));
                    }
                    efi.AuswahlListe = auswahlWerte;
                    // The first answer entry's Wert holds an ID. It becomes the value and is
                    // looked up among the options by ID. If the matching option text is longer
                    // than 25 characters, the field does not get the split-width mark.
                    if (frage.AntwortWertelisteMitID != null && frage.AntwortWertelisteMitID.WertMitID.Count > 0)
                    {
                        efi.Wert = frage.AntwortWertelisteMitID.WertMitID[0].Wert;
                        BT_WertMitID wereTxt = frage.WertMitID.Where(_w => _w.ID == efi.Wert).FirstOrDefault();
                        if (wereTxt != null && wereTxt.Wert.Length > 25)
                        {
                            kurzeAntwort = false;
                        }
                    }
                    efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                    // Art der Versicherung
                    if (_efiAuswahlVersicherung != null && efi.HatWert())
                    {
                        _efiAuswahlVersicherung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }

                    if (frage.Optional == null || frage.Optional == false)
                    {
                        efi.PflichtFeld = true;
                    }
                    // Diagnoseauswahlfeld Id merken
                    if (_frage.LiefereTechnischeInfo("auswahlDiagnose") != null)
                    {
                        _efiAuswahlDiagnose = efi;
                        if (auswahlWerte.Count == 1)
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            efi.Wert = auswahlWerte[0].Schluessel;
                        }
                    }

                    // This field is remembered as the doctor selection, and the remembered name
                    // field is reset, so name and address questions that follow are matched
                    // against this selection.
                    if (_frage.LiefereTechnischeInfo("auswahlArzt") != null)
                    {
                        _efiAuswahlArzt = efi;
                        _efiNameArzt = null;
                        if (_frage.LiefereTechnischeInfo("wertNichtVorbelegt") != null)
                        {
                            BT_AuswahlEintrag<String> datenpaarAuswahlArzt = new BT_AuswahlEintrag<String>();
                            datenpaarAuswahlArzt.Schluessel = "wertNichtVorbelegt";
                            datenpaarAuswahlArzt.Wert = "true";
                            efi.DatenPaare.Add(datenpaarAuswahlArzt);
                            // The answer value is compared with each option's Wert. If no option
                            // matches, the answer is appended as an extra option, using the same
                            // string as key and text, and is preset. This lets a value outside the
                            // list still be shown.
                            if (frage.AntwortWertelisteMitID != null && frage.AntwortWertelisteMitID.WertMitID.Count > 0)
                            {
                                bool found = false;
                                foreach (BT_AuswahlEintrag<String> wert in auswahlWerte)
                                {
                                    if (frage.AntwortWertelisteMitID.WertMitID[0].Wert == wert.Wert)
                                    {
                                        found = true;
                                    }
                                }
                                if (found == false)
                                {
                                    // kein Standardwert, Werte in die Auswahlliste und als Defaultwert setzen
                                    efi.AuswahlListe.Add(new BT_AuswahlEintrag<string>(frage.AntwortWertelisteMitID.WertMitID[0].Wert, frage.AntwortWertelisteMitID.WertMitID[0].Wert));
                                    efi.Wert = frage.AntwortWertelisteMitID.WertMitID[0].Wert;
                                }
                            }
                        }
                        else if (auswahlWerte.Count == 1)
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            efi.Wert = auswahlWerte[0].Schluessel;
                        }
                    }
                    if (_frage.LiefereTechnischeInfo("auswahlVersicherung") != null)
                    {
                        _efiAuswahlVersicherung = efi;
                        // Since && binds tighter than ||, this reads as one option, or exactly two
                        // options where the second contains "unbekannt". For options
                        // ["X","unbekannt"], the field is hidden and the key of "X" is preset.
                        if (auswahlWerte.Count == 1 || auswahlWerte.Count == 2 && auswahlWerte[1].Wert.Contains("unbekannt"))
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            efi.Wert = auswahlWerte[0].Schluessel;
                        }
                    }
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        if (_felderNieSperren == false)
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            efi.PflichtFeld = false;
                        }
                    }
                    // technischeInfo konvertieren (Fehler, Hinweise)
                    {
                        BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                        if (fehler != null)
                        {
                            var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                            efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                            _frage.TechnischeInfo.Remove(fehler);
                        }
                        {
                            BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                            if (hinweis != null)
                            {
                                var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                                efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                            }
                            {
                                // The "mitID" data pair marks the list as ID-based, like the
                                // multi-select fields.
                                BT_AuswahlEintrag<String> datenpaar = new BT_AuswahlEintrag<String>();
                                datenpaar.Schluessel = "Werteliste";
                                datenpaar.Wert = "mitID";
                                efi.DatenPaare.Add(datenpaar);
                                if (kurzeAntwort && _seitenTeilung2zu1)
                                {
                                    efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                                }
                                BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, efi);
                                // UpdateNoetig is set after the _rechneMich step, so the computed
                                // updateNoetig is what this field keeps.
                                efi.UpdateNoetig = updateNoetig;
                                erg.Add(efi);
                            }
                        }
                    }
                }
            }
            else if (_frage as BT_FrageZeitraum != null)
            {
                // A period becomes three fields: an info field carrying the label (key suffix
                // "CCCvTextCCC"), then Beginn and Ende date fields (suffixes "CCCvonCCC" and
                // "CCCbisCCC").
                BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo(null)
                {
                    Schluessel = schluessel + "CCCvTextCCC",
                    AnzeigeText = erstezeile,
                };
                efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                if (_seitenTeilung2zu1)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                }
                erg.Add(efi);
                BT_FrageZeitraum frage = _frage as BT_FrageZeitraum;
                BT_WertMitID efiTyp = _frage.LiefereTechnischeInfo("EfiTyp");
                // Both date fields start non-mandatory. They are made mandatory only further down,
                // after the lock checks.
                BT_ErfassungsfeldInfo<Nullable<DateTime>> fbeginn = new BT_ErfassungsfeldInfo<Nullable<DateTime>>() { Schluessel = schluessel + "CCCvonCCC", AnzeigeText = "Beginn", PflichtFeld = false };
                if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                {
                    fbeginn.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                fbeginn.Schluessel = efiSchluesselBereinigen(fbeginn.Schluessel);
                if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                {
                    if (_felderNieSperren == false)
                    {
                        fbeginn.AddKennzeichen(BT_Kennzeichen.OFSperren);
                        fbeginn.PflichtFeld = false;
                    }
                }
                if (_seitenTeilung2zu1)
                {
                    fbeginn.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                }
                BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, fbeginn);
                erg.Add(fbeginn);
                BT_ErfassungsfeldInfo<Nullable<DateTime>> fende = new BT_ErfassungsfeldInfo<Nullable<DateTime>>() { Schluessel = schluessel + "CCCbisCCC", AnzeigeText = "Ende", PflichtFeld = false };
                // The format "MM.JJJJ" switches both date fields to month-and-year entry.
                if (efiTyp != null && efiTyp.Wert == "MM.JJJJ")
                {
                    fbeginn.Typ = BT_Typ.DatumMMJJJJ;  // entspricht MM.JJJJ
                    fende.Typ = BT_Typ.DatumMMJJJJ;  // entspricht MM.JJJJ
                }
                fende.Schluessel = efiSchluesselBereinigen(fende.Schluessel);
                if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                {
                    if (_felderNieSperren == false)
                    {
                        fende.AddKennzeichen(BT_Kennzeichen.OFSperren);
                        fende.PflichtFeld = false;
                    }
                }
                if (_seitenTeilung2zu1)
                {
                    fende.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                }
                BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, fende);
                erg.Add(fende);
                // wert ggf. setzen
                if (frage.AntwortZeitraum != null)
                {
                    if (frage.AntwortZeitraum.Von_DateTime.HasValue == true)
                    {
                        fbeginn.Wert = frage.AntwortZeitraum.Von_DateTime.Value;
                    }
                    if (frage.AntwortZeitraum.Bis_DateTime.HasValue == true)
                    {
                        fende.Wert = frage.AntwortZeitraum.Bis_DateTime.Value;
                    }
                }
                // This runs after the lock step, so a locked period is not made mandatory.
                if ((frage.Optional == null || frage.Optional == false) && (_felderNieSperren || (_frage.LiefereTechnischeInfo("NurAnzeige") == null && _frage.LiefereTechnischeInfo("Sperren") == null)))
                {
                    fbeginn.PflichtFeld = true;
                    fende.PflichtFeld = true;
                }
                // technischeInfo konvertieren (Fehler, Hinweise)
                BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                if (fehler != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    fbeginn.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                    _frage.TechnischeInfo.Remove(fehler);
                }
                BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                if (hinweis != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    fbeginn.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                }
            }
            else if (_frage as BT_FrageDatum != null)
            {
                BT_FrageDatum frage = _frage as BT_FrageDatum;
                // Single date field. Dates before 1900-01-01 are rejected with the given message.
                BT_ErfassungsfeldInfo<Nullable<DateTime>> fdatum = new BT_ErfassungsfeldInfo<Nullable<DateTime>>()
                {
                    Schluessel = schluessel,
                    AnzeigeText = erstezeile,
                    UpdateNoetig = updateNoetig,
                    Min = new DateTime(1900, 1, 1),
                    MinFehlerText = "Bitte geben Sie ein gültiges Datum ein.",
                };
                // The "MM.JJJJ" format switches the field to month-and-year entry, as in the
                // period branch.
                BT_WertMitID efiTyp = _frage.LiefereTechnischeInfo("EfiTyp");
                if (efiTyp != null && efiTyp.Wert == "MM.JJJJ")
                {
                    fdatum.Typ = BT_Typ.DatumMMJJJJ;  // entspricht MM.JJJJ
                }
                if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                {
                    fdatum.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                if (frage.AntwortDatum != null)
                {
                    if (frage.AntwortDatum.Datum_DateTime.HasValue == true)
                    {
                        fdatum.Wert = frage.AntwortDatum.Datum_DateTime.Value;
                    }
                }
                fdatum.Schluessel = efiSchluesselBereinigen(fdatum.Schluessel);
                if (frage.Optional == null || frage.Optional == false)
                {
                    fdatum.PflichtFeld = true;
                }
                if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                {
                    if (_felderNieSperren == false)
                    {
                        fdatum.AddKennzeichen(BT_Kennzeichen.OFSperren);
                        fdatum.PflichtFeld = false;
                    }
                }
                if (_seitenTeilung2zu1)
                {
                    fdatum.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                }
                // technischeInfo konvertieren (Fehler, Hinweise)
                BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                if (fehler != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    fdatum.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                    _frage.TechnischeInfo.Remove(fehler);
                }
                BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                if (hinweis != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    fdatum.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                }
                BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, fdatum);
                erg.Add(fdatum);
            }
            else if (_frage as BT_FrageZahl != null)
            {
                BT_FrageZahl frage = _frage as BT_FrageZahl;
                // The technical info "ZahlMitNachkommstellen" selects a decimal field shown with
                // two decimals. Without it, an integer field with lower bound 0 is built.
                if (frage.LiefereTechnischeInfo("ZahlMitNachkommstellen") != null)
                {
                    BT_ErfassungsfeldInfo<decimal?> faktor = new BT_ErfassungsfeldInfo<Nullable<decimal>>()
                    {
                        Schluessel = schluessel,
                        AnzeigeText = erstezeile,
                        Min = min,
                        Typ = BT_Typ.Zahl,
                        UpdateNoetig = updateNoetig,
                        AnzeigeFormat = "#,##0.00",
                    };
                    if (frage.LiefereTechnischeInfo("Unsichtbar") != null)
                    {
                        faktor.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                    faktor.Schluessel = efiSchluesselBereinigen(faktor.Schluessel);
                    if (frage.AntwortZahl != null)
                    {
                        faktor.Wert = frage.AntwortZahl.Zahl;
                    }
                    if (frage.Optional == null || frage.Optional == false)
                    {
                        faktor.PflichtFeld = true;
                    }
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        // A number question marked ObersteEbene is never locked, even when
                        // NurAnzeige or Sperren is present.
                        if (_frage.LiefereTechnischeInfo("ObersteEbene") == null && _felderNieSperren == false)
                        {
                            faktor.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            faktor.PflichtFeld = false;
                        }
                    }
                    if (_seitenTeilung2zu1)
                    {
                        faktor.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }
                    // technischeInfo konvertieren (Fehler, Hinweise)
                    BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                    if (fehler != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        faktor.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                        _frage.TechnischeInfo.Remove(fehler);
                    }
                    BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                    if (hinweis != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        faktor.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                    }

                    BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, faktor);
                    erg.Add(faktor);
                }
                else
                {
                    // kein dezimaler Zahlenwert
                    BT_ErfassungsfeldInfo<int?> faktor = new BT_ErfassungsfeldInfo<int?>()
                    {
                        Schluessel = schluessel,
                        AnzeigeText = erstezeile,
                        Min = 0,
                        UpdateNoetig = updateNoetig,
                        AnzeigeFormat = "#,##0",
                    };
                    // Fields whose label contains "körpergröße" or "körpergewicht", in any case,
                    // never request updates, even when _immerUpdate is set.
                    if (faktor.AnzeigeText.ToLower().Contains("körpergröße") || faktor.AnzeigeText.ToLower().Contains("körpergewicht"))
                    {
                        faktor.UpdateNoetig = false;
                    }
                    if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                    {
                        faktor.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                    faktor.Schluessel = efiSchluesselBereinigen(faktor.Schluessel);
                    if (frage.AntwortZahl != null)
                    {
                        // The explicit cast drops the fraction, so a stored 72.9 shows as 72. A
                        // value outside the int range throws an OverflowException.
                        faktor.Wert = frage.AntwortZahl.Zahl == null ? (int?)null : (int)frage.AntwortZahl.Zahl;
                    }
                    if (frage.Optional == null || frage.Optional == false)
                    {
                        faktor.PflichtFeld = true;
                    }
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        if (_frage.LiefereTechnischeInfo("ObersteEbene") == null && _felderNieSperren == false)
                        {
                            faktor.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            faktor.PflichtFeld = false;
                        }
                    }
                    if (_seitenTeilung2zu1)
                    {
                        faktor.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }
                    // technischeInfo konvertieren (Fehler, Hinweise)
                    BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                    if (fehler != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        faktor.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                        _frage.TechnischeInfo.Remove(fehler);
                    }
                    BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                    if (hinweis != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        faktor.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                    }
                    BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, faktor);
                    erg.Add(faktor);
                }
            }
            else if (_frage as BT_FrageZahlMitEinheit != null)
            {
                BT_FrageZahlMitEinheit frage = _frage as BT_FrageZahlMitEinheit;
                // Integer with a unit. The "mitEinheit" data pair marks the field.
                BT_ErfassungsfeldInfo<int?> zahl = new BT_ErfassungsfeldInfo<int?>() { Schluessel = schluessel, AnzeigeText = erstezeile, AnzeigeFormat = "#,##0" };
                BT_AuswahlEintrag<String> datenpaarEinheitXML = new BT_AuswahlEintrag<String>();
                datenpaarEinheitXML.Schluessel = "mitEinheit";
                datenpaarEinheitXML.Wert = "mitID";
                zahl.DatenPaare.Add(datenpaarEinheitXML);
                // MaxWert is converted with Convert.ToInt32, which throws on text that is not a
                // number.
                BT_WertMitID max = _frage.LiefereTechnischeInfo("MaxWert");
                if (max != null)
                {
                    zahl.Max = Convert.ToInt32(max.Wert);
                }
                if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                {
                    zahl.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                if (frage.AntwortZahlMitEinheit != null)
                {
                    zahl.Wert = frage.AntwortZahlMitEinheit.Zahl == null ? (int?)null : (int)frage.AntwortZahlMitEinheit.Zahl;
                }
                // With exactly one unit, its text is shown as the field's fixed unit. Otherwise a
                // separate unit selection field is built.
                if (frage.WertMitID.Count == 1)
                {
                    zahl.Schluessel = efiSchluesselBereinigen(zahl.Schluessel);
                    if (frage.Optional == null || frage.Optional == false)
                    {
                        zahl.PflichtFeld = true;
                    }
                    zahl.Einheit = frage.WertMitID[0].Wert;
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        if (_felderNieSperren == false)
                        {
                            zahl.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            zahl.PflichtFeld = false;
                        }
                    }
                    if (_seitenTeilung2zu1)
                    {
                        zahl.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }
                    // technischeInfo konvertieren (Fehler, Hinweise)
                    BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                    if (fehler != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        zahl.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                        _frage.TechnischeInfo.Remove(fehler);
                    }
                    BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                    if (hinweis != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        zahl.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                    }
                    // In the one-unit case, a parseable "Max" entry overrides any limit taken from
                    // MaxWert. Unparseable text is ignored here.
                    BT_WertMitID max2 = _frage.LiefereTechnischeInfo("Max");
                    int wr;
                    if (max2 != null && Int32.TryParse(max2.Wert, out wr))
                    {
                        zahl.Max = wr;
                    }
                    BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, zahl);
                    erg.Add(zahl);
                }
                else
                {
                    zahl.Schluessel = efiSchluesselBereinigen(zahl.Schluessel);
                    if (frage.Optional == null || frage.Optional == false)
                    {
                        zahl.PflichtFeld = true;
                    }
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        if (_felderNieSperren == false)
                        {
                            zahl.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            zahl.PflichtFeld = false;
                        }
                    }
                    // The unit selection gets the base key plus "EinheitsListe" and the question
                    // label followed by " in", so "Gewicht" becomes "Gewicht in". Its options are
                    // the units' IDs and texts, and the preset is the ID of the stored answer's
                    // unit.
                    BT_ErfassungsfeldInfo<String> faktor = new BT_ErfassungsfeldInfo<String>() { Schluessel = schluessel + "EinheitsListe", AnzeigeText = erstezeile };
                    if (frage.Optional == null || frage.Optional == false)
                    {
                        faktor.PflichtFeld = true;
                    }
                    List<BT_AuswahlEintrag<String>> auswahlWerte = new List<BT_AuswahlEintrag<string>>();
                    foreach (BT_WertMitID wert in frage.WertMitID)
                    {
                        auswahlWerte.Add(new BT_AuswahlEintrag<String>(wert.ID, wert.Wert));
                    }
                    faktor.AuswahlListe = auswahlWerte;
                    if (frage.AntwortZahlMitEinheit != null && frage.AntwortZahlMitEinheit.WertMitID != null)
                    {
                        faktor.Wert = frage.AntwortZahlMitEinheit.WertMitID.ID;
                    }
                    faktor.Schluessel = efiSchluesselBereinigen(faktor.Schluessel);
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        if (_felderNieSperren == false)
                        {
                            faktor.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            zahl.PflichtFeld = false;
                        }
                    }
                    faktor.AnzeigeText = faktor.AnzeigeText + " in";
                    // Kennzeichen Sichtbarkeit Seitenbreite für logische Zusammenhänge
                    if (_seitenTeilung2zu1)
                    {
                        faktor.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }
                    if (_seitenTeilung2zu1)
                    {
                        zahl.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                    }
                    // technischeInfo konvertieren (Fehler, Hinweise)
                    BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                    if (fehler != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        zahl.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                        _frage.TechnischeInfo.Remove(fehler);
                    }
                    BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                    if (hinweis != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        zahl.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                    }

                    // UpdateNoetig of the unit field is saved and restored around the _rechneMich
                    // step, so any change that step makes to it is undone for this field only.
                    bool updateNoetig1 = faktor.UpdateNoetig;
                    BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, faktor);
                    faktor.UpdateNoetig = updateNoetig1;
                    erg.Add(faktor);
                    BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, zahl);
                    erg.Add(zahl);
                    // Two generators share one AND list of conditions, number not null and unit
                    // not null, so each field requests an update only once both have a value.
                    if (updateNoetig == true)
                    {
                        List<BT_EfiBedingung> bedingungen = new List<BT_EfiBedingung>();
                        BT_EfiBedingung bedingung = new BT_EfiBedingung(zahl.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null);
                        bedingungen.Add(bedingung);
                        BT_EfiBedingung bedingung2 = new BT_EfiBedingung(faktor.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null);
                        bedingungen.Add(bedingung2);
                        _bedingungen.Add(BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, bedingungen, zahl.Schluessel));
                        _bedingungen.Add(BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, bedingungen, faktor.Schluessel));
                    }
                }
            }
            else if (_frage as BT_FrageJaNein != null)
            {
                BT_FrageJaNein frage = _frage as BT_FrageJaNein;
                // Yes/no field. A stored decision is preset, and a true decision combined with
                // keinUpdateBeiFalse "false" also marks the field as Aktualisiert.
                BT_ErfassungsfeldInfo<bool?> efi = new BT_ErfassungsfeldInfo<Nullable<bool>>() { Schluessel = schluessel, AnzeigeText = erstezeile, UpdateNoetig = updateNoetig };
                if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                if (frage.AntwortJaNein != null)
                {
                    efi.Wert = frage.AntwortJaNein.Entscheidung;
                    // für bestimmte Felder WahlUpdate mit besonderem Kennzeichen markieren
                    // die Felder führen dann keine Updates auf dem Client aus, die, die das Kennzeichen haben, schon
                    if (frage.AntwortJaNein.Entscheidung == true && _frage.LiefereTechnischeInfo("keinUpdateBeiFalse", "false") != null)
                    {
                        efi.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    }
                }
                efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                if (frage.Optional == null || frage.Optional == false)
                {
                    efi.PflichtFeld = true;
                }
                // für bestimmte Felder WahlUpdate mit besonderem Kennzeichen markieren
                // die Felder führen dann keine Updates auf dem Client aus, die, die das Kennzeichen haben, nur bei True
                // nur bei Werten echt vom Clienten bearbeitbare Felder sind noch updateNoetig
                if (_nieUpdate == false)
                {
                    if (_frage.LiefereTechnischeInfo("keinUpdateBeiFalse", "true") != null)
                    {
                        _bedingungen.Add(BT_BedingungFabrik.DelUpdateNoetig(efi.Schluessel, BT_Vergleich.Gleich, false, efi.Schluessel));
                    }
                }
                if (_nieUpdate == false)
                {
                    if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                    {
                        if (_felderNieSperren == false)
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.OFSperren);
                            efi.PflichtFeld = false;
                        }
                    }
                }
                // Kennzeichen Sichtbarkeit Seitenbreite für logische Zusammenhänge
                if (_seitenTeilung2zu1)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                }
                // technischeInfo konvertieren (Fehler, Hinweise)
                BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                if (fehler != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                    _frage.TechnischeInfo.Remove(fehler);
                }
                BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                if (hinweis != null)
                {
                    var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                }

                BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, efi);
                erg.Add(efi);
                // restlichen Text in weiteren Zeilen in Erfassungsfelder vom Typ Info
                if (TAA.HatKranken() && !TAA.HatLeben())
                {
                    for (int i = 1; i < text.Count; i++)
                    {
                        BT_ErfassungsfeldInfo efiErlaeuterung = new BT_ErfassungsfeldInfo(null) { AnzeigeText = text[i], Schluessel = schluessel + "text" + i.ToString() };
                        efiErlaeuterung.Schluessel = efiSchluesselBereinigen(efiErlaeuterung.Schluessel);
                        if (_seitenTeilung2zu1)
                        {
                            efiErlaeuterung.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                        }
                        erg.Add(efiErlaeuterung);
                    }
                }
            }
            else if (_frage as BT_FrageText != null)
            {
                BT_FrageText frage = _frage as BT_FrageText;
                BT_ErfassungsfeldInfo<String> efi = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = schluessel,
                    AnzeigeText = erstezeile,
                    UpdateNoetig = updateNoetig,
                };
                // The question's MaximaleTextlaenge sets the limit, and a technical "Max" entry
                // overrides it as raw text.
                if (frage.MaximaleTextlaenge != null && frage.MaximaleTextlaenge > 0)
                {
                    efi.Max = frage.MaximaleTextlaenge.ToString();
                }

                if (_frage.LiefereTechnischeInfo("Unsichtbar") != null)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                BT_WertMitID max = _frage.LiefereTechnischeInfo("Max");
                if (max != null)
                {
                    efi.Max = max.Wert;
                }
                if (frage.AntwortText != null)
                {
                    efi.Wert = frage.AntwortText.Freitext;
                }
                efi.Schluessel = efiSchluesselBereinigen(efi.Schluessel);
                if (frage.Optional == null || frage.Optional == false)
                {
                    efi.PflichtFeld = true;
                }

                // technischeInfo konvertieren (Fehler, Hinweise)
                {
                    BT_WertMitID fehler = _frage.LiefereTechnischeInfo("Fehler");
                    if (fehler != null)
                    {
                        var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                        efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, fehler.Wert));
                        _frage.TechnischeInfo.Remove(fehler);
                    }
                    {
                        BT_WertMitID hinweis = _frage.LiefereTechnischeInfo("Hinweis");
                        if (hinweis != null)
                        {
                            var meldungsfabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                            efi.AddMeldung(meldungsfabrik.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Keine, hinweis.Wert));
                        }

                        // Diagnosis interplay. If this field has a value, the remembered diagnosis
                        // selection is hidden. If the selection is still empty, this field is
                        // hidden and a rule shows it again once the selection equals "999999". If
                        // both sides already have values, only the first case applies.
                        if (_efiAuswahlDiagnose != null && efi.HatWert())
                        {
                            _efiAuswahlDiagnose.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                        else if (_efiAuswahlDiagnose != null && !_efiAuswahlDiagnose.HatWert())
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            _bedingungen.Add(BT_BedingungFabrik.DelUnsichtbar(_efiAuswahlDiagnose.Schluessel, BT_Vergleich.Gleich, "999999", efi.Schluessel));
                        }

                        // Insurance interplay. If this field has a value, the remembered insurance
                        // selection is hidden. Otherwise this field is hidden, and if the
                        // selection is also empty, rules show it and make it mandatory once the
                        // selection equals "999999".
                        if (_efiAuswahlVersicherung != null && efi.HatWert())
                        {
                            _efiAuswahlVersicherung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                        else if (_efiAuswahlVersicherung != null)
                        {
                            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            if (_efiAuswahlVersicherung.HatWert() == false)
                            {
                                _bedingungen.Add(BT_BedingungFabrik.DelUnsichtbar(_efiAuswahlVersicherung.Schluessel, BT_Vergleich.Gleich, "999999", efi.Schluessel));
                                _bedingungen.Add(BT_BedingungFabrik.DelPflichtfeld(_efiAuswahlVersicherung.Schluessel, BT_Vergleich.Gleich, "999999", efi.Schluessel));
                            }
                        }

                        bool nurplz = false;

                        // Doctor fields are recognised by label text. Contains is case-sensitive,
                        // so "Vorname" does not match "Name" and "Nachname" needs its own check. A
                        // filled name field hides the doctor selection and becomes the remembered
                        // name field. If it has a value or is mandatory, the PLZ flag is set.
                        if (_efiAuswahlArzt != null && efi.HatWert() && (efi.AnzeigeText.Contains("Name") || efi.AnzeigeText.Contains("Nachname") || efi.AnzeigeText.Contains("beteiligten Ärzte")))
                        {
                            // sichtbares Feld
                            _efiAuswahlArzt.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            _efiNameArzt = efi;
                            if ((efi.Wert != null && efi.Wert != "") || efi.PflichtFeld)
                            {
                                _pflichtfeldPLZ = true;
                            }
                        }
                        else if (_efiAuswahlArzt != null)
                        {
                            // With a selection value of "999999", name fields are remembered and
                            // can set the PLZ flag. With any other selection value, the name,
                            // first name, specialty and street fields are hidden, while a PLZ
                            // field stays visible and only sets nurplz.
                            if (_efiAuswahlArzt.Wert != null)
                            {
                                if (_efiAuswahlArzt.Wert == "999999")
                                {
                                    if (efi.AnzeigeText.Contains("Name") || efi.AnzeigeText.Contains("Nachname") || efi.AnzeigeText.Contains("beteiligten Ärzte"))
                                    {
                                        _efiNameArzt = efi;
                                        if ((efi.Wert != null && efi.Wert != "") || efi.PflichtFeld)
                                        {
                                            _pflichtfeldPLZ = true;
                                        }
                                    }
                                }
                                else if (efi.AnzeigeText.Contains("Name") || efi.AnzeigeText.Contains("Nachname") || efi.AnzeigeText.Contains("beteiligten Ärzte") || efi.AnzeigeText.Contains("Vorname") || efi.AnzeigeText.Contains("Fachrichtung") || efi.AnzeigeText.Contains("Str") || efi.AnzeigeText.Contains("PLZ"))
                                {
                                    // allgemein sichtbares Textfeld zu unsichtbaren Feld (z.B. String)
                                    if (efi.AnzeigeText.Contains("PLZ"))
                                    {
                                        nurplz = true;
                                    }
                                    else
                                    {
                                        efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                    }
                                    if ((efi.AnzeigeText.Contains("Name") || efi.AnzeigeText.Contains("Nachname") || efi.AnzeigeText.Contains("beteiligten Ärzte")) && ((efi.Wert != null && efi.Wert != "") || efi.PflichtFeld))
                                    {
                                        _pflichtfeldPLZ = true;
                                    }
                                }
                            }
                            // noch keine Auswahl in der Suchliste => Felder, die nur für 999999 ausgefüllt werden, ausblenden
                            else if (efi.AnzeigeText.Contains("Name") || efi.AnzeigeText.Contains("Nachname") || efi.AnzeigeText.Contains("beteiligten Ärzte"))
                            {
                                efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                BT_BedingungGenerator testNotUnknown = BT_BedingungFabrik.DelUnsichtbar(_efiAuswahlArzt.Schluessel, BT_Vergleich.Gleich, "999999", efi.Schluessel);
                                testNotUnknown.AnweisungenTrue.Add(new BT_Anweisung(efi.Schluessel, BT_Zugriff.Wert, BT_Methode.Zuweisen, "Name"));
                                testNotUnknown.AnweisungenFalse.Add(new BT_Anweisung(efi.Schluessel, BT_Zugriff.Wert, BT_Methode.Zuweisen, _efiAuswahlArzt.AnzeigeText));
                                _bedingungen.Add(testNotUnknown);

                                if ((efi.Wert != null && efi.Wert != "") || efi.PflichtFeld)
                                {
                                    _pflichtfeldPLZ = true;
                                }
                            }
                            else if (efi.AnzeigeText.Contains("Vorname") || efi.AnzeigeText.Contains("Fachrichtung") || efi.AnzeigeText.Contains("Str"))
                            {
                                if (_efiNameArzt == null)
                                {
                                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                    BT_BedingungGenerator zusatzfeldBefuellt = BT_BedingungFabrik.DelUnsichtbar(_efiAuswahlArzt.Schluessel, BT_Vergleich.Gleich, "999999", efi.Schluessel);
                                    _bedingungen.Add(zusatzfeldBefuellt);
                                }
                            }
                            else if (efi.AnzeigeText.Contains("PLZ"))
                            {
                                if (_efiNameArzt == null)
                                {
                                    nurplz = true;
                                }
                                else
                                {
                                    _efiNameArzt = null;
                                }
                            }
                        }

                        if (_frage.LiefereTechnischeInfo("NurAnzeige") != null || _frage.LiefereTechnischeInfo("Sperren") != null)
                        {
                            if (_felderNieSperren == false)
                            {
                                efi.AddKennzeichen(BT_Kennzeichen.OFSperren);
                                efi.PflichtFeld = false;
                            }
                        }
                        // das Textfeld für den PLZ-Ort des Zusatzfeldes Arzt (neben :Name Vorname, Fachrichtung)
                        if (efi.AnzeigeText.Contains("PLZ"))
                        {
                            string idTeil = string.Empty;
                            // Anpassungen an bipro der PLZ Id
                            if (_frage.TechnischeID.Contains("_"))
                            {
                                idTeil = _frage.TechnischeID.Substring(0, _frage.TechnischeID.IndexOf("_"));
                            }
                            // wegen funktionaler Handhabung: Pflichtfelder von PLZ-Feld und ort-Feld müssen in der Domäne erledigt werden.
                            BT_ErfassungsfeldInfo<String> efi2 = new BT_ErfassungsfeldInfo<String>() { Schluessel = "PlzOrt" + idTeil, AnzeigeText = "PLZ Ort", Typ = BT_Typ.PlzOrt };
                            efi.PflichtFeld = false;
                            // Pflichtfeld PLZ Ort abhängig vom Namen des Arztes
                            if (_efiNameArzt != null)
                            {
                                // If the name is empty and the PLZ flag is not set, the PLZ only
                                // becomes mandatory by rule, once the name is neither "" nor null.
                                // Otherwise both fields are mandatory at once, the wrapper's value
                                // is set to its own key, and the same rule is added. The rule
                                // target is the wrapper key, a dot and the PLZ key.
                                if (string.IsNullOrEmpty(_efiNameArzt.Wert) && !_pflichtfeldPLZ)
                                {
                                    BT_BedingungGenerator azrtKeinName = BT_BedingungFabrik.AddPflichtfeld(_efiNameArzt.Schluessel, BT_Vergleich.Ungleich, "", "PlzOrt" + idTeil + "." + efi.Schluessel);
                                    azrtKeinName.AddBedingungen(BT_Verknuepfung.Und, new BT_EfiBedingung[] { new BT_EfiBedingung(_efiNameArzt.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null) });
                                    _bedingungen.Add(azrtKeinName);
                                }
                                else
                                {
                                    efi.PflichtFeld = true;
                                    efi2.PflichtFeld = true;
                                    efi2.Wert = efi2.Schluessel;
                                    BT_BedingungGenerator azrtName = BT_BedingungFabrik.AddPflichtfeld(_efiNameArzt.Schluessel, BT_Vergleich.Ungleich, "", "PlzOrt" + idTeil + "." + efi.Schluessel);
                                    azrtName.AddBedingungen(BT_Verknuepfung.Und, new BT_EfiBedingung[] { new BT_EfiBedingung(_efiNameArzt.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, null) });
                                    _bedingungen.Add(azrtName);
                                }
                            }
                            efi2.Add(efi);
                            erg.Add(efi2);
                            // nurplz is only set while a doctor selection is remembered, so
                            // _efiAuswahlArzt is not null here. The wrapper is hidden until the
                            // selection equals "999999".
                            if (nurplz)
                            {
                                efi2.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                BT_BedingungGenerator nurplzBedingung = BT_BedingungFabrik.DelUnsichtbar(_efiAuswahlArzt.Schluessel, BT_Vergleich.Gleich, "999999", efi2.Schluessel);
                                _bedingungen.Add(nurplzBedingung);
                            }
                            if (_seitenTeilung2zu1)
                            {
                                efi2.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                            }
                        }
                        else if (efi.AnzeigeText.Contains("Ort") && _efiAuswahlArzt != null)
                        {
                            efi.PflichtFeld = false;
                            erg.Add(efi);
                            if (_seitenTeilung2zu1)
                            {
                                efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                            }
                        }
                        else
                        {
                            // Kennzeichen Sichtbarkeit Seitenbreite für logische Zusammenhänge
                            if (_seitenTeilung2zu1)
                            {
                                efi.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
                            }
                            BT_BasisOF.RechneMichDatenpaarHinzufuegen(_rechneMich, efi);
                            erg.Add(efi);
                        }
                    }
                }
            }
            // erg lists any leading info lines first, then the question's fields in creation
            // order. The ref parameters keep their changes for the next call.
            return erg;
        }
        #endregion private Methoden
    }
}
