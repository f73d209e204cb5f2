/*
 * Builds the lists of screen-output rows for three printouts of a life insurance offer: NF, NFR
 * and NP. Each Erzeuge method starts a fresh list and calls a fixed sequence of Baustein helpers,
 * each of which appends rows to that list, and it adds rows of its own through
 * BT_BildschirmausgabeFabrik. The order of the calls is the order in which rows appear. NF and NP
 * read the product and its main insurance from the instance, while NFR takes the product as an
 * argument and returns null when the product or its main insurance is missing. NP works out one or
 * two example ages and renders a care-pension block for each through Beispiel, passing the years
 * from contract begin to that age as the row index for the value lookups.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Logging;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Klasse, welche von 'SYRIVO.Net.BL.Leben.BT_Leben' erbt und das Interface 'IBT_Druck' für die Erstellung von Ausgaben implementiert.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region interface BT_IDruck

        #region NF
        /// <summary>
        /// Output order: the premium-related rows, then a blank line, then the premium row for the
        /// product from TAA.GetKrankenProdukt(), then a survival section and finally a death
        /// section. Both sections branch on whether the main insurance is a lifelong tariff. hv is
        /// dereferenced without a check, so LebenElementarProduktHV must be set.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNFAusgabe()
        {
            List<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>();

            // Product and main insurance are read once and reused by every helper call below, so
            // all rows refer to the same objects.
            BT_Produkt lebenProd = this.LebenProdukt;
            BT_Elementarprodukt hv = this.LebenElementarProduktHV;

            BausteinBeitragsdepoteinzahlung(result, lebenProd);

            BausteinBeitragssumme(result, hv);
            BausteinBruttobeitragMonat(result, hv.GewuenschteZahlungsweise, lebenProd);
            BausteinBeitragNettoGemaessZahlweise(result, lebenProd);
            BausteinBeitragBavMisch(result, hv.GewuenschteZahlungsweise, lebenProd);
            BausteinDynamik(result, hv);

            result.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            BausteinKrankenTagegeldBeitrag(result, this.TAA.GetKrankenProdukt());


            // A lifelong tariff shows example surrender values at fixed ages. Other tariffs show
            // the fund-linked survival benefit instead.
            if (hv.IstLebenslangerTarif())
            {
                result.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Beispielhafte Leistungen bei Rückkauf"));

                // A row appears only for target ages above the entry age. The third argument of
                // GesamterRueckkaufswert is the number of years from entry to the target age.
                int eintrittsalter = this.EintrittsalterVp(lebenProd);

                if (eintrittsalter < 55)
                {
                    // With entry age 40 this passes 15, and the later rows pass 25 and 35. With
                    // entry age 60 the age-55 row is skipped and the age-65 row passes 5.
                    string w = this.GesamterRueckkaufswert(lebenProd, null, 55 - eintrittsalter);
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("im Alter von 55 Jahren", w));
                }

                if (eintrittsalter < 65)
                {
                    string x = this.GesamterRueckkaufswert(lebenProd, null, 65 - eintrittsalter);
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("im Alter von 65 Jahren", x));
                }

                // The age-75 row is likewise only added while the insured person is still below
                // 75 at entry.
                if (eintrittsalter < 75)
                {
                    string y = this.GesamterRueckkaufswert(lebenProd, null, 75 - eintrittsalter);
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("im Alter von 75 Jahren", y));
                }
                result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Ein Teilrückkauf des Vertrages kann jederzeit beantragt werden."));
            }

            else
            {
                BausteinErlebenKapitaltarifFondsgebunden(result, lebenProd, 1);
            }

            // Repeats the lifelong check because the death section has three variants: lifelong,
            // without health questions, and default.
            if (hv.IstLebenslangerTarif())
            {
                result.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                result.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Beispielhafte Leistungen bei Tod"));
                // The format "{0:0}" prints Hochrechnungszins with no decimal places, so 6 renders
                // as "6". It is followed by the superscript marker from
                // KonvertToHochgestelltString(1) and a closing parenthesis.
                result.Add(BT_BildschirmausgabeFabrik.Ueberschrift(String.Format("mit Wertsteigerung {0:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")", hv.Hochrechnungszins)));
                
                DateTime beginn;
                // Every date label below is derived from the begin date, so a missing begin date
                // stops the output with an exception rather than printing rows without dates.
                if (!hv.Beginn_DateTime.HasValue)
                {
                    throw new Exception("Interner Fehler in NFAusgabe: Hauptversicherung hat keinen Beginn.");
                }
                else
                {
                    // ReSharper disable once PossibleInvalidOperationException   // wegen vorstehender Prüfung
                    beginn = hv.Beginn_DateTime.Value;
                }

                int monatFuerTodesDatumVorBeginn;
                // Takes the month before the begin month and wraps January to 12. A March begin
                // gives 2, a January begin gives 12.
                if (beginn.Month - 1 == 0) // mit Monat vorher 
                    monatFuerTodesDatumVorBeginn = 12;
                else
                    monatFuerTodesDatumVorBeginn = beginn.Month - 1;

                // One death-benefit row for each of the years 1, 10 and 20 after contract begin.
                foreach (int jahreNachVertragsbeginn in new int[] {1, 10, 20})
                {
                    int jahr;
                    jahr = beginn.Year + jahreNachVertragsbeginn;
                    // For a January begin the previous month is December of the year before. The
                    // year is lowered by one so that the label still falls inside contract year n.
                    // A begin in January of year Y with n = 1 gives 02.12.Y, and a begin in March
                    // of year Y with n = 10 gives 02.02.(Y+10).
                    if (beginn.Month == 1) // um mitten im Jahr zu bleiben, also nicht auf das Beginnjahr vorher zu springen
                        jahr -= 1;

                    // The value uses the scenario from GetSzenario(), whereas the default branch
                    // at the end passes null as the scenario.
                    string wert = this.GesamteTodLeistungVorher(lebenProd, this.GetSzenario(), jahreNachVertragsbeginn);
                    // The label has the form "02.MM.YYYY", with the month padded to two digits by
                    // the "00" format.
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(String.Format("02.{0:00}.{1}", monatFuerTodesDatumVorBeginn, jahr), wert));
                }

            }
            else if (hv.IstOhneGesundheitsfragen())
            {
                result.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                result.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod "));
                result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("3 jähr. Wartezeit: Fondsguthaben mind. aber Beitragsrückgewähr"));
                result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab dem 4. Jahr EUR-Wert der Anteile"));
                result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("zuzüglich 5 % der Beitragssumme"));

                string gesamtTodesfallleistungAusVsol = this.GarantierteTodesfallleistungAusVsol(hv);
                result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mindestens aber", gesamtTodesfallleistungAusVsol));
            }
            else
            {
                // The default death section shows the fund value plus the percentage text and the
                // guaranteed minimum. The surplus and total rows appear only under the condition
                // below.
                result.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                result.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Tod ", "EUR-Wert der Anteile"));

                result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("zuzüglich 5 % der Beitragssumme"));

                string gesamtTodesfallleistungAusVsol = this.GarantierteTodesfallleistungAusVsol(hv);
                result.Add(BT_BildschirmausgabeFabrik.Tabelle1("mindestens aber", gesamtTodesfallleistungAusVsol));

                decimal? ueberschuesseErstesJahr = this.SucheBetragDecimal(lebenProd, 1, BT_EnumLeistungsArtVerlaufEintragErweitert.TodesfallleistungAus_146);
                // A missing value, zero or a negative value suppresses both the first-year surplus
                // row and the "gesamt" row.
                if (ueberschuesseErstesJahr.HasValue && ueberschuesseErstesJahr.Value > 0)
                {
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschüsse im 1. Jahr", ueberschuesseErstesJahr.Value.ToString()));

                    string tl = this.GesamteTodLeistungVorher(lebenProd, null, 1);
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("gesamt", tl));
                }
            }

            return result;
        }
        #endregion 'NF'

        #region NFR
        /// <summary>
        /// Returns null, not an empty list, when the product or its main insurance is missing, so
        /// callers must handle null. Otherwise the rows are built only from the passed product,
        /// except VersichertePerson, which is read from the instance.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNFRAusgabe(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return null;

            List<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>();

            BT_Person vp = this.VersichertePerson;

            BausteinBeitragsdepoteinzahlung(result, _lebenProdukt);

            // For a DoppelInvestSofortRente main insurance the guaranteed annual pension is shown
            // first. The same condition also suppresses the premium-sum row and the final death
            // rows.
            if (hauptVersicherung.IstDoppelInvestSofortRente())
            {
                result.Add(BT_BildschirmausgabeFabrik.Tabelle1("Garantierente jährlich", this.GarantierteRenteJaehrlich(hauptVersicherung), true));
            }

            // The premium-sum row needs both conditions: the product is not
            // DoppelInvestSofortRente and it contains no BT_PflegeAbsicherung element.
            if (!hauptVersicherung.IstDoppelInvestSofortRente() && !_lebenProdukt.HatElementarProdukt<BT_PflegeAbsicherung>())
            {
                BausteinBeitragssumme(result, hauptVersicherung);
            }
            BausteinGarantierteErlebensfallleistungInProzent(result, hauptVersicherung);

            BausteinBruttobeitragMonat(result, hauptVersicherung.GewuenschteZahlungsweise, _lebenProdukt);
            BausteinBeitragNettoGemaessZahlweise(result, _lebenProdukt);
            BausteinBeitragBavMisch(result, hauptVersicherung.GewuenschteZahlungsweise, _lebenProdukt);
            BausteinZVSBeitrag(result);

            BausteinDynamik(result, hauptVersicherung);
            BausteinGarantierteErlebensfallleistung(result, _lebenProdukt);

            // The survival heading is written with true here. When there is a call-off phase it is
            // written a second time with false, between the begin and end factors.
            BausteinUeberschriftErleben(result, _lebenProdukt, true);

            bool istAbrufbarAbLebensjahr = hauptVersicherung.HatAbrufphase();
            bool istZehnerTarif = hauptVersicherung.IstZehnerTarif();
            // With a call-off phase the rows come in the order begin factor, heading, end factor.
            if (istAbrufbarAbLebensjahr)
            {
                BausteinGarantierterRentenfaktorBeginnAbrufphase(_lebenProdukt, result);
                BausteinUeberschriftErleben(result, _lebenProdukt, false); 
                BausteinGarantierterRentenfaktorEndeAbrufphase(_lebenProdukt, result);
            }

            // The generic pension-factor row is skipped only when the main insurance has a
            // call-off phase and is also a Zehner tariff. In every other combination it is added.
            if (!istAbrufbarAbLebensjahr || !istZehnerTarif)
            {
                BausteinGarantierterRentenfaktor(hauptVersicherung, result);
            }

            BausteinHinweisGarantierenteKannSteigen(result, hauptVersicherung);

            BausteinMtlRenteAusuebungPflegeoption(result, vp, _lebenProdukt);

            // The first matching case decides the death rows: NFCR first, then bAV, then the
            // pension case without DoppelInvestSofortRente. The bAV and pension cases call the
            // same helper. A product that matches none gets no death rows.
            if (hauptVersicherung.IstNFCR())
            {
                BausteinBeiTod(result, _lebenProdukt);
            }
            else if (_lebenProdukt.IstBav())
            {
                BausteinBeiTodFondsBavPrivatRente(result, _lebenProdukt);
            }
            else if (_lebenProdukt.IstRenteOhneBasisZulagenRenteBieneMaja() && !hauptVersicherung.IstDoppelInvestSofortRente())
            {
                BausteinBeiTodFondsBavPrivatRente(result, _lebenProdukt);
            }

            return result;
        }
        #endregion NFR

        #region NFRExtern data
        public virtual void SetExterneDaten(string externeInformationenBase64codiert)
        {
            // nothing
        }
        #endregion NFRExtern data

        #region NP

        /// <summary>
        /// Output order: a blank line, the annual care pensions for levels III, II and I, the
        /// premium-related rows, then one or two example blocks. Birth date and main-insurance
        /// begin date are read with .Value, so both must be set.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNPAusgabe()
        {
            List<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>();

            BT_Elementarprodukt hauptVersicherung = this.LebenElementarProduktHV;
            BT_Produkt lebenProdukt = this.LebenProdukt;

            // eintrittsalter starts as null and is filled below. Despite its name it ends up
            // holding the years from contract begin to the example age, which Beispiel uses as the
            // row index.
            int? eintrittsalter = null;
            int? endAufschubdauerAlterDerPerson = null;
            int alterMonatBeginn;
            bool hinzugefuegt = false;

            BT_Person vp = this.VersichertePerson;
            this.Leerzeile(result);

            this.PflegeStufeIII(result);
            this.PflegeStufeII(result);
            this.PflegeStufeI(result);
            BausteinBeitragsdepoteinzahlung(result, this.LebenProdukt);

            this.BruttoBeitrag(result, lebenProdukt, out hinzugefuegt);
            this.Leerzeile(result);

            BausteinDynamik(result, hauptVersicherung);
            this.Leerzeile(result);

            // For the standard tariff the first example age is the age at the end of the deferral
            // period plus 5, but never below PflegerenteAlterKonstanteBeispiel1. Entry age 40 with
            // 20 deferral years gives 65, unless the constant is higher, in which case the
            // constant is used.
            if (BT_PflegeRenteProduktLinieInfo.IstStandardTarif(lebenProdukt))
            {
                endAufschubdauerAlterDerPerson = this.PflegeRenteAufschubdauerEndeAlterDerPerson(lebenProdukt);
                if (endAufschubdauerAlterDerPerson.HasValue)
                {
                    endAufschubdauerAlterDerPerson = endAufschubdauerAlterDerPerson.Value + 5;
                }
                if (!endAufschubdauerAlterDerPerson.HasValue || endAufschubdauerAlterDerPerson.Value < PflegerenteAlterKonstanteBeispiel1)
                {
                    endAufschubdauerAlterDerPerson = PflegerenteAlterKonstanteBeispiel1;
                }
            }

            // Non-standard tariffs, and standard tariffs without a deferral period, fall back to
            // the constant here.
            if (!endAufschubdauerAlterDerPerson.HasValue)
            {
                endAufschubdauerAlterDerPerson = PflegerenteAlterKonstanteBeispiel1;
            }

            if (!eintrittsalter.HasValue)
            {
                // The row index is the example age minus the age at contract begin. An example age
                // of 65 with age 40 at begin gives index 25.
                eintrittsalter = endAufschubdauerAlterDerPerson.Value - BT_AllgemeineFunktionen.Lebensalter(vp.Geburtsdatum_DateTime.Value, hauptVersicherung.Beginn_DateTime.Value);
            }
            this.Beispiel(result, lebenProdukt, hauptVersicherung, eintrittsalter, endAufschubdauerAlterDerPerson.Value);

            // A second example block at PflegerenteAlterKonstanteBeispiel2 is added only when the
            // first example age lies below it, so the same age is never shown twice.
            if (endAufschubdauerAlterDerPerson < PflegerenteAlterKonstanteBeispiel2)
            {
                this.Leerzeile(result);
                alterMonatBeginn = PflegerenteAlterKonstanteBeispiel2 - BT_AllgemeineFunktionen.Lebensalter(vp.Geburtsdatum_DateTime.Value, hauptVersicherung.Beginn_DateTime.Value);
                this.Beispiel(result, lebenProdukt, hauptVersicherung, alterMonatBeginn, PflegerenteAlterKonstanteBeispiel2);
            }

            result.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            return result;
        }

        /// <summary>
        /// Returns the entry age plus the deferral years, so entry age 35 with 25 years gives 60.
        /// It returns null when the product, its care main insurance, the deferral period or its
        /// year count is missing.
        /// </summary>
        private int? PflegeRenteAufschubdauerEndeAlterDerPerson(BT_Produkt _lebenProdukt)
        {
            int? endAufschubdauerAlterDerPerson = null;

            if (_lebenProdukt != null)
            {
                BT_PflegeAbsicherung pflegeAbsicherung = _lebenProdukt.GetPflegeAbsicherungHV();
                if (pflegeAbsicherung != null && pflegeAbsicherung.Aufschubzeit != null)
                {
                    BT_Dauer aufschub = pflegeAbsicherung.Aufschubzeit;

                    int eintrittsalter = this.EintrittsalterVp(_lebenProdukt);

                    if (aufschub.LaufzeitJahre.HasValue)
                    {
                        endAufschubdauerAlterDerPerson = eintrittsalter + aufschub.LaufzeitJahre.GetValueOrDefault();
                    }
                }
            }

            return endAufschubdauerAlterDerPerson;
        }

        /// <summary>
        /// Each care-level method reads the guaranteed annual amount for its level with yearly
        /// payment mode. A null list is ignored silently. The caller invokes them in the order III,
        /// II, I.
        /// </summary>
        private void PflegeStufeIII(List<BT_AusgabeObjekt> ausgabeListe)
        {
            if (ausgabeListe == null) return;

            decimal wert = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3, BT_ST_Zahlungsweise.Jaehrlich_1);

            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(TextPflegerenteJahresbetragPflegeStufeIII, wert, 0, true));
        }

        private void PflegeStufeII(List<BT_AusgabeObjekt> ausgabeListe)
        {
            if (ausgabeListe == null) return;

            decimal wert = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2, BT_ST_Zahlungsweise.Jaehrlich_1);

            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(TextPflegerenteJahresbetragPflegeStufeII, wert, 0, true));
        }

        private void PflegeStufeI(List<BT_AusgabeObjekt> ausgabeListe)
        {
            if (ausgabeListe == null) return;

            decimal wert = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1, BT_ST_Zahlungsweise.Jaehrlich_1);

            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(TextPflegerenteJahresbetragPflegeStufeI, wert, 0, true));
        }

        /// <summary>
        /// The out flag is set to true whenever BausteinBruttobeitragMonat returns without
        /// throwing, regardless of whether it appended a row.
        /// </summary>
        private void BruttoBeitrag(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, out bool hinzugefuegt)
        {
            hinzugefuegt = false;

            this.BausteinBruttobeitragMonat(ausgabeListe, LebenElementarProduktHV.GewuenschteZahlungsweise, lebenProdukt);

            hinzugefuegt = true;
        }

        /// <summary>
        /// A null-tolerant wrapper, so the NP helpers can add blank lines without checking the list
        /// themselves.
        /// </summary>
        private void Leerzeile(List<BT_AusgabeObjekt> ausgabeListe)
        {
            if (ausgabeListe == null) return;

            ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        /// <summary>
        /// Produces nothing when the list, product, element or row index is missing. Otherwise it
        /// writes the heading, the entry text with the age, the waiting period, the dynamics rows,
        /// the pension values and the one-time capital values, all at the same row index.
        /// Exceptions are logged under AusgabeSteuerung and rethrown, so the caller still sees the
        /// failure.
        /// </summary>
        private void Beispiel(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, BT_Elementarprodukt elementarProdukt, int? zeile, int alter)
        {
            try
            {
                if (ausgabeListe == null) return;
                if (lebenProdukt == null) return;
                if (elementarProdukt == null) return;
                if (!zeile.HasValue) return;

                bool hinzugefuegt = false;

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(TextPflegerenteBeispiel));

                // The int age is appended to the end of the concatenated text through string
                // concatenation.
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(TextPflegerenteBeiErstmaligenEintrittVonPflegebeduerftigkeitPflegestufe3Teil1 + TextPflegerenteBeiErstmaligenEintrittVonPflegebeduerftigkeitPflegestufe3Teil2 + alter));


                this.Leerzeile(ausgabeListe);



                this.Karenzzeit(ausgabeListe, lebenProdukt, out hinzugefuegt);

                // The dynamics rows are attempted only when the element reports one of the checked
                // dynamics types. The separator follows only if BausteinDynamik reports that it
                // added a row.
                if (elementarProdukt.HatDynamikAngestelltenversicherung() || elementarProdukt.HatDynamikProzent() || elementarProdukt.HatDynamikAngestelltenversicherung())
                {
                    this.BausteinDynamik(ausgabeListe, elementarProdukt, out hinzugefuegt, TextPflegerenteInklusiveErhoehungNach, false);
                    if (hinzugefuegt)
                    {
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                    }
                }

                // Every value call below uses the same zeile, so all figures in one block refer to
                // the same year of the value progression.
                this.PflegerenteMonatlich(ausgabeListe, lebenProdukt, zeile);
                this.RenteAusLaufendemUeberschuss(ausgabeListe, lebenProdukt, zeile, elementarProdukt, out hinzugefuegt);

                this.RenteAusSchlussUeberschuss(ausgabeListe, lebenProdukt, zeile);
                this.GesamteMonatlicheRente(ausgabeListe, lebenProdukt, zeile);

                this.EinmaligeKaptialleistungAusUeberschuessenBeiProzentualerWertsteigerung(ausgabeListe, lebenProdukt, zeile, elementarProdukt, out hinzugefuegt);
                this.EinmaligeKaptialleistungAusBewertungsreservenBeiProzentualerWertsteigerung(ausgabeListe, lebenProdukt, zeile, elementarProdukt, out hinzugefuegt);
                this.EinmaligeKaptialleistungAusUeberschuessen(ausgabeListe, lebenProdukt, zeile, elementarProdukt, out hinzugefuegt);
                this.EinmaligeKaptialleistungAusBewertungsreserven(ausgabeListe, lebenProdukt, zeile, elementarProdukt, out hinzugefuegt);

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.AusgabeSteuerung, ex);
                throw ex;
            }

        }
        /// <summary>
        /// Only for product lines with a waiting period. A positive value adds a formatted heading
        /// and a separator and sets the flag. Zero or a negative value adds nothing. A missing
        /// value only logs a warning. The flag is assigned first so that it is defined on every
        /// early return.
        /// </summary>
        private void Karenzzeit(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, out bool hinzugefuegt)
        {
            hinzugefuegt = false;

            if (ausgabeListe == null) return;
            if (lebenProdukt == null) return;

            if (BT_PflegeRenteProduktLinieInfo.HatKarenzzeit(lebenProdukt))
            {
                int? karenzzeit = this.GetKarenzzeit(lebenProdukt);

                string wert = string.Empty;

                if (karenzzeit.HasValue)
                {
                    if (karenzzeit.Value > 0)
                    {
                        wert = string.Format(TextPflegerenteNachAblaufDerKarenzzeit, karenzzeit.Value);

                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(wert));
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

                        hinzugefuegt = true;
                    }
                }
                else
                {
                    Log4BT.Warnung(BT_LogBereich.AusgabeSteuerung, string.Format(TextPflegerenteKeinWertVerfuegbar, TextPflegerenteKarenzzeit));
                }
            }
        }

        /// <summary>
        /// The guaranteed monthly value at row zeile is appended, together with a separator, even
        /// when the lookup returns null.
        /// </summary>
        private void PflegerenteMonatlich(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile)
        {
            if (ausgabeListe == null) return;
            if (lebenProdukt == null) return;
            if (!zeile.HasValue) return;

            decimal? wert = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(TextPflegerenteMonatlich, wert, true));
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        /// <summary>
        /// Rows are added only when the element's surplus usage is Pflegebonus_101. The flag is
        /// true only in that case.
        /// </summary>
        private void RenteAusLaufendemUeberschuss(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile, BT_Elementarprodukt elementarProdukt, out bool hinzugefuegt)
        {
            hinzugefuegt = false;

            if (ausgabeListe == null) return;
            if (lebenProdukt == null) return;
            if (!zeile.HasValue) return;
            if (elementarProdukt == null) return;

            if (BT_UeberschussInfo.Create(elementarProdukt).UeberschussVerwd == BT_EnumUeberschussverwendungErweitert.Pflegebonus_101)
            {
                decimal? wert = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschuss_144);

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(TextPflegerenteRenteAusLaufendemUeberschuss, wert));

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

                hinzugefuegt = true;
            }
        }

        #endregion 'NP'
        #endregion interface BT_IDruck
    }
}
