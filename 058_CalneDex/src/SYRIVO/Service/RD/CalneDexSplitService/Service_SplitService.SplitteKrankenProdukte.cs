/*
 * Splits the health products of an application (BT_Antrag) into separate InsuranceApplicationItem
 * entries of a SplitResponse. SplitteKrankenProdukte is the entry point. It sends foreign-travel
 * (AKE/AKF) tariffs and NPV tariffs to their own items, then sends the remaining products to a
 * combined item. SchreibeProdukte builds every item, draws an application number from a database
 * number range and records a product-ID/application-number pair in the shared list handed back to
 * the caller. Afterwards the policyholder is linked to every item and an internal check runs,
 * which may throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using System.ServiceModel.Activation;
using System.Xml.Serialization;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using static SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis.BT_TechnischeDatenEnum;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    /// <summary>
    /// Service für das Splittern von BiPRO107-Nachrichten.
    /// </summary>
    public partial class Service_SplitService : IService_SplitService
    {
        /// <summary>
        /// Fills _resp with one item per split group and returns in _verbundNrListeKranken one
        /// (product ID, application number) pair per written item. The order is fixed:
        /// foreign-travel items first, then NPV items, then the rest. Every item draws a new number
        /// from its range.
        /// </summary>
        private void SplitteKrankenProdukte(BT_Antrag _antrag, ref SplitResponse _resp, out List<KeyValuePair<string, string>> _verbundNrListeKranken)
        {
            // The out list is created before the null checks, so callers get an empty list rather
            // than null on early return.
            _verbundNrListeKranken = new List<KeyValuePair<string, string>>();
            if (_antrag == null || _resp == null)
            {
                return;
            }

            var produkte = _antrag.GetKrankenProdukte();

            if (produkte == null || produkte.Count == 0)
            {
                return;
            }

            // Selects only sales products holding at least one health product with an AKE or AKF
            // tariff. Each such sales product yields up to two items, written by
            // SchreibeAuslandsreise.
            var vkps = (from _vkp in _antrag.Verkaufsprodukt
                        let auslandskrankenVers = from _produkt in _vkp.Produkt.OfType<BT_KrankenProdukt>()
                                                  where _produkt.HatAKE() || _produkt.HatAKF() //produkt kann mehrere AKE und AKF enthalten
                                                  select _produkt
                        where auslandskrankenVers.Any()
                        select _vkp);
            foreach (var vkp in vkps)
            {
                SchreibeAuslandsreise(vkp, ref _resp, _verbundNrListeKranken);
            }

            // The NPV branch differs from the else branch: the combined item also excludes NPV
            // tariffs, and ASZ is stripped in addition to ALT and TGT.
            if (produkte.Any(_produkt => _produkt.HatNPV()))
            {
                //Nachricht für NPV-Produkt(e)
                var npvproduktListe = produkte.Where(_produkt => _produkt.HatNPV());
                foreach (var npvproduktlist in npvproduktListe)
                {
                    // Each matching product is passed whole; SchreibeNPV then writes one item per
                    // NPV tariff inside it.
                    SchreibeNPV(npvproduktlist, ref _resp, _verbundNrListeKranken);
                }

                //Nachricht für alle anderen Produkte (kein NPV)
                List<string> vertragsbeteiligteKranken = new List<string>();
                // Products qualify if at least one tariff is neither NPV, AKE nor AKF. Products
                // that also hold such special tariffs are still included here.
                var produktListe = from _produkt in produkte
                                   where _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => !_tarif.IstNPV() && !_tarif.IstAKE() && !_tarif.IstAKF())
                                   select _produkt;
                foreach (var produkt in produktListe)
                {
                    if (produkt.VersichertePerson != null && produkt.VersichertePerson.Count > 0)
                    {
                        // Takes the first insured person that has a non-empty partner ID, so
                        // persons without an ID are skipped rather than ending the search.
                        var versP = produkt.VersichertePerson.FirstOrDefault(_person => !string.IsNullOrEmpty(_person.PartnerID));
                        if (versP != null && !vertragsbeteiligteKranken.Contains(versP.PartnerID))
                        {
                            vertragsbeteiligteKranken.Add(versP.PartnerID);
                        }
                    }
                }

                //[BTS-2498] Tarifoptionen in eigenes Produkt wegsplitten

                //ProduktListe zuweisen mit Prädikat, sodass er die nun nicht mehr dringehaltene TA's
                //nicht mit reinnimmt(Weder haupttarif noch leermenge)
                var produkteneu = produkte.Where(_produkt => _produkt.Elementarprodukt.OfType<BT_Tarif>()
               .Any(_tarif => !_tarif.IstNPV() && !_tarif.IstAKE() && !_tarif.IstAKF()) && _produkt.VersichertePerson != null);

                foreach (var produkt in produkteneu)
                {

                    // These removals change the original products inside _antrag, not copies.
                    // Later steps that read the application, such as Risikopruefung, see the
                    // reduced tariff lists.
                    produkt.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif && (_ep as BT_Tarif).TarifID == BT_Tarif.KV_TARIFE.ASZ.ToString());
                    produkt.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif && (_ep as BT_Tarif).TarifID == BT_Tarif.KV_TARIFE.ALT.ToString());
                    produkt.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif && (_ep as BT_Tarif).TarifID == BT_Tarif.KV_TARIFE.TGT.ToString());


                }





                SchreibeProdukte(produkteneu, ref _resp, _verbundNrListeKranken);
            }
            else
            {
                //Nachricht für alle Produkte außer den Auslandskrankenversicherungen
                List<string> vertragsbeteiligteKranken = new List<string>();
                // Without NPV products, only AKE/AKF tariffs are left out of the qualifying test.
                var produktListe = produkte.Where(_produkt => _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => !_tarif.IstAKE() && !_tarif.IstAKF()));
                foreach (var produkt in produktListe)
                {
                    if (produkt.VersichertePerson != null && produkt.VersichertePerson.Count > 0)
                    {
                        // Unlike the NPV branch, this takes the first insured person even if its
                        // partner ID is empty; only null is rejected below.
                        string pId = produkt.VersichertePerson.FirstOrDefault().PartnerID;
                        if (pId != null && !vertragsbeteiligteKranken.Contains(pId))
                        {
                            vertragsbeteiligteKranken.Add(pId);
                        }
                    }
                }

                //[BTS-2498] Tarifoptionen in eigenes Produkt wegsplitten

                //ProduktListe zuweisen mit Prädikat, sodass er die nun nicht mehr dringehaltene TA's
                //nicht mit reinnimmt(Weder haupttarif noch leermenge)
                var produkteneu = produkte.Where(_produkt => _produkt.VersichertePerson != null && _produkt.VersichertePerson.Count > 0 && _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => !_tarif.IstAKE() && !_tarif.IstAKF()));

                foreach (var produkt in produkteneu)
                {

                    // ASZ tariffs stay in place in this branch; only ALT and TGT are removed.
                    produkt.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif && (_ep as BT_Tarif).TarifID == BT_Tarif.KV_TARIFE.ALT.ToString());
                    produkt.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif && (_ep as BT_Tarif).TarifID == BT_Tarif.KV_TARIFE.TGT.ToString());


                }



                SchreibeProdukte(produkteneu, ref _resp, _verbundNrListeKranken);
            }

            // Runs after all items are written, so the policyholder's partner ID reaches every
            // item now in _resp.
            SetzeVNInRelatedPartnerID(_antrag, _resp);

            try
            {
                Risikopruefung(_antrag);
                // A non-null message from DruckeInterneAngaben is turned into a BT_Exception. The
                // catch rethrows, so any exception from either call reaches the caller unchanged.
                IBT_Meldung meldung = DruckeInterneAngaben(_antrag, _resp);
                if (meldung != null)
                {
                    throw new BT_Exception(meldung);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the policyholder's partner ID to each item once, skipping items that already hold
        /// it. Nothing changes if the ID is null or empty. RelatedPartnerId must not be null;
        /// SchreibeProdukte always sets it.
        /// </summary>
        private static void SetzeVNInRelatedPartnerID(BT_Antrag _antrag, SplitResponse _resp)
        {
            string partnerId = _antrag.Versicherungsnehmer.PartnerID;
            if (!string.IsNullOrEmpty(partnerId))
            {
                foreach (var applItem in _resp.InsuraceApplicationItems)
                {
                    if (!applItem.RelatedPartnerId.Contains(partnerId))
                    {
                        applItem.RelatedPartnerId.Add(partnerId);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a single product in a list so it gets its own item and its own application number.
        /// </summary>
        private void SchreibeProdukt(BT_KrankenProdukt _produkt, ref SplitResponse _resp, List<KeyValuePair<string, string>> _verbundNrListeKranken)
        {
            SchreibeProdukte(new List<BT_KrankenProdukt>() { _produkt }, ref _resp, _verbundNrListeKranken);
        }

        /// <summary>
        /// Builds exactly one item from all given products. The application number, company ID and
        /// inventory ID come from the first product only, while product, partner and tariff IDs are
        /// collected from every product. A deferred query is enumerated several times here.
        /// </summary>
        private void SchreibeProdukte(IEnumerable<BT_KrankenProdukt> _produktListe, ref SplitResponse _resp, List<KeyValuePair<string, string>> _verbundNrListeKranken)
        {
            if (_produktListe == null || _produktListe.Count() == 0 || _resp == null)
            {
                return;
            }
            // If the first product has no insured person, no item is written and no number is
            // drawn.
            if (_produktListe.FirstOrDefault().VersichertePerson.FirstOrDefault() == null)
            {
                return;
            }

            //3 Informationen setzen
            var insuranceApplicationItem = new InsuranceApplicationItem { Category = Category.Health };



            // The checks run in order, so a group containing both a foreign-travel product and a
            // PVN product is classified AR.
            if (_produktListe.Any(_produkt => _produkt.IstAuslandsreise()))
            {
                /* SYRIVO-Nummer: 220014
                 * 
                 * Auslandsreise bekommt einen eigenen Antrag!
                 */
                insuranceApplicationItem.Classification = OrderClassification.AR;
            }
            else if (_produktListe.Any(_produkt => _produkt.HatPVN()))
            {
                /* SYRIVO-Nummer: 220018
                 * 
                 * NPV-Produkt bekommt einen eigenen Antrag!
                 */
                insuranceApplicationItem.Classification = OrderClassification.PVN;
            }
            else
            {
                insuranceApplicationItem.Classification = OrderClassification.Default;
            }
            foreach (var produkt in _produktListe)
            {
                if (insuranceApplicationItem.RelatedProductIds == null)
                {
                    insuranceApplicationItem.RelatedProductIds = new List<string>() { produkt.ID };
                }
                else
                {
                    insuranceApplicationItem.RelatedProductIds.Add(produkt.ID);
                }

                if (insuranceApplicationItem.RelatedPartnerId == null)
                {
                    insuranceApplicationItem.RelatedPartnerId = new List<string>();
                }

                // Partner IDs are deduplicated across all products of the group; null IDs are
                // skipped.
                foreach (var vers in produkt.VersichertePerson)
                {
                    if (vers.PartnerID != null)
                    {
                        if (!insuranceApplicationItem.RelatedPartnerId.Contains(vers.PartnerID))
                        {
                            insuranceApplicationItem.RelatedPartnerId.Add(vers.PartnerID);
                        }
                    }
                }

                // Tariff IDs are appended without deduplication, and only BT_Tarif entries count;
                // other elementary products are ignored.
                foreach (var elProdukt in produkt.Elementarprodukt.OfType<BT_Tarif>())
                {
                    if (insuranceApplicationItem.RelatedElementaryProductIds == null)
                    {
                        insuranceApplicationItem.RelatedElementaryProductIds = new List<string>() { elProdukt.ID };
                    }
                    else
                    {
                        insuranceApplicationItem.RelatedElementaryProductIds.Add(elProdukt.ID);
                    }
                }
            }

            // Uses the product overload of SchreibeAntragsnummer, which draws a new number on
            // every call and never reuses the application's VorgangsnummerVU.
            SchreibeAntragsnummer(_produktListe.FirstOrDefault(), ref insuranceApplicationItem);

            if (_verbundNrListeKranken != null)
            {
                // Keyed by the first product's ID only. For example, a combined item of products
                // P1 and P2 numbered N adds just the pair (P1, N).
                _verbundNrListeKranken.Add(new KeyValuePair<string, string>(_produktListe.FirstOrDefault().ID, insuranceApplicationItem.ApplicationNumber));
            }

            //4 Spartenspezifische Daten
            SchreibeCompanyID(_produktListe.FirstOrDefault(), ref insuranceApplicationItem);
            // Company and inventory IDs likewise come from the first product of the group.
            SchreibeInventoryID(_produktListe.FirstOrDefault(), ref insuranceApplicationItem);

            _resp.InsuraceApplicationItems.Add(insuranceApplicationItem);
        }

        /// <summary>
        /// AKE and AKF tariffs become separate items even when they sit in the same product. A
        /// sales product with one product holding both yields two items.
        /// </summary>
        private void SchreibeAuslandsreise(BT_Verkaufsprodukt _vkp, ref SplitResponse _resp, List<KeyValuePair<string, string>> _verbundNrListeKranken)
        {
            if (_vkp == null || _resp == null)
            {
                return;
            }

            //a) Nachricht für AKE-Produkt(e)
            var akeproduktListe = _vkp.Produkt.OfType<BT_KrankenProdukt>().Where(_produkt => _produkt.HatAKE());
            if (akeproduktListe.Count() > 0)
            {
                // Copies are passed so the original products keep their full tariff lists for the
                // later non-foreign-travel passes.
                SchreibeProdukte(KopiereMitTarifen(akeproduktListe, _tarif => _tarif.IstAKE()), ref _resp, _verbundNrListeKranken);
            }

            //b) Nachricht für AKF-Produkt(e)
            var akfproduktListe = _vkp.Produkt.OfType<BT_KrankenProdukt>().Where(_produkt => _produkt.HatAKF());
            if (akfproduktListe.Count() > 0)
            {
                SchreibeProdukte(KopiereMitTarifen(akfproduktListe, _tarif => _tarif.IstAKF()), ref _resp, _verbundNrListeKranken);
            }
        }

        /// <summary>
        /// Clones each product and gives the clone a new elementary-product list holding the
        /// non-tariff entries plus only the tariffs accepted by _behalten. The entries themselves
        /// are the same instances as in the original; only the list is new.
        /// </summary>
        private static List<BT_KrankenProdukt> KopiereMitTarifen(IEnumerable<BT_KrankenProdukt> _produkte, Func<BT_Tarif, bool> _behalten)
        {
            var kopien = new List<BT_KrankenProdukt>();
            foreach (var produkt in _produkte)
            {
                var kopie = produkt.Clone() as BT_KrankenProdukt;
                // Replacing the list, rather than removing from it, leaves the original product's
                // list untouched.
                kopie.Elementarprodukt = new BT_List<BT_Elementarprodukt>();
                foreach (var ep in produkt.Elementarprodukt)
                {
                    // Non-tariff elementary products are always kept; only tariffs are filtered.
                    if (!(ep is BT_Tarif) || _behalten(ep as BT_Tarif))
                    {
                        kopie.Elementarprodukt.Add(ep);
                    }
                }
                kopien.Add(kopie);
            }
            return kopien;
        }

        /// <summary>
        /// Writes one item per NPV tariff of the product. For example, a product with tariffs NPV1,
        /// NPV2 and X yields two items, holding NPV1 and NPV2 respectively.
        /// </summary>
        private void SchreibeNPV(BT_KrankenProdukt _produkt, ref SplitResponse _resp, List<KeyValuePair<string, string>> _verbundNrListeKranken)
        {
            if (_produkt == null || _resp == null || !_produkt.HatNPV())
            {
                return;
            }

            // One clone is reused for all NPV tariffs. That works because SchreibeProdukt reads
            // the clone's tariffs before the next iteration replaces the list.
            BT_KrankenProdukt npvprodukt = _produkt.Clone() as BT_KrankenProdukt;

            if (npvprodukt == null)
            {
                return;
            }
            foreach (var elProdukt in _produkt.Elementarprodukt.OfType<BT_Tarif>().Where((_tarif) => _tarif.IstNPV()))
            {
                // The new list holds only the single tariff, so non-tariff elementary products of
                // the original are not carried into NPV items.
                npvprodukt.Elementarprodukt = new BT_List<BT_Elementarprodukt>() { elProdukt };
                SchreibeProdukt(npvprodukt, ref _resp, _verbundNrListeKranken);
            }
        }

        /// <summary>
        /// Chooses a number range from the first health product of the first sales product, then
        /// either keeps the application's VorgangsnummerVU or draws a new number. In both cases the
        /// chosen number ends up in both the item and the application.
        /// </summary>
        private void SchreibeAntragsnummer(BT_Antrag _antrag, ref InsuranceApplicationItem _insuranceApplicationItem)
        {
            if (_antrag == null)
            {
                return;
            }
            BT_Verkaufsprodukt verkaufsprodukt = _antrag.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                return;
            }
            BT_KrankenProdukt produkt = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
            if (produkt == null)
            {
                return;
            }
            string antragsNummer;
            // The technical data are fetched before the range is chosen, even in unit-test mode.
            BT_TechnischeDaten klt = GetTechnischeDaten(_antrag);
            var kreis = NummernkreisKV.Rest;
            if (m_istUnitTest)
            {
                kreis = NummernkreisKV.TEST;
            }
            else
            {

                // Care takes precedence: a product with a Care tariff and calculation basis C goes
                // to CARE even if the BESONDERETARIFEAN entry is present.
                if (//Tarif Care(KVODKKVO))
                    produkt.HatCare() &&
                    //Berechnungsgrundlage C - Care
                    produkt.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.C)
                {
                    kreis = NummernkreisKV.CARE;
                }
                else
                {
                    // The remaining ranges are tried in order BKV, AR, NPV; if none matches, the
                    // range stays Rest.
                    if (klt != null && klt.HatEintragMitSchluessel(TD_BESONDERETARIFEAN.ToString()))
                    {
                        kreis = NummernkreisKV.BKV;
                    }
                    else if (produkt.IstAuslandsreise())
                    {
                        kreis = NummernkreisKV.AR;
                    }
                    else if (produkt.HatNPV())
                    {
                        kreis = NummernkreisKV.NPV;
                    }
                }
            }

            // An existing VorgangsnummerVU is reused only for Kundenrechner applications and only
            // if it is valid for the chosen range. Otherwise a new number is drawn and overwrites
            // it.
            if (_antrag.IstKundenrechner() && !string.IsNullOrEmpty(_antrag.VorgangsnummerVU))
            {
                if (KVAntragsnummerGueltig(kreis, _antrag.VorgangsnummerVU))
                {
                    _insuranceApplicationItem.ApplicationNumber = _antrag.VorgangsnummerVU;
                }
                else
                {
                    antragsNummer = GetKVAntragsnummer(kreis);
                    _insuranceApplicationItem.ApplicationNumber = antragsNummer;
                    _antrag.VorgangsnummerVU = antragsNummer;
                }
            }
            else
            {
                antragsNummer = GetKVAntragsnummer(kreis);
                _insuranceApplicationItem.ApplicationNumber = antragsNummer;
                _antrag.VorgangsnummerVU = antragsNummer;
            }
            return;
        }

        /// <summary>
        /// Picks the range in order TEST, AR, NPV, Rest. The CARE and BKV ranges of the application
        /// overload are not considered here.
        /// </summary>
        private void SchreibeAntragsnummer(BT_KrankenProdukt _produkt, ref InsuranceApplicationItem _insuranceApplicationItem)
        {
            string antragsNummer;
            if (m_istUnitTest)
            {
                antragsNummer = GetKVAntragsnummer(NummernkreisKV.TEST);
            }
            else if (_produkt.IstAuslandsreise())
            {
                antragsNummer = GetKVAntragsnummer(NummernkreisKV.AR);
            }
            else if (_produkt.HatNPV())
            {
                antragsNummer = GetKVAntragsnummer(NummernkreisKV.NPV);
            }
            else
            {
                antragsNummer = GetKVAntragsnummer(NummernkreisKV.Rest);
            }
            _insuranceApplicationItem.ApplicationNumber = antragsNummer;
        }

        /// <summary>
        /// Passes the enum member's name as the range key, so renaming an NummernkreisKV member
        /// changes which database range is used. Each call draws a number.
        /// </summary>
        public string GetKVAntragsnummer(NummernkreisKV _nummernkreisKV)
        {
            return DBNummernkreisZugriff.GetNaechsteAntragsnummer(_nummernkreisKV.ToString());
        }

    }
}
