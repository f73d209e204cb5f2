/*
 * Derives the amounts to reinsure for a running pension commitment and writes them into the tariff
 * optimization's history for each benefit type: age, disability and survivor.
 * SetzeVerlaufBarwertorientiert reads the present-value result that matches the optimization's
 * current type and converts values through BerechneRzd. It then appends them to the age or death
 * history, or fills the disability history. BerechneRzd chooses the person and a conversion type,
 * then dispatches to a benefit-oriented or a present-value-oriented formula; both scale the amount
 * by the funding degree and subtract an existing reinsurance. KorrigiereLeistungen works on the
 * same histories and raises the age entry to what a lifelong disability benefit requires.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Sicherheit;

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        #region Berechnung Bestandteile im LaufendenVertrag
        /// <summary>
        /// Only acts when the disability provision is lifelong. It compares the single disability
        /// history entry with the single age history entry and lifts the age entry; SingleOrDefault
        /// throws if either history holds more than one entry.
        /// </summary>
        private void KorrigiereLeistungen(BT_Zusage zusage)
        {
            var invalenVersorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            var altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>();

            if (invalenVersorgung != null && invalenVersorgung.Lebenslang == true)
            {
                bool istTopBarwert = (zusage.TarifOptimierung.ArtID == BT_ST_TopArt.Leistung);

                var rentenEntwickung = zusage.TarifOptimierung.GetZusageVerlauf(BT_ST_Versorgungsart.Alter);
                var rentenAlt = zusage.TarifOptimierung.GetZusageVerlauf(BT_ST_Versorgungsart.Berufsunfaehigkeit).Verlaufseintrag.SingleOrDefault();

                var kapitalAlt = rentenEntwickung.Verlaufseintrag.SingleOrDefault();

                // Without a disability entry there is nothing to compare against, so the age
                // history is left unchanged.
                if (rentenAlt == null) { return; }

                // A missing age entry is created on the disability entry's date with the
                // disability payout mode and a null amount, which the comparisons below treat as
                // 0.
                if (kapitalAlt == null)
                {
                    kapitalAlt = new BT_VerlaufsEintrag
                    {
                        Termin_DateTime = rentenAlt.Termin_DateTime
                    };
                    rentenEntwickung.Auszahlungsweise = invalenVersorgung.Auszahlungsweise;

                    rentenEntwickung.Verlaufseintrag.Add(kapitalAlt);
                }

                // The amounts are compared directly when there is no age provision, or when both
                // provisions pay out the same way under a benefit-oriented optimization.
                if (altersVersorgung == null ||
                    (istTopBarwert && invalenVersorgung.Auszahlungsweise == altersVersorgung.Auszahlungsweise))
                {
                    // A negative age amount acts as an offset: disability 500 and age -200 give
                    // max(0, 300) = 300. A non-negative age amount of 300 is raised to 500, and a
                    // higher one stays.
                    if ((kapitalAlt.Betrag ?? 0) < 0)
                    {
                        kapitalAlt.Betrag = Math.Max(0, (rentenAlt.Betrag ?? 0) + (kapitalAlt.Betrag ?? 0));
                    }
                    else if ((kapitalAlt.Betrag ?? 0) < (rentenAlt.Betrag ?? 0))
                    {
                        kapitalAlt.Betrag = rentenAlt.Betrag;
                    }

                    return;
                }

                // Reached only with an age provision present, because the null case returned
                // above; here the disability amount is converted before comparing.
                if (!istTopBarwert || (altersVersorgung != null && altersVersorgung.Auszahlungsweise != invalenVersorgung.Auszahlungsweise))
                {
                    var wert = 0m;
                    var invalenBetrag = invalenVersorgung.Betrag ?? 0;

                    // A lump-sum age benefit is compared with the insured present value of the
                    // disability amount from the conversion helper, using the tariff limits and
                    // the pension product.
                    if (altersVersorgung.Auszahlungsweise == BT_ST_Zahlungsweise.KapitalLeben)
                    {
                        var umwandlungKapitalRente = new BT_UmwandlungKapitalRente(TarifBegrenzungen);
                        wert = umwandlungKapitalRente.BerechneVersichertenBarwertBu(invalenBetrag, VersichertePerson, BavProdukt());
                    }
                    else
                    {
                        var altersBetrag = altersVersorgung?.Betrag ?? 0m;

                        // With an age amount of zero, or a disability amount not above it, wert
                        // stays 0, so the age entry changes only if it is negative.
                        if (altersBetrag != 0)
                        {
                            if (invalenBetrag.CompareTo(altersBetrag) > 0)
                            {
                                var barwert = zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == zusage.TarifOptimierung.ArtID);

                                if (barwert != null)
                                {
                                    var barwertAltersrente = barwert.Barwert.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter);

                                    if (barwertAltersrente != null)
                                    {
                                        var barwertrentenhoehe =
                                            barwertAltersrente.Wert.FirstOrDefault();

                                        if (barwertrentenhoehe != null)
                                        {
                                            // Scales the first age present value by the ratio of
                                            // disability amount to age amount and applies the
                                            // funding degree, defaulting to 100 percent. For
                                            // example, present value 1000, disability 600, age 400
                                            // and funding 80 give 1000 * 1.5 * 80 / 100 = 1200.00.
                                            var neueHoeheAltersrente = barwertrentenhoehe.Betrag * (invalenBetrag / altersBetrag);
                                            wert = Math.Round((neueHoeheAltersrente ?? 0) * (invalenVersorgung.Ausfinanzierungsgrad ?? 100) / 100, 2);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A null amount fails this test and is then compared as 0, so it is set to
                    // wert.
                    if (kapitalAlt.Betrag < 0)
                    {
                        kapitalAlt.Betrag = Math.Max(0, wert + (kapitalAlt.Betrag ?? 0));
                    }
                    else if ((kapitalAlt.Betrag ?? 0) < wert)
                    {
                        kapitalAlt.Betrag = wert;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the history of one provision from the present-value result whose calculation type
        /// matches the optimization's current type. If none matches, the age and survivor histories
        /// only get the lump-sum payout mode. altersleistungsbeginnRuecksetzen picks the present
        /// value dated like the first existing age history entry instead of the first present
        /// value.
        /// </summary>
        private void SetzeVerlaufBarwertorientiert(BT_Zusage zusage, BT_Versorgung versorgung, bool altersleistungsbeginnRuecksetzen)
        {
            var topArt = zusage.TarifOptimierung.ArtID;
            BT_BarwertErgebnis barwert = zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == topArt);


            if (versorgung is BT_AltersVersorgung)
            {
                var alterAltVerlauf = zusage.TarifOptimierung.GetZusageVerlauf(
                    BT_ST_Versorgungsart.Alter);

                alterAltVerlauf.Auszahlungsweise = BT_ST_Zahlungsweise.KapitalLeben;

                if (barwert != null)
                {
                    var barwertAltersrente =
                        barwert.Barwert.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter);

                    if (barwertAltersrente != null)
                    {
                        BT_VerlaufsEintrag wert = null;

                        if (altersleistungsbeginnRuecksetzen)
                        {
                            // First() requires the age history to already hold an entry; otherwise
                            // it throws.
                            wert = barwertAltersrente.Wert.FirstOrDefault(
                                x => x.Termin_DateTime == alterAltVerlauf.Verlaufseintrag.First().Termin_DateTime);
                        }
                        else
                        {
                            wert = barwertAltersrente.Wert.FirstOrDefault();
                        }

                        if (wert != null)
                        {
                            var barwertergebnis = wert.Clone() as BT_VerlaufsEintrag;
                            // Converted as a lump sum (istLeistungKapital true). The same amount
                            // becomes the provision's reinsured benefit and a new age history
                            // entry.
                            barwertergebnis.Betrag = BerechneRzd<BT_AltersVersorgung>(
                                                            zusage, true, wert.Betrag);

                            versorgung.RuckzudeckendeLeistung = barwertergebnis.Betrag;

                            alterAltVerlauf.Verlaufseintrag.Add(barwertergebnis);
                        }
                    }
                }
            }
            else if (versorgung is BT_InvalidenVersorgung)
            {
                // Negative disability amounts are clamped to 0. The history is written only when
                // IstBuErlaubt returns true; otherwise the computed value is not used.
                decimal ergebnis = Math.Max(BerechneRueckzudeckendeLeistungInvalide(zusage), 0);

                if (IstBuErlaubt())
                {
                    var invaliditaetVerlauf = zusage.TarifOptimierung.GetZusageVerlauf(BT_ST_Versorgungsart.Berufsunfaehigkeit);

                    invaliditaetVerlauf.Auszahlungsweise = versorgung.Auszahlungsweise;

                    invaliditaetVerlauf.Verlaufseintrag.FirstOrNew().Betrag = ergebnis;
                }
            }
            else if (versorgung is BT_WitwenVersorgung)
            {
                var witweVerlauf = zusage.TarifOptimierung.GetZusageVerlauf(
                    BT_ST_Versorgungsart.Tod);

                witweVerlauf.Auszahlungsweise = BT_ST_Zahlungsweise.KapitalLeben;

                if (barwert != null)
                {
                    var barwertWitwe = barwert.Barwert.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Tod);

                    if (barwertWitwe != null)
                    {
                        // Every survivor present value becomes its own history entry, converted as
                        // a lump sum and clamped at 0.
                        foreach (var barwertWitweWert in barwertWitwe.Wert)
                        {
                            var barwertergebnis = barwertWitweWert.Clone() as BT_VerlaufsEintrag;

                            var aenderungFaktor = BerechneRzd<BT_WitwenVersorgung>(zusage, true, barwertWitweWert.Betrag);

                            barwertergebnis.Betrag = Math.Max(aenderungFaktor, 0);

                            witweVerlauf.Verlaufseintrag.Add(barwertergebnis);
                        }

                        // The reinsured benefit comes from the first entry of the history, which
                        // can be an entry that existed before this loop.
                        if (witweVerlauf.Verlaufseintrag.Count > 0)
                        {
                            versorgung.RuckzudeckendeLeistung = witweVerlauf.Verlaufseintrag.First().Betrag ?? 0;
                        }
                        else
                        {
                            versorgung.RuckzudeckendeLeistung = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the provision of type T and its existing reinsurance from the commitment. It
        /// uses the spouse or partner for survivor provisions and the insured person otherwise. It
        /// also sets the conversion type: Alter for age, TodNachRentenbeginn or TodErstesJahr for
        /// survivor depending on istTodNachRentenBeginn, and none for other types.
        /// </summary>
        private decimal BerechneRzd<T>(
            BT_Zusage zusage, bool istLeistungKapital, decimal? betrag,
            bool istTodNachRentenBeginn = false) where T : BT_Versorgung, new()
        {
            var prod = BavProdukt();

            BT_Person person;

            var beitragsverrentungVersorgung = zusage.GetVersorgung<T>();
            var bisherigeRueckdeckungVersorgung = zusage.GetBisherigeRueckdeckung<T>();

            if (beitragsverrentungVersorgung is BT_WitwenVersorgung)
            {
                person = EhegatteBzwLebenspartner;
            }
            else
            {
                person = VersichertePerson;
            }

            BT_UmrechnungsArt? umrechnungsart = null;
            if (beitragsverrentungVersorgung is BT_AltersVersorgung)
            {
                umrechnungsart = BT_UmrechnungsArt.Alter;
            }
            else if (beitragsverrentungVersorgung is BT_WitwenVersorgung)
            {
                umrechnungsart = istTodNachRentenBeginn ? BT_UmrechnungsArt.TodNachRentenbeginn : BT_UmrechnungsArt.TodErstesJahr;
            }

            // Any optimization type other than Leistung uses the present-value formula. A missing
            // optimization or type Leistung uses the benefit-oriented one, the only path that
            // reads istLeistungKapital.
            if (zusage.TarifOptimierung != null && zusage.TarifOptimierung.ArtID != BT_ST_TopArt.Leistung)
            {
                return BerechneRzdBarwertorientiert(zusage, person, betrag, bisherigeRueckdeckungVersorgung, beitragsverrentungVersorgung, umrechnungsart);
            }

            return BerechneRzdLeistungsorientiert(zusage, person, betrag, istLeistungKapital, bisherigeRueckdeckungVersorgung, beitragsverrentungVersorgung, umrechnungsart);
        }

        /// <summary>
        /// The funding degree defaults to 0 here, so a provision without one yields only the
        /// negated reinsurance. For example, amount 10000, funding 80 and deduction 3000 give
        /// round(8000 - 3000, 2) = 5000.00. The result may be negative.
        /// </summary>
        private decimal BerechneRzdLeistungsorientiert(BT_Zusage zusage, BT_Person person, decimal? versorgungsbetrag, bool istLeistungKapital, BT_Versorgung bisherigeRueckdeckung, BT_Versorgung versorgung, BT_UmrechnungsArt? umrechnungsart)
        {
            var ausfinanzierungsgrad = versorgung.Ausfinanzierungsgrad ?? 0;
            decimal rueckdeckungsbetrag = 0;

            // Rückdeckung bezahlen
            if (bisherigeRueckdeckung != null && (bisherigeRueckdeckung.Betrag ?? 0) > 0)
            {
                // For a lump-sum benefit, only a lump-sum reinsurance is deducted; a pension
                // reinsurance deducts nothing.
                if (istLeistungKapital)
                {
                    if (bisherigeRueckdeckung.Auszahlungsweise == BT_ST_Zahlungsweise.KapitalLeben)
                    {
                        rueckdeckungsbetrag = bisherigeRueckdeckung.Betrag.Value;
                    }
                }
                else
                {
                    // For a pension benefit, an existing lump-sum reinsurance is first turned into
                    // a pension amount by the method for the conversion type, and a missing
                    // conversion type throws. A pension reinsurance is deducted as it is.
                    if (bisherigeRueckdeckung.Auszahlungsweise == BT_ST_Zahlungsweise.KapitalLeben)
                    {
                        switch (umrechnungsart)
                        {
                            case BT_UmrechnungsArt.Alter:
                                rueckdeckungsbetrag = GetAlterskapitalVerrentet(zusage);
                                break;
                            case BT_UmrechnungsArt.TodErstesJahr:
                                rueckdeckungsbetrag = GetWitwenrenteAusKapitalErstesJahr(LebenProdukt);
                                break;
                            case BT_UmrechnungsArt.TodNachRentenbeginn:
                                rueckdeckungsbetrag = GetWitwenrenteAusKapitalNachRentenbeginn(LebenProdukt);
                                break;
                            default:
                                throw new Exception("Die Art der umzurechnenden Leistung wurde nicht angegeben.");
                        }
                    }
                    else
                    {
                        rueckdeckungsbetrag = bisherigeRueckdeckung.Betrag.Value;
                    }
                }
            }
            // Betrag faktorisieren
            return Math.Round(((versorgungsbetrag ?? 0) * ausfinanzierungsgrad / 100) - rueckdeckungsbetrag, 2);
        }

        /// <summary>
        /// Uses the same formula as the benefit-oriented variant, but deducts an existing
        /// reinsurance only when it is a lump sum, without any conversion.
        /// </summary>
        private decimal BerechneRzdBarwertorientiert(BT_Zusage zusage, BT_Person person, decimal? versorgungsbetrag, BT_Versorgung bisherigeRueckdeckung, BT_Versorgung versorgung, BT_UmrechnungsArt? umrechnungsart)
        {
            var ausfinanzierungsgrad = versorgung.Ausfinanzierungsgrad ?? 0;
            decimal rueckdeckungsbetrag = 0;

            // Rückdeckung bezahlen
            if (bisherigeRueckdeckung != null && (bisherigeRueckdeckung.Betrag ?? 0) > 0)
            {
                if (bisherigeRueckdeckung.Auszahlungsweise == BT_ST_Zahlungsweise.KapitalLeben)
                {
                    rueckdeckungsbetrag = bisherigeRueckdeckung.Betrag.Value;
                }
            }

            // For a pension-paying survivor provision where zusage.IstTopBarwert() returns true,
            // the passed amount is replaced. The replacement is the commitment amount for death
            // before or after pension start, taken from the print helper built on TAA according to
            // the conversion type. Without a conversion type, the passed amount stays.
            if (versorgung is BT_WitwenVersorgung && versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.RenteFrei)
            {
                if (zusage.IstTopBarwert() == true)
                {
                    var taa = new BT_PzuDruckHelper(TAA);

                    if (umrechnungsart == BT_UmrechnungsArt.TodErstesJahr)
                    {
                        versorgungsbetrag = taa.ZusagebetragTodVorRentenbeginn;
                    }
                    else if (umrechnungsart == BT_UmrechnungsArt.TodNachRentenbeginn)
                    {
                        versorgungsbetrag = taa.ZusagebetragTodNachRentenbeginn;
                    }
                }
            }

            // Betrag faktorisieren
            return Math.Round(((versorgungsbetrag ?? 0) * ausfinanzierungsgrad / 100) - rueckdeckungsbetrag, 2);
        }
        #endregion
    }
}
