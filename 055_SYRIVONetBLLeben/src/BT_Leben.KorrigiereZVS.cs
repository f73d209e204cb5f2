/*
 * Corrects and completes life-insurance data on the business-process object and hands it to a
 * health-insurance web service. The correction methods set a tariff generation and rewrite product
 * names, strip empty fund shares, merge untyped contribution objects, and align the durations,
 * contribution periods and start dates of the Zusatzversicherungen with the main insurance. Most
 * of these methods are static, change only the objects passed in, and return without change when
 * their main input is null. BerechneKvUeberService instead works on the instance's Daten,
 * VerkaufsProdukt, LebenProdukt and PartnerListe. It serializes the application to XML, sends it
 * to the service and reloads the returned XML as the new data, temporarily changing the document
 * requests, module name and logging application name and restoring them on success or failure.
 */
namespace SYRIVO.Net.BL.Leben
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using SYRIVO.Helper.Common;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Basis.KVWebServiceTest;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    #endregion

    /// <summary>
    /// Alle Methoden, die auf die Geschäftsvorgangsdaten zugreifen.
    /// Zugriff nur über die Daten-Schnittstelle BT_Leben_Basis.
    /// </summary>
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        /// <summary>
        /// Die Funktion setzt alle relevanten Daten auf die Tarifgeneration2015. Outdated für den Produktverkauf seit Ende 2016.
        /// </summary>
        /// <param name="_taa">das Geschäftsvorgangsobjekt</param>
        [Obsolete("BelegeTarifgeneration2015(BT_TAA _taa) wird ab Ende 2016 nicht mehr benötigt. Die Funktion und ihre Aufrufe wird Jonas dann entfernen.", false)]
        public void BelegeTarifgeneration2015(BT_TAA _taa)
        {
            // A null business object, or (checked next) no life products, leaves everything
            // unchanged.
            if (_taa == null)
            {
                return;
            }

            var lebenProdukte = _taa.GetLebenProdukte();
            if (lebenProdukte == null)
            {
                return;
            }

            // This one generation value is applied to every life product and to each of its
            // elementary products in the loop below.
            var generation = BT_EnumTarifgenerationErweitert.Tarifgeneration2015_2015;

            BT_Verkaufsprodukt verkaufsprodukt = _taa.GetErstesVerkaufsProdukt();
            if (verkaufsprodukt != null && verkaufsprodukt.Bezeichnung != null)
            {
                // String.Replace changes every occurrence of "29" in the name, not just one, so
                // "A29-29" becomes "A28-28"; a null name is skipped.
                verkaufsprodukt.Bezeichnung = verkaufsprodukt.Bezeichnung.Replace("29", "28");
            }

            //Für die Teilgeschäftsvorgänge
            foreach (var lebenProdukt in lebenProdukte)
            {
                // Each life product gets the generation and renaming first, then the same two
                // changes are made on each of its elementary products.
                lebenProdukt.SetTarifgeneration(generation);
                if (lebenProdukt.Bezeichnung != null)
                {
                    lebenProdukt.Bezeichnung = lebenProdukt.Bezeichnung.Replace("29", "28");
                }

                foreach (var ep in lebenProdukt.Elementarprodukt)
                {
                    ep.SetTarifgeneration(generation);
                    if (ep.Bezeichnung != null)
                    {
                        ep.Bezeichnung = ep.Bezeichnung.Replace("29", "28");
                    }
                }
            }
        }

        /// <summary>Die Funktion Löscht bei der Hauptversicherung leere FondsPortfolios</summary>
        /// <param name="_lebenProdukt">Die Hauptversicherung das Lebenproduktes</param>
        public void KorrigiereFondsinformationen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            // The main insurance may be null; the fund cleanup is then skipped, but the portfolio
            // type is still looked up, and a null result from Create skips the surplus setting.
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung != null)
            {
                // Leere FondsPortfolio löschen
                foreach (BT_FondsPortfolio portfolio in hauptVersicherung.FondsPortfolio)
                {
                    // A fund share is removed only when it has neither a fund number nor a
                    // non-blank name, so a share with only one of the two is kept.
                    portfolio.FondsAnteil.RemoveAll(_fa => !_fa.Fondsnummer.HasValue && string.IsNullOrWhiteSpace(_fa.Bezeichnung));
                }
            }

            var paraInfo = BT_PortfolioartInfo.Create(hauptVersicherung);
            if (paraInfo != null)
            {
                // For the Einzelfonds, Depot and ProfiAuswahlDepot portfolio types the surplus use
                // before pension start is set to Investmentanlage_12; other types keep their
                // setting.
                if (paraInfo.Schluessel == BT_PortfolioartInfo.Einzelfonds.Schluessel
                    || paraInfo.Schluessel == BT_PortfolioartInfo.Depot.Schluessel
                    || paraInfo.Schluessel == BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel)
                {
                    BT_UeberschussInfo.SetzeVorRentenbeginn(
                        BT_EnumUeberschussverwendungBasis.Investmentanlage_12,
                        hauptVersicherung);
                }
            }
        }

        /// <summary>
        /// Korrekturfunktion für die Beitragsobjekte
        /// </summary>
        /// <param name="_produktBaustein">Der zu korrigierende Produktbastein mit den Beitragsobjekten</param>
        private static void KorrigiereBeitragsobjekte(BT_Produktbaustein _produktBaustein)
        {
            // Zuzahlung contributions take no part in the merging and are never removed; the query
            // is deferred and is evaluated over the live collection in the loop.
            var qBeitraege = _produktBaustein.Beitrag.Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung);
            var liste = new List<BT_Beitrag>();
            // aerzt holds the first contribution seen and, while it is untyped (ArtID null),
            // collects the values of the following ones. Trace [A untyped, B untyped, C typed]: A
            // fills its gaps from B, and B is removed. C then takes A's non-null values, A is
            // removed, and C becomes aerzt.
            BT_Beitrag aerzt = null;

            // Once aerzt holds a typed contribution, neither branch matches any more, so every
            // later contribution stays untouched.
            foreach (var beitrag in qBeitraege)
            {
                if (aerzt == null)
                {
                    aerzt = beitrag;
                }
                else if (aerzt.ArtID == null && beitrag.ArtID != null)
                {
                    // The typed contribution takes each non-null field of the untyped one,
                    // overwriting its own value; the untyped one is then queued for removal.
                    if (aerzt.Dauer != null)
                    {
                        beitrag.Dauer = aerzt.Dauer;
                    }

                    if (aerzt.Erhebung != null)
                    {
                        beitrag.Erhebung = aerzt.Erhebung;
                    }

                    if (aerzt.Zahlungsweise != null)
                    {
                        beitrag.Zahlungsweise = aerzt.Zahlungsweise;
                    }

                    liste.Add(aerzt);
                    aerzt = beitrag;
                }
                else if (aerzt.ArtID == null && beitrag.ArtID == null)
                {
                    // Of two untyped contributions the first keeps its own values and only fills
                    // its null fields from the second; the second is queued for removal.
                    if (aerzt.Dauer == null)
                    {
                        aerzt.Dauer = beitrag.Dauer;
                    }

                    if (aerzt.Erhebung == null)
                    {
                        aerzt.Erhebung = beitrag.Erhebung;
                    }

                    if (aerzt.Zahlungsweise == null)
                    {
                        aerzt.Zahlungsweise = beitrag.Zahlungsweise;
                    }

                    liste.Add(beitrag);
                }
            }

            // Removal happens after enumeration because qBeitraege is a deferred query over the
            // same collection; removing inside the loop would change the collection while it is
            // being read.
            foreach (var beitrag in liste)
            {
                _produktBaustein.Beitrag.Remove(beitrag);
            }
        }

        /// <summary>
        /// Korrigiert die Dauern von Zusatzversicherungen beim Setzen der Hauptversicherungsdauer.
        /// Zusatzversicherungen bekommen im Antrag-Empfänger keinen Beitragszahlungsdauer gesendet. (nahe am Webimport)
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebenprodukt</param>
        /// <param name="_partnerListe">Liste der Partner.</param>
        /// <param name="_meldung">liefert die Darstellung der Zwischenergebnisse der Korrekturfunktion als Meldung</param>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Reviewed. Suppression is OK here.")]
        public static void KorrigiereZVSDauern(
            BT_Produkt _lebenProdukt,
            BT_List<BT_Partner> _partnerListe,
            out IBT_Meldung _meldung)
        {
            // The out parameter must be assigned before any return; it stays null unless a rider's
            // duration in years actually changes.
            _meldung = null;
            if (_lebenProdukt == null)
            {
                return;
            }

            // Korrektur der Zusatzversicherungsdauer
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }

            // A main insurance without a duration in years leaves all riders unchanged.
            int? hvDauer = hauptVersicherung.DauerInJahren();
            if (hvDauer != null)
            {
                int? hvDauerMonate = hauptVersicherung.DauerInMonate();
                int? hvBeitragszahlungsdauerInJahren = hauptVersicherung.GetBeitragszahlungsdauerInJahren();
                // Riders follow the premium payment period when it is shorter and payment is not
                // single. E.g. term 30 years, payment 20 years, monthly: riders get 20. With
                // Einmalig_6 they get 30. hvDauerMonate still holds the full term in months.
                if ((hvBeitragszahlungsdauerInJahren != null) && (hvBeitragszahlungsdauerInJahren < hvDauer)
                    && (_lebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6))
                {
                    hvDauer = hvBeitragszahlungsdauerInJahren;
                }

                foreach (var zvs in _lebenProdukt.GetZusatzVersicherungen())
                {
                    // The rider takes over the main insurance's pension-start default before its
                    // duration is recalculated.
                    zvs.VorgabeRentenbeginn = hauptVersicherung.VorgabeRentenbeginn;

                    // Dauer der Zusatzversicherungen
                    int? oldDauer = zvs.DauerInJahren();
                    BT_VersicherungsdauerHV.KorrigiereDauer(
                        zvs,
                        hvDauer,
                        hvDauerMonate,
                        _lebenProdukt.Beginn_DateTime,
                        true);
                    // _meldung is overwritten for each changed rider, so when two riders change,
                    // only the second one's message is returned.
                    if ((oldDauer != null) && (oldDauer != zvs.Dauer.LaufzeitJahre))
                    {
                        string meldungtext = "Bei der Zusatzversicherung '" + zvs.Bezeichnung + "' wurde die Dauer von " + oldDauer + " auf "
                                             + zvs.Dauer.LaufzeitJahre + " Jahre geändert.";
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungtext);
                    }

                    // Dauer der Arbeitskraftabsicherung 
                    var akZvs = zvs as BT_ArbeitskraftAbsicherung;
                    if (akZvs != null)
                    {
                        if (akZvs.AbweichendeLeistungsdauer != null)
                        {
                            // The differing benefit duration is set to the main term in months,
                            // unshortened by the payment period; the Endalter update runs only
                            // when the rider itself has an Endalter.
                            akZvs.AbweichendeLeistungsdauer.LaufzeitMonate = hvDauerMonate;

                            int? hvEndalter = akZvs.Endalter;
                            if (hvEndalter != null)
                            {
                                AktualisiereEndalterFuerElementarprodukt(hvEndalter, _lebenProdukt, akZvs, _partnerListe);
                            }
                        }
                    }

                    // The rider duration is read again after KorrigiereDauer so its contributions
                    // follow the corrected value.
                    int? zvsDauerInJahren = zvs.DauerInJahren();
                    if (zvsDauerInJahren != null)
                    {
                        foreach (BT_Beitrag beitrag in zvs.Beitrag.Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung))
                        {
                            // Contributions without a payment frequency, or with anything but
                            // single payment, get their duration corrected, with false as the last
                            // argument, unlike the rider call above.
                            if ((beitrag.Zahlungsweise == null) || (beitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6))
                            {
                                BT_VersicherungsdauerHV.KorrigiereDauer(
                                    beitrag,
                                    zvsDauerInJahren,
                                    hvDauerMonate,
                                    _lebenProdukt.Beginn_DateTime,
                                    false);
                            } 
                            else
                            {
                                beitrag.Erhebung = null; // Ganz wichtig. Bei Einmalzahlung sonst fälschlicherweise monatlich
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setzt den Erhebungszeitraum des ersten Beitrags jeder Zusatzversicherung auf Beginn und Ablauf
        /// der Zusatzversicherung, sofern keine Einmalzahlung gewünscht ist.
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebenprodukt</param>
        public static void KorrigiereZVSBeitragszahlungsdauer(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            foreach (var zvs in _lebenProdukt.GetZusatzVersicherungen())
            {
                var beginnDT = zvs.Beginn_DateTime;
                var endeDT = zvs.Ablauf_DateTime;

                // Only the first non-Zuzahlung contribution of each rider is changed; further
                // contributions keep their collection period.
                var beitrag =
                    zvs.Beitrag.Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung).
                        FirstOrDefault();

                // The single-payment check uses the rider's own GewuenschteZahlungsweise, not that
                // of the life product.
                if ((beitrag != null) && (zvs.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6))
                {
                    if (beitrag.Erhebung == null)
                    {
                        beitrag.Erhebung = new BT_Zeitraum();
                    }

                    // The collection period copies the rider's start and end as they are, null
                    // included.
                    beitrag.Erhebung.Von_DateTime = beginnDT;
                    beitrag.Erhebung.Bis_DateTime = endeDT;
                }
            }
        }

        /// <summary>
        /// Korrigiert für die Zusatz-Unfallversicherung das Beginndatum, wenn eine Arbeitskraftabsicherung-Hauptversicherung vorhanden ist.
        /// </summary>
        /// <param name="taa">Das TAA-Objekt</param>
        /// <param name="lebenProdukt">Das Lebenproduktobjekt</param>
        public static void KorrigiereZVSUnfallBeginn(BT_TAA taa, BT_Produkt lebenProdukt)
        {
            // Nothing happens without a business object, an accident rider, a life product and an
            // accident add-on product.
            if ((taa != null) && taa.HatUnfallZusatzVersicherung() && (lebenProdukt != null)
                && (taa.GetUnfallZusatzProdukt() != null))
            {
                BT_ArbeitskraftAbsicherung ak = lebenProdukt.GetArbeitskraftAbsicherungHV();
                if (taa.HatUnfallZusatzVersicherung() && (ak != null) && (ak.Beginn != null))
                {
                    foreach (var el in taa.GetUnfallZusatzProdukt().Elementarprodukt)
                    {
                        if (el != null)
                        {
                            // Each element's start moves to the start of the
                            // Arbeitskraftabsicherung main insurance. The end is recomputed only
                            // when the element has a duration in years; e.g. LaufzeitJahre 10
                            // gives the same calendar day ten years later.
                            el.Beginn_DateTime = ak.Beginn_DateTime;
                            if ((el.Dauer != null) && (el.Dauer.LaufzeitJahre != null))
                            {
                                if (ak.Beginn_DateTime != null)
                                {
                                    // Elements without a duration in years keep their previous end
                                    // date even though their start has moved.
                                    el.Ablauf_DateTime = ak.Beginn_DateTime.Value.AddYears(el.Dauer.LaufzeitJahre.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Übergabe der Daten an den Webservice der KV, berechnet Tarife
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Reviewed. Suppression is OK here.")]
        protected void BerechneKvUeberService()
        {
            // These are declared outside the try so the catch block can abort the proxy and
            // restore the saved values.
            string ursprungsmodulname = null;
            string APPLIKATION = null;
            BT_List<BT_Dokumentanforderung> dokumentanforderung = null;
            bool datenGesichert = false;
            Service_WSKrankenSpezialClient proxy = null;
            try
            {
                ursprungsmodulname = this.Daten.Modulname;
                APPLIKATION = Log4BT.Applikation; // hack

                // The sale product's start is raised to the life product's start when it is
                // earlier or missing; a later start is kept.
                if ((this.VerkaufsProdukt.Beginn_DateTime < this.LebenProdukt.Beginn_DateTime)
                    || (this.VerkaufsProdukt.Beginn_DateTime == null)) // KVe kommt ohne Beginn
                {
                    this.VerkaufsProdukt.Beginn_DateTime = this.LebenProdukt.Beginn_DateTime;
                }

                // Only BT_Antrag data can be sent; any other type throws, and the catch below
                // wraps that error again.
                BT_Antrag antrag = this.Daten as BT_Antrag;
                if (antrag == null)
                {
                    throw new BT_Exception(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.BT_Entwicklungsmeldung,
                            "Fehler bei KV-Berechnung: Der Antrag konnte nicht gelesen werden."));
                }

                // Doku löschen zwecks übergabe als XML.
                dokumentanforderung = this.Daten.Dokumentanforderung;
                // The document requests are removed before serialization and put back after the
                // reload or in the catch. datenGesichert marks that the saved list is now valid to
                // restore.
                antrag.Dokumentanforderung = new BT_List<BT_Dokumentanforderung>();
                datenGesichert = true;
                foreach (BT_Verkaufsprodukt verkaufsProdukt in antrag.Verkaufsprodukt)
                {
                    // The first BT_Produkt of each sale product serves as the main insurance that
                    // determines the calculation basis of its health products.
                    BT_Produkt hauptversicherung =
                        verkaufsProdukt.Produkt.OfType<BT_Produkt>().FirstOrDefault();

                    // bei den Spezialfällen, muss da KV das richtige Berechnungsmodell benutzen soll, ein Hinweis gegeben warden
                    foreach (var produkt1 in verkaufsProdukt.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        produkt1.SetzeBerechnungsgrundlage(GetBerechnungsgrundlage(hauptversicherung));
                    }

                    // übergangsweise: wenn die versicherte Person die Gesundheitsabsicherung
                    //                 noch nicht gewünscht hat, wird sie auf true gesetzt
                    foreach (var krankenProdukt in verkaufsProdukt.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        var person = krankenProdukt.GetVersichertePerson(this.PartnerListe);
                        // Every insured person of a health product ends up with Krankentagegeld
                        // marked as desired before sending; an existing true value is left as it
                        // is.
                        if (!person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankentagegeld))
                        {
                            person.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankentagegeld, true);
                        }
                    }
                }

                // A snapshot of the outgoing data is stored under the "_IN" name; the "_OUT"
                // snapshot follows only after a successful reload.
                DatenAlsXMLSpeichern("berechneKvUeberService_IN");

                // hier wird aufgerufen
                // KV-Test-Service DEV
                proxy = new Service_WSKrankenSpezialClient();

                // A missing endpoint address is only logged; the call is still attempted and any
                // failure goes to the catch.
                if ((proxy.Endpoint == null) || (proxy.Endpoint.Address == null) || (proxy.Endpoint.Address.Uri == null))
                {
                    Log4BT.Info(BT_LogBereich.NetWebService, "Aufruf KV-Webservice: Adresse fehlt!");
                }
                else
                {
                    Log4BT.Info(BT_LogBereich.NetWebService, (("Aufruf KV-WebService " + proxy.Endpoint.Address.Uri.AbsoluteUri) ?? "Adresse fehlt!"));
                }

                // The data is written to a memory stream and rewound to position 0 so the
                // XmlDocument reads it from the start.
                XmlDocument doc = new XmlDocument();

                using (MemoryStream ms = new MemoryStream())
                {
                    this.XmlSchreiben(ms);
                    ms.Position = 0;
                    doc.Load(ms);
                }

                XmlElement xmlKVE = doc.DocumentElement;
                // The service replaces the element through the ref parameter; the returned
                // element, not the sent one, is parsed back into the data.
                proxy.getOrder(ref xmlKVE);
                proxy.Close();

                // Hier geht es nach der Aufruf von doAntrag der Proxy weiter.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlKVE.OuterXml)))
                {
                    // LadeDaten replaces the data; a non-null message signals a load failure and
                    // is thrown, so the catch restores the saved values.
                    var meldung = this.LadeDaten(ms);
                    if (meldung != null)
                    {
                        throw new BT_Exception(meldung);
                    }

                    // The document requests were sent as an empty list, so the saved list is
                    // attached to the newly loaded data.
                    this.Daten.Dokumentanforderung = dokumentanforderung;
                }

                this.Daten.Modulname = ursprungsmodulname; // hack: verhindern, dass jetzt modul "WS_Test" als letzter Bearbeiter in der Konsole angezeigt wird
                Log4BT.Applikation = APPLIKATION; // hack: verhindert, dass kv stattdessen als logsys ins log läuft

                DatenAlsXMLSpeichern("berechneKvUeberService_OUT");
            }
            catch (Exception ex)
            {
                // On failure the proxy is aborted rather than closed, because closing a faulted
                // WCF channel throws again.
                if (proxy != null)
                {
                    proxy.Abort();
                }

                if (datenGesichert)
                {
                    this.Daten.Dokumentanforderung = dokumentanforderung;
                    this.Daten.Modulname = ursprungsmodulname;
                    Log4BT.Applikation = APPLIKATION;
                }

                // The failure is reported first; the thrown exception carries the machine name and
                // the original message, but not the original exception as inner exception.
                this.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.NetWebService, ex);
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BT_Entwicklungsmeldung, "Fehler in KV-Berechnung auf " + Environment.MachineName + ": " + ex.Message));
            }
        }

        /// <summary>
        /// Gibt die Berechnungsgrundlage fürs KV basierened auf der Tarifstufe in der HV zurück.
        /// </summary>
        /// <param name="_lebenProdukt">Die Hauptversicherung</param>
        /// <returns>Die Berchnungsgrundlage im KV</returns>
        private static BT_ST_Berechnungsgrundlage GetBerechnungsgrundlage(BT_Produkt _lebenProdukt)
        {
            // A null product, missing tier info or the Einzeltarif tier give Einzel_0; the
            // Mitarbeiter tier gives Mitarbeiter_2; any other tier gives Sondertarif.
            if (_lebenProdukt == null)
            {
                return BT_ST_Berechnungsgrundlage.Einzel_0;
            }

            var tsi = BT_TarifstufeInfo.Create(_lebenProdukt);
            if (tsi == null)
            {
                return BT_ST_Berechnungsgrundlage.Einzel_0;
            }

            if (tsi.Schluessel == BT_TarifstufeInfo.Einzeltarif.Schluessel)
            {
                return BT_ST_Berechnungsgrundlage.Einzel_0;
            }

            if (tsi.Schluessel == BT_TarifstufeInfo.Mitarbeiter.Schluessel)
            {
                return BT_ST_Berechnungsgrundlage.Mitarbeiter_2;
            }

            return BT_ST_Berechnungsgrundlage.Sondertarif;
        }
    }
}
