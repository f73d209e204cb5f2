/*
 * Derives, for a pension Zusage, the amount still to be covered (RuckzudeckendeLeistung) for its
 * invalidity and death provisions. It also fills the Zusage's provisions from the guaranteed
 * values of a life product and writes the amounts into the ZusageVerlauf objects of
 * zusage.TarifOptimierung. The two Berechne methods both return their amount and store it on the
 * provision, so the SetzeVerlauf methods rely on that side effect. FuelleZusageAusAngebot adds a
 * provision to zusage.Versorgung when the product yields a positive amount for it, and removes it
 * otherwise. KorrigiereNegativenBetrag then clamps negative history amounts to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Implementierung der Businesslogik
    /// </summary>
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        #region Berechnung

        /// <summary>
        /// Takes the reachable claim, scales it by the funding degree, subtracts an existing cover
        /// with the same payout mode, rounds to cents, stores the result on the provision and
        /// returns it. Example: claim 1200, Ausfinanzierungsgrad 80, previous cover 500 →
        /// 1200*80/100 = 960, minus 500 = 460.00. The method assumes the Zusage holds a
        /// BT_InvalidenVersorgung.
        /// </summary>
        private decimal BerechneRueckzudeckendeLeistungInvalide(BT_Zusage zusage)
        {
            int temp_100 = 100;
            BT_InvalidenVersorgung versInvalide = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            BT_InvalidenVersorgung bisherigeVers = zusage.GetBisherigeRueckdeckung<BT_InvalidenVersorgung>();

            var erreichbarerAnspruch = BT_BavBasis.BerechneErreichbarerAnspruch(versInvalide, zusage);
            decimal ergebnis;

            var erreichbarerAnspruchAusfinanziert = erreichbarerAnspruch * (versInvalide.Ausfinanzierungsgrad ?? 100) / temp_100;

            // A previous cover with a different Auszahlungsweise is not subtracted. The result can
            // go negative, which is why callers wrap it in Math.Max(…, 0).
            if (bisherigeVers != null && bisherigeVers.Auszahlungsweise == versInvalide.Auszahlungsweise)
            {
                erreichbarerAnspruchAusfinanziert -= bisherigeVers.Betrag ?? 0;
            }

            ergebnis = Math.Round(erreichbarerAnspruchAusfinanziert ?? 0, 2);
            versInvalide.RuckzudeckendeLeistung = ergebnis;
            return ergebnis;
        }

        /// <summary>
        /// Returns the fully funded death amount from BerechneRzd. Through rzdTodVorRentenBeginn it
        /// also reports a second amount whenever the value stored on versTod differs from that
        /// return value. Without a WitwenVersorgung it returns 0 and leaves the out value null.
        /// </summary>
        private decimal BerechneRueckzudeckendeLeistungTod(BT_Zusage zusage, out decimal? rzdTodVorRentenBeginn)
        {
            int temp_100 = 100;
            rzdTodVorRentenBeginn = null;

            BT_WitwenVersorgung versTod = zusage.GetVersorgung<BT_WitwenVersorgung>();
            BT_AltersVersorgung versAlter = zusage.GetVersorgung<BT_AltersVersorgung>();

            if (versTod == null)
            {
                return 0;
            }

            // True when the death benefit is paid as a lump sum. The flag is passed to every
            // BerechneRzd call below.
            var kapitalInRenteUmgerechnet = versTod.Auszahlungsweise == BT_ST_Zahlungsweise.Kapitalauszahlung;

            var erreichbarerAnspruch = BT_BavBasis.BerechneErreichbarerAnspruch(versTod, zusage);
            var erreichbarerAnspruchNachKapitalUmwandlung = erreichbarerAnspruch;

            // When the death benefit is a percentage of a known retirement amount, the funded
            // result uses that share instead. Example: Betrag 1000, Prozentsatz 60 → 1000*60/100 =
            // 600.
            if (versTod.Prozentsatz != null && versAlter != null && versAlter.Betrag != null)
            {
                var altersVersorgung = versAlter.Betrag * versTod.Prozentsatz;
                erreichbarerAnspruchNachKapitalUmwandlung = altersVersorgung / temp_100;
            }

            var ergebnisAusfinanziert = BerechneRzd<BT_WitwenVersorgung>(zusage, kapitalInRenteUmgerechnet, erreichbarerAnspruchNachKapitalUmwandlung);

            // The branches decide what is stored on versTod. If a capital-to-annuity conversion is
            // required, or the percentage changed the claim, the unconverted claim is used with
            // the last argument false, and the result is also reported as the pre-retirement
            // value. Otherwise an increase schedule or the plain claim decides.
            if (BT_UmwandlungKapitalRente.MussUmgerechnetWerden<BT_WitwenVersorgung>(zusage) ||
                (erreichbarerAnspruch != null &&
                erreichbarerAnspruch != erreichbarerAnspruchNachKapitalUmwandlung))
            {
                rzdTodVorRentenBeginn = BerechneRzd<BT_WitwenVersorgung>(zusage, kapitalInRenteUmgerechnet, erreichbarerAnspruch, false);
                versTod.RuckzudeckendeLeistung = rzdTodVorRentenBeginn;
            }
            else if (versTod.Steigerung != null)
            {
                // With an increase schedule, the stored value is the commitment amount after the
                // increases counted up to insurance start, minus the Betrag of any existing death
                // cover (0 if there is none).
                BT_VersorgungFunktionen vFun = new BT_VersorgungFunktionen(zusage);
                var grundbetrag = vFun.GetGrundbetrag(versTod);
                var anzahlSteigerungen = versTod.GetAnzahlSteigerungenBisVersicherungsbeginn(LebenProdukt);
                var zusagebetrag = vFun.GetZusagebetragNachSteigerung(versTod, anzahlSteigerungen);

                decimal bisherigeRdz = 0;
                BT_Versorgung bisherigeToddVers = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>();
                if (bisherigeToddVers != null)
                {
                    bisherigeRdz = bisherigeToddVers.Betrag ?? 0;
                }

                versTod.RuckzudeckendeLeistung = zusagebetrag - bisherigeRdz;
            }
            else
            {
                versTod.RuckzudeckendeLeistung = BerechneRzd<BT_WitwenVersorgung>(zusage, kapitalInRenteUmgerechnet, erreichbarerAnspruch ?? 0, false);
            }

            if (versTod.RuckzudeckendeLeistung != ergebnisAusfinanziert)
            {
                rzdTodVorRentenBeginn = versTod.RuckzudeckendeLeistung;
            }
            return ergebnisAusfinanziert;
        }

        #endregion

        #region Zusage aus Angebot

        /// <summary>
        /// Füllt die Zusage anhand das Leben-Produkt. Vorhandene garantierte oder kalkulierte Versorgungen im Ziel werden angepasst,
        /// Werte über dem förderfähigen Anspruch bzw. der Rückdeckung werden aber nicht überschrieben.
        /// </summary>
        /// <param name="produkt"></param>
        protected void FuelleZusageAusAngebot(BT_Produkt produkt)
        {
            int temp_100 = 100;

            // Returns without changes when the product, its BAV part or its Zusage is missing.
            if ((produkt == null) || (produkt.BAV == null) || (produkt.BAV.Zusage == null))
            {
                return;
            }

            BT_Zusage zusage = produkt.BAV.Zusage;
            BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();

            zusage.Leistungssteigerung = hauptVersicherung.GetRentensteigerung();

            BT_AltersVersorgung versAlter = zusage.GetVersorgung<BT_AltersVersorgung>();

            if (versAlter != null)
            {
                // For a lifelong annuity, the retirement amount is the guaranteed monthly value
                // for the main insurance's term in years (0 if unknown), and the provision is
                // marked fully funded.
                if (versAlter.Auszahlungsweise == BT_ST_Zahlungsweise.LebenslangeRente)
                {
                    if (hauptVersicherung is BT_ArbeitskraftAbsicherung)
                    {
                        //Arbeitskraftabsicherung darf nur Teil der Gesamtversorgung sein
                        versAlter.Betrag = null;
                        zusage.AltersleistungsBeginn = null;
                    }
                    else
                    {
                        int laufzeitinJahren = hauptVersicherung.DauerInJahren() ?? 0;
                        decimal? garantierteLeistung = SucheBetragDecimal(produkt, laufzeitinJahren, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
                        versAlter.Betrag = garantierteLeistung;
                        versAlter.Ausfinanzierungsgrad = temp_100;
                        // A new AltersleistungsBeginn replaces the existing one only when the
                        // product has an end date; otherwise the previous value stays. ArtID falls
                        // back to bitte_waehlen.
                        if (produkt.Ablauf_DateTime != null)
                        {
                            zusage.AltersleistungsBeginn = new BT_AltersleistungsBeginn()
                                                               {
                                                                   ArtID = hauptVersicherung.VorgabeRentenbeginn ?? BT_ST_VorgabeRentenbeginn.bitte_waehlen,
                                                                   Termin_DateTime = hauptVersicherung.Ablauf_DateTime.Value.Date,
                                                                   Alter = new BT_Dauer() { LaufzeitJahre = hauptVersicherung.Endalter }
                                                               };
                        }
                    }
                }
                else if (versAlter.Auszahlungsweise == BT_ST_Zahlungsweise.Kapitalauszahlung)
                {
                    // A lump-sum retirement provision uses the guaranteed capital payment for the
                    // term instead of the monthly value.
                    int laufzeitinJahren = hauptVersicherung.DauerInJahren() ?? 0;
                    decimal? garantierteLeistung = SucheBetragDecimal(produkt, laufzeitinJahren, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);
                    versAlter.Betrag = garantierteLeistung;
                    versAlter.Ausfinanzierungsgrad = temp_100;
                    if (produkt.Ablauf_DateTime != null)
                    {
                        zusage.AltersleistungsBeginn = new BT_AltersleistungsBeginn()
                                                           {
                                                               ArtID = hauptVersicherung.VorgabeRentenbeginn ?? BT_ST_VorgabeRentenbeginn.bitte_waehlen,
                                                               Termin_DateTime = hauptVersicherung.Ablauf_DateTime.Value.Date,
                                                               Alter = new BT_Dauer() { LaufzeitJahre = hauptVersicherung.Endalter }
                                                           };
                    }
                }
                else
                {
                    // Bei Berufsunfähigkeit oder Kapital-Todesfall:
                    versAlter.Betrag = null;
                }
            }

            // An invalidity provision is kept only when the guaranteed monthly BU annuity is
            // positive. A null or zero value removes any existing one from zusage.Versorgung.
            decimal? leistungRente = GarantierteBURenteMtl(produkt);
            BT_InvalidenVersorgung versInvalide = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            if (leistungRente > 0)
            {
                if (versInvalide == null)
                {
                    versInvalide = new BT_InvalidenVersorgung();
                    zusage.Versorgung.Add(versInvalide);
                }
                versInvalide.Ausfinanzierungsgrad = temp_100;
                versInvalide.Auszahlungsweise = BT_ST_Zahlungsweise.LebenslangeRente;
                versInvalide.Betrag = leistungRente;
                // versAlter.Betrag was just set from the product above. A positive retirement
                // amount makes the invalidity annuity non-lifelong (false); otherwise Lebenslang
                // is left null.
                if (versAlter != null && (versAlter.Betrag ?? 0) > 0)
                {
                    versInvalide.Lebenslang = false;
                }
                else
                {
                    versInvalide.Lebenslang = null;
                }
            }
            else
            {
                if (versInvalide != null)
                {
                    zusage.Versorgung.Remove(versInvalide);
                }
            }

            BT_WitwenVersorgung versTod = zusage.GetVersorgung<BT_WitwenVersorgung>();
            // With a survivors' annuity, the guaranteed monthly value for duration 1 becomes a
            // lifelong annuity provision without any increase. A non-positive value removes the
            // death provision.
            if (hauptVersicherung.HatHinterbliebenenrente())
            {
                decimal? leistungHinterbliebene = SucheBetragDecimal(produkt, 1, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115);

                if (leistungHinterbliebene > 0)
                {
                    if (versTod == null)
                    {
                        versTod = new BT_WitwenVersorgung();
                        zusage.Versorgung.Add(versTod);
                    }

                    versTod.Ausfinanzierungsgrad = temp_100;
                    versTod.Auszahlungsweise = BT_ST_Zahlungsweise.LebenslangeRente;
                    versTod.Betrag = leistungHinterbliebene;
                    versTod.Steigerung = null;
                }
                else
                {
                    if (versTod != null)
                    {
                        zusage.Versorgung.Remove(versTod);
                    }
                }
            }
            else
            {
                // Without a survivors' annuity, the death benefit is a lump sum equal to one year
                // of total premium: the premium per instalment times the factor from IntZahlweise.
                // Example: premium 100, factor 12 → 1200.
                decimal? gesamtJahresbetrag = produkt.GetBeitragWert(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01) * BT_DatenAllgemein.IntZahlweise(produkt.GewuenschteZahlungsweise);
                if (gesamtJahresbetrag > 0)
                {
                    if (versTod == null)
                    {
                        versTod = new BT_WitwenVersorgung();
                        zusage.Versorgung.Add(versTod);
                    }

                    versTod.Ausfinanzierungsgrad = temp_100;
                    versTod.Auszahlungsweise = BT_ST_Zahlungsweise.Kapitalauszahlung;
                    versTod.Betrag = gesamtJahresbetrag;

                    BT_Steigerung steigerungTod = null;

                    int zahlungsdauer = produkt.GetBeitragszahlungsdauerInJahren() ?? 0;
                    // Increases apply only when premiums are paid for more than one year, and
                    // Anzahl counts the years after the first. Example: 10 payment years → 9
                    // increases. A variable death benefit takes its step from
                    // GetSteigerungTodesfallleistung. A non-constant benefit grows by the annual
                    // premium. A constant one gets no step.
                    if (zahlungsdauer > 1)
                    {
                        decimal? steigerung = null;
                        if (hauptVersicherung.HatTodesfallleistungVariabel())
                        {
                            steigerung = GetSteigerungTodesfallleistung(hauptVersicherung);
                        }
                        else if (!hauptVersicherung.HatTodesfallleistungKonstant())
                        {
                            steigerung = gesamtJahresbetrag;
                        }

                        if ((steigerung ?? 0) != 0)
                        {
                            steigerungTod = new BT_Steigerung()
                            {
                                Art = BT_ST_SteigerungArt.dynamisch,
                                Wert = steigerung,
                                Anzahl = zahlungsdauer - 1
                            };
                        }
                    }
                    // A null or zero step leaves steigerungTod null, which clears any earlier
                    // Steigerung on the provision.
                    versTod.Steigerung = steigerungTod;

                }
                else
                {
                    if (versTod != null)
                    {
                        zusage.Versorgung.Remove(versTod);
                    }
                }
            }
        }

        #endregion

        #region ZusageVerlauf zu Zusage

        /// <summary>
        /// Writes the death amount into the Alter history when the insured person is employed, and
        /// into the VozVersichert history otherwise. When a pre-retirement amount exists, the main
        /// entry is dated at retirement start and a second entry dated at product start carries
        /// that pre-retirement amount.
        /// </summary>
        private void SetzeVerlaufLeistungsorientiertHinterbliebenen(BT_Zusage zusage, BT_Versorgung versorgung)
        {
            BT_Produkt produkt = BavProdukt();
            decimal? rDzAltVz;
            BT_ZusageVerlauf verlauf = null;
            if (VersichertePerson.GetBerufsstatus() == BT_ST_Berufsstatus.im_Beruf)
            {
                verlauf = zusage.TarifOptimierung.GetZusageVerlauf(BT_ST_Versorgungsart.Alter, true);
            }
            else
            {
                verlauf = zusage.TarifOptimierung.GetZusageVerlauf(BT_ST_Versorgungsart.VozVersichert, true);
            }

            verlauf.Auszahlungsweise = versorgung.Auszahlungsweise;

            // Only the main amount is clamped at zero; the pre-retirement amount is not.
            decimal? rdz = Math.Max(BerechneRueckzudeckendeLeistungTod(zusage, out rDzAltVz), 0);

            BT_VerlaufsEintrag eintrag = new BT_VerlaufsEintrag();
            eintrag.Betrag = rdz;
            verlauf.Verlaufseintrag.Add(eintrag);

            if (rDzAltVz != null)
            {
                eintrag.Termin_DateTime = zusage.GetDatumAltersleistungsbeginn();

                // If the main amount is positive but the pre-retirement amount is zero or
                // negative, the latter is replaced by 0.01.
                if (rdz != null && rdz > 0 && rDzAltVz != null && rDzAltVz <= 0)
                {
                    rDzAltVz = 0.01M;
                }

                verlauf.Verlaufseintrag.Add(new BT_VerlaufsEintrag() { Betrag = rDzAltVz, Termin_DateTime = produkt.Beginn_DateTime });
            }
        }


        /// <summary>
        /// The retirement amount comes from BerechneRueckzudeckendeLeistungAlter without clamping.
        /// The invalidity amount is clamped at zero and goes to the Alter history for invalidity
        /// pensioners and to Berufsunfaehigkeit otherwise. Other provision types leave vart null
        /// and write 0.
        /// </summary>
        private void SetzeVerlaufLeistungsorientiertAlterInvaliden(BT_Zusage zusage, BT_Versorgung versorgung)
        {
            BT_ST_Versorgungsart? vart = null;
            decimal rdz = 0;

            if (versorgung is BT_AltersVersorgung)
            {
                vart = BT_ST_Versorgungsart.Alter;
                rdz = BerechneRueckzudeckendeLeistungAlter(zusage);
            }
            else if (versorgung is BT_InvalidenVersorgung)
            {
                rdz = Math.Max(BerechneRueckzudeckendeLeistungInvalide(zusage), 0);
                if (VersichertePerson != null && VersichertePerson.IstInvalidenrentner())
                {
                    vart = BT_ST_Versorgungsart.Alter;
                }
                else
                {
                    vart = BT_ST_Versorgungsart.Berufsunfaehigkeit;
                }

                // When IstBuErlaubt returns false, the invalidity amount is forced to 0 after it
                // has been computed. BerechneRueckzudeckendeLeistungInvalide has already stored
                // its own value on the provision by then.
                if (!IstBuErlaubt())
                {
                    rdz = 0;
                }
            }

            BT_ZusageVerlauf verlauf = zusage.TarifOptimierung.GetZusageVerlauf(vart, true);
            verlauf.Auszahlungsweise = versorgung.Auszahlungsweise;

            // Overwrites the Betrag of the entry FirstOrNew returns and leaves any further entries
            // unchanged.
            verlauf.Verlaufseintrag.FirstOrNew().Betrag = rdz;
        }        

        /// <summary>
        /// Sets every negative Betrag in all Vorgabe histories to 0. A null Betrag stays null
        /// because a comparison with null is false.
        /// </summary>
        private void KorrigiereNegativenBetrag(BT_Zusage zusage)
        {
            foreach (BT_ZusageVerlauf verlauf in zusage.TarifOptimierung.Vorgabe)
            {
                foreach (BT_VerlaufsEintrag eintrag in verlauf.Verlaufseintrag)
                {
                    if (eintrag.Betrag < 0)
                    {
                        eintrag.Betrag = 0;
                    }
                }
            }
        }


        #endregion
    }
}
