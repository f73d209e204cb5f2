using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>
    ///  Klasse für die Krankenversicherung
    /// </summary>        
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Holt BiPRO mit Ergebnissen.
        /// Es werden die Rechnungsergebnisse ermittelt, in den Vertrag eingetragen und der Vertrag wird serialisiert.
        /// Danach wird die Speicherung im temporären Pfad durchgeführt.
        /// </summary>
        /// <param name="_tempPfad">Temp Pfad</param>
        /// <returns>Dateiname</returns>
        public string HoleBiPROMitErgebnissen(string _tempPfad)
        {
            // Premiums are recalculated first so the serialized contract carries current results;
            // the written file reflects the state after this call.
            Berechne(false, false);
            // A fresh GUID per call keeps concurrent exports in the same temp folder from
            // overwriting each other.
            string name = string.Format("BiPRO_Mit_Ergebnissen_{0}.xml", Guid.NewGuid());
            string dateiname = System.IO.Path.Combine(_tempPfad, name);
            try
            {
                XmlSchreiben(dateiname);
            }
            catch (Exception ex)
            {
                // Any failure while writing is rethrown as a BT_Exception carrying a serialization
                // error message, with the original exception text appended after the resource
                // text.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message)));
            }

            // Only the bare file name is returned, not the combined path; the caller must combine
            // it with the same temp path to open the file.
            return name;
        }

        /// <summary>
        /// Holt BiPRO ohne Ergebnisse.
        /// Im Prinzip ohne Berechnung, wird das Angebotsobjekt serialisiert. Die Rechenergebnisse sind vorher schon berechnet worden.
        /// Sonstige Unterschiede werden durch die Speicherung im temporären Pfad gemacht.     
        /// Die Beitraege sind schon zuvor ermittelt worden.   
        /// Sie müssen vorher aus dem Angebotsobjekt entfernt werden, damit sie nicht doppelt ausgegend werden.
        /// </summary>
        /// <param name="_tempPfad">Temp Pfad</param>
        /// <returns>Dateiname</returns>
        public string HoleBiPROohneErgebnisse(string _tempPfad)
        {
            // Previously computed premiums are removed before writing so they do not appear twice
            // in the output; no recalculation happens here, so the object is changed as a side
            // effect.
            EntferneBeitraege();
            string name = string.Format("BiPRO_Ohne_Ergebnisse_{0}.xml", Guid.NewGuid());
            try
            {
                string dateiname = System.IO.Path.Combine(_tempPfad, name);
                XmlSchreiben(dateiname);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message)));
            }

            return name;
        }

        /// <summary>
        /// Holt BiPRO für Druck.
        /// Es werden die Rechnungsergebnisse ermittelt, in den Vertrag eingetragen und der Vertrag wird serialisiert.
        /// Es werden Aktionen vor dem Druck hinzugefügt. Die Serialisierung erfolgt im temporären Pfad.
        /// </summary>
        /// <param name="_tempPfad">Temp Pfad</param>
        /// <returns>Dateiname</returns>
        public string HoleBiPROFuerDruck(string _tempPfad)
        {
            // Print preparation must run before the calculation and serialization in the called
            // method, otherwise its changes would not reach the file.
            AktionenVorDruck();
            return HoleBiPROMitErgebnissenOhneInhaltsverzeichnis(_tempPfad);
        }

        /// <summary>
        /// Holt BiPRO mit Ergbnissen ohne Inhaltsverzeichnis.
        /// Speichert die Daten im temporären Pfad. Die Dokumentanforderung 'Inhaltsverzeichnis' wird entfernt.
        /// </summary>
        /// <param name="_tempPfad">Temp Pfad</param>
        /// <returns>Dateiname</returns>
        public string HoleBiPROMitErgebnissenOhneInhaltsverzeichnis(string _tempPfad)
        {
            // Recalculation happens before the table-of-contents request is removed, so the
            // removal is not undone by the calculation.
            Berechne(false, false);
            string name = string.Format("BiPRO_Mit_ErgebnissenOhneInhaltsverzeichnis_{0}.xml", Guid.NewGuid());
            string dateiname = System.IO.Path.Combine(_tempPfad, name);
            try
            {
                //Dokumentenanforderung 'Inhaltsverzeichnis' entfernen
                BT_Antrag antrag = Antrag;
                // Only the first document ID of each request is compared; a request whose
                // table-of-contents ID is not first stays in the list. Without an application
                // object (offer or quote) nothing is removed.
                BT_Dokumentanforderung anfordungInhaltsverz = antrag == null ? null : antrag.Dokumentanforderung.Find(_dokAnf => _dokAnf.DokumentID.FirstOrDefault() == BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString());
            
                // Only the first matching request is removed; an absent request is not an error.
                if (anfordungInhaltsverz != null)
                    antrag.Dokumentanforderung.Remove(anfordungInhaltsverz);

                XmlSchreiben(dateiname);             
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message)));
            }

            return name;
        }

        /// <summary>
        /// Xml serialisieren
        /// </summary>
        /// <param name="stream">
        /// Der Stream.
        /// </param>
        /// <returns>
        /// Ergebnis
        /// </returns>
        public new bool XmlSchreibenResponse(System.IO.Stream stream)
        {
            #region Deklarationen

            BT_Serialisierer serializer = null;
            BT_getOrderResponse antragResponse = null;
            BT_getOfferResponse angebotResponse = null;
            BT_getQuoteResponse tarifierungResponse = null;
            #endregion

            // Only one response type is built, by priority application, then offer, then quote;
            // lower-priority objects are ignored once a higher one is set.
            if (Antrag != null)
            {
                antragResponse = new BT_getOrderResponse { Response = new BT_OrderResponse { Antrag = Antrag } };

                // The status starts as OK and is downgraded only if a collected message has error
                // severity; warnings and infos are attached without changing it.
                antragResponse.Response.Status = new BT_Status() { Zeitstempel_DateTime = DateTime.Now, StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_OK };

                if (Meldungen != null && Meldungen.Count > 0)
                {
                    // Meldungen vom Datencontainer werden übernommen:
                    if (Meldungen.Any(mel => mel.ArtID == BT_ST_Meldungsart.Fehler))
                        antragResponse.Response.Status.StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_NOK;

                    // All collected messages are attached regardless of severity, so the response
                    // carries the same message list as the data container.
                    antragResponse.Response.Status.Meldung.AddRange(Meldungen);
                }

                serializer = new BT_Serialisierer(typeof(BT_getOrderResponse));
            }
            else if (Angebot != null)
            {
                angebotResponse = new BT_getOfferResponse { Response = new BT_OfferResponse { Angebot = Angebot } };

                angebotResponse.Response.Status = new BT_Status() { Zeitstempel_DateTime = DateTime.Now, StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_OK };

                if (Meldungen != null && Meldungen.Count > 0)
                {
                    // Meldungen vom Datencontainer werden übernommen:
                    if (Meldungen.Any(mel => mel.ArtID == BT_ST_Meldungsart.Fehler))
                        angebotResponse.Response.Status.StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_NOK;

                    angebotResponse.Response.Status.Meldung.AddRange(Meldungen);
                }
                serializer = new BT_Serialisierer(typeof(BT_getOfferResponse));
            }
            else if (Tarifierung != null)
            {
                tarifierungResponse = new BT_getQuoteResponse { Response = new BT_QuoteResponse { Tarifierung = Tarifierung } };

                tarifierungResponse.Response.Status = new BT_Status() { Zeitstempel_DateTime = DateTime.Now, StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_OK };

                if (Meldungen != null && Meldungen.Count > 0)
                {
                    // Meldungen vom Datencontainer werden übernommen:
                    if (Meldungen.Any(mel => mel.ArtID == BT_ST_Meldungsart.Fehler))
                        tarifierungResponse.Response.Status.StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_NOK;

                    tarifierungResponse.Response.Status.Meldung.AddRange(Meldungen);
                }
                serializer = new BT_Serialisierer(typeof(BT_getQuoteResponse));
            }

            // If no application, offer or quote is set, nothing is written to the stream and the
            // method still returns true.
            if (serializer != null)
            {
                serializer.BenutzeStandardPraefixe = true;
                // Code page 28591 is ISO-8859-1, so the XML is written in Latin-1 rather than
                // UTF-8; characters outside Latin-1 cannot be represented.
                serializer.XmlEncoding = Encoding.GetEncoding(28591);
                try
                {
                    // At most one of the three responses is non-null because of the branch above,
                    // so the stream receives exactly one document.
                    if (antragResponse != null)
                    {
                        serializer.Serialisiere(stream, antragResponse);
                    }

                    if (angebotResponse != null)
                    {
                        serializer.Serialisiere(stream, angebotResponse);
                    }

                    if (tarifierungResponse != null)
                    {
                        serializer.Serialisiere(stream, tarifierungResponse);
                    }
                }
                catch (Exception ex)
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerSerialisierung, string.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerSerialisierung, ex.Message)));
                }
            }

            // The return value is always true; failures surface only as BT_Exception.
            return true;
        }
    }
}
