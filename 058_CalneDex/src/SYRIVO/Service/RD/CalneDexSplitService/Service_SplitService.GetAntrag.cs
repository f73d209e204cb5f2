/*
 * Builds the single-item applications produced by a split and the extra files returned with a
 * split response. One GetAntrag overload clones an existing application and trims it to the
 * products, partners and tariffs of one application item. The other parses BiPRO XML into an
 * application, retrying with a second encoding if the first attempt fails. Both call
 * KorrigiereSplittingAntrag, which prunes check results to the remaining insured persons and, when
 * given a host item, writes its numbers onto the application. The XML overload also sets the
 * shared static flag m_istUnitTest. DruckeInterneAngaben prints an intermediary-order form to a
 * temporary PDF and appends its bytes to the response's additional files.
 */
namespace SYRIVO.Service.RD.CalneDexSplitService
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Druckausgabesteuerung;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Komposit;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.IO;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Transformation;
    using SYRIVO.Net.Global.Version;

    using CalneDex.Specifications.Services.Properties;

    public partial class Service_SplitService : IService_SplitService
    {
        #region private-Methoden
        /// <summary>
        /// Returns a trimmed clone of _antrag for one application item, so the caller's application
        /// is not modified by the removals below; a null application yields null, and a null item
        /// yields an untrimmed clone.
        /// </summary>
        private static BT_Antrag GetAntrag(BT_Antrag _antrag, InsuranceApplicationItem _applicationItem)
        {
            if (_antrag == null)
            {
                return null;
            }

            var antragNeu = _antrag.Clone() as BT_Antrag;

            if (antragNeu == null)
            {
                // A failed clone or cast is reported as a general error, not as a null return, so
                // callers can tell it apart from a null input.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Fehler in GetAntrag: Antrag konnte nicht geklont werden."));
            }

            if (_applicationItem == null)
            {
                return antragNeu;
            }

            if (_applicationItem.RelatedProductIds != null)
            {
                foreach (BT_Verkaufsprodukt verkaufsproduk in antragNeu.Verkaufsprodukt)
                {
                    // Keeps only health products whose ID matches one of the related product IDs
                    // compared as strings; for example, with related IDs {5, 7}, products "5" and
                    // "6" and a life product leave only "5", because every product that is not a
                    // health product is removed too.
                    verkaufsproduk.Produkt.RemoveAll(produkt => (!(produkt is BT_KrankenProdukt) || !_applicationItem.RelatedProductIds.Any(id => id.ToString() == ((BT_KrankenProdukt)produkt).ID)));
                }
            }

            if (_applicationItem.Category == Category.Health)
            {
                // Collects the partner ID of the first insured person of each remaining health
                // product; products without insured persons add nothing.
                var persIDs = antragNeu.Verkaufsprodukt.SelectMany(vProd => vProd.Produkt.OfType<BT_KrankenProdukt>(), (vProd, prod) => new { vProd, prod }).Where(@as => (@as.prod.VersichertePerson != null) && (@as.prod.VersichertePerson.Count > 0)).Select(@as => @as.prod.VersichertePerson.FirstOrDefault().PartnerID).ToList();
                // Runs only when a policyholder, a partner list and at least one insured ID exist.
                // A partner is kept if its ID contains "_Pers", equals an insured ID, or has a
                // relationship pointing to one; for example, with insured ID "P2", partner "P3"
                // referring to "P2" stays while an unrelated "P4" is removed.
                if ((antragNeu.Versicherungsnehmer != null) && (antragNeu.Partner != null) && (persIDs.Count > 0))
                {
                    // hat der Vertrag einen Versicherungsnehmer bzw. Partner? Falls ja, dann diesen löschen, wenn er zu keinem betroffenen Produkt gehört
                    antragNeu.Partner.RemoveAll(_pers => (!_pers.PartnerID.Contains("_Pers") && (!persIDs.Any(strID => _pers.Partnerbeziehung.Any(@ref => @ref.PartnerID == strID)) && !persIDs.Any(strID => strID == _pers.PartnerID))));
                }

                // Bankdaten: falls keine Bankdaten in Partner vorhanden sind: in den ursprünglichen (nicht geclonten) Antrag schauen, ob einer der verbliebenen Partner Bankdaten besitzt.
                // Wenn kein Versicherungsnehmer vorhanden ist (kommt vor in Telebeitrag oder bei manueller Beraterlogin-Erfassung), dann müssen die Bankdaten aus Person in den neuen Antrag kopiert werden, falls Person die Bankdaten besitzt.
                if (antragNeu.Partner != null
                    && antragNeu.Partner.All(_pers => _pers.Bankverbindung.Count == 0))
                {
                    // The source is the original application, because bank data removed with a
                    // partner in the clone can still be found there; only the first partner with
                    // at least one bank account is taken.
                    BT_Partner person = _antrag.Partner.FirstOrDefault(_pers => _pers.Bankverbindung.Count > 0);
                    if (person != null)
                    {
                        antragNeu.Partner.Add(person);
                    }
                }

                if (_applicationItem.RelatedElementaryProductIds != null)
                {
                    // Only the products of the first sales product are filtered; an elementary
                    // product stays only if it is a tariff whose ID matches a related elementary
                    // product ID as a string.
                    foreach (BT_Produkt produkt in antragNeu.Verkaufsprodukt.FirstOrDefault().Produkt)
                    {
                        produkt.Elementarprodukt.RemoveAll(epro => !(epro is BT_Tarif) || !_applicationItem.RelatedElementaryProductIds.Any(id => id.ToString() == ((BT_Tarif)epro).ID));
                    }
                }

                // Called without a host item, so only the customer insurance clearing and the
                // check-result pruning run here; this must follow the product removal, because it
                // rebuilds the insured IDs from the remaining products.
                KorrigiereSplittingAntrag(antragNeu);

                // die vorhandene AktenzeichenVM mit dem des aktuell enthaltenen Applikationseintrags überschreiben
                antragNeu.AktenzeichenVM = _applicationItem.ApplicationNumber;
                // The application number is written last, so it replaces any case number copied in
                // with the clone.
                return antragNeu;
            }

            // For non-health items only the product filter has been applied.
            return antragNeu;
        }

        /// <summary>
        /// korrigiert den Antrag nach, falls was beim Splitting nicht geklappt hat
        /// </summary>
        /// <param name="_antragNeu">Antrag</param>
        /// <param name="_applicationItem">SOAP-Datenstruktur</param>
        private static void KorrigiereSplittingAntrag(BT_Antrag _antragNeu, InsuranceApplicationItemHost _applicationItem = null)
        {
            // This sequence is only read in the loop below, after persIDs has been built.
            IEnumerable<BT_Antragspruefung> antragspruefungs = _antragNeu.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();

            // The customer is the partner whose ID equals the policyholder's partner ID; it is
            // null when there is no policyholder.
            var kunde = _antragNeu.Partner.FirstOrDefault(_pers => _antragNeu.Versicherungsnehmer != null && _pers.PartnerID == _antragNeu.Versicherungsnehmer.PartnerID);
            // If no other partner has a relationship pointing to the customer, the customer's own
            // health and care insurance details are cleared; for example, a policyholder who is
            // not referenced by any insured person loses them.
            if (kunde != null && !_antragNeu.Partner.Any(_pers => _pers != kunde && _pers.Partnerbeziehung.Any(@ref => @ref.PartnerID == kunde.PartnerID)))
            {
                var kundePerson = kunde as BT_Person;
                if (kundePerson != null)
                {
                    kundePerson.PrivateKrankenversicherung = null;
                    kundePerson.PrivatePflegepflichtversicherung = null;
                    kundePerson.PrivatePflegeversicherung = null;
                    kundePerson.GesetzlicheKrankenversicherung = null;
                    kundePerson.FreieHeilfuersorge = null;
                }
            }

            // Same collection as in the item-based GetAntrag: the first insured person of each
            // health product, built again from the application as it stands now.
            var persIDs = _antragNeu.Verkaufsprodukt.SelectMany(vProd => vProd.Produkt.OfType<BT_KrankenProdukt>(), (vProd, prod) => new { vProd, prod }).Where(@as => (@as.prod.VersichertePerson != null) && (@as.prod.VersichertePerson.Count > 0)).Select(@as => @as.prod.VersichertePerson.FirstOrDefault().PartnerID).ToList();

            // --> Da der Tarifier-Prozess falsch gehandhabt wird, besteht die Gefahr, das gesplittete Anträge doppelte Antragsprüfungen besitzen, diese Überzähligen jetzt löschen
            foreach (var antragspruefung in antragspruefungs)
            {
                if (antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0)
                {
                    // Only the first check result is pruned; per-person entries whose insured
                    // person is not in persIDs are removed, so with persIDs {"P1"} an entry for
                    // "P2" goes.
                    antragspruefung.Pruefergebnis[0].PruefergebnisJeVP.RemoveAll(_pruefergebnisJeVP => !persIDs.Contains(_pruefergebnisJeVP.VersichertePerson));
                }
            }

            // The host item's values below are applied only when the XML overload passes one in.
            if (_applicationItem != null)
            {
                if (!string.IsNullOrEmpty(_applicationItem.ExternalAgencyNumber))
                {
                    // The external agency number goes to the first intermediary only, both as its
                    // intermediary number and as a temporary staff number, and branch data are
                    // created if they are missing.
                    var vermittler = _antragNeu.Vermittler.FirstOrDefault();
                    if (vermittler != null)
                    {
                        vermittler.VermittlernummerVM = _applicationItem.ExternalAgencyNumber;
                        if (vermittler.Niederlassungsdaten == null)
                        {
                            vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten { MitarbeiterNrTemp = _applicationItem.ExternalAgencyNumber };
                        }
                        else
                        {
                            vermittler.Niederlassungsdaten.MitarbeiterNrTemp = _applicationItem.ExternalAgencyNumber;
                        }
                    }
                }

                // Always overwritten with the item's application number, even if it is empty,
                // while the case number below is changed only when an external number is given.
                _antragNeu.VorgangsnummerVU = _applicationItem.ApplicationNumber;

                if (!string.IsNullOrEmpty(_applicationItem.ExternalApplicationNumber))
                {
                    _antragNeu.AktenzeichenVM = _applicationItem.ExternalApplicationNumber;
                }

                if (!string.IsNullOrEmpty(_applicationItem.InsuranceBrokerAgencyNumber))
                {
                    BT_Vermittler vermittlerVU = _antragNeu.Vermittler.FirstOrDefault();
                    // When the application has no intermediary yet, an empty one is added so the
                    // broker agency number has a place to go.
                    if (vermittlerVU == null)
                    {
                        _antragNeu.Vermittler.Add(new BT_Vermittler());
                        vermittlerVU = _antragNeu.Vermittler.FirstOrDefault();
                    }
                    if (vermittlerVU != null)
                    {
                        vermittlerVU.VermittlernummerVU = _applicationItem.InsuranceBrokerAgencyNumber;
                    }
                }

                // The research flag is set only when both the research info and its state are
                // present; otherwise it is reset to false.
                _antragNeu.RechercheberichtJN = (_applicationItem.ResearchInfo != null && _applicationItem.ResearchInfo.ResearchState != null);
            }
        }

        /// <summary>
        /// Parses BiPRO XML into an application and, if a host item is given, corrects it with that
        /// item's data; the XML is first loaded as a document so malformed input fails before the
        /// try block and is not retried.
        /// </summary>
        private static BT_Antrag GetAntrag(string _biproxml, InsuranceApplicationItemHost _applicationItem = null)
        {
            var xElem = new XmlDocument();
            xElem.LoadXml(_biproxml);
            // Sets the static unit-test flag from the loaded document, so it is shared with other
            // code in this class and changes with every call.
            m_istUnitTest = IstUnitTest(xElem);

            try
            {
                // The document's inner XML is re-encoded as UTF-8, passed through the BiPRO
                // transformation and then deserialized; a result that is not an application throws
                // a deserialization error.
                using (var s = new MemoryStream(Encoding.UTF8.GetBytes(xElem.InnerXml)))
                {
                    var bm = BT_AllgemeineFunktionen.XmlLesen(BT_Transformator.BiproTransformieren(s)) as BT_Antrag;
                    if (bm == null)
                    {
                        string meldung = Resource.FehlerDeserialisierung;
                        // This exception is caught by the catch block below like any other
                        // failure, so a wrong result type also leads to the second attempt.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung), null);
                    }

                    if (_applicationItem != null)
                    {
                        KorrigiereSplittingAntrag(bm, _applicationItem);
                    }

                    return bm;
                }
            }
            catch (Exception)
            {
                // versuchen mit ANSI
                try
                {
                    // Second attempt with code page 28591 instead of UTF-8; any failure in the
                    // first attempt, including one from the correction step, leads here.
                    using (var s = new MemoryStream(Encoding.GetEncoding(28591).GetBytes(xElem.InnerXml)))
                    {
                        var bm = BT_AllgemeineFunktionen.XmlLesen(BT_Transformator.BiproTransformieren(s)) as BT_Antrag;
                        if (bm == null)
                        {
                            string meldung = Resource.FehlerDeserialisierung;
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung), null);
                        }

                        if (_applicationItem != null)
                        {
                            KorrigiereSplittingAntrag(bm, _applicationItem);
                        }

                        return bm;
                    }
                }
                catch (Exception ex)
                {
                    // Only the second attempt's exception is logged and rethrown; the first one is
                    // discarded.
                    Log4BT.Fehler(BT_LogBereich.BIPRO_AntragAllgemein, ex, "Fehler in GetAntrag-Methode: " + ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Erstelle Dokumentanforderungen für Vermittlungs-Aufträge <br />
        /// Beachte: Auslandsreise-Verträge werden nie gedruckt!
        /// </summary>
        /// <param name="_antrag">BIPRO-Auftrag</param>
        /// <param name="_response">Response vom SplitService</param>
        /// <returns>null, falls keine Fehler auftraten, sonst die Fehlermeldung</returns>
        private static IBT_Meldung DruckeInterneAngaben(BT_Antrag _antrag, SplitResponse _response)
        {
            // Makes sure the response owns a list, so the other overload can append the printed
            // file to it.
            if (_response.AdditionalFiles == null)
            {
                _response.AdditionalFiles = new List<byte[]>();
            }

            return DruckeInterneAngaben(_antrag, _response.AdditionalFiles);
        }

        /// <summary>
        /// Erstelle Dokumentanforderungen für Vermittlungs-Aufträge
        /// Beachte: Auslandsreise-Verträge werden nie gedruckt!
        /// </summary>
        /// <param name="_antrag">BIPRO-Auftrag</param>
        /// <param name="_additionalFiles">Additional-Files aus der Response vom SplitService</param>
        /// /// <returns>null, falls keine Fehler auftraten, sonst die Fehlermeldung</returns>
        private static IBT_Meldung DruckeInterneAngaben(BT_Antrag _antrag, List<byte[]> _additionalFiles)
        {
            // Auslandsreisekranken-Produkt
            bool hatKeinNichtAuslandsreisekrankenProdukt = !_antrag.Verkaufsprodukt.Any(_vkp =>
                        _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => !_produkt.IstAuslandsreise())
                      );

            // sind Produkte mehrerer Sparten (Kranken, Leben, Komposit) enthalten, dann keine Drucke anfordern und keine Drucke ins Archiv hinterlegen
            int haveMoreThanOneProduct = 0;
            // Counts how many lines of business are present (health, life, property/casualty); a
            // count above one stops printing below.
            if (_antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any()))
            {
                haveMoreThanOneProduct++;
            }
            if (_antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().Any()))
            {
                haveMoreThanOneProduct++;
            }
            if (_antrag.Verkaufsprodukt.Any(_vkp => _vkp.Produkt.OfType<BT_SUHVersicherung>().Any()))
            {
                haveMoreThanOneProduct++;
            }

            BT_TechnischeDaten technischeDaten = GetTechnischeDaten(_antrag);
            bool zentatorBkv = (technischeDaten != null && (technischeDaten.HatEintragMitSchluessel("ZentatorBkv") || technischeDaten.HatEintragMitSchluessel("ZentatorBkvMustermann")));
            bool telefonverkauf = (technischeDaten != null && technischeDaten.HatEintragMitSchluessel("Telefonverkauf"));

            // No document is printed, and null is returned as if it had succeeded, when no health
            // product other than foreign travel exists (this includes no health product at all),
            // when either of the checked technical-data keys is present, or when more than one
            // line of business is present; for example, one health and one life product give a
            // count of 2.
            if (hatKeinNichtAuslandsreisekrankenProdukt || zentatorBkv || telefonverkauf || haveMoreThanOneProduct > 1)
            {
                return null;
            }

            // Existing document requests are cleared, so the print job produces only the one form
            // added here.
            _antrag.Dokumentanforderung.Clear();
            BT_Dokumentanforderung dokumentanforderung = BT_Basis.ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Formular, BT_Enumerationen.SeitenID.VermittlungsauftragTelefonBefrage.ToString(), _antrag.Verkaufsprodukt.FirstOrDefault(), null);
            // The first document type of the created request is replaced, so the form is filed as
            // an intermediary order.
            dokumentanforderung.ArtID[0] = BT_ST_DokumentartID.Vermittlungsauftrag;
            dokumentanforderung.Dokumentquelle = BT_ST_Dokumentquelle.Evrador;
            _antrag.Dokumentanforderung.Add(dokumentanforderung);

            var druck = new BT_Druckausgabesteuerung(_antrag);
            druck.Sparte = Sparten.SpÜb;
            druck.Modul = Modul.SpÜb_Druckausgabesteuerung;
            druck.FußzeileErstellen = false;

            // The PDF is written to a temporary file with a random name and read back afterwards.
            string tempFilename = BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_tmp_InterneAngabenPdf_");

            // es darf nur max. 1 Vermittlungsauftrag zurückkommen
            IEnumerable<IBT_Meldung> fehler = druck.Drucke(tempFilename, true);
            // Only the first print error is returned, and no file is added in that case.
            if (fehler != null && fehler.Count() > 0)
            {
                return fehler.FirstOrDefault();
            }
            // The whole file is read into one buffer, and the data are added only if at least one
            // byte was read.
            using (var fs = new FileStream(tempFilename, FileMode.Open))
            {
                var data = new byte[fs.Length];
                // hole von der kürzlich html-Datei erstellen PDF-Datei die Daten
                int numBytesToRead = fs.Read(data, 0, data.Length);
                if (numBytesToRead > 0)
                {
                    _additionalFiles.Add(data);
                }
            }

            // Null signals success to the caller, as at the early exit above.
            return null;
        }
        #endregion

    }
}
