/*
 * Answers BiPRO tariff, offer and order service calls with placeholder responses, writes and reads
 * the business case as XML, and evaluates a set of checks for user rights, advice forms and
 * outsourcing-dependent building blocks. Every service method copies the request payload into a
 * new response and passes both to a shared helper that stamps a status and an information message.
 * XmlSchreiben picks one payload in a fixed order: stored requests whose consumer ID is in a fixed
 * list come first, then the locally held order, offer and analysis, then the stored requests.
 * XmlLesen chooses a serializer from the stream, fills DatenGetOrder, DatenGetOffer and Daten, and
 * closes the stream. The page-selection helpers move document requests from UnsortierteDokumente
 * to SortierteDokumente, so both lists must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using System.Runtime.Caching;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        private BT_List<IBT_Meldung> m_meldungen;

        private BT_Geschaeftsvorgang m_daten;

        private IBT_Benutzer m_benutzer;

        /// <summary>
        /// Dummy Antwort
        /// </summary>       
        private static void DummyAntwort(BT_ProzessAnfrage _anfrage, BT_ProzessAntwort _antwort)
        {
            // A null request leaves ConsumerID unset, but the status and the message are still
            // written, so the response never lacks a status.
            if (_anfrage != null)
            {
                _antwort.ConsumerID = _anfrage.ConsumerID;
            }
            // StatusID reports successful processing while the attached message is of kind Fehler
            // and says the function is not supported, so callers must inspect the message list and
            // not only StatusID.
            _antwort.Status = new BT_Status { Zeitstempel_DateTime = DateTime.Now, StatusID = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Status.DieVerarbeitungKonnte_OK };
            _antwort.Status.Meldung.Add(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Information_SystemFunktionNichtUnterstuetzt, "GetQuote ist derzeit nicht implementiert."));
        }

        /// <summary>
        /// Echoes the request's tariff data back, so the caller gets its own input together with
        /// the not-supported message; a null request yields a response with no tariff data.
        /// </summary>
        public virtual BT_QuoteResponse GetQuote(BT_QuoteRequest _anfrage)
        {
            var antwort = new BT_QuoteResponse();
            if (_anfrage != null)
            {
                antwort.Tarifierung = _anfrage.Tarifierung;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// Same pattern as GetQuote: the offer from the request is returned unchanged next to the
        /// not-supported status message.
        /// </summary>
        public virtual BT_OfferResponse GetOffer(BT_OfferRequest _anfrage)
        {
            var antwort = new BT_OfferResponse();
            if (_anfrage != null)
            {
                antwort.Angebot = _anfrage.Angebot;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// Like the other order methods below, only the request's Antrag is copied; nothing is
        /// computed or stored.
        /// </summary>
        public virtual BT_OrderResponse GetOrder(BT_OrderRequest _anfrage)
        {
            var antwort = new BT_OrderResponse();
            if (_anfrage != null)
            {
                antwort.Antrag = _anfrage.Antrag;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// Identical to GetOrder in behaviour; the request's Antrag is echoed and DummyAntwort adds
        /// the status.
        /// </summary>
        public virtual BT_OrderResponse SetOrder(BT_OrderRequest _anfrage)
        {
            var antwort = new BT_OrderResponse();
            if (_anfrage != null)
            {
                antwort.Antrag = _anfrage.Antrag;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// The qualified variant returns exactly what GetOrder returns for the same request.
        /// </summary>
        public virtual BT_OrderResponse GetOrderQualified(BT_OrderRequest _anfrage)
        {
            var antwort = new BT_OrderResponse();
            if (_anfrage != null)
            {
                antwort.Antrag = _anfrage.Antrag;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;

        }

        /// <summary>
        /// Echoes the Antrag of the request with the shared placeholder status, like SetOrder.
        /// </summary>
        public virtual BT_OrderResponse SetOrderQualified(BT_OrderRequest _anfrage)
        {
            var antwort = new BT_OrderResponse();
            if (_anfrage != null)
            {
                antwort.Antrag = _anfrage.Antrag;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// The question variant returns the same response shape and content as GetQuote.
        /// </summary>
        public virtual BT_QuoteResponse GetQuoteQuestions(BT_QuoteRequest _anfrage)
        {
            var antwort = new BT_QuoteResponse();
            if (_anfrage != null)
            {
                antwort.Tarifierung = _anfrage.Tarifierung;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// Returns the request's offer unchanged, exactly as GetOffer does.
        /// </summary>
        public virtual BT_OfferResponse GetOfferQuestions(BT_OfferRequest _anfrage)
        {
            var antwort = new BT_OfferResponse();
            if (_anfrage != null)
            {
                antwort.Angebot = _anfrage.Angebot;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;

        }

        /// <summary>
        /// Returns the request's Antrag unchanged, exactly as GetOrder does.
        /// </summary>
        public virtual BT_OrderResponse GetOrderQuestions(BT_OrderRequest _anfrage)
        {
            var antwort = new BT_OrderResponse();
            if (_anfrage != null)
            {
                antwort.Antrag = _anfrage.Antrag;
            }
            DummyAntwort(_anfrage, antwort);
            return antwort;
        }

        /// <summary>
        /// sichert die Daten eines Wertungslaufes in ein Byte-Array
        /// </summary>
        public static byte[] ToByteArray(BT_Geschaeftsvorgang _daten)
        {
            // The result is the byte content that XmlSchreiben writes for a temporary instance
            // built around the given business case; which payload is written depends on what that
            // instance holds.
            try
            {
                using (var ms = new MemoryStream())
                {
                    // A throwaway BT_Basis is created so the instance method XmlSchreiben can be
                    // reused for a static conversion.
                    var basis = new BT_Basis(_daten);
                    basis.XmlSchreiben(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                // The exception is logged with the method name and then rethrown to the caller, so
                // callers still see the failure.
                Log4BT.Fehler(BT_LogBereich.BusinessLogik, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }
        #region Sortieren der Dokumentanforderungen

        /// <summary>
        /// Liste mit Dokumentanforderungen die noch nicht in der gewünschten Reihenfolge sind.
        /// </summary>
        public List<BT_Dokumentanforderung> UnsortierteDokumente { get; set; }

        /// <summary>
        /// Liste der Dokumentanforderungen in der gewünschten Reihenfolge.
        /// </summary>
        public List<BT_Dokumentanforderung> SortierteDokumente { get; set; }

        /// <summary>
        /// Sortiert die angegebenen Dokumentanforderungen in der gewünschten Reihenfolge.
        /// </summary>
        /// <param name="dokumente">Die zu sortierenden Dokumentanforderungen.</param>
        protected void SortiereDokumente(IEnumerable<BT_Dokumentanforderung> dokumente)
        {
            // If either list is unassigned, the call does nothing at all; callers such as
            // SeitenAuswahlEfiHinzufuegen still compute their checkbox value.
            if (UnsortierteDokumente == null || SortierteDokumente == null)
            {
                return;
            }
            foreach (var item in dokumente)
            {
                // Remove does nothing for an item that is not in the unsorted list, so the item is
                // appended to the sorted list anyway; an item passed twice is appended twice.
                UnsortierteDokumente.Remove(item);
                SortierteDokumente.Add(item);
            }
        }
        #endregion

        #region Seitenauswahl
        /// <summary>
        /// Fügt ein Erfassungsfeld für eine Seitenauswahl hinzu.
        /// </summary>
        /// <param name="gruppe">Gruppe an die Erfassungsfeld angehängt wird.</param>
        /// <param name="seitenAuswahlInfo">Info bei der ein Erfassungsfeld in der Parameterdatei definiert wurde.</param>
        /// <param name="produktbaustein">Wird benötigt um die Dokumentanforderungen zu liefern. Dürfen dann nicht durch den Schlüssel bestimmt werden, da in der Testplattform beim der Auto-Rejoin die Schlüssel verändert werden.</param>
        /// <param name="sichtbar">Ob die Seite auswahlbar sein soll.</param>
        /// <returns>Efi, welches für eine Auswahl auf der Seite steht.</returns>
        protected BT_ErfassungsfeldInfo<bool?> SeitenAuswahlEfiHinzufuegen(BT_ErfassungsfeldInfo gruppe, BT_SeitenAuswahlInfo seitenAuswahlInfo, BT_Produktbaustein produktbaustein, bool sichtbar = true)
        {
            // This overload uses the info's own Schluessel as the field key; a null info adds
            // nothing and returns null.
            if (seitenAuswahlInfo != null)
            {
                return SeitenAuswahlEfiHinzufuegen(gruppe, seitenAuswahlInfo.Schluessel, seitenAuswahlInfo, produktbaustein, sichtbar);
            }
            return null;
        }

        /// <summary>
        /// Fügt ein Erfassungsfeld für eine Seitenauswahl hinzu.
        /// </summary>
        /// <param name="gruppe">Gruppe an die Erfassungsfeld angehängt wird.</param>
        /// <param name="efiSchluessel">Schlüssel des Erfassungsfeldes.</param>
        /// <param name="seitenAuswahlInfo">Info bei der ein Erfassungsfeld in der Parameterdatei definiert wurde.</param>
        /// <param name="produktbaustein">Wird benötigt um die Dokumentanforderungen zu liefern. Dürfen dann nicht durch den Schlüssel bestimmt werden, da in der Testplattform beim der Auto-Rejoin die Schlüssel verändert werden.</param>
        /// <param name="sichtbar">Ob die Seite auswahlbar sein soll.</param>
        /// <returns>Efi, welches für eine Auswahl auf der Seite steht.</returns>
        protected BT_ErfassungsfeldInfo<bool?> SeitenAuswahlEfiHinzufuegen(BT_ErfassungsfeldInfo gruppe, string efiSchluessel, BT_SeitenAuswahlInfo seitenAuswahlInfo, BT_Produktbaustein produktbaustein, bool sichtbar = true)
        {
            if (seitenAuswahlInfo != null)
            {
                // The checkbox starts unchecked and gets its real value from the document requests
                // further down.
                var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie(efiSchluessel, seitenAuswahlInfo.GuiText, false);
                // A hidden field is still created, filled and attached, so its documents are
                // sorted even when the page cannot be chosen.
                if (sichtbar == false)
                {
                    efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                // ToList evaluates the document requests once, because the list is used twice: for
                // sorting and for the Any check.
                var dokumente = seitenAuswahlInfo.LiefereDokumentAnforderungen(Daten, produktbaustein).ToList();
                SortiereDokumente(dokumente);
                // The checkbox is checked exactly when at least one document request was returned;
                // for example, two requests give true and none give false.
                efi.Wert = dokumente.Any();
                gruppe.KindInfos.Add(efi);

                return efi;
            }
            return null;
        }
        #endregion

        public bool IstWebservice
        {
            get
            {
                // True whenever ConsumerId holds any non-whitespace text; null, an empty string or
                // blanks give false.
                if (string.IsNullOrWhiteSpace(ConsumerId) == false)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Belegt die Versionsinformationen im Geschaeftsvorgang
        /// </summary>
        public void BestueckeBTVersionsinformationen()
        {
            // Without a business case nothing is written; otherwise a missing BTVersion is created
            // before it is filled.
            if (Daten != null)
            {
                var modul = GetModul(Daten);
                if (Daten.BTVersion == null)
                {
                    Daten.BTVersion = new BT_InfoVersion();
                }

                // Both flags are reset to false first, so an unset flag on this instance clears an
                // older value instead of keeping it.
                Daten.BTVersion.Direktlink = false;
                Daten.BTVersion.CloudErgaenzung = false;

                // A consumer ID takes precedence over Herkunft; if neither applies,
                // BTVersion.Herkunft keeps whatever value it already had.
                if (IstWebservice)
                {
                    Daten.BTVersion.Herkunft = BT_ST_Herkunft.Webservice_6;
                }
                else if (Herkunft.HasValue)
                {
                    Daten.BTVersion.Herkunft = Herkunft;
                }

                if (DirektlinkJN.HasValue)
                {
                    Daten.BTVersion.Direktlink = DirektlinkJN;
                }

                if (CloudErgaenzungJN.HasValue)
                {
                    Daten.BTVersion.CloudErgaenzung = CloudErgaenzungJN;
                }

                // IstKundenrechner is evaluated on the business case itself, not on instance
                // settings.
                Daten.BTVersion.Kundenrechner = Daten.IstKundenrechner();

                // The module derived from Daten above feeds the service pack and hotfix lookups;
                // the main version does not depend on it.
                Daten.BTVersion.Hauptversion = SYRIVO.Net.Global.Version.BT_Version.NurHauptversion();
                Daten.BTVersion.Servicepack = SYRIVO.Net.Global.Version.BT_Version.ServicePackVersion(modul);
                Daten.BTVersion.Hotfix = SYRIVO.Net.Global.Version.BT_Version.HotfixVersion(modul);
                // Sonderversion is taken from the role name of the current user.
                Daten.BTVersion.Sonderversion = GetRollenname(AktuellerBenutzer);
            }
        }


        #region Suche

        /// <summary>
        /// Summe verschiedener Suchen
        /// </summary>
        public static List<string> Suche(string _suchbegriff, EinfacheSucheDelegat _einfacheSucheDelegat)
        {
            // Null, empty or blank search text returns a new empty list without calling the
            // delegate.
            if (string.IsNullOrWhiteSpace(_suchbegriff))
            {
                return new List<string>();
            }
            // Only the outer blanks are removed; several blanks in a row inside the text still
            // produce empty tokens, which are filtered out below.
            _suchbegriff = _suchbegriff.TrimStart();
            _suchbegriff = _suchbegriff.TrimEnd();

            var suche = _suchbegriff.Split(' ');

            // A single word is passed to the delegate, and its list is returned as it is, without
            // copying.
            if (suche.Length == 1)
            {
                return _einfacheSucheDelegat.Invoke(_suchbegriff);
            }
            else if (suche.Length > 1)
            {
                var tempAusgabe = new List<List<string>>();
                // Empty tokens are skipped, and words with no hits are dropped so that they cannot
                // empty the combined result.
                foreach (var einzelSuche in suche.Where(einzelSuche => string.IsNullOrWhiteSpace(einzelSuche) == false))
                {
                    var tempSuche = _einfacheSucheDelegat(einzelSuche);
                    if (tempSuche.Count > 0)
                    {
                        tempAusgabe.Add(tempSuche);
                    }
                }
                var ausgabe = new List<string>();
                if (tempAusgabe.Count == 1)
                {
                    // If only one word found anything, that word's list is returned unchanged.
                    return tempAusgabe.FirstOrDefault();
                }
                if (tempAusgabe.Count > 1)
                {
                    // Results are narrowed where possible and widened otherwise; for example, hits
                    // [1,2,3], then [2,3,4], then [9] give [1,2,3], then [2,3] by intersection,
                    // then [2,3,9] because the intersection with [9] is empty.
                    for (int i = 0; i < tempAusgabe.Count; i++)
                    {
                        var temp = tempAusgabe[i];
                        if (i == 0)
                        {
                            ausgabe.AddRange(temp);
                        }
                        else
                        {
                            // Intersect removes duplicates, while the AddRange branch keeps them,
                            // so the result may contain repeated entries.
                            var intersect = ausgabe.Intersect(temp).ToList();
                            if (intersect.Count > 0)
                            {
                                ausgabe = intersect;
                            }
                            else
                            {
                                ausgabe.AddRange(temp);
                            }
                        }
                    }
                }
                // If no word found anything, tempAusgabe is empty and the empty list is returned.
                return ausgabe;
            }
            return new List<string>();
        }

        #endregion

        /// <summary>
        /// Getter für Beratungsbogen
        /// </summary>
        public bool GetBeratungsbogenJn(BT_Geschaeftsvorgang _daten)
        {
            // A null business case or an unset BeratungsbogenJN flag both give false.
            if (_daten != null)
            {
                if (_daten.BeratungsbogenJN.HasValue)
                {
                    return _daten.BeratungsbogenJN.Value;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob der Beratungsbogen bei dem aktuellen Vermittler Erlaubt ist
        /// </summary>
        public static bool IstBeratungsbogenErlaubt(BT_Vermittler _aktuellerVermittler, IBT_Benutzer _aktuellerBenutzer)
        {
            // The result depends only on the user's right: a null user is allowed, and the broker
            // argument does not affect the outcome.
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.BeratungsbogenGesperrt))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft ob der Beratungsbogen bei dem aktuellen Vermittler verpflichtend ist
        /// </summary>
        public static bool IstBeratungsbogenVerpflichtend(BT_Vermittler _aktuellerVermittler, IBT_Benutzer _aktuellerBenutzer)
        {
            // It is required for every broker with a sales channel other than ZALVEVEL, or when
            // the user has the must-have right. A broker without a sales channel is not enough on
            // its own.
            return (_aktuellerVermittler != null && _aktuellerVermittler.Vertriebsweg.HasValue && (_aktuellerVermittler.Vertriebsweg != BT_ST_Vertriebsweg.ZALVEVEL))
                   || (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_BeratungsbogenZwingendVorausgesetzt));
        }


        /// <summary>
        /// Both past service and future service must qualify; without an Auslagerung the
        /// future-service condition fails, so a TALDAZA wish alone gives false.
        /// </summary>
        public static bool IstBA725Erlaubt(BT_Produkt produkt)
        {
            if (produkt != null)
            {
                var auslagerung = produkt.GetAuslagerung();
                // Past service counts as outsourced if TALDAZA outsourcing is wanted or the past
                // service goes to RALDATOR; future service must also go to RALDATOR.
                var pastServiceTaldaza = produkt.IstTaldazaAuslagerungGewuenscht() || (auslagerung != null && auslagerung.HatPastServiceAufRaldator());
                var futureServiceRaldator = (auslagerung != null && auslagerung.HatFutureServiceAufRaldator());
                if (pastServiceTaldaza && futureServiceRaldator)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when the product has an Auslagerung with future service on RALDATOR; a null
        /// product or a missing Auslagerung gives false.
        /// </summary>
        public static bool IstBA726Erlaubt(BT_Produkt produkt)
        {
            if (produkt != null)
            {
                var auslagerung = produkt.GetAuslagerung();
                if (auslagerung != null && auslagerung.HatFutureServiceAufRaldator())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Either condition is enough; the TALDAZA wish is checked first, so the Auslagerung is
        /// read only when that wish is absent.
        /// </summary>
        public static bool IstBA727Erlaubt(BT_Produkt produkt)
        {
            if (produkt != null)
            {
                if (produkt.IstTaldazaAuslagerungGewuenscht())
                {
                    return true;
                }
                var auslagerung = produkt.GetAuslagerung();
                if (auslagerung != null && auslagerung.HatPastServiceAufRaldator())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bemerkungserfassung für das TALDAZA wenn versicherungsförmig
        /// </summary>
        public static bool IstBA728Erlaubt(BT_Produkt produkt)
        {
            // A null product gives false; otherwise the result is the insurance-form TALDAZA check
            // itself.
            if (produkt != null && produkt.IstTaldazaVersicherungsfoermig())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bemerkungserfassung für das TALDAZA wenn bilanzförmig
        /// </summary>
        public static bool IstPF846380Erlaubt(BT_Produkt produkt)
        {
            // Same shape as IstBA728Erlaubt, but it uses the balance-sheet-form TALDAZA check.
            if (produkt != null && produkt.IstTaldazaBilanzfoermig())
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Prüft an der ersten weiteren TAA, ob eine Unterstützungskasse mit Leistungszusage und Future Service auf RALDATOR vorliegt.
        /// </summary>
        public static bool IstBA730Erlaubt(BT_TAA taa)
        {
            // Holds the product of the first further TAA, and only when it is a support fund;
            // otherwise it stays null and the method returns false.
            BT_Produkt hasP = null;

            if (taa != null && taa.WeitereTAAs.Count > 0)
            {
                // Only the first entry of WeitereTAAs is examined; later entries are ignored even
                // if they would qualify.
                var weitereTaa = taa.WeitereTAAs.FirstOrDefault();
                if (weitereTaa != null)
                {
                    var produkt = weitereTaa.GetErstesLebenProdukt();
                    if (produkt.IstUnterstuetzungskasse())
                    {
                        hasP = produkt;
                    }
                }
            }

            if (hasP != null)
            {
                var auslagerung = hasP.GetAuslagerung();
                // All three must hold: an Auslagerung exists, its future service is on RALDATOR,
                // and the product has a benefit commitment.
                if (auslagerung != null && auslagerung.HatFutureServiceAufRaldator() && hasP != null && hasP.HatLeistungszusage())
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IstBA732Erlaubt(BT_Produkt produkt)
        {
            // Both outsourcing wishes, TALDAZA and RALDATOR, must be set on the same product.
            if (produkt != null && produkt.IstTaldazaAuslagerungGewuenscht() && produkt.IstRaldatorAuslagerungGewuenscht())
            {
                return true;
            }
            return false;
        }

        public static bool IstBA733Erlaubt(BT_Produkt produkt, BT_Person vp)
        {
            // Only for people who have left, when TALDAZA outsourcing is wanted and past service is
            // not already on RALDATOR.
            if (vp != null && vp.IstAusgeschiedener()&& produkt != null && produkt.IstTaldazaAuslagerungGewuenscht())
            {
                var auslagerung = produkt.GetAuslagerung();
                // A missing Auslagerung counts as past service not on RALDATOR, so it allows the
                // building block.
                if (auslagerung == null || !auslagerung.HatPastServiceAufRaldator())
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IstBA734Erlaubt(BT_Produkt produkt, BT_Person vp)
        {
            // Only for pensioners, when past service is outsourced to TALDAZA or to RALDATOR.
            if (produkt != null && vp != null && vp.HatStatusRentner())
            {
                var auslagerung = produkt.GetAuslagerung();
                // The TALDAZA wish alone is enough; otherwise the Auslagerung must exist and have
                // past service on RALDATOR.
                if (produkt.IstTaldazaAuslagerungGewuenscht() || (auslagerung != null && auslagerung.HatPastServiceAufRaldator()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same condition as IstBA726Erlaubt: future service on RALDATOR decides, and a null
        /// product or a missing Auslagerung gives false.
        /// </summary>
        public static bool IstBA735Erlaubt(BT_Produkt produkt)
        {
            if (produkt != null )
            {
                var auslagerung = produkt.GetAuslagerung();
                if (auslagerung != null && auslagerung.HatFutureServiceAufRaldator())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True for two kinds of business case checked on Daten; a null Daten gives false.
        /// </summary>
        public bool HatEigeneVermittlerdaten()
        {
            if (Daten != null)
            {
                if (Daten.IstBrilleVersicherung())
                {
                    return true;
                }
                if (Daten.IstKvAktion())
                {
                    return true;
                }
            }
            return false;
        }

        public bool IstAbschlussstelleAenderbar()
        {
            // The check is made with AktuellerBenutzer, so the result follows whichever user is
            // set at call time.
            if (IstRechtVorhanden(BT_Rechtezugriff.AngebotsausgabeMitAbschlussstelle, AktuellerBenutzer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Virtual entry point; the base version only delegates to XmlLesen, so overrides can add
        /// steps around reading.
        /// </summary>
        public virtual bool AngebotOeffnen(Stream _fs)
        {
            return XmlLesen(_fs);
        }

        /// <summary>
        /// Virtual entry point that writes through XmlSchreiben; its return value is passed through
        /// unchanged.
        /// </summary>
        public virtual bool AngebotSpeichern(Stream _fs)
        {
            return XmlSchreiben(_fs);
        }

        /// <summary>
        /// Öffnet eine Datei und speichert den Inhalt darin
        /// </summary>
        public bool XmlSchreiben(string _dateiname)
        {
            // FileMode.Create overwrites an existing file. The file handle is released even if
            // XmlSchreiben throws.
            using (var fs = new FileStream(_dateiname, FileMode.Create))
            {
                // The return value comes from the stream overload, which returns true whenever it
                // does not throw.
                return XmlSchreiben(fs);
            }
        }

        public bool WebService_JN(string consID)
        {
            // Plain string equality, so matching is exact and case-sensitive against the enum
            // member names and the fixed strings; a null ID gives false.
            if (consID == BT_Enumerationen.ConsumerID.LOTSE.ToString() ||
                consID == BT_Enumerationen.ConsumerID.SLS.ToString() ||
                consID == BT_Enumerationen.ConsumerID.QUATALIX.ToString() ||
                consID == BT_Enumerationen.ConsumerID.welsaza.ToString() ||
                consID == BT_Enumerationen.ConsumerID.ralritia.ToString() ||
                consID == BT_Enumerationen.ConsumerID.talnelix.ToString() ||
                consID == BT_Enumerationen.ConsumerID.FB.ToString() ||
                consID == BT_Enumerationen.ConsumerID.MM.ToString() ||
                consID == BT_Enumerationen.ConsumerID.GalviNix.ToString() ||
                consID == BT_Enumerationen.ConsumerID.jalveNex.ToString() ||
                consID == BT_Enumerationen.ConsumerID.LANDAREL.ToString() ||
                consID == BT_Enumerationen.ConsumerID.DorroVio.ToString() ||
                consID == BT_Enumerationen.ConsumerID.DSL.ToString() ||
                consID == BT_Enumerationen.ConsumerID.MSC.ToString() ||
                consID == BT_Enumerationen.ConsumerID.MSC_BankenVertrieb.ToString() ||
                consID == BT_Enumerationen.ConsumerID.dordetec.ToString() ||
                consID == BT_Enumerationen.ConsumerID.Ralsaria.ToString() ||
                consID == BT_Enumerationen.ConsumerID.Brimedor.ToString() ||
                consID == BT_Enumerationen.ConsumerID.Entgeltumwandler.ToString() ||
                consID == BT_Enumerationen.ConsumerID.velderix.ToString() ||
                consID == BT_Enumerationen.ConsumerID.SBL.ToString() ||
                consID == BT_Enumerationen.ConsumerID.MM_JALRIRIO.ToString() ||
                consID == BT_Enumerationen.ConsumerID.LOTSE_JALRIRIO.ToString() ||
                consID == BT_Enumerationen.ConsumerID.AppBu.ToString() ||
                consID == BT_Enumerationen.ConsumerID.BRASANOR.ToString() ||
                consID == "ZALVEVEL" ||
                consID == "Sytevik" ||
                consID == "AFA" ||
                consID == "TelriTo" ||
                consID == "PruefeCalneDex" ||
                consID == "NLVHomepage" ||
                consID == "DG_Gruppe" ||
                consID == "BTintern"
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Schreibt die Daten auf den Stream
        /// </summary>
        public bool XmlSchreiben(Stream _stream)
        {
            // At most one of the two payload variables is set by the chain below, so exactly one
            // payload or nothing is serialized.
            BT_Serialisierer xmlSchreiber = null;
            BT_getOrder xmlDatenOrder = null;
            BT_getOffer xmlDatenOffer = null;

            //von Webservice
            if (DatenGetOrder != null && WebService_JN(DatenGetOrder.Request.ConsumerID))
            {
                xmlDatenOrder = new BT_getOrder { Request = new BT_OrderRequest { Antrag = Antrag } };
                xmlDatenOrder.Request.ConsumerID = DatenGetOrder.Request.ConsumerID;
                xmlSchreiber = new BT_Serialisierer(typeof(BT_getOrder));
            }
            else if (DatenGetOffer != null && WebService_JN(DatenGetOffer.Request.ConsumerID))
            {
                xmlDatenOffer = new BT_getOffer { Request = new BT_OfferRequest { Angebot = Angebot } };
                xmlDatenOffer.Request.ConsumerID = DatenGetOffer.Request.ConsumerID;
                xmlSchreiber = new BT_Serialisierer(typeof(BT_getOffer));
            }
            //von BT
            else if (Antrag != null)
            {
                xmlDatenOrder = new BT_getOrder { Request = new BT_OrderRequest { Antrag = Antrag } };
                xmlSchreiber = new BT_Serialisierer(typeof(BT_getOrder));
            }
            else if (Angebot != null)
            {
                xmlDatenOffer = new BT_getOffer { Request = new BT_OfferRequest { Angebot = Angebot } };
                xmlSchreiber = new BT_Serialisierer(typeof(BT_getOffer));
            }

            else if (Analyse != null)
            {
                // The analysis writes itself to the stream and no serializer is created, so the
                // block below is skipped.
                Analyse.Speichern(_stream);
            }
            else if (DatenGetOrder != null)
            {
                // Stored requests whose consumer ID is not in the list are written unchanged as
                // they were read.
                xmlDatenOrder = DatenGetOrder;
                xmlSchreiber = new BT_Serialisierer(typeof(BT_getOrder));

            }
            else if (DatenGetOffer != null)
            {
                xmlDatenOffer = DatenGetOffer;
                xmlSchreiber = new BT_Serialisierer(typeof(BT_getOffer));
            }

            // If no branch applied, nothing is written to the stream and the method still returns
            // true.
            if (xmlSchreiber != null)
            {
                // Output uses UTF-8 and the serializer's standard namespace prefixes.
                xmlSchreiber.BenutzeStandardPraefixe = true;
                xmlSchreiber.XmlEncoding = System.Text.Encoding.UTF8;
                try
                {
                    if (xmlDatenOrder != null)
                    {
                        xmlSchreiber.Serialisiere(_stream, xmlDatenOrder);
                    }
                    if (xmlDatenOffer != null)
                    {
                        xmlSchreiber.Serialisiere(_stream, xmlDatenOffer);
                    }
                }
                catch (Exception e)
                {
                    // Any serialization error is replaced by a BT_Exception whose message combines
                    // the resource text with the original message.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehler_XmlSchreiben, string.Format("{0} {1}", Resource.FehlerSerialisierung, e.Message)));
                }
            }

            // True here only means that no exception was thrown; it does not show that anything
            // was written.
            return true;
        }

        /// <summary>
        /// Liest die XML-Datei ein
        /// </summary>
        public bool XmlLesen(string _dateiname)
        {
            var statistikrelevant = false;
            // The file is opened read-only; the using block releases the handle after reading.
            using (var stream = File.OpenRead(_dateiname))
            {
                statistikrelevant = XmlLesen(stream);
            }
            return statistikrelevant;
        }

        /// <summary>
        /// Liest die XML. Bestimmt mit welchem Serialisers gearbeitet werden muss und liest die Daten ein
        /// </summary>
        /// <param name="_fs"></param>
        public bool XmlLesen(Stream _fs)
        {
            // The serializer is chosen from the stream content; if none fits, false is returned
            // before anything is read and the fields are not touched.
            var xmlLeser = GetSerialisierer(_fs);
            if (xmlLeser == null)
            {
                return false;
            }
            var daten = LeseStream(_fs, xmlLeser);

            // Both fields are set from the same data, so a null result overwrites any request held
            // before.
            DatenGetOrder = GetOrder(daten);
            DatenGetOffer = GetOffer(daten);

            // Daten is replaced only when a business case could be extracted; otherwise the
            // previous business case stays, and messages are collected in Meldungen.
            var geschaeftsvorgang = GetGeschaeftsvorgang(daten, Meldungen);
            if (geschaeftsvorgang != null)
            {
                Daten = geschaeftsvorgang;
            }
            // The caller's stream is closed here, so it cannot be reused after a successful read.
            _fs.Close();

            return true;
        }

               /// <summary>
               /// Gibt an ob ein AFA-Aufruf vorliegt
               /// </summary>
               public bool AufrufFA
               {
                   // Plain wrapper around the backing field, which starts as false.
                   get { return aufrufFA; }
                   set { aufrufFA = value; }
               }

               private bool aufrufFA = false;

               /// <summary>
               /// Passwort für für die Über alles Bipro-Buttons
               /// </summary>
               private const string PasswortFuerOverAllBiProButtons = "PLACEHOLDER_PASSWORD";

               /// <summary>
               /// Rechte für die Über alles Bipro-Buttons
               /// </summary>
               private const string RechtFuerOverAllBiProButtons = "PLACEHOLDER_RIGHT";

               /// <summary>
               /// Key für die technischen Daten BTplusIds
               /// </summary>
               private const string KeyTechnischeDatenBtplusIds = "BTplusIds";

               private BT_Programmeinstellung m_programmeinstellung;

               /// <summary>
               /// Plain get and set wrapper around a backing field, with no checks on the value.
               /// </summary>
               public string XmlPartnerLesenTechnischerParameter
               {
                   get { return xmlPartnerLesenTechnischerParameter; }
                   set { xmlPartnerLesenTechnischerParameter = value; }
               }
    }
}
