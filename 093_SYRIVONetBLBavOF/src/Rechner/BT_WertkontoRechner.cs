/*
 * Builds the screen output for a value account (Wertkonto) offer: it runs the offer calculation,
 * checks the planned withdrawals, and then either returns only messages or a list of output rows
 * with the messages. The method keeps a copy of the BAV product taken before the calculation and
 * compares the withdrawal dates against it. Before any rows are built, the shared Meldungen list
 * is filled with the calculation messages and the checks' errors and hints. Every exit except the
 * skip path puts that pre-calculation copy back into VerkaufsProdukt.Produkt[0] and gives it the
 * Verlauf of the calculated product. The sabbatical and early-retirement net figures come from
 * CalcNetto runs on the insured person's income list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Dauer = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer;
using static SYRIVO.Net.BL.BasisOF.BT_BasisOF;

/// <summary>
/// <para>Projekt: nBetrAV</para>
/// <para>Zweck: Berechnet BAV-Wertkonto</para>
/// </summary>

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Rechner für das Wertkonto
    /// </summary>
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        /// <summary>
        /// Baut aus den vorhandenen Daten die Bildschirmausgabe für das Wertkonto auf
        /// </summary>
        /// <param name="tabSchluessel"></param>
        /// <returns></returns>
        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string tabSchluessel)
        {
            // The whole body is wrapped so that any exception ends in the catch block, which turns
            // it into an error message and an empty output list instead of passing it to the
            // caller.
            try
            {
                //Sämtliche Berechnungen überspringen! (bereits erfolgt)
                if ( RechnenVermeiden )
                {
                    // This is the only exit that returns null for both tuple items rather than
                    // empty lists, so callers must handle nulls when RechnenVermeiden is set.
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, null);
                }

                // AktionenVorRechnung runs before RechneAngebot and AktionenNachRechnung after it;
                // BavProdukt() is read again between the two calls.
                AktionenVorRechnung();


                //erst mal leeren
                Meldungen.Clear();


                //Gibt es bereits Prozentberechung?
                bool prozentBerechnung = Wertkonto.GeplanteEntnahme.Any(x => x.Prozent.HasValue);



                //zur sicheren Seite aka. Absturz wegen defekter Objekte in der Session
                BT_Produkt sessionBavProdukt = BavProdukt().Clone() as BT_Produkt;


                // The calculation messages are materialised into a list so the text rewrite below
                // changes the same objects that are added to Meldungen later.
                List<IBT_Meldung> meldungenRechnung = RechneAngebot().ToList();
                // Only a message with exactly this internal crash text is reworded into a
                // user-facing hint to check the inputs; every other message keeps its text.
                meldungenRechnung.Where(x => x.Text == "Absturz in berechneMitKorrektur => Rechenmodul fehlerhaft").ToList().ForEach(x => x.Text = "Es konnte kein Angebot berechnet werden. Bitte überprüfen Sie Ihre Eingaben.");


                // Read after RechneAngebot, so myProdukt holds the calculated state, while
                // sessionBavProdukt holds what Clone returned before the calculation.
                BT_Produkt myProdukt = BavProdukt();
                // The main insurance is read only later, for its VorgabeRentenbeginn in the
                // additional payout section.
                BT_Elementarprodukt myElementarprodukt = myProdukt.GetHauptVersicherung();


                // Runs after myProdukt has been read, so it cannot change which product object the
                // rest of the method uses.
                AktionenNachRechnung();

                //Ergebnis:
                if ( meldungenRechnung != null && meldungenRechnung.Count > 0 )
                {
                    // Meldungen was cleared above, so after this line it holds only this run's
                    // calculation messages, followed by the checks below.
                    Meldungen.AddRange(meldungenRechnung);
                }

                //Entnahmen
                BT_GeplanteEntnahme startEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                // Each lookup takes the first entry of its kind; a second entry of the same ArtID
                // is ignored by every check and output row below.
                BT_GeplanteEntnahme ruhestandEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                // The Stoerfall entry is not part of the marginal-employment check below, but it
                // supplies the fallback date and the one-off payout section.
                BT_GeplanteEntnahme sonstigeEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);




                //Entsparung darf kein geringfügiges Arbeitsverhältnis ergeben
                DateTime beginn = myProdukt.Beginn_DateTime.Value;
                // The two flags record a withdrawal whose start and end fall on the same day; they
                // suppress the matching output sections further down.
                bool EntsparungArtInspFrei = false;
                bool EntsparungArtInRuhestand = false;

                // The limit for marginal employment is taken at the product start date as its own
                // monthly figure (unscaled) and is compared with each monthly withdrawal amount.
                decimal JAE = BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(beginn, BT_ST_Zahlungsweise.Monatlich_8);


                // Because && binds tighter than ||, this reads as (retirement entry with Betrag at
                // or below the limit) or (sabbatical entry with Betrag at or below the limit). A
                // null Betrag compares as false, so an entry without an amount does not trigger
                // the error.
                if (ruhestandEntnahme != null && ruhestandEntnahme.Betrag <= JAE
                    || startEntnahme != null && startEntnahme.Betrag <= JAE)
                {
                    // The limit is concatenated with its default decimal formatting, and the error
                    // alone is enough to send the method down the messages-only path at the Fehler
                    // check.
                    Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Die Höhe der Entsparung darf nicht niedriger als " + JAE + " Euro sein, damit kein geringfügiges Arbeitsverhältnis entsteht."));
                }


                //prüft ob die arbeitsfreie Zeit möglich ist
                if (startEntnahme != null
                    && startEntnahme.Zeitraum != null
                    && startEntnahme.Zeitraum.Bis_DateTime.HasValue)
                {
                    // A sabbatical that starts and ends on the same calendar day gives only a
                    // hint, not an error, but sets EntsparungArtInspFrei so the sabbatical rows
                    // are left out of the output.
                    if (startEntnahme.Zeitraum.Von_DateTime.HasValue
                        && startEntnahme.Zeitraum.Von_DateTime.Value.Date == startEntnahme.Zeitraum.Bis_DateTime.Value.Date)
                    {
                        Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Die Arbeitsfreie Zeit ist mit den erfassten Daten nicht möglich."));
                        EntsparungArtInspFrei = true;
                    }
                    else
                    {
                        // Looks up the sabbatical entry in the product copy taken before the
                        // calculation, to see whether its end date differs from the one in
                        // Wertkonto now.
                        BT_GeplanteEntnahme myStartEntnahme = sessionBavProdukt.BAV.Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);

                        if (myStartEntnahme != null
                            && myStartEntnahme.Zeitraum != null
                            && myStartEntnahme.Zeitraum.Bis_DateTime.HasValue)
                        {
                            // Only year and month are compared. For example, 30.06.2031 against
                            // 30.09.2031 gives the hint with the end date from Wertkonto, while
                            // 15.06.2031 against 30.06.2031 gives none.
                            if (startEntnahme.Zeitraum.Bis_DateTime.Value.Year != myStartEntnahme.Zeitraum.Bis_DateTime.Value.Year
                                || startEntnahme.Zeitraum.Bis_DateTime.Value.Month != myStartEntnahme.Zeitraum.Bis_DateTime.Value.Month)
                            {
                                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Die Arbeitsfreie Zeit ist nur bis zum " + startEntnahme.Zeitraum.Bis_DateTime.Value.Date + " möglich."));
                            }
                        }
                    }
                }


                // Set by the first date check that finds a usable withdrawal entry; later checks
                // run only while it is still false.
                bool entnahmeGeprueft = false;

                //prüfen, ob offensichtlich Beginn Wertkonto Entnahme > Ruhestandsbeginn ist
                if (prozentBerechnung == false)
                {
                    // This finds the same entry as ruhestandEntnahme, because both take the first
                    // VorzeitigerRuhestand entry.
                    BT_GeplanteEntnahme myBT_GeplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);

                    if (myBT_GeplanteEntnahme != null
                        && myBT_GeplanteEntnahme.Zeitraum != null)
                    {
                        // Differenz measures from the retirement withdrawal start to the product's
                        // Ablauf date; a span of 0 years and 0 months is treated as a start not
                        // before the pension begins.
                        BT_Dauer dauer = myBT_GeplanteEntnahme.Zeitraum.Von_DateTime.Differenz(myProdukt.Ablauf_DateTime);

                        // Example: start 01.03.2040 and Ablauf 01.03.2040 give 0 years and 0
                        // months and so the error. A null dauer gives no error.
                        if (dauer != null && dauer.LaufzeitJahre == 0 && dauer.LaufzeitMonate == 0)
                        {
                            Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Beginn der Entnahme muss vor dem Rentenbeginn liegen."));
                        }

                        // Set even when no error is found, so the Stoerfall check and the same-day
                        // retirement check are skipped whenever a retirement entry with a Zeitraum
                        // exists and no percentage withdrawal is present.
                        entnahmeGeprueft = true;
                    }
                }

                //prüfen ob offensichtlich Beginn Wertkonto Entnahme > Ruhestandsbeginn ist
                if (prozentBerechnung == false && entnahmeGeprueft == false)
                {
                    // Reached only when there is no retirement entry with a Zeitraum, or when
                    // percentages are in use, in which case the outer condition is false anyway.
                    BT_GeplanteEntnahme myBT_GeplanteEntnahme = Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);

                    if (myBT_GeplanteEntnahme != null
                        && myBT_GeplanteEntnahme.Zeitraum != null)
                    {
                        // The error is raised when the product's Ablauf date lies before the
                        // Stoerfall withdrawal's start date.
                        if (myProdukt.Ablauf_DateTime.liegtZeitlichVor(myBT_GeplanteEntnahme.Zeitraum.Von_DateTime) == true)
                        {
                            Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Beginn der Entnahme muss vor dem Rentenbeginn liegen."));
                        }

                        entnahmeGeprueft = true;
                    }
                }


                //EntsparungzumRuhestand!
                if (entnahmeGeprueft == false
                    && ruhestandEntnahme != null
                    && ruhestandEntnahme.Zeitraum != null
                    && ruhestandEntnahme.Zeitraum.Von_DateTime.HasValue
                    && ruhestandEntnahme.Zeitraum.Bis_DateTime.HasValue
                    && ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Date == ruhestandEntnahme.Zeitraum.Bis_DateTime.Value.Date)
                {
                    Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Ein vorgezogener Ruhestand ist mit den erfassten Daten nicht möglich."));

                    // Suppresses the early-retirement date hint below, the early-retirement salary
                    // row and the additional capital payout section.
                    EntsparungArtInRuhestand = true;
                }


                //Beginn des vorzeitigen Ruhestands mit dem Stand vor der Rechnung vergleichen
                if (EntsparungArtInRuhestand == false)
                {
                    if (ruhestandEntnahme != null
                        && ruhestandEntnahme.Zeitraum != null
                        && ruhestandEntnahme.Zeitraum.Von_DateTime.HasValue)
                    {
                        // Compares the retirement start in Wertkonto now with the same entry in
                        // the product copy taken before the calculation.
                        BT_GeplanteEntnahme myEntnahme = sessionBavProdukt.BAV.Wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);

                        if (myEntnahme != null
                            && myEntnahme.Zeitraum != null
                            && myEntnahme.Zeitraum.Von_DateTime.HasValue)
                        {
                            // Only year and month are compared. A differing month gives a hint
                            // naming the current start date and the age at that date from
                            // AlterBeiDatum.
                            if (ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Year != myEntnahme.Zeitraum.Von_DateTime.Value.Year
                                    || ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Month != myEntnahme.Zeitraum.Von_DateTime.Value.Month)
                            {
                                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
                                    String.Format("Vorzeitiger Ruhestand erst ab {0} im Alter von {1} möglich.",
                                        ruhestandEntnahme.Zeitraum.Von_Datum, AlterBeiDatum(ruhestandEntnahme.Zeitraum.Von_DateTime))));
                            }
                        }
                    }
                }

                // Any error, whether from the calculation or from the checks above, ends the run
                // with no output rows and only the messages.
                if (Meldungen.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler))
                {
                    //Ergebnis
                    VerkaufsProdukt.Produkt[0] = sessionBavProdukt;
                    // The restored pre-calculation product takes over the calculated Verlauf, so
                    // the history stays visible even though the other values revert.
                    sessionBavProdukt.Verlauf = myProdukt.Verlauf;

                    //eigentliche Ausgabe für nicht berechenbar:
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(),
                        MeldungInEfi(Meldungen));
                }

                else
                {
                    //Ausgabe
                    List<BT_AusgabeObjekt> ausgabeListe = new List<BT_AusgabeObjekt>();
                    // Employee and employer contributions are summed into totalEigenbeitrag, and a
                    // null counts as 0. For example, 150 and 100 give 250, while 150 and null give
                    // 150.
                    decimal? totalEinzahlungArbeitnehmer = EinzahlungArbeitnehmer;
                    decimal? totalEinzahlungArbeitgeber = EinzahlungArbeitgeber;
                    decimal totalEigenbeitrag = 0;

                    // Integer counts of overtime hours and holiday days used only in the row
                    // labels; they stay 0 when the getters return null.
                    int Ueberstunden = 0;
                    int Urlaub = 0;

                    // This person object is changed further down: year-bound incomes are removed
                    // and replaced, and its tax year and month are set for the net calculations.
                    BT_Person myPerson = VersichertePerson;

                    string greeting = String.Empty;
                    string turnus = String.Empty;


                    //Steuer
                    BT_SteuerRechner mySteuerRechner = null;
                    // The tax calculator exists only when AlleSteuerdatenErfasst is true; every
                    // later CalcNetto call is guarded by the same flag.
                    if (AlleSteuerdatenErfasst) { mySteuerRechner = new BT_SteuerRechner(Daten); }


                    // Reused by the sabbatical and retirement blocks for the salary at their start
                    // dates.
                    decimal? einkommen = null;
                    DateTime? arbeitgeberWechsel = null;

                    if (ruhestandEntnahme != null
                        && ruhestandEntnahme.Zeitraum != null)
                    {
                        // The reference date is the retirement withdrawal start if such an entry
                        // with a Zeitraum exists, otherwise the Stoerfall start; with neither it
                        // stays null.
                        arbeitgeberWechsel = ruhestandEntnahme.Zeitraum.Von_DateTime;
                    }
                    else if (sonstigeEntnahme != null
                        && sonstigeEntnahme.Zeitraum != null)
                    {
                        arbeitgeberWechsel = sonstigeEntnahme.Zeitraum.Von_DateTime;
                    }


                    //Gesamteigenbeitrag
                    if (totalEinzahlungArbeitnehmer != null) totalEigenbeitrag = totalEigenbeitrag + totalEinzahlungArbeitnehmer.Value;
                    // totalEigenbeitrag is shown only in the net comparison rows for
                    // BT_ST_Zahlungsweise.Ohne_05.
                    if (totalEinzahlungArbeitgeber != null) totalEigenbeitrag = totalEigenbeitrag + totalEinzahlungArbeitgeber.Value;


                    // True as soon as one saving component is not a single premium; the getters
                    // below receive the negation, so they are told whether only single premiums
                    // exist.
                    bool laufenderBeitragVorhanden = Wertkonto.Ansparbaustein.Any(x => istEinmalbeitrag(x.Beitrag) == false);

                    decimal? totalUeberstunden = GetUeberstunden(laufenderBeitragVorhanden == false);
                    if (totalUeberstunden != null)
                    {
                        // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to
                        // even, so 12.5 becomes 12 and 13.5 becomes 14.
                        Ueberstunden = Convert.ToInt32(totalUeberstunden.Value);
                    }

                    decimal? totalUrlaub = GetUrlaub(laufenderBeitragVorhanden == false);
                    if (totalUrlaub != null)
                    {
                        Urlaub = Convert.ToInt32(totalUrlaub.Value);
                    }



                    // Rows are appended in display order, and each UeberschriftExpander starts a
                    // new section: product, salary data, saving, withdrawal.
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Exempla Wertkonto", null));

                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kapitalisierungstarif"));

                    // The tariff description rows for myProdukt are added through the same
                    // ausgabeListe that the method returns.
                    BLLebenOF.BausteinTarifbezeichnung(ausgabeListe, myProdukt, null, false);




                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Gehaltsdaten", null));
                    // N2 formats with the current culture, so 3500 appears as 3.500,00 under a
                    // German culture.
                    if (Einkommen.Bruttomonatseinkommen.HasValue) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("aktuelles Brutto", Einkommen.Bruttomonatseinkommen.Value.ToString("N2"), "EUR"));

                    // The start date and the salary at that date are shown only when the
                    // sabbatical is not the same-day case flagged above.
                    if (startEntnahme != null && startEntnahme.Zeitraum.Von_DateTime.HasValue)
                    {
                        if (EntsparungArtInspFrei == false)
                        {
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Zeitpunkt der Freistellung", startEntnahme.Zeitraum.Von_Datum));

                            // The salary at the start of the sabbatical, taken by date only, so
                            // the time of day does not affect the lookup.
                            decimal? brutto = GehaltBeiDatum(startEntnahme.Zeitraum.Von_DateTime.Value.Date);

                            if (brutto.HasValue) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Brutto zu diesem Zeitpunkt (abzgl. Umwandlung)", brutto.Value.ToString("N2"), "EUR"));
                        }
                    }

                    // Shows the start of early retirement and the salary at that date, with the
                    // result kept in einkommen.
                    if (ruhestandEntnahme != null
                        && ruhestandEntnahme.Zeitraum != null)
                    {
                        if (ruhestandEntnahme.Zeitraum.Von_DateTime.HasValue)
                        {
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Zeitpunkt des vorzeitigen Ruhestands", ruhestandEntnahme.Zeitraum.Von_Datum, "EUR"));

                            einkommen = GehaltBeiDatum(ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Date);

                            if (einkommen.HasValue) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Brutto zu diesem Zeitpunkt (abzgl. Umwandlung)", einkommen.Value.ToString("N2"), "EUR"));
                        }
                    }

                    // The net comparison appears only for BT_ST_Zahlungsweise.Ohne_05, and each
                    // row additionally needs all tax data.
                    if (myProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Ohne_05)
                    {
                        BT_BavAnalyseHelper helper = new BT_BavAnalyseHelper(Daten);
                        // Ist gives the payout without conversion and Bav the payout with it.
                        // Their difference is the real net reduction, for example 2100.00 -
                        // 2000.00 = 100.00.
                        decimal auszahlungOhneUmwandlung = helper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist);
                        decimal auszahlungMitUmwandlung = helper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav);

                        if (AlleSteuerdatenErfasst) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("aktuelles Netto ohne Umwandlung in NWK", auszahlungOhneUmwandlung.ToString("N2"), "EUR"));
                        if (AlleSteuerdatenErfasst) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("aktuelles Netto mit Umwandlung in NWK", auszahlungMitUmwandlung.ToString("N2"), "EUR"));
                        if (AlleSteuerdatenErfasst) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Umwandlung von", totalEigenbeitrag.ToString("N2"), "EUR"));
                        if (AlleSteuerdatenErfasst) ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("führt zu einer tatsächlichen Reduzierung des Nettogehalts von", (auszahlungOhneUmwandlung - auszahlungMitUmwandlung).ToString("N2"), "EUR"));
                    }

                    //Zusage
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Ansparen", null));



                    // Computed with the same expression as laufenderBeitragVorhanden above, so
                    // both flags always hold the same value.
                    bool laufendenBeitragAnzeigen = Wertkonto.Ansparbaustein.Any(x => istEinmalbeitrag(x.Beitrag) == false);


                    //Ansparen
                    //prüfen ob Einmalbeitrag abgelöst ist => ignorieren
                    BT_Einzahlung anspareinzahlung = Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(x =>
                                        istEinmalbeitrag(x.Beitrag) == !laufendenBeitragAnzeigen 
                                        && x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                    //--
                    BT_Ueberstunden ansparueberstunden = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == !laufendenBeitragAnzeigen);
                    //--
                    BT_Urlaub ansparUrlaub = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == !laufenderBeitragVorhanden);

                    // Both labels start from Turnus. A null or whitespace Turnus becomes empty
                    // only in greeting, which then begins with a space before Einzahlung.
                    greeting = turnus = Turnus;
                    if (String.IsNullOrWhiteSpace(greeting))
                    {
                        greeting = String.Empty;
                    }
                    greeting = greeting + " Einzahlung (Gehaltstrend unberücksichtigt)";


                    // Each saving row is added only when its component was found above; the amount
                    // is the component's Beitrag.Betrag formatted with N2.
                    if (anspareinzahlung != null)
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                            greeting,
                            anspareinzahlung.Beitrag.Betrag.Value.ToString("N2"),
                            "EUR"));

                    if (ansparueberstunden != null)
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                            turnus + "s Einbringen von " + Ueberstunden + " Überstunden (aktueller Wert)",
                            ansparueberstunden.Beitrag.Betrag.Value.ToString("N2"),
                            "EUR"));

                    if (ansparUrlaub != null)
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                            turnus + "s Einbringen von " + Urlaub + " Urlaubstagen (aktueller Wert)",
                            ansparUrlaub.Beitrag.Betrag.Value.ToString("N2"),
                            "EUR"));



                    //Zuzahlung
                    BT_Einzahlung zusatzEinzahlung = null;
                    BT_Ueberstunden zusatzUeberstunden = null;
                    BT_Urlaub AnsparUrlaubZusatz = null;

                    // Additional payments are listed only alongside a running contribution; the
                    // first single-premium entry of each kind is then treated as the additional
                    // payment.
                    if (Wertkonto.Ansparbaustein.Any(x => istEinmalbeitrag(x.Beitrag) == false))
                    {
                        zusatzEinzahlung = Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == true);
                        zusatzUeberstunden = Wertkonto.Ansparbaustein.OfType<BT_Ueberstunden>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == true);
                        AnsparUrlaubZusatz = Wertkonto.Ansparbaustein.OfType<BT_Urlaub>().FirstOrDefault(x => istEinmalbeitrag(x.Beitrag) == true);

                        // A cash payment needs a positive amount and a start date to be listed;
                        // the date is formatted by alsDatum.
                        if (zusatzEinzahlung != null
                            && zusatzEinzahlung.Beitrag != null
                            && zusatzEinzahlung.Beitrag.Betrag.HasValue
                            && zusatzEinzahlung.Beitrag.Betrag.Value > 0)
                        {
                            if (zusatzEinzahlung.Beitrag.Beginn_DateTime.HasValue)
                            {
                                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "Zuzahlung (Einzahlung) zum " + alsDatum(zusatzEinzahlung.Beitrag.Beginn_DateTime),
                                    zusatzEinzahlung.Beitrag.Betrag.Value.ToString("N2"),
                                    "EUR"));
                            }
                        }

                        if (zusatzUeberstunden != null
                            && zusatzUeberstunden.Beitrag != null
                            && zusatzUeberstunden.Beitrag.Betrag.HasValue)
                        {
                            if (zusatzUeberstunden.Beitrag.Beginn_DateTime.HasValue)
                            {
                                // An additional overtime payment is listed only when its number of
                                // hours is known, because the count is part of the label.
                                if (zusatzUeberstunden.Anzahl.HasValue)
                                {
                                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                        "Zuzahlung (" + zusatzUeberstunden.Anzahl.Value + " Überstunden) zum " + alsDatum(zusatzUeberstunden.Beitrag.Beginn_DateTime),
                                        zusatzUeberstunden.Beitrag.Betrag.Value.ToString("N2"),
                                        "EUR"));
                                }
                            }
                        }

                        if (AnsparUrlaubZusatz != null
                            && AnsparUrlaubZusatz.Beitrag != null
                            && AnsparUrlaubZusatz.Beitrag.Betrag.HasValue)
                        {
                            if (AnsparUrlaubZusatz.Beitrag.Beginn_DateTime.HasValue)
                            {
                                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "Zuzahlung (" + AnsparUrlaubZusatz.Anzahl.Value + " Urlaubstage) zum " + alsDatum(AnsparUrlaubZusatz.Beitrag.Beginn_DateTime),
                                    AnsparUrlaubZusatz.Beitrag.Betrag.Value.ToString("N2"),
                                    "EUR"));
                            }
                        }
                    }




                    //Verlauf
                    decimal? garantierterRueckkaufswertRL = null;
                    decimal? gesamterRueckkaufswertRL = null;

                    // These three variables are set only in the branch with running contributions.
                    // Any found additional payment switches both values from buy-back entries 7
                    // and 8 to capital payment entries 168 and 163.
                    if (zusatzEinzahlung != null || zusatzUeberstunden != null || AnsparUrlaubZusatz != null)
                    {
                        garantierterRueckkaufswertRL = VerlaufBeiDatum(BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteKapitalzahlung_168,
                                    arbeitgeberWechsel, null, true);

                        gesamterRueckkaufswertRL = VerlaufBeiDatum(BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlung_163,
                                    arbeitgeberWechsel, BT_ST_Szenario.Experte, true);
                    }
                    else
                    {
                        garantierterRueckkaufswertRL = VerlaufBeiDatum(BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7,
                                    arbeitgeberWechsel, null, true);

                        gesamterRueckkaufswertRL = VerlaufBeiDatum(BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8,
                                arbeitgeberWechsel, BT_ST_Szenario.Experte, true);
                    }


                    //Entnahme:
                    //Frei/Ruhestands
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Entnahme", null));


                    //Rückkaufswert bei Erreichung der Entsparung...
                    if (arbeitgeberWechsel.HasValue && sonstigeEntnahme == null)
                    {
                        int? alter = AlterBeiDatum(arbeitgeberWechsel);

                        int alterVollendet = alter.Value;
                        // Item1 is used as the years and Item2 as the months of the age label, for
                        // example 58 and 3 give "(58 Jahre und 3 Monate)" and 58 and 0 give "(58
                        // Jahre)".
                        Tuple<int, int, int> birthPersonBirthDateTime = myPerson.GetAlterPersonBeiDatum(arbeitgeberWechsel);
                        string years = String.Empty;
                        string months = String.Empty;



                        //Neuberechnung zwecks Beginn Wecheltermin:
                        ResetUeberschuesse(myProdukt); 


                        // Day, month and year are not zero-padded, so the first of April 2041
                        // becomes " 1.4.2041" with a leading space.
                        String am = String.Format(" {0}.{1}.{2}", arbeitgeberWechsel.Value.Day,
                                arbeitgeberWechsel.Value.Month, arbeitgeberWechsel.Value.Year);
                        if (birthPersonBirthDateTime != null)
                        {
                            years = birthPersonBirthDateTime.Item1.ToString();

                            if (birthPersonBirthDateTime.Item2 > 0)
                            {
                                months = " und " + birthPersonBirthDateTime.Item2.ToString() + " Monate";
                            }
                        }


                        if (ruhestandEntnahme != null)
                        {
                            ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.UeberschriftFett("Rückkaufswert bei Erreichen des Eintritts in den vorzeitigen Ruhestand (" +
                                years + " Jahre" + months + ")"));
                        }
                        else
                        {
                            if (startEntnahme != null)
                            {
                                ausgabeListe.Add(
                                    BT_BildschirmausgabeFabrik.UeberschriftFett("Rückkaufswert bei Erreichen des Eintritts in das Sabbatical (" + years +
                                    " Jahre" + months + ")"));
                            }
                        }

                        // Each buy-back row is added only if a value exists in the history at that
                        // date; alterVollendet is the completed age from AlterBeiDatum.
                        if (garantierterRueckkaufswertRL.HasValue)
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "Rückkaufswert im Alter von " + alterVollendet + " Jahren" + am + " mit einer Garantieverzinsung von " +
                                Ueberschuesse.RechnungsZins + " %",
                                garantierterRueckkaufswertRL.Value.ToString("N2"),
                                "EUR"));

                        if (gesamterRueckkaufswertRL.HasValue)
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "Rückkaufswert im Alter von " + alterVollendet + " Jahren" + am + " mit einer Gesamtverzinsung von " +
                                Ueberschuesse.GESZINS + " % (inkl. Überschüsse)",
                                gesamterRueckkaufswertRL.Value.ToString("N2"),
                                "EUR"));
                        // An empty row closes the section before the sabbatical block.
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }

                    //Sabbatical
                    if (startEntnahme != null && EntsparungArtInspFrei == false)
                    {
                        // sabbaticalNetto carries the income copy and the sozVers figure that this
                        // block displays; its awx and awy members are passed to FirstOrDefault and
                        // ForEach.
                        fr sabbaticalNetto = new fr();
                        einkommen = GehaltBeiDatum(startEntnahme.Zeitraum.Von_DateTime.Value.Date);
                        // Removes every year-bound income from the person, so the first remaining
                        // income serves as the base for the sabbatical income.
                        myPerson.Einkommen.RemoveAll(x => x.Jahr != null);
                        sabbaticalNetto.einkommen = myPerson.Einkommen.FirstOrDefault();

                        if (AlleSteuerdatenErfasst)
                        {
                            if (myPerson.Einkommenssteuer == null) { myPerson.Einkommenssteuer = new BT_Einkommenssteuer(); }
                            // CalcNetto then works with the tax year and month of the sabbatical
                            // start.
                            myPerson.Einkommenssteuer.SteuerJahr = startEntnahme.Zeitraum.Von_DateTime.Value.Year;
                            myPerson.Einkommenssteuer.SteuerMonat = BT_DatenAllgemein.MonatAusInt(startEntnahme.Zeitraum.Von_DateTime.Value.Month);
                        }

                        if (sabbaticalNetto.einkommen != null)
                        {
                            // A copy of the base income is added to the person's list and becomes
                            // sabbaticalNetto.einkommen, so the base entry itself is not changed.
                            myPerson.Einkommen.Add(sabbaticalNetto.einkommen = sabbaticalNetto.einkommen.Clone() as BT_Einkommen);
                        }

                        // The copy gets the sabbatical withdrawal as its gross and the start year
                        // as its Jahr. That Jahr is what makes the RemoveAll in the retirement
                        // block drop this copy again.
                        sabbaticalNetto.einkommen.Bruttomonatseinkommen = startEntnahme.Betrag;
                        sabbaticalNetto.einkommen.Jahr = startEntnahme.Zeitraum.Von_DateTime.Value.Year;


                        // Restricting the net calculation to the start year means only that year's
                        // income entry determines the net values read below.
                        if (AlleSteuerdatenErfasst) mySteuerRechner.CalcNetto(myPerson, (string)null, null, sabbaticalNetto.einkommen.Jahr, sabbaticalNetto.einkommen.Jahr);
                        //Steuer holen
                        BT_Verlaufseintrag nettoVerlaufSteuer = null;
                        if (AlleSteuerdatenErfasst)
                        {
                            // The first net history list is searched with the awx predicate;
                            // unlike the retirement block, no ProduktID filter is applied.
                            nettoVerlaufSteuer =
                            AnalyseDaten.NettoVerlauf.First().Verlaufseintrag.FirstOrDefault(sabbaticalNetto.awx);
                        }

                        //Sozialversicherung holen
                        decimal? steuern = null;
                        sabbaticalNetto.sozVers = null;
                        if (nettoVerlaufSteuer != null)
                        {
                            if (nettoVerlaufSteuer.Steuer.HasValue)
                            {
                                steuern = nettoVerlaufSteuer.Steuer;
                            }

                            if (steuern.HasValue)
                            {
                                // Tax is income tax plus solidarity surcharge, for example 300.00
                                // + 16.50 = 316.50. Without income tax, the surcharge alone is
                                // used.
                                steuern = steuern + nettoVerlaufSteuer.Solidaritaetszuschlag.Value;
                            }
                            else
                            {
                                steuern = nettoVerlaufSteuer.Solidaritaetszuschlag;
                            }

                            // sozVers starts at 0 before awy is applied to each social insurance
                            // entry, so it is non-null whenever a history entry was found.
                            sabbaticalNetto.sozVers = 0;
                            nettoVerlaufSteuer.Sozialversicherung.ForEach(sabbaticalNetto.awy);
                        }


                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Freistellung (Sabbatical)"));

                        // The sabbatical row names the period and the gross withdrawal amount; the
                        // tax, social contribution and net rows that follow need all tax data.
                        if (startEntnahme.Betrag.HasValue)
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "Freistellung in der Zeit von " + startEntnahme.Zeitraum.Von_Datum + " bis " +
                                startEntnahme.Zeitraum.Bis_Datum + " mit einem Brutto-Gehalt von",
                                startEntnahme.Betrag.Value.ToString("N2"),
                                "EUR"));

                        if (AlleSteuerdatenErfasst)
                        {
                            if (steuern.HasValue)
                                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "./. Steuer",
                                    steuern.Value.ToString("N2"),
                                    "EUR"));
                        }

                        if (AlleSteuerdatenErfasst)
                        {
                            if (sabbaticalNetto.sozVers != null && sabbaticalNetto.sozVers.HasValue)
                                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "./. Sozialabgaben",
                                    sabbaticalNetto.sozVers.Value.ToString("N2"),
                                    "EUR"));


                            // The net monthly income shown is the one CalcNetto left on the income
                            // copy added above.
                            if (sabbaticalNetto.einkommen != null)
                            {
                                if (sabbaticalNetto.einkommen.Nettomonatseinkommen.HasValue)
                                {
                                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "= Nettoeinkommen",
                                    sabbaticalNetto.einkommen.Nettomonatseinkommen.Value.ToString("N2"),
                                    "EUR"
                                    ));
                                }
                            }
                        }


                        // An empty row closes the sabbatical section.
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }



                    //vorzeitiger Ruhestand?
                    if (ruhestandEntnahme != null)
                    {
                        // ruhestandNetto carries the income copy used for the early-retirement net
                        // calculation; its awz member is passed as the search predicate below.
                        fs ruhestandNetto = new fs();
                        String age = String.Empty;
                        DateTime? startruhestand = null;
                        String startruhestand2 = String.Empty;

                        // Holds the salary text for the retirement row and keeps its initial text
                        // when no salary is found for the start date.
                        string JAEVOUSCH = "WERT";


                        if (ruhestandEntnahme.Zeitraum != null &&
                             ruhestandEntnahme.Zeitraum.Von_DateTime.HasValue)
                        {
                            // einkommen is recomputed here, or set to null when the retirement
                            // entry has no start date.
                            einkommen = GehaltBeiDatum(ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Date);
                        }
                        else
                        {
                            einkommen = null;
                        }


                        if (ruhestandEntnahme.Zeitraum != null)
                        {
                            startruhestand = ruhestandEntnahme.Zeitraum.Von_DateTime;

                            if (startruhestand.HasValue)
                            {
                                startruhestand2 = ruhestandEntnahme.Zeitraum.Von_Datum;
                            }

                            if (ruhestandEntnahme.Zeitraum != null
                                && ruhestandEntnahme.Zeitraum.Von_DateTime.HasValue)
                            {
                                decimal? gehalt = GehaltBeiDatum(ruhestandEntnahme.Zeitraum.Von_DateTime.Value);

                                if (gehalt.HasValue)
                                {
                                    JAEVOUSCH = gehalt.Value.ToString("N2");
                                }
                            }
                        }


                        if (startruhestand.HasValue)
                        {
                            // The age string starts with a space so it joins directly to "im Alter
                            // von".
                            age = " " + AlterBeiDatum(startruhestand).Value;
                        }

                        // The heading and salary row are left out for a retirement that starts and
                        // ends on the same day; the tax rows below still appear.
                        if (!EntsparungArtInRuhestand)
                        {
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("vorzeitiger Ruhestand"));
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "vorzeitiger Ruhestand im Alter von" + age + " ab " + startruhestand2 + " mit einem Gehalt von",
                                JAEVOUSCH,
                                "EUR"));
                        }




                        // Also removes the sabbatical income copy added above, because that copy
                        // has a Jahr, so only incomes without a year remain as the base.
                        myPerson.Einkommen.RemoveAll(x => x.Jahr != null);
                        ruhestandNetto.einkommen = myPerson.Einkommen.FirstOrDefault();


                        if (AlleSteuerdatenErfasst)
                        {
                            if (myPerson.Einkommenssteuer == null) { myPerson.Einkommenssteuer = new BT_Einkommenssteuer(); }
                            myPerson.Einkommenssteuer.SteuerJahr = ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Year;
                            myPerson.Einkommenssteuer.SteuerMonat = BT_DatenAllgemein.MonatAusInt(ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Month);
                        }

                        if (ruhestandNetto.einkommen != null)
                        {
                            // As in the sabbatical block, a copy of the base income is added to
                            // the person and gets the retirement withdrawal as its gross.
                            myPerson.Einkommen.Add(ruhestandNetto.einkommen = ruhestandNetto.einkommen.Clone() as BT_Einkommen);
                            ruhestandNetto.einkommen.Bruttomonatseinkommen = ruhestandEntnahme.Betrag;
                        }

                        if (ruhestandEntnahme.Zeitraum != null
                            && ruhestandEntnahme.Zeitraum.Bis_DateTime.HasValue)
                        {
                            // The year is set only when the period has an end date, but it is the
                            // start year that is stored.
                            ruhestandNetto.einkommen.Jahr = ruhestandEntnahme.Zeitraum.Von_DateTime.Value.Year;
                        }


                        // The net calculation covers the year of early retirement, as for the sabbatical.
                        if (AlleSteuerdatenErfasst) mySteuerRechner.CalcNetto(myPerson, (string)null, null, ruhestandNetto.einkommen.Jahr, ruhestandNetto.einkommen.Jahr);
                        //Steuer holen
                        BT_Verlaufseintrag nettoVerlaufSteuer = null;
                        if (AlleSteuerdatenErfasst)
                        {
                            // Takes the net history list without any ProduktID, then searches its
                            // entries with the awz predicate.
                            nettoVerlaufSteuer =
                                AnalyseDaten.NettoVerlauf.First(x => x.ProduktID.Count == 0)
                                            .Verlaufseintrag.FirstOrDefault(ruhestandNetto.awz);
                        }

                        //Sozialversicherung holen
                        decimal? steuern2 = null;
                        decimal? sozialversicherung2 = null;
                        if (nettoVerlaufSteuer != null)
                        {
                            if (nettoVerlaufSteuer.Steuer.HasValue)
                            {
                                steuern2 = nettoVerlaufSteuer.Steuer;
                            }

                            if (steuern2.HasValue)
                            {
                                // Tax is income tax plus solidarity surcharge, as in the
                                // sabbatical block.
                                steuern2 = steuern2 + nettoVerlaufSteuer.Solidaritaetszuschlag.Value;
                            }
                            else
                            {
                                steuern2 = nettoVerlaufSteuer.Solidaritaetszuschlag;
                            }

                            if (nettoVerlaufSteuer.Sozialversicherung.Any(x => x.ANBeitrag.HasValue))
                            {
                                // Only employee shares are summed, with a missing share counted as
                                // 0, for example 400 + null + 150 = 550. If no entry has a share,
                                // the value stays null and the row is left out.
                                sozialversicherung2 =
                                    nettoVerlaufSteuer.Sozialversicherung.Sum(x =>
                                        x.ANBeitrag.HasValue ? x.ANBeitrag.Value : 0);
                            }
                        }



                        if (AlleSteuerdatenErfasst)
                        {
                            if (steuern2.HasValue)
                                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "./. Steuer",
                                    steuern2.Value.ToString("N2"),
                                    "EUR"));
                        }

                        if (AlleSteuerdatenErfasst)
                        {
                            if (sozialversicherung2.HasValue)
                                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                    "./. Sozialabgaben",
                                    sozialversicherung2.Value.ToString("N2"),
                                    "EUR"));

                            // The net income row reads the value CalcNetto left on the retirement
                            // income copy.
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "= Nettoeinkommen",
                                ruhestandNetto.einkommen.Nettomonatseinkommen.Value.ToString("N2"),
                                "EUR"
                                ));
                        }


                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }




                    //Beginn des Ruhestands / Trennung?
                    if (ruhestandEntnahme != null && EntsparungArtInRuhestand == false
                        || startEntnahme != null && sonstigeEntnahme == null)
                    {
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("zusätzliche Kapitalauszahlung"));

                        //ruhestand?
                        string whatArt = String.Empty;
                        // When the main insurance is set to pension start the label names the
                        // pension start; otherwise it names the age at the account's end date, for
                        // example 65 gives "65. Lebensjahrs".
                        if (myElementarprodukt.VorgabeRentenbeginn == BT_ST_VorgabeRentenbeginn.Rente)
                        {
                            whatArt = "Rentenbeginns";
                        }
                        else
                        {
                            int? aktuellAge = AlterBeiDatum(AblaufdatumWertkonto);


                            if (aktuellAge != null)
                            {
                                whatArt = aktuellAge.Value + ". Lebensjahrs";
                            }
                        }

                        // The value is the total buy-back value from the history at the person's
                        // Betriebsaustritt date, using the Experte scenario.
                        decimal? guaranteedRetire =
                                VerlaufBeiDatum(BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8,
                                myPerson.Berufstaetigkeit.Betriebsaustritt_DateTime, BT_ST_Szenario.Experte, true);

                        if (guaranteedRetire.HasValue)
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Kapitalauszahlung bei Erreichen des " +
                                whatArt +
                                " zusätzlich zu den bereits abgerufenen Leistungen bei einer Gesamtverzinsung von " +
                                Ueberschuesse.GESZINS + " % (inkl. Überschüsse, Schlussüberschuss und Bewertungsreseven)",
                                guaranteedRetire.Value.ToString("N2"),
                                "EUR"));

                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }


                    //einmalige Auszahlung?
                    if (sonstigeEntnahme != null)
                    {
                        String am = String.Empty;

                        //Alter angeben ohne Entnahmearten
                        String age = String.Empty;

                        if (sonstigeEntnahme.Zeitraum != null)
                        {
                            if (sonstigeEntnahme.Zeitraum.Von_DateTime.HasValue)
                            {
                                // The date is formatted without zero padding and the age starts
                                // with a space, so the labels read "im Alter von 60 Jahren
                                // 1.4.2041".
                                am = String.Format(" {0}.{1}.{2}", sonstigeEntnahme.Zeitraum.Von_DateTime.Value.Day,
                                    sonstigeEntnahme.Zeitraum.Von_DateTime.Value.Month, sonstigeEntnahme.Zeitraum.Von_DateTime.Value.Year);
                                age = " " + AlterBeiDatum(sonstigeEntnahme.Zeitraum.Von_DateTime).Value;
                            }
                        }

                        ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftFett("einmalige Auszahlung im Alter von" + age +
                                                                        " Jahren"));
                        // The guaranteed end value is shown only when no sabbatical is planned;
                        // the total value row has no such condition.
                        if (startEntnahme == null && garantierterRueckkaufswertRL.HasValue)
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "Kapitalendwert im Alter von" + age + " Jahren" + am + " mit einer Garantieverzinsung von " +
                                Ueberschuesse.RechnungsZins + " %",
                                garantierterRueckkaufswertRL.Value.ToString("N2"),
                                "EUR"));

                        if (gesamterRueckkaufswertRL.HasValue)
                            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit(
                                "Ablaufleistung im Alter von" + age + " Jahren" + am + " mit einer Gesamtverzinsung von " +
                                Ueberschuesse.GESZINS + " % (inkl. Überschüsse)",
                                gesamterRueckkaufswertRL.Value.ToString("N2"),
                                "EUR"));
                    }


                    //Ergebnis
                    VerkaufsProdukt.Produkt[0] = sessionBavProdukt;
                    // As on the error path, the pre-calculation product goes back into the session
                    // and keeps the calculated history.
                    sessionBavProdukt.Verlauf = myProdukt.Verlauf;

                    //eigentliche Ausgabe
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeListe,
                        MeldungInEfi(Meldungen));
                }
            }
            catch (Exception ex)
            {
                // The stack trace is both shown as an error message and logged via BT_Fehler, and
                // the caller gets an empty output list with the messages.
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, ex.StackTrace));
                BT_Fehler fehler = new BT_Fehler();
                fehler.Nachricht = "Exception Stacktrace:\n" + ex.StackTrace;
                fehler.FehlerLoggen();
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(),
                                                                                                MeldungInEfi(Meldungen));
            }
        }
    }
}
