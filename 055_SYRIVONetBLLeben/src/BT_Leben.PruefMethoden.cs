/*
 * Validation steps for life insurance offers in BT_Leben. Each check reads a product, its main
 * insurance (Hauptversicherung) or the control data, and reports problems as error messages
 * through MeldungHinzufuegen. The exception is PruefeBerufsbezeichnungKind, which returns its
 * message to the caller. Some checks also return a bool status. Zertifizierungsnummer builds a
 * certification number string from a chain of product flags, and PruefeZertifizierung compares
 * that string with a fixed set of accepted values. PruefeStufe can also change the product by
 * clearing a Tarifstufe that is not needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.MatheFunktionen;
using System.ServiceModel;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben
{
    /// <summary>
    /// Leben-Unterklasse des Bipro-Webservices
    /// </summary>
    public partial class BT_Leben : BT_LebenBasis, SYRIVO.Net.BL.Basis.IBT_BiproLebenWebservice
    {
        #region Prüf-Methoden

        //-- ANFANG: Prüfung PruefeTarifgeneration ----------

        /// <summary>
        /// Prüfung Tarifgeneration, prüft ob die Tarifgeneration an jedem Produkt und Elementarprodukt bestückt ist.
        /// </summary>
        /// <param name="_taa">BT_TAA - Steuerdaten</param>
        private void PruefeTarifgeneration(BT_TAA _taa)
        {
            // Without control data there is nothing to inspect, so no message is added.
            if (null == _taa)
            {
                return;
            }

            // The loop does not stop at the first gap: every product without a Tarifgeneration
            // gets its own error message, and its elementary products are still checked.
            foreach (BT_Produkt lebenProdukt in _taa.GetLebenProdukte())
            {
                if (lebenProdukt.Tarifgeneration == null)
                {
                    string meldungstext = string.Format("Tarifgeneration am Lebenprodukt mit der Bezeichnung {0} nicht bestückt.", lebenProdukt.Bezeichnung);
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, meldungstext));
                }

                // Elementary products are checked even when their product already failed, so one
                // product can add several messages.
                foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarprodukt in lebenProdukt.Elementarprodukt)
                {
                    if (elementarprodukt.Tarifgeneration == null)
                    {
                        string meldungstext = string.Format("Tarifgeneration am Lebenelementarprodukt mit der Bezeichnung {0} nicht bestückt.", elementarprodukt.Bezeichnung);
                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, meldungstext));
                    }
                }
            }
        }

        //-- ENDE: Prüfung PruefeTarifgeneration ----------

        //-- ANFANG: Prüfung PruefeTarifstufe ----------

        /// <summary>
        /// Prüfung Tarifstufe, prüft ob die Benutzerrechte einen Rabatt zulassen.
        /// </summary>
        /// <param name="_produkt">BT_LebenProdukt - Produkt / Steuerdaten</param>
        private void PruefeTarifstufe(BT_Produkt _produkt)
        {
            // A staff tariff is allowed either by the general life right or, for company pension
            // (BAV) products with a Durchfuehrungsweg, by the bAV right. The general right is
            // checked first and wins.
            bool mitarbeitertarif = false;

            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeitertarifeErlaubt))
            {
                mitarbeitertarif = true;
            }
            else if (_produkt.BAV != null)
            {
                // Both conditions must hold: a BAV product without a Durchfuehrungsweg does not
                // get the staff tariff, even if the user has the bAV right.
                if (_produkt.BAV.Durchfuehrungsweg != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_MitarbeitertarifeErlaubt))
                {
                    mitarbeitertarif = true;
                }
            }

            // The allowed discount entries depend on the staff tariff flag, so a user without
            // either right may get a shorter list.
            List<BT_AuswahlEintrag<string>> tarifBegrenzungen = TarifBegrenzungen.SucheRabatte(_produkt, mitarbeitertarif);

            BT_TarifstufeInfo info = BT_TarifstufeInfo.Create(_produkt);

            // The key of the selected Tarifstufe must appear among the allowed entries. If the
            // list is empty, this always reports an error.
            if (!tarifBegrenzungen.Any(x => x.Schluessel == info.Schluessel))
            {
                MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Tarifstufe (Rabatt) nicht erlaubt."));
            }
        }

        //-- ENDE: Prüfung PruefeTarifstufe ----------

        //-- ANFANG: Prüfung PruefeWertsicherung ----------

        /// <summary>
        /// Prüfung Wertsicherung, prüft ob die Auswahl der Wertsicherung auf der Hauptversicherung eine in der Gesellschaft erlaubte Option ist.
        /// </summary>
        /// <param name="_hv">BT_LebenElementarproduktHV - Produkt / Steuerdaten</param>
        /// <returns>bool - ostatus</returns>
        public bool PruefeWertsicherung(BT_Elementarprodukt _hv)
        {
            // A missing main insurance fails the check but adds no message.
            if (null == _hv)
            {
                return false;
            }

            // When Wertsicherung is not allowed for this main insurance and user, the key is not
            // checked at all and the method returns true.
            if (BT_WertsicherungInfo.IstWertsicherungErlaubt(_hv, AktuellerBenutzer))
            {
                var info = BT_WertsicherungInfo.Create(_hv);

                if (info != null)
                {
                    // A key of zero or below passes without a lookup. A positive key must match an
                    // entry of BT_WertsicherungInfo.Liste(), so a key missing from the list gives
                    // an error and false.
                    if (info.Schluessel > 0 && ((from item in BT_WertsicherungInfo.Liste() where item.Schluessel == info.Schluessel select item).Count() <= 0))
                    {
                        MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Wertsicherung ist nicht erlaubt."));

                        return false;
                    }
                }
            }

            return true;
        }

        //-- ENDE: Prüfung PruefeWertsicherung ----------

        //-- ANFANG: Prüfung PruefeWertsteigerung ----------

        /// <summary>
        /// Prüfung Wertsteigerung, prüft ob die Auswahl der Wertsteigerung auf der Hauptversicherung eine in der Gesellschaft erlaubte Option ist.
        /// </summary>
        /// <param name="_hv">BT_LebenElementarproduktHV - Produkt / Steuerdaten</param>
        /// <returns>bool - ostatus</returns>
        public bool PruefeWertsteigerung(BT_Elementarprodukt _hv)
        {
            // As with Wertsicherung, a null main insurance returns false without adding a message.
            if (null == _hv)
            {
                return false;
            }

            // Main insurances with a Beamtendarlehen skip the Wertsteigerung check and count as
            // valid.
            if (_hv.HatBeamtendarlehen())
            {
                return true;
            }

            // Without a Hochrechnungszins there is nothing to compare, and the check passes.
            if (_hv.Hochrechnungszins.HasValue)
            {
                // The allowed list depends on the main insurance, on whether the call comes
                // through the web service for this ConsumerId, and on the current user. The chosen
                // Hochrechnungszins must equal one entry's key.
                if ((from item in BT_WertsteigerungInfo.Liste(_hv, WebService_JN(ConsumerId), AktuellerBenutzer) where item.Schluessel == _hv.Hochrechnungszins select item).Count() <= 0)
                {
                    MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Wertsteigerung ist nicht erlaubt."));

                    return false;
                }
            }

            return true;
        }

        //-- ENDE: Prüfung PruefeWertsteigerung ----------

        //-- ANFANG: Prüfung PruefeGarantierteRentensteigerung ----------

        /// <summary>
        /// Prüfung Garantierte Rentensteigerung
        /// </summary>
        /// <param name="_produkt">BT_LebenProdukt - Produkt / Steuerdaten</param>
        /// <returns>bool - ostatus</returns>
        public bool PruefeGarantierteRentensteigerung(BT_Produkt _produkt)
        {
            // Without a main insurance the method returns false and adds no message.
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            if (null == hv)
            {
                return false;
            }

            // Only tariffs that do not allow a guaranteed pension increase are checked further.
            // Either the product attribute or the main insurance's own flag is enough to trigger
            // the error.
            if (!RentensteigerungErlaubt(_produkt))
            {
                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.IdGarantierteRentensteigerung)
                    || hv.HatGarantierteRentensteigerung()
                    )
                {
                    MeldungHinzufuegen(
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                        "Garantierte Rentensteigerung ist bei diesem Tarif nicht erlaubt.")
                        );

                    return false;
                }
            }

            return true;
        }

        //-- ENDE: Prüfung PruefeGarantierteRentensteigerung ----------

        //-- ANFANG: Prüfung PruefeZertifizierung ----------

        /// <summary>
        /// Methode gibt die Zertifizierungsnummer des Produktes als String zurück
        /// Diese wird für die Prüfung der Zertfizierung benötigt -> PruefeZertifizierung(BT_Produkt _prod)
        /// </summary>
        /// <param name="_prod">Steuerdaten Produkt</param>
        /// <returns>Zertifizierungsnummer als String</returns>
        public string Zertifizierungsnummer(BT_Produkt _prod)
        {
            // Missing input yields readable placeholder texts instead of a number.
            // PruefeZertifizierung does not accept these texts.
            if (null == _prod)
            {
                return "Kein Produkt";
            }

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            if (null == hv)
            {
                return "Keine HV";
            }

            // For a Basisrente the result depends, in this order, on the Vorteils-, InvestGarant-
            // and fund-linked flags and on the IstPritanix/IstLordatra checks.
            if (hv.IstBasisRente())
            {
                if (hv.IstVorteilsRente())
                {
                    if (_prod.IstLordatra())
                    {
                        return "005858";
                    }
                    return "005859";
                }
                else if (hv.IstInvestGarant())
                {
                    return "005716";
                }
                else if (hv.IstFondsgebunden())
                {
                    // A fund-linked Basisrente for which neither IstPritanix nor IstLordatra is
                    // true leaves this chain and ends at the final "004841".
                    if (_prod.IstPritanix())
                    {
                        if (hv.IstDoppelInvestSofortRente())
                        {
                            return "004553";
                        }
                        return "004555";
                    }
                    else if (_prod.IstLordatra())
                    {
                        if (hv.IstDoppelInvestSofortRente())
                        {
                            return "004548";
                        }
                        return "004816";
                    }
                }
                else if (_prod.IstPritanix())
                {
                    if (hv.IstSofortbeginnendeRente())
                    {
                        return "004819";
                    }
                    return "004867";
                }
                // Example: a Basisrente that is not Vorteils-, InvestGarant- or fund-linked, and
                // for which IstPritanix is false, returns "004841".
                return "004841";
            }

            // A Zulagenrente with no matching combination does not return here. For example, a
            // Lordatra product that is neither fund-linked nor conventional falls through to the
            // checks below.
            if (hv.IstZulagenRente())
            {
                if (hv.HatPflegeoption())
                {
                    if (_prod.IstLordatra())
                    {
                        return "005757";
                    }
                    return "005758";
                }
                else if (hv.IstInvestGarant())
                {
                    return "005725";
                }
                else if (_prod.IstPritanix())
                {
                    if (hv.IstFondsgebunden())
                    {
                        return "005186";
                    }
                    else if (hv.IstKonventionell())
                    {
                        return "005187";
                    }
                }
                else if (_prod.IstLordatra())
                {
                    if (hv.IstFondsgebunden())
                    {
                        return "005185";
                    }
                    else if (hv.IstKonventionell())
                    {
                        return "005184";
                    }
                }
            }
            // Products without a number reach one of two explanatory texts: first the case where
            // the product is neither fund-linked nor conventional, otherwise the fallback about
            // the company.
            if (!hv.IstFondsgebunden() && !hv.IstKonventionell())
            {
                return "Produkt weder Fonds noch Konventionell";
            }

            return "Gesellschaft weder PRITANIX noch LORDATRA";
        }

        /// <summary>
        /// Prüfung Zertifizierung, prüft ob das Produkt zertifiziert ist
        /// Je nach Produktart wird unterschiedlich geprüft
        /// </summary>
        /// <param name="_prod">BT_LebenProdukt</param>
        /// <returns>ostatus</returns>
        public bool PruefeZertifizierung(BT_Produkt _prod)
        {
            // Zulagen- and Basisrente products, judged at product level, pass before any number is
            // computed.
            if (_prod.IstZulagenRente())
            {
                return true;
            }

            if (_prod.IstBasisRente())
            {
                return true;
            }

            string Zert = Zertifizierungsnummer(_prod);
            // Only these four numbers are accepted. Example: a fund-linked Basisrente main
            // insurance for which IstPritanix is true, without DoppelInvestSofortRente, yields
            // "004555" and passes. Any other number, or any explanatory text, returns false.
            if (Zert == "004555" || Zert == "004867" || Zert == "005184" || Zert == "005185") { return true; }

            return false;
        }

        //-- ENDE: Prüfung PruefeZertifizierung ----------

        /// <summary>
        /// Prüfung der Beruflichen Stellung
        /// </summary>
        /// <param name="_produkt">BT_Produkt</param>
        /// <param name="_person">BT_Person</param>
        /// <returns></returns>
        public bool PruefeBeruflicheStellung(BT_Produkt _produkt, BT_Person _person)
        {
            // Missing product, person or main insurance counts as valid.
            if (_produkt == null)
            {
                return true;
            }

            if (_person == null)
            {
                return true;
            }

            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            if (hv == null)
            {
                return true;
            }

            if (!hv.IstVersichertePerson(_person))
            {
                hv.IstMitVersichertePerson(_person);
            }

            _person.IstSelbststaendig();

            foreach (BT_ArbeitskraftAbsicherung absicherung in _produkt.GetArbeitskraftAbsicherungen(_person))
            {
            }
            
            // Every path of this method returns true, and no message is added.
            return true;
        }

        /// <summary>
        /// Prüft ob die Portfolioauswahl des Produktes für den Konsumenten zugelassen ist.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <param name="_hv">Hauptversicherung</param>
        /// <param name="_aktuellerBenutzer">Aktueller Benutzer</param>
        private void PruefePortfolio(BT_Produkt _lebenProdukt, BT_Elementarprodukt _hv, IBT_Benutzer _aktuellerBenutzer)
        {
            // Alle Portfolios (Basis und Premium) holen. Ist die Depotnummer in der Depotliste, dann die Portfolioauswahl des Depots erlaubt.
            BT_FondsInfo info = new BT_FondsInfo(_lebenProdukt, _aktuellerBenutzer);
            // The four portfolio lists are fetched for LebenElementarProduktHV and
            // AktuellerBenutzer, not for the _hv and _aktuellerBenutzer parameters. BT_FondsInfo
            // itself is built from the parameters.
            List<BT_AuswahlEintrag<int?>> depotwahlPremiumBasis = info.FondsAuswahl(LebenElementarProduktHV, BT_ST_Portfolioart.Basis_Premium, AktuellerBenutzer);
            List<BT_AuswahlEintrag<int?>> depotwahlPremiumNetBasis = info.FondsAuswahl(LebenElementarProduktHV, BT_ST_Portfolioart.Basis_Premium_Net, AktuellerBenutzer);
            List<BT_AuswahlEintrag<int?>> depotwahlPremiumFair = info.FondsAuswahl(LebenElementarProduktHV, BT_ST_Portfolioart.Fair_Premium, AktuellerBenutzer);
            List<BT_AuswahlEintrag<int?>> depotwahlVL = info.FondsAuswahl(LebenElementarProduktHV, BT_ST_Portfolioart.VL, AktuellerBenutzer);

            // The four lists are joined into one, so a depot number found in any of them counts as
            // allowed.
            List<BT_AuswahlEintrag<int?>> alleDepots =
                depotwahlPremiumBasis.Concat(depotwahlPremiumNetBasis).Concat(depotwahlPremiumFair).Concat(depotwahlVL).ToList();

            // A depot is also allowed when it appears in the user's own depot list, even if it is
            // missing from all four lists.
            List<IBT_Depot> benutzerDepots = _aktuellerBenutzer.Depots;

            // Without portfolios on the main insurance, no message is added.
            if (_hv.FondsPortfolio != null)
            {
                foreach (BT_FondsPortfolio portfolio in _hv.FondsPortfolio)
                {
                    int? depotnummer = portfolio.Depotnummer;

                    if (depotnummer != null)
                    {
                        // When a ConsumerId is set, one of these depot numbers ends the whole
                        // method. Portfolios after it in the list are not checked.
                        if (ConsumerId != null &&
                            (depotnummer == 974 ||
                             depotnummer == 980 ||
                             depotnummer == 900016 ||
                             depotnummer == 999999)) { return; }

                        BT_AuswahlEintrag<int?> depotInListe = alleDepots.Find(x => x.Schluessel == depotnummer);
                        IBT_Depot depotInBerechtigung = benutzerDepots.Find(x => x.Depotnummer == depotnummer);

                        // An error is reported only when the depot number is missing from both the
                        // combined list and the user's depots.
                        if (depotInListe == null &&
                            depotInBerechtigung == null)
                        {
                            // The message shows the portfolio's Wert text. For "Individuell" it
                            // uses the portfolio's own Bezeichnung, if one is set.
                            string portfolioStr = "";

                            if (portfolio.Portfoliobezeichnung != null)
                            {
                                portfolioStr = portfolio.Portfoliobezeichnung.Wert.ToString();

                                if (portfolioStr == "Individuell")
                                {
                                    if (portfolio.Bezeichnung != null)
                                    {
                                        portfolioStr = portfolio.Bezeichnung;
                                    }
                                }
                            }
                            else
                            {
                                // Example: a portfolio without Portfoliobezeichnung and depot
                                // number 123 produces the message "Die Anlage 'Depot Nr. 123' ist
                                // nicht erlaubt."
                                portfolioStr = "Depot Nr. " + depotnummer;
                            }

                            MeldungHinzufuegen(BT_MeldungsFactory.Instance.GetBT_Meldung(
                              BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                              String.Format("Die Anlage '{0}' ist nicht erlaubt.", portfolioStr)
                            ));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prüft den Stufenwert der Hauptversicherung.
        /// </summary>
        /// <param name="_lebenprodukt">Produkt</param>
        private void PruefeStufe(BT_Produkt _lebenprodukt)
        {
            // The Tarifstufe can only be non-null when a main insurance exists. This keeps the
            // last branch, which uses hv, reachable only with a main insurance.
            int? stufe = null;
            BT_Elementarprodukt hv = _lebenprodukt.GetHauptVersicherung();
            if (hv != null)
            {
                stufe = hv.Tarifstufe;
            }

            BT_StufeHV stufeInfo = new BT_StufeHV(_lebenprodukt);
            // BT_StufeHV decides whether this product needs a Tarifstufe. The three cases below
            // are: missing but needed, set and needed, and set but not needed.
            bool stufeNoetig = stufeInfo.IstStufeNoetig();

            //Verbot-Stufe
            if (stufe == null)
            {
                if (stufeNoetig)
                {
                    MeldungHinzufuegen(
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Tarifstufe ist nicht belegt")
                    );
                }
            }
            else if (stufeNoetig)
            {
                // A Tarifstufe that is needed and set must also be allowed by the product's rules.
                if (!stufeInfo.IstGewaehlteStufeErlaubt(stufe.Value))
                {
                    MeldungHinzufuegen(
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, "Tarifstufe ist nicht gültig")
                    );
                }
            }
            else
            {
                // A Tarifstufe that is not needed is removed from the main insurance, which
                // changes the product data, unless IstNES is true. Example: a Tarifstufe of 2 on a
                // tariff without Tarifstufe becomes null.
                if (!hv.IstNES())
                {
                    hv.Tarifstufe = null;
                }
            }
        }

        /// <summary>
        /// Prüft die Überschussverwendung der Hauptversicherung.
        /// </summary>
        /// <param name="_produkt">Produkt</param>
        private void PruefeHvUeberschuss(BT_Produkt _produkt, BT_TAA _taa, bool _istSerienangebot, bool _istRentenkompass, BT_AnalysePartnerDaten _analysepartnerdaten)
        {
            bool ueberschussNoetig = false;

            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            if (hv == null)
            {
                // Without a main insurance there is nothing to check, and no message is added.
                return;
            }

            // The usage info takes user, partner list, module, series offer, Rentenkompass and
            // analysis partner data. Every error below uses its Meldung text.
            BT_UeberschussverwendungHV ueberschussInfo = new BT_UeberschussverwendungHV(_produkt,
                AktuellerBenutzer, PartnerListe, GetModul(_taa), _istSerienangebot, _istRentenkompass, _analysepartnerdaten);

            // When surplus use before payout is not needed, a set value is neither checked nor
            // cleared.
            ueberschussNoetig = ueberschussInfo.IstUeberschussverwendungVorLeistungNoetig();

            //Überschuss vor
            if (hv.UeberschussverwendungVorLeistung == null)
            {
                if (ueberschussNoetig)
                {
                    MeldungHinzufuegen(
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, ueberschussInfo.Meldung)
                    );
                }
            }
            else
            {
                // A value that is set is only checked against the allowed options when
                // BT_UeberschussverwendungHV says it is needed.
                if (ueberschussNoetig)
                {
                    if (!ueberschussInfo.IstGewaehlteUeberschussverwendungVorLeistungErlaubt())
                    {
                        MeldungHinzufuegen(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, ueberschussInfo.Meldung)
                        );
                    }
                }
            }

            // The phase after payout is checked on its own with the same flag variable, so one
            // call can add up to two messages, both with ueberschussInfo.Meldung.
            ueberschussNoetig = ueberschussInfo.IstUeberschussverwendungNachLeistungNoetig();

            //Überschuss nach
            if (hv.UeberschussverwendungNachLeistung == null)
            {
                if (ueberschussNoetig)
                {
                    MeldungHinzufuegen(
                        BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, ueberschussInfo.Meldung)
                    );
                }
            }
            else
            {
                if (ueberschussNoetig)
                {
                    if (!ueberschussInfo.IstGewaehlteUeberschussverwendungNachLeistungErlaubt())
                    {
                        MeldungHinzufuegen(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, ueberschussInfo.Meldung)
                        );
                    }
                }
            }


        }

        /// <summary>
        /// Berufsbezeichnung Kind prüfen - schon ab 8 Jahren ist Schüler als Beruf nicht mehr zulässig
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static IBT_Meldung PruefeBerufsbezeichnungKind(BT_Person _person, BT_Verkaufsprodukt _verkaufsprodukt)
        {
            // Berufsbezeichnung Kind prüfen - schon ab 8 Jahren ist Schüler als Beruf nicht mehr zulässig
            if (_person != null)
            {
                // Without a birth date, missing sales product or no life products, no message is
                // returned.
                if (_person.Geburtsdatum_DateTime.HasValue)
                {
                    if (_verkaufsprodukt != null)
                    {
                        List<BT_Produkt> produkte = _verkaufsprodukt.GetLebenProdukte();
                        if (produkte != null && produkte.Count > 0)
                        {
                            // Only the first life product is used to work out the entry age.
                            BT_Produkt produkt = produkte.FirstOrDefault();

                            if (produkt != null)
                            {
                                // The entry age comes from BT_EintrittsalterHV for that product
                                // and person, not directly from the birth date.
                                int optimalAlter = BT_EintrittsalterHV.Eintrittsalter(produkt, _person);

                                // An entry age above 7 together with the child occupation gives
                                // the error. Example: an entry age of 8 with BerufKind returns the
                                // error, while 7 returns null.
                                if (optimalAlter > 7 && _person.GetBeruf() == BT_PersonBeruf.BerufKind)
                                {
                                    return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, Resources.FehlerBerufsbezeichnungKind);
                                }
                            }
                        }
                    }
                }
            }

            // Null means no objection. The caller decides what to do with a returned message,
            // because this method does not add it itself.
            return null;
        }
        #endregion
    }
}
