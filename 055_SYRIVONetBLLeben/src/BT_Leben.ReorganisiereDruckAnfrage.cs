/*
 * Rebuilds the list of document requests in Daten.Dokumentanforderung for an offer or for a
 * conclusion, based on the output scope recorded in Daten. Both methods take the same path. They
 * pick the product, read the scope, and compare its Schluessel against the known scopes. For each
 * fixed scope they empty the list and let a Setze method fill it again. For the Individuell scope
 * the user's list is kept, and notice pages are only set again for products that already have
 * BiPRO notice-page requests. Any exception is logged and swallowed, so callers get no error back.
 */
using System;
using SYRIVO.Net.BL.Basis;
using System.ServiceModel;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.LebenBasis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.Leben
{
	public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
	{
		#region IBT_BiproLebenWebservice Members

        /// <summary>
        /// Reorganisiert die Druckanfragen für das Angebot (hauptsächlich für das OfflineToolOnline)
        /// </summary>
        public void ReorganisiereDruckAnfrageFuerAngebot()
        {
            // Errors thrown by any of the Setze methods are also caught here. Dokumentanforderung
            // may already have been cleared when that happens, so the list can be left empty or
            // half rebuilt.
            try
            {
                // With IstBUkompass the compass product stands in for the life product in every
                // check and setter below.
                BT_Produkt produktLeben = this.IstBUkompass ? this.KompassProdukt : this.LebenProdukt;
                // Holds null whenever IstBUkompass is set, so only the non-compass case can have a
                // second product for notice pages.
                BT_Produkt produktMitZweiterHV = this.IstBUkompass ? null : base.LebenProduktMitZweiterHV;
                // A null result means no known scope could be read from Daten, and the existing
                // requests are then left exactly as they are.
                BT_UmfangDerAusgabeReiterAusgabe umfangDerAusgabe = BT_UmfangDerAusgabeReiterAusgabe.Create(this.Daten);
                if (umfangDerAusgabe != null)
                {
                    // Scopes are matched by their Schluessel value, not by instance, so a freshly
                    // created scope object still matches the static ones.
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel)
                    {
                        // The list is emptied first so that the setter builds from nothing.
                        // Without this, the old requests would stay next to the newly added ones.
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeKurzausgabeFuerAngebot(this.TAA);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeAusfuehrlichesAngebot(this.TAA);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        // Unlike the other fixed scopes, this setter is given the selected product
                        // rather than TAA.
                        this.SetzeVerbraucherinformationenGesamt(produktLeben);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        // Takes no arguments and works from the state already held by this object.
                        this.SetzeAusgabeVollstaendigGemaessVVGFuerAngebot();
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeDruckausgabeAntragAusfertigungFuerEvrador(produktLeben, false, true, true);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntrag.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(this.TAA);
                    }
                    else if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeAusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen(this.TAA);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                    {
                        //Hinweisseiten
                        if (base.IstHinweisseitenZumAntragErlaubt(produktLeben, this.Antrag))
                        {
                            // Prüfung, ob der Produktgeber die KEMA zwischenzeitlich wegtziehen ließ!
                            if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktLeben.ID)))
                            {
                                // This is reached when any request for produktLeben with source
                                // BiPRO has a DokumentID starting with "hw". For example, a BiPRO
                                // request for that product with DokumentID ["hw1"] matches here.
                                this.SetzeHinweisseiten(this.Antrag, true, produktLeben);
                            }
                            else if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => Enum.GetNames(typeof(BT_Hinweisseite)).Contains(_str) && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktLeben.ID)))
                            {
                                // This second test matches DokumentIDs that exactly equal a
                                // BT_Hinweisseite name. Because it sits in an else-if,
                                // SetzeHinweisseiten runs at most once for produktLeben even when
                                // both tests would match.
                                this.SetzeHinweisseiten(this.Antrag, true, produktLeben);
                            }
                        }
                        // This check runs on its own after the first block, so both products can
                        // get notice pages in the same call.
                        if (this.IstZweiteHinweisseiteErlaubt(produktLeben, produktMitZweiterHV, this.Antrag))
                        {
                            // Prüfung, ob der Produktgeber die KEMA zwischenzeitlich wegtziehen ließ!
                            if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktMitZweiterHV.ID)))
                            {
                                // Both tests here match on produktMitZweiterHV.ID. The pages for
                                // produktMitZweiterHV are only added when notice pages were
                                // requested for that second product.
                                this.SetzeHinweisseiten(this.Antrag, true, produktMitZweiterHV);
                            }
                            else if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => Enum.GetNames(typeof(BT_Hinweisseite)).Contains(_str) && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktMitZweiterHV.ID)))
                            {
                                // As for the first product, the else-if keeps this to a single
                                // SetzeHinweisseiten call for the second product.
                                this.SetzeHinweisseiten(this.Antrag, true, produktMitZweiterHV);
                            }
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                // Only the log entry records the failure, and the method returns normally.
                Log4BT.Fehler(BT_LogBereich.BL, _e);
            }
        }


        /// <summary>
        /// Reorganisiert die Druckanfragen für den Abschluss (hauptsächlich für das OfflineToolOnline)
        /// </summary>
        public void ReorganisiereDruckAnfrageFuerAbschluss()
        {
            // Follows the same steps as ReorganisiereDruckAnfrageFuerAngebot. Only the way the
            // scope is read differs.
            try
            {
                BT_Produkt produktLeben = this.IstBUkompass ? this.KompassProdukt : this.LebenProdukt;
                BT_Produkt produktMitZweiterHV = this.IstBUkompass ? null : base.LebenProduktMitZweiterHV;
                // CreateAbschluss reads the scope for the conclusion from Daten. A null result
                // again leaves Dokumentanforderung untouched.
                BT_UmfangDerAusgabeReiterAusgabe umfangDerAusgabe = BT_UmfangDerAusgabeReiterAusgabe.CreateAbschluss(this.Daten);
                if (umfangDerAusgabe != null)
                {
                    // Each fixed scope calls the same setter with the same arguments as the offer
                    // method, including the setters whose names refer to the offer.
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel)
                    {
                        // The list is cleared before every fixed-scope setter, so no earlier
                        // requests survive a change of scope.
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeKurzausgabeFuerAngebot(this.TAA);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeAusfuehrlichesAngebot(this.TAA);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.VerbraucherinformationenGemaessVVG.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeVerbraucherinformationenGesamt(produktLeben);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusgabeVollstaendigGemaessVVG.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeVollstaendigGemaessVVGFuerAngebot();
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeDruckausgabeAntragAusfertigungFuerEvrador(produktLeben, false, true, true);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntrag.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(this.TAA);
                    }
                    else if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel)
                    {
                        this.Daten.Dokumentanforderung.Clear();
                        this.SetzeAusgabeAusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen(this.TAA);
                    }
                    else
                    if (umfangDerAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                    {
                        //Hinweisseiten
                        if (base.IstHinweisseitenZumAntragErlaubt(produktLeben, this.Antrag))
                        {
                            // Prüfung, ob der Produktgeber die KEMA zwischenzeitlich wegtziehen ließ!
                            if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktLeben.ID)))
                            {
                                // Same rule as for the offer: at least one BiPRO request for
                                // produktLeben has a DokumentID beginning with "hw".
                                this.SetzeHinweisseiten(this.Antrag, true, produktLeben);
                            }
                            else if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => Enum.GetNames(typeof(BT_Hinweisseite)).Contains(_str) && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktLeben.ID)))
                            {
                                // This is the exact-name fallback against the BT_Hinweisseite
                                // names. It is only tried when no "hw" prefix matched.
                                this.SetzeHinweisseiten(this.Antrag, true, produktLeben);
                            }
                        }
                        // produktMitZweiterHV is passed here even when it is null, and
                        // IstZweiteHinweisseiteErlaubt decides whether the block runs.
                        if (this.IstZweiteHinweisseiteErlaubt(produktLeben, produktMitZweiterHV, this.Antrag))
                        {
                            // Prüfung, ob der Produktgeber die KEMA zwischenzeitlich wegtziehen ließ!
                            if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => _str.StartsWith("hw") && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktMitZweiterHV.ID)))
                            {
                                // Matches on produktMitZweiterHV.ID, as in the offer, so the second
                                // product's pages depend on its own existing requests.
                                this.SetzeHinweisseiten(this.Antrag, true, produktMitZweiterHV);
                            }
                            else if (this.Daten.Dokumentanforderung.Any(_docanf => _docanf.DokumentID.Any(_str => Enum.GetNames(typeof(BT_Hinweisseite)).Contains(_str) && _docanf.Dokumentquelle == BT_ST_Dokumentquelle.BiPRO)
                                                                        && _docanf.ProduktID.Equals(produktMitZweiterHV.ID)))
                            {
                                // This is reached only when the BT_Hinweisseite name test matches
                                // for the second product and the "hw" prefix test did not.
                                this.SetzeHinweisseiten(this.Antrag, true, produktMitZweiterHV);
                            }
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                // The exception ends here after logging, as in the offer method.
                Log4BT.Fehler(BT_LogBereich.BL, _e);
            }            
        }

		#endregion
	}
}
