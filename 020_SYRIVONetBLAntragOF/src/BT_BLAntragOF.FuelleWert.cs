/*
 * Transfers values from UI entry-field infos into BT_Frage question objects and finds the
 * questionnaire nodes those values belong to. FuelleWert picks a question subtype from the generic
 * type and data pairs of the field info and writes the answer. Once an answer is set, it drops the
 * keinDruck technical info and copies the IDs and explanation onto the question.
 * FuelleWertFuerMehrfachauswahlliste walks a run of checkbox child infos through a shared index
 * and collects the checked options into one ID-value answer. It uses
 * efiSchluesselZurueckBereinigen to turn encoded keys back into readable text. The Suchen methods
 * resolve a question complex, a complex question by functional ID, and an outline point by walking
 * a list of order numbers level by level.
 */
namespace SYRIVO.Net.BL.AntragOF
{
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Styleguide:
    /// Wenn z.B. eine Methode nur für Kranken- und nicht für Lebenprodukte ist,
    /// dann nennen wir diese eine KrankenXYZ.
    /// Sollte es nur für Krankenprodukte außerhalb des Antrags notwendig sein ,
    /// dann wird die Methode an anderer Stelle des SYRIVO.Net gehalten bzw. später verschoben.
    /// Vielleicht im Installer oder auch in der Schnittstelle.
    /// </summary>
    public partial class BT_BLAntragOF : SYRIVO.Net.BL.Antrag.BT_BLAntrag, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Dispatches on the generic argument of _efi: string, DateTime?, int?, decimal? and bool?
        /// fields each fill a different answer type, and a field of any other type only gets its
        /// IDs and explanation set at the end. Every branch returns early when _frage is null, so
        /// nothing is written then. _nachfolger is the following field info and is read only for
        /// number-with-unit answers, where number and unit come from two fields.
        /// </summary>
        private static void FuelleWert(ref BT_Frage _frage, BT_ErfassungsfeldInfo _efi, BT_ErfassungsfeldInfo _nachfolger, string _fachlicheIdFrage, string _technischeIdFrage, string _erlaeuterung, bool vonBis, ref bool _antwortGeaendert)
        {
            // The flag is raised when the question already held an answer before this call,
            // meaning an existing answer is about to be overwritten. It is never reset here, so
            // the caller sets its starting value.
            if (_frage is BT_EinfacheFrage && FrageHatAntwort(_frage as BT_EinfacheFrage))
            {
                _antwortGeaendert = true;
            }

            if (_efi is BT_ErfassungsfeldInfo<string>)
            {
                var list = (_efi as BT_ErfassungsfeldInfo<string>).AuswahlListe;
                // A unit-list string field followed by a "mitEinheit" field gives the unit of a
                // number-with-unit answer, and the number is read from the successor. The answer
                // is built fresh, so a unit set earlier on the question is replaced.
                if (_efi.Schluessel.Contains("EinheitsListe") && _nachfolger != null)
                {
                    if (_nachfolger.DatenPaare.Where(_d => _d.Schluessel == "mitEinheit").Any())
                    {
                        if (_frage == null)
                        {
                            return;
                        }
                        BT_FrageZahlMitEinheit frage = _frage as BT_FrageZahlMitEinheit;
                        BT_AntwortZahlMitEinheit antwort = new BT_AntwortZahlMitEinheit
                        {
                            Zahl = BT_DMSchnittstelleErweiterungen.WertZahl(_nachfolger),
                        };
                        if (antwort.WertMitID == null)
                        {
                            antwort.WertMitID = new BT_WertMitID();
                        }
                        antwort.WertMitID.ID = BT_DMSchnittstelleErweiterungen.WertText((_efi as BT_ErfassungsfeldInfo<string>));
                        // First requires the question's options to contain an entry whose ID
                        // equals the selected text, otherwise it throws; the matching entry's Wert
                        // becomes the display value of the unit.
                        antwort.WertMitID.Wert = frage.WertMitID.Where(_w => _w.ID == antwort.WertMitID.ID).First().Wert;
                        frage.AntwortZahlMitEinheit = antwort;

                        frage.RemoveTechnischeInfo("keinDruck");
                    }
                }

                // A data pair Werteliste=mitID makes the value an ID-value list entry whose Wert
                // is the field text and which marks the question wertNichtVorbelegt. Because the
                // next test checks the same key without the value, such a field also enters the
                // following block, which changes only a question that casts to BT_FrageWerteliste.
                if (_efi.DatenPaare.Where(_d => _d.Schluessel == "Werteliste" && _d.Wert == "mitID").Any())
                {
                    if (_frage == null)
                    {
                        return;
                    }
                    BT_FrageWertelisteMitID frage = _frage as BT_FrageWertelisteMitID;
                    if (frage != null)
                    {
                        // A new answer object is created on every call, so the list holds only
                        // this field's value and earlier entries are discarded.
                        frage.AntwortWertelisteMitID = new BT_AntwortWertelisteMitID();

                        BT_WertMitID wert = new BT_WertMitID()
                        {
                            Wert = BT_DMSchnittstelleErweiterungen.WertText(_efi),
                        };
                        frage.AntwortWertelisteMitID.WertMitID.Add(wert);

                        frage.AddTechnischeInfo("wertNichtVorbelegt","true");

                        // keinDruck stays on the question when its option list holds an entry with
                        // ID "999999".
                        if (!frage.WertMitID.Where(_w => _w.ID == "999999").Any())
                        {
                            frage.RemoveTechnischeInfo("keinDruck");
                        }
                    }
                }

                // Any Werteliste pair selects a plain value-list answer whose single entry is the
                // field text. Fields without such a pair, including the unit-list case above, fall
                // through to the free-text branch.
                if (_efi.DatenPaare.Where(_d => _d.Schluessel == "Werteliste").Any())
                {
                    if (_frage == null)
                    {
                        return;
                    }
                    var frage = _frage as BT_FrageWerteliste;
                    if (frage != null)
                    {
                        frage.AntwortWerteliste = new BT_AntwortWerteliste();

                        string wert = Convert.ToString(BT_DMSchnittstelleErweiterungen.GetWert(_efi));

                        frage.AntwortWerteliste.Listeneintrag.Add(BT_DMSchnittstelleErweiterungen.WertText(_efi));
                        frage.RemoveTechnischeInfo("keinDruck");
                    }
                }
                else
                {
                    if(_frage == null)
                    {
                        return;
                    }
                    BT_FrageText frage = _frage as BT_FrageText;
                    if (frage != null)
                    {
                        string wert = BT_DMSchnittstelleErweiterungen.WertText(_efi);

                        // A null text leaves both the existing free-text answer and the keinDruck
                        // info untouched.
                        if (wert != null)
                        {
                            if (frage.AntwortText == null)
                            {
                                frage.AntwortText = new BT_AntwortText();
                            }
                            frage.AntwortText.Freitext = wert;
                            frage.RemoveTechnischeInfo("keinDruck");
                        }
                    }
                }
            }
            else if (_efi is BT_ErfassungsfeldInfo<DateTime?>)
            {
                // With vonBis, a period question is filled one end per call: a key containing
                // "CCCvonCCC" sets the start and "CCCbisCCC" sets the end. The answer object is
                // created only once, so the second call keeps the date set by the first.
                if (vonBis)
                {
                    if (_frage == null)
                    {
                        return;
                    }
                    BT_FrageZeitraum frage = _frage as BT_FrageZeitraum;
                    if (frage.AntwortZeitraum == null)
                    {
                        frage.AntwortZeitraum = new BT_AntwortZeitraum();
                    }

                    if (_efi.Schluessel.Contains("CCCvonCCC"))
                    {
                        if (frage.AntwortZeitraum.Von_DateTime == null)
                        {
                            frage.AntwortZeitraum.Von_DateTime = new DateTime();
                        }
                        frage.AntwortZeitraum.Von_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(_efi);
                    }
                    else if (_efi.Schluessel.Contains("CCCbisCCC"))
                    {
                        if (frage.AntwortZeitraum.Bis_DateTime == null)
                        {
                            frage.AntwortZeitraum.Bis_DateTime = new DateTime();
                        }
                        frage.AntwortZeitraum.Bis_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(_efi);
                    }
                    // This runs even when the key matches neither marker, so the info is dropped
                    // without any date being set.
                    frage.RemoveTechnischeInfo("keinDruck");
                }
                else
                {
                    if (_frage == null)
                    {
                        return;
                    }

                    BT_FrageDatum frage = _frage as BT_FrageDatum;
                    if (frage.AntwortDatum == null)
                    {
                        frage.AntwortDatum = new BT_AntwortDatum();
                    }
                    if (frage.AntwortDatum.Datum_DateTime == null)
                    {
                        frage.AntwortDatum.Datum_DateTime = new DateTime();
                    }
                    frage.AntwortDatum.Datum_DateTime = BT_DMSchnittstelleErweiterungen.WertDatum(_efi);
                    frage.RemoveTechnischeInfo("keinDruck");
                }
            }
            else if (_efi is BT_ErfassungsfeldInfo<int?>)
            {
                // Here the number comes from this field and the unit from the successor, the
                // reverse of the string case above; the successor's key is tested for
                // "EinheitListe".
                if (_nachfolger != null && _nachfolger.DatenPaare.Where(_d => _d.Schluessel == "mitEinheit").Any() && _nachfolger.Schluessel.Contains("EinheitListe"))
                {
                    if (_frage == null)
                    {
                        return;
                    }
                    BT_FrageZahlMitEinheit frage = _frage as BT_FrageZahlMitEinheit;
                    BT_AntwortZahlMitEinheit antwort = new BT_AntwortZahlMitEinheit
                    {
                        Zahl = BT_DMSchnittstelleErweiterungen.WertZahl(_efi),
                    };
                    if(_nachfolger is BT_ErfassungsfeldInfo<string>)
                    {
                        // A null unit text leaves WertMitID unset, so the answer carries only the
                        // number; otherwise First again needs an option whose ID equals that text.
                        if (BT_DMSchnittstelleErweiterungen.WertText(_nachfolger as BT_ErfassungsfeldInfo<string>) != null)
                        {
                            if (antwort.WertMitID == null)
                            {
                                antwort.WertMitID = new BT_WertMitID();
                            }
                            antwort.WertMitID.ID = BT_DMSchnittstelleErweiterungen.WertText(_nachfolger as BT_ErfassungsfeldInfo<string>);
                            antwort.WertMitID.Wert = frage.WertMitID.Where(_w => _w.ID == antwort.WertMitID.ID).First().Wert;
                        }
                    }
                    frage.AntwortZahlMitEinheit = antwort;

                    frage.RemoveTechnischeInfo("keinDruck");
                }
                else if (_efi.DatenPaare.Where(_d => _d.Schluessel == "mitEinheit").Any())
                {
                    if (_frage == null)
                    {
                        return;
                    }
                    BT_FrageZahlMitEinheit frage = _frage as BT_FrageZahlMitEinheit;
                    if (frage != null)
                    {
                        if (frage.AntwortZahlMitEinheit != null)
                        {
                            frage.AntwortZahlMitEinheit.Zahl =BT_DMSchnittstelleErweiterungen.WertZahl(_efi);
                        }
                        else
                        {
                            frage.AntwortZahlMitEinheit = new BT_AntwortZahlMitEinheit()
                            {
                                Zahl = BT_DMSchnittstelleErweiterungen.WertZahl(_efi),
                            };
                        }
                        // When the question offers exactly one unit, that unit is taken, but only
                        // if none is set yet; FirstOrDefault returns that single entry.
                        if (frage.WertMitID.Count == 1)
                        {
                            if (frage.AntwortZahlMitEinheit.WertMitID == null)
                            {
                                frage.AntwortZahlMitEinheit.WertMitID = frage.WertMitID.FirstOrDefault();
                            }
                        }
                        frage.RemoveTechnischeInfo("keinDruck");
                    }
                }
                else
                {
                    if (_frage == null)
                    {
                        return;
                    }
                    // A plain integer field without unit data fills a simple number answer,
                    // reusing an existing answer object.
                    BT_FrageZahl frage = _frage as BT_FrageZahl;
                    if(frage.AntwortZahl == null)
                    {
                        frage.AntwortZahl = new BT_AntwortZahl();
                    }
                    frage.AntwortZahl.Zahl = BT_DMSchnittstelleErweiterungen.WertZahl(_efi);
                    frage.RemoveTechnischeInfo("keinDruck");
                }
            }
            else if (_efi is BT_ErfassungsfeldInfo<decimal?>)
            {
                // Decimal fields fill the same BT_AntwortZahl as plain integer fields, read
                // through WertDezimal.
                if (_frage == null)
                {
                    return;
                }
                BT_FrageZahl frage = _frage as BT_FrageZahl;
                if(frage.AntwortZahl == null)
                {
                    frage.AntwortZahl = new BT_AntwortZahl();
                }
                frage.AntwortZahl.Zahl = BT_DMSchnittstelleErweiterungen.WertDezimal(_efi);
                frage.RemoveTechnischeInfo("keinDruck");
            }
            else if (_efi is BT_ErfassungsfeldInfo<Nullable<bool>>)
            {
                if (_frage == null)
                {
                    return;
                }
                BT_FrageJaNein frage = _frage as BT_FrageJaNein;
                if (frage == null)
                {
                    frage = new BT_FrageJaNein();
                }
                if(frage.AntwortJaNein == null)
                {
                    frage.AntwortJaNein = new BT_AntwortJaNein();
                }
                frage.AntwortJaNein.Entscheidung = BT_DMSchnittstelleErweiterungen.WertBool(_efi);
                // This reads the explanation from before this call, because the new one is
                // assigned only at the end of the method. A null explanation, or one containing
                // "weitereAnlegen " with its trailing space, keeps keinDruck.
                if(frage.Erlaeuterung != null && ! frage.Erlaeuterung.Contains("weitereAnlegen "))
                {
                    frage.RemoveTechnischeInfo("keinDruck");
                }
            }

            // Runs after every branch that did not return, including for field types matched by
            // none above, so IDs and explanation are set even when no answer was written. A
            // question that is not a BT_EinfacheFrage keeps its IDs.
            BT_EinfacheFrage iFrage = _frage as BT_EinfacheFrage;
            if (iFrage != null)
            {
                iFrage.TechnischeID = _technischeIdFrage;
                iFrage.FachlicheID = _fachlicheIdFrage;
                iFrage.Erlaeuterung = _erlaeuterung;
            }
        }

        /// <summary>
        /// Die Methode iteriert über die einzelnen Informationsobjekte für die die ausgewählten Werten stehen, und übergibt diese an die richtigen Fragenobjekte
        /// </summary>
        /// <param name="_efi">Das Input-Erfassungsobjekt</param>
        /// <param name="_info">Das Erfassungsobjekt, das alle Kindobjekte verwaltet in denen die Werte stehen</param>
        /// <param name="i">der Iterierungsindex</param>
        private void FuelleWertFuerMehrfachauswahlliste(ref BT_Frage _frage, BT_ErfassungsfeldInfo _efi, BT_ErfassungsfeldInfo _info, ref int i)
        {
            // The old answer is cleared before the walk, and the newly built one is assigned only
            // at the end.
            BT_FrageWertelisteMitID frage = _frage as BT_FrageWertelisteMitID;
            frage.AntwortWertelisteMitID = null;

            BT_AntwortWertelisteMitID antwort = new BT_AntwortWertelisteMitID();
            // On the start marker the index moves to the first child after it, and _info.KindInfos
            // must have an element at the resulting index.
            if (_efi.Kennzeichen.ToString().Contains("StartMehrfachAuswahl"))
            {
                i++;
            }
            BT_ErfassungsfeldInfo feldInfo = _info.KindInfos[i];
            // The walk consumes consecutive children carrying a Mehrfach data pair. It stops at an
            // EndeMehrfachAuswahl child, at the end of the list, or at the first child without
            // that pair.
            while (feldInfo.DatenPaare.Where(_d => _d.Schluessel == "Mehrfach").Any())
            {
                // Only checked boxes add an option; null and false are skipped alike.
                if (BT_DMSchnittstelleErweiterungen.WertBool(feldInfo) != null && BT_DMSchnittstelleErweiterungen.WertBool(feldInfo) == true)
                {
                    string efischluessel = efiSchluesselZurueckBereinigen(feldInfo.Schluessel);

                    // The option index is the text between the last brackets of the cleaned key,
                    // and those brackets appear only after decoding. Example: a key ending in
                    // "eaeaea2ezezez" becomes "[2]", giving laenge 1 and index 2 into
                    // frage.WertMitID.
                    int anfangIndex = efischluessel.LastIndexOf("[");
                    int endeIndex = efischluessel.LastIndexOf("]");
                    int laenge = endeIndex - anfangIndex - 1;
                    int antwortWertIndex = Convert.ToInt32(efischluessel.Substring(anfangIndex + 1, laenge));

                    
                    BT_WertMitID wertMitID = new BT_WertMitID();
                    // The new entry takes the option's ID as its Wert and the option's Wert as its
                    // ID.
                    wertMitID.Wert = frage.WertMitID[antwortWertIndex].ID;
                    wertMitID.ID = frage.WertMitID[antwortWertIndex].Wert;

                    antwort.WertMitID.Add(wertMitID);
                }
                
                // Breaking here leaves i on the end-marker child, which counts as consumed.
                if(feldInfo.Kennzeichen.ToString().Contains("EndeMehrfachAuswahl"))
                {
                    break;
                }
                i++;
                // Past the last child the loop stops with i equal to the child count and feldInfo
                // still set to the last child.
                if(i >= _info.KindInfos.Count)
                {
                    break;
                }
                feldInfo = _info.KindInfos[i];
            }
            // When the loop stopped at a child without Mehrfach, i is stepped back so it points at
            // the last consumed child rather than at the child that ended the run.
            if (!feldInfo.DatenPaare.Where(_d => _d.Schluessel == "Mehrfach").Any())
            {
                i--;
            }
            frage.AntwortWertelisteMitID = antwort;
        }

        private BT_Fragenkomplex SuchenFragenkomplex(ref List<BT_Fragenkomplex> _fragenKomplexListe, string _artIdFragenkomplex)
        {
            BT_EnumFragenkomplexArtBasis _artInt = null;
            BT_Fragenkomplex _fragenkomplex = null;

            // Art IDs containing "Formular" all map to the complex of kind Sonstige, searched with
            // the extra argument "Anlage". Any other ID is resolved through GetEnumItem, and an
            // item that is not a BT_EnumFragenkomplexArtBasis reaches the search as null.
            if (_artIdFragenkomplex.Contains("Formular"))
            {
                // Anlagen
                _artInt = BT_EnumFragenkomplexArtErweitert.Sonstige;
                _fragenkomplex = SucheFragenkomplex(_fragenKomplexListe, _artInt, "Anlage");
            }
            else
            {
                _artInt = BT_EnumFragenkomplexArtErweitert.GetEnumItem(_artIdFragenkomplex) as BT_EnumFragenkomplexArtBasis;
                _fragenkomplex = SucheFragenkomplex(_fragenKomplexListe, _artInt);
            }

            return _fragenkomplex;
        }

        private static BT_KomplexeFrage SuchenKomplexeFrageInElementListe(ref BT_List<BT_Element> _elementliste, string _fachlicheIdKomplexeFrage)
        {
            // The query is deferred and runs twice, once for Any and once for First. It returns
            // the first complex question whose FachlicheID matches, or null when none does.
            var kFrage = _elementliste.Where(_e => _e is BT_KomplexeFrage && (_e as BT_KomplexeFrage).FachlicheID == _fachlicheIdKomplexeFrage);

            if(kFrage == null ||!kFrage.Any())
            {
                return null;
            }
            return kFrage.First() as BT_KomplexeFrage;
        }

        private BT_Gliederungspunkt SuchenGliederungspunktInFragenKomplex(ref BT_Fragenkomplex _fragenKomplex, List<string> _ordnungsnummerGliederungspunkt, string _text)
        {
            int fachlicheID = 0;
            // Only the first order number is resolved against the complex itself, and the list
            // must hold at least one element. An empty number stands for ID 0, while a non-numeric
            // one makes Convert.ToInt32 throw.
            if (_ordnungsnummerGliederungspunkt[0].Length > 0)
            {
                fachlicheID = Convert.ToInt32(_ordnungsnummerGliederungspunkt[0]);
            }

            BT_Gliederungspunkt ergebnisGp = SucheGliederungspunktAusFragenKomplex(_fragenKomplex, fachlicheID, _text);

            if (ergebnisGp == null)
            {
                return null;
            }

            // The remaining order numbers descend through nested outline points, and the same
            // _text is passed at every level. Example: ["3","2","1"] finds point 3 in the complex,
            // then 2 inside it, then 1 inside that.
            List<string> liste = new List<string>();

            for(int i = 1; i < _ordnungsnummerGliederungspunkt.Count; i++)
            {
                liste.Add(_ordnungsnummerGliederungspunkt[i]);
            }

            if(liste.Count > 0)
            {
                return SuchenGliederungspunktInGliederungspunkt(ref ergebnisGp, liste, _text);
            }
            else
            {
                return ergebnisGp;
            }
        }

        private BT_Gliederungspunkt SuchenGliederungspunktInGliederungspunkt(ref BT_Gliederungspunkt _gliederungspunkt, List<string> _ordnungsnummerGliederungspunkt, string _text)
        {
            int fachlicheID = 0;
            // Unlike the top level, an order number that is empty or not an integer ends the
            // search with null instead of mapping to 0.
            if(int.TryParse(_ordnungsnummerGliederungspunkt[0], out fachlicheID))
            {
                BT_Gliederungspunkt ergebnisGp = SucheGliederungspunktAusGliederungspunkt(_gliederungspunkt, fachlicheID, _text);

                if (ergebnisGp == null)
                {
                    return null;
                }

                List<string> liste = new List<string>();

                for (int i = 1; i < _ordnungsnummerGliederungspunkt.Count; i++)
                {
                    liste.Add(_ordnungsnummerGliederungspunkt[i]);
                }

                if (liste.Count > 0)
                {
                    // The recursion consumes one order number per level and returns null as soon
                    // as any level has no matching point.
                    return SuchenGliederungspunktInGliederungspunkt(ref ergebnisGp, liste, _text);
                }
                else
                {
                    return ergebnisGp;
                }
            }

            return null;
        }

        /// <summary>
        /// Methode um die technischen Schluessel aus der Oberflaechenschnittstelle zu bereinigen.
        /// </summary>
        /// <param name="_schluessel">En technischer Schluessel aus der Ofl-Schiting</param>
        /// <returns>Liefert den verarbeiteten technischen Schluessel zurueck.</returns>
        private string efiSchluesselZurueckBereinigen(string _schluessel)
        {
        // Replacements run in the order written, each on the result of the previous one, so an
        // earlier token can use up letters a later one would match. "xxx" is removed outright and
        // "geschgeschgesch" expands to a whole word. Example: "Wertbbbeaeaea3ezezez" becomes "Wert
        // [3]".
        return _schluessel.Replace("fff", "?").Replace("geschgeschgesch", "Geschlecht").Replace("hkhkhk", "'").
            Replace("schschsch", "ß").
            Replace("aeaeae", "ä").Replace("oeoeoe", "ö").Replace("ueueue", "ü").Replace("UeUeUe", "Ü").
            Replace("AeAeAe", "Ä").Replace("ddd", ":").
            Replace("strp", ";").Replace("ppp", ".").Replace("ggg", "=").Replace("kkk", ",").Replace("aaa", "(").Replace("zzz", ")").Replace("eaeaea", "[").Replace("ezezez", "]").
            Replace("sss", "/").Replace("bbb", " ").Replace("tztztz", "-").Replace("mmm", "*").Replace("xxx", "").Replace("grgrgr", ">").Replace("plplpl", "+").Replace("klklkl", "<").Replace("prozent", "%");
        }
    }
}
