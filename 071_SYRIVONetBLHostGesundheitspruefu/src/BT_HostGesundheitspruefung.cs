/*
 * Loads a health insurance application that a host system sends as XML, runs the health risk check
 * on it, shows the matching entry fields, prints the result and writes it back into the host XML.
 * The XML constructor stores the input string and keeps a base64 copy on the application.
 * LadeDaten then turns the Partner and Vertrag nodes into persons, products and tariffs, and
 * throws on any child element that is not in the handled name lists. GetTabErfassungsfeld builds
 * the "Gesundheit" tab with header fields and two buttons. SetWert records a pressed button as a
 * marker in AnzahlPruefungen of the health check, and the next field build reads that marker to
 * recalculate and, for the send button, to append the host XML with results. Printing and the mail
 * attachment both run the risk check first and refuse to print when no result text exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Mail;
using System.Xml;
using System.Xml.Linq;

using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenToHost;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.HostGesundheitspruefung
{
    /// <summary>
    /// Works on state inherited from BT_KrankenOF (Daten, Antrag, TAA, Meldungen,
    /// AktuellerBenutzer, Berechne). Several helper objects copy their Daten back into this
    /// instance after they run, so the order of those assignments decides which data object later
    /// steps see.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Wegen Umbau nach Freigabe"), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Wegen Umbau nach Freigabe")]
    public class BT_HostGesundheitspruefung : BT_KrankenOF
    {
        /// <summary>
        /// The id is not read. The result is a pair of two new empty lists, so this class yields no
        /// screen output objects or fields here.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string id)
        {
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), new List<BT_ErfassungsfeldInfo>());
        }

        /// <summary>
        /// RisikoPruefung wird von Schnittstelle.Kommunikation-OP_Pruefe aufgerufen. Deswegen bleibt die Signatur unverändert, wertet aber <see cref="abschlussTab" /> nicht aus
        /// </summary>
        public List<BT_AusgabeObjekt> RisikoPruefung(bool abschlussTab)
        {
            return RisikoPruefung();
        }

        /// <summary>
        /// Runs the risk check on a new BT_BLAntragKrankenOF built over the current Daten and user.
        /// Output objects are collected only when that check returns true. The helper's Daten is
        /// taken over in both cases.
        /// </summary>
        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            var gefundeneFehlerUndMeldungen = new List<BT_AusgabeObjekt>();
            try
            {
                BT_BLAntragKrankenOF blAntrag = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                // When the check returns false, the method returns an empty list and skips both
                // Berechne and the output build.
                if (blAntrag.RisikoPruefung(true, AktuellerBenutzer))
                {
                    // nach der Prüfung erneut berechnen, damit die pruefungsrelevanten Daten mit den Prüfergebnissen übereinstimmen
                    Berechne();
                    try
                    {
                        gefundeneFehlerUndMeldungen.AddRange(blAntrag.ErzeugeAusgabeRisikopruefung());
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // Reassigns Daten from the helper, so whatever data object the helper holds after
                // the check becomes this instance's data for all later calls.
                Daten = blAntrag.Daten;

                return gefundeneFehlerUndMeldungen;
            }
            catch (Exception ex)
            {
                // Every failure inside the block, including failures from Berechne and the output
                // build, reaches the caller as one BT_Exception. Its text carries only the
                // original message in parentheses.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler bei der Gesundheitsprüfung(" + ex.Message + ")"));
            }
        }

        public override string CalneDexDateiname
        {
            // Derived from ZielPdfDateiname, whose getter creates a new GUID, so two reads of this
            // property give two different names.
            get { return BT_AllgemeineFunktionen.DateinameFuerBTnetdateiAnpassen(ZielPdfDateiname); }
        }

        public override string ZielPdfDateiname
        {
            get
            {
                // Each read builds a fresh name from the prefix, a new GUID and ".pdf". A caller
                // that needs the same file twice, as GetMailAttachments does, must read this once
                // and keep the value.
                var sPdfName = "Ergebnis_Host_Gesundheitsprüfung_";

                // neuer Dateiname
                sPdfName = sPdfName + Guid.NewGuid() + ".pdf";
                
                sPdfName = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(sPdfName);
                
                // If conforming the name leaves nothing usable, a "tmp_" + GUID + ".pdf" name is
                // used instead, so the getter never returns blank.
                if (string.IsNullOrWhiteSpace(sPdfName))
                {
                    sPdfName = @"tmp_" + Guid.NewGuid() + ".pdf";
                }

                return sPdfName;
            }
        }

        /// <summary> Pr1ft den Antrag (Risikopr1fung) und druckt anschließen das Prf1fungsergebnis </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdf, string tabSchluessel = null)
        {
            // Messages from earlier calls are cleared first, so every list returned below holds
            // only what this run produced.
            Meldungen.Clear();

            BT_BLAntragKranken antragKrankBal = new BT_BLAntragKranken(Daten);
            // The boolean result of the check is ignored. Whether printing may go on is decided
            // below by looking for a stored result text instead.
            antragKrankBal.RisikoPruefung(true, AktuellerBenutzer);
            Daten = antragKrankBal.Daten;

            // Recalculates after taking over the checked data, so the printed figures match the
            // state the check left behind.
            Berechne();

            // Prüfergebnis vorhanden?
            var pruefung = BT_BLAntragKranken.SucheAntragspruefung(Antrag, BT_ST_ArtAntragspruefung.Gesundheit);

            // Printing needs a health check whose first result has a text. That text is base64
            // UTF-8. If it decodes to an empty string, or there is no check or result at all, the
            // same "run the risk check first" error goes back as field infos and nothing is
            // printed.
            if (pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0 && pruefung.Pruefergebnis[0].Ergebnistext != null)
            {
                byte[] bDozErgebnis = Convert.FromBase64String(pruefung.Pruefergebnis[0].Ergebnistext);
                var sText = System.Text.Encoding.UTF8.GetString(bDozErgebnis);

                if (sText == "")
                {
                    Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Bitte führen Sie zunächst die Risikoprüfung aus!"));

                    return BT_BasisOF.MeldungInEfi(Meldungen);
                }
            }
            else
            {
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Bitte führen Sie zunächst die Risikoprüfung aus!"));

                return BT_BasisOF.MeldungInEfi(Meldungen);
            }

            // Anhang löschen, da hier alle Dokumentanforderungen zusammen erstellt werden
            BT_Basis.LoeschePdf(Daten as BT_Antrag);

            // Alle Meldungen außer Fehlermeldungen löschen
            if (Meldungen != null)
            {
                // Only error messages survive this step. Hints and warnings from the check do not
                // by themselves stop printing.
                Meldungen.RemoveAll(meldung => meldung.ArtID != BT_ST_Meldungsart.Fehler);
            }

            var erfassungsfelder = Meldungen;
            // Any remaining error message stops the run: the errors are converted to field infos,
            // Meldungen is emptied and no PDF is produced.
            if (erfassungsfelder != null && erfassungsfelder.Count > 0)
            {
                var unterbreiteteErfassungsfelder = BT_BasisOF.MeldungInEfi(erfassungsfelder);
                Meldungen.Clear();
                return unterbreiteteErfassungsfelder;
            }

            // FehlerMeldungen is inherited. Printing happens only when it holds no entries, and
            // otherwise those errors are returned after the final else path.
            if (!FehlerMeldungen.Any())
            {
                BT_Antrag antrag = Daten as BT_Antrag;
            
                if (antrag != null)
                {
                    // All existing document requests are replaced by exactly one for this page. It
                    // is created as a hint document for the first sale product, then its first
                    // ArtID is switched to Police and its source is set to Datensatz.
                    antrag.Dokumentanforderung.Clear();
                    var dokAnf = BT_Basis.ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Hinweis, BT_Enumerationen.SeitenID.HostGesundheitspruefung.ToString(), antrag.Verkaufsprodukt.FirstOrDefault());
                    dokAnf.ArtID[0] = BT_ST_DokumentartID.Police;
                    dokAnf.Dokumentquelle = BT_ST_Dokumentquelle.Datensatz;
                    antrag.Dokumentanforderung.Add(dokAnf);
                }
                var ergebnisMeldungen = DruckeMitMeldungen(zielPdf).ToList();
                // The print's messages are returned only if at least one is an error or a hint. A
                // null return therefore means the PDF was written without such messages.
                if (ergebnisMeldungen.Any(meldung => meldung != null && (meldung.ArtID == BT_ST_Meldungsart.Fehler || meldung.ArtID == BT_ST_Meldungsart.Hinweis)))
                {
                    var unterbreiteteErfassungsfelder = BT_BasisOF.MeldungInEfi(ergebnisMeldungen);
                    Meldungen.Clear();
                    return unterbreiteteErfassungsfelder;
                }
                return null;
            }

            // Reached only when FehlerMeldungen is not empty. Those errors are returned, and
            // Meldungen is cleared as on every other return path here.
            var fehlerMeldungen = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
            Meldungen.Clear();
            return fehlerMeldungen;
        }

        public virtual IEnumerable<IBT_Meldung> DruckeMitMeldungen(string zielPdfPfad, bool mitFusszeile = true)
        {
            // Forwards unchanged to Drucke, which lets subclasses override either step.
            return Drucke(zielPdfPfad, mitFusszeile);
        }

        /// <summary>
        /// Druckt den <see cref="BT_Antrag"/>
        /// </summary>
        /// <param name="zielPdfPfad">Ziel-PDF</param>
        /// <param name="mitFusszeile">Soll beim Druck eine Fusszeile mitgedruckt werden?</param>
        /// <returns>Meldungsliste</returns>
        public virtual IEnumerable<IBT_Meldung> Drucke(string zielPdfPfad, bool mitFusszeile = true)
        {
            // Printing always uses the Krankenhauspraeferenz module, both for the layout and for
            // the module name of the CalneDex file.
            var tmpModul = Modul.KV_HostGesundheit;
            // The module passed is KV_HostGesundheit, used both for the print control and for the
            // CalneDex module name. The application is serialized to a byte array and handed to
            // the print along with the target path.
            return new BT_Druckausgabesteuerung(Daten, AktuellerBenutzer)
            {
                Sparte = Sparten.KV,
                Modul = tmpModul,
                FußzeileErstellen = mitFusszeile
            }.Drucke(zielPdfPfad, true, SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.ToByteArray(Daten as BT_Antrag), BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(tmpModul));
        }

        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            try
            {
                // "Gesundheit" is the only tab key this class knows. Its children are built with
                // the given pruefen flag.
                if (tabSchluessel == "Gesundheit")
                {
                    return new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = tabSchluessel,
                        AnzeigeText = "Gesundheit",
                        KindInfos = GetGesundheitErfassungsfelder(pruefen)
                    };
                }
                else
                {
                    // Any other key throws. The catch below logs it with the service log area and
                    // rethrows it unchanged.
                    throw new Exception("Fehler in GetTabErfassungsfeld: Schlüssel " + tabSchluessel + "nicht bekannt.");
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Service, ex);
                throw;
            }
        }
        
        /// <summary>
        /// Erstellt die Eingabefelder für die Gesundheitsprüfung aus den Host-Antragsdaten und der Tarifierung.
        /// </summary>
        /// <param name="pruefen">Bei der Vorschau wird keine Prüfung ausgelöst, hier aber schon.</param>
        private List<BT_ErfassungsfeldInfo> GetGesundheitErfassungsfelder(bool pruefen = false)
        {
            // Builds the tab content in layers. First the helper's generated health fields, then
            // contract and person fields placed in front of them, then the preview and send
            // buttons. Only the button part reads or changes the check marker in AnzahlPruefungen.
            // Any failure becomes a warning group instead of an exception.
            var erfassungsfelder = new List<BT_ErfassungsfeldInfo>();

            try
            {
                BT_BLAntragKrankenOF antragKrankBal = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);

                #region Daten aus Host-Antrag und Tarifierungsschnittstelle

                try
                {
                    // Hier wird alles generiert.
                    erfassungsfelder.AddRange(antragKrankBal.GetGesundheitErfassungsfelder(true, false));

                    #region Erweiterung Name/Nachname

                    var miniBal = new BT_BasisOF(Daten);
                    // The contract and person fields are added only when a customer can be found.
                    // Otherwise the group holds just the generated fields.
                    var kunde = getKunde();
                    if (kunde != null)
                    {
                        // Every insert below goes to position 0, so the final order is the reverse
                        // of the code order: Vertrag header, Versicherungsschein-Nr., Vorname,
                        // Nachname, Gesundheit header, then the generated fields.
                        BT_ErfassungsfeldInfo kopfInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("Gesundheit", "Gesundheitsangaben");
                        kopfInfo.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                        kopfInfo.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                        erfassungsfelder[0].KindInfos.Insert(0, kopfInfo);

                        var NameInfo = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
                        NameInfo.AddKennzeichen(BT_Kennzeichen.Enabled);
                        // The surname is filled from the customer. If it stays null or empty, the
                        // fixed "not yet delivered" text is shown instead.
                        miniBal.GetWertOderStandardPerson(NameInfo, kunde);
                        if (NameInfo.Wert == null || NameInfo.WertText() == "")
                        {
                            NameInfo.Wert = "< wird noch nicht geliefert >";
                        }
                        erfassungsfelder[0].KindInfos.Insert(0, NameInfo);

                        var VornameInfo = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
                        VornameInfo.AddKennzeichen(BT_Kennzeichen.Enabled);

                        if (VornameInfo.Wert == null || VornameInfo.WertText() == "")
                        {
                            VornameInfo.Wert = "< wird noch nicht geliefert >";
                        }
                        miniBal.GetWertOderStandardPerson(VornameInfo, kunde);
                        erfassungsfelder[0].KindInfos.Insert(0, VornameInfo);

                        var vertrInfo = BT_ErfassungsfeldFabrik.InfoString("Versicherungsnummer", "Versicherungsschein-Nr.");
                        vertrInfo.AddKennzeichen(BT_Kennzeichen.Enabled);
                        
                        // The policy number comes from the contract number that LadeVertrag set
                        // from the VSNR element. Without one, the placeholder text is shown.
                        if (Antrag.Vertragsnummer != null && Antrag.Vertragsnummer.Versicherungsscheinnummer != null)
                        {
                            vertrInfo.Wert = Antrag.Vertragsnummer.Versicherungsscheinnummer;
                        }
                        else
                        {
                            vertrInfo.Wert = "< wird noch nicht geliefert >";
                        }

                        erfassungsfelder[0].KindInfos.Insert(0, vertrInfo);

                        BT_ErfassungsfeldInfo vertragsKopfInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("Vertrag", "Vertrag und versicherte Person");
                        vertragsKopfInfo.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                        vertragsKopfInfo.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                        erfassungsfelder[0].KindInfos.Insert(0, vertragsKopfInfo);

                    }
                    #endregion
                }
                catch (Exception)
                {
                    // Any failure while generating or extending the fields is replaced by one
                    // generic message. The outer catch turns that message into a warning group.
                    throw new Exception("Fehler beim Abrufen der Felder für die Gesundheitsprüfung.");
                }

                #endregion
 
                // Takes over the helper's Daten before the check entry is searched, so a check the
                // helper created or changed is found below.
                Daten = antragKrankBal.Daten;
                
                #region Button Prüfung drucken erzeugen (ButtonDrucken)

                var pruefung = BT_BLAntragKranken.SucheAntragspruefung(Daten as BT_Antrag, BT_ST_ArtAntragspruefung.Gesundheit);
                // A health check entry is created and attached when none exists. SetWert only
                // writes its marker into an existing check, so without this the button press would
                // have nowhere to be recorded.
                if (pruefung == null)
                {
                    pruefung = new BT_Antragspruefung { ArtID = BT_ST_ArtAntragspruefung.Gesundheit };
                    var antrag = Daten as BT_Antrag;
                    if (antrag != null)
                    {
                        antrag.ZusaetzlicheAntragsdaten.Add(pruefung);
                    }
                }

                var button = BT_ErfassungsfeldFabrik.InfoBool("ButtonDrucken", "Vorschau");
                button.Typ = BT_Typ.ButtonDrucken;
                button.Wert = false;
                button.AddKennzeichen(BT_Kennzeichen.Enabled);

                // Bereits ein Ergebnis eingegeben?
                if (pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0 && pruefung.Pruefergebnis[0].Ergebnistext != null && pruefung.AnzahlPruefungen != 998)
                {
                    if (pruefung.AnzahlPruefungen == 999)
                    {
                        Berechne();
                        antragKrankBal.Daten = Daten;
                    }
                }
                else
                {
                    // Without a result text, the preview button is shown but cannot be set.
                    button.AddNurAnzeigeUndKeinSetter();
                }


                // Both buttons go to the front of the child list of the group's last entry. That
                // entry is the last generated field, because all the header inserts above went to
                // the front.
                erfassungsfelder[0].KindInfos[erfassungsfelder[0].KindInfos.Count - 1].KindInfos.Insert(0, button);

                #endregion

                #region Button Prüfergebnis senden erzeugen (ButtonHostDatenSchreiben)

                var button2 = BT_ErfassungsfeldFabrik.InfoBool("ButtonHostDatenSchreiben", "Host-Daten schreiben");
                // The data pair ID = "PrüfergebnisSenden" is sent with the button. UpdateNoetig
                // asks the surface to send the value back so SetWert can see the press.
                button2.DatenPaare = new List<BT_AuswahlEintrag<string>>()
                {
                    new BT_AuswahlEintrag<string>() { Schluessel = "ID", Wert = "PrüfergebnisSenden", }
                };
                button2.Wert = false;
                button2.Typ = BT_Typ.ButtonSenden;
                button2.UpdateNoetig = true;

                // Prüfergebnis vorhanden?
                pruefung = BT_BLAntragKranken.SucheAntragspruefung(Antrag, BT_ST_ArtAntragspruefung.Gesamt) ?? BT_BLAntragKranken.SucheAntragspruefung(Antrag, BT_ST_ArtAntragspruefung.Gesundheit);

                // The overall check is preferred, and the health check is used only when no
                // overall check exists.
                var ergebnisVorhanden = pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0 && pruefung.Pruefergebnis[0].Ergebnistext != null;
                // Marker 999 (print pressed) or 1111 (send pressed) combined with a result text
                // leads to a recalculation. Only 1111 also attaches the host XML output under
                // "KV_XMLAusgang".
                if (ergebnisVorhanden && (pruefung.AnzahlPruefungen == 999 || pruefung.AnzahlPruefungen == 1111))
                {
                    Berechne();

                    if (pruefung.AnzahlPruefungen == 1111)
                    {
                        erfassungsfelder[0].AddDatenPaar("KV_XMLAusgang", SchreibePruefergebnisseInSchnittstelle());
                    }
                    antragKrankBal.Daten = Daten;
                }
                else
                {
                    // Without a result text the send button is display only. With a result text
                    // but no matching marker, it stays usable.
                    if (!ergebnisVorhanden)
                    {
                        button2.AddNurAnzeigeUndKeinSetter();
                    }

                    // When the generated fields say no health questions are needed, the risk check
                    // runs right away and the host XML output is attached without waiting for a
                    // button press.
                    if (erfassungsfelder[0].KindInfos.Any(k => k.Schluessel == "KeineGesundheitsfragenNoetig"))
                    {
                        var miniAntrag = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                        if (miniAntrag.RisikoPruefung(true, AktuellerBenutzer))
                        {
                            Berechne();
                        }

                        Daten = miniAntrag.Daten;
                        erfassungsfelder[0].AddDatenPaar("KV_XMLAusgang", SchreibePruefergebnisseInSchnittstelle());
                    }
                }

                // Inserted at position 0 after the preview button, so the send button comes before
                // the preview button in the same child list.
                erfassungsfelder[0].KindInfos[erfassungsfelder[0].KindInfos.Count - 1].KindInfos.Insert(0, button2);

                #endregion
            }
            catch (Exception ex)
            {
                // On any error, a warning group with the exception message is added after whatever
                // fields were built before the failure.
                var info = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragGesundheit", "Gesundheit");
                info.AddKennzeichen(BT_Kennzeichen.Information);

                info.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, ex.Message));

                erfassungsfelder.Add(info);
            }

            // The developer button row is appended last, and only for users who hold the
            // EntwicklerSicht right.
            var debug = GetDebugButtonsFuerAngebotsseite();
            if (debug != null)
            {
                erfassungsfelder.Add(debug);
            }
            return erfassungsfelder;
        }
        
        private BT_ErfassungsfeldInfo GetDebugButtonsFuerAngebotsseite()
        {
            // Returns null for users without the right or without a user object, so callers must
            // check for null before adding the group.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
                gruppe.Typ = BT_Typ.ButtonZeile;

                GetDebugButtonsOhneMitErgebnissen(gruppe);

                // The button carries the data pair key BiproFuerDruck with an empty value. Its key
                // and label are used as they stand.
                var buttonBiProFuerDruck = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROFuerDruck", "BiPRO für Druck");
                buttonBiProFuerDruck.Wert = false;
                buttonBiProFuerDruck.Typ = BT_Typ.Button;
                buttonBiProFuerDruck.AddDatenPaar("BiproFuerDruck", "");
                gruppe.Add(buttonBiProFuerDruck);
                return gruppe;
            }
            return null;
        }

        private static void GetDebugButtonsOhneMitErgebnissen(BT_ErfassungsfeldInfo gruppe)
        {
            // Adds two plain buttons to the given group, each with an empty data pair value under
            // its own key. The group is changed in place.
            var buttonBiProOhneErgebnisse = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROOhneErgebnisse", "BiPRO ohne Ergebnisse");
            buttonBiProOhneErgebnisse.Typ = BT_Typ.Button;
            buttonBiProOhneErgebnisse.Wert = false;
            buttonBiProOhneErgebnisse.AddDatenPaar("BiproOhneErgebnisse", "");
            gruppe.Add(buttonBiProOhneErgebnisse);

            var buttonBiProMitErgebnissen = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROMitErgebnissen", "BiPRO mit Ergebnissen");
            buttonBiProMitErgebnissen.Typ = BT_Typ.Button;
            buttonBiProMitErgebnissen.Wert = false;
            buttonBiProMitErgebnissen.AddDatenPaar("BiproMitErgebnissen", "");
            gruppe.Add(buttonBiProMitErgebnissen);
        }

        /// <summary>
        /// Only entries keyed "Gesundheit" are handled. The button markers are written into the
        /// health check before the fields go to the helper's SetWert, and the helper's Daten
        /// becomes this instance's data at the end.
        /// </summary>
        public void SetWert(List<BT_ErfassungsfeldInfo> liste)
        {
            var blAntrag = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
            foreach (var info in liste)
            {
                if (info.Schluessel == "Gesundheit")
                {
                    #region Daten für die Gesundheitsprüfung pfelgen

                    // Looks for the button row among the children of the first child. When no such
                    // row exists there, no marker is written and only the field values are taken
                    // over.
                    var infoGruppeButton = info.KindInfos[0].KindInfos.FirstOrDefault(k => k.Schluessel == "GruppeButtonZeile");
                    if (infoGruppeButton != null)
                    {
                        foreach (var button in infoGruppeButton.KindInfos)
                        {
                            // No check is created here. Without an existing health check, a button
                            // press leaves no marker behind.
                            var pruefung = BT_BLAntragKranken.SucheAntragspruefung(Daten as BT_Antrag, BT_ST_ArtAntragspruefung.Gesundheit);
                            if (pruefung != null)
                            {
                                if (button.Schluessel == "ButtonDrucken" && button.BesitztKennzeichen(BT_Kennzeichen.Aktualisiert))
                                {
                                    // 999 marks a print request and 1111 a send request. If both
                                    // buttons are flagged as updated, the one processed last in
                                    // the list wins, because both write the same field.
                                    pruefung.AnzahlPruefungen = 999;
                                }

                                if (button.Schluessel == "ButtonHostDatenSchreiben" && button.BesitztKennzeichen(BT_Kennzeichen.Aktualisiert))
                                {
                                    pruefung.AnzahlPruefungen = 1111;
                                }
                            }
                        }
                    }

                    #endregion

                    blAntrag.SetWert(info.KindInfos);
                }
            }
            Daten = blAntrag.Daten;
        }

        /// <summary>
        /// Holds the host XML that arrived through Initialisiere. SchreibeErgebnisse rebuilds it
        /// from the base64 copy on the application when it is null.
        /// </summary>
        private string XmlEingang { get; set; }

        /// <summary>
        /// Starts with an empty application and sets the module name on it. The log's application
        /// name follows that module name.
        /// </summary>
        public BT_HostGesundheitspruefung()
            : base(new BT_Antrag())
        {
            Daten.Modulname = Modul.KV_HostGesundheit.ToString();
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// Sets the module name on the passed object itself, so the caller's object is changed as
        /// well.
        /// </summary>
        public BT_HostGesundheitspruefung(BT_TAA taa)
            : base(taa)
        {
            taa.Modulname = Modul.KV_HostGesundheit.ToString();
            Log4BT.Applikation = taa.Modulname;
        }

        public BT_HostGesundheitspruefung(string xml)
        {
            // Daten is replaced with a new application before the XML is read, so LadeDaten fills
            // a clean object.
            Daten = new BT_Antrag() { Modulname = Modul.KV_HostGesundheit.ToString() };
            Log4BT.Applikation = Daten.Modulname;
            Initialisiere(xml);
        }

        /// <summary>
        /// Stores the XML in two places: in XmlEingang and as base64 UTF-8 in
        /// SonstigeUebergabeform, which lets SchreibeErgebnisse restore it later. A load failure is
        /// logged, added to Meldungen with its inner message, and rethrown.
        /// </summary>
        public void Initialisiere(string xml)
        {
            XmlEingang = xml;

            var daten = Daten as BT_Antrag;
            if (daten != null)
            {
                daten.SonstigeUebergabeform = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(xml));
            }

            try
            {
                LadeDaten();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Service, ex);
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, ex.Message + (ex.InnerException != null ? "  " + ex.InnerException.Message : string.Empty)));
                throw;
            }
        }

        public IEnumerable<BT_KrankenProdukt> KrankenProdukte
        {
            get
            {
                // Flattens the health products of all sale products into a new list on each read.
                // LadeVertrag takes the last entry of this list as the product it just created.
                return
                    Verkaufsproduktlist.SelectMany(verkaufsProdukt => verkaufsProdukt.Produkt.OfType<BT_KrankenProdukt>())
                        .ToList();
            }
        }

        /// <summary>
        /// erzeugt ein neues Krankenprodukt für den Partner
        /// </summary>
        public override void ErzeugeKrankenProduktFuerPerson(BT_Person person)
        {
            // Does nothing if the person already has a health product in the TAA, so repeated
            // calls do not add duplicates.
            if (person.HatKrankenProdukt(TAA)) //produkt schon vorhanden
            {
                return;
            }

            // The new product holds one insured person pointing at the partner and one tariff with
            // a new GUID as ID but no TarifID. LadeVertrag later removes tariffs without a
            // TarifID. The sparte and the group company are fixed values.
            var pr = new BT_KrankenProdukt
                     {
                         VersichertePerson = { new BT_VersichertePerson { PartnerID = person.PartnerID } },
                         Elementarprodukt = { new BT_Tarif { ID = Guid.NewGuid().ToString() } },
                         ID = Guid.NewGuid().ToString(),
                         Sparte = BT_ST_Sparte.Krankenversicherung_020,
                         Versicherungsunternehmen = new BT_Versicherungsunternehmen
                                                    {
                                                        // hartkodiert Konzerngesellschaft 8-ses 2-KN 6-KS
                                                        Konzerngesellschaft = BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV
                                                    }
                     };
            // The product is attached to the first sale product of the TAA. If none exists, one is
            // created and the product starts on the first of the next month; otherwise it takes
            // that sale product's start.
            var verkaufsProdukt = TAA.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsProdukt == null)
            {
                verkaufsProdukt = new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() };
                TAA.Verkaufsprodukt.Add(verkaufsProdukt);
                pr.SetBeginn(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            else
            {
                pr.SetBeginn(verkaufsProdukt.Beginn_DateTime);
            }
            verkaufsProdukt.Produkt.Add(pr);
        }
        
        /// <summary>
        /// Returns the host XML with an Empfang block appended. With a result text, the return code
        /// is "0" and the block carries the decoded text and the filled host record. Without one,
        /// it is "1" with both parts empty.
        /// </summary>
        public string SchreibePruefergebnisseInSchnittstelle(bool unitTest = false)
        {
            string sDozergebnis = string.Empty;

            try
            {
                // Bei unit test muss die Prüfung vorher gestartet werden!
                if (unitTest)
                {
                    // With unitTest set, the check runs here with its first argument false,
                    // because no earlier UI step has run it.
                    var klasseAntrag = new BT_BLAntragKranken(Daten);
                    klasseAntrag.RisikoPruefung(false, AktuellerBenutzer);
                }

                // Prüfergebnis abgestimmt?
                string sReturn = "1";

                // The overall check is preferred over the health check, the same order the send
                // button uses.
                var pruefung = BT_BLAntragKranken.SucheAntragspruefung(Antrag, BT_ST_ArtAntragspruefung.Gesamt) ?? BT_BLAntragKranken.SucheAntragspruefung(Antrag, BT_ST_ArtAntragspruefung.Gesundheit);
                if (pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0 && pruefung.Pruefergebnis[0].Ergebnistext != null)
                {
                    sReturn = "0";
                    byte[] bDozErgebnis = Convert.FromBase64String(pruefung.Pruefergebnis[0].Ergebnistext);
                    var sErgebnisText = System.Text.Encoding.UTF8.GetString(bDozErgebnis);

                    BT_KVHostdatenfuellen hostHelfer = new BT_KVHostdatenfuellen(Daten as BT_Antrag);
                    // Fills the host record with "N" and true. Any message from this step aborts
                    // with its first message, so a partly filled record is never written.
                    hostHelfer.FuelleHostdatensatz("N", true);
                    var hostMeldungen = hostHelfer.Meldungen;
                    if (hostMeldungen != null && hostMeldungen.Count > 0)
                    {
                        throw new BT_Exception(hostMeldungen.FirstOrDefault());
                    }
                    // The host record bytes are read as ASCII, so any byte above 127 turns into a
                    // question mark.
                    var sSSInhalt = System.Text.Encoding.ASCII.GetString(hostHelfer.HostDaten);
                    return SchreibeErgebnisse(sReturn, sErgebnisText, sSSInhalt);
                }

                return SchreibeErgebnisse(sReturn, "", "");

            }
            catch (Exception ex)
            {
                // Failures are both added to Meldungen and rethrown. The thrown message also
                // carries the inner message and the stack trace.
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in Pruefe(): " + ex.Message + (ex.InnerException != null ? "  " + ex.InnerException.Message : string.Empty)));
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, sDozergebnis + " " + ex.Message + (ex.InnerException != null ? "  " + ex.InnerException.Message : string.Empty) + (ex.StackTrace != null ? "  " + ex.StackTrace : string.Empty)));
            }
        }

        /// <summary>
        /// Returns a string of the email subject
        /// </summary>
        public override string GetMailSubject(BT_Typ? typ, string _id)
        {
            // Builds a tagged subject. With policy number 123 it becomes
            // "#VSNR=00123#BA=09#KG=21#Dokumentbeschreibung=KVGP002#". Without a number, nothing
            // is added after "#VSNR=", giving "#VSNR=BA=09#...". The type and id are not read.
            string subjectMail = "#VSNR=";
            if (Antrag.Vertragsnummer != null && Antrag.Vertragsnummer.Versicherungsscheinnummer != null)
            {
                subjectMail += "00" + Antrag.Vertragsnummer.Versicherungsscheinnummer + "#";
            }
            subjectMail += "BA=09#KG=21#Dokumentbeschreibung=KVGP002#";
            return subjectMail;
        }

        /// <summary>
        /// Gibt Emailtext zurück. - wird von Schnittstelle.Kommunikation-GetMailText aufgerufen.
        /// </summary>
        public override string GetMailText(BT_Typ? _typ, string _id)
        {
            // Fixed text, whatever the type and id.
            return @"Ergebnis aus der Gesundheitsprüfung";
        }

        public override List<string> GetMailAdresse(BT_Typ? _typ, string _id)
        {
            var emailEmpfaenger = new List<string>();

            // The single recipient comes from the service configuration. If that entry is missing
            // or of another type, the cast yields null and the method throws.
            var konfiguration = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as SYRIVO.Service.ServiceConfig;
            if (konfiguration == null)
            {
                throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
            }
            
            emailEmpfaenger.Add(konfiguration.DS_KVPruefergebnisMail);

            return emailEmpfaenger;
        }

        public override List<Attachment> GetMailAttachments(BT_Typ? _typ, string _id, string _tabSchluessel)
        {
            var mailAnhaenge = new List<Attachment>();

            // The folder and the file name are joined with no separator added, so the folder value
            // must already end with one.
            var pdfPfad = DownloadFolder();
            // The name is read once so that the print and the attachment refer to the same file. A
            // second read of ZielPdfDateiname would give a new GUID.
            var pdfName = ZielPdfDateiname;
            // Messages returned by the print are not read here. The attachment is created from the
            // path whatever the print reported.
            ErzeugeDruckausgabe(pdfPfad + pdfName, _tabSchluessel);
            mailAnhaenge.Add(new Attachment(pdfPfad + pdfName));
            return mailAnhaenge;
        }

        public override string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            string email;

            email = "service@versicherer.example";
            // The fixed sender address is replaced only for this one type. It then becomes the
            // first e-mail connection of the first intermediary's partner, if there is one.
            if (_typ == BT_Typ.DDMSProvisionserfassengProgrammieren)
            {
                BT_Vermittler vermittler = Antrag.Vermittler.FirstOrDefault();
                if (vermittler != null)
                {
                    BT_Kommunikationsverbindung kontakt = GetPartner(vermittler.PartnerID).Kommunikationsverbindung.Where(_k => _k.ArtID == BT_ST_Kommunikationstyp.EMail_50).FirstOrDefault();
                    if (kontakt != null)
                    {
                        email = kontakt.Kommunikationsadresse;
                    }
                }
            }

            return email;
        }

        public override string GetMailVersendetText(string _id)
        {
            return @"Das Prüfprotokoll wurde erfolgreich versandt.";
        }

        public override bool? ShowWeiterOhnePruefung(string _tab)
        {
            // Returns false for every tab, so this class never offers to continue without a check.
            return false;
        }

        private static string GetNodeWert(XmlNode node, string name)
        {
            // Relative XPath lookup on the given node. It returns null for a missing element and
            // the text for an empty one. The node itself must not be null.
            XmlNode p = node.SelectSingleNode(name);
            return p == null ? null : p.InnerText;
        }

        private static XmlNode GetNode(XmlNode node, string name, bool rekursiv = false)
        {
            var p = node.SelectSingleNode(name);
            // Without rekursiv, it returns only a direct match. With rekursiv, a direct match
            // wins; otherwise children are searched depth first in document order and the first
            // hit is returned.
            return !rekursiv || p != null ? p : node.ChildNodes.OfType<XmlNode>().Select(kind => GetNode(kind, name, true)).FirstOrDefault(treffer => treffer != null);
        }

        /// <summary>
        /// Throws when any direct child's name is not in the allowed list. Each unknown name is
        /// listed once: children A, X, X, Y with allowed {A} give the text "X, Y".
        /// </summary>
        private static void PruefeAlleImplementiert(XmlNode node, ICollection<string> namensListe)
        {
            var eintraege = node.ChildNodes.OfType<XmlNode>().Where(eintrag => !namensListe.Contains(eintrag.Name)).ToList();
            if (!eintraege.Any())
            {
                return;
            }
            var liste = new List<string>();
            string sText = string.Empty;
            foreach (var eintrag in eintraege.Where(eintrag => !liste.Contains(eintrag.Name)))
            {
                liste.Add(eintrag.Name);
                sText += eintrag.Name + ", ";
            }
            // Removes the trailing ", " in two steps: "X, Y, " becomes "X, Y," after the
            // whitespace trim and "X, Y" after the comma trim.
            sText = sText.TrimEnd();
            sText = sText.TrimEnd(',');
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                                                                                            "Fehler unter Node " + node.Name +
                                                                                            ": Folgende Einträge sind noch nicht implementiert: " +
                                                                                            sText));
        }

        /// <summary>
        /// Each Partner node needs both Partnerdaten and NatuerlichePerson. Partners lacking either
        /// are skipped without error and without the name checks.
        /// </summary>
        private void LadePartner(XmlNode nodeAntrag)
        {
            if (nodeAntrag == null)
            {
                return;
            }
            var nodeListeAll = nodeAntrag.SelectNodes("Partner");
            if (nodeListeAll == null)
            {
                return;
            }
            foreach (XmlNode nodeEine in nodeListeAll.OfType<XmlNode>())
            {
                XmlNode nodeAllge = nodeEine.SelectSingleNode("Partnerdaten");
                XmlNode nodeNaetu = nodeEine.SelectSingleNode("NatuerlichePerson");
                if (nodeAllge != null && nodeNaetu != null)
                {
                    BT_Person p = new BT_Person { PartnerID = GetNodeWert(nodeAllge, "PartnerID"), Name = GetNodeWert(nodeNaetu, "Name"), Vorname = GetNodeWert(nodeNaetu, "Vorname") };
                    string sGeburt = GetNodeWert(nodeNaetu, "Geburtsdatum");
                    if (!string.IsNullOrEmpty(sGeburt))
                    {
                        // Einfache Variante für Syntax prüfung, nicht ob sinnvoll
                        DateTime dummyGeb;
                        // Parsing depends on the current culture. A birth date that cannot be
                        // parsed is simply left unset.
                        if (DateTime.TryParse(sGeburt, out dummyGeb))
                        {
                            p.Geburtsdatum_DateTime = dummyGeb;
                        }
                    }
                    // Only "1" and "2" set a gender. Any other value, or a missing one, leaves the
                    // default.
                    switch (GetNodeWert(nodeNaetu, "Geschlecht"))
                    {
                        case "1":
                            p.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                            break;
                        case "2":
                            p.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                            break;
                    }
                    var sBeruf = GetNodeWert(nodeNaetu, "StellungImBeruf");
                    if (!string.IsNullOrEmpty(sBeruf))
                    {
                        switch (sBeruf)
                        {
                            // Codes "01" and "18" give a self-employed job starting one month
                            // before today with 0 employees. "19" uses a freelancer start five
                            // years back, and "20" one month back.
                            case "01":
                                p.Berufstaetigkeit = new BT_Berufstaetigkeit()
                                {
                                    StellungImBeruf = BT_EnumStellungImBerufBasis.Selbststaendiger_04,
                                    SelbststaendigSeit_DateTime = DateTime.Today.AddMonths(-1),
                                    Mitarbeiteranzahl = 0
                                };
                                break;
                            case "02":
                            case "04":
                            case "05":
                                // Alle auf Arbeiter gemappt.
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
                                break;
                            case "03":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Arbeiter_02);
                                break;
                            case "06":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23);
                                break;
                            case "07":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Beamter_03);
                                break;
                            case "08":
                            case "11":
                                // Alle auf Auzubildender gemappt.
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Auszubildender_17);
                                break;
                            case "09":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Schueler_07);
                                break;
                            case "10":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Student_16);
                                break;
                            case "12":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14);
                                break;
                            case "13":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.RentnerPensionaer_06);
                                break;
                            case "14":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.HausfrauMann_08);
                                break;
                            case "15":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Beamtenanwaerter_20);
                                break;
                            case "16":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52);
                                break;
                            case "17":
                                p.SetStellungImBeruf(BT_EnumStellungImBerufErweitert.Polizist_51);
                                break;
                            // Nicht vorhanden im Host
                            case "18":
                                p.Berufstaetigkeit = new BT_Berufstaetigkeit()
                                {
                                    StellungImBeruf = BT_EnumStellungImBerufBasis.Selbststaendiger_04,
                                    SelbststaendigSeit_DateTime = DateTime.Today.AddMonths(-1),
                                    Mitarbeiteranzahl = 0
                                };
                                break;
                            case "19":
                                p.Berufstaetigkeit = new BT_Berufstaetigkeit()
                                {
                                    StellungImBeruf = BT_EnumStellungImBerufBasis.Freiberufler_05,
                                    SelbststaendigSeit_DateTime = DateTime.Today.AddYears(-5),
                                    Mitarbeiteranzahl = 0
                                };
                                break;
                            case "20":
                                p.Berufstaetigkeit = new BT_Berufstaetigkeit()
                                {
                                    StellungImBeruf = BT_EnumStellungImBerufBasis.Freiberufler_05,
                                    SelbststaendigSeit_DateTime = DateTime.Today.AddMonths(-1),
                                    Mitarbeiteranzahl = 0
                                };

                                break;
                            default:
                                // An unknown code stops the whole load, since LadeDaten wraps and
                                // rethrows the exception.
                                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in LadePartner: StellungImBeruf = " + sBeruf + " noch nicht implementiert."));
                        }
                    }

                    var kvBeruf = GetNodeWert(nodeNaetu, "Beruf");
                    if (!string.IsNullOrEmpty(kvBeruf))
                    {
                        // The host value is looked up as a key in the profession criteria. The
                        // fallback below also applies when that lookup gives nothing.
                        p.SetKVBeruf(SYRIVO.Net.BL.KrankenBasis.Berufskriterien.BT_Berufkriterien.GetBerufZuSchluessel(kvBeruf));
                    }
                    if (string.IsNullOrEmpty(p.GetKVBeruf()))
                    {
                        // Wenn im Host kein Beruf mitgegeben wird, dann Mathematiker als Vorgabe
                        p.SetKVBeruf("Mathematiker/in");
                    }
                    TAA.Partner.Add(p);
                    // Each loaded person replaces the policyholder, so after several Partner nodes
                    // the last one is the policyholder.
                    TAA.Versicherungsnehmer = new BT_Versicherungsnehmer() { PartnerID = p.PartnerID };
                    // Prüfen ob alles implementiert ist
                    PruefeAlleImplementiert(nodeEine, new List<string> { "Partnerdaten", "NatuerlichePerson" });
                    PruefeAlleImplementiert(nodeAllge, new List<string> { "PartnerID" });
                    PruefeAlleImplementiert(nodeNaetu, new List<string> { "Name", "Vorname", "Geburtsdatum", "Geschlecht", "StellungImBeruf", "Beruf" });
                }
            }
        }

        /// <summary>
        /// Each Vertrag node adds one new sale product to the TAA. Its start and calculation basis
        /// come from Vertragsdaten and VertragsdatenNKV and are then applied to its health products
        /// and tariffs.
        /// </summary>
        private void LadeVertrag(XmlNode nodeAntrag)
        {
            if (nodeAntrag == null)
            {
                return;
            }
            var nodeListeAll = nodeAntrag.SelectNodes("Vertrag");
            if (nodeListeAll == null)
            {
                return;
            }
            foreach (XmlNode nodeEine in nodeListeAll.OfType<XmlNode>())
            {
                var verkaufsProdukt = new BT_Verkaufsprodukt();
                DateTime beginn = DateTime.Today;
                BT_ST_Berechnungsgrundlage result = BT_ST_Berechnungsgrundlage.Einzel_0;
                var nodeListeVertragsdaten = nodeEine.SelectNodes("Vertragsdaten");
                if (nodeListeVertragsdaten != null)
                {
                    foreach (XmlNode nodeVertragsdaten in nodeListeVertragsdaten.OfType<XmlNode>())
                    {
                        // Each Vertragsdaten node replaces the contract number, so the last one's
                        // VSNR is kept.
                        Antrag.Vertragsnummer = new BT_Vertragsnummer { Versicherungsscheinnummer = GetNodeWert(nodeVertragsdaten, "VSNR") };
                        GetNodeWert(nodeVertragsdaten, "PNR");    // nicht benutzt

                        // Beginn parsen
                        var sBeginn = GetNodeWert(nodeVertragsdaten, "Vertragsbeginn");
                        // A compact value in the form yyyyMMdd becomes yyyy-MM-dd before parsing.
                        // Values of six characters or fewer are parsed as they are, and anything
                        // unparsable throws.
                        if (!string.IsNullOrEmpty(sBeginn) && sBeginn.Length > 6)
                        {
                            sBeginn = sBeginn.Insert(4, "-");
                            sBeginn = sBeginn.Insert(7, "-");
                        }
                        if (!DateTime.TryParse(sBeginn, out beginn))
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in LadeVertrag: Beginn " + sBeginn + " konnte nicht geparsed werden."));
                        }
                        // Der gesamte Vertrag hat den gleichen Beginn, daher in verkaufsProdukt, denn das PartnerInProdukt hat damit auch den gleichen Beginn und im generischen auslesen bleibt Ende unbelegt
                        verkaufsProdukt.SetBeginn(beginn);
                        // The application date is set to the contract start as well.
                        Antrag.Antragsdatum_DateTime = beginn;
                        var versicherungsnehmer = nodeVertragsdaten.SelectSingleNode("PartnerrolleVertrag");
                        var partnerId = GetNodeWert(versicherungsnehmer, "Partnerreferenz");
                        PruefeAlleImplementiert(versicherungsnehmer, new List<string> { "PartnerrolleVertrag", "Partnerreferenz" });
                        if (string.IsNullOrEmpty(partnerId))
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in LadeVertrag (bei Vertrag.Vertragsdaten.PartnerrolleVertrag: Partnerreferenz fehlt."));
                        }

                        // The referenced partner must already be loaded as a person. This is why
                        // LadeDaten calls LadePartner before LadeVertrag.
                        var partner = TAA.Partnerliste().FirstOrDefault(p => p.PartnerID == partnerId);
                        if (!(partner is BT_Person))
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in LadeVertrag (bei Vertrag.Vertragsdaten.PartnerrolleVertrag: Partner mit ID " + partnerId + "nicht gefunden."));
                        }
                        ErzeugeKrankenProduktFuerPerson(partner as BT_Person);
                        // Takes the last health product over all sale products. If the person
                        // already had a product, that existing product is the one extended here.
                        BT_KrankenProdukt produkt = KrankenProdukte.LastOrDefault();
                        if (produkt == null)
                        {
                            return;
                        }

                        var mhv = nodeVertragsdaten.SelectNodes("HauptVersicherung");
                        if (mhv != null)
                        {
                            foreach (var hvEine in mhv.OfType<XmlNode>())
                            {
                                var hvDaten = hvEine.SelectSingleNode("HauptVersicherungsDaten");
                                // Wagnisart der Hauptversicherung
                                var versicherer = GetNodeWert(hvDaten, "WagnisartHV");
                                // WagnisartHV sets the insurance type. "08" only adds the dental
                                // attribute, while "07" and unknown codes leave the product
                                // unchanged.
                                switch (versicherer)
                                {
                                    case "01": // Normaltarif
                                    case "02": // Top-Tarif
                                    case "03": // Economy Class
                                    case "11": // Premium-Tarif
                                        produkt.Versicherungsart = BT_ST_KVVersicherungart.Vollversicherung;
                                        break;
                                    case "04": // Normaltarif Schleppendeckung(Wartezeit frist)
                                    case "05": // Top-Tarif Schleppendeckung(Wartezeit frist)
                                        produkt.Versicherungsart = BT_ST_KVVersicherungart.Zusatzversicherung;

                                        break;
                                    case "06": // Premiumtarif
                                        produkt.Versicherungsart = BT_ST_KVVersicherungart.Pflegeversicherung;
                                        break;
                                    case "07": // Value-Tarif -- gibt es nicht mehr
                                        break;
                                    case "08": // Zahn-Tarif
                                        produkt.ZusatzProduktattribut.Add(BT_ST_KVZusatzProduktattribut.Zahnersatz);
                                        break;
                                    case "12": // PZR
                                        produkt.Versicherungsart = BT_ST_KVVersicherungart.ambulante;
                                        break;
                                }

                                // Tarif angeben
                                var tarifId = GetNodeWert(hvDaten, "TarifHV");

                                // Tarif-Daten NKV
                                var hvKV = hvEine.SelectSingleNode("HauptVersicherungsDatenNKV");


                                // Both values are passed to AddTarif: a numeric daily allowance
                                // selects the allowance path, and AnwartTyp sets the tariff's
                                // Anwartschaft.
                                var tagegeld = GetNodeWert(hvKV, "Tagegeld");
                                var anwartschaft = GetNodeWert(hvKV, "AnwartTyp");

                                var pvn = GetNodeWert(hvKV, "PvnTyp");
                                // "0" sets nothing and "1" to "4" set the contribution limit of
                                // the nursing care insurance. Any other value, including a missing
                                // element, throws.
                                switch (pvn)
                                {
                                    case "1":
                                        // Für pvn keine Tests im Host bei der Gesundheitsprüfung vorhanden. Deswegen werden hier keine Testdaten hinzugefügt.
                                        partner.SetPflegePflichtversicherung(new BT_PPV { Beitragsbegrenzung = BT_ST_PPVHoechstbeitrag.Hoechstbeitrag_1 });
                                        break;
                                    case "2":
                                        partner.SetPflegePflichtversicherung(new BT_PPV { Beitragsbegrenzung = BT_ST_PPVHoechstbeitrag.BeitragsfreiesKind_2 });
                                        break;
                                    case "3":
                                        partner.SetPflegePflichtversicherung(new BT_PPV { Beitragsbegrenzung = BT_ST_PPVHoechstbeitrag.Ehepaarbegrenzung_3 });
                                        break;
                                    case "4":
                                        partner.SetPflegePflichtversicherung(new BT_PPV { Beitragsbegrenzung = BT_ST_PPVHoechstbeitrag.Student_4 });
                                        break;
                                    case "0":
                                        break;
                                    default:
                                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in LadeVertrag: PvnTyp " + pvn + " noch nicht implementiert."));
                                }

                                // Prüfen ob alles implementiert
                                PruefeAlleImplementiert(hvKV, new List<string> { "Tagegeld", "PvnTyp", "AnwartTyp" });
                                // Adds or sets the tariff on the product found above, after the
                                // NKV children have passed the name check.
                                AddTarif(produkt, tarifId, anwartschaft, tagegeld);

                                // Prüfen ob alles implementiert
                                PruefeAlleImplementiert(hvEine, new List<string> { "HauptVersicherungsDaten", "PartnerrolleHV", "HauptVersicherungsDatenNKV" });
                            }
                        }

                        // Leeren Tarif entfernen
                        produkt.Elementarprodukt.RemoveAll(ep => ep is BT_Tarif && string.IsNullOrEmpty((ep as BT_Tarif).TarifID));

                        // Prüfen ob alles implementiert
                        PruefeAlleImplementiert(nodeVertragsdaten, new List<string> { "VSNR", "PNR", "Vertragsbeginn", "PartnerrolleVertrag", "HauptVersicherung" });
                    }
                }
                var nodeListeVertragsdatenNKV = nodeEine.SelectNodes("VertragsdatenNKV");
                if (nodeListeVertragsdatenNKV != null)
                {
                    foreach (XmlNode nodeVertragsdaten in nodeListeVertragsdatenNKV.OfType<XmlNode>())
                    {
                        // Only the last Rabatt value across the VertragsdatenNKV nodes is kept. It
                        // becomes the calculation basis applied in the loop below, and without a
                        // Rabatt the basis stays Einzel.
                        var sRabatt = GetNodeWert(nodeVertragsdaten, "Rabatt");

                        if (!string.IsNullOrEmpty(sRabatt))
                        {
                            switch (sRabatt)
                            {
                                case "1":
                                    result = BT_ST_Berechnungsgrundlage.Einzel_0;
                                    break;
                                case "2":
                                    result = BT_ST_Berechnungsgrundlage.Gruppe_1;
                                    break;
                                case "3":
                                    result = BT_ST_Berechnungsgrundlage.Mitarbeiter_2;
                                    break;
                                default:
                                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in LadeVertrag: Rabatt=" + sRabatt + " noch nicht implementiert."));
                            }
                            PruefeAlleImplementiert(nodeVertragsdaten, new List<string> { "Rabatt" });
                        }
                    }
                }
                // Prüfen ob alles implementiert
                PruefeAlleImplementiert(nodeEine, new List<string> { "Vertragsdaten", "VertragsdatenNKV" });

                // Start and basis are set on the health products of this contract's own sale
                // product and on each of their tariffs.
                foreach (BT_KrankenProdukt kprodukt in verkaufsProdukt.Produkt.OfType<BT_KrankenProdukt>())
                {
                    kprodukt.SetBeginn(beginn);
                    kprodukt.SetzeBerechnungsgrundlage(result);
                    foreach (BT_Tarif tarif in kprodukt.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        tarif.SetBeginn(beginn);
                        tarif.SetzeBerechnungsgrundlage(result);
                    }
                }

                // Guards against a TAA whose sale product list was never created.
                if (TAA.Verkaufsprodukt == null) // falls TAA neu initialisiert ist, ist die Liste leer
                {
                    TAA.Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
                }

                TAA.Verkaufsprodukt.Add(verkaufsProdukt);
            }
        }
        /// <summary>
        /// Normalizes the tariff ID: "ABC+" becomes "ABCPLUS", and the exact ID "PVN1" becomes
        /// "PVN". The ID must not be null.
        /// </summary>
        static void AddTarif(BT_KrankenProdukt produkt, string tarifId, string anwartschaft = null, string tagegeld = null)
        {
            tarifId = tarifId.Replace("+", "PLUS");
            if (tarifId == "PVN1")
            {
                tarifId = tarifId.Remove(tarifId.Length - 1);
            }

            int? iTag = null;
            int iTagParse;
            if (!string.IsNullOrEmpty(tagegeld) && int.TryParse(tagegeld, out iTagParse))
            {
                iTag = iTagParse;
            }

            // Without a numeric daily allowance, the tariff is set by ID. With one, for example
            // "50", the allowance path is used with 50.
            if (!iTag.HasValue)
            {
                produkt.SetzeOderLoescheTarif(tarifId, true);
            }
            else
            {
                produkt.SetzeOderLoescheTagegeld(iTag, tarifId);
            }

            if (!string.IsNullOrEmpty(anwartschaft))
            {
                // The Anwartschaft is applied only if a tariff with the normalized ID exists.
                // Codes other than "1" to "3" leave it unchanged.
                BT_Tarif al = produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(t => t.TarifID == tarifId);
                if (al == null)
                {
                    return;
                }
                switch (anwartschaft)
                {
                    case "1": // Anwartschaft "eigener Tarif"
                        al.AnwartschaftID = BT_ST_Anwartschaft.KleineAnwartschaft_1;
                        break;
                    case "2": // Anwartschaft "anderer Tarif"
                        al.AnwartschaftID = BT_ST_Anwartschaft.GrosseAnwartschaft_2;
                        break;
                    case "3": // Anwartschaft "derzeit kein Anspruch"
                        al.AnwartschaftID = BT_ST_Anwartschaft.KeineAnwartschaft_0;
                        break;
                }
            }
        }

        private void LadeDaten()
        {
            string sAbteilung = string.Empty;
            try
            {
                // The input is parsed through GetXmlDocument and then turned into an XmlElement,
                // so the XPath-based readers below can work on it.
                XElement xElm = XElement.Load(new XmlNodeReader(BT_Basis.GetXmlDocument(XmlEingang)));
                XmlElement elm = xElm.ToXmlElement();
                // Searches the whole tree for Antrag first and falls back to Angebot. Without
                // either, loading fails.
                var nodeAntrag = GetNode(elm, "Antrag", true) ?? GetNode(elm, "Angebot", true);
                if (nodeAntrag == null)
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Im übergebenen XML-Dokument ist kein Knoten Antrag bzw. Angebot vorhanden."));
                }
                // Partners must be loaded before contracts, because LadeVertrag looks up the
                // referenced person in the TAA.
                LadePartner(nodeAntrag);
                LadeVertrag(nodeAntrag);
                // The application node may contain only Partner and Vertrag children. Anything
                // else aborts the load after the data has already been read.
                PruefeAlleImplementiert(nodeAntrag, new List<string> { "Partner", "Vertrag" });
            }
            catch (Exception ex)
            {
                // Every load error is rethrown as a BT_Exception whose text carries the message
                // and the inner message.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, sAbteilung + "  " + ex.Message + "  " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty)));
            }
        }

        private string SchreibeErgebnisse(string retCode, string ergebnisText, string ergebnisSs)
        {
            // Restores the input from the base64 copy written by Initialisiere, for instances
            // whose XML string was not kept.
            if (XmlEingang == null)
            {
                XmlEingang = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String((Daten as BT_Antrag).SonstigeUebergabeform));
            }

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external resources. LoadXml throws on
            // malformed input, so the string insert below runs only on well-formed XML.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(XmlEingang);


            // Ergebnisse an Host weitergeben


            var response = "\r\n\r\n<Empfang>";
            response += "\r\n   <RetCode>";
            response += retCode;
            response += "</RetCode>";

            // Each "\n" in the result text becomes "\r\r\n". For example, "a\nb" becomes
            // "a\r\r\nb".
            var eT = ergebnisText.Replace("\n", "\r\r\n");
            response += "\r\n   <ErgebnisText>\r\n\r\r\n\r\r\n";
            response += eT;
            response += "\r\n   </ErgebnisText>\r\n";

            response += "   <ErgebnisSS>\r\n";

            // In the host record, each "\r\n" becomes "\r\r\n", while a lone "\n" is left as it
            // is.
            var eSs = ergebnisSs.Replace("\r\n", "\r\r\n");
            response += eSs;

            response += "   </ErgebnisSS>";
            response += "</Empfang>";

            // The Empfang block is inserted as text directly before the closing XMLSS tag of the
            // original string. All other content of the input is returned unchanged.
            string resultAll = XmlEingang.Insert(XmlEingang.IndexOf("</XMLSS>"), response);

            return resultAll;
        }
    }
}
