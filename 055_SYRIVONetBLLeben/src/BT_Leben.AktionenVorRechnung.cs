/*
 * Prepares a life-insurance tariff request for calculation, then runs the application check with
 * automatic corrections. AktionenVorRechnung first resets the messages and results. It gives
 * generated IDs to sales products, products and elementary products, and aligns health and
 * accident add-on products with the life product's start date and payment mode. Checking and
 * correcting then run either in a full mode or in a web-service mode, chosen by the request's
 * consumer ID. When corrections were made, the method calls itself again, bounded by a shared call
 * counter, and keeps the messages of the earlier run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;
using BT_VersichertePerson = SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        /// <summary>
        /// AnzahlAufrufeAktionenVorRechnung counts nested runs: the top-level call sees 1, and each
        /// corrective recursion adds one.
        /// </summary>
        public virtual void AktionenVorRechnung()
        {
            AnzahlAufrufeAktionenVorRechnung++;

            // Cleared on entry to every run, including the recursive ones, which is why the
            // recursive call below saves the current messages first.
            Meldungen.Clear();

            if (!IstWertkonto)
            {
                LoescheTAAErgebnis(TAA);
            }

            VerkaufsProdukt.AblaufDatumAktualisieren();

            string ID;

            // Both null and empty IDs are replaced, and this happens before the per-product
            // overload runs, so that step sees every sales product with an ID.
            foreach (BT_Verkaufsprodukt vkp in TAA.Verkaufsprodukt)
            {
                if (String.IsNullOrEmpty(vkp.ID))
                {
                    ID = Guid.NewGuid().ToString();
                    vkp.ID = ID;
                }
            }

            // Only products of the Leben_010 line, gathered from all sales products, are passed to
            // the per-product overload.
            foreach (BT_Produkt preisvorgabeProdukt in TAA.Verkaufsprodukt.SelectMany(_vkp => _vkp.Produkt.OfType<BT_Produkt>().Where(_prod => _prod.Sparte == BT_ST_Sparte.Leben_010)))
            {
                AktionenVorRechnung(preisvorgabeProdukt);
            }
            foreach (BT_Verkaufsprodukt vkp in TAA.Verkaufsprodukt)
            {
                foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt prod in vkp.Produkt)
                {
                    if (String.IsNullOrEmpty(prod.ID))
                    {
                        ID = Guid.NewGuid().ToString();
                        prod.ID = ID;
                    }

                    foreach (BT_Elementarprodukt ep in prod.Elementarprodukt.Where(_ep => String.IsNullOrEmpty(_ep.ID)))
                    {
                        ID = Guid.NewGuid().ToString();
                        ep.ID = ID;
                    }
                }
            }

            foreach (BT_Verkaufsprodukt vkp in TAA.Verkaufsprodukt)
            {
                BT_KrankenProdukt koProd = vkp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                if (koProd != null)
                {
                    if (koProd.Elementarprodukt.Count == 0)
                    {
                        // wenn kein Elementarprodukt enthalten enthalten ist braucht das Produkt nicht berechnet werden
                        vkp.Produkt.Remove(koProd);

                        continue;
                    }
                    else
                    {
                        // Only null is tested here, because the ID pass above has already filled
                        // empty product IDs.
                        if (koProd.ID == null)
                        {
                            ID = Guid.NewGuid().ToString();
                            koProd.ID = ID;
                        }
                        BT_VersichertePerson vp = koProd.VersichertePerson.FirstOrDefault();
                        // A health product that insures the customer is switched to the insured
                        // person's PartnerID; it stays unchanged when Kunde is null or the partner
                        // differs.
                        if (vp != null && Kunde != null && vp.PartnerID == Kunde.PartnerID)
                        {
                            vp.PartnerID = VersichertePerson.PartnerID;
                        }

                        #region Abfragen der Lebensdaten / die Aufruf Lebens liefert die Lebensdaten
                        // The life product of the same sales product drives the health product.
                        // Without one, the health product's start date, payment mode and
                        // calculation basis are left as they are.
                        BT_Produkt lbProd = vkp.Produkt.OfType<BT_Produkt>().FirstOrDefault(_prod => _prod.Sparte == BT_ST_Sparte.Leben_010);

                        if (lbProd != null)
                        {
                            koProd.Beginn_DateTime = lbProd.Beginn_DateTime;
                            BT_ST_Zahlungsweise? kzw = lbProd.GewuenschteZahlungsweise;
                            if (lbProd.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                kzw = BT_ST_Zahlungsweise.Einmalig_6;
                            }

                            koProd.GewuenschteZahlungsweise = kzw;

                            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt epBerGrundTod = lbProd.GetHauptVersicherung();

                            foreach (BT_Elementarprodukt eleProd in koProd.Elementarprodukt)
                            {
                                eleProd.Beginn_DateTime = lbProd.Beginn_DateTime;
                                // The start date is copied to every elementary product, but the
                                // payment mode is copied only when the life product has a main
                                // insurance.
                                if (epBerGrundTod != null)
                                {
                                    eleProd.GewuenschteZahlungsweise = kzw;
                                }
                            }

                            koProd.SetzeBerechnungsgrundlage(GetBerechnungsgrundlage(lbProd));
                        }
                        #endregion
                    }

                }
            }

            BT_SUHVersicherung prodUnfall = TAA.GetUnfallZusatzProdukt();

            if (prodUnfall != null)
            {

                BT_Produkt lvProd = LebenProdukt;
                if (lvProd != null)
                {
                    BT_ST_Zahlungsweise? zw = lvProd.GewuenschteZahlungsweise;
                    if (lvProd.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        zw = BT_ST_Zahlungsweise.Einmalig_6;
                    }
                    // An accident add-on named HandwerkerSchutz keeps its own payment mode on the
                    // product and on its elementary products; any other takes the life product's
                    // mode.
                    if (prodUnfall.Bezeichnung != "HandwerkerSchutz")
                    {
                        prodUnfall.GewuenschteZahlungsweise = zw;
                    }


                    foreach (BT_Elementarprodukt ep in prodUnfall.Elementarprodukt)
                    {
                        if (prodUnfall.Bezeichnung != "HandwerkerSchutz")
                        {
                            ep.GewuenschteZahlungsweise = zw;
                        }
                    }
                }

            }
            
            SetBezeichnungVerkaufsprodukt();


            bool karenzBuDurchRisikopruefungReagiert = false;

            // Antragsprüfung


            if (IstRentenkompass
                || (DatenGetOrder == null && DatenGetOffer == null)
                || (DatenGetOrder != null && !WebService_JN(DatenGetOrder.Request.ConsumerID))
                || (DatenGetOffer != null && !WebService_JN(DatenGetOffer.Request.ConsumerID)))
            {
                // MDM, e4, ....

                if (!IstWertkonto)
                {
                    // Full mode is taken for Rentenkompass, when neither order nor offer data
                    // exist, or when the present request's ConsumerID is not a web-service
                    // consumer by WebService_JN. Wertkonto skips this capture check but still runs
                    // the corrections.
                    PruefeErfassung();
                }

                // Antragsprüfung hat die Korrekturdaten erzeugt 

                List<IBT_Meldung> korrekturListe = KorrigiereKomplett();

                // Any correction triggers a repeat run below the cap; then the check messages are
                // replaced by the correction list, otherwise the correction list is added to them.
                if (korrekturListe != null && korrekturListe.Count > 0)
                {
                    karenzBuDurchRisikopruefungReagiert = true;

                    // Example: on the first top-level run the counter is 1, so the check messages
                    // are cleared; on a third run it is 3, so they stay and the corrections are
                    // appended.
                    if (AnzahlAufrufeAktionenVorRechnung < 3)
                    {
                        Meldungen.Clear();
                    }
                    Meldungen.AddRange(korrekturListe);
                }
            }
            else if ((DatenGetOrder != null && WebService_JN(DatenGetOrder.Request.ConsumerID))
                || (DatenGetOffer != null && WebService_JN(DatenGetOffer.Request.ConsumerID)))
            {

                // Korrekturliste ausgeben = zuerst Korrektur durch die Antragsprüfung, dann ev. neue Prüfung, falls neue Korrekturen ausgeworfen werden
                // Korrektur abschließend ausführen
                String konsument = "";
                // Order data take precedence over offer data for the consumer ID.
                if (DatenGetOrder != null)
                {
                    konsument = DatenGetOrder.Request.ConsumerID;
                }
                else if (DatenGetOffer != null)
                {
                    konsument = DatenGetOffer.Request.ConsumerID;
                }

                List<IBT_Meldung> korrekturListe = null;

                // For consumer FVB neither the check for non-correctable errors nor the correction
                // runs here; only the final PruefeErfassung below can run.
                if (konsument != "FVB")
                {
                    PruefeErfassungAufNichtkorrigierbareFehler();

                    // Corrections run only when the check for non-correctable errors left no error
                    // in the messages.
                    if (!HatFehlerInMeldungen())
                    {
                        korrekturListe = KorrigiereKomplett();
                    }
                }

                if (korrekturListe != null && korrekturListe.Count > 0)
                {
                    karenzBuDurchRisikopruefungReagiert = true;

                    Meldungen.AddRange(korrekturListe);
                }

                // neue Prüfung, falls im vorherigen Schritt Variablen aktualisiert wurden

                if (!HatFehlerInMeldungen())
                {
                    // Re-checks values that the corrections may have changed, skipped when errors
                    // are already present.
                    PruefeErfassung();
                }

            }


            // Runs on every pass, before any repeat, so risk surcharges are taken over in each
            // run.
            UebernehmeRisikoZuschlaegeAusRisikopruefung();

            if (karenzBuDurchRisikopruefungReagiert && AnzahlAufrufeAktionenVorRechnung < 3)
            {
                // Saved because the recursive run clears Meldungen on entry; afterwards the
                // earlier messages are appended after those of the new run.
                BT_List<IBT_Meldung> m = new BT_List<IBT_Meldung>();
                m.AddRange(Meldungen);
                // Example: a run at counter 1 with corrections recurses at 2; if that run corrects
                // again it recurses at 3, where the condition fails, so there are at most three
                // runs.
                AktionenVorRechnung();
                Meldungen.AddRange(m);
            }

            // Nested runs reset it too, but the outermost call does so last, so the next top-level
            // call starts at 1 again.
            AnzahlAufrufeAktionenVorRechnung = 0;
        }
    }
}
