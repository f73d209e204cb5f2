/*
 * Splits a health insurance application into several smaller applications, one per group of health
 * products, and adds each to a shared split response. SplitteKrankenProdukteNeu builds each part
 * by cloning the whole application and then removing every sales product, product or tariff that
 * does not belong to it. Products with AKE or AKF are handled first, then either the NPV split or
 * the split of the remaining products runs, and internal details are printed last.
 * SchreibeProdukte is a separate helper that collects a list of life products into one Life item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    public partial class Service_SplitService : IService_SplitService
    {
        /// <summary>
        /// Each part is built by GetAntragClone followed by RemoveAll calls on the clone, so the
        /// original _antrag keeps all its sales products for the later loops. The sales product ID
        /// is the key that ties a clone back to the loop's current sales product.
        /// </summary>
        private void SplitteKrankenProdukteNeu(BT_Antrag _antrag, ref SplitResponse _splitResponse, out List<KeyValuePair<String, String>> _verbundNrListe)
        {
            // Assigned before any check, so every early return still hands back an empty list. The
            // same list is passed to every SchreibeNeuenAntragInResponse call.
            _verbundNrListe = new List<KeyValuePair<string, string>>();
            #region Parameter Prüfen
            if (_antrag == null)
                return;

            // Because the response is passed by ref, a response created here is the one the caller
            // sees.
            if (_splitResponse == null)
                _splitResponse = new SplitResponse();

            if (_splitResponse.InsuraceApplicationItems == null)
                _splitResponse.InsuraceApplicationItems = new List<InsuranceApplicationItem>();

            List<BT_KrankenProdukt> liste = _antrag.GetKrankenProdukte();

            // With no health products the method returns before Risikopruefung, BelegeKVBeruf and
            // DruckeInterneAngaben run.
            if (liste == null || liste.Count == 0)
                return;

            #region Geschaeftsvorfall pruefen
            // Runs on the original application before any clone is taken.
            Risikopruefung(_antrag);
            #endregion
            #endregion

            BelegeKVBeruf(_antrag);

            #region Antrag über Produktart, Baustein und Tarif aufsplitten
            //AKE/AKF/ohne Basis -> immer in einen Antrag
            foreach (BT_Verkaufsprodukt vkp in _antrag.Verkaufsprodukt.Where(_vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.HatAKE() || _produkt.HatAKF())))
            {
                bool hatAKE = vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.HatAKE());
                bool hatAKF = vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.HatAKF());
                bool hatOhneAKEAKF = vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => !_produkt.HatAKF() && !_produkt.HatAKE());

                // The loop filter already guarantees that hatAKE or hatAKF is true, so this splits
                // unless the application is from the Kundenrechner and has no product without AKE
                // or AKF. Otherwise the unchanged original is written, once for each matching
                // sales product.
                if (!_antrag.IstKundenrechner() || ((hatAKE || hatAKF) && hatOhneAKEAKF))
                {
                    #region Antrag für AKE Produkte
                    if (vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.HatAKE()))
                    {
                        // Keeps only the current sales product, then only the health products with
                        // AKE. Non-health products are dropped as well.
                        BT_Antrag antragNeu = GetAntragClone(_antrag);
                        antragNeu.Verkaufsprodukt.RemoveAll(_vkp => _vkp.ID != vkp.ID);
                        antragNeu.Verkaufsprodukt.FirstOrDefault().Produkt.RemoveAll(_produkt => !(_produkt is BT_KrankenProdukt) || !((BT_KrankenProdukt)_produkt).HatAKE());

                        SchreibeNeuenAntragInResponse(antragNeu, ref _splitResponse, Category.Health, _verbundNrListe);
                    }
                    #endregion

                    #region Antrag pro AKF Produkt
                    IEnumerable<BT_KrankenProdukt> produktListeAKF = vkp.Produkt.OfType<BT_KrankenProdukt>().Where(_produkt => _produkt.HatAKF());

                    // All AKF products of this sales product go into a single application. For
                    // example, two AKF products and one AKE product give one AKE part and one AKF
                    // part holding both AKF products.
                    if (produktListeAKF.Count() > 0)
                    {
                        BT_Antrag antragAKF = GetAntragClone(_antrag);
                        antragAKF.Verkaufsprodukt.RemoveAll(_vkp => _vkp.ID != vkp.ID);
                        antragAKF.Verkaufsprodukt.FirstOrDefault().Produkt.RemoveAll(_produkt => !produktListeAKF.Any(_produktAKF => _produktAKF.ID == _produkt.ID));
                        SchreibeNeuenAntragInResponse(antragAKF, ref _splitResponse, Category.Health, _verbundNrListe);
                    }
                    #endregion
                }
                else
                {
                    SchreibeNeuenAntragInResponse(_antrag, ref _splitResponse, Category.Health, _verbundNrListe);
                }
            }
            #endregion

            #region antrag über NPV Baustein und Tarif aufsplitten
            // The NPV branch and the remaining-products branch below exclude each other. Which one
            // runs depends on whether any health product in the whole application has NPV.
            if (_antrag.GetKrankenProdukte().Any(_produkt => _produkt.HatNPV()))
            {
                foreach (BT_Verkaufsprodukt vkp in _antrag.Verkaufsprodukt.Where(_vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => _produkt.HatNPV())))
                {
                    #region Antrag für NPV Produkte
                    // One application is written for each NPV product, holding only that product.
                    foreach (BT_KrankenProdukt produkt in vkp.Produkt.OfType<BT_KrankenProdukt>().Where(_produkt => _produkt.HatNPV()))
                    {
                        BT_Antrag antragNPV = GetAntragClone(_antrag);
                        antragNPV.Verkaufsprodukt.RemoveAll(_vkp => _vkp.ID != vkp.ID);

                        BT_Verkaufsprodukt verkaufsprodukt = antragNPV.Verkaufsprodukt.FirstOrDefault();
                        verkaufsprodukt.Produkt.RemoveAll(_produkt => _produkt.ID != produkt.ID);
                        
                        BT_Produkt p = verkaufsprodukt.Produkt.FirstOrDefault(_produkt => _produkt.ID == produkt.ID);
                        //Technische Daten müssen am Antrag da sein
                        if (p != null)
                        {
                            // Sets the HatPT flag in the clone's technical data when the product
                            // has PTF or PTS.
                            if ((p as BT_KrankenProdukt).HatPTF() || (p as BT_KrankenProdukt).HatPTS())
                                GetTechnischeDaten(antragNPV).SetzeWertZuSchluessel("HatPT", "true");

                            // Drops only the tariffs that are not NPV. Elementary products that
                            // are not tariffs stay.
                            p.Elementarprodukt.RemoveAll(_ep => _ep is BT_Tarif && !(_ep as BT_Tarif).IstNPV());
                        }

                        if (verkaufsprodukt.Produkt.Any())
                        {
                            SchreibeNeuenAntragInResponse(antragNPV, ref _splitResponse, Category.Health, _verbundNrListe);
                        }
                    }
                    #endregion

                    #region Antrag ohne AKE, AKF oder NPV Produkte 
                    // Only sales products with an NPV product are visited here. Their remaining
                    // tariffs are filtered per tariff, not per product. For example, a product
                    // with tariffs [NPV, X] keeps only X, and a product with only [AKE] ends up
                    // empty and is removed.
                    if (vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => 
                        _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => !_tarif.IstNPV() && !_tarif.IstAKE() && !_tarif.IstAKF())))
                    {
                        BT_Antrag antragkeinTarif = GetAntragClone(_antrag);
                        antragkeinTarif.Verkaufsprodukt.RemoveAll(_vkp => _vkp.ID != vkp.ID);
                        BT_Verkaufsprodukt verkauf = antragkeinTarif.Verkaufsprodukt.FirstOrDefault();
                    
                        verkauf.Produkt.RemoveAll(_produkt => !(_produkt is BT_KrankenProdukt));
                        foreach (BT_KrankenProdukt krankenProdukt in verkauf.Produkt.OfType<BT_KrankenProdukt>())
                        {
                            krankenProdukt.Elementarprodukt.RemoveAll(_tarif => _tarif is BT_Tarif && (((BT_Tarif)_tarif).IstNPV() || ((BT_Tarif)_tarif).IstAKE() || ((BT_Tarif)_tarif).IstAKF()));
                        }
                        verkauf.Produkt.RemoveAll(_produkt => _produkt.Elementarprodukt.Count == 0);
                        if (verkauf.Produkt.Count > 0)
                        {
                            SchreibeNeuenAntragInResponse(antragkeinTarif, ref _splitResponse, Category.Health, _verbundNrListe);
                        }
                    }
                    #endregion
                }
            }
            #endregion

            #region Restlicher Antrag
            else
            {
                #region Antrag ohne AKE, AKF oder NPV Produkte 
                // Without NPV, products are filtered whole: any product flagged AKE, AKF or NPV is
                // dropped, together with all its tariffs.
                foreach (BT_Verkaufsprodukt vkp in _antrag.Verkaufsprodukt.Where(_vkp => _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(_produkt => 
                    !_produkt.HatAKE() && !_produkt.HatAKF() && ! _produkt.HatNPV())))
                {
                    BT_Antrag antraggleicherTarif = GetAntragClone(_antrag);
                    antraggleicherTarif.Verkaufsprodukt.RemoveAll(_vkp => _vkp.ID != vkp.ID);
                    BT_Verkaufsprodukt verkauf = antraggleicherTarif.Verkaufsprodukt.FirstOrDefault();

                    verkauf.Produkt.RemoveAll(_produkt => !(_produkt is BT_KrankenProdukt));
                    verkauf.Produkt.RemoveAll(_produkt => _produkt is BT_KrankenProdukt && (((BT_KrankenProdukt)_produkt).HatAKE() || ((BT_KrankenProdukt)_produkt).HatAKF() || ((BT_KrankenProdukt)_produkt).HatNPV()));
                    // Products with no elementary products are removed so that an empty
                    // application is not written.
                    verkauf.Produkt.RemoveAll(_produkt => _produkt.Elementarprodukt.Count == 0);

                    // Combined life/health applications get a display name. This reads Produkt[0]
                    // only when at least one product is left.
                    // A leading ", " is stripped, so ", Tarif X" becomes "Tarif X (Kombi
                    // Leben/Kranken)".
                    if (_antrag.HatLeben() && verkauf.Produkt.Count > 0)
                    {                
                        // Checks TG6 across every health product of the original application, not
                        // only the products of this sales product.
                        if (_antrag.GetKrankenProdukte().Any(_p => _p.HatTG6()))
                            verkauf.Bezeichnung = "TG6 (Kombi Leben/Kranken)";
                        else
                            if (verkauf.Produkt[0].Bezeichnung.IndexOf(", ") == 0)
                                verkauf.Bezeichnung = verkauf.Produkt[0].Bezeichnung.Substring(2) + " (Kombi Leben/Kranken)";
                            else
                                verkauf.Bezeichnung = verkauf.Produkt[0].Bezeichnung + " (Kombi Leben/Kranken)";
                    }

                    if (verkauf.Produkt.Count > 0)
                    {
                        SchreibeNeuenAntragInResponse(antraggleicherTarif, ref _splitResponse, Category.Health, _verbundNrListe);
                    }
                }
                #endregion
            }
            #endregion

            #region Interne Angaben drucken
            try
            {
                // A non-null message from DruckeInterneAngaben becomes a BT_Exception. The catch
                // rethrows it unchanged, so it reaches the caller together with any other
                // exception.
                IBT_Meldung revert = DruckeInterneAngaben(_antrag, _splitResponse);

                if (revert != null)
                    throw new BT_Exception(revert);
            }
            catch (Exception)
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Puts every product in the list into one InsuranceApplicationItem with category Life and
        /// appends that item to the response.
        /// </summary>
        private static void SchreibeProdukte(IEnumerable<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt> _produktListe, ref SplitResponse _resp)
        {
            #region Parameter prüfen
            // A null or empty list, or a null response, adds nothing.
            if (_produktListe == null || _produktListe.Count() == 0 || _resp == null)
                return;

            InsuranceApplicationItem neuerItem = new InsuranceApplicationItem()
            {
                Category = Category.Life
            };

            foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt in _produktListe)
            {
                // The ID list is created on first use. Since an empty list returns early, the item
                // always gets at least one product ID.
                if(neuerItem.RelatedProductIds == null)
                    neuerItem.RelatedProductIds = new List<string>(){produkt.ID};
                else
                    neuerItem.RelatedProductIds.Add(produkt.ID);

                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt ep = produkt.GetHauptVersicherung();

                // A partner is recorded only when the main insurance has an insured person with a
                // PartnerID. The Contains check keeps each partner once across all products.
                if (ep != null && ep.VersichertePerson != null && ep.VersichertePerson.PartnerID != null)
                {
                    if (neuerItem.RelatedPartnerId == null)
                        neuerItem.RelatedPartnerId = new List<string>();

                    if (!neuerItem.RelatedPartnerId.Contains(ep.VersichertePerson.PartnerID))
                        neuerItem.RelatedPartnerId.Add(ep.VersichertePerson.PartnerID);
                }

                foreach (BT_Elementarprodukt eprodukt in produkt.Elementarprodukt)
                {
                    // Elementary products with a null ID are skipped. IDs are not checked for
                    // duplicates.
                    if (eprodukt.ID != null)
                    {
                        if (neuerItem.RelatedElementaryProductIds == null)
                            neuerItem.RelatedElementaryProductIds = new List<string>() { eprodukt.ID };
                        else
                            neuerItem.RelatedElementaryProductIds.Add(eprodukt.ID);
                    }
                }                
            }

            // The company and inventory IDs come from the first product only.
            SchreibeCompanyID(_produktListe.FirstOrDefault(), ref neuerItem);
            SchreibeInventoryID(_produktListe.FirstOrDefault(), ref neuerItem);
            #endregion

            _resp.InsuraceApplicationItems.Add(neuerItem);
        }
    }
}
