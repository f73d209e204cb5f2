/*
 * Converts a one-off capital from an earlier reinsurance (bisherige Rückdeckung) of a pension
 * commitment into the monthly pension it would buy. It does this by building a throw-away
 * calculation application with its own product, main insurance and persons, then running it
 * through BT_Leben. BerechneRenten drives old-age and survivor conversions, writes each result
 * into the RenteAusKapital history of the matching Versorgung, and interpolates survivor values
 * year by year. Each conversion must run InitDaten, InitRechenProdukt, SetzeTarif, the Vorgabe
 * step, SetzeRentengarantiezeit and KorrigiereDaten in that order, because each step reads state
 * the previous one set on the instance. Results are cached per conversion kind and reused while
 * the inputs are unchanged.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Sicherheit;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Instances keep per-calculation state in private properties, so one instance runs one
    /// conversion at a time; the result cache lives as long as the instance.
    /// </summary>
    public class BT_UmwandlungKapitalRente
    {
        /// <summary>
        /// Snapshot of the product and commitment inputs that decide a conversion result; used as
        /// part of the cache key.
        /// </summary>
        private class BT_Produktdaten
        {
            /// <summary>
            /// Left at the enum default when the commitment has no tariff optimisation, since
            /// InitDaten only sets it when one exists.
            /// </summary>
            public BT_EnumUeberschussverwendungBasis Ueberschuss;
            public BT_ST_Durchfuehrungsweg? Durchfuehrungsweg;
            public BT_ST_Finanzierungsform? Finanzierungsform;
            public DateTime? Leistungsbeginn;
            /// <summary>
            /// Set only when the old-age commitment is paid monthly.
            /// </summary>
            public decimal? ZugesagteAltersrente;
            /// <summary>
            /// Either the fixed monthly widow amount or the old-age amount scaled by the widow
            /// percentage.
            /// </summary>
            public decimal? ZugesagteWitwenrente;

            /// <summary>
            /// Field-by-field comparison; lifted nullable equality makes two nulls count as equal,
            /// so an unset Leistungsbeginn on both sides still matches.
            /// </summary>
            public bool Equals(BT_Produktdaten daten)
            {
                if (ReferenceEquals(this, daten)) return true;
                if (daten == null) return false;

                return
                    daten.Durchfuehrungsweg == this.Durchfuehrungsweg
                    && daten.Finanzierungsform == this.Finanzierungsform
                    && daten.Leistungsbeginn == this.Leistungsbeginn
                    && daten.Ueberschuss == this.Ueberschuss
                    && daten.ZugesagteAltersrente == this.ZugesagteAltersrente
                    && daten.ZugesagteWitwenrente == this.ZugesagteWitwenrente;
            }
        }

        /// <summary>
        /// Snapshot of one person's birth date and gender, the only person data the cache compares.
        /// </summary>
        private class BT_Personendaten
        {
            public DateTime? Geburtsdatum;
            public BT_ST_Geschlecht? Geschlecht;

            public bool Equals(BT_Personendaten p)
            {
                if (ReferenceEquals(this, p)) return true;
                if (p == null) return false;

                return
                    p.Geburtsdatum == this.Geburtsdatum
                    && p.Geschlecht == this.Geschlecht;
            }
        }

        /// <summary>
        /// One cached conversion: the inputs it was computed from plus the resulting pension.
        /// </summary>
        private class BT_Ergebnis
        {
            public BT_Produktdaten ProduktDaten;
            public BT_Personendaten VpDaten;
            public BT_Personendaten MvpDaten;
            public decimal? Kapital;
            /// <summary>
            /// Monthly pension for conversions, or the present value for the invalidity case (that
            /// case is never cached).
            /// </summary>
            public decimal Rente;

            /// <summary>
            /// True when the conversion object's current snapshots and the given capital match this
            /// entry; the person and product snapshots must be equal or both null.
            /// </summary>
            public bool Equals(BT_UmwandlungKapitalRente u, decimal kapital)
            {
                if (u == null) return false;
                return
                    ((u.Daten == null && this.ProduktDaten == null) || u.Daten.Equals(this.ProduktDaten))
                    && ((u.VpDaten == null && this.VpDaten == null) || u.VpDaten.Equals(this.VpDaten))
                    && ((u.MvpDaten == null && this.MvpDaten == null) || u.MvpDaten.Equals(this.MvpDaten))
                    && kapital == this.Kapital;
            }
        }

        #region Eigenschaften

        /// <summary>
        /// Calculation persons built by InitRechenProdukt; they are new objects, so KorrigiereDaten
        /// can shift their birth dates without touching the caller's persons.
        /// </summary>
        private DM.Bipro.Partner.BT_Person Vp { get; set; }
        private DM.Bipro.Partner.BT_Person Mvp { get; set; }
        /// <summary>
        /// Root of the throw-away calculation application that holds Vp, Mvp and Produkt.
        /// </summary>
        private DM.Bipro.Tarifierung.BT_Antrag Antrag { get; set; }
        private DM.Bipro.Leben.BT_Produkt Produkt { get; set; }
        /// <summary>
        /// Main pension insurance inside Produkt; the calculation reads its rate and guarantee
        /// settings from here.
        /// </summary>
        private DM.Bipro.Leben.BT_Rente Hv { get; set; }
        private BT_TarifBegrenzungen Tarifbegrenzungen { get; set; }
        /// <summary>
        /// Current input snapshots from InitDaten; they are replaced with new objects on every run,
        /// so snapshots already stored in the cache are not altered later.
        /// </summary>
        private BT_Produktdaten Daten { get; set; }
        private BT_Personendaten VpDaten { get; set; }
        private BT_Personendaten MvpDaten { get; set; }

        /// <summary>
        /// Cache with at most one entry per conversion kind; a new result for the same kind
        /// overwrites the old one.
        /// </summary>
        private Dictionary<BT_UmrechnungsArt, BT_Ergebnis> ergebnis;

        /// <summary>
        /// Created on first access so callers never see null.
        /// </summary>
        private Dictionary<BT_UmrechnungsArt, BT_Ergebnis> Ergebnis
        {
            get
            {
                if (ergebnis == null)
                {
                    ergebnis = new Dictionary<BT_UmrechnungsArt, BT_Ergebnis>();
                }
                return ergebnis;
            }
            set { ergebnis = value; }
        }

        #endregion

        #region Konstruktor & ErgebnisZero

        /// <summary>
        /// The tariff limits are used to find the guarantee period and, via
        /// BT_VersichertBisAlterHV, the minimum entry ages.
        /// </summary>
        public BT_UmwandlungKapitalRente(BT_TarifBegrenzungen tb)
        {
            Tarifbegrenzungen = tb;
        }

        /// <summary>
        /// Technical user for the internal calculations, resolved once per instance.
        /// </summary>
        private IBT_Benutzer benutzerZero;

        /// <summary>
        /// Looks the user up through BT_Benutzerverwaltung on first use and reuses it for
        /// KorrigiereDaten and RufeRechnungAuf.
        /// </summary>
        private IBT_Benutzer BenutzerZero
        {
            get
            {
                if (benutzerZero == null)
                {
                    string kToken = BT_SichererString.FastDecryptString("").TrimEnd(new char[] { (char)0 });
                    BT_Benutzerverwaltung bV = new BT_Benutzerverwaltung();
                    benutzerZero = bV.HoleBenutzerZuKennung(kToken);
                }
                return benutzerZero;
            }
        }
        #endregion
        #region Schnittstellen

        /// <summary>
        /// True only when the earlier reinsurance of type T paid a one-off sum, the current
        /// Versorgung of type T is paid some other way, and there is no tariff optimisation or it
        /// is of type Werteverlust. A null commitment or missing earlier reinsurance gives false.
        /// </summary>
        public static bool MussUmgerechnetWerden<T>(BT_Zusage zusage) where T : BT_Versorgung, new()
        {
            if (zusage == null) return false;
            T versrg = zusage.GetBisherigeRueckdeckung<T>();

            if (versrg == null) return false;
            if ((zusage.TarifOptimierung == null
                || zusage.TarifOptimierung.ArtID == BT_ST_TopArt.Werteverlust)
                && (versrg.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6))
            {
                // The current Versorgung must exist and be non-one-off; a capital-to-capital case
                // needs no conversion.
                var versrgAktVersorgung = zusage.GetVersorgung<T>();
                if (versrgAktVersorgung != null
                    && versrgAktVersorgung.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Entry point: clears earlier conversion entries, then converts the old-age capital and,
        /// for survivor benefits, two survivor dates plus the yearly values between them. A null
        /// product does nothing.
        /// </summary>
        public void BerechneRenten(BT_Person vp, BT_Person mvp, BT_Produkt produkt)
        {
            if (produkt == null) return;
            BT_Zusage zus = produkt.GetZusage();
            // Clearing first keeps repeated calls from adding duplicate history entries.
            this.LoescheAlteErgebnisse(zus);

            if (BT_UmwandlungKapitalRente.MussUmgerechnetWerden<BT_AltersVersorgung>(zus))
            {
                this.BerechneRente(BT_UmrechnungsArt.Alter, vp, mvp, produkt);
            }
            if (BT_UmwandlungKapitalRente.MussUmgerechnetWerden<BT_WitwenVersorgung>(zus))
            {
                // Survivor pension starting at product begin and at the pension start; both are
                // needed before LineareNaeherungWitwe can fill the years between.
                this.BerechneRente(BT_UmrechnungsArt.TodErstesJahr, vp, mvp, produkt);
                this.BerechneRente(BT_UmrechnungsArt.TodNachRentenbeginn, vp, mvp, produkt);
                this.LineareNaeherungWitwe(produkt);
            }
        }

        /// <summary>
        /// Present value for a given monthly disability pension: the pension is set as the target
        /// and the single premium the tariff requires is returned. Runs without a co-insured
        /// person, without cache and without writing to the commitment; yields 0 when the
        /// calculation reports errors.
        /// </summary>
        public decimal BerechneVersichertenBarwertBu(decimal buRente, BT_Person vp, BT_Produkt produkt)
        {
            this.InitDaten(vp, null, produkt, BT_UmrechnungsArt.Invaliden);
            this.InitRechenProdukt(BT_UmrechnungsArt.Invaliden);
            this.SetzeTarif(BT_UmrechnungsArt.Invaliden);
            // Unlike SetzeVorgabe, the target here is the monthly total pension, so the
            // calculation returns a premium rather than a pension.
            this.SetzeVorgabeBeiBu(buRente);
            this.SetzeRentengarantiezeit();
            this.KorrigiereDaten();

            decimal barwert;
            this.RufeRechnungAuf(out barwert, BT_UmrechnungsArt.Invaliden);
            return barwert;
        }

        #endregion

        #region Logik

        /// <summary>
        /// Empties RenteAusKapital on every earlier reinsurance of the commitment; a null
        /// commitment is ignored.
        /// </summary>
        private void LoescheAlteErgebnisse(BT_Zusage zusage)
        {
            if (zusage != null)
            {
                foreach (BT_Versorgung versrg in zusage.BisherigeRueckdeckung)
                {
                    versrg.RenteAusKapital.Clear();
                }
            }
        }

        /// <summary>
        /// Converts one capital into a pension for the given kind and records it on the commitment.
        /// Returns 0 without writing anything when there is no one-off capital, when a survivor
        /// conversion has no co-insured person, or when the calculation reports errors.
        /// </summary>
        private decimal BerechneRente(BT_UmrechnungsArt art, BT_Person vp, BT_Person mvp, BT_Produkt produkt)
        {
            decimal rueckdeckung = this.GetBisherigeRueckdeckungKapital(art, produkt);
            if (rueckdeckung == 0)
            {
                return 0;
            }

            this.InitDaten(vp, mvp, produkt, art);
            // Survivor conversions insure the co-insured person, so without one there is nothing
            // to calculate and InitRechenProdukt would fail.
            if (IstUmwandlungTod(art) && this.MvpDaten == null)
            {
                return 0;
            }
            decimal ergebnis;

            BT_Ergebnis alterErg;
            // A cached result is used only if capital, person and product snapshots all still
            // match; it is still written to the commitment because the history was cleared
            // beforehand.
            if (this.HatAltesErgebnis(rueckdeckung, art, out alterErg))
            {
                ergebnis = alterErg.Rente;
            }
            else
            {

                this.InitRechenProdukt(art);
                this.SetzeTarif(art);
                this.SetzeVorgabe(rueckdeckung);
                this.SetzeRentengarantiezeit();
                this.KorrigiereDaten();
                // Failed calculations are not cached, so the next call tries again.
                if (this.RufeRechnungAuf(out ergebnis, art))
                {
                    this.SpeichereErgebnis(rueckdeckung, ergebnis, art);
                }
                else
                {
                    return ergebnis;
                }
            }
            this.SchreibeUmgewandelteLeistung(produkt, art, ergebnis);
            return ergebnis;
        }

        /// <summary>
        /// Takes fresh snapshots of the persons and commitment data. Example: monthly old-age 1000
        /// with widow percentage 60 gives 1000 × 60 × 0.01 = 600 widow pension; if no monthly
        /// old-age amount exists the product stays null.
        /// </summary>
        private void InitDaten(BT_Person vp, BT_Person mvp, BT_Produkt produkt, BT_UmrechnungsArt art)
        {
            this.VpDaten = new BT_Personendaten()
            {
                Geburtsdatum = vp.Geburtsdatum_DateTime,
                Geschlecht = vp.Geschlecht
            };

            this.Daten = new BT_Produktdaten();
            BT_Zusage zusage = produkt.GetZusage();
            if (zusage != null)
            {
                BT_AltersVersorgung altverrg = zusage.GetVersorgung<BT_AltersVersorgung>();
                BT_WitwenVersorgung witverrg = zusage.GetVersorgung<BT_WitwenVersorgung>();
                if (altverrg != null
                    && altverrg.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    this.Daten.ZugesagteAltersrente = altverrg.Betrag;
                }
                if (witverrg != null
                    && witverrg.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    if (witverrg.Prozentsatz != null)
                    {
                        // Percentage applies to the promised old-age pension, not to the capital.
                        this.Daten.ZugesagteWitwenrente = this.Daten.ZugesagteAltersrente * witverrg.Prozentsatz * 0.01M;
                    }
                    else
                    {
                        this.Daten.ZugesagteWitwenrente = witverrg.Betrag;
                    }
                }

                BT_TarifOptimierung top = zusage.GetTarifOptimierung();
                if (top != null)
                {
                    // Uses the tariff optimisation together with the kind; invalidity always gets
                    // the partially dynamic bonus pension.
                    this.Daten.Ueberschuss = this.BestimmeUeberschuss(top, art);
                }
            }

            this.Daten.Durchfuehrungsweg = produkt.GetDurchfuehrungsweg();
            this.Daten.Finanzierungsform = produkt.BAV.Finanzierungsform;
            // Calculation start date depends on the kind; see BerechneUmwandlungstermin.
            this.Daten.Leistungsbeginn =
                this.BerechneUmwandlungstermin(produkt, zusage.GetDatumAltersleistungsbeginn(), art);

            // Resetting to null matters because the instance is reused; a stale co-insured person
            // would otherwise change the cache key and the calculation.
            if (mvp != null)
            {
                this.MvpDaten = new BT_Personendaten() 
                {
                    Geburtsdatum = mvp.Geburtsdatum_DateTime,
                    Geschlecht = mvp.Geschlecht
                };
            }
            else
            {
                this.MvpDaten = null;
            }
            
        }

        /// <summary>
        /// Brings entry ages up to the tariff minimum by moving birth dates back. Example: entry
        /// age 15 with minimum 18 moves the insured person, and the co-insured person, back 3
        /// years. Needs Produkt, Antrag and the tariff to be set already.
        /// </summary>
        private void KorrigiereDaten()
        {
            // Reads entry ages and minimums for the current calculation product and partners.
            BT_VersichertBisAlterHV lp = new BT_VersichertBisAlterHV(this.Produkt, this.Tarifbegrenzungen, this.BenutzerZero, this.Antrag.Partner, SYRIVO.Net.Global.Version.Modul.Pruefung_HV);
            if (lp.EintrittsalterVP != null && lp.MinVP != null && lp.EintrittsalterVP < lp.MinVP)
            {
                int jahre = (int)lp.MinVP - (int)lp.EintrittsalterVP;
                this.Vp.Geburtsdatum_DateTime = this.Vp.Geburtsdatum_DateTime.Value.AddYears(-jahre);

                if (this.Mvp != null)
                {
                    if (this.Mvp.Geburtsdatum_DateTime != null)
                    {
                        this.Mvp.Geburtsdatum_DateTime = this.Mvp.Geburtsdatum_DateTime.Value.AddYears(-jahre);
                    }
                }
                // Recomputed so the co-insured check below sees the ages after the shift.
                lp = new BT_VersichertBisAlterHV(this.Produkt, this.Tarifbegrenzungen, this.BenutzerZero, this.Antrag.Partner, SYRIVO.Net.Global.Version.Modul.Pruefung_HV);
            }

            if (this.Mvp != null)
            {
                if (this.Mvp.Geburtsdatum_DateTime != null)
                {
                    // The co-insured person is moved further only if still below their own
                    // minimum.
                    if (lp.EintrittsalterMVP != null && lp.MinMVP != null && lp.EintrittsalterMVP < lp.MinMVP)
                    {
                        int jahreMvp = (int)lp.MinMVP - (int)lp.EintrittsalterMVP;
                        this.Mvp.Geburtsdatum_DateTime = this.Mvp.Geburtsdatum_DateTime.Value.AddYears(-jahreMvp);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the calculation application. For survivor kinds the co-insured person becomes the
        /// only insured person, so the result is the pension that person's capital buys. Each
        /// person gets a new GUID so the main insurance can refer to it.
        /// </summary>
        private void InitRechenProdukt(BT_UmrechnungsArt art)
        {
            if (IstUmwandlungTod(art))
            {
                this.Vp = new BT_Person()
                {
                    PartnerID = Guid.NewGuid().ToString(),
                    Geburtsdatum_DateTime = this.MvpDaten.Geburtsdatum,
                    Geschlecht = this.MvpDaten.Geschlecht
                };
                this.Mvp = null;
            }
            else
            {
                this.Vp = new BT_Person()
                {
                    PartnerID = Guid.NewGuid().ToString(),
                    Geburtsdatum_DateTime = this.VpDaten.Geburtsdatum,
                    Geschlecht = this.VpDaten.Geschlecht
                };

                if (this.MvpDaten != null)
                {
                    this.Mvp = new BT_Person()
                    {
                        PartnerID = Guid.NewGuid().ToString(),
                        Geburtsdatum_DateTime = this.MvpDaten.Geburtsdatum,
                        Geschlecht = this.MvpDaten.Geschlecht
                    };
                }
                else
                {
                    this.Mvp = null;
                }
            }

            this.Antrag = new DM.Bipro.Tarifierung.BT_Antrag();
            DM.Bipro.Tarifierung.BT_Verkaufsprodukt vkP = new DM.Bipro.Tarifierung.BT_Verkaufsprodukt();
            // ErstelleProdukt reads Daten and ErstelleHv reads Vp and Mvp, so both must come after
            // the persons are set.
            this.Produkt = this.ErstelleProdukt();
            this.Hv = this.ErstelleHv();
            this.Antrag.Verkaufsprodukt.Add(vkP);
            vkP.Produkt.Add(this.Produkt);
            this.Produkt.Elementarprodukt.Add(this.Hv);
            this.Antrag.Partner.Add(this.Vp);
            if (this.Mvp != null)
            {
                this.Antrag.Partner.Add(this.Mvp);
            }
        }

        /// <summary>
        /// Chooses the tariff for the kind and sets the current tariff generation on both product
        /// and main insurance as a single tariff.
        /// </summary>
        private void SetzeTarif(BT_UmrechnungsArt art)
        {
            BT_TarifAuspraegungInfo.FuelleBipro(this.BestimmeTarif(art), this.Produkt);
            this.Produkt.Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration;
            this.Hv.Tarifgeneration = this.Produkt.Tarifgeneration;
            BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Einzeltarif, this.Produkt);
        }

        /// <summary>
        /// Sets the capital as the gross single premium so the calculation yields the pension; a
        /// survivor share is set as a percentage when the main insurance carries one.
        /// </summary>
        private void SetzeVorgabe(decimal kapital)
        {
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, this.Produkt);
            BT_Vorgabewert.SetVorgabeWert(kapital, this.Produkt);
            if (this.Hv.HatHinterbliebenenrente())
            {
                BT_HinterbliebenenrenteProzent.SetWert(this.BerechneStufe(), this.Produkt);
            }
        }

        private void SetzeVorgabeBeiBu(decimal rente)
        {
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.RenteMonatlichGesamt, this.Produkt);
            BT_Vorgabewert.SetVorgabeWert(rente, this.Produkt);	
        }

        /// <summary>
        /// Uses the guarantee period found in the tariff limits for this product, or 0 when none is
        /// found.
        /// </summary>
        private void SetzeRentengarantiezeit()
        {
            int? rgz;
            int? abRueckdeckung;
            this.Tarifbegrenzungen.SucheRentengarantiezeit(this.Produkt, out rgz, out abRueckdeckung);
            if (!rgz.HasValue)
            {
                rgz = 0;
            }
            this.Hv.SetRentengarantiezeit(rgz);
        }

        /// <summary>
        /// Runs the calculation and returns false on errors, leaving the result at 0. Invalidity
        /// reads the gross premium (the present value); all other kinds read the total pension.
        /// </summary>
        private bool RufeRechnungAuf(out decimal ergebnis, BT_UmrechnungsArt art)
        {
            ergebnis = default(decimal);

            BT_Leben leben =
                new BT_Leben(this.Antrag) { AktuellerBenutzer = this.BenutzerZero };
            if (!leben.RechneAngebot().HatFehler())
            {
                BT_Produkt produkt = leben.Antrag.GetErstesLebenProdukt();
                if (art == BT_UmrechnungsArt.Invaliden)
                {
                    ergebnis = produkt.Get_Bruttobeitrag();
                }
                else
                {
                    ergebnis = produkt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the current snapshot objects themselves; that is fine because InitDaten replaces
        /// rather than changes them.
        /// </summary>
        private void SpeichereErgebnis(decimal kapital, decimal rente, BT_UmrechnungsArt art)
        {
            this.Ergebnis[art] = new BT_Ergebnis()
            {
                Kapital = kapital,
                Rente = rente,
                VpDaten = this.VpDaten,
                MvpDaten = this.MvpDaten,
                ProduktDaten = this.Daten
            };
        }

        /// <summary>
        /// Adds the pension with its start date to RenteAusKapital of the matching earlier
        /// reinsurance. Invalidity is not supported and throws.
        /// </summary>
        private void SchreibeUmgewandelteLeistung(BT_Produkt produkt, BT_UmrechnungsArt art, decimal wert)
        {
            BT_Zusage zusage = produkt.GetZusage(true);
            BT_Versorgung versrg = null;
            switch (art)
            {
                case BT_UmrechnungsArt.Alter:
                    versrg = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(true);
                    break;
                case BT_UmrechnungsArt.TodErstesJahr:
                case BT_UmrechnungsArt.TodNachRentenbeginn:
                    versrg = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(true);
                    break;
                default:
                    throw new NotImplementedException("Das Schreiben der umgewandelten Leistung wurde für diese Art (" + art.ToString() + ") noch nicht umgesetzt.");
            }
            if (versrg != null)
            {
                versrg.RenteAusKapital.Add(
                    new BT_VerlaufsEintrag()
                    {
                        Betrag = wert,
                        Termin_DateTime = this.Daten.Leistungsbeginn
                    });
            }
        }

        /// <summary>
        /// Fills the years between the two survivor dates by straight-line interpolation. Example:
        /// 100 at the first date, 400 three years later gives 200 and 300 one and two years after
        /// the first date, rounded to cents.
        /// </summary>
        private void LineareNaeherungWitwe(BT_Produkt produkt)
        {
            BT_Zusage zusage = produkt.GetZusage();
            if (zusage == null) return;
            BT_Versorgung werte = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>();
            if (werte == null) return;
            BT_Ergebnis jahr1;
            BT_Ergebnis nachRentenbeginn;
            this.Ergebnis.TryGetValue(BT_UmrechnungsArt.TodErstesJahr, out jahr1);
            this.Ergebnis.TryGetValue(BT_UmrechnungsArt.TodNachRentenbeginn, out nachRentenbeginn);
            if (jahr1 != null && nachRentenbeginn != null)
            {
                // Keeps only the entries on the two computed dates, so interpolated values are not
                // duplicated.
                werte.RenteAusKapital.RemoveAll(x => x.Termin_DateTime.Value.Date != jahr1.ProduktDaten.Leistungsbeginn.Value.Date
                            && x.Termin_DateTime.Value.Date != nachRentenbeginn.ProduktDaten.Leistungsbeginn.Value.Date);
                int ersterTod = jahr1.ProduktDaten.Leistungsbeginn.Value.Year;
                int abstand = (nachRentenbeginn.ProduktDaten.Leistungsbeginn.Value.Year) - ersterTod;
                decimal unterschied = nachRentenbeginn.Rente - jahr1.Rente;
                // Starts at 1 and stops before abstand because the end points were already
                // written; a gap of 0 or 1 year adds nothing.
                for (int i = 1; i < abstand; i++)
                {
                    // Multiplying before dividing keeps decimal precision until the final
                    // rounding.
                    decimal wert = jahr1.Rente + unterschied * i / abstand;
                    var e = new BT_VerlaufsEintrag();
                    e.Betrag = Math.Round(wert,2);
                    e.Termin_DateTime = jahr1.ProduktDaten.Leistungsbeginn.Value.AddYears(i);
                    werte.RenteAusKapital.Add(e);
                }
            }

        }

        /// <summary>
        /// Looks up the cached entry for the kind and accepts it only when its inputs match the
        /// current snapshots and the given capital.
        /// </summary>
        private bool HatAltesErgebnis(decimal kapital, BT_UmrechnungsArt art, out BT_Ergebnis altesErgebnis)
        {
            BT_Ergebnis altErg;
            this.Ergebnis.TryGetValue(art, out altErg);
            if (altErg != null && altErg.Equals(this, kapital))
            {
                altesErgebnis = altErg;
                return true;
            }
            altesErgebnis = null;
            return false;
        }

        #endregion

        #region Ermittlungen

        /// <summary>
        /// Returns the earlier reinsurance amount only when it was paid as a one-off sum; a missing
        /// commitment, Versorgung or amount, or any other payment mode, gives 0. Invalidity falls
        /// into neither branch and gets 0.
        /// </summary>
        private decimal GetBisherigeRueckdeckungKapital(BT_UmrechnungsArt art, BT_Produkt produkt)
        {
            var zusage = produkt.GetZusage();
            if (zusage != null)
            {

                BT_Versorgung verg = null;
                if (this.IstUmwandlungAlter(art))
                {
                    verg = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>();
                }
                else if (this.IstUmwandlungTod(art))
                {
                    verg = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>();
                }
                if (verg != null && verg.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    return verg.Betrag ?? 0;
                }
            }
            return 0;
        }

        #region Tarif
        /// <summary>
        /// Invalidity and survivor kinds use NRxx03; old age uses NRxx06 only when a widow pension
        /// above 0 is promised. Any other kind throws.
        /// </summary>
        private BT_TarifAuspraegungInfo BestimmeTarif(BT_UmrechnungsArt art)
        {
            if (this.IstUmwandlungTod(art) || art == BT_UmrechnungsArt.Invaliden)
            {
                return BT_TarifAuspraegungInfo.NRxx03;
            }
            else if (this.IstUmwandlungAlter(art))
            {
                if (this.Daten.ZugesagteWitwenrente > 0)
                {
                    return BT_TarifAuspraegungInfo.NRxx06;
                }
                else
                {
                    return BT_TarifAuspraegungInfo.NRxx03;
                }
            }
            else
            {
                throw new NotImplementedException("Der Tarif für die Umrechnungsart \"" + art + "\" wurde noch nicht implementiert.");
            }
        }
        #endregion

        #region Hinterbliebenenrente

        /// <summary>
        /// Widow pension as a percentage of the old-age pension, rounded to two decimals and capped
        /// at 100. Example: 600 against 1000 gives 60; 1200 against 1000 gives 100. Missing or
        /// non-positive values give 0.
        /// </summary>
        private decimal BerechneStufe()
        {
            decimal verhaeltnis = 0;
            if (Daten.ZugesagteAltersrente > 0 && Daten.ZugesagteWitwenrente > 0)
            {
                decimal witwenmax = Daten.ZugesagteWitwenrente.Value;
                decimal alter = Daten.ZugesagteAltersrente.Value;
                verhaeltnis = Math.Min(Math.Round(witwenmax / alter * 100, 2), 100);
            }
            return verhaeltnis;
        }

        #endregion

        #region Ueberschussverwendung
        
        /// <summary>
        /// Invalidity is always partially dynamic; otherwise the tariff optimisation flag chooses
        /// between partially dynamic and dynamic bonus pension.
        /// </summary>
        private BT_EnumUeberschussverwendungBasis BestimmeUeberschuss(BT_TarifOptimierung top, BT_UmrechnungsArt art)
        {
            if (art == BT_UmrechnungsArt.Invaliden)
            {
                return BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;
            }
            else if (top != null && top.VerrentungTeildynamischeBonusrente == true)
            {
                return BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;
            }
            else
            {
                return BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14;
            }
        }
        #endregion

        #region Umwandlungstermin

        /// <summary>
        /// Start date of the calculation product. The first survivor year starts at product begin.
        /// Other kinds use the first of the product-begin month, in the pension start year if that
        /// month is not earlier than the pension start month, otherwise in the next year. Example:
        /// begin month 3, pension start month 7 gives month 3 of the following year.
        /// </summary>
        private DateTime? BerechneUmwandlungstermin(
            BT_Produkt produkt,
            DateTime? altersleistungsbeginn,
            BT_UmrechnungsArt art)
        {
            var beg = produkt.Beginn_DateTime;
            // No product begin means no date, whatever the kind.
            if (beg == null) return null;
            if (art == BT_UmrechnungsArt.TodErstesJahr)
            {
                return produkt.Beginn_DateTime;
            }
            else if (   (art == BT_UmrechnungsArt.Alter)
                    ||  (art == BT_UmrechnungsArt.TodNachRentenbeginn)
                        || (art == BT_UmrechnungsArt.Invaliden)) 
            {
                if (altersleistungsbeginn == null)
                {
                    return null;
                }
                DateTime dat = produkt.Beginn_DateTime.Value;
                if (dat.Month >= altersleistungsbeginn.Value.Month)
                {
                    return new DateTime(altersleistungsbeginn.Value.Year, dat.Month, 1);
                }
                else
                {
                    return new DateTime(altersleistungsbeginn.Value.Year + 1, dat.Month, 1);
                }
            }
            else
            {
                throw new NotImplementedException("BerechneUmwandlungstermin für Umrechnungsart " + art + " nicht implementiert.");
            }
        }

        #endregion

        #region Aufbau

        /// <summary>
        /// Single-premium occupational pension product using the snapshot's implementation path,
        /// financing form and calculated start date.
        /// </summary>
        private BT_Produkt ErstelleProdukt()
        {
            var prod = new DM.Bipro.Leben.BT_Produkt();
            prod.Sparte = BT_ST_Sparte.BetrieblicheAltersVsg_41;
            prod.BAV = this.ErstelleBav();
            prod.Beginn_DateTime = this.Daten.Leistungsbeginn;
            prod.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
            return prod;
        }

        /// <summary>
        /// Main insurance linked to the calculation persons by PartnerID, single premium, with the
        /// snapshot's surplus use after benefit start.
        /// </summary>
        private BT_Rente ErstelleHv()
        {
            BT_Rente hv = new BT_Rente();
            hv.IstHauptversicherung = true;
            hv.Beginn_DateTime = Daten.Leistungsbeginn;
            hv.VersichertePerson = new BT_VersichertePerson() { PartnerID = this.Vp.PartnerID };
            hv.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
            hv.UeberschussverwendungNachLeistung = this.Daten.Ueberschuss;
            if (this.Mvp != null)
            {
                hv.MitversichertePerson = new BT_MitversichertePerson() { PartnerID = this.Mvp.PartnerID };
            }
            return hv;
        }

        /// <summary>
        /// Carries only implementation path and financing form over from the snapshot.
        /// </summary>
        private DM.Bipro.Leben.BT_BAV ErstelleBav()
        {
            var bav = new DM.Bipro.Leben.BT_BAV();
            bav.Durchfuehrungsweg = this.Daten.Durchfuehrungsweg;
            bav.Finanzierungsform = this.Daten.Finanzierungsform;

            return bav;
        }

        #endregion

        #region Scherereien

        /// <summary>
        /// Both survivor kinds insure the co-insured person alone.
        /// </summary>
        private bool IstUmwandlungTod(BT_UmrechnungsArt art)
        {
            return art == BT_UmrechnungsArt.TodErstesJahr
                   || art == BT_UmrechnungsArt.TodNachRentenbeginn;
        }

        private bool IstUmwandlungAlter(BT_UmrechnungsArt art)
        {
            return art == BT_UmrechnungsArt.Alter;
        }
        #endregion
        #endregion
    }
}
