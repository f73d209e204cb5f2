/*
 * Runs a dialog against a remote customer database service: searching customers, employers and
 * offers, loading, exporting and deleting them, attaching documents, and saving the current case
 * with its customer. All selection and dialog state (search text, chosen customer, employer, offer
 * and document, flags and messages) is kept as key/value entries in TechnischeDaten, not in
 * fields. GetTabErfassungsfeld builds the entry-field tree from that state, SetWert reads user
 * input back into the same keys, and the Button methods act on the current selection through
 * KundenDBClient calls that carry credentials from CreateZugangsdaten. The case to save travels as
 * Base64 UTF-8 XML in Data; SetWertAusDatenSchluessel or ArchiviereAnalyse fills it, and
 * SpeichereCalneDexFall clears it after a save. Selection setters cascade: a new customer or
 * employer clears the offer, and a new offer clears the document.
 */
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Kundendatenbank.KudbSvc;
using System.Reflection;
using System.IO;
using System.IO.Compression;

namespace SYRIVO.Net.BL.Kundendatenbank
{
    /// <summary>
    /// Daten, TechnischeDaten, TAA, Analyse, PartnerListe, LadeDaten, XmlSchreiben and
    /// IstRechtVorhanden are not declared here, so they come from BT_Basis; this class reads and
    /// replaces the current case only through them.
    /// </summary>
    public class BT_Kundendatenbank : BT_Basis
    {
        private const string ZebraTicket = "";
        /// <summary>
        /// Passed as the single argument to every KundenDBClient constructor; with a WCF generated
        /// client that string names the endpoint configuration, so it must match an endpoint entry
        /// in the application configuration.
        /// </summary>
        private const string ConnectionString = "BasicHttpBinding_KundenDB";

        /// <summary>
        /// Plain field, not in TechnischeDaten. ArchiviereAnalyse sets it to true and nothing here
        /// resets it. It selects the analysis layout of the search mask, the IstAnalyseDb flag and
        /// role in CreateZugangsdaten, and the archiving step in ButtonAngJa.
        /// </summary>
        public bool IstAnalyse;

        /// <summary>
        /// Copied unchanged into every Zugangsdaten built by CreateZugangsdaten; this class never
        /// reads it otherwise.
        /// </summary>
        public string UserCredentials { get; set; }

        /// <summary>
        /// Base64 text of the UTF-8 XML of the case waiting to be saved. Its outer XML is a
        /// serialized string dictionary whose dataObject entry holds the case XML as text. An empty
        /// value means nothing to save: SindSpeicherDatenVorhanden, IstAnalyseDatei and
        /// SpeichereCalneDexFall all check for it.
        /// </summary>
        private string Data { get; set; }

        public BT_Kundendatenbank()
        {
            // The current case starts as an empty BT_Antrag; LadeDaten, ArchiviereAnalyse and
            // AddDokument replace it later.
            Daten = new BT_Antrag();
        }

        #region Eigenschaften der Technischen Daten

        /// <summary>
        /// Eingelloggte Benutzername der KuDB, wird über BT.net Benutzernamen ersetzt
        /// </summary>
        private string Benutzername
        {
            get
            {
                // Read from the technical data of the current case, so replacing Daten also
                // changes which user name is seen here.
                return TechnischeDaten.GetWertZuSchluessel("Benutzername");
            }
            set
            {
                // Null or empty removes the key rather than storing an empty value;
                // ArchiviereAnalyse and AddDokument rely on this in their finally blocks to drop
                // the user name when the call ends.
                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("Benutzername");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("Benutzername", value);
                }
            }
        }

        /// <summary>
        /// Search text for the surname field. HoleKundenAusDB, HoleArbeitgeberAusDb and
        /// HoleAngebote all use it as the name to search for, so one entry filters customers,
        /// employers and offers alike.
        /// </summary>
        private string Nachname
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("KuDbNachname");
            }
            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("KuDbNachname", value);
            }
        }

        /// <summary>
        /// Search text for the town field, used together with Nachname by the same three searches.
        /// </summary>
        private string Ort
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("KuDbOrt");
            }
            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("KuDbOrt", value);
            }
        }

        /// <summary>
        /// Stored as a presence flag: the key existing means true, whatever its value.
        /// </summary>
        private bool ZeigeNurNeue
        {
            get
            {
                return TechnischeDaten.HatEintragMitSchluessel("ZeigeNurNeueAnalysen");
            }
            set
            {
                // True writes the key with an empty value and false removes it, so only the key's
                // existence is ever read back.
                if (value)
                {
                    TechnischeDaten.SetzeWertZuSchluessel("ZeigeNurNeueAnalysen", string.Empty);
                }
                else
                {
                    TechnischeDaten.LoescheEintrag("ZeigeNurNeueAnalysen");
                }
            }
        }

        /// <summary>
        /// Agency number filter; only the analysis offer search in GetGruppeKundeAngebot passes it
        /// to the service.
        /// </summary>
        private string Agenturnummer
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("Agenturnummer");
            }
            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("Agenturnummer", value);
            }
        }

        /// <summary>
        /// Zeigt an, ob ein Suchtrigger durchgeführt wurde. 
        /// </summary>
        private bool HatGesucht
        {
            // Presence flag set by ButtonSuchen; GetLadenErfassungsfelder shows the result group
            // only once it is set.
            get
            {
                if (TechnischeDaten.HatEintragMitSchluessel("HatGesucht")) return true; else return false;
            }
            set
            {
                if (!value)
                    TechnischeDaten.LoescheEintrag("HatGesucht");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("HatGesucht", "true");
            }
        }

        /// <summary>
        /// Presence flag; once set, the save mask in GetTabErfassungsfeld shows only Ausgabetext
        /// instead of the save dialog. ButtonAngNein clears it.
        /// </summary>
        private bool HatGespeichert
        {
            get
            {
                if (TechnischeDaten.HatEintragMitSchluessel("HatGespeichert"))
                    return true;
                else
                    return false;
            }
            set
            {
                if (!value)
                    TechnischeDaten.LoescheEintrag("HatGespeichert");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("HatGespeichert", "true");
            }
        }

        /// <summary>
        /// Text für Meldungen. Als Technische Daten gespeichert, da Instanz immer Serialisiert wird.
        /// </summary>
        private string Ausgabetext
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("Ausgabetext");
            }
            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("Ausgabetext", value);
            }
        }

        /// <summary>
        /// ausgelagerter Fehlertext um ihn an die Gruppe anzuhängen
        /// </summary>
        private string Fehlertext
        {
            // Holds a FaultException message or an input error; AddFehlertextEfi shows it once and
            // then clears it.
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("Fehlertext");
            }
            set
            {
                // Null or empty removes the key, which is how AddFehlertextEfi clears the text
                // after showing it.
                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("Fehlertext");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("Fehlertext", value);
                }
            }
        }

        /// <summary>
        /// ausgelagerter Fehlertext um ihn an die Efi/Feld Label zu hängen
        /// </summary>
        private string FehlertextEinzeln
        {
            // When present, GetTabErfassungsfeld shows only this text instead of any mask. Only
            // PruefeDaten writes it here.
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("FehlertextEinzeln");
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("FehlertextEinzeln");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("FehlertextEinzeln", value);
                }
            }
        }

        private string GewaehlterKunde
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("GewaehlterKunde");
            }

            set
            {
                // A changed customer id clears the chosen offer, which in turn clears the chosen
                // document. Example: selection "12" becoming "15" leaves no offer and no document
                // selected.
                if (GewaehlterKunde != value)
                {
                    GewaehltesAngebot = string.Empty;
                }

                // Clearing the customer leaves any chosen employer in place.
                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("GewaehlterKunde");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("GewaehlterKunde", value);
                    // Customer and employer selections exclude each other. The employer key is
                    // deleted directly instead of through GewaehlterArbeitgeber, so the two
                    // setters do not call each other and the offer is not cleared twice.
                    TechnischeDaten.LoescheEintrag("GewaehlterArbeitgeber");
                }
            }
        }

        private string GewaehlterArbeitgeber
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("GewaehlterArbeitgeber");
            }
            set
            {
                // Same cascade as for the customer: a changed employer id clears the offer and
                // with it the document.
                if (GewaehlterArbeitgeber != value)
                {
                    GewaehltesAngebot = string.Empty;
                }

                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("GewaehlterArbeitgeber");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("GewaehlterArbeitgeber", value);
                    // Choosing an employer deletes the customer key directly, keeping exactly one
                    // of the two selected.
                    TechnischeDaten.LoescheEintrag("GewaehlterKunde");
                }
            }
        }

        private string GewaehltesAngebot
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("GewaehltesAngebot");
            }

            set
            {
                // A changed offer id clears the chosen document, since a document belongs to one
                // offer.
                if (GewaehltesAngebot != value)
                {
                    GewaehltesDokument = string.Empty;
                }

                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("GewaehltesAngebot");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("GewaehltesAngebot", value);
                }
            }
        }

        private string GewaehltesDokument
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("GewaehltesDokument");
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    TechnischeDaten.LoescheEintrag("GewaehltesDokument");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("GewaehltesDokument", value);
                }
            }
        }

        #endregion Eigenschaften der Technischen Daten

        #region Button-Events

        /// <summary>
        /// Sucht nach Kunden und Arbeitgebern.
        /// </summary>
        public void ButtonSuchen()
        {
            // Marks that a search ran, so the result group is shown on the next render.
            HatGesucht = true;

            // Each selection is cleared through its setter, so the offer and document keys also go
            // away through the cascade.
            GewaehlterKunde = null;
            GewaehlterArbeitgeber = null;
            GewaehltesAngebot = null;

            // Dropping both caches makes AddKundenTabelle ask the service again with the current
            // search text on the next render.
            KundenCache = null;
            ArbeitgeberCache = null;
        }

        /// <summary>
        /// Lädt den gewählten Kunden aus der Datenbank und liefert eine BT.net-DTO-Instanz der Daten.
        /// </summary>
        /// <returns>Antwort mit dem Geschäftsvorgang des Kunden.</returns>
        public BT_KundendatenbankResponse ButtonKundeLaden()
        {
            // The response always carries a Geschaeftsvorgang: an empty BT_Antrag when the
            // customer was not found, otherwise a new case holding only that customer.
            BT_KundendatenbankResponse response = new BT_KundendatenbankResponse();

            // HoleKundeAusDB returns null unless the service finds exactly one customer for the
            // id, so an unparsable or stale selection ends in the empty case.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kunde = HoleKundeAusDB(GewaehlterKunde);
            if (kunde == null)
            {
                response.Geschaeftsvorgang = new BT_Antrag();
            }
            else
            {
                BT_Person calneDexKunde = kunde.ToPerson();
                BT_Antrag fall = new BT_Antrag();
                fall.Partner.Add(calneDexKunde);

                // The technical data entry is looked up first and created only if the new case
                // does not already have one, so no second entry is added.
                var techDaten = fall.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                if (techDaten == null)
                {
                    techDaten = new BT_TechnischeDaten();
                    fall.ZusaetzlicheGeschaeftsvorgangDaten.Add(techDaten);
                }

                // The database id goes into the returned case's technical data, where ButtonAngJa
                // and ArchiviereAnalyse later read KundenId from.
                techDaten.SetzeWertZuSchluessel("KundenId", kunde.KuID.ToString());

                response.Geschaeftsvorgang = fall;
            }

            return response;
        }

        /// <summary>
        /// Löscht den gewählten Kunden und alle seine Angebote.
        /// </summary>
        public void ButtonKundeLoeschen()
        {
            // A selection that does not parse as ulong makes this a no-op without any message.
            ulong kunId;
            if (ulong.TryParse(GewaehlterKunde, out kunId))
            {
                // Erzeugen des Fallmanager Zugangsdaten Objektes
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();

                // Only FaultException is turned into Fehlertext; any other exception from the
                // client propagates to the caller.
                try
                {
                    using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
                    {
                        svcClient.KundenLoeschen(zugd, kunId);
                    }
                    // Clearing the customer also clears offer and document through the setters,
                    // and dropping the cache makes the deleted customer vanish from the table.
                    GewaehlterKunde = null;
                    KundenCache = null;
                }
                catch (FaultException ex)
                {
                    Fehlertext = ex.Message;
                }
            }
        }

        /// <summary>
        /// Lädt das gewählte Angebot aus der Datenbank und liefert eine BT.net-DTO-Instanz der Daten.
        /// </summary>
        public BT_KundendatenbankResponse ButtonAngebotLaden()
        {
            // Datensatz stays unset when no offer is selected, the service returns none, or its
            // XML is empty.
            BT_KundendatenbankResponse response = new BT_KundendatenbankResponse();

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot = LadeAngebot();
            if (angebot != null && !string.IsNullOrEmpty(angebot.XMLAngebot))
            {
                // The stored XML gets the offer id and the customer id written into its technical
                // data, so a later save of the loaded case finds them and can offer to overwrite
                // the same offer.
                string fall = InsertAngebotId(angebot.XMLAngebot, angebot.AngID, angebot.KuId);
                response.Datensatz = fall;
            }

            return response;
        }

        /// <summary>
        /// Löscht das gewählte Angebot und alle seine Dokumente.
        /// </summary>
        public void ButtonAngebotLoeschen()
        {
            ulong angId;
            if (ulong.TryParse(GewaehltesAngebot, out angId))
            {
                // Erzeugen des Fallmanager Zugangsdaten Objektes
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();

                try
                {
                    // Same pattern as ButtonKundeLoeschen: only FaultException is caught, and
                    // success clears the offer selection and with it the document.
                    using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
                    {
                        svcClient.AngebotLoeschen(zugd, angId);
                    }
                    GewaehltesAngebot = null;
                }
                catch (FaultException ex)
                {
                    Fehlertext = ex.Message;
                }
            }
        }

        /// <summary>
        /// Lädt das gewählte Angebot aus der Datenbank und liefert es als Xml-String zurück.
        /// </summary>
        public BT_KundendatenbankResponse ButtonAngebotExportieren()
        {
            // Unlike ButtonAngebotLaden, the XML is returned as stored, without the ids written
            // into it; Datensatz is null when there is no offer.
            BT_KundendatenbankResponse response = new BT_KundendatenbankResponse();

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot = LadeAngebot();
            if (angebot != null)
            {
                response.Datensatz = angebot.XMLAngebot;
            }
            else
            {
                response.Datensatz = null;
            }

            return response;
        }

        /// <summary>
        /// Lädt das gewählte Dokument aus der Datenbank und liefert eine BT.net-Dokument-Instanz.
        /// </summary>
        /// <returns>Null, wenn das Dokument nicht geholt werden konnte.</returns>
        public BT_KundendatenbankDokument ButtonDokumentLaden()
        {
            // Stays null when no document is selected or its id does not parse, so the method then
            // returns null.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument kundendokument = null;

            ulong docId;
            if (ulong.TryParse(GewaehltesDokument, out docId))
            {
                ulong kuId, angId;
                // The client is disposed in the finally block, which has the same effect as a
                // using statement.
                KundenDBClient svcClient = new KundenDBClient(ConnectionString);
                try
                {
                    kundendokument = svcClient.LadeDokument(out kuId, out angId, CreateZugangsdaten(), docId);
                }
                finally
                {
                    if (svcClient != null)
                    {
                        ((IDisposable)svcClient).Dispose();
                    }
                }
            }

            if (kundendokument != null)
            {
                // The returned document's name is built by FormatiereDokumentName, so archive
                // documents get a dated name and every name gets a file extension and no invalid
                // file name characters.
                return new BT_KundendatenbankDokument()
                {
                    Dateityp = kundendokument.Typ,
                    Daten = kundendokument.Daten,
                    Kategorie = kundendokument.Kategorie,
                    Name = FormatiereDokumentName(kundendokument)
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lädt die in der Datenbank gespeicherte, komprimierte und Base64 codierte
        /// UTF-8 decodierte Analysedatei des gewählten Archiv-Dokuments.
        /// </summary>
        /// <returns>Antwort der Datenbank, im Erfolgsfall den geholten Datensatz im Datensatz.</returns>
        public BT_KundendatenbankResponse ButtonLadeFallAusArchiv()
        {
            // The response stays empty when no document id is selected or the service returns no
            // document.
            BT_KundendatenbankResponse response = new BT_KundendatenbankResponse();

            ulong docId;
            if (ulong.TryParse(GewaehltesDokument, out docId))
            {
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument kundendokument = null;
                ulong angIdT, kuIdT;

                using (KundenDBClient svcClient = new KundenDBClient(ConnectionString))
                {
                    kundendokument = svcClient.LadeDokument(out angIdT, out kuIdT, CreateZugangsdaten(), docId);
                }
                if (kundendokument == null)
                {
                    return response;
                }

                string calnedexXml;
                // The document data is a GZip stream of UTF-8 XML, the form
                // SpeichereAltenFallAlsArchiv writes. It is decompressed fully into memory before
                // decoding, so the whole text is decoded at once.
                using (MemoryStream compressedStream = new MemoryStream(kundendokument.Daten))
                using (GZipStream gz = new GZipStream(compressedStream, CompressionMode.Decompress))
                using (MemoryStream uncompressedStream = new MemoryStream())
                {
                    gz.CopyTo(uncompressedStream);
                    calnedexXml = Encoding.UTF8.GetString(uncompressedStream.ToArray());
                }

                // As in ButtonAngebotLaden, the ids returned with the document are written into
                // the XML before it is handed back.
                response.Datensatz = InsertAngebotId(calnedexXml, angIdT, kuIdT);
            }

            return response;
        }

        /// <summary>
        /// Speichert das übergebene BT-Dokument im gewählten Angebot.
        /// </summary>
        /// <param name="dokument">Dokument, das in der Datenbank gespeichert werden soll.</param>
        public void ButtonAddDokument(BT_KundendatenbankDokument dokument)
        {
            // The category is set on the caller's object before the selection check, so it changes
            // even when nothing gets saved.
            dokument.Kategorie = "Schriftgut";

            ulong angId;
            // Without a parsable offer selection nothing is saved and no message is set.
            // SpeichereDokumente refills the temporary list with the stored versions, which are
            // not returned here.
            if (ulong.TryParse(GewaehltesAngebot, out angId))
            {
                SpeichereDokumente(angId, new List<BT_KundendatenbankDokument>() { dokument });
            }
        }

        /// <summary>
        /// Löscht das gewählte Dokument.
        /// </summary>
        public void ButtonDokumentLoeschen()
        {
            ulong docId;
            if (ulong.TryParse(GewaehltesDokument, out docId))
            {
                // Erzeugen des Fallmanager Zugangsdaten Objektes
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();

                try
                {
                    using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
                    {
                        svcClient.DokumentLoeschen(zugd, docId);
                    }
                    // Same pattern as the other delete buttons: the selection is cleared on
                    // success and a FaultException becomes Fehlertext.
                    GewaehltesDokument = null;
                }
                catch (FaultException ex)
                {
                    Fehlertext = ex.Message;
                }
            }
        }

        /// <summary>
        /// Überschreibt den eingetragenen Kunden mit den Daten aus dem Angebot und speichert das Angebot.
        /// </summary>
        public void ButtonKundeUeberschreiben()
        {
            string dummy;
            // The message is ignored; without a current customer in the case the button does
            // nothing.
            BT_Person aktuellerKunde = GetAktuellenKunden(out dummy);
            if (aktuellerKunde == null)
            {
                return;
            }

            ulong kuId;
            // Only runs when a customer is chosen; that id is forced onto the converted record so
            // the service updates that customer with the case's data.
            if (ulong.TryParse(GewaehlterKunde, out kuId))
            {
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kudbKunde = SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Erweiterung.ToKunde(aktuellerKunde);
                kudbKunde.KuID = kuId;
                // AngebotUndKundeSpeichern and AngebotSpeichernBav set LetzteBeratung again to
                // their own time stamp when the save goes through.
                kudbKunde.LetzteBeratung = DateTime.Now;

                // SpeichereCalneDexFall returns false when Data is empty or no offer can be built;
                // then no flag and no text are set.
                if (SpeichereCalneDexFall(kudbKunde))
                {
                    HatGespeichert = true;
                    Ausgabetext = "Die Kundendaten in der Datenbank wurden mit den Daten aus dem Angebot überschrieben und das Angebot gespeichert.";
                }
            }
        }

        /// <summary>
        /// Nimmt die Daten des gewählten Kunden oder (falls kein Kunde gewählt) des gefundenen ähnlichen Kunden und überschreibt die Daten im Angebot.
        /// </summary>
        public void ButtonKundeUebernehmen()
        {
            string dummy;
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kudbKunde = null;

            BT_Person aktuellerKunde = GetAktuellenKunden(out dummy);
            if (aktuellerKunde == null)
            {
                return;
            }

            // The chosen customer is fetched first; it stays null when nothing is chosen or the
            // lookup does not return exactly one record.
            if (!string.IsNullOrEmpty(GewaehlterKunde))
            {
                kudbKunde = HoleKundeAusDB(GewaehlterKunde);
            }

            if (kudbKunde == null)
            {
                // Fallback: an exact-match search on surname, first name and birth date from the
                // case, used only when it yields exactly one customer.
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] aehnlicheKunden = HoleAehnlicheKundenAusDB(aktuellerKunde);
                if (aehnlicheKunden != null && aehnlicheKunden.Length == 1)
                {
                    kudbKunde = aehnlicheKunden[0];
                }
            }

            if (kudbKunde == null)
            {
                return;
            }

            // Address, phone, e-mail and salutation from the database record are written into the
            // case customer and into Data before saving, so the stored offer carries the
            // database's customer data.
            AktualisiereKundendatenImAngebot(aktuellerKunde, kudbKunde);
            // The database record itself is saved, so the customer entry in the database is kept
            // rather than overwritten by the case.
            if (SpeichereCalneDexFall(kudbKunde))
            {
                HatGespeichert = true;
                Ausgabetext = "Die Kundendaten in der Datenbank wurden beibehalten und das Angebot gespeichert.";
            }
        }

        /// <summary>
        /// Speichert die Daten des Kunden im Angebot als neuen Kunden und diesem neuen Kunden das Angebot.
        /// </summary>
        public void ButtonKundeNeuAnlegen()
        {
            string dummy;
            BT_Person aktuellerKunde = GetAktuellenKunden(out dummy);
            if (aktuellerKunde == null)
            {
                return;
            }

            // Unlike ButtonKundeUeberschreiben, no KuID is assigned to the converted record before
            // saving.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kudbKunde = SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Erweiterung.ToKunde(aktuellerKunde);
            if (SpeichereCalneDexFall(kudbKunde))
            {
                string erKunde = String.Empty;
                // Only the gender of the case customer chooses the wording of the success message.
                if (aktuellerKunde.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                    erKunde = "Die neue Kundin";
                else
                    erKunde = "Der neue Kunde";
                HatGespeichert = true;
                Ausgabetext = string.Format("{0} {1} {2} wurde angelegt und das Angebot gespeichert.", erKunde, aktuellerKunde.Vorname, aktuellerKunde.Name);
            }
        }

        /// <summary>
        /// Confirmation handler for overwriting an existing offer. It needs AngebotId and KundenId
        /// in the technical data, both parsable as ulong; otherwise only a generic message is set.
        /// </summary>
        public void ButtonAngJa()
        {
            ulong angId;
            ulong kuId;
            if (ulong.TryParse(TechnischeDaten.GetWertZuSchluessel("AngebotId"), out angId) && ulong.TryParse(TechnischeDaten.GetWertZuSchluessel("KundenId"), out kuId))
            {
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot = null;
                // TAA takes precedence over Analyse when both exist, the same order
                // SpeichereCalneDexFall uses.
                if (TAA != null)
                {
                    angebot = TAA.ToAngebot();
                }
                else if (Analyse != null)
                {
                    angebot = Analyse.ToAngebot();
                }
                if (angebot != null)
                {
                    // In analysis mode the currently stored version is first kept as a compressed
                    // archive document of that offer, so overwriting does not lose it.
                    if (IstAnalyse)
                    {
                        SpeichereAltenFallAlsArchiv(angId);
                    }

                    angebot.AngID = angId;
                    // The customer record carries only its id, so the save refers to the existing
                    // customer without sending its data.
                    Kunde speichKunde = new Kunde() { KuID = kuId };
                    // Requires Data to be set; Convert.FromBase64String throws on null.
                    angebot.XMLAngebot = Encoding.UTF8.GetString(Convert.FromBase64String(this.Data));
                    AngebotUndKundeSpeichern(ref angebot, ref speichKunde);
                    // Data is cleared after the save so the same case is not stored a second time.
                    this.Data = null;
                    Ausgabetext = "Das Angebot wurde überschrieben.";
                    HatGespeichert = true;
                }
            }
            else
            {
                Ausgabetext = "Hier ist was schief gelaufen.";
            }
        }

        public void ButtonAngNein()
        {
            // Dropping the ids makes GetSpeichernErfassungsfelder take the customer-matching path
            // on the next render instead of asking to overwrite.
            HatGespeichert = false;
            TechnischeDaten.LoescheEintrag("AngebotId");
            TechnischeDaten.LoescheEintrag("KundenId");
        }

        /// <summary>
        /// Speicherung des BT-Falls als Analyse per Contextmenü in den Dokumenten des Kunden
        /// </summary>
        public void ArchiviereAnalyse(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten, List<BT_KundendatenbankDokument> dokumente,
            string username, string calnedexFile)
        {
            // The try/finally only serves to clear the user name that is set for the duration of
            // this call.
            try
            {
                // Any case that is not a BT_Analyse is ignored without a message.
                BT_Analyse analyse = daten as BT_Analyse;
                if (analyse == null)
                {
                    return;
                }
                // The analysis becomes the current case, so GetAktuellenKunden, IstBav and the
                // technical data below all work on it.
                Daten = analyse;
                Benutzername = username;
                IstAnalyse = true;

                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot = SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Erweiterung.ToAngebot(analyse);
                // The converted offer is marked as archive before being saved.
                angebot.IstArchiv = true;
                // An AngID above zero means the analysis already has a stored offer; that stored
                // version is archived first, before it is overwritten by the save below.
                if (angebot.AngID > 0)
                {
                    SpeichereAltenFallAlsArchiv(angebot.AngID);
                }
                string dummy;
                Kunde kunde = SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Erweiterung.ToKunde(GetAktuellenKunden(out dummy));
                ulong kuIdT;
                // A customer id already in the analysis' technical data is kept, so the save
                // updates that customer instead of creating one.
                if (ulong.TryParse(TechnischeDaten.GetWertZuSchluessel("KundenId"), out kuIdT))
                {
                    kunde.KuID = kuIdT;
                }

                // Data must hold the file text, because SpeichereCalneDexFall returns false when
                // Data is empty and uses it as the stored offer XML.
                Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(calnedexFile));
                dokumente.ForEach(x => x.Kategorie = "Versicherungsanalyse");
                // Customer and offer are passed by reference, so the ids the service assigns come
                // back here.
                if (SpeichereCalneDexFall(ref kunde, ref angebot))
                {
                    // The ids are written into the technical data so a later save of the same
                    // analysis refers to the same offer and customer.
                    TechnischeDaten.SetzeWertZuSchluessel("AngebotId", angebot.AngID.ToString());
                    TechnischeDaten.SetzeWertZuSchluessel("KundenId", kunde.KuID.ToString());
                    // The documents are attached under the offer id returned by the save; the
                    // caller's list is refilled with the stored documents.
                    SpeichereDokumente(angebot.AngID, dokumente);
                }
            }
            finally
            {
                Benutzername = null;
            }
        }

        /// <summary>
        /// Daten and Benutzername are replaced before the try, so the finally block clears the user
        /// name even when no offer id is found.
        /// </summary>
        public void AddDokument(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten, BT_KundendatenbankDokument dok, string username)
        {
            Daten = daten;
            Benutzername = username;
            try
            {
                dok.Kategorie = "Schriftgut";

                ulong angId;
                // The offer id comes from the technical data of the case just assigned to Daten,
                // not from the dialog's offer selection.
                if (ulong.TryParse(TechnischeDaten.GetWertZuSchluessel("AngebotId"), out angId))
                {
                    SpeichereDokumente(angId, new List<BT_KundendatenbankDokument>() { dok });
                }
                else
                {
                    // A missing or unparsable AngebotId throws instead of being reported through
                    // Fehlertext.
                    throw (new Exception("Keine AngebotsID vorhanden"));
                }
            }
            finally
            {
                Benutzername = null;
            }
        }

        #endregion Button-Events

        #region Nutzung der KuDB

        /// <summary>
        /// Returns null when no offer is selected or the id does not parse; otherwise the service's
        /// complete offer.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot LadeAngebot()
        {
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot geholtesAngebot = null;

            ulong angId;
            if (ulong.TryParse(GewaehltesAngebot, out angId))
            {
                SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
                using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
                {
                    geholtesAngebot = svcClient.AngebotKomplett(zugd, angId);
                }
            }

            return geholtesAngebot;
        }

        /// <summary>
        /// The client is created even without a selection; the result is then null. The document
        /// table built from it shows only id, name, category and date.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] LadeDokumenteEckdaten()
        {
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] geholteDokumente = null;

            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                ulong angId;
                if (ulong.TryParse(GewaehltesAngebot, out angId))
                {
                    geholteDokumente = svcClient.LadeDokumenteEckdaten(CreateZugangsdaten(), angId);
                }
            }

            return geholteDokumente;
        }

        /// <summary>
        /// Überschreibt die letztbekannten Kundendaten im Angebot (Xml oder technische Daten, je nach Produkt) mit den momentanen Daten aus der Datenbank.
        /// </summary>
        private void AktualisiereKundendatenImAngebot(BT_Person person, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kundeAusDb)
        {
            // Data is decoded and parsed as the outer dictionary XML; its dataObject entry holds
            // the case XML as text.
            XDocument biproXml = XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Data)));
            XElement dataobject = GetValueNode(biproXml, "dataObject");

            // Without a dataObject entry neither the person nor Data is changed.
            if (dataobject != null)
            {
                // The first address of the person is overwritten; one is created and added when
                // the person has none.
                BT_Partneranschrift adresse = person.Anschrift.FirstOrDefault();
                if (adresse == null)
                {
                    adresse = new BT_Partneranschrift();
                    person.Anschrift.Add(adresse);
                }
                adresse.Postleitzahl = kundeAusDb.GetPlz();
                adresse.Ort = kundeAusDb.Ort;
                adresse.Strasse = kundeAusDb.Strasse;
                adresse.Hausnummer = kundeAusDb.Hausnummer;

                person.SetTelefonPrivat(kundeAusDb.Telefon);
                person.SetEMail(kundeAusDb.Email);
                person.SetAnrede(kundeAusDb.Anrede);

                // The dialog keys are removed so the serialized case does not carry them; they are
                // added back after writing.
                var entfernteWerte = LoescheTechnischeDatenKundenDb();

                XDocument calnedexXml;
                using (MemoryStream sw = new MemoryStream())
                {
                    // XmlSchreiben writes the current case, which holds the person changed above,
                    // into the stream, then it is re-read as an XDocument.
                    XmlSchreiben(sw);
                    sw.Position = 0;
                    calnedexXml = XDocument.Load(sw);
                }
                // XDocument.ToString omits the XML declaration, so it is prepended to keep the
                // stored text a complete document.
                dataobject.Value = calnedexXml.Declaration.ToString() + calnedexXml.ToString();

                TechnischeDaten.SchluesselWert.AddRange(entfernteWerte);

                // Data is re-encoded from the changed outer XML, so the later save stores the
                // updated customer data.
                Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(biproXml.ToString()));
            }
        }

        /// <summary>
        /// Finds the Value element of a Dictionary&lt;string,string&gt; as the
        /// DataContractSerializer writes it: KeyValueOfstringstring elements with Key and Value
        /// children in the Arrays namespace.
        /// </summary>
        private XElement GetValueNode(XDocument xml, string schluessel)
        {
            XElement value = null;
            XNamespace arrayns = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

            if (xml != null)
            {
                IEnumerable<XElement> keyvalues = xml.Descendants(arrayns + "KeyValueOfstringstring");
                foreach (XElement keyvalue in keyvalues)
                {
                    IEnumerable<XElement> keys = keyvalue.Elements(arrayns + "Key");
                    foreach (XElement key in keys)
                    {
                        if ((key != null) && (key.Value == schluessel))
                        {
                            value = keyvalue.Element(arrayns + "Value");
                            // This break only leaves the inner loop over Key elements; the outer
                            // loop goes on, so when several entries carry the key, the last match
                            // wins. Returns null when none matches or xml is null.
                            break;
                        }
                    }
                }
            }

            return value;
        }

        private string InsertAngebotId(string calneDexXml, ulong angebotId, ulong? kuId)
        {
            // The text is the outer dictionary XML; the case itself is the XML text inside its
            // dataObject entry.
            XDocument calneDexDocument = XDocument.Parse(calneDexXml);

            XElement dataobject = GetValueNode(calneDexDocument, "dataObject"); // enthaelt einen Xml-String als Value
            if (dataobject == null)
            {
                // Text without a dataObject entry is returned unchanged.
                return calneDexXml;
            }

            XDocument biproDocument = XDocument.Parse(dataobject.Value);
            Encoding encoding = biproDocument.GetEncoding();
            // The direct XML edit is tried first; only when the case has no technical data node is
            // it loaded into the object model by SetIdsInDaten.
            if (!TrySetIdsInXml(biproDocument, dataobject, encoding, angebotId, kuId)) // schneller Zugriff für Fälle die von der DB geholt werden und die sich z.b. in der technischen Darstellung befinden
            {
                SetIdsInDaten(dataobject, encoding, angebotId, kuId);
            }

            // The result is the outer XML without its declaration, since XDocument.ToString leaves
            // it out.
            return calneDexDocument.ToString();
        }

        private static bool TrySetIdsInXml(XDocument biproXml, XElement dataObject, Encoding encoding, ulong angebotId, ulong? kuId)
        {
            XNamespace nvgallg = "http://services.evrador.de/bipro/zendelio-allgemein";
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

            // The xsi:type attribute is compared as text, so a technical data node matches only
            // when the type is written with the nvgallg prefix.
            IEnumerable<XElement> knotenTechnischeDaten = biproXml.Descendants(nvgallg + "ZusaetzlicheGeschaeftsvorgangDaten").Where(x => (string)x.Attribute(xsi + "type") == "nvgallg:CT_TechnischeDaten");

            if (knotenTechnischeDaten.Any())
            {
                // The ids are set in the matched nodes, then the whole case XML is written back
                // into the dataObject text.
                SetIds(knotenTechnischeDaten, nvgallg, angebotId, kuId);

                // A document without a declaration gets a version 1.0 declaration naming the
                // encoding found by the caller.
                XDeclaration declaration = biproXml.Declaration ?? new XDeclaration("1.0", encoding.WebName, string.Empty);
                dataObject.Value = declaration.ToString() + biproXml.ToString();
                return true;
            }

            return false;
        }

        private static void SetIds(IEnumerable<XElement> knotenTechnischeDaten, XNamespace nvgallg, ulong angebotId, ulong? kuId)
        {
            bool agExists = false;
            bool kundeExists = false;
            // Walks the SchluesselWert entries of every matched node; existing AngebotId and
            // KundenId entries get their value replaced, or a Wert element is added right after
            // the key when missing.
            foreach (var knoten in knotenTechnischeDaten.Descendants(nvgallg + "SchluesselWert"))
            {
                var knotenSchluessel = knoten.Element(nvgallg + "Schluessel");
                if (knotenSchluessel != null)
                {
                    if (knotenSchluessel.Value == "AngebotId")
                    {
                        agExists = true;
                        var knotenWert = knoten.Element(nvgallg + "Wert");
                        if (knotenWert == null)
                        {
                            knotenWert = new XElement(nvgallg + "Wert", angebotId.ToString());
                            knotenSchluessel.AddAfterSelf(knotenWert);
                        }
                        else
                        {
                            knotenWert.Value = angebotId.ToString();
                        }
                    }
                    else if (knotenSchluessel.Value == "KundenId")
                    {
                        kundeExists = true;
                        var knotenWert = knoten.Element(nvgallg + "Wert");
                        if (knotenWert == null)
                        {
                            // When kuId has no value, Nullable.ToString yields an empty string, so
                            // the entry is written without an id.
                            knotenWert = new XElement(nvgallg + "Wert", kuId.ToString());
                            knotenSchluessel.AddAfterSelf(knotenWert);
                        }
                        else
                        {
                            knotenWert.Value = kuId.ToString();
                        }
                    }
                }
            }

            // Keys not found anywhere are appended only to the first matched node. Example: two
            // technical data nodes without AngebotId receive one new entry, in the first node.
            if (!agExists)
            {
                XElement agNode = CreateSchluesselWert(nvgallg, "AngebotId", angebotId.ToString());
                knotenTechnischeDaten.FirstOrDefault().Add(agNode);
            }

            if (!kundeExists)
            {
                XElement kundeNode = CreateSchluesselWert(nvgallg, "KundenId", kuId.ToString());
                knotenTechnischeDaten.FirstOrDefault().Add(kundeNode);
            }
        }

        /// <summary>
        /// Builds one SchluesselWert element with its Schluessel and Wert children in the given
        /// namespace.
        /// </summary>
        private static XElement CreateSchluesselWert(XNamespace nvgallg, string key, string value)
        {
            return new XElement(nvgallg + "SchluesselWert", new XElement(nvgallg + "Schluessel", key), new XElement(nvgallg + "Wert", value));
        }

        /// <summary>
        /// Wenn die Daten nicht im technischen Anteil stehen muss das komplette Angebot gekapselt werden um die
        /// AngebotId/KundenId in den technischen Daten zu finden.
        /// </summary>
        private void SetIdsInDaten(XElement dataobject, Encoding encoding, ulong angebotId, ulong? kuId)
        {
            // The current case is cloned so it can be restored after the embedded case has been
            // loaded in its place.
            BT_Geschaeftsvorgang tmpDaten = Daten.Clone() as BT_Geschaeftsvorgang;

            using (MemoryStream im = new MemoryStream(encoding.GetBytes(dataobject.Value)))
            {
                // LadeDaten replaces Daten with the case parsed from the dataObject text, so
                // TechnischeDaten below refers to that case.
                LadeDaten(im);
            }

            if (Daten != null)
            {
                TechnischeDaten.SetzeWertZuSchluessel("AngebotId", angebotId.ToString());
                // A null kuId is written as the empty text from Nullable.ToString.
                TechnischeDaten.SetzeWertZuSchluessel("KundenId", kuId.ToString());
            }

            using (MemoryStream ms = new MemoryStream())
            {
                XmlSchreiben(ms);
                ms.Position = 0;

                // The written case is read back with the same encoding as the original text and
                // replaces the dataObject content.
                using (StreamReader sr = new StreamReader(ms, encoding))
                {
                    dataobject.Value = sr.ReadToEnd();
                }
            }
            // The original case becomes current again, so the caller's dialog state is unchanged.
            Daten = tmpDaten;
        }

        /// <summary>
        /// Removes the dialog state keys from the technical data and returns the removed entries,
        /// so callers can serialize or reload the case without them and add them back afterwards.
        /// AngebotId, KundenId and the search fields are not in the list and stay.
        /// </summary>
        private List<BT_SchluesselWert> LoescheTechnischeDatenKundenDb()
        {
            List<BT_SchluesselWert> entfernteWerte = new List<BT_SchluesselWert>();

            entfernteWerte.AddRange(TechnischeDaten.SchluesselWert.Where(x => x.Schluessel == "Benutzername" ||
                                                                              x.Schluessel == "GewaehlterKunde" ||
                                                                              x.Schluessel == "GewaehltesAngebot" ||
                                                                              x.Schluessel == "GewaehlterArbeitgeber" ||
                                                                              x.Schluessel == "GewaehltesDokument" ||
                                                                              x.Schluessel == "HatGesucht" ||
                                                                              x.Schluessel == "HatGespeichert" ||
                                                                              x.Schluessel == "Ausgabetext" ||
                                                                              x.Schluessel == "Fehlertext"));

            // The matches are first copied into a list by AddRange, so entries are removed while
            // walking that list rather than the collection being changed.
            foreach (BT_SchluesselWert kvpFaell in entfernteWerte)
            {
                TechnischeDaten.SchluesselWert.Remove(kvpFaell);
            }

            return entfernteWerte;
        }

        // Speicher- und Holmethoden

        /// <summary>
        /// Holt den Kunden mit der übergebenen Id aus der Datenbank.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde HoleKundeAusDB(string kundenId)
        {
            ulong id;
            // The parse result is ignored; an unparsable id leaves id at 0 and the service is
            // asked for KuID 0.
            ulong.TryParse(kundenId, out id);

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde suchKunde = new Kunde() { KuID = id };

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] geholterKunde;

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                // A non-exact search on the id; the result is used only when it contains exactly
                // one customer.
                geholterKunde = svcClient.KundenLaden(zugd, suchKunde, false);
            }
            if ((geholterKunde == null) || (geholterKunde.Length != 1))
            {
                return null;
            }

            return geholterKunde.FirstOrDefault();
        }

        /// <summary>
        /// Sucht nach allen Kunden anhand des Suchtextes.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] HoleKundenAusDB()
        {
            // Uses the search field values, so the customer table shows what the search mask
            // describes.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde suchKunde = new Kunde()
            {
                Name = Nachname,
                Ort = Ort
            };

            return HoleKundenAusDB(suchKunde, false);
        }

        /// <summary>
        /// Sucht nach Kunden anhand der im Schlüsselwert angegebenen Kunden-Eigenschaften.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] HoleKundenAusDB(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde _kunde, bool _exaktMatch)
        {
            // A null search object returns null without calling the service. The Console lines
            // only log time stamps around the service call.
            if (_kunde == null)
            {
                return null;
            }
            Console.WriteLine("Kundendatenbank: HoleKundenAusDB CreateZugangsdaten" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            Zugangsdaten zugd = CreateZugangsdaten();

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] holKunden;
            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                Console.WriteLine("Kundendatenbank: HoleKundenAusDB KundenLaden" + DateTime.Now.ToString("HH:mm:ss.ffff"));
                holKunden = svcClient.KundenLaden(zugd, _kunde, _exaktMatch);
                Console.WriteLine("Kundendatenbank: HoleKundenAusDB KundenLaden ready" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            }
            if (holKunden != null)
            {
                foreach (var holKunde in holKunden)
                {
                    // Postcodes are trimmed so later displays and comparisons see no padding.
                    if (holKunde != null && holKunde.PLZ != null)
                    {
                        holKunde.PLZ = holKunde.PLZ.Trim();
                    }
                }
            }
            Console.WriteLine("Kundendatenbank: HoleKundenAusDB ende" + DateTime.Now.ToString("HH:mm:ss.ffff"));

            return holKunden;
        }

        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] HoleAehnlicheKundenAusDB(BT_Person _person)
        {
            // Exact search on surname, first name and birth date of the case customer; callers act
            // only on zero, one or several hits.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde suchKunde = new Kunde()
            {
                Name = _person.Name,
                Vorname = _person.Vorname,
                Geburtsdatum = _person.Geburtsdatum_DateTime
            };

            return HoleKundenAusDB(suchKunde, true);
        }

        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber[] HoleArbeitgeberAusDb()
        {
            // The customer search text also serves as employer name and town.
            Arbeitgeber suchAg = new Arbeitgeber()
            {
                Name = Nachname,
                Ort = Ort
            };

            return HoleArbeitgeberAusDb(suchAg);
        }

        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber[] HoleArbeitgeberAusDb(Arbeitgeber ag)
        {
            if (ag == null)
            {
                return null;
            }

            Arbeitgeber[] holAgs;
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                holAgs = svcClient.ArbeitgeberLaden(zugd, ag);
            }
            // Postcodes of employers are trimmed the same way as those of customers.
            if (holAgs != null)
            {
                foreach (var holAg in holAgs)
                {
                    if (holAg != null && holAg.PLZ != null)
                    {
                        holAg.PLZ = holAg.PLZ.Trim();
                    }
                }
            }

            return holAgs;
        }

        /// <summary>
        /// Sucht nach Angeboten anhand des Suchtextes und der sonstigen Suchbedingungen.
        /// </summary>
        /// <param name="_suchAngebot">Optionen der gewünschten Angebote, relevant sind VUNr., VersSparte und ProduktBezeichnung</param>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] HoleAngebote(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot _suchAngebot)
        {
            // The customer part of the search comes from the search fields, the offer part from
            // the caller's object; GetGruppeKundeAngebot passes archive filter and agency number
            // there.
            Kunde suchKnd = new Kunde()
            {
                Name = Nachname,
                Ort = Ort
            };
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();

            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                // Returning inside the using still disposes the client after the call.
                return svcClient.AngeboteLaden(zugd, suchKnd, _suchAngebot);
            }
        }

        /// <summary>
        /// Holt anhand der übergebenen Kunden-Id die dazugehörigen Angebote.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] HoleAngebote(string _kundenID, out SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde _kunde)
        {
            ulong kuId;
            Angebot[] angebote;

            // A non-numeric id returns null for both the offers and the customer without calling
            // the service; the returned customer supplies the table heading in AddAngebotsTabelle.
            if (ulong.TryParse(_kundenID, out kuId))
            {
                Zugangsdaten zugd = CreateZugangsdaten();
                using (KundenDBClient svcClient = new KundenDBClient(ConnectionString))
                {
                    angebote = svcClient.AngeboteKundeLaden(out _kunde, zugd, kuId);
                }
            }
            else
            {
                _kunde = null;
                return null;
            }

            return angebote;
        }

        /// <summary>
        /// Holt anhand der übergebenen Arbeitgeber-Id die dazugehörigen Angebote.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] HoleAngebote(string arbeitgeberId, out SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber ag)
        {
            ulong arId;
            Angebot[] angebote;

            // Same rules as the customer overload: a non-numeric id yields null offers and a null
            // employer.
            if (ulong.TryParse(arbeitgeberId, out arId))
            {
                Zugangsdaten zugd = CreateZugangsdaten();
                using (KundenDBClient svcClient = new KundenDBClient(ConnectionString))
                {
                    angebote = svcClient.AngeboteArbeitgeberLaden(out ag, zugd, arId);
                }
            }
            else
            {
                ag = null;
                return null;
            }

            return angebote;
        }

        /// <summary>
        /// Hängt Kunde und Angebot im FallManager.Service-Aufruf an ein Angebot.
        /// </summary>
        private void AngebotUndKundeSpeichern(ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kunde)
        {
            // One time stamp is used for both records, so offer save date and last consultation
            // match.
            DateTime stamp = DateTime.Now;
            if (angebot != null)
            {
                angebot.DatumSpeicherung = stamp;
            }
            if (kunde != null)
            {
                kunde.LetzteBeratung = stamp;
                // The role comes from GetDbRolle and is null outside analysis mode or without the
                // needed rights.
                kunde.Rolle = GetDbRolle();
            }
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                // Both records are passed by reference, so ids assigned by the service flow back
                // to the caller.
                svcClient.AngebotKundeSpeichern(zugd, ref kunde, ref angebot);
            }
        }

        /// <summary>
        /// Speichert ein BAV-Angebot mit Kunde und Arbeitgeber.
        /// </summary>
        private void AngebotSpeichernBav(ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kunde, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber ag)
        {
            DateTime stamp = DateTime.Now;
            if (angebot != null)
            {
                angebot.DatumSpeicherung = stamp;
            }
            if (kunde != null)
            {
                kunde.LetzteBeratung = stamp;
            }
            if (ag != null)
            {
                ag.LetzteBeratung = stamp;
            }
            // The employer is looked up by name and full address; when exactly one matches, that
            // database record is saved instead of the converted one.
            Arbeitgeber suchAg = new Arbeitgeber()
            {
                Name = ag.Name,
                Strasse = ag.Strasse,
                Hausnummer = ag.Hausnummer,
                PLZ = ag.PLZ,
                Ort = ag.Ort
            };
            Arbeitgeber[] holAgs = HoleArbeitgeberAusDb(suchAg);
            if (holAgs != null && holAgs.Length == 1)
            {
                ag = holAgs[0];
            }

            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                // Customer, employer and offer are stored in one service call, each passed by
                // reference.
                svcClient.AngebotKundeArbeitgeberSpeichern(zugd, ref kunde, ref ag, ref angebot);
            }
        }
        #endregion Nutzung der KuDB

        #region Dialoganzeigeroutinen

        /// <summary>
        /// Finds the customer of the current case, or null with a message in meldung. Offers need a
        /// policyholder, or for BAV modules the insured person, that is a BT_Person in TAA.Partner
        /// with the same PartnerID; analyses use Analyse.GetKunde.
        /// </summary>
        private BT_Person GetAktuellenKunden(out string meldung)
        {
            BT_Person aktuellerKunde = null;

            bool hatAngebot = TAA != null;
            bool hatAnalyse = Analyse != null;

            // Without TAA and Analyse there is no case to take a customer from.
            if (!hatAngebot && !hatAnalyse)
            {
                meldung = "Kein gültiger Geschäftsvorgang gefunden.";
                return null;
            }

            // An empty partner list stops here, before any role lookup.
            if (Daten != null)
            {
                List<BT_Partner> partnerliste = Daten.Partnerliste();
                if (partnerliste == null || partnerliste.Count == 0)
                {
                    meldung = "Keine Person in der PartnerListe. Kunde kann nicht gespeichert werden.";
                    return null;
                }
            }

            if (hatAngebot)
            {
                string partnerID;
                // For BAV module cases the customer is the insured person, found by
                // GetKunde(false); otherwise it is the policyholder.
                if (IstBav())
                {
                    BT_Partner vp = GetKunde(false);
                    if (vp == null)
                    {
                        meldung = "Versicherte Person nicht gesetzt. Kunde kann nicht gespeichert werden.";
                        return null;
                    }
                    partnerID = vp.PartnerID;
                }
                else
                {
                    var vn = TAA.Versicherungsnehmer;
                    if (vn == null)
                    {
                        meldung = "Versicherungsnehmer nicht gesetzt. Kunde kann nicht gespeichert werden.";
                        return null;
                    }
                    partnerID = vn.PartnerID;
                }
                // Only BT_Person partners count; a matching PartnerID on another partner type
                // still ends in the error message.
                aktuellerKunde = TAA.Partner.OfType<BT_Person>().FirstOrDefault(partner => partner.PartnerID == partnerID);
                if (aktuellerKunde == null)
                {
                    meldung = "Keine Person in der PartnerListe entspricht dem Versicherungsnehmer. Kunde kann nicht gespeichert werden.";
                    return null;
                }
            }
            else if (hatAnalyse)
            {
                aktuellerKunde = Analyse.GetKunde();
            }
            // meldung is null on success and also when the analysis returned no customer.
            meldung = null;

            return aktuellerKunde;
        }

        // Speichermethoden
        #region Datenbankspeicherung

        /// <summary>
        /// Aktualisiert die Kundendaten in der KuDB anhand des aktuellen BT-Falls.
        /// </summary>
        /// <returns>Wahr, wenn etwas gespeichert werden konnte.</returns>
        private bool SpeichereCalneDexFall(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kunde)
        {
            // TAA is preferred over Analyse; with neither, the offer stays null and the save below
            // returns false.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot = null;
            if (TAA != null)
            {
                angebot = TAA.ToAngebot();
            }
            else if (Analyse != null)
            {
                angebot = Analyse.ToAngebot();
            }

            return SpeichereCalneDexFall(ref kunde, ref angebot);
        }

        /// <summary>
        /// Aktualisiert die Kundendaten in der KuDB anhand des aktuellen BT-Falls.
        /// </summary>
        /// <returns>Wahr, wenn etwas gespeichert werden konnte.</returns>
        private bool SpeichereCalneDexFall(ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kunde, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angebot)
        {
            // Returns false, saving nothing, when Data is empty or no offer exists.
            if (!string.IsNullOrEmpty(Data))
            {
                if (angebot != null)
                {
                    // The stored offer XML is the decoded Data text, not a fresh serialization of
                    // the current case.
                    angebot.XMLAngebot = Encoding.UTF8.GetString(Convert.FromBase64String(Data));
                    BT_Partner arb = null;
                    // Only in BAV module cases is an employer of the current customer looked up;
                    // the first one returned is used.
                    if (IstBav())
                    {
                        string dummy;
                        BT_Person aktKunde = GetAktuellenKunden(out dummy);
                        if (aktKunde != null)
                        {
                            arb = Daten.GetArbeitgeber(aktKunde.PartnerID).FirstOrDefault();
                        }
                    }
                    // An employer with a non-blank name sends the save through
                    // AngebotSpeichernBav; otherwise offer and customer are saved without
                    // employer.
                    if (arb != null && !string.IsNullOrWhiteSpace(arb.Name))
                    {
                        Arbeitgeber speichAg = arb.ToArbeitgeber();
                        AngebotSpeichernBav(ref angebot, ref kunde, speichAg);
                    }
                    else
                    {
                        AngebotUndKundeSpeichern(ref angebot, ref kunde);
                    }
                    // Clearing Data makes a second save of the same case return false and makes
                    // SindSpeicherDatenVorhanden fail until new data arrives.
                    Data = null;

                    // Dropping the caches makes a new or changed customer appear in the next
                    // customer table.
                    KundenCache = null;
                    ArbeitgeberCache = null;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Speichert die übergebenen Dokumente zu angId.
        /// </summary>
        private bool SpeichereDokumente(ulong angId, List<BT_KundendatenbankDokument> dokumente)
        {
            List<SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument> kuddbDokumente = new List<SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument>();
            foreach (BT_KundendatenbankDokument dok in dokumente)
            {
                // Every document gets the current time as its date.
                kuddbDokumente.Add(new Dokument
                {
                    Daten = dok.Daten,
                    Typ = dok.Dateityp,
                    Name = dok.Name,
                    Kategorie = dok.Kategorie,
                    Datum = DateTime.Now
                });
            }
            Dokument[] toSave = kuddbDokumente.ToArray();

            //Es muss der gewählte Benutzer an den FallManager weitergegeben werden, da unter dem Service Benutzer NCC, Archiv-Speicherung verweigert werden kann.
            using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
            {
                // The array is passed by reference, so the service can return the stored documents
                // with their DokID.
                svcClient.AddDokumente(CreateZugangsdaten(), angId, ref toSave);
            }

            // The caller's list is replaced by the returned documents, with DokID cast to long as
            // Id. The method always returns true; service errors propagate as exceptions.
            dokumente.Clear();
            foreach (Dokument kudbDok in toSave)
            {
                dokumente.Add(new BT_KundendatenbankDokument()
                {
                    Daten = kudbDok.Daten,
                    Dateityp = kudbDok.Typ,
                    Name = kudbDok.Name,
                    Kategorie = kudbDok.Kategorie,
                    Id = (long)kudbDok.DokID
                });
            }
            return true;
        }

        private bool IstBav()
        {
            // The check is a case-sensitive substring test on the module name.
            if (Daten != null && Daten.Modulname != null && Daten.Modulname.Contains("BAV"))
            {
                return true;
            }
            return false;
        }

        #endregion Datenbankspeicherung
        #endregion Dialoganzeigeroutinen

        /// <summary>
        /// Built fresh for each call, so it reflects the current user name, analysis state and
        /// Data.
        /// </summary>
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten CreateZugangsdaten()
        {
            return new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten()
            {
                Benutzer = FormatiereBenutzername(),
                IstAnalyseDb = (IstAnalyse || IstAnalyseDatei()) && BT_AllgemeineFunktionen.IstCalneDexOnlineVersion,
                ZebraTicket = ZebraTicket,
                Rolle = GetDbRolle(),
                UserCredentials = UserCredentials,
                IstOffline = !BT_AllgemeineFunktionen.IstCalneDexOnlineVersion
            };
        }

        private string FormatiereBenutzername()
        {
            // A null name, or one that already holds a backslash, is passed on unchanged.
            if (Benutzername == null || Benutzername.Contains('\\'))
            {
                return Benutzername;
            }
            // Any other name gets the fixed domain prefix and a backslash in front. Example:
            // "user1" becomes the prefix, a backslash, then "user1".
            return "ZENDELIO\\" + Benutzername;
        }

        private bool IstAnalyseDatei()
        {
            // The DataType entry of the outer dictionary in Data decides; an empty Data counts as
            // no analysis file.
            if (!string.IsNullOrEmpty(Data))
            {
                XDocument xmlDocument = XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Data)));
                string daType = GetValueNode(xmlDocument, "DataType").Value;
                if (daType == "SL_AnalyseNeu")
                {
                    return true;
                }
            }
            return false;
        }

        private string GetDbRolle()
        {
            // Outside analysis mode there is no role. AnalyseDBalles is checked first, so a user
            // holding both rights gets "Vertrieb".
            if (IstAnalyse)
            {
                if (IstRechtVorhanden(BT_Rechtezugriff.AnalyseDBalles))
                {
                    return "Vertrieb";
                }
                if (IstRechtVorhanden(BT_Rechtezugriff.AnalyseDB))
                {
                    return "NCC";
                }
            }
            return null;
        }

        /// <summary>
        /// Holt das Angebot aus der Datenbank und legt dessen Xml komprimiert als Archiv-Dokument beim Angebot ab.
        /// </summary>
        /// <param name="angebotsId">ID des zu archivierenden Angebots.</param>
        private void SpeichereAltenFallAlsArchiv(ulong angebotsId)
        {
            // The stored offer is fetched and its XML is attached, GZip compressed, as an Archiv
            // document dated with the offer's save date; ButtonLadeFallAusArchiv reverses this.
            SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
            using (KundenDBClient svcClient = new KundenDBClient(ConnectionString))
            {
                Angebot alt = svcClient.AngebotKomplett(zugd, angebotsId);
                Dokument archivDok;
                using (MemoryStream compressedStream = new MemoryStream())
                {
                    // The GZipStream is closed before ToArray is read, so all compressed data
                    // including its footer is in the buffer; MemoryStream.ToArray still works
                    // after the stream is closed.
                    using (GZipStream gz = new GZipStream(compressedStream, CompressionMode.Compress))
                    {
                        byte[] uncompressedData = Encoding.UTF8.GetBytes(alt.XMLAngebot);
                        gz.Write(uncompressedData, 0, uncompressedData.Length);
                    }
                    archivDok = new Dokument
                    {
                        Daten = compressedStream.ToArray(),
                        Name = "Analysedatei (*.CalneDex)",
                        Typ = ".CalneDex",
                        Kategorie = "Archiv",
                        Datum = alt.DatumSpeicherung
                    };
                }
                Dokument[] toSave = new Dokument[] { archivDok };
                // The same client and credentials add the archive document to the same offer.
                svcClient.AddDokumente(zugd, angebotsId, ref toSave);
            }
        }

        private static string FormatiereDokumentName(Dokument dokument)
        {
            string dokName = dokument.Name;
            // Archive documents get a fixed base name plus their date, written with hyphens
            // between hour and minute instead of a colon.
            if (dokument.Kategorie == "Archiv")
            {
                dokName = "Analysedatei";
                if (dokument.Datum != null)
                {
                    dokName += dokument.Datum.Value.ToString(" dd.MM.yyyy HH-mm");
                }
            }
            // The type is treated as the extension with or without a leading dot. Example: name
            // "Vertrag" and type "pdf" give "Vertrag.pdf"; name "Vertrag.pdf" with type ".pdf"
            // stays as it is.
            string ext = dokument.Typ.StartsWith(".") ? dokument.Typ : "." + dokument.Typ;
            if (!dokName.EndsWith(ext))
            {
                dokName += ext;
            }
            // Every character that Path.GetInvalidFileNameChars lists is removed, so the name can
            // be used as a file name on the running platform.
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                dokName = dokName.Replace(invalid.ToString(), string.Empty);
            }
            return dokName;
        }

        #region Getter

        /// <summary>
        /// Getter callback bound to the search fields; each field key maps to the stored value of
        /// the same key, and unknown keys give null.
        /// </summary>
        public object GetWertGruppeSuche(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "KuDbNachname":
                    return Nachname;

                case "KuDbOrt":
                    return Ort;

                case "ZeigeNurNeueAnalysen":
                    return ZeigeNurNeue;

                case "Agenturnummer":
                    return Agenturnummer;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Getter callback for the completion form; values come from the current case customer, and
        /// null means no customer or an unknown key.
        /// </summary>
        public object GetWertKundendaten(BT_ErfassungsfeldInfo efi)
        {
            string dummy;
            BT_Person person = GetAktuellenKunden(out dummy);
            if (person == null)
            {
                return null;
            }

            switch (efi.Schluessel)
            {
                case "KuDbVorname":
                    return person.Vorname;

                case "KuDbNachname":
                    return person.Name;

                case "KuDbGeburtsdatum":
                    return person.Geburtsdatum_DateTime;
            }

            return null;
        }

        #endregion Getter

        #region Efis/Felder

        /// <summary>
        /// Cached search results sorted by name, kept as plain properties rather than technical
        /// data. A null or empty cache counts as not loaded, so a search without hits asks the
        /// service again on each render.
        /// </summary>
        private Kunde[] KundenCache { get; set; }

        private Arbeitgeber[] ArbeitgeberCache { get; set; }

        /// <summary>
        /// Set while the document table is built and read by AddButtonsDokument, so the table must
        /// be built before the button row.
        /// </summary>
        private bool IstDokumentArchiv { get; set; }

        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen = false)
        {
            // Reset on every render so a previous selection does not decide which load button is
            // shown.
            IstDokumentArchiv = false;
            
            BT_ErfassungsfeldInfo erfFeldInfo = new BT_ErfassungsfeldInfo(tabSchluessel, "Kundendatenbank");

            // A FehlertextEinzeln replaces the whole mask; only the user name field is added after
            // it.
            if (!string.IsNullOrEmpty(FehlertextEinzeln))
            {
                erfFeldInfo.Add(new BT_ErfassungsfeldInfo("Fehler", FehlertextEinzeln));
            }
            else
            {
                // Only the two known tab keys build a mask; any other key yields just the user
                // name field.
                switch (tabSchluessel)
                {
                    case "MaskeStandardSuche":
                        erfFeldInfo.KindInfos = GetLadenErfassungsfelder();
                        break;

                    case "MaskeKundeSpeichern":
                        if (HatGespeichert)
                        {
                            erfFeldInfo.Add(BT_KundenDBEfiFactory.EfiAnzeigetext(Ausgabetext));
                        }
                        else
                        {
                            erfFeldInfo.KindInfos = GetSpeichernErfassungsfelder();
                        }
                        break;
                }

                // The error text is added after the mask is built, so AddFehlertextEfi can find
                // the button row and place the text there.
                if (!string.IsNullOrEmpty(Fehlertext))
                {
                    AddFehlertextEfi(erfFeldInfo);
                }
            }

            // The user name field is always added and stays invisible unless the user has the
            // developer view right; SetWert reads it back from every top-level field.
            BT_ErfassungsfeldInfo<string> efiBenutzername = BT_KundenDBEfiFactory.EfiBenutzername();
            erfFeldInfo.Add(efiBenutzername);
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                efiBenutzername.RemoveKennzeichen(BT_Kennzeichen.Unsichtbar);
                erfFeldInfo.Add(new BT_ErfassungsfeldInfo("KudbName", IstAnalyse ? "AnalyseKUDB" : "KUDB"));
            }

            return erfFeldInfo;
        }

        /// <summary>
        /// Holt Efis zu den Feldern des Ladebuttons.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetLadenErfassungsfelder()
        {
            // The search group is always shown, the result group only after a search.
            List<BT_ErfassungsfeldInfo> erfaList = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo gruppeAktion = BT_KundenDBEfiFactory.EfiGruppeAktion("Angebot laden");
            erfaList.Add(gruppeAktion);

            gruppeAktion.Add(GetGruppeSuche());

            if (HatGesucht)
            {
                gruppeAktion.Add(GetGruppeKundeAngebot());
            }

            return erfaList;
        }

        /// <summary>
        /// Holt die Efi zum Suchfeld Panel.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeSuche()
        {
            Console.WriteLine("Kundendatenbank: GetGruppeSuche Start" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            BT_ErfassungsfeldInfo maske = BT_KundenDBEfiFactory.EfiGruppeSuche();

            // Each search field is bound with GetWertGruppeSuche as getter and SetWertSuche as
            // setter, so keys must match in both.
            BT_KundenDBEfiFactory.EfiNachname(IstAnalyse).AddTo(maske, GetWertGruppeSuche, SetWertSuche, true);

            BT_KundenDBEfiFactory.EfiOrt().AddTo(maske, GetWertGruppeSuche, SetWertSuche, true);

            BT_KundenDBEfiFactory.EfiAgenturnummer().AddTo(maske, GetWertGruppeSuche, SetWertSuche, true);

            // The archive filter field appears only in analysis mode.
            if (IstAnalyse)
            {
                BT_KundenDBEfiFactory.EfiArchiv().AddTo(maske, GetWertGruppeSuche, SetWertSuche, true);
            }

            BT_ErfassungsfeldInfo buttonzeile = BT_KundenDBEfiFactory.EfiButtonzeile("rBtn_Row_Search");
            maske.Add(buttonzeile);

            BT_ErfassungsfeldInfo<bool?> efiSuche = BT_KundenDBEfiFactory.EfiButton("rBtn_KndSearch", "Suchen", "KndSearch");
            buttonzeile.Add(efiSuche);
            Console.WriteLine("Kundendatenbank: GetGruppeSuche Ende" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            return maske;
        }

        /// <summary>
        /// Holt die Efi zu den gesuchten Kunden und Angeboten.
        /// </summary>
        /// <returns>Das passende <c>BT_UIEFi</c>.</returns>
        private BT_ErfassungsfeldInfo GetGruppeKundeAngebot()
        {
            Console.WriteLine("Kundendatenbank: GetGruppeKundeAngebot start" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            // Analysis mode lists offers directly; otherwise customers and employers are listed
            // first and offers only for the chosen one.
            BT_ErfassungsfeldInfo gruppeKundeAngebot = BT_KundenDBEfiFactory.EfiGruppeKundeAngebot(IstAnalyse);

            if (IstAnalyse)
            {
                BT_ErfassungsfeldInfo tabelleAngeboteAnalyse = BT_KundenDBEfiFactory.EfiTabelleAngebotAnalyse();
                gruppeKundeAngebot.Add(tabelleAngeboteAnalyse);

                Angebot[] angebote = HoleAngebote(new Angebot()
                {
                    IstArchiv = ZeigeNurNeue ? (bool?)false : null,
                    Agenturnummer = Agenturnummer
                });
                if (angebote != null)
                {
                    // Offers are sorted by their customer's surname, so each returned offer needs
                    // its Kunde set.
                    foreach (Angebot angebot in angebote.OrderBy(x => x.Kunde.Name))
                    {
                        AddAngebotAnalyseTabelleZeile(tabelleAngeboteAnalyse, angebot);
                    }

                    // The document table appears only when an offer is chosen and the offer search
                    // returned a list.
                    if (!string.IsNullOrEmpty(GewaehltesAngebot))
                    {
                        AddDokumentTabelle(gruppeKundeAngebot);
                    }
                }
            }
            else
            {
                AddKundenTabelle(gruppeKundeAngebot);

                if (!string.IsNullOrEmpty(GewaehlterKunde) || !string.IsNullOrEmpty(GewaehlterArbeitgeber))
                {
                    AddAngebotsTabelle(gruppeKundeAngebot);
                }
            }

            BT_ErfassungsfeldInfo buttonzeile = BT_KundenDBEfiFactory.EfiButtonzeile("rBtn_Row_Down");
            gruppeKundeAngebot.Add(buttonzeile);

            // Offer and customer buttons share one row; the document buttons get a second row in
            // analysis mode only.
            AddButtonsAngebot(buttonzeile);

            AddButtonsKunde(buttonzeile);

            if (IstAnalyse)
            {
                BT_ErfassungsfeldInfo buttonzeile2 = BT_KundenDBEfiFactory.EfiButtonzeile("rBtn_Row_Down2");
                gruppeKundeAngebot.Add(buttonzeile2);

                AddButtonsDokument(buttonzeile2);
            }

            Console.WriteLine("Kundendatenbank: GetGruppeKundeAngebot ende" + DateTime.Now.ToString("HH:mm:ss.ffff"));
            return gruppeKundeAngebot;
        }

        /// <summary>
        /// Holt die Efis für die Kundentabelle.
        /// </summary>
        private void AddKundenTabelle(BT_ErfassungsfeldInfo gruppeKundeAngebot)
        {
            string DebugString = "Kundendatenbank: AddKundenTabelle Start";
            System.DateTime t0 = System.DateTime.Now;
            Console.WriteLine(DebugString + (t0).ToString("HH:mm:ss.ffff"));
            // The caches are refilled only when null or empty; ?? replaces a null service result
            // with an empty array before sorting.
            if (KundenCache == null || KundenCache.Length == 0)
            {
                KundenCache = (HoleKundenAusDB() ?? new Kunde[0]).OrderBy(x => x.Name).ToArray();
            }
            if (ArbeitgeberCache == null || ArbeitgeberCache.Length == 0)
            {
                ArbeitgeberCache = (HoleArbeitgeberAusDb() ?? new Arbeitgeber[0]).OrderBy(x => x.Name).ToArray();
            }

            // The no-hits text is shown only when both customers and employers are empty.
            bool keineTreffer = (KundenCache == null || KundenCache.Length == 0) && (ArbeitgeberCache == null || ArbeitgeberCache.Length == 0);
            if (keineTreffer)
            {
                gruppeKundeAngebot.Add(BT_KundenDBEfiFactory.EfiAnzeigetext("Es wurden keine Kunden zu den angegebenen Suchkriterien gefunden."));
            }
            else
            {
                gruppeKundeAngebot.Add(new BT_ErfassungsfeldInfo("InfoTabelleKunden", "Kunden"));

                BT_ErfassungsfeldInfo tabelleKundeMaskeLaden = BT_KundenDBEfiFactory.EfiTabelleKundeMaskeLaden();
                gruppeKundeAngebot.Add(tabelleKundeMaskeLaden);

                foreach (Kunde kunde in KundenCache)
                {
                    AddKundenTabelleZeileLaden(tabelleKundeMaskeLaden, kunde);
                }

                // Employers follow customers in the same table; their row keys start with "AG" and
                // customer row keys with "KU", which is how SetWertKundeAngebot tells them apart.
                foreach (Arbeitgeber ag in ArbeitgeberCache)
                {
                    AddArbeitgeberTabelleZeileLaden(tabelleKundeMaskeLaden, ag);
                }
            }

            string DebugString2 = "Kundendatenbank: AddKundenTabelle ende";
            System.DateTime t2 = System.DateTime.Now;
            Console.WriteLine(DebugString2 + (t2).ToString("HH:mm:ss.ffff"));
        }

        /// <summary>
        /// Erstellt eine Zeile in der Kundentabelle zum Laden und übergibt diese der Efi.
        /// </summary>
        private void AddKundenTabelleZeileLaden(BT_ErfassungsfeldInfo efi, Kunde kunde)
        {
            // Example: KuID 42 gives row key "KU42" and checks the box when GewaehlterKunde is
            // "42"; SetWertKundeAngebot strips the two prefix characters again.
            string kundenTabelleId = kunde.KuID.ToString();
            BT_ErfassungsfeldInfo kundenZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("KU" + kundenTabelleId, String.Format("Tabellenzeile Kunde {0}", kundenTabelleId));
            kundenZeile.Typ = BT_Typ.TabelleZeile;
            efi.Add(kundenZeile);

            BT_ErfassungsfeldInfo<bool?> efiTabelleBool = BT_KundenDBEfiFactory.EfiTabelleBool();
            if (kundenTabelleId == GewaehlterKunde)
            {
                efiTabelleBool.Wert = true;
            }
            kundenZeile.Add(efiTabelleBool);

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeAnrede(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeVorname(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeNachname(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundePlzOrt(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeStrasse(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeLetzteAenderung(kunde));
        }

        /// <summary>
        /// Erstellt eine Zeile in der Kundentabelle zum Laden und übergibt diese der Efi.
        /// </summary>
        private void AddArbeitgeberTabelleZeileLaden(BT_ErfassungsfeldInfo efi, Arbeitgeber ag)
        {
            // Employer rows use the "AG" prefix, a fixed salutation "Firma" and an empty first
            // name cell.
            string agTabelleId = ag.AgID.ToString();
            BT_ErfassungsfeldInfo agZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("AG" + agTabelleId, String.Format("Tabellenzeile AG {0}", agTabelleId));
            agZeile.Typ = BT_Typ.TabelleZeile;
            efi.Add(agZeile);

            BT_ErfassungsfeldInfo<bool?> efiTabelleBool = BT_KundenDBEfiFactory.EfiTabelleBool();
            if (agTabelleId == GewaehlterArbeitgeber)
            {
                efiTabelleBool.Wert = true;
            }
            agZeile.Add(efiTabelleBool);

            agZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeAnrede("Firma"));

            agZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeVorname(null));

            agZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeNachname(ag));

            agZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundePlzOrt(ag));

            agZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeStrasse(ag));

            agZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeLetzteAenderung(ag));
        }

        /// <summary>
        /// Erstellt eine Zeile in der Kundentabelle zum speichern und übergibt diese der Efi.
        /// </summary>
        private void AddKundenTabelleZeileSpeichern(BT_ErfassungsfeldInfo efi, Kunde kunde)
        {
            // Rows of the save dialog use the bare id as key, because SetWertKundeSpeichern stores
            // the row key directly as GewaehlterKunde.
            string kundenTabelleId = kunde.KuID.ToString();
            BT_ErfassungsfeldInfo kundenZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt(kundenTabelleId, String.Format("Tabellenzeile Kunde {0}", kundenTabelleId));
            kundenZeile.Typ = BT_Typ.TabelleZeile;
            efi.Add(kundenZeile);

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundePlzOrt(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeStrasse(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeBeruf(kunde));

            kundenZeile.Add(BT_KundenDBEfiFactory.EfiTabelleKundeFamilienstand(kunde));

            BT_ErfassungsfeldInfo<bool?> efiTabelleBool = BT_KundenDBEfiFactory.EfiTabelleBool();
            if (kundenTabelleId == GewaehlterKunde)
            {
                efiTabelleBool.Wert = true;
            }
            kundenZeile.Add(efiTabelleBool);
        }

        /// <summary>
        /// Holt die Efis für die Angebotstabelle.
        /// </summary>
        private void AddAngebotsTabelle(BT_ErfassungsfeldInfo gruppeKundeAngebot)
        {
            // A chosen customer takes precedence over a chosen employer when fetching offers.
            Kunde kunde = null;
            Arbeitgeber ag = null;
            Angebot[] angebote = null;

            bool agGew = !string.IsNullOrEmpty(GewaehlterArbeitgeber);
            bool knduGew = !string.IsNullOrEmpty(GewaehlterKunde);

            if (knduGew)
            {
                angebote = HoleAngebote(GewaehlterKunde, out kunde);
            }
            else if (agGew)
            {
                angebote = HoleAngebote(GewaehlterArbeitgeber, out ag);
            }
            // No offers, or no parsable selection, shows a text and no table.
            if (angebote == null || angebote.Length == 0)
            {
                gruppeKundeAngebot.Add(BT_KundenDBEfiFactory.EfiAnzeigetext("Es wurden keine Angebote zum ausgewählten Kunden gefunden."));
                return;
            }

            if (knduGew)
            {
                gruppeKundeAngebot.Add(new BT_ErfassungsfeldInfo("InfoTabelleAngebote", string.Format("Angebote für {0} {1}", kunde.Vorname, kunde.Name)));
            }
            else if (agGew)
            {
                gruppeKundeAngebot.Add(new BT_ErfassungsfeldInfo("InfoTabelleAngebote", string.Format("Angebote für Firma {0}", ag.Name)));
            }

            BT_ErfassungsfeldInfo tabelleAngebot = BT_KundenDBEfiFactory.EfiTabelleAngebot();
            gruppeKundeAngebot.Add(tabelleAngebot);

            foreach (Angebot angebot in angebote)
            {
                // For an employer only offers with IstBav true are listed; for a customer all
                // offers are listed.
                if (knduGew || (agGew && angebot.IstBav()))
                {
                    AddAngebotsTabelleZeile(tabelleAngebot, angebot);
                }
            }

            // When the service returns exactly one offer it is selected during rendering, which
            // also clears the document selection if it changes. The count includes offers hidden
            // by the employer filter.
            if (angebote.Length == 1)
            {
                GewaehltesAngebot = angebote[0].AngID.ToString();
            }
        }

        /// <summary>
        /// Fügt eine Angebotstabellenzeile zur Angebotstabelle hinzu.
        /// </summary>
        private void AddAngebotsTabelleZeile(BT_ErfassungsfeldInfo efi, Angebot angebot)
        {
            // Offer rows use the bare AngID as key, the form SetWertKundeAngebot stores as
            // GewaehltesAngebot.
            string angId = angebot.AngID.ToString();
            BT_ErfassungsfeldInfo angebotsZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt(angId, String.Format("Tabellenzeile Angebot {0}", angId));
            angebotsZeile.Typ = BT_Typ.TabelleZeile;
            efi.Add(angebotsZeile);

            BT_ErfassungsfeldInfo<bool?> efiTabelleBool = BT_KundenDBEfiFactory.EfiTabelleBool();
            if (angId == GewaehltesAngebot)
            {
                efiTabelleBool.Wert = true;
            }
            angebotsZeile.Add(efiTabelleBool);

            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotSparte(angebot));

            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotProdukt(angebot));

            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotBeitrag(angebot));

            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotZahlweise(angebot));

            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotBeginn(angebot));

            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotLetzteAenderung(angebot));
        }

        /// <summary>
        /// Fügt eine Angebot Archiv Tabellenzeile zur Angebot Archiv Tabelle hinzu.
        /// </summary>
        private void AddAngebotAnalyseTabelleZeile(BT_ErfassungsfeldInfo efi, Angebot angebot)
        {
            // Read-only row for the analysis offer table; the checkbox is the last cell, and the
            // archive column shows "Ja" only when IstArchiv is true, "Nein" for false and null.
            string angId = angebot.AngID.ToString();
            BT_ErfassungsfeldInfo angebotsZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt(angId, String.Format("Tabellenzeile Angebot {0}", angId));
            angebotsZeile.Typ = BT_Typ.TabelleZeile;
            efi.Add(angebotsZeile);

            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleKundeVorname",
                AnzeigeText = "TabelleAngebotVorname",
                Wert = angebot.Kunde.Vorname,
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleKundeNachname",
                AnzeigeText = "TabelleAngebotNachname",
                Wert = angebot.Kunde.Name,
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleKundeGeburtsdatum",
                AnzeigeText = "TabelleAngebotGeburtsdatum",
                Wert = angebot.Kunde.Geburtsdatum == null ? null : angebot.Kunde.Geburtsdatum.Value.ToShortDateString(),
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleKundePlzOrt",
                AnzeigeText = "TabelleAngebotPlz",
                Wert = angebot.Kunde.GetPlz(),
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleAngeboteAgenturnummer",
                AnzeigeText = "TabelleAngebotAgenturnummer",
                Wert = angebot.Agenturnummer,
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleAngeboteVertragsdatum",
                AnzeigeText = "TabelleAngebotVertragsdatum",
                Wert = angebot.Vertragsdatum == null ? null : angebot.Vertragsdatum.Value.ToShortDateString(),
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleAngeboteArchiv",
                AnzeigeText = "TabelleAngebotDatev",
                Wert = angebot.IstArchiv == true ? "Ja" : "Nein",
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });
            angebotsZeile.Add(BT_KundenDBEfiFactory.EfiTabelleAngebotLetzteAenderung(angebot));

            var tabelleAngebotAnalyseBool = BT_KundenDBEfiFactory.EfiTabelleBool();
            if (angId == GewaehltesAngebot)
            {
                tabelleAngebotAnalyseBool.Wert = true;
            }
            angebotsZeile.Add(tabelleAngebotAnalyseBool);
        }

        /// <summary>
        /// Holt die Efis für die Dokumententabelle.
        /// </summary>
        private void AddDokumentTabelle(BT_ErfassungsfeldInfo gruppeKundeAngebot)
        {
            // Nothing is added without a chosen offer or when the offer has no documents.
            if (string.IsNullOrEmpty(GewaehltesAngebot))
            {
                return;
            }

            Dokument[] dokumente = LadeDokumenteEckdaten();
            if (dokumente == null || dokumente.Length == 0)
            {
                return;
            }

            gruppeKundeAngebot.Add(new BT_ErfassungsfeldInfo("Textblablubb", "Dokumente"));

            BT_ErfassungsfeldInfo tabelle = BT_KundenDBEfiFactory.EfiTabelleDokument();
            foreach (Dokument doc in dokumente)
            {
                AddTabelleDokumenteZeile(tabelle, doc);
            }

            // The table is attached to the group only after all rows are filled.
            tabelle.AddTo(gruppeKundeAngebot);
        }

        /// <summary>
        /// Erstellt eine Dokumententabellenzeile und übergibt diese der Efi.
        /// </summary>
        private void AddTabelleDokumenteZeile(BT_ErfassungsfeldInfo tabelle, Dokument dokument)
        {
            string docId = dokument.DokID.ToString();
            BT_ErfassungsfeldInfo tabellenZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt(docId, String.Format("Tabellenzeile Dokument {0}", docId));
            tabellenZeile.Typ = BT_Typ.TabelleZeile;
            tabelle.Add(tabellenZeile);

            tabellenZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleKundeNachname",
                AnzeigeText = "TabelleDokumentName",
                Wert = dokument.Name,
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });

            tabellenZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleDokumenteKategorie",
                AnzeigeText = "TabelleDokumentKategorie",
                Wert = dokument.Kategorie,
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });

            tabellenZeile.Add(new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "TabelleKundeLetzteAenderung",
                AnzeigeText = "TabelleDokumentDatum",
                Wert = dokument.Datum == null ? null : dokument.Datum.Value.ToString("dd.MM.yyyy HH:mm"),
                Kennzeichen = BT_Kennzeichen.NurAnzeige
            });

            var checkbox = BT_KundenDBEfiFactory.EfiTabelleBool();
            // A checked archive document sets IstDokumentArchiv, which switches the load button to
            // the archive load.
            if (docId == GewaehltesDokument)
            {
                checkbox.Wert = true;
                if (dokument.Kategorie == "Archiv")
                {
                    IstDokumentArchiv = true;
                }
            }
            tabellenZeile.Add(checkbox);
        }

        private void AddButtonsAngebot(BT_ErfassungsfeldInfo buttonzeile)
        {
            BT_ErfassungsfeldInfo<bool?> efiAngLoad = BT_KundenDBEfiFactory.EfiButton("rBtn_AngLoad", "Angebot laden", "AngLoad");
            buttonzeile.Add(efiAngLoad);

            BT_ErfassungsfeldInfo<bool?> efiAngExport = BT_KundenDBEfiFactory.EfiButton("rBtn_AngExport", "Angebot exportieren", "AngExport");
            buttonzeile.Add(efiAngExport);

            BT_ErfassungsfeldInfo<bool?> efiAngDelete = BT_KundenDBEfiFactory.EfiButton("rBtn_AngDelete", "Angebot löschen", "AngDelete");
            buttonzeile.Add(efiAngDelete);

            // Offer buttons stay in the tree but are hidden until an offer is chosen.
            if (string.IsNullOrEmpty(GewaehltesAngebot))
            {
                efiAngLoad.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                efiAngExport.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                efiAngDelete.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
        }

        private void AddButtonsKunde(BT_ErfassungsfeldInfo buttonzeile)
        {
            BT_ErfassungsfeldInfo<bool?> efiKndLoad = BT_KundenDBEfiFactory.EfiButton("rBtn_KndLoad", "Kunde laden", "KndLoad");
            buttonzeile.Add(efiKndLoad);

            BT_ErfassungsfeldInfo<bool?> efiKndDelete = BT_KundenDBEfiFactory.EfiButton("rBtn_KndDelete", "Kunde löschen", "KndDelete");
            buttonzeile.Add(efiKndDelete);

            // The customer buttons are hidden while only an employer is chosen, since they act on
            // GewaehlterKunde.
            if (string.IsNullOrEmpty(GewaehlterKunde))
            {
                efiKndLoad.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                efiKndDelete.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
        }

        private void AddButtonsDokument(BT_ErfassungsfeldInfo buttonzeile)
        {
            BT_ErfassungsfeldInfo<bool?> efiAddDok = BT_KundenDBEfiFactory.EfiButton("rBtn_AddDok", "Dokument hinzufügen", "AddDok");
            buttonzeile.Add(efiAddDok);

            if (string.IsNullOrEmpty(GewaehltesAngebot))
            {
                efiAddDok.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            BT_ErfassungsfeldInfo<bool?> efiDokLoad = BT_KundenDBEfiFactory.EfiButton("rBtn_DokLoad", "Dokument laden", "DokLoad");
            buttonzeile.Add(efiDokLoad);

            BT_ErfassungsfeldInfo<bool?> efiArchivLoad = BT_KundenDBEfiFactory.EfiButton("rBtn_ArchivLoad", "Archiv laden", "ArchivLoad");
            buttonzeile.Add(efiArchivLoad);

            // Exactly one of the two load buttons stays visible: archive load for archive
            // documents, plain load for others.
            if (IstDokumentArchiv)
            {
                efiDokLoad.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            else
            {
                efiArchivLoad.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            BT_ErfassungsfeldInfo<bool?> efiDokDelete = BT_KundenDBEfiFactory.EfiButton("rBtn_DokDelete", "Dokument löschen", "DokDelete");
            buttonzeile.Add(efiDokDelete);

            // Without a chosen document IstDokumentArchiv stays false, so archive load is already
            // hidden and this hides the remaining load and delete buttons.
            if (string.IsNullOrEmpty(GewaehltesDokument))
            {
                efiDokDelete.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                efiDokLoad.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
        }

        private List<BT_ErfassungsfeldInfo> GetSpeichernErfassungsfelder()
        {
            #region Debug-Methodsvar
            // Ungut, eine Reflection in einer Schleife: aber: damit es in der Mitte eines Citrx-
            // Clients auch einen Callback auf die Debugger-Instanz im Clienten bekommt.
            System.Reflection.MethodInfo debugMethodInfo = null;
            object debugLogSeverityInfo = null;
            try
            {
                // If the logging type or the method is not found, the exception is swallowed; the
                // extra log call runs only when both lookups succeed, while Debugger.Log below
                // always runs.
                debugMethodInfo = Type.GetType("BT.Service.ConfigCollection,BT.Service.Config").GetMethods().Single(
                     x => x.Name == "Log" && x.GetParameters().Count() == 5);
                debugLogSeverityInfo = Type.GetType("BT.Service.ConfigCollection+Log_severity,BT.Service.Config").GetEnumValues().GetValue(4);
            }
            catch { }
            #endregion
            System.DateTime t0 = System.DateTime.Now;

            string meldung;
            BT_Person aktuellerKunde;
            List<BT_ErfassungsfeldInfo> erfaList = new List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo maske = BT_KundenDBEfiFactory.EfiGruppeSpeichern();
            erfaList.Add(maske);

            // Without Data or a user name, a DatenSchluessel field is added so the client can send
            // the case data back, together with the message why saving is not yet possible.
            if (!SindSpeicherDatenVorhanden(out meldung))
            {
                maske.Add(BT_KundenDBEfiFactory.EfiDatenSchluessel());
                maske.Add(BT_KundenDBEfiFactory.EfiAnzeigetext(meldung));
            }
            else
            {
                aktuellerKunde = GetAktuellenKunden(out meldung);
                // A known offer id means this case was loaded from the database; the service is
                // asked whether that offer still exists and, if so, the overwrite question with
                // its buttons is shown. Otherwise the mask stays empty.
                if (TechnischeDaten.HatEintragMitSchluessel("AngebotId"))
                {
                    ulong angId;
                    if (ulong.TryParse(TechnischeDaten.GetWertZuSchluessel("AngebotId"), out angId))
                    {
                        // prüfen ob Angebot schon vorhanden ist und reagieren:
                        bool angvorhanden;
                        SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten zugd = CreateZugangsdaten();
                        using (SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient svcClient = new SYRIVO.Net.BL.Kundendatenbank.KudbSvc.KundenDBClient(ConnectionString))
                        {
                            angvorhanden = svcClient.HatAngebot(zugd, angId);
                        }

                        if (angvorhanden)
                        {
                            maske.Add(BT_KundenDBEfiFactory.EfiAnzeigetext("Soll das vorhandene Angebot überschrieben werden?"));
                            maske.AddButtonzeileAngebotUeberschreiben();
                        }
                    }
                }
                else if ((aktuellerKunde == null) || string.IsNullOrEmpty(aktuellerKunde.Vorname) || string.IsNullOrEmpty(aktuellerKunde.Name) || (aktuellerKunde.Geburtsdatum_DateTime == null))
                {
                    AddGruppeKundendateneingabe(maske);
                }
                else
                {
                    SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] aehnlicheKunden = HoleAehnlicheKundenAusDB(aktuellerKunde);
                    bool keinKunde          = (aehnlicheKunden == null || (aehnlicheKunden.Length == 0));
                    bool einKunde           = (aehnlicheKunden != null && aehnlicheKunden.Length == 1);
                    bool einKundeIdentisch  = einKunde && aehnlicheKunden[0].IstIdentisch(aktuellerKunde.ToKunde());

                    // No similar customer: the case is saved at once during rendering as a new
                    // customer, and the success text is shown.
                    if (keinKunde)
                    {
                        SpeichereCalneDexFall(aktuellerKunde.ToKunde());
                        HatGespeichert = true;
                        Ausgabetext = string.Format("Der neue Kunde {0} {1} wurde angelegt und das Angebot gespeichert.", aktuellerKunde.Vorname, aktuellerKunde.Name);
                        maske.Add(BT_KundenDBEfiFactory.EfiAnzeigetext(Ausgabetext));
                    }
                    else if (einKunde)
                    {
                        // One identical customer: the offer is saved under that existing record
                        // without asking.
                        if (einKundeIdentisch)
                        {
                            SpeichereCalneDexFall(aehnlicheKunden[0]);

                            maske.Add(BT_KundenDBEfiFactory.EfiAnzeigetext(string.Format("Das Angebot für {0} {1} wurde gespeichert.", aehnlicheKunden[0].Vorname, aehnlicheKunden[0].Name)));
                        }
                        else
                        {
                            // One similar but different customer is preselected, so the overwrite
                            // and assign buttons of the comparison dialog are visible.
                            GewaehlterKunde = aehnlicheKunden[0].KuID.ToString();
                            AddDialogKundeVorhanden(maske, aktuellerKunde, aehnlicheKunden[0]);
                        }
                    }
                    else
                    {
                        // Several matches: the case customer and all matches are listed, and the
                        // user picks a row before overwrite or assign can be used.
                        string geb = aktuellerKunde.Geburtsdatum_DateTime == null ? string.Empty : aktuellerKunde.Geburtsdatum_DateTime.Value.ToShortDateString();
                        maske.Add(new BT_ErfassungsfeldInfo("AnzeigeTextAktuellerKunde", String.Format("Aktueller Kunde im Angebot {0} {1}, geb. am {2}.", aktuellerKunde.Vorname, aktuellerKunde.Name, geb)));

                        BT_ErfassungsfeldInfo tabelleAktuellerKunde = BT_KundenDBEfiFactory.EfiTabelleKundeMaskeSpeichern("TabelleAktuellerKunde");
                        maske.Add(tabelleAktuellerKunde);
                        AddKundenTabelleZeileSpeichern(tabelleAktuellerKunde, aktuellerKunde.ToKunde());

                        maske.Add(new BT_ErfassungsfeldInfo("Leerzeile", string.Empty));

                        maske.Add(BT_KundenDBEfiFactory.EfiAnzeigetext(string.Format("In der Datenbank wurden folgende {0} {1}, geb. am {2} gefunden.", aktuellerKunde.Vorname, aktuellerKunde.Name, geb)));
                        BT_ErfassungsfeldInfo tabelleKunden = BT_KundenDBEfiFactory.EfiTabelleKundeMaskeSpeichern("TabelleKunden");
                        maske.Add(tabelleKunden);

                        foreach (Kunde kunde in aehnlicheKunden)
                        {
                            AddKundenTabelleZeileSpeichern(tabelleKunden, kunde);
                        }

                        AddButtonzeileKundenkonflikt(maske);
                    }
                }
            }

            // Only the elapsed time of building the mask is logged, under the same category as the
            // other log lines.
            string z = (System.DateTime.Now - t0).ToString(@"hh\:mm\:ss\.ff");
            z = "GetSpeichernErfassungsfelder: " + z + "\n";
            System.Diagnostics.Debugger.Log(1001, "KuDB get", z);
            if (debugLogSeverityInfo != null) debugMethodInfo.Invoke(null, new object[] { debugLogSeverityInfo, 1001, "KuDB get", z, false });
            return erfaList;
        }

        private bool SindSpeicherDatenVorhanden(out string meldung)
        {
            #region Debug-Methodsvar
            // Ungut, eine Reflection in einer Schleife: aber: damit es in der Mitte eines Citrx-
            // Clients auch einen Callback auf die Debugger-Instanz im Clienten bekommt.
            System.Reflection.MethodInfo debugMethodInfo = null;
            object debugLogSeverityInfo = null;
            try
            {
                debugMethodInfo = Type.GetType("BT.Service.ConfigCollection,BT.Service.Config").GetMethods().Single(
                     x => x.Name == "Log" && x.GetParameters().Count() == 5);
                debugLogSeverityInfo = Type.GetType("BT.Service.ConfigCollection+Log_severity,BT.Service.Config").GetEnumValues().GetValue(4);
            }
            catch { }
            #endregion
            System.DateTime t0 = System.DateTime.Now;

            // The checks run in order and the first failure sets meldung: missing Data first, then
            // a missing user name.
            bool gueltig = true;
            meldung = null;

            if (string.IsNullOrEmpty(Data))
            {
                meldung = "Fehler: Kein Datensatz zum Speichern vorhanden.";
                gueltig = false;
            }
            if (gueltig && Benutzername == null)
            {
                meldung = "Fehler: Benutzername nicht vorhanden.";
                gueltig = false;
            }

            string z = (System.DateTime.Now - t0).ToString(@"hh\:mm\:ss\.ff");
            z = "SindSpeicherDatenVorhanden: " + z + "\n";
            System.Diagnostics.Debugger.Log(1001, "KuDB get", z);
            if (debugLogSeverityInfo != null) debugMethodInfo.Invoke(null, new object[] { debugLogSeverityInfo, 1001, "KuDB get", z, false });
            return gueltig;
        }

        /// <summary>
        /// Holt die Eingabemaske wenn Kundendaten im Angebot nicht vollständig sind.
        /// </summary>
        private void AddGruppeKundendateneingabe(BT_ErfassungsfeldInfo gruppe)
        {
            gruppe.Add(BT_KundenDBEfiFactory.EfiAnzeigetext("Bitte die fehlenden Kundendaten ergänzen."));

            // Each of the three fields is mandatory and bound to GetWertKundendaten; fields that
            // already hold a value are made display-only, so the user only fills the gaps.
            BT_ErfassungsfeldInfo<string> efiVorname = new BT_ErfassungsfeldInfo<string>("KuDbVorname", "Vorname");
            efiVorname.PflichtFeld = true;
            efiVorname.AddTo(gruppe, GetWertKundendaten);
            if (efiVorname.HatWert())
            {
                efiVorname.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            BT_ErfassungsfeldInfo<string> efiNachname = new BT_ErfassungsfeldInfo<string>("KuDbNachname", "Nachname");
            efiNachname.PflichtFeld = true;
            efiNachname.AddTo(gruppe, GetWertKundendaten);
            if (efiNachname.HatWert())
            {
                efiNachname.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            BT_ErfassungsfeldInfo<DateTime?> efiGeburtsdatum = new BT_ErfassungsfeldInfo<DateTime?>("KuDbGeburtsdatum", "Geburtsdatum");
            efiGeburtsdatum.PflichtFeld = true;
            efiGeburtsdatum.AddTo(gruppe, GetWertKundendaten);
            if (efiGeburtsdatum.HatWert())
            {
                efiGeburtsdatum.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            BT_ErfassungsfeldInfo buttonzeile = BT_KundenDBEfiFactory.EfiButtonzeile("rBtn_Row_Save");
            gruppe.Add(buttonzeile);

            BT_ErfassungsfeldInfo efiKndSave = BT_KundenDBEfiFactory.EfiButton("rBtn_KndSave", "Speichern", "KndSave");
            // The save button is marked as needing an update, so the entered values are sent back
            // before the button is handled.
            efiKndSave.UpdateNoetig = true;
            buttonzeile.Add(efiKndSave);
        }

        private void AddDialogKundeVorhanden(BT_ErfassungsfeldInfo gruppe, BT_Person aktuellerKunde, Kunde vorhandenerKunde)
        {
            // Adds the hint, the comparison table and the three conflict buttons in that order.
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo
            {
                Schluessel = "AnzeigeText",
                AnzeigeText = "Ein ähnlicher Kunde ist bereits vorhanden, bitte prüfen Sie auf Übereinstimmung."
            };
            gruppe.Add(efi);

            AddTabelleKundenvergleich(gruppe, aktuellerKunde, vorhandenerKunde);

            AddButtonzeileKundenkonflikt(gruppe);
        }

        private void AddTabelleKundenvergleich(BT_ErfassungsfeldInfo gruppe, BT_Person aktuellerKunde, Kunde vorhandenerKunde)
        {
            // Dates show as short dates and missing values as empty text.
            string gt1 = aktuellerKunde.Geburtsdatum_DateTime.HasValue ? aktuellerKunde.Geburtsdatum_DateTime.Value.ToShortDateString() : string.Empty;
            string gt2 = vorhandenerKunde.Geburtsdatum.HasValue ? vorhandenerKunde.Geburtsdatum.Value.ToShortDateString() : string.Empty;
            string sa1 = string.Empty;
            string sa2 = string.Empty;
            string plz = vorhandenerKunde.GetPlz();
            string fs1 = BT_EnumToString.Familienstand(aktuellerKunde.Familienstand, false);
            string fs2 = vorhandenerKunde.GetFamilienstand();

            BT_Partneranschrift adresse1 = aktuellerKunde.Anschrift.FirstOrDefault();
            if (adresse1 != null)
            {
                sa1 = BT_EnumToString.Staatsangehoerigkeit(adresse1.Land);
            }

            BT_ST_Laenderkennzeichen lid;
            // The stored nationality text is parsed as a country enum name; if that fails, the raw
            // text is shown.
            if (Enum.TryParse(vorhandenerKunde.Nationalitaet, out lid))
            {
                sa2 = BT_EnumToString.Staatsangehoerigkeit(lid);
            }
            else
            {
                sa2 = vorhandenerKunde.Nationalitaet;
            }

            BT_ErfassungsfeldInfo tab = BT_KundenDBEfiFactory.EfiTabelleKundeSpeichern();
            gruppe.Add(tab);

            AddTabellenZeile(tab, "zeileVorname", "Vorname", aktuellerKunde.Vorname, vorhandenerKunde.Vorname);
            AddTabellenZeile(tab, "zeileNachname", "Nachname", aktuellerKunde.Name, vorhandenerKunde.Name);
            AddTabellenZeile(tab, "zeileGebDat", "Geburtsdatum", gt1, gt2);
            AddTabellenZeile(tab, "zeileKundenNr", "Externe Kundennummer", string.Empty, vorhandenerKunde.ExterneTechnischeKundennummer);
            AddTabellenZeile(tab, "zeileNationalitaet", "Nationalität", sa1, sa2);
            AddTabellenZeile(tab, "zeileStrasse", "Straße Hausnummer", aktuellerKunde.StrasseMitHausnummer(), vorhandenerKunde.Strasse + " " + vorhandenerKunde.Hausnummer);
            // Without a postcode only the town is shown for the stored customer.
            AddTabellenZeile(tab, "zeilePlz", "PLZ Ort", aktuellerKunde.PLZMitOrt(), plz == null ? vorhandenerKunde.Ort : (plz + " " + vorhandenerKunde.Ort));
            AddTabellenZeile(tab, "zeileBeruf", "Beruf", aktuellerKunde.GetBeruf(), vorhandenerKunde.Beruf);
            AddTabellenZeile(tab, "zeileFamilienstand", "Familienstand", fs1, fs2);
            AddTabellenZeile(tab, "zeileTelefon", "Telefon", aktuellerKunde.Telefon(), vorhandenerKunde.Telefon);
            AddTabellenZeile(tab, "zeileMail", "E-Mail", aktuellerKunde.EMail(), vorhandenerKunde.Email);
        }

        private void AddTabellenZeile(BT_ErfassungsfeldInfo efi, string schluessel, string wert1, string wert2, string wert3)
        {
            // Each row has three cells: the label, the value from the case and the value stored in
            // the database.
            BT_ErfassungsfeldInfo tabellenZeile = new BT_ErfassungsfeldInfo(schluessel);
            tabellenZeile.Typ = BT_Typ.TabelleZeile;

            tabellenZeile.Add(BT_KundenDBEfiFactory.EfiTabellenZelle("TabelleKundeSpeichernEintrag", wert1));

            tabellenZeile.Add(BT_KundenDBEfiFactory.EfiTabellenZelle("TabelleKundeSpeichernAktuellerKunde", wert2));

            tabellenZeile.Add(BT_KundenDBEfiFactory.EfiTabellenZelle("TabelleKundeSpeichernGespeicherterKunde", wert3));

            efi.Add(tabellenZeile);
        }

        // ---------- Buttonzeilen ----------
        /// <summary>
        /// Zeigt nach einem Kundenkonflikt die passenden drei Butten an.
        /// </summary>
        private void AddButtonzeileKundenkonflikt(BT_ErfassungsfeldInfo gruppe)
        {
            // The row key matches the one AddFehlertextEfi searches, so an error text lands in
            // this row.
            BT_ErfassungsfeldInfo buttonzeile = BT_KundenDBEfiFactory.EfiButtonzeile("rBtn_Row_Down");
            gruppe.Add(buttonzeile);

            BT_ErfassungsfeldInfo<bool?> efiUeberschreiben = BT_KundenDBEfiFactory.EfiButton("rBtn_KndUeberschreiben", "Kunde überschreiben", "KndUeberschreiben");
            buttonzeile.KindInfos.Add(efiUeberschreiben);

            BT_ErfassungsfeldInfo<bool?> efiUebernehmen = BT_KundenDBEfiFactory.EfiButton("rBtn_KndUebernehmen", "Dem Kunden zuordnen", "KndUebernehmen");
            buttonzeile.KindInfos.Add(efiUebernehmen);

            BT_ErfassungsfeldInfo<bool?> efiNeu = BT_KundenDBEfiFactory.EfiButton("rBtn_KndNeu", "Kunde neu anlegen", "KndNeu");
            buttonzeile.KindInfos.Add(efiNeu);

            // Overwrite and assign act on GewaehlterKunde and are hidden without one; creating a
            // new customer is always offered.
            if (string.IsNullOrEmpty(GewaehlterKunde))
            {
                efiUeberschreiben.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                efiUebernehmen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
        }
        // ---------- Buttonzeilen ----------

        private void AddFehlertextEfi(BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo znfo = null;
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo(
                "Fehler",
                Fehlertext);
            // An InvalidOperationException from the search is treated as no match, so the text is
            // added to the group itself.
            try { znfo = gruppe.SucheEindeutigenNachkommen(new[] { "rBtn_Row_Down" }); }
            catch (InvalidOperationException) { }
            if (znfo != null)
            {
                znfo.Add(efi);
            }
            else
            {
                gruppe.Add(efi);
            }
            // The text is cleared once placed, so it appears in only one render.
            Fehlertext = null;
        }

        #endregion Efis/Felder

        #region Setter

        public void SetWert(List<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            // Each top-level field is dispatched by its key, and the user name is read from its
            // direct children whatever the key.
            foreach (BT_ErfassungsfeldInfo erfassung in erfassungInfos)
            {
                switch (erfassung.Schluessel)
                {
                    case "MaskeStandardSuche":
                        SetWertMaskeSuche(erfassung);
                        break;

                    case "MaskeKundeSpeichern":
                        SetWertMaskeSpeichern(erfassung);
                        break;
                }

                BT_ErfassungsfeldInfo efiBenutzername = erfassung.KindInfos.FirstOrDefault(x => x.Schluessel == "Benutzername");
                if (efiBenutzername != null)
                {
                    Benutzername = efiBenutzername.WertText();
                }
            }
        }

        private void SetWertMaskeSuche(BT_ErfassungsfeldInfo maskeSuche)
        {
            // Search mask input: the action group and the hidden user name field.
            foreach (BT_ErfassungsfeldInfo kindEfi in maskeSuche.KindInfos)
            {
                switch (kindEfi.Schluessel)
                {
                    case "GruppeAktion":
                        SetWertGruppeAktion(kindEfi);
                        break;

                    case "Benutzername":
                        Benutzername = kindEfi.WertText();
                        break;
                }
            }
        }

        private void SetWertMaskeSpeichern(BT_ErfassungsfeldInfo maske)
        {
            // Save mask input can also carry the case data in a DatenSchluessel field, which loads
            // the case.
            foreach (BT_ErfassungsfeldInfo kindEfi in maske.KindInfos)
            {
                switch (kindEfi.Schluessel)
                {
                    case "GruppeAktion":
                        SetWertGruppeAktion(kindEfi);
                        break;

                    case "Benutzername":
                        Benutzername = kindEfi.WertText();
                        break;

                    case "GruppeKundeSpeichern":
                        foreach (BT_ErfassungsfeldInfo fEfi in kindEfi.KindInfos)
                        {
                            SetWertKundeSpeichern(fEfi);
                        }
                        break;

                    case "DatenSchluessel":
                        SetWertAusDatenSchluessel(kindEfi);
                        break;
                }
            }
        }

        private void SetWertGruppeAktion(BT_ErfassungsfeldInfo gruppeAktion)
        {
            // The search group feeds SetWertSuche and the result group SetWertKundeAngebot, field
            // by field.
            foreach (BT_ErfassungsfeldInfo kindEfi in gruppeAktion.KindInfos)
            {
                switch (kindEfi.Schluessel)
                {
                    case "GruppeSuche":
                        foreach (BT_ErfassungsfeldInfo fEfi in kindEfi.KindInfos)
                        {
                            SetWertSuche(fEfi);
                        }
                        break;

                    case "GruppeKundeAngebot":
                        foreach (BT_ErfassungsfeldInfo fEfi in kindEfi.KindInfos)
                        {
                            SetWertKundeAngebot(fEfi);
                        }
                        break;
                }
            }
        }

        private void SetWertSuche(BT_ErfassungsfeldInfo efi)
        {
            // Fields flagged this way are skipped, leaving the stored values unchanged.
            if (efi.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (efi.Schluessel)
            {
                case "KuDbNachname":
                    // Each search value is compared before and after storing, and the caches are
                    // dropped only on a real change, so an unchanged field does not cause a new
                    // service search.
                    string n = Nachname;
                    Nachname = efi.WertText();
                    if (n != Nachname)
                    {
                        LoescheCaches();
                    }
                    break;

                case "KuDbOrt":
                    string o = Ort;
                    Ort = efi.WertText();
                    if (o != Ort)
                    {
                        LoescheCaches();
                    }
                    break;
                case "ZeigeNurNeueAnalysen":
                    bool? b = ZeigeNurNeue;
                    // A null checkbox value counts as false and removes the flag.
                    ZeigeNurNeue = efi.WertBool() ?? false;
                    if (b != ZeigeNurNeue)
                    {
                        LoescheCaches();
                    }
                    break;

                case "Agenturnummer":
                    string s = Agenturnummer;
                    Agenturnummer = efi.WertText();
                    if (s != Agenturnummer)
                    {
                        LoescheCaches();
                    }
                    break;
            }
        }

        private void LoescheCaches()
        {
            KundenCache = null;
            ArbeitgeberCache = null;
        }

        private void SetWertKundeAngebot(BT_ErfassungsfeldInfo efi)
        {
            if (efi.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (efi.Schluessel)
            {
                case "TabelleKunden":
                    string s = GetSchluesselGewaehlteZeile(efi);
                    if (s != null)
                    {
                        // "AG" in any case selects an employer; any other key has its first two
                        // characters cut off as the "KU" prefix. Example: "AG7" selects employer
                        // "7", "KU42" selects customer "42".
                        if (s.StartsWith("AG", StringComparison.OrdinalIgnoreCase))
                        {
                            GewaehlterArbeitgeber = s.Substring(2);
                        }
                        else
                        {
                            GewaehlterKunde = s.Substring(2);
                        }
                    }
                    break;

                case "TabelleAngebote":
                    string a = GetSchluesselGewaehlteZeile(efi);
                    if (a != null)
                    {
                        // Offer and document rows use bare ids, so the row key is stored as it is.
                        GewaehltesAngebot = a;
                    }
                    break;

                case "TabelleDokumente":
                    string d = GetSchluesselGewaehlteZeile(efi);
                    if (d != null)
                    {
                        GewaehltesDokument = d;
                    }
                    break;
            }
        }

        /// <summary>
        /// Holt den Schlüssel der Zeile aus einer Tabelle, in welcher der Haken gesetzt wurde.
        /// </summary>
        /// <param name="efi">Die Tabelle.</param>
        /// <returns>Den Schlüssel der Zeile oder null.</returns>
        private string GetSchluesselGewaehlteZeile(BT_ErfassungsfeldInfo efi)
        {
            // Returns the key of the first table row whose bool? cell keyed DetailTabelleBool is
            // true; rows without cells are skipped, and with several checked rows the first one
            // wins.
            if (efi.KindInfos == null || efi.KindInfos.Count == 0)
            {
                return null;
            }

            foreach (BT_ErfassungsfeldInfo kindEfi in efi.KindInfos.Where(zeile => zeile.Typ == BT_Typ.TabelleZeile && zeile.KindInfos != null && zeile.KindInfos.Count > 0))
            {
                if (kindEfi.KindInfos.OfType<BT_ErfassungsfeldInfo<bool?>>().FirstOrDefault(zelle => zelle.Schluessel == "DetailTabelleBool" && zelle.Wert == true) != null)
                {
                    return kindEfi.Schluessel;
                }
            }

            return null;
        }

        private void SetWertKundeSpeichern(BT_ErfassungsfeldInfo efi)
        {
            string meldung;
            // The message is ignored; if there is no customer, setting its names throws and the
            // catch below turns that into the error text.
            BT_Person aktuellerKunde = GetAktuellenKunden(out meldung);

            try
            {
                switch (efi.Schluessel)
                {
                    case "KuDbVorname":
                        string vorname = efi.WertText();
                        aktuellerKunde.Vorname = vorname == null ? null : vorname.Trim();
                        break;

                    case "KuDbNachname":
                        string nachname = efi.WertText();
                        aktuellerKunde.Name = nachname == null ? null : nachname.Trim();
                        break;

                    case "KuDbGeburtsdatum":
                        aktuellerKunde.Geburtsdatum_DateTime = efi.WertDatum();
                        break;

                    case "TabelleKunden":
                        string s = GetSchluesselGewaehlteZeile(efi);
                        if (s != null)
                        {
                            // Rows of the save dialog carry the bare id, so no prefix is stripped
                            // here.
                            GewaehlterKunde = s;
                        }
                        break;

                    case "DatenSchluessel":
                        SetWertAusDatenSchluessel(efi);
                        break;
                }
            }
            catch
            {
                Fehlertext = "Ein Fehler ist aufgetreten. Der Fall kann nicht gespeichert werden. Bitte versuchen Sie diese Schritte:" +
                    "\n1. Schließen Sie das Kundendatenbank-Fenster." +
                    "\n2. Drücken Sie \"Zurück\" oder \"Weiter\" im Programm." +
                    "\n3. Versuchen Sie erneut das Angebot zu speichern.";
            }
        }

        private void SetWertAusDatenSchluessel(BT_ErfassungsfeldInfo efi)
        {
            #region Debug-Methodsvar
            // Ungut, eine Reflection in einer Schleife: aber: damit es in der Mitte eines Citrx-
            // Clients auch einen Callback auf die Debugger-Instanz im Clienten bekommt.
            System.Reflection.MethodInfo debugMethodInfo = null;
            object debugLogSeverityInfo = null;
            try
            {
                debugMethodInfo = Type.GetType("BT.Service.ConfigCollection,BT.Service.Config").GetMethods().Single(
                     x => x.Name == "Log" && x.GetParameters().Count() == 5);
                debugLogSeverityInfo = Type.GetType("BT.Service.ConfigCollection+Log_severity,BT.Service.Config").GetEnumValues().GetValue(4);
            }
            catch { }
            #endregion
            System.DateTime t0 = System.DateTime.Now;

            // The field holds the case as Base64 UTF-8 text; ErzeugeCalneDexXML turns its text
            // into the bytes that LadeDaten reads.
            string b64 = efi.WertText();
            byte[] data = Convert.FromBase64String(b64);
            byte[] toImport = BT_AllgemeineFunktionen.ErzeugeCalneDexXML(Encoding.UTF8.GetString(data));
            // The dialog keys are taken out before LadeDaten replaces the case and added to the
            // new case afterwards, so selection and messages survive loading.
            List<BT_SchluesselWert> toStore = LoescheTechnischeDatenKundenDb();

            using (MemoryStream ms = new MemoryStream(toImport))
            {
                LadeDaten(ms);
            }
            PruefeDaten();

            TechnischeDaten.SchluesselWert.AddRange(toStore);
            // Data keeps the Base64 text as received, not the converted bytes.
            Data = b64;
            BearbeiteFallFuerAnalyse();

            String z = (System.DateTime.Now - t0).ToString(@"hh\:mm\:ss\.ff");
            z = "SetWertAusDatenSchluessel: " + z + "\n";
            System.Diagnostics.Debugger.Log(1001, "KuDB set", z);
            if (debugLogSeverityInfo != null) debugMethodInfo.Invoke(null, new object[] { debugLogSeverityInfo, 1001, "KuDB set", z, false });
        }

        private void PruefeDaten()
        {
            // Only analyses without TAA are checked: when the single intermediary is also the
            // single partner, FehlertextEinzeln is set and blocks the mask.
            if (TAA == null && Analyse != null)
            {
                var vermittler = Analyse.GetVermittler();
                if (vermittler.Count == 1 && PartnerListe.Count == 1)
                {
                    var v = vermittler.FirstOrDefault();
                    var a = PartnerListe.FirstOrDefault();
                    if (v == a)
                    {
                        FehlertextEinzeln =
                            "Ein Fehler ist aufgetreten. Der Fall kann nicht gespeichert werden. Bitte versuchen Sie diese Schritte:" +
                            "\n1. Schließen Sie das Kundendatenbank-Fenster." +
                            "\n2. Drücken Sie \"Zurück\" oder \"Weiter\" im Programm." +
                            "\n3. Versuchen Sie erneut das Angebot zu speichern.";
                    }
                }
            }
        }

        /// <summary>
        /// Bei Analysen, die aus Dateien erzeigt wurden, müssen die Technischen Daten zu Kunde und Angebot das in der Datenbank
        /// zuletzt gespeicherten gelöscht werden. Ersetzt ehemals vorhandenen static Methode SetWertSenden
        /// </summary>
        private void BearbeiteFallFuerAnalyse()
        {
            // Besides the deletion, this makes GetSpeichernErfassungsfelder skip the overwrite
            // question, so such a case is matched to a customer and saved as a new offer.
            if (!IstAnalyse && IstAnalyseDatei())
            {
                TechnischeDaten.LoescheEintrag("AngebotId");
                TechnischeDaten.LoescheEintrag("KundenId");
            }
        }

        #endregion Setter
    }
}
