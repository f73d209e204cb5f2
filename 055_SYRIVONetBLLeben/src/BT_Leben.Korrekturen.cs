/*
 * Applies in-place corrections to life-insurance TAAs and their products before further
 * processing. It normalises legacy module names and adjusts document requests per product. It runs
 * a fixed chain of product correctors that each report whether they changed something, and it
 * stamps the current tariff generation onto the sales product, products and elementary products.
 * It also rewrites "28" to "29" in designations and remaps portfolio depot numbers. The
 * parameterless overloads work on this.TAA and then on each entry of its WeitereTAAs, by calling
 * the overload that takes a single TAA.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Helper.Common;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.Leben
{
    /// <summary>
    /// Funktionalität für das Leben Modul
    /// </summary>
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        #region Korrekturen

        /// <summary>
        /// Korrigiert für eine TAA den Modulnamen
        /// </summary>
        /// <param name="_taa"></param>
        public void KorrigiereModulname(BT_TAA _taa)
        {
            // A null TAA has nothing to correct, so the method returns without side effects.
            if (_taa == null) return;

            // The module is resolved from the TAA itself; only when that fails (NICHTDEFINIERT) or
            // yields XML does the name below get rewritten, so TAAs with a recognised module keep
            // their stored name.
            Modul modul = BT_Basis.GetModul(_taa);

            if (modul == Modul.NICHTDEFINIERT || modul == Modul.XML)
            {
                // Empty or whitespace names are left alone, because there is no legacy text to map
                // and no basis for the product-derived fallback.
                if (!string.IsNullOrWhiteSpace(_taa.Modulname))
                {
                    // modul2 is derived from the TAA's life product and is only used in the
                    // fallback branch, after none of the literal legacy names matched.
                    Modul modul2 = BT_LebenBasis.GetModulNameAbhaengigVomLebenProdukt(_taa);

                    //Backup, der die alten TAAs kompatibel macht. Ist notwendig wegen wechsel der Modulnamen
                    if (_taa.Modulname == "bAV-Analyse")
                    {
                        // Each legacy branch stores the enum member name via ToString, so for
                        // example "bAV-Analyse" becomes "BAV_Analyse" and is then resolvable by
                        // name.
                        _taa.Modulname = Modul.BAV_Analyse.ToString();
                    }
                    else if (_taa.Modulname == "bAV Direktversicherung")
                    {
                        _taa.Modulname = Modul.BAV_Direktversicherung.ToString();
                    }
                    else if (_taa.Modulname == "bAV Pensionskasse")
                    {
                        _taa.Modulname = Modul.BAV_Pensionskasse.ToString();
                    }
                    else if (_taa.Modulname == "bAV U-Kasse")
                    {
                        // The stored name becomes the enum member name BAV_Unterstützungskasse,
                        // including the umlaut, so later name comparisons must match that exact
                        // spelling.
                        _taa.Modulname = Modul.BAV_Unterstützungskasse.ToString();
                    }
                    else if (_taa.Modulname == "bAV Pensionszusage")
                    {
                        _taa.Modulname = Modul.BAV_Pensionszusage.ToString();
                    }
                    else if (_taa.Modulname == "Wertkonto")
                    {
                        _taa.Modulname = Modul.BAV_Wertkonto.ToString();
                    }
                    else if (_taa.Modulname == "bav Auslagerung") // historisch
                    {
                        _taa.Modulname = Modul.BAV_Auslagerung.ToString();
                    }
                    else if (_taa.Modulname == "LebenPrivat")
                    {
                        // "LebenPrivat" is mapped to the private annuity module LV_PrivatRente,
                        // not to a generic life module.
                        _taa.Modulname = Modul.LV_PrivatRente.ToString();
                    }
                    else if (_taa.Modulname == "Modul_Bestattung")
                    {
                        _taa.Modulname = Modul.LV_Bestattungsvorsorge.ToString();
                    }
                    else if (_taa.Modulname == "bav Serienangebot")
                    {
                        _taa.Modulname = Modul.BAV_Gruppenangebot.ToString();
                    }
                    else if (_taa.Modulname == "bav Pensionskasse Mitarbeiter")
                    {
                        _taa.Modulname = Modul.BAV_PensionskasseMitarbeiter.ToString();
                    }
                    else if (_taa.Modulname == "LV_Vorabanfrage")
                    {
                        _taa.Modulname = Modul.LV_Risikovoranfrage.ToString();
                    }
                    else if (modul != modul2)
                    {
                        // Fallback: no listed literal matched, so the module derived from the life
                        // product replaces the name whenever it differs from the resolved one.
                        // Because this branch comes first, the two branches below only run when
                        // modul equals modul2.
                        _taa.Modulname = modul2.ToString();
                    }

                    //assformat 291 gegenüber 278
                    else if (_taa.Modulname == "LV_Tarifeingabe")
                    {
                        // Reached only when the product-derived module equals the resolved module;
                        // the name is then replaced by the LV_Tarifeingabe member name.
                        _taa.Modulname = Modul.LV_Tarifeingabe.ToString();
                    }
                    else if (_taa.Modulname == "VorsorgeInfo")
                    {
                        _taa.Modulname = Modul.LV_VorsorgeInfo.ToString();
                    }

                }
            }

        }

        /// <summary>
        /// Korrigiert die Dokumentenanforderung
        /// </summary>
        public void DokumentanforderungenAnpassen()
        {
            // Without a main TAA neither the main TAA nor any further TAA is processed.
            if (this.TAA != null)
            {
                // The main TAA is adjusted first, then each further TAA with the same per-TAA
                // rules.
                DokumentanforderungenAnpassen(this.TAA);

                foreach (BT_TAA weitereTAA in this.TAA.WeitereTAAs)
                {
                    DokumentanforderungenAnpassen(weitereTAA);
                }
            }
        }

        /// <summary>
        /// Korrigiert die Dokumentenanforderung
        /// </summary>
        /// <param name="_taa"></param>
        public void DokumentanforderungenAnpassen(BT_TAA _taa)
        {
            if (_taa == null) return;

            // Only life products are considered; a null list ends the method without touching any
            // request.
            List<BT_Produkt> produkte = _taa.GetLebenProdukte();
            if (produkte == null) return;

            foreach (BT_Produkt produkt in produkte)
            {
                // Each request is checked against every life product, and only requests whose
                // ProduktID equals the current product's ID are changed, so requests belonging to
                // other products stay as they are.
                foreach (BT_Dokumentanforderung dokumentanforderung in _taa.Dokumentanforderung)
                {
                    if (dokumentanforderung.ProduktID == produkt.ID)
                    {
                        // With an empty DokumentID list dokuID is null, which matches none of the
                        // page IDs below, so such a request is left unchanged.
                        string dokuID = dokumentanforderung.DokumentID.FirstOrDefault(); //Nehme nur das Erste, da eine Seite zugewiesen ist

                        if (dokuID == BT_Enumerationen.SeitenID.Kundenwunsch.ToString() ||
                            dokuID == BT_Enumerationen.SeitenID.ZielerfuellungBeratungsprotokoll.ToString() ||
                            dokuID == BT_Enumerationen.SeitenID.ZielerfuellungEinstiegsseite.ToString())
                            {
                                // Customer-wish and goal-fulfilment pages are switched to the
                                // classic delivery source.
                                dokumentanforderung.Dokumentquelle = BT_ST_Dokumentquelle.AbgabeKlassisch;
                            }

                        if (dokuID == BT_Enumerationen.SeitenID.DrSelbstbehalt.ToString())
                        {
                            // ArtID is cleared first so that it ends with exactly one entry, the
                            // document type of the table of contents.
                            dokumentanforderung.ArtID.Clear();
                            dokumentanforderung.ArtID.Add(BT_SeitenAuswahlInfo.Inhaltsverzeichnis.DokumentArt);
                        }

                        //Nur für bAV-Verträge
                        if (produkt.IstBav())
                        {
                            // The pledge declaration page gets its special source only on bAV
                            // products; on other products it keeps its current source.
                            if (dokuID == BT_Enumerationen.SeitenID.bAVAuslagerungVerpfaendungserklaerung.ToString())
                            {
                                dokumentanforderung.Dokumentquelle = BT_SeitenAuswahlInfo.BA642VerpfaendungsvereinbarungRaldator.Dokumentenquelle;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Nimmt alle Korrekturen vor, die an der gesamten TAA gemacht werden müssen
        /// </summary>
        public List<IBT_Meldung> KorrigiereKomplett()
        {
            // Messages from every corrector that reports a change are collected here; the list is
            // empty when nothing was corrected or no product exists.
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // Bei Beratung erfolgt die Korrektur des Produkt
            // bei Angebot / Antrag über Webservice wird nur das Lebenprodukt verarbeitet (als Kompasstyp BerufsunfaehigkeisschutzLeben)
            BT_Produkt produkt = (this.IstBUkompass) ? this.KompassProdukt : this.LebenProdukt;

            //Produkt muss überhaupt vorhanden sein
            if (produkt == null) return meldungen;

            // The main insurance may be null; most correctors get the whole product, while the
            // Wertsteigerung and Wertsicherung steps get this value directly.
            BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();
            BT_TarifBegrenzungen tarifBegrenzungen = this.TarifBegrenzungen;
            IBT_Benutzer aktuellBenutzer = this.AktuellerBenutzer;
            BT_List<BT_Partner> partnerListe = this.PartnerListe;
            // The module is resolved once here; some later correctors call GetModul(this.TAA)
            // again with the same argument.
            Modul modul = GetModul(this.TAA);

            // The insured person is needed only by the flexible payout correction and is null when
            // there is no main insurance.
            BT_Person versicherterMensch = (hauptVersicherung != null) ? hauptVersicherung.GetVersichertePerson(this.PartnerListe) : null;


            #region Rentengarantiezeit

            IBT_Meldung msg3_6;
            // All correctors work on the same produkt object, so values changed by an earlier step
            // are already in place when a later one runs; keep the order when inserting new steps.
            // Each returns true when it reports a correction, and the message comes through the
            // out parameter.
            if (new BT_RentengarantiezeitHV(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereRentengarantiezeit(out msg3_6))
            {
                // For the six listed consumer IDs the message is dropped when the main insurance
                // is an advantage annuity; the corrector has already run either way, so only the
                // display is suppressed.
                if ((this.ConsumerId != null && (
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Interessent.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Integration.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Partner.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Rentenbezug.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Selbstinformation.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Versorgungsinformation.ToString()
                    )) && hauptVersicherung != null && hauptVersicherung.IstVorteilsRente())
                {
                    //Antragsmeldung nicht anzeigen, wenn es sich um Vorteilerente handelt
                }
                else
                {
                    meldungen.Add(msg3_6);
                }
            }

            #endregion

            #region Flexible Abrufphase

            IBT_Meldung flexibleAbrufphase;
            // Static corrector that uses the insured person rather than the partner list; a null
            // person is passed through unchanged.
            if (BT_FlexibleAbrufphase.KorrigiereFlexibleAbrufphase(produkt, versicherterMensch, aktuellBenutzer, out flexibleAbrufphase))
            {
                meldungen.Add(flexibleAbrufphase);
            }
            #endregion

            #region Leistungsbeginn-Vorgabewert

            IBT_Meldung msg3_7;
            // Corrects the default value for the benefit start; the message is added only when the
            // corrector reports a change.
            if (new BT_Vorgabewert(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereVorgabewert(out msg3_7))
            {
                meldungen.Add(msg3_7);
            }

            #endregion

            #region Endalter der BU berechnen

            IBT_Meldung msg3_9;
            // Corrects the end age of the disability cover on the main insurance and reports it
            // through msg3_9.
            if (new BT_VersichertBisAlterBuz(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereEndalterHVderBu(out msg3_9))
            {
                meldungen.Add(msg3_9);
            }

            #endregion

            #region Endalter der HV berechnen

            IBT_Meldung msg3_10;
            if (new BT_EndalterDauerHV(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereDauer(out msg3_10))
            {
                // After the duration correction, the main insurance's corrected Endalter is pushed
                // into the key data. Without a main insurance this update is skipped, but the
                // message is still added.
                if (hauptVersicherung != null)
                {
                    //AB-Eckdaten aktualisieren
                    this.AktualisiereEndalterDerHV(hauptVersicherung.Endalter, produkt);
                }
                meldungen.Add(msg3_10);
            }

            #endregion

            #region BZD

            IBT_Meldung msg4_4;
            if (new BT_BeitragszahlungsdauerHV(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereBZD(out msg4_4))
            {
                // Same consumer filter as for the guaranteed annuity period, but the message is
                // suppressed for care annuities instead of advantage annuities.
                if ((this.ConsumerId != null && ( //Meldung unterdücken, wenn es sich um eine Pflegerente handelt
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Interessent.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Partner.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Rentenbezug.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Selbstinformation.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Integration.ToString() ||
                    this.ConsumerId == BT_Enumerationen.ConsumerID.Versorgungsinformation.ToString()
                    )) && hauptVersicherung != null && hauptVersicherung.IstPflegeRente())
                {
                    //Antragsmeldung nicht anzeigen, wenn es sich um Pflegerente handelt
                }
                else
                {
                    meldungen.Add(msg4_4);
                }
            }

            #endregion

            #region Dynamik der HV berechnen

            IBT_Meldung msg4_6;
            // Dynamics, dynamics percentage and dynamics end age are corrected in this order on
            // the same product.
            if (new BT_DynamikHV(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereDynamik(out msg4_6))
            {
                meldungen.Add(msg4_6);
            }

            #endregion

            #region Dynamikprozentsatz

            IBT_Meldung msg4_7;
            if (new BT_DynamikProzentwertHV(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereDynamikProzentwert(out msg4_7))
            {
                meldungen.Add(msg4_7);
            }

            #endregion

            #region Dynamik-Ende-Alter

            IBT_Meldung msg4_8;
            if (new BT_DynamikEndalterHV(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereDynamikEndalter(out msg4_8))
            {
                meldungen.Add(msg4_8);
            }

            #endregion

            #region Wertsteigerung

            IBT_Meldung msgWS;
            // WebService_JN(ConsumerId) is passed in so the value-increase correction can tell
            // web-service requests apart from other callers.
            if (BT_WertsteigerungInfo.KorrigiereWertsteigerung(hauptVersicherung, this.WebService_JN(this.ConsumerId), aktuellBenutzer, out msgWS))
            {
                meldungen.Add(msgWS);
            }

            #endregion

            #region Wertsicherung

            IBT_Meldung msgWS2;
            // Takes the main insurance directly; a null main insurance is passed as is.
            if (BT_WertsicherungInfo.KorrigiereWertsicherung(hauptVersicherung, aktuellBenutzer, out msgWS2))
            {
                meldungen.Add(msgWS2);
            }

            #endregion

            #region Rentendynamik

            IBT_Meldung msg_rd;
            // Guaranteed annuity increase; this call reads the properties and GetModul again
            // instead of using the local copies.
            if (new BT_GarantierteRentensteigerung(produkt, this.TarifBegrenzungen, aktuellBenutzer, this.PartnerListe, GetModul(this.TAA)).korrigiereRentenDynamik(out msg_rd))
            {
                meldungen.Add(msg_rd);
            }

            #endregion

            #region Dynamik Familien-SB

            // The death-benefit correction runs only for NES products; for all others no message
            // can arise here.
            if (produkt.IstNES())
            {
                IBT_Meldung msg_de;
                if (new BT_TodesfallschutzNES(produkt).KorrigiereTodesfallschutzNES(out msg_de))
                {
                    meldungen.Add(msg_de);
                }
            }

            #endregion

            #region Rentenschnittstelle

            #region Hinterbliebenenversorgung

            // The survivor percentage correction runs only when the main insurance is a BT_Rente
            // with a survivor provision whose VorgabeArt is Prozentsatz. Amount-based survivor
            // provisions are not checked here.
            if (hauptVersicherung is BT_Rente && (hauptVersicherung as BT_Rente).Hinterbliebenenversorgung != null)
            {
                BT_ST_VorgabeArt? vorgabeart = (hauptVersicherung as BT_Rente).Hinterbliebenenversorgung.VorgabeArt;
                if ((vorgabeart != null) && (vorgabeart == BT_ST_VorgabeArt.Prozentsatz))
                {
                    IBT_Meldung msg4_11;
                    if (new BT_HinterbliebenenrenteProzent(produkt, this.TarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereHinterbliebenenerenteProzent(out msg4_11))
                    {
                        meldungen.Add(msg4_11);
                    }
                }
            }

            #endregion

            #region Uebergangsalter Kind

            IBT_Meldung msg10_9;
            // Corrects the transition age for child cover and reports it through msg10_9.
            if (new BT_UebergangsalterKind(produkt, this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(this.TAA)).KorrigiereUebergangsalterKind(out msg10_9))
            {
                meldungen.Add(msg10_9);
            }

            #endregion
            #endregion

            #region Korrektur GarantiefondsInfo
            // The guarantee fund correction changes the product but never produces a message.
            BT_GarantiefondsInfo.KorrigiereGarantiefonds(produkt);
            #endregion

            #region ZVS auf BUZ

            //SpalteF
            List<IBT_Meldung> komplexMeldungen = null;
            // This corrector can return several messages at once; they are appended only when it
            // reports true and the list is non-empty.
            if (new BT_ZVS_Buz(produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereBuzen(out komplexMeldungen))
            {
                if (komplexMeldungen.Count > 0)
                {
                    meldungen.AddRange(komplexMeldungen);
                }
            }

            #endregion


            #region ZVS SplalteF Mumerik

            //SpalteF mit ZVS-Mumerik-BUR-Ertragsanteil
            IBT_Meldung msg4_9, msg4_10, msg4_13, msg4_14;
            
            // ebener becomes true if any default calculation in the ArbeitskraftAbsicherung
            // context is of type Beitragsfinanzierung or MaximaleRente. One such entry is enough,
            // and later entries cannot reset it.
            Boolean ebener = false;
            foreach (BT_VorgabeBerechnung vorgabeBerechnung in produkt.VorgabeBerechnung)
            {
                if (vorgabeBerechnung.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung)
                {
                    if (vorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungErweitert.Beitragsfinanzierung ||
                        vorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungErweitert.MaximaleRente)
                    {
                        ebener = true; //SpalteF
                    }
                }
            }
            
            // The disability annuity default value and percentage corrections are skipped entirely
            // when ebener is true.
            if (!ebener)  //SpalteH
            {
                BT_BuzRenteEurVorgabe buzRenteEurVorgabe = new BT_BuzRenteEurVorgabe(produkt, this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(this.TAA));
                // One corrector instance handles both the VP and the MVP variant; each variant
                // adds its own message when it reports a change.
                if (buzRenteEurVorgabe.KorrigiereBuzRenteVorgabewertVP(out msg4_9))
                {
                    meldungen.Add(msg4_9);
                }
                if (buzRenteEurVorgabe.KorrigiereBuzRenteVorgabewertMVP(out msg4_10))
                {
                    meldungen.Add(msg4_10);
                }

                // Percentage defaults are corrected after the euro-amount defaults on the same
                // product.
                BT_BuzRenteProzentVorgabe buzRenteProzentVorgabe = new BT_BuzRenteProzentVorgabe(produkt, this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(this.TAA));
                if (buzRenteProzentVorgabe.KorrigiereBuzRenteProzentVorgabeVP(out msg4_13))
                {
                    meldungen.Add(msg4_13);
                }
                if (buzRenteProzentVorgabe.KorrigiereBuzRenteProzentVorgabeMVP(out msg4_14))
                {
                    meldungen.Add(msg4_14);
                }
            }
            //SpalteC

            IBT_Meldung msg4_17, msg4_18, msg4_19, msg4_20;
            // The SH corrections run whatever ebener is, so they also apply to
            // contribution-financed or maximum-annuity cases.
            BT_ZVS_SH zvs_sh1 = new BT_ZVS_SH(produkt, this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(this.TAA));

            //SplatecK
            if (zvs_sh1.KorrigiereSHVorgabewertBzwProzentwertVP(out msg4_17))
            {
                meldungen.Add(msg4_17);
            }
            if (zvs_sh1.KorrigiereSHVorgabewertBzwProzentwertMVP(out msg4_18))
            {
                meldungen.Add(msg4_18);
            }
            //SplatecM
            if (zvs_sh1.KorrigiereDauerSHGegenUeberBuzRenteVP(out msg4_19))
            {
                meldungen.Add(msg4_19);
            }
            if (zvs_sh1.KorrigiereDauerSHGegenUeberBuzRenteMVP(out msg4_20))
            {
                meldungen.Add(msg4_20);
            }

            //SpalteOP
            IBT_Meldung msg4_21, msg4_22;
            // A second corrector class handles the SHR defaults, again in a VP then MVP order.
            BT_ZVS_SHR zvs_sh2 = new BT_ZVS_SHR(produkt, this.TarifBegrenzungen, this.AktuellerBenutzer, this.PartnerListe, this.GetModul(this.TAA));

            if (zvs_sh2.KorrigiereSHRVorgabewertBzwProzentwertVP(out msg4_21))
            {
                meldungen.Add(msg4_21);
            }
            if (zvs_sh2.KorrigiereSHRVorgabewertBzwProzentwertMVP(out msg4_22))
            {
                meldungen.Add(msg4_22);
            }

            #endregion

            #region ZVS TG6
            IBT_Meldung msg4_24;
            // Unlike the other correctors, TG6 also receives the TAA itself.
            if (new BT_ZVS_TG6(TAA, produkt, tarifBegrenzungen, aktuellBenutzer, partnerListe, modul).KorrigiereTG6(out msg4_24))
            {
                meldungen.Add(msg4_24);
            }

            #endregion

            // The returned list holds the messages in the order the corrections ran.
            return meldungen;
        }

        /// <summary>
        /// Korrigiert für eine TAA die Tarifgeneration
        /// </summary>
        public void KorrigiereTarifgeneration()
        {
            // The main TAA is handled first, then each further TAA.
            KorrigiereTarifgeneration(this.TAA);

            foreach (BT_TAA weitereTAA in this.TAA.WeitereTAAs)
            {
                KorrigiereTarifgeneration(weitereTAA);
            }
        }

        /// <summary>
        /// Korrigiert für eine TAA die Tarifgeneration
        /// </summary>
        /// <param name="_taa"></param>
        public void KorrigiereTarifgeneration(BT_TAA _taa)
        {
            if (_taa == null) return;

            // Without a life product list the method returns before anything, including the sales
            // product, is changed.
            List<BT_Produkt> produkte = _taa.GetLebenProdukte();
            if (produkte == null) return;

            // Only the first sales product is updated; without one, the products are left
            // untouched as well.
            BT_Verkaufsprodukt vkp = _taa.Verkaufsprodukt.FirstOrDefault();
            if (vkp == null) return;

            // The same current generation is written on all three levels so that the sales
            // product, the products and the elementary products agree.
            BT_EnumTarifgenerationErweitert produktgeneration = BT_LebenBasis.AktuelleTarifgeneration;

            vkp.SetTarifgeneration(produktgeneration);

            foreach (BT_Produkt produkt in produkte)
            {
                produkt.SetTarifgeneration(produktgeneration);

                foreach (BT_Elementarprodukt element in produkt.Elementarprodukt)
                {
                    element.SetTarifgeneration(produktgeneration);
                }
            }
        }

        /// <summary>
        /// Ändert die Produktbezeichnungen von 28 auf 29
        /// </summary>
        [Obsolete("AendereTarifbezeichnung28To29() wird ab Ende 2016 nicht mehr benötigt. Die Funktion und ihre Aufrufe wird Jonas dann entfernen.", false)]
        public void AendereTarifbezeichnung28To29()
        {
            // Applies the per-TAA rename to the main TAA and then to each further TAA.
            AendereTarifbezeichnung28To29(this.TAA);

            foreach (BT_TAA weitereTAA in this.TAA.WeitereTAAs)
            {
                AendereTarifbezeichnung28To29(weitereTAA);
            }
        }

        /// <summary>
        /// Applies BelegeTarifgeneration2015(BT_TAA) to the main TAA and then to each further TAA.
        /// </summary>
        [Obsolete("BelegeTarifgeneration2015() wird ab Ende 2016 nicht mehr benötigt. Die Funktion und ihre Aufrufe wird Jonas dann entfernen.", false)]
        public void BelegeTarifgeneration2015()
        {
            BelegeTarifgeneration2015(this.TAA);

            foreach (BT_TAA weitereTAA in this.TAA.WeitereTAAs)
            {
                BelegeTarifgeneration2015(weitereTAA);
            }
        }

        /// <summary>
        /// Korrigiert die Produktbzeichnung von 28 auf 29
        /// </summary>
        /// <param name="_taa"></param>
        [Obsolete("AendereTarifbezeichnung28To29(BT_TAA _taa) wird ab Ende 2016 nicht mehr benötigt. Die Funktion und ihre Aufrufe wird Jonas dann entfernen.", false)]
        public void AendereTarifbezeichnung28To29(BT_TAA _taa)
        {
            if (_taa == null) return;

            List<BT_Produkt> produkte = _taa.GetLebenProdukte();
            if (produkte == null) return;

            // The sales product's name is handled separately from the product list and only when
            // both the sales product and its name exist.
            BT_Verkaufsprodukt vkp = _taa.GetErstesVerkaufsProdukt();
            if (vkp != null && vkp.Bezeichnung != null)
            {
                int index = vkp.Bezeichnung.IndexOf("28");
                // Only the first "28" is replaced. A name without "28" gives -1 and stays
                // unchanged, and so does a name that starts with "28" (index 0). Example: "Tarif
                // 28 Plus" gives index 6 and becomes "Tarif 29 Plus".
                if (index > 0 ) 
                {
                    vkp.Bezeichnung = vkp.Bezeichnung.Substring(0, index) + "29" + vkp.Bezeichnung.Substring(index + 2);
                }
            }

            foreach (BT_Produkt produkt in produkte)
            {
                if (produkt.Bezeichnung != null)
                {
                    // Same rule as for the sales product: the first "28" after position 0 becomes
                    // "29".
                    int index = produkt.Bezeichnung.IndexOf("28");
                    if (index > 0)
                    {
                        produkt.Bezeichnung = produkt.Bezeichnung.Substring(0, index) + "29" + produkt.Bezeichnung.Substring(index + 2);
                    }
                }

                // Elementary products are renamed by the same rule, independently of whether their
                // product's name changed.
                foreach (BT_Elementarprodukt element in produkt.Elementarprodukt)
                {
                    if (element.Bezeichnung != null)
                    {
                        int index = element.Bezeichnung.IndexOf("28");
                        if (index > 0)
                        {
                            element.Bezeichnung = element.Bezeichnung.Substring(0, index) + "29" + element.Bezeichnung.Substring(index + 2);
                        }
                    }
                }
            }
        }

        #endregion

        #region Depotnmmer

        /// <summary>
        /// Rewrites a portfolio's depot number in place, mapping several listed numbers onto one
        /// target number each. Example: 103086 becomes 110086. Numbers not listed are left
        /// unchanged, as is a null portfolio or a missing depot number.
        /// </summary>
        private static void Depotswitch(BT_FondsPortfolio _portfolio)
        {
            if (_portfolio == null) return;
            if (_portfolio.Depotnummer == null) return;
            // Depotnummer is nullable; the check above ensures Value is only read when a number is
            // present.
            switch (_portfolio.Depotnummer.Value)
            {
                // These two numbers are listed explicitly but are kept unchanged.
                case 102084:
                case 102085:
                    {
                        break;
                    }
                case 74:
                    {
                        // Example: depot 74 becomes 100074.
                        _portfolio.Depotnummer = 100074;
                        break;
                    }
                case 100083:
                case 102083:
                    {
                        // Both 100083 and 102083 map to 104083.
                        _portfolio.Depotnummer = 104083;
                        break;
                    }
                case 102086:
                case 103086:
                case 104086:
                case 105086:
                case 106086:
                case 107086:
                case 108086:
                case 109086:
                    {
                        // Eight numbers that share the last three digits 086 all collapse onto
                        // 110086; the 087 and 088 groups below follow the same pattern.
                        _portfolio.Depotnummer = 110086;
                        break;
                    }
                case 102087:
                case 103087:
                case 104087:
                case 105087:
                case 106087:
                case 107087:
                case 108087:
                case 109087:
                    {
                        _portfolio.Depotnummer = 110087;
                        break;
                    }
                case 102088:
                case 103088:
                case 104088:
                case 105088:
                case 106088:
                case 107088:
                case 108088:
                case 109088:
                    {
                        _portfolio.Depotnummer = 110088;
                        break;
                    }
                case 103062:
                case 107062:
                    {
                        _portfolio.Depotnummer = 110062;
                        break;
                    }
                case 105001:
                case 106001:
                    {
                        _portfolio.Depotnummer = 107001;
                        break;
                    }
                case 104002:
                    {
                        _portfolio.Depotnummer = 105002;
                        break;
                    }
                // 503 maps to 105003.
                case 503:
                    {
                        _portfolio.Depotnummer = 105003;
                        break;
                    }
                case 20:
                    {
                        _portfolio.Depotnummer = 100020;
                        break;
                    }
                case 346:
                    {
                        // 346 maps to 101046, while 347 maps to 100047, so numbers next to each
                        // other can land in different target ranges.
                        _portfolio.Depotnummer = 101046;
                        break;
                    }
                case 347:
                    {
                        _portfolio.Depotnummer = 100047;
                        break;
                    }
                case 348:
                    {
                        _portfolio.Depotnummer = 101048;
                        break;
                    }
                case 100035:
                    {
                        _portfolio.Depotnummer = 105035;
                        break;
                    }
                case 100044:
                    {
                        _portfolio.Depotnummer = 101044;
                        break;
                    }
                case 100049:
                    {
                        _portfolio.Depotnummer = 101049;
                        break;
                    }
                case 215:
                    {
                        _portfolio.Depotnummer = 100015;
                        break;
                    }
                case 324:
                    {
                        _portfolio.Depotnummer = 100024;
                        break;
                    }
                case 100004:
                    {
                        _portfolio.Depotnummer = 101004;
                        break;
                    }
                case 100054:
                case 101054:
                    {
                        // Both 100054 and 101054 map to 102054.
                        _portfolio.Depotnummer = 102054;
                        break;
                    }
                case 101066:
                    {
                        // 101066 maps to 102066; it is the last listed case, and any other value
                        // falls through the switch without a change.
                        _portfolio.Depotnummer = 102066;
                        break;
                    }
            }
        }

        #endregion
    }
}
