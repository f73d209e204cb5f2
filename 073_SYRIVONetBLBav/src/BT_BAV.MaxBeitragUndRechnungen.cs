namespace SYRIVO.Net.BL.BAV {
    using NVG = SYRIVO.Net.DM.Zendelio.Leben;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.BL.BAV.Auslagerung;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Sicherheit;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        public IBT_Meldung PruefeEurWertHinterbliebenenrente()
        {
            // Any product that is not a BT_Rente ends up as null here and produces no message.
            BT_Rente rente = this.LebenElementarProduktHV as BT_Rente;

            // Wenn die Hinterbliebenenrente von einem EUR-Betrag abhängt,
            // und die Höhe der Rente ist für einen Hinterbliebenen nicht
            // festgelegt bzw. kann nicht ermittelt werden.
            if (rente != null &&
                rente.Hinterbliebenenversorgung != null &&
                rente.Hinterbliebenenversorgung.VorgabeArt == NVG.BT_ST_VorgabeArt.Euro &&
                (rente.Hinterbliebenenversorgung.VorgabeWert ?? 0) == 0)
            {
                return BT_MeldungsFactory.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, 
                    default(BT_ST_Meldung), 
                    Resource.FehlerHiBliEur);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Ermittelt den maximal möglichen monatlichen BAV-Beitrag (Brutto) für das angegebene Jahr im Rahmen der Steuergrenzen.
        /// </summary>
        /// <param name="jahr">Geschäftsjahr</param>
        /// <returns>Monatlicher Beitrag oder null, wenn keine Obergrenze besteht</returns>
        public decimal? MaxBavBeitrag(BT_Produkt produkt, int? jahr, BT_ST_Zahlungsweise zw, IBT_Benutzer benutzer, bool mitSonderbeitrag)
        {
            // Null means no upper limit. Only direct insurance and Pensionskasse products are
            // capped.
            if (!produkt.IstDirektversicherung() && !produkt.IstPensionskasse())
            {
                return null;
            }

            if (produkt.IstVervielfaeltigung())
            {
                // Hat keine eigene Kalkulationsbasis
                return null;
            }

            // Users with the right for extended limits get no cap.
            if (benutzer != null && benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
            {
                return null;
            }

            // The year is only checked after the early returns, so a null year is accepted
            // whenever no cap applies.
            if (jahr == null)
            {
                throw new ArgumentNullException("jahr", "interner Fehler: BAV.MaxBavBeitrag benötigt gültige Jahreszahl");
            }
            
            BT_AnalysePartnerDaten analysePartnerKunde = this.AnalysePartnerDatenKunde;

            if (mitSonderbeitrag && analysePartnerKunde != null)
            {
                // Existing contracts under 40b (employee plus employer) rule out the extra
                // contribution, so the lower limit is used instead.
                if (analysePartnerKunde.GetBestehendenDv40bBeitragAN() + analysePartnerKunde.GetBestehendenDv40bBeitragAG() > 0)
                {
                    mitSonderbeitrag = false;
                }
            }

            decimal beitrag;
            if (mitSonderbeitrag)
            {
                beitrag = BT_Steuergroessen.MaxBavBeitragMitSonderbeitrag(new DateTime(jahr.Value, 1, 1), default(BT_ST_Zahlungsweise));
            }
            else
            {
                beitrag = BT_Steuergroessen.MaxBavBeitrag(new DateTime(jahr.Value, 1, 1), default(BT_ST_Zahlungsweise));
            }

            if (analysePartnerKunde != null)
            {
                decimal dv = analysePartnerKunde.GetBestehendenDvPkPfBeitragAN();
                dv += analysePartnerKunde.GetBestehendenDvPkPfBeitragAG();
                // Existing contributions to direct insurance, pension funds and Pensionskassen use
                // up part of the annual limit. The result is kept at zero or above, so it never
                // turns negative.
                beitrag = Math.Max(0, beitrag - dv);
            }

            // The annual limit is split by the number of payments per year and rounded half away
            // from zero to whole cents. Example: 3000 a year paid monthly gives 3000 / 12 =
            // 250.00.
            beitrag = Math.Round(beitrag / BT_DatenAllgemein.IntZahlweise(zw), 2, MidpointRounding.AwayFromZero);
            return beitrag;
        }
        

        /// <summary>
        /// Ermittelt den zu berechneten Gesamtbeitrag für das angegebene Jahr. Evtl. wird vorher noch eine Rückdatierung berücksichtigt.
        /// </summary>
        /// <param name="jahr">Geschäftsjahr</param>
        /// <returns>Monatlicher Beitrag</returns>
        public decimal BerechneBeitragImJahr(int jahr)
        {
            BT_Produkt produkt = this.LebenProdukt;
            if (produkt == null)
            {
                throw new NullReferenceException("interner Fehler: BT_BAV.BerechneBeitragImJahr() benötigt gültiges BiPRO-Leben-Produkt");
            }
            if (produkt.BAV == null)
            {
                throw new NullReferenceException("interner Fehler: BT_BerechneBeitragImJahr benötigt Leben-Produkt als betriebliche Versorgung");
            }

            BT_Beitrag beitrag = produkt.GetBeitragObjekte(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();

            // A missing or zero total contribution means nothing is due in any year.
            if (beitrag == null || beitrag.Betrag == null || beitrag.Betrag == 0)
            {
                return 0;
            }
            
            // Bei Versicherung beginnt die Zahlung mit dem Produktbeginn,
            // bei BV mit dem Zusagedatum
            DateTime? zahlungBeginn = null;
            // An insurance starts paying at the product start. Every other form of financing
            // starts at the date of the promise.
            if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Versicherung)
            {
                zahlungBeginn = produkt.Beginn_DateTime;
            }
            else
            {
                zahlungBeginn = produkt.BAV.Zusagedatum_DateTime;
            }

            if (zahlungBeginn == null)
            {
                throw new NullReferenceException("interner Fehler: BerechenBeitragImJahr benötigt gültigen Beginn der Beitragszahlung");
            }

            DateTime zahlungEnde = zahlungBeginn.Value; // Initialisieren mit Wert, der auf jeden Fall zusätzliche Zahlungen ausschließt

            decimal jahresBeitrag = 0;

            // Berechne voraussichtliche mögliches Ende
            if (beitrag.Dauer != null) { 
                if (beitrag.Dauer.LaufzeitJahre != null) {
                    // The end is the payment start plus the whole years of the term.
                    zahlungEnde = zahlungEnde.AddYears((int)beitrag.Dauer.LaufzeitJahre);
                }
                if (beitrag.Dauer.LaufzeitMonate != null)
                {
                    // The months of the term are added less one, so the end lands on the month of
                    // the last payment. Example: start 2020-03-01, 5 years and 6 months gives
                    // 2025-03-01, then plus 5 months gives 2025-08-01.
                    zahlungEnde = zahlungEnde.AddMonths((int)beitrag.Dauer.LaufzeitMonate - 1);
                }
            }

            BT_ST_Zahlungsweise? zahlungsweise = produkt.GewuenschteZahlungsweise;
            if (zahlungsweise == null)
            {
                throw new NullReferenceException("interner Fehler: BerechneBeitragImJahr benötigt Leben-Produkt mit gültiger gewünschter Zahlungsweise");
            }
            
            // The first year is tested before the last year, so when start and end fall in the
            // same year, the first-year rule applies.
            if (jahr < zahlungBeginn.Value.Year)
            {
                // Before the payment start nothing is due.
                jahresBeitrag = 0;
            }
            else if (jahr == zahlungBeginn.Value.Year)
            {
                // erstes Jahr
                jahresBeitrag = BT_DatenAllgemein.ZahlungImJahr(beitrag.Betrag.Value, zahlungBeginn.Value.Month, zahlungsweise.Value);
            }
            else if (jahr == zahlungEnde.Year)
            {
                // letztes Jahr
                decimal vergangeneZahlung = BT_DatenAllgemein.ZahlungImJahr(beitrag.Betrag.Value, 1, zahlungsweise.Value);
                decimal laufendeZahlung = BT_DatenAllgemein.ZahlungImJahr(beitrag.Betrag.Value, zahlungBeginn.Value.Month, zahlungsweise.Value);
                // In the last year, the amount paid from January minus the amount paid from the
                // start month onward leaves the part of the year before the start month.
                jahresBeitrag = vergangeneZahlung - laufendeZahlung;
            }
            else if (jahr > zahlungEnde.Year)
            {
                // After the last payment year nothing is due.
                jahresBeitrag = 0;
            }
            else
            {
                // Any year between the first and the last is charged as a full year from January.
                jahresBeitrag = BT_DatenAllgemein.ZahlungImJahr(beitrag.Betrag.Value, 1, zahlungsweise.Value);
            }

            return jahresBeitrag;
        }

        /// <summary>
        /// Prüft, ob die Ratenzahlung den Vorgaben entspricht.
        /// </summary>
        /// <returns>Meldung oder null</returns>
        public IBT_Meldung PruefeTaldazaRatenzahlung()
        { 
            NVG.BT_Zusage zusage = this.GetZusage(false);

            if (zusage != null && zusage.Auslagerung != null && zusage.Auslagerung.FinanzierungTaldaza != null &&
                zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig != null &&
                zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung != null)
            {
                NVG.BT_Ratenzahlung ratenzahlung = zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung;

                // A missing first rate counts as 0, so it fails the minimum check whenever a
                // minimum applies.
                decimal rate1 = ratenzahlung.Rate.FirstOrDefault() ?? 0;
                decimal minRate1 = GetMinRate1();

                // In percent mode a first rate of 100 % or more is rejected before the minimum
                // check.
                if (ratenzahlung.VorgabeArt == NVG.BT_ST_RatenVorgabeArt.Prozent && rate1 >= 100)
                {
                    return BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        null,
                        "Die erste Rate muss weniger als 100 % betragen.");
                }

                if (rate1 < minRate1)
                {
                    string minRate = BT_AllgemeineFunktionen.KonvertToString(minRate1, 2);
                    string einheit = string.Empty;

                    if (ratenzahlung.VorgabeArt == NVG.BT_ST_RatenVorgabeArt.Prozent)
                    {
                        einheit = " %";
                    }
                    else if (ratenzahlung.VorgabeArt == NVG.BT_ST_RatenVorgabeArt.EUR)
                    {
                        einheit = " EUR";
                    }

                    return BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        null,
                        "Die 1. Rate muss mindestens " + minRate + einheit + " betragen.");
                }
            }

            return null;
        }

        /// <summary>
        /// Prüft die Ergebnisse der bilanzförmigen TALDAZA.
        /// </summary>
        /// <param name="meldungen">Liste der aufgetretenen Fehler</param>
        /// <param name="produkt">bAV-Produkt</param>
        /// <param name="taldazaBilanz">Ergebnis bilanzförmige TALDAZA</param>
        public static bool PruefeErgebnisseTaldazaBilanz(List<IBT_Meldung> meldungen, BT_Produkt produkt, NVG.BT_TaldazaBilanzfoermig taldazaBilanz, IBT_Benutzer benutzer)
        {
            bool ergebnisOK = true;

            // Wenn als Zahlungsweise 'Einmalbeitrag' eingegeben wird, 
            // muss der Mindesteinmalbeitrag von 10.000 EUR erreicht werden
            BT_ST_Zahlungsweise? zahlungsweise = produkt.GewuenschteZahlungsweise;

            if (zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                decimal? einmalbeitrag = BT_BavBasis.GetEinmalbeitragTaldaza(produkt);

                // A missing single premium is not checked. Only a value below 10,000 EUR adds a
                // message.
                if (einmalbeitrag.HasValue && einmalbeitrag < 10000)
                {
                    string meldung = "Der Einmalbeitrag der bilanzförmigen TALDAZA muss mindestens " 
                        + BT_AllgemeineFunktionen.KonvertToString(10000, 0) 
                        + " EUR betragen.";

                    meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        null, 
                        meldung));

                    ergebnisOK = false;
                }
            }

            // Prüfe angerechneten Wert der RDV (als Absicherung für den Fall,
            // dass der Nutzer die Ausgabefelder manuell editiert):
            if (taldazaBilanz != null && taldazaBilanz.Rueckdeckungsversicherung != null &&
                taldazaBilanz.Rueckdeckungsversicherung.VerlaufsEintrag != null &&
                taldazaBilanz.TaldazaErgebnis != null)
            {
                // Missing amounts count as 0, so a missing obligation allows no credit above 0.
                decimal anrechnung = taldazaBilanz.Rueckdeckungsversicherung.VerlaufsEintrag.Betrag ?? 0;
                decimal verpflichtung = taldazaBilanz.TaldazaErgebnis.Gesamtbewertungssumme ?? 0;

                // Legt die max. Anrechnung der RDV fest
                decimal maxAnrechnung;

                if (benutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_ErweiterteGrenzenRdvAnrechnung))
                {
                    maxAnrechnung = verpflichtung;
                }
                else
                {
                    // Without the right, the reinsurance may be credited with at most half of the
                    // total obligation.
                    maxAnrechnung = verpflichtung * 0.5M;
                }

                if (anrechnung > maxAnrechnung)
                {
                    string meldung = "Der anzurechnende Wert der RDV ist zu hoch.";

                    meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        null,
                        meldung));

                    ergebnisOK = false;
                }
            }

            // Ratenzahlung: 1. Rate darf höher sein, folgende Raten aber nicht (erhöhen)
            if (taldazaBilanz != null && taldazaBilanz.TaldazaErgebnis != null && taldazaBilanz.TaldazaErgebnis.Bruttobeitrag.Count > 1)
            {
                // Only the first two gross contributions are compared. A first rate equal to or
                // above the follow-up rate passes.
                if (taldazaBilanz.TaldazaErgebnis.Bruttobeitrag[0] < taldazaBilanz.TaldazaErgebnis.Bruttobeitrag[1])
                {
                    string meldung = "Die Höhe der Raten muss gleichbleibend oder fallend sein. Bitte erhöhen Sie die Anzahl der "
                        + "Raten oder den Betrag der 1. Rate.";
                    meldung += Environment.NewLine + "1. Rate: " + BT_AllgemeineFunktionen.KonvertToString(
                        taldazaBilanz.TaldazaErgebnis.Bruttobeitrag[0], 0) + " EUR";
                    meldung += Environment.NewLine + "Folgeraten: " + BT_AllgemeineFunktionen.KonvertToString(
                        taldazaBilanz.TaldazaErgebnis.Bruttobeitrag[1], 0) + " EUR";

                    meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        null,
                        meldung));

                    ergebnisOK = false;
                }
            }

            // All three checks always run, so several messages can be added in one call.
            return ergebnisOK;
        }

        /// <summary>
        /// Prüft, ob die Pensionszusage mit der Rückdeckungsversicherung ausfinanziert werden kann.
        /// Ermittelt, ob die rückzudeckende Leistung bei Tod und bei Versorgungsfall Null ist.
        /// </summary>
        /// <returns>true, wenn die Zusage ausfinanziert werden kann.</returns>
        protected bool IstPensionszusageAusfinanziert()
        {
            bool ausfinanziert = false;

            NVG.BT_Zusage zusage = this.GetZusage(false);

            // Without a promise the result is false.
            if (zusage == null)
            {
                return ausfinanziert;
            }

            NVG.BT_AltersVersorgung avs = zusage.GetVersorgung<NVG.BT_AltersVersorgung>(false);
            NVG.BT_InvalidenVersorgung ivs = zusage.GetVersorgung<NVG.BT_InvalidenVersorgung>(false);

            decimal? wertRuecktrittTod;
            decimal wertRuecktrittGehaltsumwandlung = this.BerechneRueckzudeckendeLeistungTod(this.GetZusage(false), out wertRuecktrittTod);

            // The promise counts as fully funded only when all four amounts are zero or less. A
            // missing old-age or disability provision counts as nothing left to reinsure.
            if (((avs == null) || (avs.RuckzudeckendeLeistung <= 0)) &&
                ((ivs == null) || (ivs.RuckzudeckendeLeistung <= 0)) &&
                ((wertRuecktrittTod ?? 0) <= 0) && (wertRuecktrittGehaltsumwandlung <= 0))
            {
                ausfinanziert = true;
            }

            return ausfinanziert;
        }

        /// <summary>
        /// Liefert die minimale Höhe der 1. Rate in % oder EUR.
        /// </summary>
        /// <returns>Minimale Höhe der 1. Rate</returns>
        private decimal GetMinRate1()
        {
            NVG.BT_Zusage zusage = this.GetZusage(false);

            if (zusage != null && zusage.Auslagerung != null && zusage.Auslagerung.FinanzierungTaldaza != null)
            {
                var ratenVorgabeArt = BT_RatenVorgabeArtInfo.Create(zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig);

                if (ratenVorgabeArt != null && ratenVorgabeArt.Schluessel == BT_RatenVorgabeArtInfo.Prozent.Schluessel)
                {
                    int? anzRaten = zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung.Anzahl;

                    // A missing or non-positive number of rates skips the percentage minimum,
                    // which avoids a division by zero below.
                    if (anzRaten > 0)
                    {
                        var tarifTaldazaBilanz = BT_TarifTaldazaBilanzInfo.Create(this.LebenElementarProduktHV);

                        if (tarifTaldazaBilanz != null && tarifTaldazaBilanz.Schluessel == BT_TarifTaldazaBilanzInfo.TALDAZARxx03L.Schluessel)
                        {
                            // This tariff uses a fixed minimum first rate of 50 %, whatever the
                            // number of rates.
                            return 50;
                        }
                        else
                        {
                            // The minimum first rate in percent is 100 divided by the number of
                            // rates, rounded up to two decimals so that the rates can never add up
                            // to less than 100 %. Example: 3 rates give 33.333… %, times 100 is
                            // 3333.33, rounded up to 3334, divided by 100 is 33.34 %.
                            return Math.Ceiling(100M / anzRaten.Value * 100) / 100;
                        }
                    }
                }
                else if (ratenVorgabeArt != null && ratenVorgabeArt.Schluessel == BT_RatenVorgabeArtInfo.EuroGewichtet.Schluessel)
                {
                    // With weighted EUR rates the first rate must be at least 10,000 EUR.
                    return 10000;
                }
            }

            // Zero means there is no minimum, so any first rate passes the check in
            // PruefeTaldazaRatenzahlung.
            return 0;
        }

        #region Rechnungen
        /// <summary>
        /// Führt den Aufruf einer Rechnung für die Auslagerung durch, ermöglicht als Nebeneffekt das Rechnen
        /// für die versicherte Person (im Gegensatz zum Kunden/Unternehmen)
        /// </summary>
        /// <param name="produkt">Versicherung für die die Rechnung durchgeführt werden soll</param>
        /// <param name="meldungen">Liste mit Meldungen</param>
        internal void RufeRechnungAuslagerungAuf(BT_Produkt produkt, List<IBT_Meldung> meldungen)
        {
            if (produkt == null)
            {
                return;
            }

            NVG.BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            if (auslagerung != null)
            {
                // For pension fund or support fund transfers that include widows, the calculation
                // runs with the insured person. All other cases are calculated for the company
                // only.
                if ((produkt.IstPensionsfonds() && auslagerung.HatUebertragungPsWitwenTaldaza()) ||
                    (produkt.IstUnterstuetzungskasse() && (auslagerung.HatUebertragungFsWitwenRaldator() || auslagerung.HatUebertragungPsWitwenRaldator())))
                {
                    // FS oder Witwen TALDAZA oder RALDATOR: immer rechnen
                    meldungen.AddRange(this.RechneAngebot());
                    return;
                }
            }

            // Rechnen nur für Unternehmen
            BT_Person personTmp = this.MitVersichertePerson;
            // The insured person is cleared only for this calculation and set back right after it.
            this.MitVersichertePerson = null;
            meldungen.AddRange(this.RechneAngebot());
            this.MitVersichertePerson = personTmp;
        }

        /// <summary>
        /// Berechnet angebotene TALDAZA mit versicherungsförmiger Darstellung (Mischformen DO, DT, UO, UT und Witwenrente reine TALDAZA)
        /// </summary>
        protected void BerechneTaldazaVersicherungsfoermig(List<IBT_Meldung> meldungen)
        {
            BT_Produkt produkt = this.BavProdukt();
            NVG.BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            BT_Person person = this.VersichertePerson;

            this.PruefeZusage(meldungen);

            // Any message at all stops here, not only errors. The later checks test only for
            // errors.
            if (meldungen.Count > 0)
            {
                return;
            }

            this.SetTaldazaVersicherungsfoermigVorRechnung(meldungen);

            this.PruefeProdukt(meldungen, produkt);

            if (BT_DMErweiterungen.HatFehler(meldungen))
            {
                return;
            }

            // Anfrage (mit Person = null) spielen. Dabei werden mit der gewünschten Zahlungsweise
            // der erste Jahresbeitrag und der Monatsbeitrag errechnet, der für die weitere Bestimmung
            // des Beitrags wichtig ist.
            RufeRechnungAuslagerungAuf(produkt, meldungen);
            produkt = this.BavProdukt();
            auslagerung = produkt.GetAuslagerung();

            if (auslagerung != null && !BT_DMErweiterungen.HatFehler(meldungen))
            {
                decimal monatlicheRente = this.GetMtlRenteTaldaza(produkt);

                var beitragRechnergebnis = new BT_Beitragsberechnung(BT_Auslagerungsziel.Taldaza, auslagerung, person);

                // The contribution is only lowered when the result exceeds what the monthly
                // pension allows.
                if (beitragRechnergebnis.IstErgebnisZuHoch(produkt, monatlicheRente))
                {
                    beitragRechnergebnis.VerringereBeitrag(this, auslagerung, meldungen);
                }
            }
        }

        /// <summary>
        /// Berechnet angebotene RALDATOR (Leistungsplan und Witwenrente reine RALDATOR)
        /// </summary>
        protected void BerechneRaldator(List<IBT_Meldung> meldungen)
        {
            // Wird nur aufgerufen für RALDATOR DO, DT, UO und UT 
            BT_Produkt produkt = this.GetRaldatorProdukt();
            NVG.BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            this.PruefeZusage(meldungen);

            if (BT_DMErweiterungen.HatFehler(meldungen))
            {
                return;
            }

            this.SetRaldatorProduktVorRechnung();

            this.PruefeProdukt(meldungen, produkt);

            if (BT_DMErweiterungen.HatFehler(meldungen))
            {
                return;
            }
 
            // Hilfsobjekt, in das Anfrage und Ergebnis geschrieben werden
            BT_Geschaeftsvorgang geschaeftsvorgang = this.TAA.WeitereTAAs.FirstOrDefault();
            // The calculation runs on a separate BT_BAV built on the first further transaction,
            // using the same user.
            BT_BAV bav = new BT_BAV(geschaeftsvorgang);
            bav.AktuellerBenutzer = this.AktuellerBenutzer;

            // Berechnung Auslagerung (Unternehmen und versicherte Person)
            // Anfrage (mit Person = null) spielen. Dabei werden mit der gewünschten Zahlungsweise
            // der erste Jahresbeitrag und der Monatsbeitrag errechnet, der für die weitere Bestimmung
            // des Beitrags wichtig ist.
            bav.RufeRechnungAuslagerungAuf(produkt, meldungen);

            // Ergebnis zurück in aktive TAA schreiben
            this.TAA.WeitereTAAs.Clear();
            // The list of further transactions is replaced by the calculated transaction, so it
            // holds exactly one entry.
            this.TAA.WeitereTAAs.Add(bav.TAA);

            produkt = this.GetRaldatorProdukt();
            // The product is read again from the replaced transaction before its contribution is
            // corrected.
            SYRIVO.Net.BL.BavBasis.BT_DMErweiterungen.KorrigiereAnBeitrag(produkt);

            BT_TechnischeDaten technischeDaten = geschaeftsvorgang.ZusaetzlicheGeschaeftsvorgangDaten
                .OfType<BT_TechnischeDaten>().FirstOrDefault();

            if (technischeDaten != null)
            {
                // The value under hblSt is copied from the calculated transaction into this
                // object's technical data. An empty or blank value removes the entry.
                string hblSt = technischeDaten.GetWertZuSchluessel("hblSt");  // s. BT_Leben.cs > SetRaldatorProduktVorRechnung()

                if (string.IsNullOrWhiteSpace(hblSt))
                {
                    this.TechnischeDaten.LoescheEintrag("hblSt");
                }
                else
                {
                    this.TechnischeDaten.SetzeWertZuSchluessel("hblSt", hblSt);
                }
            }

            decimal monatlicheRente = this.GetMtlRenteRaldator(produkt);

            var beitragRechnergebnis = new BT_Beitragsberechnung(
                BT_Auslagerungsziel.Raldator, 
                auslagerung,         
                this.VersichertePerson); 

            if (beitragRechnergebnis.IstErgebnisZuHoch(produkt, monatlicheRente))
            {
                // The reduction runs on the separate BT_BAV, so its transaction has to be written
                // back again.
                beitragRechnergebnis.VerringereBeitrag(bav, auslagerung, meldungen);

                // Ergebnis in Eingangsobjekt schreiben
                this.TAA.WeitereTAAs.Clear();
                this.TAA.WeitereTAAs.Add(bav.TAA);

                produkt = this.GetRaldatorProdukt();
                // The contribution of the newly read product is corrected again after the
                // reduction.
                SYRIVO.Net.BL.BavBasis.BT_DMErweiterungen.KorrigiereAnBeitrag(produkt);
            }
        }

        /// <summary>
        /// Prüft die Zusage
        /// </summary>
        /// <param name="meldungen">Liste der aufgetretenen Fehler</param>
        private void PruefeZusage(List<IBT_Meldung> meldungen)
        {
            //  Bei Übertragung PS/Witwen auf TALDAZA oder bei Auslagerung auf RALDATOR:
            //  Altersversorgung muss vorhanden sein bei Berufsstatus Aktiv,
            //  Invalidenversorgung muss vorhanden sein bei Berufsstatus Bu
            NVG.BT_Zusage zusage = this.GetZusage(false);

            if (zusage != null)
            {
                NVG.BT_Auslagerung auslagerung = zusage.GetAuslagerung(false);
                BT_ST_Berufsstatus? berufsstatus = this.VersichertePerson.GetBerufsstatus();

                if (auslagerung != null && (auslagerung.AuslagerungTaldaza == NVG.BT_ST_FinanzierungTaldaza.UebertragungPsWitwen || auslagerung.AuslagerungRaldator == true))
                {
                    if (berufsstatus == BT_ST_Berufsstatus.im_Beruf)
                    {
                        if (zusage.GetVersorgung<NVG.BT_AltersVersorgung>(false) == null)
                        {
                            meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Es muss eine Altersversorgung vorhanden sein."));

                            // When the old-age provision is missing, the check stops after the
                            // first message.
                            return;
                        }
                    }
                    else if (berufsstatus == BT_ST_Berufsstatus.BerufsunfaehigAktiv)
                    {
                        // For a disabled but active person, the disability provision is required
                        // instead.
                        if (zusage.GetVersorgung<NVG.BT_InvalidenVersorgung>(false) == null)
                        {
                            meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Es muss eine Invalidenversorgung vorhanden sein."));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prüft Produkt.
        /// </summary>
        /// <param name="meldungen">Liste der Fehler</param>
        /// <param name="produkt">bAV-Versicherung</param>
        private void PruefeProdukt(List<IBT_Meldung> meldungen, BT_Produkt produkt)
        {
            // Produktbeginn (oder Antragsdatum)
            DateTime rueckdatierung = this.BlLeben.MaxRueckdatierung(produkt);

            DateTime minBeginn = rueckdatierung;
            DateTime? beginnProdukt = produkt.Beginn_DateTime;

            // If the product has no start date, the comparison is false and no message is added.
            if (minBeginn > beginnProdukt)
            {
                // The message is prefixed with RALDATOR for support funds and with TALDAZA otherwise.
                string meldung = produkt.IstUnterstuetzungskasse() ? "RALDATOR: " : "TALDAZA: ";
                meldung += "Zu diesem Termin kann kein Angebot erstellt werden. Der Übertragungstermin kann frühestens der " +
                    rueckdatierung.ToShortDateString() + " sein.";

                meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung));
            }
        }
        #endregion

        /// <summary>
        /// Fügt bei allen nicht vorhandenen Produktbestandteilen eine Id hinzu
        /// </summary>
        /// <param name="produkt">Produkt, bei dem die Felder gesetzt werden</param>
        protected void SetProduktbausteinIds(BT_Produkt produkt)
        {
            // Only missing IDs are filled in with a new GUID. IDs that already exist are kept.
            if (produkt.ID == null)
            {
                produkt.ID = Guid.NewGuid().ToString();
            }

            foreach (BT_Elementarprodukt ep in produkt.Elementarprodukt)
            {
                if (ep.ID == null)
                {
                    ep.ID = Guid.NewGuid().ToString();
                }
            }
        }
    }
}
