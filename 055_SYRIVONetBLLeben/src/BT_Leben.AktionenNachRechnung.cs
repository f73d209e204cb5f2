/*
 * Totals Lebenswert and APSumme over every life, health and accident product onto the sales
 * product, then applies follow-up rules to the main life product. These rules are a certification
 * error for base or allowance pensions, removal of dynamics for large conventional lifelong
 * tariffs, and copying the gross premium into a pension commitment's contribution object. Only
 * when the caller's message list then holds no error does it run the tax calculations, the
 * target-provision calculation and, in the Kalkulation module, the interest calculation. Errors
 * already in the list when the method is called also block these later steps.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Schema;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.Versorgungsanalyse;

using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        
        /// <summary>
        /// Runs after a tariff calculation and writes into the shared data and the given list. The
        /// list is both an output and a gate: any message of kind Fehler in it, whether added here
        /// or passed in, suppresses everything from the tax step onward.
        /// </summary>
        public void AktionenNachRechnung(BT_List<IBT_Meldung> _meldungen)
        {
            // Sum over nullable decimals skips null entries and returns 0 for an empty sequence,
            // so both totals start at 0 and stay non-null.
            decimal? lebenswert = 0;
            decimal? apSumme = 0;
            
            List<BT_Produkt> leben = TAA.GetLebenProdukte();
            List<BT_KrankenProdukt> kranken = TAA.GetKrankenProdukte();
            List<BT_SUHVersicherung> unfall = TAA.GetUnfallProdukte();
            
            foreach (BT_Produkt lebenFor in leben)
            {
                // Only life products get APSumme and Lebenswert computed here, and this must
                // happen before their elementary products are summed. Health and accident products
                // are summed with whatever values they already hold.
                BT_Provision provCls = new BT_Provision(lebenFor);
                provCls.SetzeAPSummeUndLebenswert();

                lebenswert = lebenswert + lebenFor.Elementarprodukt.Sum(_ep => _ep.Lebenswert);
                apSumme = apSumme + lebenFor.Elementarprodukt.Sum(_ep => _ep.APSumme);
            }

            foreach (BT_KrankenProdukt kranFor in kranken)
            {
                lebenswert = lebenswert + kranFor.Elementarprodukt.Sum(_ep => _ep.Lebenswert);
                apSumme = apSumme + kranFor.Elementarprodukt.Sum(_ep => _ep.APSumme);
            }
            foreach (BT_SUHVersicherung unfallFor in unfall)
            {
                lebenswert = lebenswert + unfallFor.Elementarprodukt.Sum(_ep => _ep.Lebenswert);
                apSumme = apSumme + unfallFor.Elementarprodukt.Sum(_ep => _ep.APSumme);
            }
            // The totals overwrite the sales product's values. Example: life products with
            // Lebenswert 100 and 50 plus a health product with 30 give 180.
            VerkaufsProdukt.Lebenswert = lebenswert;
            VerkaufsProdukt.APSumme = apSumme;
            
            
            BT_Produkt cmdLebenProdukt = LebenProdukt;
            // Stays null when there is no life product; every later use of it is guarded by a null
            // check or sits inside a branch that requires the product.
            BT_Elementarprodukt cmdHauptVersicherung = cmdLebenProdukt != null ? cmdLebenProdukt.GetHauptVersicherung() : null;
            
           
            // Only base or allowance pensions are checked for certification; other tariffs never
            // get this message.
            if (cmdLebenProdukt != null && cmdLebenProdukt.IstBasisRenteOderZulagenRente() && !PruefeZertifizierung(cmdLebenProdukt))
            {
                IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.e_Max, "Dieser Tarif ist noch nicht von der Genehmigung zertifiziert.");
            
                // The error is dropped when the order or offer request comes from a consumer for
                // which WebService_JN is true. Otherwise it is added, and because its kind is
                // Fehler it also blocks the tax and provision steps below.
                if (!((DatenGetOrder != null && WebService_JN(DatenGetOrder.Request.ConsumerID)) ||
                      (DatenGetOffer != null && WebService_JN(DatenGetOffer.Request.ConsumerID))))
                {
                    _meldungen.Add(meldung);
                }
            }
           
            
            // Applies only to a conventional lifelong main insurance with dynamics. A sum insured
            // of exactly 20000 qualifies; 19999.99 does not.
            if (cmdHauptVersicherung != null &&
                cmdHauptVersicherung.IstKonventionell() && 
                cmdHauptVersicherung.IstLebenslangerTarif() &&
                cmdHauptVersicherung.HatDynamik() &&
                cmdHauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme) >= 20000)
            {
                // Sets the product's dynamics to the no-dynamics key. The error message added next
                // then skips all later calculations for this run.
                BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.KeineDynamik.Schluessel, cmdLebenProdukt);
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.e_Max, "Aufgrund der Versicherungssumme musste die Dynamik gelöscht werden."));
            }
            if (cmdLebenProdukt != null)
            {
                if (cmdLebenProdukt.IstPensionszusage())
                {
                    // A zero or negative gross premium leaves every contribution object unchanged.
                    decimal bruttoBetrag = cmdLebenProdukt.Get_Bruttobeitrag();
                    if (bruttoBetrag > decimal.Zero)
                    {
                        if (cmdLebenProdukt.IstEntgeltumwandlungBav())
                        {
                            // For salary conversion the gross premium goes into the first employee
                            // contribution object; if none exists, nothing is changed.
                            BT_Beitrag arbeitnehmerbeitragsobjekt =
                                cmdLebenProdukt.GetBeitragObjekte(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)
                                               .FirstOrDefault();
                            if (arbeitnehmerbeitragsobjekt != null)
                            {
                                arbeitnehmerbeitragsobjekt.Betrag = bruttoBetrag;
                            }
                        }
                        else if (cmdLebenProdukt.IstArbeitgeberfinanzierteBav())
                        {
                            // For employer-financed pensions the first employer contribution
                            // object receives the gross premium instead.
                            BT_Beitrag arbeitnehmerbeitragsobjekt =
                                cmdLebenProdukt.GetBeitragObjekte(BT_EnumBeitragErweitert.Arbeitgeberbeitrag)
                                               .FirstOrDefault();
                            if (arbeitnehmerbeitragsobjekt != null)
                            {
                                arbeitnehmerbeitragsobjekt.Betrag = bruttoBetrag;
                            }
                        }
                    }
                }
            }

            // Null entries are ignored; a single Fehler message of any origin skips the whole
            // block, including BerechneZins.
            if (!_meldungen.Any(_meldung => { return _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler; }))
            {
                if (IstSteuerlicheBetrachtungGewuenscht && cmdLebenProdukt != null)
                {
                    if (cmdHauptVersicherung != null && cmdHauptVersicherung.IstBasisRente())
                    {
                        BT_Person NVGPerson = VersichertePerson;
                        // The base-pension tax calculation needs income tax data with either an
                        // assessment type set or the approximation-by-rate flag true, plus at
                        // least one income entry; otherwise it is silently skipped.
                        if (NVGPerson.Einkommenssteuer != null)
                        {
                            if (NVGPerson.Einkommenssteuer.Veranlagung.HasValue ||
                                (NVGPerson.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true))
                            {
                                BT_SteuerRechnerBasis steuerrechner = new BT_SteuerRechnerBasis(Daten);

                                if (NVGPerson.Einkommen.Any())
                                {
                                    // The comparison history without the product is computed over the product's years:
                                    // BelegeErgebnis compares each of them (016 BT_SteuerRechnerBasis).
                                    IBT_Meldung msg =
                                        steuerrechner.Calc(LebenProdukt.ID, berechnungOhneProdukt: true);
                                    // Calc returns a message only when it has something to report;
                                    // a null result adds nothing.
                                    if (msg != null)
                                    {
                                        _meldungen.Add(msg);
                                    }
                                }
                            }
                        }
                    }
                    
                    // Salary-conversion pension commitments get two net calculations: one for the
                    // product's start years, then one over the full span of the resulting net
                    // history.
                    if (cmdLebenProdukt.IstPensionszusage() && cmdLebenProdukt.IstEntgeltumwandlungBav())
                    {
                        BT_SteuerRechner steuerrechner = new BT_SteuerRechner(Daten);
                        BT_Person person = VersichertePerson;
                        // Berechnung der neuen Steuer
                        if (cmdLebenProdukt.Beginn_DateTime != null)
                        {
                            // The tax date is set to the product start, creating the income tax
                            // object first if the person has none.
                            if (person.Einkommenssteuer == null)
                            {
                                person.Einkommenssteuer = new BT_Einkommenssteuer();
                            }
                            person.Einkommenssteuer.SetSteuerTermin((DateTime)cmdLebenProdukt.Beginn_DateTime);
                        }
                        int? vonJahr = cmdLebenProdukt.Beginn_DateTime?.Year;
                        // Example: start year Y with a payment duration above one year gives Y to
                        // Y+1; a duration of one year or less gives Y only. Without a start date
                        // both bounds are null.
                        int? bisJahr = (cmdLebenProdukt.GetBeitragszahlungsdauerInJahren() > 1 ? vonJahr+1 : vonJahr);
                        steuerrechner.CalcNetto(person, new string[] { cmdLebenProdukt.ID }, null, vonJahr, bisJahr);
                        BT_AnalyseDaten analyseDaten = AnalyseDaten;
                        // The first CalcNetto run must leave analysis data and a non-empty net
                        // history for this product; otherwise the method stops with an exception
                        // instead of returning a message.
                        if (analyseDaten == null)
                            throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Kernsoftware,
                                                                                                "keine Analyse-Daten -> keine Berechnung der Steuerersparnis möglich"));
                        BT_NettoVerlauf nettoVerlauf = analyseDaten.GetNettoVerlauf(cmdLebenProdukt.ID);
                        if (nettoVerlauf == null || !nettoVerlauf.Verlaufseintrag.Any())
                            throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Kernsoftware,
                                                                                                "Kein Netto-Verlauf mit Pensionszusage vorhanden -> keine Berechnung der Steuerersparnis möglich"));
                        // Entries without a year are ignored. Example: entries for years Y+3, Y
                        // and Y+7 give minJahr Y and maxJahr Y+7; if no entry has a year, both
                        // stay null.
                        int? minJahr = null;
                        int? maxJahr = null;
                        foreach (var eintrag in nettoVerlauf.Verlaufseintrag.Where(_eintrag => _eintrag.Jahr.HasValue))
                        {
                            if (minJahr == null || minJahr > eintrag.Jahr)
                                minJahr = eintrag.Jahr;
                            if (maxJahr == null || maxJahr < eintrag.Jahr)
                                maxJahr = eintrag.Jahr;
                        }
                        // The second run uses an empty product ID list over the span found above.
                        steuerrechner.CalcNetto(person, new List<string>(), null, minJahr, maxJahr);
                    }
                    
                    // For these three pension routes the provision is calculated with false as the
                    // last argument; every other product uses true in the else branch.
                    if (cmdLebenProdukt.BAV != null && (cmdLebenProdukt.BAV.Durchfuehrungsweg ==
                                                        BT_ST_Durchfuehrungsweg.Pensionszusage ||
                                                        cmdLebenProdukt.BAV.Durchfuehrungsweg ==
                                                        BT_ST_Durchfuehrungsweg.Pensionskasse ||
                                                        cmdLebenProdukt.BAV.Durchfuehrungsweg ==
                                                        BT_ST_Durchfuehrungsweg.Direktversicherung))
                    {
                        
                        // ToList takes a snapshot before BerechneVersorgung runs, so the loop
                        // below can compare against the state from before the calculation.
                        List<BT_GesetzlicherVersorgungsbaustein> vorhandeneGesetzlicheVersorgungsbausteine = 
                            AnalysePartnerDatenKunde.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().Where(_versItem => _versItem.ArtID != null).ToList();

                        // A pension main insurance selects the retirement provision; otherwise a
                        // disability cover paid as a pension selects the disability provision; if
                        // neither applies, no provision is calculated.
                        if (cmdHauptVersicherung is BT_Rente)
                        {
                            BerechneVersorgung(cmdLebenProdukt.ID, BT_ST_Versorgungsart.Alter, false);
                        }
                        else if (cmdLebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(bu => bu.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                        {
                            BerechneVersorgung(cmdLebenProdukt.ID, BT_ST_Versorgungsart.Berufsunfaehigkeit, false);
                        }

                        foreach (BT_GesetzlicherVersorgungsbaustein versOrgItem in vorhandeneGesetzlicheVersorgungsbausteine)
                        {
                            if (versOrgItem.ArtID != null)
                            {
                                // Each statutory module that no longer resolves by its type after
                                // the calculation is re-added from the snapshot, so those entries
                                // survive BerechneVersorgung.
                                if (AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(versOrgItem.ArtID.Value) == null)
                                {
                                    AnalysePartnerDatenKunde.VorhandeneVersorgung.Add(versOrgItem);
                                }
                            }
                        }
                    }
                    else //sonstige Berechnung der Zielversorung
                    {
                        if (cmdHauptVersicherung is BT_Rente)
                        {
                            BerechneVersorgung(cmdLebenProdukt.ID, BT_ST_Versorgungsart.Alter,true);
                        }
                        else if (cmdLebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(bu => bu.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
                        {
                            BerechneVersorgung(cmdLebenProdukt.ID, BT_ST_Versorgungsart.Berufsunfaehigkeit, true);
                            // Outside these pension routes, a disability pension is also
                            // calculated for the product holding a second main insurance, when one
                            // exists.
                            BT_Produkt cmdLebenProduktMitZweiterHV = LebenProduktMitZweiterHV;
                            if (cmdLebenProduktMitZweiterHV != null)
                            {
                                BerechneVersorgung(cmdLebenProduktMitZweiterHV.ID, BT_ST_Versorgungsart.Berufsunfaehigkeit, true);
                            }
                        }
                    }
                }
                // The module name is compared with the enum member's name as a string; the
                // interest calculation runs only for Kalkulation and only when no error was
                // collected.
                if (Daten.Modulname == SYRIVO.Net.Global.Version.Modul.Kalkulation.ToString())
                {
                    BerechneZins();
                }
            }
        }
    }
}
