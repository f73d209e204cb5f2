/*
 * Computes a life-insurance offer on the partial class BT_Leben and returns the messages collected
 * in Meldungen. RechneAngebot sends bAV allowance pensions called from a Bestandsaktion to
 * RechneAngebotMitZulagen. For other bAV products it first turns a euro survivor benefit into a
 * percentage of the guaranteed pension, then runs AktionenVorRechnung, the optional KV service
 * calculation and AufrufRechnung. Any error message added along the way ends the run early.
 * RechneAngebotMitZulagen calculates, computes allowances, recalculates, and then merges in
 * first-run messages that the second run did not replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.Leben
{
    /// <summary>
    /// Implementierung von BT_LebenBasis.
    /// </summary>
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        /// <summary>
        /// Only acts on BT_ArbeitskraftAbsicherung, copying BuzcMaxEndalter from the occupation
        /// criteria; with no occupation or no criteria found, MaxEndalter is left unchanged.
        /// </summary>
        private void SetBuzcMaxEndalter(DM.Bipro.Leben.BT_Elementarprodukt _ep, DM.Bipro.Partner.BT_Person _person)
        {
            if (_ep is BT_ArbeitskraftAbsicherung)
            {
                var beruf = _person.GetBeruf();
                if (string.IsNullOrWhiteSpace(beruf))
                    return;

                var kriterium = BT_LebenBerufe.GetBerufkriterien(beruf);
                if (kriterium == null)
                    return;

                (_ep as BT_ArbeitskraftAbsicherung).MaxEndalter = kriterium.BuzcMaxEndalter;
            }
        }
        /// <summary>
        /// Die zentrale Methode im AVV für die Angebotsrechnung der Lebensversicherung.
        /// Bei der Rechnungsermittlung wird die Datenstruktur angereichert bzw. neue Daten werden angelegt.
        /// Zum Abschluss steht ein erweiterter Datensatz wieder zur Verfügung
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IBT_Meldung> RechneAngebot()
        {
            // Used both as the factor that turns the survivor/pension ratio into percent and as
            // the upper cap of that percentage.
            int maxVal = 100;
            try //Das äussere Try-Catch dient als alles abfangender Absturzschutz
            {
                // Allowance pensions from a Bestandsaktion take the separate path; the net course
                // is emptied before that path rebuilds or recalculates it.
                if (AufrufAusBestandsaktion && LebenProdukt.IstZulagenRente())
                {
                    AnalyseDaten.NettoVerlauf.Clear();
                    return RechneAngebotMitZulagen();
                }

                BT_Produkt prod = LebenProdukt;
                BT_Rente renteProdukt = null;
                // Reset on every call so an euro value from an earlier call is not reused; it
                // keeps the original euro amount once VorgabeArt is switched to Prozentsatz below.
                hinterbliebenenEuro = null;
                if (prod.IstBav())
                {
                    renteProdukt = prod.GetHauptVersicherung() as BT_Rente;
                    if (renteProdukt != null && renteProdukt.Hinterbliebenenversorgung != null && renteProdukt.Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Euro)
                    {
                        hinterbliebenenEuro = renteProdukt.Hinterbliebenenversorgung.VorgabeWert;
                        renteProdukt.Hinterbliebenenversorgung.VorgabeArt = BT_ST_VorgabeArt.Prozentsatz;
                        decimal? wert;

                        // The guaranteed pension with single payout is the reference for the
                        // percentage; a daily-payout entry is the fallback lookup.
                        var vsoplRenteprodukt = renteProdukt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente &&
                                              x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);
                        if (vsoplRenteprodukt == null)
                        {
                            //Versuch die alte einstellung auszulesen.
                            vsoplRenteprodukt = renteProdukt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente &&
                                              x.Auszahlungsweise == BT_ST_Zahlungsweise.Taeglich);
                        }

                        // Fehler: VersicherungssummeOderLeistung nicht definiert
                        if (vsoplRenteprodukt == null)
                        {
                            // VorgabeArt has already been switched to Prozentsatz at this point,
                            // while VorgabeWert still holds the euro amount.
                            Meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, "Prozentsatz der Hinterbliebenenrente kann nicht berechnet werden."));
                            return Meldungen;
                        }
                        else
                        {
                            // Example: survivor benefit 600 and guaranteed pension 1000 give
                            // 600/1000*100 = 60 percent; a null VorgabeWert yields a null wert.
                            wert = (renteProdukt.Hinterbliebenenversorgung.VorgabeWert/vsoplRenteprodukt.Wert)*maxVal;

                            // Caps the percentage, e.g. 1200 against 1000 gives 120, stored as
                            // 100.
                            if (wert != null && wert > maxVal)
                                wert = maxVal;

                            renteProdukt.Hinterbliebenenversorgung.VorgabeWert = wert;

                            // Only web service consumers of an order or offer request get the
                            // technical key hblSt.
                            if (((DatenGetOrder != null && WebService_JN(DatenGetOrder.Request.ConsumerID)) ||
                                (DatenGetOffer != null && WebService_JN(DatenGetOffer.Request.ConsumerID))))
                            {
                                if (wert.HasValue)
                                {
                                    // Subtracting 0.005 before rounding to two places rounds down
                                    // in most cases, e.g. 33.3333 becomes 33.3283 and then 33.33,
                                    // and 60.456 becomes 60.45; VorgabeWert above keeps the
                                    // unrounded value.
                                    wert = Math.Round(wert.Value - (decimal)0.005, 2);
                                }
                                // A null wert is written as an empty string.
                                TechnischeDaten.SetzeWertZuSchluessel("hblSt", wert.ToString());
                            }
                        }
                    }
                }

                // Allgemeine vorbereitende Handlungen, bevor die Rechnung losgeht
                AktionenVorRechnung();

                // wenn Fehler auftreten, dann die Fehlermeldungen in das Ausgabebiprodokument stellen und zurück
                if (HatFehlerInMeldungen())
                    return Meldungen;

                // bei KV die Rechnung für den Dienstleister machen und die Produkt-Einstellungen KV für den Echtbeitrag speichern
                if (TAA.HatKrankenVersicherung())
                {
                    // Errors from the KV service stop the offer before the main calculation runs.
                    BerechneKvUeberService();

                    if (HatFehlerInMeldungen())
                        return Meldungen;
                }

                // Aufruf der Rechenfunktionen für die Angebotsrechnung
                return AufrufRechnung(false);
            }
            catch (Exception ex)
            {
                // eigentlich müsste die Meldung im Catch-Block aus den Meldungen der betroffenen Methode abgerufen werden, bei der die Exception geworfen wurde.
                // dann gehen aber aktuell bei BT_LebenBasis.AktionenVorAngebotsRechnung() ggf. hinzugefügte Meldungen verloren.
                var meldung = FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.ProzesseFachlichUndTechnisch, ex);
                // Skips the message if one with the same text was already added, e.g. by
                // AktionenVorRechnung before the exception.
                if (!Meldungen.Exists(_meld => _meld.Text == meldung.Text))
                    Meldungen.Add(meldung);
            }
            
            return Meldungen;
        }

        /// <summary>
        /// Die Angebotsrechnung wird aufgerufen, wenn Versorgungszulagen mit einbezogen werden sollen (bAV).
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IBT_Meldung> RechneAngebotMitZulagen()
        {
            // Here errors are checked through FehlerMeldungen rather than HatFehlerInMeldungen.
            AktionenVorRechnung();
            if ((FehlerMeldungen != null) && (FehlerMeldungen.Count() > 0))
            {
                return FehlerMeldungen;
            }

            IEnumerable<IBT_Meldung> meldungenErsteBerechnung = new List<IBT_Meldung>();
            // When the net contribution course can be filled automatically, no first calculation
            // runs, so the error list stays empty and the allowance step always follows.
            if (AutoNettoBeitragMoeglich(LebenProdukt))
            {
                BelegeNettoBeitragsVerlauf(LebenProdukt);
            }
            else
            {
                meldungenErsteBerechnung = AufrufRechnung(false);
            }
            if (!meldungenErsteBerechnung.Any(_meldung => _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler))
            {
                BT_ZulagenRechner rechner = new BT_ZulagenRechner(TAA);
                // Allowances are computed from the first result and feed the second
                // AufrufRechnung.
                rechner.BerechneZulagenOhnePartner(LebenProdukt);

                // Snapshot of the first run's messages, taken before the recalculation changes
                // Meldungen.
                List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
                if (this.Meldungen != null && Meldungen.Count > 0)
                {
                    meldungen.AddRange(this.Meldungen);
                }

                // The second run's messages are read from Meldungen rather than from the return
                // value.
                AufrufRechnung(false);

                if (IstSteuerlicheBetrachtungGewuenscht)
                {
                    // Adds the tax view of the retirement benefit for the product, only when
                    // requested.
                    BerechneVersorgung(LebenProdukt.ID, BT_ST_Versorgungsart.Alter, true);
                }

                //Meldungen hinzufügen, alle meldungen der ersten Berechnung die durch die neuen nicht überschrieben wurden
                if (meldungen.Count > 0 && Meldungen != null)
                {
                    foreach (IBT_Meldung meldungErsteBerechnung in meldungen)
                    {
                        // First-run messages are kept only if no current message shares their
                        // TechnischeId, so the second run's version wins.
                        if (meldungErsteBerechnung != null && !Meldungen.Any(meldung => meldung.TechnischeId == meldungErsteBerechnung.TechnischeId))
                        {
                            Meldungen.Add(meldungErsteBerechnung);
                        }
                    }
                }
            }
            // Also reached when the first calculation reported errors, in which case Meldungen
            // holds the first run's messages.
            return Meldungen;
        }
    }
}
