/*
 * Sets up the employer and policyholder partners of a company pension (BAV) case, clears case data
 * that must not carry over, and validates contributions. SetzeArbeitgeberUndVersicherungsnehmer
 * makes sure an employer partner exists and, for support-fund cases, swaps the policyholder
 * partner for the fund. Pruefen clears the shared Meldungen list and runs the individual checks in
 * a fixed order, of which PruefeBavBeitrag is shown. PruefenNachRechnung runs after a calculation
 * and lowers or removes a too-high Zuzahlung. The static helpers derive service years, the
 * multiplication amount still available and the valid contribution years from the person's company
 * entry and exit dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BAV
{
    //----------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Klasse für Analysen von biPRO-2-fähigen Anwendungsfälle.
    /// </summary>
    //----------------------------------------------------------------------------------------------------------------
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        #region privat

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Setzt den Arbeitgeber und den Versicherungsnehmer.
        /// </summary>
        //------------------------------------------------------------------------------------------------------------
        protected void SetzeArbeitgeberUndVersicherungsnehmer()
        {
            // Bei den abgeleiteten Workflows befindet sich der Arbeitgeber in Partner Liste
            BT_Person versichertePerson = VersichertePerson;

            // Only the first employer linked to the insured person's PartnerID is used, so with
            // several employers the others are ignored here.
            BT_Partner arbeitgeber = Daten.GetArbeitgeber(versichertePerson.PartnerID).FirstOrDefault();
            if (arbeitgeber == null)
            {
                // An empty legal entity is created and registered for the insured person, so later
                // code can always rely on an employer partner existing.
                arbeitgeber = new BT_JuristischePerson();
                Daten.SetArbeitgeber(versichertePerson, arbeitgeber);
            }
            if (VersicherungsNehmer == null)
            {
                // With no policyholder yet, the policyholder is set up from the insured person and
                // the employer just found or created.
                SetzeVersicherungsnehmer(versichertePerson, arbeitgeber);
            }
            else if (IstUKasse)
            {
                // Only reached when a policyholder already exists and the case is a support fund
                // (U-Kasse); the fund is then compared with the current policyholder by Name.
                BT_JuristischePerson ukasse = GetUkasseAlsJuristischePerson();
                if (IstAuslagerung)
                {
                    // The cast yields null for a natural person, and then nothing is changed; only
                    // a legal entity whose name differs from the fund is replaced.
                    var versicherungsnehmer = VersicherungsNehmer as BT_JuristischePerson;
                    if (versicherungsnehmer != null && versicherungsnehmer.Name != ukasse.Name)
                    {
                        // A fresh Guid gives the fund its own partner identity, because the
                        // previous policyholder partner stays in PartnerListe in this branch.
                        ukasse.PartnerID = Guid.NewGuid().ToString();
                        BT_Versicherungsnehmer vn = new BT_Versicherungsnehmer {PartnerID = ukasse.PartnerID};
                        // The case now points to the fund through a new Versicherungsnehmer
                        // reference carrying the fund's PartnerID.
                        this.TAA.Versicherungsnehmer = vn;
                        PartnerListe.Add(ukasse);
                    }
                }
                else
                {
                    // In this branch the old policyholder is removed from PartnerListe and the
                    // fund takes its place.
                    var versicherungsnehmer = VersicherungsNehmer as BT_JuristischePerson;
                    if (versicherungsnehmer != null && versicherungsnehmer.Name != ukasse.Name)
                    {
                        //Wenn der AN im Versicherungsnehmer steht, aber nicht mehr in der PartnerListe
                        PartnerListe.Remove(versicherungsnehmer);
                        PartnerListe.Add(ukasse);
                        // Reusing the old PartnerID keeps every existing reference to the
                        // policyholder valid while it now resolves to the fund; assigning after
                        // Add works because the list holds the same object.
                        ukasse.PartnerID = versicherungsnehmer.PartnerID;
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Entfernt bei allen Biometrikomponenten die Karenzzeit-Information aus dem Produkt
        /// </summary>
        /// <param name="produkt"></param>
        //------------------------------------------------------------------------------------------------------------
        private void LoescheKarenzzeit(BT_Produkt produkt)
        {
            // A null product is ignored, so callers may pass a product that has not been built
            // yet.
            if (produkt != null)
            {
                // Every disability component (BUZ) returned by GetBUZen loses its waiting period,
                // not only the first one.
                foreach (BT_ArbeitskraftAbsicherung biometrikomponente in produkt.GetBUZen())
                    biometrikomponente.Karenzzeit = null;
            }
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Entfernt die Abrufphase aus der Elementarversicherung
        /// </summary>
        //------------------------------------------------------------------------------------------------------------
        private void LoescheAbrufphase(BT_Produkt produkt)
        {
            // Null products are skipped here as well; the main insurance gets its call-off phase
            // set to null via SetAbrufphase.
            if (produkt != null)
            {
                BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();
                this.SetAbrufphase(hauptVersicherung, null);
            }
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Entfernt im Beratungsbogen das Kennzeichen WarSchonAufBeratungsbogen
        /// </summary>
        //------------------------------------------------------------------------------------------------------------
        private void LoescheWarSchonAufBeratungsbogen()
        {
            // The entry is only deleted after checking it exists, so calling this repeatedly or on
            // fresh data does nothing.
            if (TechnischeDaten.HatEintragMitSchluessel("WarSchonAufBeratungsbogen"))
            {
                TechnischeDaten.LoescheEintrag("WarSchonAufBeratungsbogen");
            }
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Beratungsbogen wird korrigiert wenn angebot und nicht wertkonto
        /// </summary>
        //------------------------------------------------------------------------------------------------------------
        private void KorrigiereBeratungsbogen()
        {
            // Value-account (Wertkonto) cases are left unchanged.
            if (!IstWertkonto)
            {
                // The employee consultation is picked by excluding the employer consultation
                // subtype, which also derives from BT_Beratung and would otherwise match OfType.
                BT_Beratung beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault(x => !(x is BT_BeratungArbeitgeber));
                if (beratung != null)
                {
                    var vk = beratung.BeratungVorkenntnisKunde;
                    // The flags are only changed when the comprehensive-advice answer was given; a
                    // null answer leaves the prior knowledge block as it is.
                    if (vk != null &&
                        vk.BenoetigtUmfassendeBeratung != null)
                    {
                        // The previous comprehensive-advice answer is copied into the familiarity
                        // flag before that answer is recomputed below.
                        vk.VertrautAufgrundBeruf = vk.BenoetigtUmfassendeBeratung;
                        // Example: old answer false and not informed by a specialist gives true;
                        // old answer true gives false; old answer false with specialist flag true
                        // or null also gives false, since the check needs an explicit false.
                        if (vk.BenoetigtUmfassendeBeratung == false &&
                            vk.DurchSpezialistenAufgeklaert == false)
                            vk.BenoetigtUmfassendeBeratung = true;
                        else
                            vk.BenoetigtUmfassendeBeratung = false;
                    }
                    // The customer's signature date is cleared even when the prior knowledge block
                    // was not touched, so the consultation form must be signed again.
                    beratung.DatumUnterschriftKunde_DateTime = null;
                }
                // The employer consultation, if present, loses its signature date as well.
                BT_BeratungArbeitgeber arbeitgeberBeratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>().FirstOrDefault();
                if (arbeitgeberBeratung != null)
                    arbeitgeberBeratung.DatumUnterschriftKunde_DateTime = null;
            }
        }

        // ReSharper disable UnusedMember.Local

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Berechnet die Anzahl der Dienstjahre. Bei Arbeitgeberfinanzierung wird der Zeitraum 2005 - heute herangezogen.
        /// </summary>
        //------------------------------------------------------------------------------------------------------------
        protected static int? BerechneAnzahlDienstjahre(BT_Produkt produkt, BT_Person person)
        {
            // Without a person or an employment record no service years can be derived and null is
            // returned.
            if (person != null &&
                person.Berufstaetigkeit != null)
            {
                int? btrAbjahr = null;
                int? btrAjahr = null;

                // Only calendar years are used; days and months of the entry and exit dates do not
                // matter.
                if (person.Berufstaetigkeit.Betriebseintritt_DateTime != null)
                {
                    DateTime dAbj = person.Berufstaetigkeit.Betriebseintritt_DateTime.Value;
                    btrAbjahr = dAbj.Year;
                    // #34437
                    if (produkt.IstVervielfaeltigung363())
                    {
                        // For products of the 3.63 multiplication kind, years before 2005 are not
                        // counted. Example: entry 2001, exit 2010 counts 2005 to 2010, giving 6
                        // years; for other products it gives 10.
                        if (btrAbjahr < 2005)
                            btrAbjahr = 2005;
                    }
                }
                if (person.Berufstaetigkeit.Betriebsaustritt_DateTime != null)
                {
                    DateTime dAj = person.Berufstaetigkeit.Betriebsaustritt_DateTime.Value;
                    btrAjahr = dAj.Year;
                }
                // A missing date, or an exit year earlier than the entry year, yields null. Both
                // years count, so entry and exit in the same year give 1.
                if (btrAbjahr.HasValue && btrAjahr.HasValue &&
                    btrAjahr >= btrAbjahr)
                {
                    return btrAjahr - btrAbjahr + 1;
                }
            }

            return null;
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Berechnet den maximalen Vervielfaeltigungsbetrag für einen Vervielfältigungsbeitrag abhängig der Anzahl an Dienstjahren und max 2004 geleistete Einmalbeiträge.
        /// </summary>
        /// <param name="produkt"></param>
        /// <returns></returns>
        //------------------------------------------------------------------------------------------------------------
        protected static decimal BerechneMaxVervielfaeltigungsBetrag(BT_Produkt produkt, BT_Person person)
        {
            // A null year count makes the product below null, which then ends as 0 through the
            // final Math.Max.
            int? dienstjahre = BerechneAnzahlDienstjahre(produkt, person);

            //abhängig vom Berufsstand gibt es nur einen max. Beitrag
            //an dieser Stelle wird immer die max. Obergrenze genommen. D.h. bei Selbständigen und Gesellschaftern um die 377,97 - nur sinnvoll wenn der Benutzer die Möglichkeit hätte den 
            //Beitrag zu editieren, was bei diesem User aber nicht der Fall ist.
            decimal vervielfaeltigungsbetrag = 0;
            // The per-year amount is always the highest limit for one-off payments, whatever the
            // person's occupation; products of neither kind keep 0 per year.
            if (produkt.IstVervielfaeltigung363())
                vervielfaeltigungsbetrag = BT_Steuergroessen.GetSonderbeitrag(BT_ST_Zahlungsweise.Einmalig_6);
            else if (produkt.IstVervielfaeltigung40b())
                vervielfaeltigungsbetrag = BT_Steuergroessen.MaxBeitrag40b((BT_ST_Zahlungsweise.Einmalig_6));
            // LINQ Sum over nullable decimals skips null amounts and gives 0 for an empty list.
            decimal? gesamtbetrag = produkt.BAV.GeleisteterBavBeitrag.Sum(x => x.Betrag);

            // Example: 6 service years times a per-year amount V, minus 1,000 already paid, gives
            // 6V minus 1,000.
            decimal? diff = (dienstjahre*vervielfaeltigungsbetrag)-gesamtbetrag;

            // The result is never negative: a null difference or payments above the allowance both
            // give 0.
            return Math.Max(diff ?? 0, 0);
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Entfernt alle geleisteten Beiträge, die außerhalb 7 Jahren sind. 
        /// </summary>
        /// <param name="produkt"></param>
        /// <param name="person"></param>
        //------------------------------------------------------------------------------------------------------------
        protected static void LoescheGeleisteteBeitraegeBav(BT_Produkt produkt, BT_Person person)
        {
            // Contributions are only kept when both the exit date and the company entry are
            // present; otherwise the whole list is emptied.
            if (HatBetriebseintrittUndBetriebsaustritt(person))
            {
                // The window runs from the exit year back over maxJahre years, so maxJahre must be
                // computed from the same person.
                int maxJahre = BerechneAnzahlGueltigeJahreVervielfaeltigung(produkt, person);
                int austrittsjahr = person.Betriebsaustritt.Value.Year;
                // Kept years are those in (exit minus maxJahre, exit]. Example: exit 2010 with 7
                // valid years keeps 2004 to 2010; entry 2008 gives 3 valid years and keeps 2008 to
                // 2010.
                produkt.BAV.GeleisteterBavBeitrag.RemoveAll(x => x.Jahr > austrittsjahr || x.Jahr <= (austrittsjahr - maxJahre));
            }
            else // wenn es keinen Betriebsaustritt gibt, dann gibt es auch keine geleisteten Beiträge
            {
                // Without an exit date the list is emptied, per the comment beside the else.
                produkt.BAV.GeleisteterBavBeitrag.Clear();
            }
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Berechnet die maximale Anzahl der Jahre eines Vervielfältigungsvertrages. Abhängig von der Differenz von Betriebsaustritt und Betriebseintritt, max 7 (7 Jahre zurück).
        /// </summary>
        /// <param name="produkt"></param>
        /// <returns></returns>
        //------------------------------------------------------------------------------------------------------------
        protected static int BerechneAnzahlGueltigeJahreVervielfaeltigung(BT_Produkt produkt, BT_Person person)
        {
            // Returns 0 when entry or exit is missing, which makes the deletion window in
            // LoescheGeleisteteBeitraegeBav empty.
            if (HatBetriebseintrittUndBetriebsaustritt(person))
            {
                DateTime austritt = person.Betriebsaustritt.Value;
                DateTime eintritt = person.Berufstaetigkeit.Betriebseintritt_DateTime.Value;
                // Example: entry 2005 and exit 2010 give a difference of 5 and so 6 years, both
                // ends included; a difference of 6 or more gives 7.
                int differenz = (austritt.Year - eintritt.Year);
                // A negative difference, when exit lies before entry, yields difference plus one,
                // which is zero or below.
                if (differenz < 7)
                {
                    return differenz + 1;
                }
                return 7;
            }
            return 0;
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Prüft, ob in der übergeben Person sowohl der Betriebseintritt bzw. Betriebsaustritt gesetzt sind.
        /// </summary>
        /// <param name="person"></param>
        /// <returns>Ergebnis der Prüfung.</returns>
        //------------------------------------------------------------------------------------------------------------
        protected static bool HatBetriebseintrittUndBetriebsaustritt(BT_Person person)
        {
            // The entry is tested on Betriebseintritt while callers read
            // Betriebseintritt_DateTime, so both members are assumed to be set together.
            if (person.Betriebsaustritt != null && person.Berufstaetigkeit != null && person.Berufstaetigkeit.Betriebseintritt != null)
            {
                return true;
            }
            return false;
        }

        // ReSharper restore UnusedMember.Local

        #endregion

        #region Konfiguration

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Der Pfad zu einem pdf-Gutachten aus der Konfiguration.
        /// </summary>
        //------------------------------------------------------------------------------------------------------------
        public string GutachtenPfadAusConfig
        {
            // The configuration is read again on every access; nothing is cached.
            get
            {
                // The "as" cast gives null when the entry is missing or of another type, and the
                // code then reaches the throw.
                BT_BavKonfiguration bavKonfig = BT_Konfiguration.GetKonfiguration("BavKonfiguration") as BT_BavKonfiguration;
                if (bavKonfig != null &&
                    bavKonfig.GutachtenPfad.Length > 0)
                    return bavKonfig.GutachtenPfad;
                // A missing configuration or an empty path raises a BT_Exception with an error
                // message instead of returning an empty string.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.KonfigurationBavUngueltig,"Die Konfiguration konnte nicht gelesen werden. Gutachten-Pfad konnte nicht automatisch gelesen werden."));
            }
        }
        #endregion

        #region Prüfungen

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Prüft die BAV-Daten.
        /// </summary>
        /// <param name="mitHinweisen">Mit der Prüfung auch Hinweis anzeigen</param>
        /// <returns>Liste der Meldungen</returns>
        //------------------------------------------------------------------------------------------------------------
        public List<IBT_Meldung> Pruefen(bool mitHinweisen)
        {
            // For value-account cases the current Meldungen list is returned as it stands, without
            // clearing it or running any check.
            if (IstWertkonto)
                return Meldungen;

            // The product is fetched before clearing so that PruefeBuzen at the end works on the
            // same instance.
            BT_Produkt produkt = BavProdukt();

            // Clearing here means the returned list holds only messages from this run, one added
            // per check in the order below.
            this.Meldungen.Clear();

            //Prüfe Brutto/Nettobeitrag
            IBT_Meldung meldung = PruefeBavBeitrag(mitHinweisen);
            this.MeldungHinzufuegen(meldung);

            // The begin and end dates produced by this check are not used further in this method.
            meldung = PruefeBeginnEntgeltumwandlung(out DateTime? beginnEntgeltumwandlung, out DateTime? endeEntgeltumwandlung);
            this.MeldungHinzufuegen(meldung);

            //Prüfung des Alters
            meldung = PruefeEintrittsalterVp1();
            this.MeldungHinzufuegen(meldung);

            //prüft die max. Beitragszahlungsdauer
            meldung = PruefeMaxBeitragzahlungsdauer();
            this.MeldungHinzufuegen(meldung);

            // Prüfung der Zuzahlung
            meldung = PruefeMaxWertZuzahlung(out decimal? maxZuzahlung, AktuellerBenutzer);
            this.MeldungHinzufuegen(meldung);

            // Prüfung der EUR-Hinterbliebenenrente
            meldung = PruefeEurWertHinterbliebenenrente();
            this.MeldungHinzufuegen(meldung);

            // Prüfung BUZ-Rente
            var buZen = PruefeBuzen(produkt);
            this.MeldungHinzufuegen(buZen);

            // The same Meldungen instance is returned that the class keeps as state, so callers
            // see later changes to it.
            return Meldungen;
        }

        //------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Prüft nach der Rechnung den maximalen Zuzahlungswert und passt die Zuzahlung an.
        /// </summary>
        /// <returns></returns>
        //------------------------------------------------------------------------------------------------------------
        public bool PruefenNachRechnung(out List<IBT_Meldung> meldungen)
        {
            // Top-ups that would end up at or below 250 EUR are removed instead of reduced.
            const int zuzahlungsMinimum = 250;

            bool maxZuzahlungUeberschritten = false;

            // A non-null message from PruefeMaxWertZuzahlung is taken to mean the maximum top-up
            // was exceeded.
            IBT_Meldung meldung = PruefeMaxWertZuzahlung(out decimal? maxZuzahlung, AktuellerBenutzer);
            meldungen = new List<IBT_Meldung>();

            // This reads LebenProdukt, whereas Pruefen uses BavProdukt().
            BT_Produkt produkt = this.LebenProdukt;
            if (meldung != null)
            {
                // The return value is true whenever the check reported, even if the product has no
                // top-up contribution and nothing was changed.
                maxZuzahlungUeberschritten = true;
                if (produkt.Beitrag.Any(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung))
                {
                    // A null maximum fails this comparison, so the top-up is then deleted rather
                    // than set.
                    if (maxZuzahlung > zuzahlungsMinimum)
                    {
                        // Example: a maximum of 1,200 is above 250, so the top-up is set to 1,200
                        // and a hint reports the new amount.
                        BT_Zuzahlungen.SetZuzahlungswert(maxZuzahlung, produkt, 0);
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, String.Format("Der Zuzahlungswert wurde auf den maximal möglichen Betrag von {0:N} EUR angepasst.", maxZuzahlung)));
                    }
                    else
                    {
                        BT_Zuzahlungen.Löschen(produkt);
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, String.Format("Die Zuzahlung wurde entfernt, da der maximal mögliche Zuzahlungsbeitrag von {0:N} EUR unter dem Mindestzuzahlungsbeitrag von 250,00 EUR liegt.", maxZuzahlung)));
                    }
                }
            }
            // The out list is only filled when a top-up was changed or removed, and is empty
            // otherwise.
            return maxZuzahlungUeberschritten;
        }


        //------------------------------------------------------------------------------
        /// <summary>
        /// Prüft den Brutto-/NettoBeitrag
        /// </summary>
        /// <param name="mitHinweisen">Hinweise prüfen und zurückgeben</param>
        //------------------------------------------------------------------------------
        public IBT_Meldung PruefeBavBeitrag(bool mitHinweisen)
        {
            // The first failed check returns at once, so at most one message comes back per call.
            BT_Produkt produkt = BavProdukt();

            // The product, its BAV part and a payment route (Durchfuehrungsweg) are required;
            // otherwise an internal data error is reported.
            if (produkt == null || produkt.BAV == null || !produkt.BAV.Durchfuehrungsweg.HasValue)
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, "interner Fehler in BAV.PrüfeBavBeitrag: kein gültiges BiPRO-Leben-Produkt (Produkt, Bav-Objekt, Durchführungsweg) vorhanden.");

            IBT_Meldung meldung = null;

            int? zusageJahr = null;
            // The year of the pension promise date is passed to the maximum-contribution
            // calculation below and stays null when the date is missing.
            if (produkt.BAV.Zusagedatum_DateTime.HasValue)
            {
                DateTime d = produkt.BAV.Zusagedatum_DateTime.Value;
                zusageJahr = d.Year;
            }

            // The product's payment frequency wins; the requested frequency is used only when the
            // product has none.
            BT_ST_Zahlungsweise? zahlungsweise = produkt.GetZahlweise() ?? produkt.GewuenschteZahlungsweise;
            if (zahlungsweise == null)
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, "interner Fehler in BAV.PrüfeBavBeitrag: BiPRO-Leben-Produkt hat keine Zahlweise.");
            // The total contribution including all parts is the amount checked against the limits
            // below.
            BT_Beitrag beitrag = produkt.GetBeitragObjekte(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();

            BT_VorgabeArtInfo vorgabeInfo = BT_VorgabeArtInfo.Create(produkt);
            bool entgeltUmwandlung = false;
            // Only a gross contribution default counts as deferred compensation here; every limit
            // check below depends on this flag.
            if (vorgabeInfo != null && vorgabeInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                entgeltUmwandlung = true;

            if (entgeltUmwandlung)
            {
                // With deferred compensation, a missing, null or non-positive total is an error,
                // which also makes beitrag non-null for the rest of that path.
                if (beitrag == null || (beitrag.Betrag ?? 0) <= 0)
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, Resource.FehlerAnalyseUmwandlungNurPositiv);
            }

            if (produkt.IstMischfinanzierteBav())
            {
                if (entgeltUmwandlung)
                {
                    // For deferred compensation with mixed financing the employer part must be
                    // positive and smaller than the total; a total equal to it is an error too.
                    decimal agBeitrag = produkt.GetAgBeitrag() ?? 0;
                    if (agBeitrag <= 0)
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, Resource.FehlerAGBeitragMin);
                    else if (beitrag.Betrag == null || beitrag.Betrag <= agBeitrag)
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, Resource.FehlerAGBeitragMax);
                }
                else
                {
                    // Without deferred compensation, mixed financing needs at least an employer
                    // amount in EUR or a percentage; either one alone is enough.
                    decimal agBeitrag = produkt.GetAgBeitragEur() ?? 0;
                    decimal agBeitragProzent = produkt.GetAgBeitragProzent() ?? 0;

                    if (agBeitrag == 0 && agBeitragProzent == 0)
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, Resource.FehlerAGBeitragMin);
                }
            }

            //Prüfungen
            // Prüfung der Eingabe Brutto/Netto/Gesamt, hier nur die Fehler
            if (entgeltUmwandlung)
            {
                // This limit takes the current user into account, whereas the hint check further
                // down uses the same method without a user.
                decimal? maxWert = MaxBavBeitrag(produkt, zusageJahr, zahlungsweise.Value, AktuellerBenutzer, true);
                // Example: a maximum of 300 and a total of 350 return an error naming both values.
                if (maxWert != null && beitrag.Betrag != null && maxWert < beitrag.Betrag)
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, string.Format(Resource.FehlerMaxBavBeitrag, maxWert.Value, beitrag.Betrag.Value));

                // Min-Wert prüfen und eventuell korrigieren
                BT_Vorgabewert vorgabeWert = new BT_Vorgabewert(produkt, this.TarifBegrenzungen, AktuellerBenutzer, this.PartnerListe, GetModul(TAA));
                // The minimum comes from BT_Vorgabewert, built from the tariff limits, the user,
                // the partners and the module of the case.
                if (vorgabeWert.MinWert != null && beitrag.Betrag != null && beitrag.Betrag < vorgabeWert.MinWert)
                {
                    // When a ConsumerId is set and the BAV is deferred compensation or
                    // employer-financed, a too low total is raised to the minimum with a hint;
                    // otherwise it is an error.
                    if (ConsumerId != null && (produkt.IstEntgeltumwandlungBav() || produkt.IstArbeitgeberfinanzierteBav()))
                    {
                        // Aus dem Sonderfall "erfahre (auch andere) Vorgangsart, also eigene Berechungsart" kann man innerhalb der session herauskommen.
                        // Sollte die Prüfung in den (unwahrscheinlichen) Fällen Arbeitnehmerfinanzierte BAV|private selbstkalkulierte Beiträge 
                        // oder Arbeitgeberfinanzierte BAV|Entgeltumwandlung private selbstkalkulierte Beiträge dennoch einen Fehler zurückgeben, 
                        // so ist der Min-Beitrag zu "hart" definiert.
                        meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BAV_DATENFEHLER, string.Format(Resource.HinweisKorrekturBeitrag, beitrag.Betrag, vorgabeWert.MinWert));
                        // The product is changed during the check, so later checks and the caller
                        // see the corrected amount.
                        beitrag.Betrag = vorgabeWert.MinWert;
                        // Zur Sicherheit am korrekte Beitrag beim AN verändern
                        var arbeitnehmerbeitrag = produkt.IstEntgeltumwandlungBav() ? BT_EnumBeitragErweitert.Arbeitnehmerbeitrag : BT_EnumBeitragErweitert.Arbeitgeberbeitrag;
                        var beitrag2 = produkt.GetBeitragObjekte(arbeitnehmerbeitrag).FirstOrDefault();
                        if (beitrag2 != null)
                            beitrag2.Betrag = vorgabeWert.MinWert;
                    }
                    else
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BAV_DATENFEHLER, string.Format(Resource.FehlerMinBeitrag, vorgabeWert.MinWert.Value, beitrag.Betrag.Value));
                }

                // Fehler ist hier bereitsz abgefangen. Hier nur die Hinweise!
                if (mitHinweisen)
                {
                    // Hints are only built on request and only after all errors above have passed.
                    decimal? maxWert4Beitragsbemessungsgrenze = MaxBavBeitrag(produkt, zusageJahr, zahlungsweise.Value, null, false);
                    if (maxWert4Beitragsbemessungsgrenze != null && beitrag.Betrag != null &&
                        maxWert4Beitragsbemessungsgrenze < beitrag.Betrag)
                    {
                        // If a correction hint was created above, its text is appended so both
                        // notes reach the caller in one message.
                        string text = Resource.Hinweis4ProzentBBG;
                        if (meldung != null)
                            text += " " + meldung.Text;
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BAV_DATENFEHLER, text);
                    }
                }
            }

            // Returns null when everything passed, or the correction hint when the total was
            // raised to the minimum.
            return meldung;
        }

        #endregion
    }
}
