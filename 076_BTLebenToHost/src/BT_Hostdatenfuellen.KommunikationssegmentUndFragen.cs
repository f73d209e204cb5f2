/*
 * Fills fields of the host segments for a life insurance application from the application, its
 * bank details, version data and the answers in a person's question complexes. The ZBS,
 * communication segment and nicotine helpers read the class's instance fields (antrag, produkt,
 * vermittler, versicherteperson, hauptversicherung and several bool flags), so those must be set
 * before these methods run. The static part maps a semicolon-separated table onto BT_XPzus_Segment
 * properties by reflection. The caller keeps the current row in a ref array, and the stream is
 * already positioned after that row. SetVariableValue collects matching questions, consumes the
 * row's follow-up rows and hands back the first unread row, then picks a J/N, double, string or
 * array writer from the property type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System.IO;
using System.Reflection;
using SYRIVO.Net.BL.BasisOF;
using Unfall;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        #region Methoden

        /// <summary>
        /// Liefert "J" oder "N" je nach Angabe zum Nikotinkonsum der Person, sonst " "
        /// </summary>
        /// <param name="_person">aktuelle Person</param>
        private string GetNikotinkonsumeJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
        {
            // Only the first risk check of the person is consulted. The two IDs are passed as
            // fachliche and technische ID to the contains-based question search.
            BT_Risikopruefung risikopruefung = _person.GetRisikopruefung().FirstOrDefault();
            if (risikopruefung != null)
            {
                BT_FrageJaNein frageJaNein = BT_BLAntrag.SucheEinfacheFrageMitContains(risikopruefung.Fragenkomplex, "27", "231") as BT_FrageJaNein;
                if (frageJaNein != null)
                {
                    if (frageJaNein.AntwortJaNein != null)
                    {
                        // An answer object whose Entscheidung is null falls through to the blank
                        // result, just like a missing question.
                        if (frageJaNein.AntwortJaNein.Entscheidung == true)
                            return "J";
                        if (frageJaNein.AntwortJaNein.Entscheidung == false)
                            return "N";
                    }
                }
            }
            return " ";
        }

        #region BT_ZBS_Daten
        /// <summary>
        /// Füllt das BT_ZBS_Daten-Segment in der XPvonTKoZBS_13.dfü-Datei mit den
        /// Informationen aus der Bankverbindung des Antrags, sofern eine vorhanden ist.
        /// <param name="bv">Bankverbindung</param>
        /// <param name="zbs">Übergabeparameter: BT_ZBS_Daten</param>
        /// </summary>
        public void fuellenZBS_Daten(BT_Bankverbindung bv, BT_ZBS_Daten zbs)
        {
            // Without a bank connection the segment is left untouched, including Mandatsart and
            // the payment kind.
            if (bv != null)
            {
                // An 8-character BIC gets "XXX" appended so it is always 11 long; a missing BIC
                // becomes 11 spaces. A BIC of any other length is copied as it is.
                zbs.BIC = String.IsNullOrEmpty(bv.BIC) ? "           " : bv.BIC.Count() == 8 ? bv.BIC + "XXX" : bv.BIC;
                zbs.IBAN = bv.IBAN;
                zbs.Mandatsart = "1";
                BT_ST_Zahlungsweise? zw = produkt.GetZahlweise();
                if (zw.HasValue)
                {
                    // The periodic payment modes give direct debit "D", a single payment gives
                    // "E". Any other mode, or no mode at all, leaves ArtderZahlung unchanged.
                    if (zw == BT_ST_Zahlungsweise.Halbjaehrlich_2 || zw == BT_ST_Zahlungsweise.Jaehrlich_1 || zw == BT_ST_Zahlungsweise.Monatlich_8 || zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                    {
                        zbs.ArtderZahlung = "D";
                    }
                    else if (zw == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        zbs.ArtderZahlung = "E";
                    }
                }
                zbs.Mandatsdatum_Unterschrift = antrag.Antragsdatum;
             }
        }
        #endregion BT_ZBS_Daten

        #region BT_Kommunikationssegment

        /// <summary>
        /// Befüllt das BT_Kommunikationssegment für Lebensversicherungen in XPvonTKoZBS_13.dfü mit den entsprechenden Variablen.
        /// </summary>
        /// <param name="kommunikationssegment">BT_Kommunikationssegment</param>
        public void fuellenKommunikationssegment(BT_Kommunikationssegment kommunikationssegment)
        {
            // Spaces inside the broker's e-mail address are removed. Without a partner or e-mail
            // the field keeps its previous value.
            BT_Partner vermittlerAnPartner = antrag.GetPartner(vermittler.PartnerID);
            if (vermittlerAnPartner != null && !string.IsNullOrEmpty(vermittlerAnPartner.EMail()))
            {
                kommunikationssegment.BTVermittlerEmail = vermittlerAnPartner.EMail().Replace(" ", "");
            }

            // Only the first attachment with a non-empty file name is used to derive the broker
            // GuID.
            BT_Datei datei = antrag.Datei.FirstOrDefault(d => !string.IsNullOrEmpty(d.Dateiname));
            if (datei != null)
            {
                string antragsdatum = antrag.Antragsdatum_Datum.Replace(".", "");
                string vermittlerGuID = string.Empty;
                // The GuID is taken from the file name, starting nine characters after the start
                // of the dot-free application date. That skips an eight-character date plus one
                // separator, and any ".pdf" is then removed.
                if (datei.Dateiname.Contains(antragsdatum))
                {
                    vermittlerGuID = datei.Dateiname.Substring(datei.Dateiname.IndexOf(antragsdatum) + 9);
                    vermittlerGuID = vermittlerGuID.Replace(".pdf", "");
                }
                else if (datei.Dateiname.Count() > 40)
                {
                    vermittlerGuID = datei.Dateiname.Substring(datei.Dateiname.Count() - 40);
                    vermittlerGuID = vermittlerGuID.Replace(".pdf", "");
                }
                kommunikationssegment.Vermittler_GuID = vermittlerGuID;
            }

            // Each slot of NummerDesAussteuerung has its own fixed code and is only written when
            // its condition holds. Slots whose condition is false keep whatever value they already
            // had.
            if (nameverkuerzt)
                kommunikationssegment.NummerDesAussteuerung[0] = "00001";

            BT_LebenBasis lb = new BT_LebenBasis(antrag);
            // Slot 1 is set when the product needs any attachment or there is any form that can be
            // captured.
            if (lb.GetAlleBenoetigtenAnlagenZumAntrag(produkt, antrag).Any() || (lb.GetErfassbareFormulare(false, false)).Any())
                kommunikationssegment.NummerDesAussteuerung[1] = "00002";

            #region kommnunikationsklappe 3 (aktuelle ärzte)

            // Slot 2 is set when the first chosen value of any of the insured person's list
            // questions found under these IDs is "7" or "10". The loop stops at the first match.
            List<BT_EinfacheFrage> einfachfragenListe = GetEinfachfragenListeVonPerson(versicherteperson, "3", "13");
            if (einfachfragenListe.Count > 0)
            {
                foreach (BT_EinfacheFrage einfacheFrage in einfachfragenListe)
                {
                    if (einfacheFrage is BT_FrageWertelisteMitID)
                    {
                        BT_FrageWertelisteMitID frageWertelisteMitID = einfacheFrage as BT_FrageWertelisteMitID;
                        
                        if (frageWertelisteMitID.AntwortWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.Count > 0)
                        {
                            if (frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert == "7"
                                || frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert == "10")
                            {
                                kommunikationssegment.NummerDesAussteuerung[2] = "00003";
                                break;
                            }
                                
                        }
                    }
                }
            }
            #endregion kommnunikationsklappe 3

            // Cash payment also sets slot 2, except for Zulagenrente and VWL main contracts.
            // Either condition alone is enough.
            if (antrag.Zahlungsart == BT_ST_Zahlungsart.Bareinzahlung && !hauptversicherung.IstZulagenRente() && !hauptversicherung.IstVWL())
                kommunikationssegment.NummerDesAussteuerung[2] = "00003";

            if (berufesuchehatmehrertreffer)
                kommunikationssegment.NummerDesAussteuerung[3] = "00009";

            if (!String.IsNullOrEmpty(antrag.SonstigeVereinbarungen))
                kommunikationssegment.NummerDesAussteuerung[4] = "00008";

            if (strasseverkuerzt)
                kommunikationssegment.NummerDesAussteuerung[5] = "00011";

            if (mehrerleistungabweichung)
                kommunikationssegment.NummerDesAussteuerung[6] = "00012";

            // Creation version data and the J/N flags are written only when the application
            // carries version info. The Selteno flag is also skipped when it is missing, even
            // though it depends only on the application.
            BT_InfoVersion version = antrag.BTVersion;
            if (version != null)
            {
                // Missing parts are replaced by blanks of fixed width: 7 for the main version and
                // 5 for the service pack.
                kommunikationssegment.Hauptversionsnummer_Erstellung = version.Hauptversion ?? "       ";
                kommunikationssegment.SpVersionsnummer_Erstellung = version.Servicepack ?? "     ";
                if (version.Herkunft != null)
                {
                    // Only the enum name's text after its last underscore is kept and left-padded
                    // with zeros to 3 characters. For example, "Name_12" gives "12", which becomes
                    // "012". A name without an underscore is kept whole, because LastIndexOf gives
                    // -1 and Remove(0, 0) removes nothing.
                    string herkunft = version.Herkunft.Value.ToString();
                    herkunft = herkunft.Remove(0, herkunft.LastIndexOf("_") + 1);
                    kommunikationssegment.ProgrammHerauskunft_Erstellung = setPrefix(herkunft, 3, "0");
                }
                else
                {
                    kommunikationssegment.ProgrammHerauskunft_Erstellung = "   ";
                }

                kommunikationssegment.BtUnterschriftSeltenoJn = antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.Selteno ? "J" : "N";
                kommunikationssegment.BtDirektlinktJn = version.Direktlink == true ? "J" : "N";
                kommunikationssegment.BtKundenReichnerJn = version.Kundenrechner == true ? "J" : "N";
                kommunikationssegment.BtCloudErgaenzungJn = version.CloudErgaenzung == true ? "J" : "N";
                kommunikationssegment.BtSonderVersion_Erstellung = version.Sonderversion;
            }

            // The editing version always comes from the running program and uses the same blank
            // fallbacks as the creation version.
            kommunikationssegment.Hauptversionsnummer_Bearbeitung = GetNurHauptVersion() ?? "       ";
            kommunikationssegment.SpVersionsnummer_Bearbeitung = GetNebenversion() ?? "     ";
        }
        #endregion BT_Kommunikationssegment

        /// <summary>
        /// <para>Füllt einen Wert links mit dem Füllzeichen auf die angegebene Länge auf.</para>
        /// <para>z.B.: wert = "5", Länge = 3, Füllung = "0" ==> '005'</para>
        /// </summary>
        /// <param name="wert">Einzufügender Wert</param>
        /// <param name="laenge">Länge des Ergebnisses</param>
        /// <param name="fuellung">
        /// <para>Füllzeichen für die fehlenden Stellen.</para>
        /// <para>Dezimalwerte werden vorher mit mindestens drei Stellen formatiert.</para>
        /// </param>
        private static String setPrefix(Object wert, int laenge, String fuellung)
        {
            String einzufuegenderWert = "";
            String neuerPrefix = "";
            
            int zaehler;
            // A null value counts as length zero, so the result is just laenge copies of the fill
            // text.
            if (wert != null)
            {
                if (wert is decimal)
                {
                    // Decimals are rounded to whole numbers with at least three digits, so 7m
                    // becomes "007" before padding.
                    einzufuegenderWert = Convert.ToDecimal(wert).ToString("000");
                }
                else
                {
                    einzufuegenderWert = wert.ToString();
                }
                zaehler = einzufuegenderWert.Length;
            }
            else
            {
                zaehler = 0;
            }
            // The fill text is added once per missing character, so values already at or above
            // laenge are returned unchanged and never truncated. A fill text longer than one
            // character makes the prefix longer than the gap.
            for (int i = 0; i < (laenge - zaehler); i++)
            {
                neuerPrefix += fuellung;
            }
            return neuerPrefix + einzufuegenderWert;
        }

        /// <summary>
        /// Liefert die Zellen der nächsten Zeile der eingelesenen Datei
        /// </summary>
        /// <param name="_stream">Eingelesene Datei</param>
        private static string[] GetZelleAusTabelle(StreamReader _stream)
        {
            // Returns null at the end of the stream. An empty line gives an array with one empty
            // cell.
            string zeile = _stream.ReadLine();
            if (zeile != null)
                return zeile.Split(';');
            return null;
        }

        /// <summary>
        /// Weist der Variable im Segment den Wert der zugeordneten Fragen zu
        /// </summary>
        /// <param name="_stream">Eingelesene Datei</param>
        /// <param name="_erklaerung">Erklärung der Variable</param>
        /// <param name="_variablenname">Name der Variable im Segment</param>
        /// <param name="_fachlicheId">Fachliche ID der Frage</param>
        /// <param name="_technischeId">Technische ID der Frage</param>
        /// <param name="_fragenkomplex">Fragenkomplexe der Person</param>
        /// <param name="xPzusSegment">Segment dem die Variable hinzugefügt wird</param>
        /// <param name="_zelle">Aktuelle Zeile der Datei</param>
        private static void SetVariableValue(StreamReader _stream, string _erklaerung, string _variablenname, string _fachlicheId, string _technischeId, List<BT_Fragenkomplex> _fragenkomplex, BT_XPzus_Segment xPzusSegment, ref string[] _zelle)
        {
            Type type = typeof (BT_XPzus_Segment);
            List<BT_EinfacheFrage> einfachefrageliste = new List<BT_EinfacheFrage>();
            string argument = null;

            // For "Hausarzt" the free-text variant of the question is searched instead of the
            // given technische ID.
            if (_variablenname == "Hausarzt")
                _technischeId = _technischeId + "_FreieEingabe";
            else if (_variablenname.Contains("."))
            {
                // A name like "Feld.2" selects the property "Feld" and passes "2" as the argument
                // for array properties. Parts after a second dot are ignored.
                string[] variablenZelle = _variablenname.Split('.');
                _variablenname = variablenZelle[0];
                argument = variablenZelle[1];
            }

            // The first entry may be null when nothing matches. The writer methods skip null
            // entries through their type checks.
            einfachefrageliste.Add(BT_BLAntrag.SucheEinfacheFrageMitContains(_fragenkomplex, _fachlicheId, _technischeId));
            // The following table rows are consumed even if the property turns out not to exist,
            // so the reader stays aligned with the next variable's row.
            GetZugeordnetEinfacheFrageListe(_stream, ref einfachefrageliste, _fragenkomplex, ref _zelle);

            PropertyInfo property = type.GetProperty(_variablenname);
            if (property != null)
            {
                // The checks run in a fixed order: arrays first, then any explanation containing
                // "J/N", then double and string. A property of another type gets no value.
                if (property.PropertyType.IsArray)
                {
                    SetArrayWert(property, argument, einfachefrageliste, xPzusSegment, type);
                    return;
                }
                if (_erklaerung.Contains("J/N"))
                {
                    SetBooleanWert(property, einfachefrageliste, xPzusSegment);
                    return;
                }
                if (property.PropertyType == typeof (double))
                {
                    SetDoubleWert(property, einfachefrageliste, xPzusSegment);
                    return;
                }
                if (property.PropertyType == typeof (string))
                {
                    SetStringWert(property, einfachefrageliste, xPzusSegment);
                }
            }
        }

        /// <summary>
        /// Ergänzt die Liste um die Einfachen Fragen der folgenden zugeordneten Zeilen
        /// </summary>
        /// <param name="_stream">Eingelesene Datei</param>
        /// <param name="_einfachefrageliste">Liste der Einfachen Fragen</param>
        /// <param name="_fragenkomplex">Fragenkomplexe der Person</param>
        /// <param name="_zelle">Aktuelle Zeile der Datei, danach die nächste ungelesene Zeile</param>
        private static void GetZugeordnetEinfacheFrageListe(StreamReader _stream, ref List<BT_EinfacheFrage> _einfachefrageliste, List<BT_Fragenkomplex> _fragenkomplex, ref string[] _zelle)
        {
            string typeSpalte1 = "";
            string typeSpalte2 = "";
            string fachlicheId = "";
            string technischeId = "";
            string typeSpalteEins = null;

            string[] zelle = null;

            // Keeps one row of lookahead in zelle, so each pass handles the current row while the
            // next one is already read. The loop continues while the current row has any of its
            // first four cells filled, or while the last first cell seen in a lookahead row is
            // empty. It therefore ends on an empty row that is followed by a row starting with a
            // filled first cell.
            do
            {
                string[] strings;
                if (zelle != null)
                {
                    strings = zelle;
                    zelle = null;
                }
                else
                {
                    strings = GetZelleAusTabelle(_stream);
                }

                // Once the stream is exhausted, zelle stays null, so the next pass reads null and
                // ends the loop.
                if (!_stream.EndOfStream)
                {
                    zelle = GetZelleAusTabelle(_stream);
                }
                else
                {
                    zelle = null;
                }

                // A missing row or one with at most three cells ends the scan immediately. The
                // lookahead row already read is still handed back through _zelle.
                if (strings == null || strings.Count() <= 3)
                {
                    break;
                }

                typeSpalte1 = strings[0];
                typeSpalte2 = strings[1];
                fachlicheId = strings[2];
                technischeId = strings[3];
                // Only rows with both IDs add a question. The search gets the current list so it
                // can find a further match instead of one already collected.
                if (!string.IsNullOrEmpty(fachlicheId) && !string.IsNullOrEmpty(technischeId))
                {
                    _einfachefrageliste.Add(BT_BLAntrag.SucheWeitereEinfacheFrageMitContains(_fragenkomplex, fachlicheId, technischeId, _einfachefrageliste));
                }

                // typeSpalteEins is only updated from lookahead rows with more than three cells,
                // otherwise it keeps its earlier value. It starts as null, so the loop never stops
                // right after the first row because of it.
                if (zelle != null && zelle.Count() > 3)
                {
                    typeSpalteEins = zelle[0];
                }
            } while (!string.IsNullOrEmpty(typeSpalte1) || !string.IsNullOrEmpty(typeSpalte2) || !string.IsNullOrEmpty(fachlicheId) ||
                     !string.IsNullOrEmpty(technischeId) || string.IsNullOrEmpty(typeSpalteEins));

            #region 2018.3 FKH3YE
            // Here typeSpalte2 switches to the caller's own row, which _zelle still holds until
            // the end of the method. Both the key check and the ICD-10 check below refer to that
            // row.
            typeSpalte2 = _zelle[1];
            if (typeSpalte2.Contains("Schluessel") || typeSpalte2.Contains("Gesellschaftsname"))
            {
                BT_EinfacheFrage einfacheFrage = null;
                fachlicheId = _zelle[2];
                technischeId = _zelle[3];
                // Repeats the search with the caller's IDs, adding each further match, until the
                // search returns null. This collects every repeated occurrence of the same
                // question.
                do
                {
                    einfacheFrage = BT_BLAntrag.SucheWeitereEinfacheFrageMitContains(_fragenkomplex, fachlicheId, technischeId, _einfachefrageliste);
                    if (einfacheFrage != null)
                    {
                        _einfachefrageliste.Add(einfacheFrage);
                    }
                } while (einfacheFrage != null);
            }
            #endregion

            //Bei Hospitalisierung werden alle FrageTexte mit der selben Angabe aus der Liste entfernt
            if (typeSpalte2.Contains("Icd10KrankheitsSchluessel"))
            {
                // Entries are processed in list order, and RemoveAll only removes other entries.
                // For each group of matching text answers, the earlier entry is kept and later
                // ones are dropped.
                for (int i = 0; i < _einfachefrageliste.Count; i++)
                {
                    BT_FrageText fragetext = _einfachefrageliste[i] as BT_FrageText;
                    if (fragetext != null)
                    {
                        // Another text question is removed if it has the same non-null free text
                        // or the same "dbKey" technical value as the current one. The &&
                        // conditions group before the ||, so either kind of match is enough.
                        _einfachefrageliste.RemoveAll(e => e is BT_FrageText && 
                            !e.Equals(fragetext) && 
                            ((e as BT_FrageText).AntwortText != null && 
                            (e as BT_FrageText).AntwortText.Freitext != null && 
                            fragetext.AntwortText != null && 
                            (e as BT_FrageText).AntwortText.Freitext == fragetext.AntwortText.Freitext ||
                            (e as BT_FrageText).LiefereTechnischeInfo("dbKey") != null && 
                            fragetext.LiefereTechnischeInfo("dbKey") != null && 
                            (e as BT_FrageText).LiefereTechnischeInfo("dbKey").Wert == fragetext.LiefereTechnischeInfo("dbKey").Wert));
                    }
                }
            }
            // Gives the caller the first row that was read but not processed. It is null when the
            // stream ended.
            _zelle = zelle;
        }

        /// <summary>
        /// Setzt einen J/N-Wert in der Eigenschaft des Segments
        /// </summary>
        /// <param name="_property">Wert der Eigenschaft auf dessen Wert der Wert gesetzt werden soll</param>
        /// <param name="_einfachfrageliste">Liste der Einfachen Fragen des Dokuments</param>
        /// <param name="xPzusSegment">Segment dem die Variabeln hinzugefügt werden sollen</param>
        private static void SetBooleanWert(PropertyInfo _property, List<BT_EinfacheFrage> _einfachfrageliste, BT_XPzus_Segment xPzusSegment)
        {
            // The result is "J" if any yes/no question was answered yes, or for "Hausarzt" if a
            // text is filled in, otherwise "N". A missing answer counts as no.
            bool wert = false;
            foreach (BT_EinfacheFrage einfacheFrage in _einfachfrageliste)
            {
                if (einfacheFrage is BT_FrageJaNein)
                {
                    BT_FrageJaNein frageJaNein = einfacheFrage as BT_FrageJaNein;
                    wert = (frageJaNein.AntwortJaNein != null && frageJaNein.AntwortJaNein.Entscheidung == true) || wert;
                    if (wert)
                    {
                        // Once a yes is found the result can no longer become false, so the
                        // remaining questions are skipped.
                        break;
                    }
                }
                else if (einfacheFrage is BT_FrageText && _property.Name == "Hausarzt")
                {
                    BT_FrageText fragetext = einfacheFrage as BT_FrageText;
                    // A filled "Hausarzt" text counts the same as a yes answer in the final result.
                    wert = (fragetext.AntwortText != null && !String.IsNullOrEmpty(fragetext.AntwortText.Freitext)) || wert;
                }
            }
            // The target property receives the string "J" or "N", so J/N variables must be string
            // properties for SetValue to succeed.
            _property.SetValue(xPzusSegment, wert ? "J" : "N", null);
        }

        /// <summary>
        /// Setzt einen double-Wert in der Eigenschaft des Segments
        /// </summary>
        /// <param name="_property">Eigenschaft auf der welcher der zu setzende Wert steht</param>
        /// <param name="_einfachfrageliste">Liste an Fragen</param>
        /// <param name="xPzusSegment">Segment im welcher der Wert gesetzt werden soll</param>
        private static void SetDoubleWert(PropertyInfo _property, List<BT_EinfacheFrage> _einfachfrageliste, BT_XPzus_Segment xPzusSegment)
        {
            double wert = 0;
            // Questions with a unit take priority as soon as one of them has a number, even if
            // plain number questions exist too.
            if (_einfachfrageliste.Any(e => e is BT_FrageZahlMitEinheit && (e as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit != null && ((e as BT_FrageZahlMitEinheit).AntwortZahlMitEinheit.Zahl != null)))
            {
                // Takes the answer whose Zahl sorts highest, so answers of 3 and 12 give 12.0.
                // Nulls sort lowest, so the first entry has a number because the check above found
                // one.
                BT_FrageZahlMitEinheit frageZahlMitEinheit = _einfachfrageliste.OfType<BT_FrageZahlMitEinheit>().Where(e => e.AntwortZahlMitEinheit != null).OrderByDescending(e => e.AntwortZahlMitEinheit.Zahl).FirstOrDefault();
                if (frageZahlMitEinheit.AntwortZahlMitEinheit.Zahl != null)
                    wert = Convert.ToDouble(frageZahlMitEinheit.AntwortZahlMitEinheit.Zahl);
            }
            else if (_einfachfrageliste.Any(e => e is BT_FrageZahl))
            {
                // Plain number questions use the answer whose Zahl sorts lowest, so 3 and 12 give
                // 3.0. This is the opposite of the unit case.
                BT_FrageZahl frageZahl = _einfachfrageliste.OfType<BT_FrageZahl>().Where(e => e.AntwortZahl != null && e.AntwortZahl.Zahl != null).OrderBy(e => e.AntwortZahl.Zahl).FirstOrDefault();
                if (frageZahl != null)
                {
                    wert = Convert.ToDouble(frageZahl.AntwortZahl.Zahl);
                }    
            }
            // Without any usable number the property is set to 0, not left unchanged.
            _property.SetValue(xPzusSegment, wert, null);
        }

        /// <summary>
        /// Setzt einen string-Wert in der Eigenschaft des Segments
        /// </summary>
        /// <param name="_property">Eigenschaft auf der welcher der zu setzende Wert steht</param>
        /// <param name="_einfachfrageliste">Liste an Fragen</param>
        /// <param name="xPzusSegment">Segment im welcher der Wert gesetzt werden soll</param>
        private static void SetStringWert(PropertyInfo _property, List<BT_EinfacheFrage> _einfachfrageliste, BT_XPzus_Segment xPzusSegment)
        {
            string wert = null;
            // The last non-empty answer in list order wins across all question kinds. For example,
            // text "A", an empty text and a list entry "B" give "B".
            foreach (BT_EinfacheFrage einfacheFrage in _einfachfrageliste)
            {
                if (einfacheFrage is BT_FrageText)
                {
                    BT_FrageText fragetext = einfacheFrage as BT_FrageText;
                    if (fragetext.AntwortText != null && !string.IsNullOrEmpty(fragetext.AntwortText.Freitext))
                    {
                        wert = fragetext.AntwortText.Freitext;
                    }
                }
                else if (einfacheFrage is BT_FrageWertelisteMitID)
                {
                    BT_FrageWertelisteMitID wertelisteMitID = einfacheFrage as BT_FrageWertelisteMitID;
                    if (wertelisteMitID.AntwortWertelisteMitID != null && wertelisteMitID.AntwortWertelisteMitID.WertMitID.Count > 0)
                    {
                        // For list answers only the first chosen value is used.
                        wert = wertelisteMitID.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert;
                    }
                }
                else if (einfacheFrage is BT_FrageWerteliste)
                {
                    BT_FrageWerteliste wertelisteMitID = einfacheFrage as BT_FrageWerteliste;
                    if (wertelisteMitID.AntwortWerteliste != null && wertelisteMitID.AntwortWerteliste.Listeneintrag.Count > 0)
                    {
                        wert = wertelisteMitID.AntwortWerteliste.Listeneintrag.FirstOrDefault();
                    }
                }
            }
            // When no answer was found, the property keeps its previous value rather than being
            // cleared.
            if (!String.IsNullOrEmpty(wert))
                _property.SetValue(xPzusSegment, wert, null);
        }
        #endregion
    }
}
