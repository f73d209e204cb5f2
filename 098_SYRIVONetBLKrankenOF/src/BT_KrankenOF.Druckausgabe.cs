/*
 * Builds the print output for a health insurance offer or application through three entry points:
 * one for the user interface keyed by the calling tab, one for a reporting service keyed by an
 * entry string, and one for an electronic signature process. The two ErzeugeDruckausgabe overloads
 * first run the pre-print actions, remove the stored PDF and try a tariff check; the signature
 * method only calls an offer reset first. Each entry point then clears and refills
 * Daten.Dokumentanforderung through one of the Setze methods, because the print call that follows
 * works from that list. Messages are collected in Meldungen and FehlerMeldungen and, for the
 * interface callers, turned into BT_ErfassungsfeldInfo lists, with Meldungen emptied before
 * returning so the next call starts without old entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Reflection;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Business Logic Schicht für Kranken-Anträge.
    /// <para>Realisierung von BT_BL_Produkt, in dieser Schicht gelten die Oberflächenmethoden.</para>
    /// Die Schicht dient vorrangig zur Optimierung der Performance der Bedienoberfläche. Die Methoden können aber auch von anderen Clients, z.B. BiPRO benutzt werden.
    /// Grundätzlich sollen aber nur die projekt-quellenübergreifen Methoden implementiert werden.
    /// </summary>
	public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Druck für Kompass. Pro angefragtem Tarif wird das PDF-Dokument zwischengespeichert und nach Abarbeitung automatisch gelöscht.
        /// <para>Es wird kein Download ausgelöst, es wird immer nur ein PDF vorgehalten.</para>
        /// </summary>
        /// <param name="_zielPDF">Zielpfad für das Druckergebnis</param>
        /// <param name="_tabSchluessel">Aufrufendes Tab von der Oberfläche für die Belegart. Bei Angebot und Antrag unterschiedlich!</param>
        /// <returns>List IBT_Meldung</returns>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPDF, string _tabSchluessel = null)
        {
            // Pre-print actions run and the PDF held on TAA is removed before the tariff check, so
            // the output produced further down replaces it rather than sitting next to it.
            AktionenVorDruck();                                                 // Aktionen vor der Druckausgabe
            LoeschePdf(TAA);                            // Pdf aus der TANV löschen

            // The false flag is passed as is; whatever messages the check leaves in Meldungen are
            // filtered in the next step.
            PruefeErfassung(false);                     // Versuchen zu tarifieren, bevor gedruckt wird

            if (Meldungen != null)
            {
                // Only error messages are kept, so warnings and information from the tariff check
                // never stop printing; when Meldungen is null a new empty list is created so the
                // Clear calls further down always have a list to work on.
                Meldungen.RemoveAll(_meldung => _meldung.ArtID != BT_ST_Meldungsart.Fehler);
            }
            else Meldungen = new BT_List<IBT_Meldung>();

            // Any error left from the tariff check stops printing: the errors are converted to
            // field infos, Meldungen is emptied, and the converted list is returned without any
            // PDF being written.
            if (Meldungen.Count > 0)
            {
                BT_List<BT_ErfassungsfeldInfo> result = BT_BasisOF.MeldungInEfi(Meldungen);
                Meldungen.Clear();
                return result;
            }

            // FehlerMeldungen is checked separately from Meldungen; when it has entries the whole
            // page selection and printing are skipped and those entries are returned at the end of
            // the method.
            if (!FehlerMeldungen.Any())
            {
                // The tab key decides how the requested document list is rebuilt: "Ausgabe" and
                // "Abschluss" read the output scope chosen by the user, "Kompass" requests only
                // the table page, and any other key, null included, falls to the detailed offer.
                switch (_tabSchluessel)
                {
                    case "Ausgabe":
                        // When Create returns null, no branch below matches, and
                        // Dokumentanforderung is printed as it currently stands.
                        var objAusgabe = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);
                        // Every predefined scope clears the list before its Setze method fills it,
                        // so page requests from an earlier print are not mixed in; only the
                        // individual scope keeps the user's own list and merely reorders it.
                        if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel)
                        {
                            Daten.Dokumentanforderung.Clear();
                            SetzeKurzausgabeFuerAngebot();
                        }
                        else
                        {
                            if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.Schluessel)
                            {
                                Daten.Dokumentanforderung.Clear();
                                SetzeVollständigeSeitenauswahl();
                            }
                            else
                            {
                                if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.Schluessel)
                                {
                                    Daten.Dokumentanforderung.Clear();
                                    SetzeVerbraucherinformationenGemaessVVG();
                                }
                                else
                                {
                                    if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel)
                                    {
                                        Daten.Dokumentanforderung.Clear();
                                        SetzeAusgabeFuerAntrag();
                                    }
                                    else
                                    {
                                        if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntrag.Schluessel)
                                        {
                                            Daten.Dokumentanforderung.Clear();
                                            SetzeAusgabeAusfuehrlichesAngebotInklAntrag();
                                        }
                                        else
                                        {
                                            if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel)
                                            {
                                                Daten.Dokumentanforderung.Clear();
                                                SetzeAusgabeAusfuehrlichesAngebotInklAntragKundenUndVVGInformationen();
                                            }
                                            else
                                            {
                                                if (objAusgabe != null && objAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                                                {
                                                    // After sorting, pages whose DokumentID includes the
                                                    // AusgabeKompassTabelle ID are moved to the front
                                                    // while both groups keep their own order, for
                                                    // example [A, K1, B, K2] becomes [K1, K2, A, B].
                                                    IndividuelleSeitenauswahlSortieren();

                                                    //Wenn Kompass-Reiter in die Individuelle Auswahl gibt es je nach 
                                                    //eingestellter Sprache kompass_de, kompass_en oder kompass_fr
                                                    List<BT_Dokumentanforderung> dokumenteMitKompass = new List<BT_Dokumentanforderung>();
                                                    List<BT_Dokumentanforderung> dokumenteOhneKompass = new List<BT_Dokumentanforderung>();
                                                    foreach (var dok in Daten.Dokumentanforderung)
                                                    {
                                                        if (dok.DokumentID.Contains(BT_Enumerationen.SeitenID.AusgabeKompassTabelle.ToString()))
                                                        {
                                                            dokumenteMitKompass.Add(dok);
                                                        }
                                                        else
                                                        {
                                                            dokumenteOhneKompass.Add(dok);
                                                        }
                                                    }

                                                    //Es wurde eine Auswahl mit der Rangfolge getätigt
                                                    if (dokumenteMitKompass.Count > 0)
                                                    {
                                                        Daten.Dokumentanforderung.Clear();
                                                        Daten.Dokumentanforderung.AddRange(dokumenteMitKompass);
                                                        Daten.Dokumentanforderung.AddRange(dokumenteOhneKompass);
                                                    }
                                                }
                                            }                                            
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "Abschluss":
                        // The Abschluss tab reads its scope through CreateAbschluss and then tests
                        // the same scopes, in the same order and with the same clearing, as the
                        // Ausgabe tab.
                        var objAbschluss = BT_UmfangDerAusgabeReiterAusgabe.CreateAbschluss(Daten);
                        if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel)
                        {
                            Daten.Dokumentanforderung.Clear();
                            SetzeKurzausgabeFuerAngebot();
                        }
                        else
                        {
                            if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.Schluessel)
                            {
                                Daten.Dokumentanforderung.Clear();
                                SetzeVollständigeSeitenauswahl();
                            }
                            else
                            {
                                if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.Schluessel)
                                {
                                    Daten.Dokumentanforderung.Clear();
                                    SetzeVerbraucherinformationenGemaessVVG();
                                }
                                else
                                {
                                    if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel)
                                    {
                                        Daten.Dokumentanforderung.Clear();
                                        SetzeAusgabeFuerAntrag();
                                    }
                                    else
                                    {
                                        if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntrag.Schluessel)
                                        {
                                            Daten.Dokumentanforderung.Clear();
                                            SetzeAusgabeAusfuehrlichesAngebotInklAntrag();
                                        }
                                        else
                                        {
                                            if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel)
                                            {
                                                Daten.Dokumentanforderung.Clear();
                                                SetzeAusgabeAusfuehrlichesAngebotInklAntragKundenUndVVGInformationen();
                                            }
                                            else
                                            {
                                                if (objAbschluss != null && objAbschluss.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                                                {
                                                    IndividuelleSeitenauswahlSortieren();

                                                    //Wenn Kompass-Reiter in die Individuelle Auswahl gibt es je nach 
                                                    //eingestellter Sprache kompass_de, kompass_en oder kompass_fr
                                                    List<BT_Dokumentanforderung> dokumenteMitKompass = new List<BT_Dokumentanforderung>();
                                                    List<BT_Dokumentanforderung> dokumenteOhneKompass = new List<BT_Dokumentanforderung>();
                                                    foreach (var dok in Daten.Dokumentanforderung)
                                                    {
                                                        if (dok.DokumentID.Contains(BT_Enumerationen.SeitenID.AusgabeKompassTabelle.ToString()))
                                                        {
                                                            dokumenteMitKompass.Add(dok);
                                                        }
                                                        else
                                                        {
                                                            dokumenteOhneKompass.Add(dok);
                                                        }
                                                    }

                                                    //Es wurde eine Auswahl mit der Rangfolge getätigt
                                                    if (dokumenteMitKompass.Count > 0)
                                                    {
                                                        Daten.Dokumentanforderung.Clear();
                                                        Daten.Dokumentanforderung.AddRange(dokumenteMitKompass);
                                                        Daten.Dokumentanforderung.AddRange(dokumenteOhneKompass);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Only when CreateAbschluss gives no scope is the separate Abschluss scope
                        // read; of its options, two lead to an issue copy for one side or for the
                        // Vertragspartner, and any other value leaves the list untouched.
                        if (objAbschluss == null)
                        {
                            var abschluss = BT_UmfangDerAusgabeReiterAbschluss.Create(Daten);
                            if (abschluss != null && abschluss.Schluessel == BT_UmfangDerAusgabeReiterAbschluss.NUERNBERGER.Schluessel)
                            {
                                Daten.Dokumentanforderung.Clear();
                                SetzeAusgabeAusfertigungFuerEvrador();
                            }
                            else
                            {
                                if (abschluss != null && abschluss.Schluessel == BT_UmfangDerAusgabeReiterAbschluss.Vertragspartner.Schluessel)
                                {
                                    Daten.Dokumentanforderung.Clear();
                                    SetzeAusgabeAusfertigungFuerVertragspartner();
                                }
                            }
                        }

                        // For anything other than a customer calculator whose closing document
                        // selection contains "Antrag", a risk check runs on a new
                        // BT_BLAntragKrankenOF built from the same Daten and user; any exception
                        // it throws is caught and dropped, so printing goes on either way.
                        if (!Antrag.IstKundenrechner() && Antrag.DokumentenauswahlAbschluss.Contains("Antrag"))
                        {
                            try
                            {
                                new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer).RisikoPruefung(
                                    true,
                                    AktuellerBenutzer,
                                    false,
                                    false,
                                    true,
                                    false,
                                    false
                                );
                            }
                            catch (Exception) {}
                        }
                        break;
                    // The list is reduced to the single AusgabeKompassTabelle entry, with the two
                    // flags passed as given.
                    case "Kompass":
                        Daten.Dokumentanforderung.Clear();
                        SetSeitenAuswahlEintrag("AusgabeKompassTabelle", true, false);
                        break;
                    default:
                        Daten.Dokumentanforderung.Clear();
                        SetzeAusgabeAusfuehrlichesAngebot();
                        break;
                }

                // Customer calculators leave here through their own print routine, called with an
                // empty second argument, and skip the PDF creation below.
                if (Antrag.IstKundenrechner())
                    return ErzeugeKundenrechnerDruckausgabe(_zielPDF, "");

                // If any returned message is an error or an information, the method returns null
                // instead of a list and leaves Meldungen as it is, so callers must handle a null
                // result; otherwise the remaining messages, such as warnings, are converted and
                // returned.
                var meldungen = ErzeugeDruckAusgabeAlsPdf(_zielPDF, true).ToList();
                if (meldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Fehler || _meldung.ArtID == BT_ST_Meldungsart.Information)))
                {
                    return null;
                }
                BT_List<BT_ErfassungsfeldInfo> result = BT_BasisOF.MeldungInEfi(meldungen);
                Meldungen.Clear();
                return result;

            }

            // Reached only when FehlerMeldungen had entries at the start of the switch test; those
            // are converted and returned, and no PDF is created.
            BT_List<BT_ErfassungsfeldInfo> result2 = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
            Meldungen.Clear();
            return result2;

        }

        /// <summary>
        /// Erzeugen des Druckausgabe-Dokuments (PDF, XML oder TXT). Benutzt für Reporting-Service.
        /// </summary>
        /// <param name="_daten">Datenobjekt</param>
        /// <param name="_eintrag">Reiter in der Oberfläche: Angebot, AntragVVGAbschluss, Antrag, Abschluss, MELTENEX. Wenn kein Eintrag angegeben, 
        /// Dann Dokumente laut Belegart ausgeben (würde normalerweise aber nicht passieren).</param>
        /// <returns>Statusstring</returns>
        public string ErzeugeDruckausgabe(BT_Geschaeftsvorgang _daten, string _eintrag)
        {
            // Same preparation as the interface overload, but the PDF removal works on _daten cast
            // with as, so a value that is not a BT_TAA is passed on as null.
            AktionenVorDruck();              // Aktionen vor der Druckausgabe
            LoeschePdf(_daten as BT_TAA);    // Pdf aus der TANV löschen

            // Versuchen zu tarifieren, bevor gedruckt wird
            PruefeErfassung(false);

            #region Seiten/Texte übergeben
            // Entry mapping: "Angebot" gives the short offer without a table of contents,
            // "AntragVVG" the full page selection, "Antrag" the PC application output, "MELTENEX"
            // the consumer information, and any other value, null included, the issue copy for the
            // Vertragspartner.
            switch (_eintrag)
            {
                case "Angebot":
                    _daten.Dokumentanforderung.Clear();
                    SetzeKurzausgabeFuerAngebotOhneInhaltsverzeichnis();
                    break;

                case "AntragVVG":
                    Daten.Dokumentanforderung.Clear();
                    SetzeVollständigeSeitenauswahl();
                    break;

                case "Antrag":
                    Daten.Dokumentanforderung.Clear();
                    SetzeAusgabePcAntrag();
                    break;

                case "MELTENEX":
                    Daten.Dokumentanforderung.Clear();
                    SetzeVerbraucherinformationenGemaessVVG();
                    break;
                default:
                    Daten.Dokumentanforderung.Clear();
                    SetzeAusgabeAusfertigungFuerVertragspartner();
                    break;
            }

            // Data that is not a BT_TAA raises an exception here, after the page selection above
            // has already been made.
            if (!(_daten is BT_TAA))
            {
                throw new Exception("Fehler in ErzeugeDruckausgabe: _daten konnte nicht in BT_TAA konvertiert werden.");
            }

            //DokID
            var taa = _daten as BT_TAA;
            // Without a sales product the Dravilin removal and the ID assignment are skipped, but
            // printing still goes ahead.
            var kPro = taa.Verkaufsprodukt.FirstOrDefault();
            if (kPro != null)
            {
                List<BT_KrankenProdukt> kKP = kPro.Produkt.OfType<BT_KrankenProdukt>().ToList();

                // Dravilin pages are taken out of the requested documents before product and file
                // IDs are assigned, so they are never part of this output.
                _daten.Dokumentanforderung.RemoveAll(_dok => _dok.DokumentID.Any(_id => _id == BT_Enumerationen.SeitenID.Dravilin.ToString()));

                // Every remaining page request gets the ID of the first KrankenProdukt of the
                // first sales product, when there is one, and a fresh GUID as DateiID, so no two
                // requests share a file ID.
                foreach (var dok in _daten.Dokumentanforderung)
                {
                    //KrankenProdukt ist typisch
                    if (kKP != null)
                    {
                        var kp = kKP.FirstOrDefault();
                        if (kp != null)
                        {
                            dok.ProduktID = kp.ID;
                        }
                    }

                    dok.DateiID = Guid.NewGuid().ToString();
                }
            }
            #endregion Seiten/Texte übergeben

            string ausgabepfad = Assembly.GetExecutingAssembly().CodeBase;
            ausgabepfad = ausgabepfad.Replace("file:///", ""); //entfernen von  einem ungültigen Pfad-teil (file:///)
            ausgabepfad = Path.GetDirectoryName(ausgabepfad);
            // GetDirectoryName gives null for a root path; the method then returns an empty string
            // without printing anything.
            if (ausgabepfad == null) return string.Empty;
            ausgabepfad = Directory.GetParent(ausgabepfad) + "\\"; //.netVerzeichnis
            ausgabepfad = Directory.GetParent(ausgabepfad) + "\\Download";
            if (!Directory.Exists(ausgabepfad))
                Directory.CreateDirectory(ausgabepfad);
            // The file name is the current short date with every character that is invalid in file
            // names used as a split point and replaced by a dash, followed by "test.pdf"; for
            // example, a date written as a/b/c gives a-b-ctest.pdf.
            ausgabepfad = Path.Combine(ausgabepfad, string.Join("-", DateTime.Now.ToShortDateString().Split(Path.GetInvalidFileNameChars())) + "test.pdf");

            // Any message at all, whatever its type, ends the method with the text of the first
            // message and no file attached; an empty string is therefore the only sign of success.
            var meldungen = DruckeMitMeldungen(ausgabepfad, true).ToList();
            if (meldungen.Any())
            {
                IBT_Meldung _fehlerMeldung = meldungen.FirstOrDefault();
                if (_fehlerMeldung != null)
                {
                    return _fehlerMeldung.Text;
                }
            }

            // The printed file is read back in full into a new BT_Datei with its own GUID, PDF
            // type, no compression and the current time, and is attached to the TAA; the file on
            // disk is not removed here.
            var file = new BT_Datei
            {
                DateiID = Guid.NewGuid().ToString(),
                Dateiname = Path.GetFileName(ausgabepfad),
                Dateityp = BT_ST_Dateityp.pdf,
                DokumentartID = new BT_List<BT_ST_DokumentartID> { BT_ST_DokumentartID.ausfullbanterForm },
                Komprimierungstyp = BT_ST_Komprimierungstyp.unkomprimiert,
                Erstelldatum_DateTime = DateTime.Now,
                Daten = File.ReadAllBytes(ausgabepfad)
            };

            taa.Datei.Add(file);

            // An empty string tells the reporting caller that the PDF was created and attached.
            return string.Empty;
        }

        /// <summary>
        /// Ausdruck für Doctuma.
        /// </summary>
        /// <param name="_zielPDF">Zielpfad der Ausgabe PDF</param>
        /// <returns>Meldungsliste</returns>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string _zielPDF)
        {
            // Unlike the two overloads, no pre-print actions and no tariff check run here; the
            // decision below depends on FehlerMeldungen as it stands after this reset call.
            BT_BasisOF.AngebotVerschluesselnFuerAntragUndAbschlussZuruecksetzen(Antrag);

            if (!FehlerMeldungen.Any())
            {
                // The signature procedure and the electronic signature type are set on the
                // application before the page list is cleared and filled with the PC application
                // output, so the print already carries the signature settings.
                SetUnterschriftsverfahrenZentator();
                Antrag.ElektronischeUnterschriftArt = SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ElektronischeUnterschriftArt.Doctuma;

                Daten.Dokumentanforderung.Clear();
                SetzeAusgabePcAntrag();

                // Printing goes through Drucke; as in the interface overload, any error or
                // information message makes the method return null instead of a list.
                var meldungen = Drucke(_zielPDF, true).ToList();

                if (meldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Fehler || _meldung.ArtID == BT_ST_Meldungsart.Information)))
                {
                    return null;
                }

                BT_List<BT_ErfassungsfeldInfo> result = BT_BasisOF.MeldungInEfi(meldungen);
                Meldungen.Clear();
                return result;
            }

            // When FehlerMeldungen has entries, they are not returned themselves; a single error
            // built from the FehlerUnterschreiben resource, with an empty string for its
            // placeholder, is added, and then Meldungen is converted, emptied and returned.
            var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                BT_ST_Meldung.ProduktNichtZulaessig_Basis,
                string.Format(SYRIVO.Net.BL.Basis.Properties.Resource.FehlerUnterschreiben, ""));
            MeldungHinzufuegen(meldung);

            BT_List<BT_ErfassungsfeldInfo> result2 = BT_BasisOF.MeldungInEfi(Meldungen);
            Meldungen.Clear();
            return result2;
        }
    }
}
