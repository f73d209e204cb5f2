/*
 * Adjusts a freshly loaded life-insurance offer (TAA) before further processing, and does nothing
 * beyond logging when TAA is null. It first clears signature data, corrects module name, tariff
 * generation and document requirements, and removes two technical-data entries. It then walks
 * every life elementary product, normalising fund portfolios and, for main insurances, adjusting
 * product attributes, persons, tax analysis and output scope by tariff type. Afterwards it walks
 * every life product to remove supplementary covers and align benefit settings, then handles
 * portfolio actions, health add-on products, the craftsman accident cover and the accident start
 * date. Several independent conditions may call UmschaltenAufAngebotPlus, so it can run more than
 * once in one pass.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Versorgungsanalyse;
using System.Linq;
using Unfall;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Tarifezugriff = SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Tarifezugriff;
using BT_UmfangAusgabe = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_UmfangAusgabe;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Diese Logik setzt Tarifintelligenzen ab, die nicht direkt im TZ liegen können.
        /// </summary>
        public void SonderbehandlungenBeimEinladen()
        {
            // Local threshold used only in the fund section: an investment portfolio whose
            // Hoechststandsicherung equals exactly 100 gets the value-protection data filled in.
            int TAVersicherungssumme = 100;
            // Logged before the TAA check, so the entry appears even when no offer is loaded and
            // the method then does nothing else.
            Log4BT.Info(BT_LogBereich.Sonstiges, "SonderbehandlungenBeimEinladen wird ausgeführt.");

            // Every adjustment below reads or writes TAA, so the whole body is skipped when no
            // offer is present.
            if (TAA != null)
            {
                
                // An application is optional; when present, its electronic-signature type and
                // procedure are reset so that neither value carries over from the loaded data.
                if (Antrag != null)
                {
                    Antrag.ElektronischeUnterschriftArt = null;
                    Antrag.Unterschriftsverfahren = null;
                    // A non-blank ConsumerKey is enough to switch to Angebot+, independent of the
                    // tariff checks further down; null, empty and whitespace-only keys do not
                    // switch.
                    if (!string.IsNullOrWhiteSpace(Antrag.ConsumerKey))
                    {
                        UmschaltenAufAngebotPlus();
                    }
                }

                // These corrections run before any per-product logic, so the checks below see the
                // corrected module name and tariff generation; the NES branch later overwrites
                // Modulname again for the affected main insurance.
                KorrigiereModulname(TAA);
                KorrigiereTarifgeneration();
                DokumentanforderungenAnpassen();
                // Both technical-data entries are removed on every load where TAA is present,
                // before any product handling.
                TechnischeDaten.LoescheEintrag("SessionKey");
                TechnischeDaten.LoescheEintrag("ZendelioToken");


                // Checked after the corrections above, so the result reflects the corrected module
                // name and tariff generation.
                if (TAA.IstAngebotPlus()) 
                {
                    UmschaltenAufAngebotPlus();    
                }

                // The list is read once and reused after the loop for the basis-pension check, so
                // elementary products added or removed inside the loop are not reflected there.
                List<BT_Elementarprodukt> elementarProdukte = TAA.GetLebenElementarProdukte();
                // With no life elementary products the whole per-product block is skipped, but the
                // life-product loop and the later sections still run.
                if (elementarProdukte.Count > 0)
                {
                    foreach (BT_Elementarprodukt hauptVersicherung in elementarProdukte)
                    {
                        // Only a set tariff generation that differs from the current one counts; a
                        // null generation never triggers the switch, even for a risk, capital or
                        // VWL tariff.
                        if (hauptVersicherung.Tarifgeneration != null &&
                            hauptVersicherung.Tarifgeneration != BT_LebenBasis.AktuelleTarifgeneration && hauptVersicherung.IstRisikoKapitalOderVwltarif())
                        {
                            //Umschalten auf Angebot+, wenn ein Risiko- bzw. KapitalLebens- oder Vermögenswirksamer Tarif verwendet wird.
                            UmschaltenAufAngebotPlus();
                        }       
                        #region Fondsinfo

                        // A new fund-info helper is built per elementary product, always from the
                        // first life product of the offer rather than from the product currently
                        // being processed.
                        BT_FondsInfo fondsinfo = new BT_FondsInfo(TAA.GetErstesLebenProdukt(), AktuellerBenutzer);

                        // A null or empty portfolio list skips the rebalancing mapping and the
                        // depot switch, but the investment and guarantee portfolios below are
                        // still evaluated.
                        if (hauptVersicherung.FondsPortfolio != null && hauptVersicherung.FondsPortfolio.Count > 0)
                        {
                            foreach (BT_FondsPortfolio fondsportfolio in hauptVersicherung.FondsPortfolio)
                            {
                                // The three "…Rebalanced" variants are split into the Rebalancing
                                // flag plus their base management type: Rebalanced becomes
                                // NichtErwuenscht, AAARebalanced becomes AAA, LifeCycleRebalanced
                                // becomes LifeCycle; any other value stays as it is and
                                // Rebalancing is not touched.
                                if (fondsportfolio.Portfoliomanagement == BT_EnumPortfoliomanagementErweitert.Rebalanced)
                                {
                                    fondsportfolio.Rebalancing = true;
                                    fondsportfolio.Portfoliomanagement = BT_EnumPortfoliomanagementErweitert.NichtErwuenscht;
                                }
                                else if (fondsportfolio.Portfoliomanagement == BT_EnumPortfoliomanagementErweitert.AAARebalanced)
                                {
                                    fondsportfolio.Rebalancing = true;
                                    fondsportfolio.Portfoliomanagement = BT_EnumPortfoliomanagementErweitert.AAA;
                                }
                                else if (fondsportfolio.Portfoliomanagement == BT_EnumPortfoliomanagementErweitert.LifeCycleRebalanced)
                                {
                                    fondsportfolio.Rebalancing = true;
                                    fondsportfolio.Portfoliomanagement = BT_EnumPortfoliomanagementErweitert.LifeCycle;
                                }

                                // The depot number is remembered before Depotswitch so that only a
                                // real change triggers a refill of the fund shares; an unchanged
                                // number, or null before and after, leaves the shares alone.
                                int? depotOriginal = fondsportfolio.Depotnummer;
                                Depotswitch(fondsportfolio);
                                if (depotOriginal != fondsportfolio.Depotnummer &&
                                    fondsinfo != null)
                                {
                                    fondsinfo.BestueckeFondsanteile(fondsportfolio);
                                }
                            }
                        }

                        // Handled separately from the loop above: this portfolio may get default
                        // fund shares, value-protection data and a default Portfolioart.
                        BT_FondsPortfolio investmentanlage = hauptVersicherung.GetInvestmentanlagePortfolio();

                        if (investmentanlage != null)
                        {
                            // wenn noch keine FondsAnteile im Portfolio sind und eine
                            // Fondsanlage verwendet wird, dann Anteile mithilfe FondsInfo bestücken
                            if (investmentanlage.FondsAnteil.Count == 0 && fondsinfo != null)
                            {
                                fondsinfo.BestueckeFondsanteile(investmentanlage);
                            }

                            // Compared against the local value 100; any other value, including
                            // null, leaves the value-protection data unchanged.
                            if (investmentanlage.Hoechststandsicherung == TAVersicherungssumme)
                            {
                                BT_WertsicherungInfo.FuelleBipro(BT_WertsicherungInfo.AchtzigProzent.Schluessel, hauptVersicherung);
                            }

                            if (investmentanlage != null)
                            {
                                // Portfolioart is only defaulted when it has no value, so a loaded
                                // type is kept. Depot 999999 yields BenutzerdefinierterFondsmix;
                                // otherwise funds with a Fondsnummer whose Garantiefonds is not
                                // true are counted: two such funds give StandardfondsIndividuell,
                                // while one such fund plus one guarantee fund counts as 1 and
                                // gives Standardfonds.
                                if (investmentanlage.Depotnummer == 999999)
                                {
                                    if (!investmentanlage.Portfolioart.HasValue) investmentanlage.Portfolioart = BT_ST_Portfolioart.BenutzerdefinierterFondsmix;
                                }
                                else if (investmentanlage.FondsAnteil.Count(_fonds => (_fonds.Fondsnummer != null && _fonds.Garantiefonds != true) && _fonds.Fondsnummer != null) > 1)
                                {
                                    if (!investmentanlage.Portfolioart.HasValue) investmentanlage.Portfolioart = BT_ST_Portfolioart.StandardfondsIndividuell;
                                }
                                else
                                {
                                    if (!investmentanlage.Portfolioart.HasValue) investmentanlage.Portfolioart = BT_ST_Portfolioart.Standardfonds;
                                }

                                // The depot selection is applied with the portfolio's final depot
                                // number, that is, after any change by Depotswitch in the loop
                                // above.
                                if (fondsinfo != null)
                                    BT_EinzelfondsDepotAuswahl.Set(investmentanlage.Depotnummer, fondsinfo, investmentanlage, AktuellerBenutzer, LebenProdukt, false);
                            }
                        }

                        // Only a missing Portfolioart is defaulted here; a loaded value is kept.
                        BT_FondsPortfolio garantiefondsportfolio = hauptVersicherung.GetGarantiefondsPortfolio();

                        if (garantiefondsportfolio != null)
                        {
                            if (!garantiefondsportfolio.Portfolioart.HasValue) garantiefondsportfolio.Portfolioart = BT_ST_Portfolioart.Garantiefonds;
                        }

                        #endregion

                        // Only elementary products with IstHauptversicherung == true get the
                        // tariff-specific handling; false and null both skip it.
                        if (hauptVersicherung.IstHauptversicherung == true)
                        {
                            // Schnellhilfe-Rente nur bei Berufsunfähigkeitszusatzversicherung zur Basisrente, Produktattribut Schnellhilfe-Rente setzen
                            if ((hauptVersicherung is BT_Rente) && hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BaRBesondereBesteuerung) &&
                                !hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.AufschubphaseBeitragsfrei) &&
                                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BUZBasisrenteProzent) &&
                                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BUZBasisrenteAbsolut) &&
                                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.MonatlicheRente) &&
                                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe23))
                            {
                                hauptVersicherung.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.AufschubphaseBeitragsfrei);
                            }


                            // wenn es eine Berufsunfähigkeitsversicherung ist
                            if (hauptVersicherung.IstBerufsunfaehigkeit())
                            {
                                // Either a premium deduction or a bonus pension is enough to clear
                                // the projection interest rate.
                                if (hauptVersicherung.HatBeitragsabzug() || hauptVersicherung.HatBonusRente())
                                {
                                    hauptVersicherung.Hochrechnungszins = null;
                                }

                                // The person may be null, in which case the whole student handling
                                // is skipped.
                                BT_Person versicherterSchueler = hauptVersicherung.GetVersichertePerson(PartnerListe);
                                string schuelerOhneVorsatz = "Student/in";
                                               
                                // A person counts as a pupil or student either through the
                                // dedicated occupation check or through the literal occupation
                                // text "Student/in".
                                if (versicherterSchueler != null && (versicherterSchueler.IstBerufSchuelerStudentSchuelerBu() || versicherterSchueler.GetBeruf() == schuelerOhneVorsatz))
                                {
                                    BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = hauptVersicherung as BT_ArbeitskraftAbsicherung;
                                    // Only the BU_BU variant of a BT_ArbeitskraftAbsicherung is
                                    // upgraded to KomfortBU; other variants and other product
                                    // types keep their value.
                                    if (arbeitskraftAbsicherung != null && arbeitskraftAbsicherung.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                                    {
                                        arbeitskraftAbsicherung.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                                    }

                                    // The occupational-status data is filled before the occupation
                                    // text is replaced, so it applies both to persons recognised
                                    // by the occupation check and to the literal "Student/in"
                                    // case.
                                    BT_BerufsstandInfo.FuelleBipro(BT_BerufsstandInfo.SchuelerStudentSchulunfaehigkeit.Schluessel, versicherterSchueler);
                                    // Only the literal text is replaced with the dedicated BU
                                    // occupation, so later IstBerufSchuelerStudentSchuelerBu
                                    // checks, such as the one in the life-product loop, also
                                    // recognise this person.
                                    if (versicherterSchueler.GetBeruf() == schuelerOhneVorsatz)
                                    {
                                        versicherterSchueler.SetBeruf(BT_PersonBeruf.BerufStudentSchuelerBu);
                                    }
                                }
                            }
                            else if (hauptVersicherung.IstNES())
                            {
                                // Overwrites the module name set by KorrigiereModulname at the
                                // start; because this runs per main insurance, the last NES main
                                // insurance processed decides the value.
                                TAA.Modulname = Modul.LNES.ToString();
                            }
                            else
                            {
                                // Everything up to the end of the Dokumentenauswahl and Rente +
                                // Premium-Rente regions runs only inside this branch, so the
                                // postal-code clean-up and the output-scope mapping happen only
                                // when such a main insurance exists, and once for each one.
                                if (hauptVersicherung.IstZulagenRente() || hauptVersicherung.IstBieneMaja() ||
                                    hauptVersicherung.IstPrivateRente() || BT_LebenBasis.IstAngebotMitBerufseingabeVpErlaubt(hauptVersicherung))
                                {
                                    SetzeFlagFuerAngebotMitBerufseingabe(hauptVersicherung);               

                                    // For fund-linked private pensions the acquisition-cost
                                    // exemption attribute is removed.
                                    if (hauptVersicherung.IstPrivateRente() && hauptVersicherung.IstFondsgebunden())
                                    {
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.FreistellungVonAbschlusskosten);
                                    }

                                    // For fund-linked private pensions where Ist14Tarif also
                                    // holds, the guaranteed-annuity-factor attribute is removed
                                    // too.
                                    if (hauptVersicherung.IstPrivateRente() && hauptVersicherung.Ist14Tarif() && hauptVersicherung.IstFondsgebunden())
                                    {
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.MitGarantierentenfaktor);
                                    }

                                    //Schnittstellendokumentation "bei Berufsunfähigkeitverrentung kann auch ein Optionsrecht im Falle von Tod bzw. Europaweitem Aufenthalt angegeben sein."
                                    if (hauptVersicherung.IstPrivateRente() && hauptVersicherung.IstSofortbeginnendeRente() && hauptVersicherung.IstKonventionell()
                                        && hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe23)
                                        && hauptVersicherung.HatBeitragsRueckgewaehr() && !hauptVersicherung.HatVerfuegungsoption())
                                    {
                                        hauptVersicherung.ProduktAttributHinzufuegen(BT_ST_Produktattribut.VerfuegungsoptionBeiTodEuropaweiterAufenthalt);
                                    }

                                    #region Tarif-Behandlungen, damit die Darstellung im PDF kompakt bleibt

                                    #region Basisrente - zusätzliche Steuerdaten-Analyse-Behandlungen, wenn Tarif-Zugriff für BasisRente-Exlusiv vorhanden ist

                                    if (hauptVersicherung.IstBasisRente())
                                    {
                                        // All three conditions must hold: a logged-in user, that
                                        // user's tariff access for hiding the tax-data expander,
                                        // and existing analysis data; otherwise the tax analysis
                                        // flag is left unchanged.
                                        if (AktuellerBenutzer != null &&
                                            AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_BasisRenteSteuerdatenExpanderAusblenden) && AnalyseDaten != null)
                                        {
                                            // Schalter auf 'false' setzen, dadurch, dass NettoVerlauf gelöscht wird, kommt auch kein Bearbeitungs-Expander
                                            AnalyseDaten.SteuerlicheAnalyse = false;

                                            // The net-value course is removed only when no tax
                                            // view is wanted; it is looked up by the ID of
                                            // LebenProdukt, not of the elementary product being
                                            // iterated.
                                            if (!IstSteuerlicheBetrachtungGewuenscht)
                                            {
                                                // von dem aktuellen LebenProdukt den NettoVerlauf löschen
                                                BT_NettoVerlauf zuLoeschenderNettoVerlauf = AnalyseDaten.GetNettoVerlauf(LebenProdukt.ID, null);
                                                // When no course exists for that ID the list is left
                                                // unchanged.
                                                if (zuLoeschenderNettoVerlauf != null)
                                                    AnalyseDaten.NettoVerlauf.Remove(zuLoeschenderNettoVerlauf);
                                            }
                                        }

                                        // Auf Wunsch des Kunden (TIA-1312) im PDF muss es entfernt werden, wo wird es sonst nicht angezeigt.
                                        if (hauptVersicherung.IstSofortbeginnendeRente())
                                        {
                                            // Removed only for immediately starting basis
                                            // pensions; for deferred ones the guarantee period in
                                            // months is kept.
                                            hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.RentengarantiezeitMonate);

                                        }

                                        #region bei Dynamik wird eine Hochrechnung unterdrückt, dann den Hochrechnungsschalter gesetzt

                                        // The dynamic check is built from LebenProdukt and the
                                        // current module; only when it allows dynamics is the
                                        // calculation flag considered.
                                        if (new BT_DynamikHV(LebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).DynamikErlaubt(Meldungen))
                                        {
                                            if (hauptVersicherung.Dynamik != null)
                                            {
                                                // At least one dynamic entry with Hochrechnung
                                                // explicitly false is needed; entries with null do
                                                // not count. The calculation flag is then set only
                                                // for BBG or percentage dynamics.
                                                if (hauptVersicherung.Dynamik.Any(dyn => dyn.Hochrechnung == false))
                                                {
                                                    if (hauptVersicherung.HatDynamikBbg() || hauptVersicherung.HatDynamikProzent())
                                                    {
                                                        BT_DynamikHV.SetDynamikBerechnungJN(LebenProdukt, true);
                                                    }
                                                }
                                            }
                                        }

                                        #endregion

                                    }
                                    #endregion

                                    // Weitere Produkt-Attribute entfernen für Zulagenrente
                                    if (hauptVersicherung.IstZulagenRente())
                                    {
                                        // The company data is filled first, then five attributes
                                        // are removed; removing an attribute that is absent is
                                        // harmless for the list Remove calls, and
                                        // LoescheProduktAttribut is used the same way for the
                                        // other three.
                                        BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, LebenProdukt);

                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.MindeststandsicherungImTodesfall);
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.AufVertragIstAber);
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe);
                                        hauptVersicherung.WeiteresProduktAttribut.Remove(BT_ST_WeiteresProduktAttribut.AnsammlungKVStagniert);
                                        hauptVersicherung.WeiteresProduktAttribut.Remove(BT_ST_WeiteresProduktAttribut.AnpassungUeberschussanteile);

                                    }
                                    #region Rente Bei Pflegebedürftigkeit von Pflegestufe 1-3
                                    //Entferne Eigenbeitragsbefreiung bei Biene Maja
                                    if (hauptVersicherung.IstBieneMaja())
                                    {
                                        // All four care and dementia waiver attributes must be
                                        // present and BUZBasisrenteAbsolut absent; only then, and
                                        // only for a single-provider junior protection letter, is
                                        // Pflegestufe23 swapped for its partner-provision variant.
                                        if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe) && 
                                           hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe1) && 
                                           hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BeitragsbefreiungAllgemeinDemenztarif) &&
                                           hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe23) &&
                                           !hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BUZBasisrenteAbsolut))
                                        {
                                            //Wenn hat Ps + EBB alles drin ist
                                            if (hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
                                            {
                                                hauptVersicherung.Produktattribut.Remove(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe23);
                                                hauptVersicherung.Produktattribut.Add(BT_ST_Produktattribut.BefreiungVonDerBeitragszahlungInPflegestufe23PartnerVersorgungsfall);
                                            }
                                        }
                                        else if (hauptVersicherung is BT_ArbeitskraftAbsicherung)
                                        {
                                            // Builds the union of the product attributes of the
                                            // two template tariffs Sbus and Ibus without
                                            // duplicates, then keeps only the product's attributes
                                            // found in that union: one present in Sbus only stays,
                                            // one in neither template is removed.
                                            BT_List<BT_ST_Produktattribut> alleProduktattribute = new BT_List<BT_ST_Produktattribut>();
                                            foreach (BT_ST_Produktattribut produktattribut in BT_BieneMajaTarife.Sbus().Produktattribut)
                                            {
                                                if (!alleProduktattribute.Contains(produktattribut)) alleProduktattribute.Add(produktattribut);
                                            }
                                            foreach (BT_ST_Produktattribut produktattribut in BT_BieneMajaTarife.Ibus().Produktattribut)
                                            {
                                                if (!alleProduktattribute.Contains(produktattribut)) alleProduktattribute.Add(produktattribut);
                                            }
                                            hauptVersicherung.Produktattribut.RemoveAll(_prod => !alleProduktattribute.Contains(_prod));
                                        }
                                        //Schnittstellendokumentation "Bei gemischten Pflichten, wenn Junior Schutzbrief mit zwei verschiedenen Versicherungsnehmern beantragt wird, bleiben die PA unverändert."
                                        BT_Elementarprodukt juniorSchutzbrief = LebenElementarproduktZweiteHV;
                                        // For a junior protection letter without provider that has
                                        // a second main insurance, the persons of that second
                                        // insurance are removed from the partner list unless they
                                        // are policyholders, and then the product holding it is
                                        // dropped from the first sales product.
                                        if (hauptVersicherung.IstJuniorSchutzBriefOhneVersorger() && juniorSchutzbrief != null)
                                        {
                                            BT_Person versichertePersonVR = juniorSchutzbrief.GetVersichertePerson(PartnerListe);
                                            if (versichertePersonVR != null)
                                            {
                                                // A person who is also a policyholder stays in the
                                                // partner list, since the offer still needs that
                                                // person in this role.
                                                if (!TAA.IstVersicherungsnehmer(versichertePersonVR)) TAA.Partner.Remove(versichertePersonVR);
                                            }
                                            BT_Person versichertePersonSchutzbrief = juniorSchutzbrief.GetMitVersichertePerson(PartnerListe);
                                            if (versichertePersonSchutzbrief != null)
                                            {
                                                if (!TAA.IstVersicherungsnehmer(versichertePersonSchutzbrief)) TAA.Partner.Remove(versichertePersonSchutzbrief);
                                            }
                                            // Uses index 0 directly, so the sales product list
                                            // must not be empty at this point.
                                            BT_Verkaufsprodukt VK = TAA.Verkaufsprodukt[0];
                                            if (VK != null) VK.Produkt.Remove(LebenProduktMitZweiterHV);
                                        }
                                    }
                                    #endregion
                                    #region Pflegerente
                                    if (hauptVersicherung.IstPflegeRente())
                                    {
                                        // Care pensions only get the company data filled; their
                                        // attributes are left unchanged.
                                        BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, LebenProdukt);
                                    }
                                    #endregion
                                    #region VWL - Kapitallebensversicherung
                                    //Wenn Kapitallebensvesicherung oder VWL
                                    if (hauptVersicherung.IstKapitallebensTarif() || hauptVersicherung.IstVWL())
                                    {
                                        // Capital life and VWL tariffs get the company data and
                                        // lose four attributes; conventional ones also lose the
                                        // automatic top-up.
                                        BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, LebenProdukt);

                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.GarantiertesKapital);
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.AbzugsteuerpflichtigeVersicherungsleistung);
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.Wer);
                                        hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.FreistellungVonAbschlusskosten);
                                        if (hauptVersicherung.IstKonventionell())
                                        {
                                            hauptVersicherung.LoescheProduktAttribut(BT_ST_Produktattribut.AutomatischeZuzahlung);
                                        }
                                        // The co-insured person is reset by passing an empty
                                        // string to SetMitVersichertePerson, and only when one is
                                        // set.
                                        if (hauptVersicherung.MitversichertePerson != null)
                                        {
                                            hauptVersicherung.SetMitVersichertePerson(string.Empty);
                                        }
                                    }
                                    #endregion

                                    #region PDF
                                    // Runs over all partners of the offer, not only those of the
                                    // current insurance.
                                    foreach (BT_Partner bt_Partner in TAA.Partnerliste())
                                    {
                                        if (bt_Partner != null)
                                        {
                                            if (bt_Partner.Anschrift.Count > 0)
                                            {
                                                foreach (BT_Partneranschrift bt_Partneranschrift in bt_Partner.Anschrift)
                                                {
                                                    if (bt_Partneranschrift != null)
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(bt_Partneranschrift.Postleitzahl))
                                                        {
                                                            // Only a postal code consisting of exactly the
                                                            // single character "0" is cleared; "00" or "012"
                                                            // stay unchanged, and null or blank codes are
                                                            // skipped by the check above.
                                                            if (bt_Partneranschrift.Postleitzahl.StartsWith("0") && bt_Partneranschrift.Postleitzahl.Length == 1)
                                                            {
                                                                bt_Partneranschrift.Postleitzahl = null;

                                                            }

                                                        }

                                                    }

                                                }

                                            }

                                        }

                                    }



                                    #endregion


                                    #region Sonderbehandlung Dokumentenauswahlumfänge

                                    if (TAA.Dokumentenauswahl != null)
                                    {
                                        // Maps free-text selections to output-scope enum names;
                                        // the first match wins, and "Kurzausgabe" must match
                                        // exactly while the others only need to contain the word.
                                        // Contains is case-sensitive, so stored names such as
                                        // "Vollstaendig" or "Individuell" match none of the
                                        // branches and stay unchanged when this block runs again
                                        // for a later main insurance.
                                        if (TAA.Dokumentenauswahl == "Kurzausgabe")
                                        {
                                            TAA.Dokumentenauswahl = BT_UmfangAusgabe.Einseitig.ToString();
                                        }
                                        else if (TAA.Dokumentenauswahl.Contains("Verlaufswerte"))
                                        {
                                            TAA.Dokumentenauswahl = BT_UmfangAusgabe.Zweiseitig.ToString();
                                        }
                                        else if (TAA.Dokumentenauswahl.Contains("vollständig"))
                                        {
                                            TAA.Dokumentenauswahl = BT_UmfangAusgabe.Vollstaendig.ToString();
                                        }
                                        else if (TAA.Dokumentenauswahl.Contains("individuell"))
                                        {
                                            TAA.Dokumentenauswahl = BT_UmfangAusgabe.Individuell.ToString();
                                        }
                                    }

                                    #endregion

                                    #region Sonderbeh. Rente + Premium-Rente

                                    // Runs only when further offers exist and any life elementary
                                    // product is a Zulagenrente; an Individuell selection is then
                                    // reduced to Einseitig for this offer and for the first
                                    // further offer.
                                    if (TAA.WeitereTAAs.Count > 0)
                                    {
                                        if (TAA.GetLebenElementarProdukte().Any(_ep => _ep.IstZulagenRente()))
                                        {
                                            if (TAA.Dokumentenauswahl == BT_UmfangAusgabe.Individuell.ToString())
                                            {
                                                TAA.Dokumentenauswahl = BT_UmfangAusgabe.Einseitig.ToString();
                                                BT_TAA naechsteTAA = TAA.WeitereTAAs.FirstOrDefault();
                                                // Only the first further offer is adjusted; any
                                                // others keep their selection.
                                                if (naechsteTAA != null) naechsteTAA.Dokumentenauswahl = BT_UmfangAusgabe.Einseitig.ToString();
                                            }
                                        }
                                    }

                                    #endregion

                                #endregion Tarif-Behandlungen, damit die Darstellung im PDF kompakt bleibt
                                }
                            }
                        }
                    }
                }

                // Product list and basis-pension flag are computed after the elementary-product
                // loop, but the flag uses the list read before it.
                List<BT_Produkt> lebenProdukte = TAA.GetLebenProdukte();
                bool istBasisrente = elementarProdukte.Any(_ep => _ep.IstBasisRente());
                BT_Elementarprodukt ElementarprodukteTodesfall = elementarProdukte.FirstOrDefault(_ep => _ep is BT_TodesfallAbsicherung);
                // A basis pension together with any death-benefit elementary product drops the
                // product holding the second main insurance from the first sales product; without
                // a sales product nothing is removed.
                if (istBasisrente && ElementarprodukteTodesfall != null)
                {

                    BT_Verkaufsprodukt VK = TAA.GetErstesVerkaufsProdukt();
                    if (VK != null) VK.Produkt.Remove(LebenProduktMitZweiterHV);

                }



                foreach (BT_Produkt lebenProdukt in lebenProdukte)
                {

                    // The flexible drawdown phase is removed from every life product, whether or
                    // not an insured person is found.
                    BT_FlexibleAbrufphase.Loeschen(lebenProdukt);
                    BT_Person versichertePersonHV = lebenProdukt.GetVersichertePersonHV(PartnerListe);
                    // Without an insured person of the main insurance, the SHB and student
                    // handling and the supplementary-cover removal are skipped for this product.
                    if (versichertePersonHV != null)
                    {
                        #region SHB

                        // For the SHB variant the end age follows the premium waiver, and the
                        // surplus use before benefit is copied from the waiver to the quick-help
                        // pension.
                        if (lebenProdukt.HatSchnellHilfeRenteSHB(versichertePersonHV))
                        {
                            if (lebenProdukt.GetBeitragsbefreiung(versichertePersonHV) is BT_ArbeitskraftAbsicherung beitragsbefreiung)
                            {
                                SetSHBEndalterBeitragsbefreiung(beitragsbefreiung.Endalter, lebenProdukt, versichertePersonHV);
                                if (lebenProdukt.GetSchnellHilfeRenteSHB(versichertePersonHV) is BT_ArbeitskraftAbsicherung schnellhilfe)
                                {
                                    schnellhilfe.UeberschussverwendungVorLeistung = beitragsbefreiung.UeberschussverwendungVorLeistung;
                                }
                            }
                        }
                        // For the other quick-help pension the surplus use before benefit is
                        // copied from the BUZ pension (R, Ra or Rd) instead.
                        if (lebenProdukt.HatSchnellHilfeRente(versichertePersonHV))
                        {
                            if (lebenProdukt.GetBuzRenteROderRaOderRd(versichertePersonHV) is BT_ArbeitskraftAbsicherung rente)
                            {
                                if (lebenProdukt.GetSchnellHilfeRenteSHR(versichertePersonHV) is BT_ArbeitskraftAbsicherung schnellhilfe)
                                {
                                    schnellhilfe.UeberschussverwendungVorLeistung = rente.UeberschussverwendungVorLeistung;
                                }
                            }
                        }
                        // Repeats the BU_BU to KomfortBU upgrade for every BUZ of a pupil or
                        // student; a person whose occupation was rewritten in the loop above is
                        // now recognised here by the occupation check.
                        foreach (BT_ArbeitskraftAbsicherung bu in lebenProdukt.GetBUZen(versichertePersonHV))
                        {
                            if (versichertePersonHV.IstBerufSchuelerStudentSchuelerBu() && bu != null &&
                                bu.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                            {
                                bu.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                            }
                        }

                        #endregion

                        #region UZ/RZ/TZ löschen

                        // All three lists are read before any removal, so removing from
                        // Elementarprodukt does not change which covers are handled here.
                        List<BT_UnfallAbsicherung> lstUZ = lebenProdukt.GetUZ();
                        List<BT_TodesfallAbsicherung> lstRZ = lebenProdukt.GetRZ();
                        List<BT_TodesfallAbsicherung> lstTZ = lebenProdukt.GetTZ();

                        if (lstUZ.Any() && lstUZ != null)
                        {
                            foreach (BT_UnfallAbsicherung bT_UnfallAbsicherung in lstUZ)
                            {
                                lebenProdukt.Elementarprodukt.Remove(bT_UnfallAbsicherung);
                            }
                        }
                        if (lstRZ.Any() && lstRZ != null)
                        {
                            foreach (BT_TodesfallAbsicherung bT_TodesfallAbsicherung in lstRZ)
                            {
                                lebenProdukt.Elementarprodukt.Remove(bT_TodesfallAbsicherung);
                            }
                        }

                        if (lstTZ.Any() && lstTZ != null)
                        {
                            foreach (BT_TodesfallAbsicherung bT_TodesfallAbsicherung in lstTZ)
                            {
                                lebenProdukt.Elementarprodukt.Remove(bT_TodesfallAbsicherung);
                            }

                        }

                        #endregion
                    }

                    BT_Elementarprodukt vsn = lebenProdukt.GetHauptVersicherung();
                    if (vsn != null)
                    {
                        // Picks the first risk surcharge or discount condition that belongs to the
                        // insured person of the main insurance; when that person is null no
                        // condition matches.
                        BT_Kondition kondition = vsn.Kondition.FirstOrDefault(x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.EntsprechendePerson != null && versichertePersonHV != null && x.EntsprechendePerson.PartnerID == versichertePersonHV.PartnerID);
                        // The condition is removed only for a basis pension without survivor's
                        // pension; in all other cases it stays.
                        if (kondition != null && vsn.IstBasisRente() && !vsn.HatHinterbliebenenrente())
                        {
                            vsn.Kondition.Remove(kondition);
                        }
                    }
                }

                #region BestandsaktionDaten
                // Any entry of type BT_BestandsaktionDaten in the additional transaction data is
                // enough to switch to Angebot+.
                if (TAA.ZusaetzlicheGeschaeftsvorgangDaten.Where(_item => _item is BT_BestandsaktionDaten).Any())
                {
                 
                    UmschaltenAufAngebotPlus();
                }
                #endregion

                #region Angebot+ - Krankenzusatzproduktsonderbehandlung
                // Every health product in any sales product gets an insurer object if it has none,
                // and a missing group-company value is set to NichtVorhanden; values already
                // present are kept.
                foreach (var vkp in TAA.Verkaufsprodukt.Where(_vkp => _vkp.Produkt.Any(_produkt => _produkt is BT_KrankenProdukt)))
                {
                    foreach (BT_KrankenProdukt krankenZusatzprodukt in vkp.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        if (krankenZusatzprodukt.Versicherungsunternehmen == null)
                        {
                            krankenZusatzprodukt.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
                        }

                        if (!krankenZusatzprodukt.Versicherungsunternehmen.Konzerngesellschaft.HasValue)
                        {
                            krankenZusatzprodukt.Versicherungsunternehmen.Konzerngesellschaft = BT_ST_Konzerngesellschaft.NichtVorhanden;
                        }
                    }
                }
                #endregion
                // When the sales product contains the craftsman cover, the coverage name is set; a
                // null coverage is left alone.
                if (BT_Unfall.enthaeltHandwerkerschutz(VerkaufsProdukt)) {
  BT_Deckung deckung = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(VerkaufsProdukt);
                    if (deckung != null) {
                        deckung.Bezeichnung = "Grundfähigkeit-UnfallSchutz";
                    }
                }
                // Runs last for every loaded offer, after all product and partner changes above.
                KorrigiereZVSUnfallBeginn(TAA, LebenProdukt);
            }
        }
    }
}
