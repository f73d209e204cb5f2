/*
 * Checks the end ages of disability riders (premium waiver and disability pension) for the insured
 * person VP against limits derived from the product, the user's rights and the person's
 * occupation. The constructor first computes the maximum rider end age, MaxBuzEndalterVp, and then
 * Init fills the four min/max bounds from it. The Pruefe methods read those values later and
 * return error messages. KorrigiereEndalterHVderBu changes the main insurance's end age and
 * duration to fit. PruefeEndalterBeitragsbefreiung can lower MaxBuzEndalterVp, so checks that run
 * after it on the same instance see the reduced value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Eine Klasse für die Prüfung des Eintrittsalters für eine BUZ.
    /// </summary>
    public class BT_VersichertBisAlterBuz : BT_LebenPruefung
    {        
        /// <summary>
        /// Normales Endalter ohne BAV-BAV-Freischaltung
        /// </summary>
        private const int GRENZE_55 = 55;

        /// <summary>
        /// Maximales Endalter für die Rente bei der NVP
        /// </summary>
        private const int GRENZE_62 = 62;

        /// <summary>
        /// Minimaler Wert für das Endalter für die Beitragsbefreiung.
        /// </summary>
        private const int MinEndalterBeitragsbefreiung = 50;

        /// <summary>
        /// Minimaler Wert für das Endalter für die Rente.
        /// </summary>
        private const int MinEndalterRente = 55;

        /// <summary>
        /// Minimaler Wert für das Endalter für die Beitragsbefreiung.
        /// </summary>
        public int MinWertBeitragsbefreiung { get; set; }

        /// <summary>
        /// Maximaler Wert für das Endalter für die Beitragsbefreiung.
        /// </summary>
        public int MaxWertBeitragsbefreiung { get; set; }

        /// <summary>
        /// Minimaler Wert für das Endalter für die Rente.
        /// </summary>
        public int MinWertRente { get; set; }

        /// <summary>
        /// Maximaler Wert für das Endalter für die Rente.
        /// </summary>
        public int MaxWertRente { get; set; }

        /// <summary>
        /// Maximales Endalter für die VP für die BUZ.
        /// </summary>
        public int? MaxBuzEndalterVp { get; set; }

        /// <summary>
        /// Konstruktor für die Klasse.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt.</param>
        /// <param name="_tarifBegrenzungen">Tarifbegrenzungen.</param>
        /// <param name="_aktuellerBenutzer">Nutzer.</param>
        /// <param name="_partnerListe">Liste der Partner.</param>
        /// <param name="_modul">Modul.</param>
        public BT_VersichertBisAlterBuz(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // This must run before Init, because InitMaxWertB and InitMaxWertR read
            // MaxBuzEndalterVp to set their upper bounds.
            MaxBuzEndalterVp = MaxBuzEndalter(VP);
            // Init reads VP, LebenHv, Lebenprodukt and AktuellerBenutzer without null checks, so
            // these must be present when the object is built.
            Init();
        }

        /// <summary>
        /// Gibt den maximalen Endalter anhand der Berufe zurück.
        /// </summary>
        /// <param name="_person">Partner.</param>
        /// <returns>Der maximale Endalter.</returns>
        public int? MaxBuzEndalter(BT_Person _person)
        {
            if (Lebenprodukt == null)
            {
                return null;
            }

            // The starting value comes from the settings: 67, or 70 when extended technical limits
            // apply. It is what the method returns when there is no person, or when the occupation
            // gives no value.
            int? maxEndaler = GetMaxBuzEndalter(Lebenprodukt, AktuellerBenutzer);

            if (_person == null)
            {
                return maxEndaler;
            }

            // For SGU products, only the EUZ value of the occupation counts. If the occupation has
            // none, the settings default is kept, and the rider-type branches below are skipped.
            if (Lebenprodukt.IstSgu())
            {
                var result = BazMaxEndalterBeruf(_person);

                if (result != null)
                {
                    return result;
                }

                return maxEndaler;
            }
            else
            {
                // Product-specific defaults: 70 for NPKR and 67 for IBU or SBU. An occupation
                // value found by the rider branch below can replace them.
                if (Lebenprodukt.IstNPKR())
                {
                    maxEndaler = GRENZE_62 + 8;
                }
                else if (Lebenprodukt.IstIbu() || Lebenprodukt.IstSbu())
                {
                    maxEndaler = GRENZE_62 + 5;
                }

                // Only the first matching rider type picks the occupation field: BUZ, then BUZ C,
                // then BAZ or EUZ. Each branch replaces the default only when the occupation gives
                // a non-null value.
                if (Lebenprodukt.HatBuz(_person))
                {
                    var result = BuzMaxEndalterBeruf(_person, Lebenprodukt);

                    if (result != null)
                    {
                        maxEndaler = result;
                    }
                }
                else if (Lebenprodukt.HatBuzC(_person))
                {
                    var result = BuzCMaxEndalterBeruf(_person, Lebenprodukt);

                    if (result != null)
                    {
                        maxEndaler = result;
                    }
                }
                else if (Lebenprodukt.HatBaz(_person) || Lebenprodukt.HatEuz(_person))
                {
                    var result = BazMaxEndalterBeruf(_person);

                    if (result != null)
                    {
                        maxEndaler = result;
                    }
                }
                else
                {
                    // This branch covers a person with none of those riders. It still tries the
                    // BUZ occupation value, here without the product, so the 55-to-62 rule does
                    // not apply.
                    var result = BuzMaxEndalterBeruf(_person);

                    if (result != null)
                    {
                        maxEndaler = result;
                    }
                    else
                    {
                        // With no occupation value, NPKR resets to 70, and every other product
                        // resets to the settings default. This overrides the IBU/SBU value of 67
                        // set above.
                        if (Lebenprodukt.IstNPKR())
                        {
                            maxEndaler = GRENZE_62 + 8;
                        }
                        else
                        {
                            maxEndaler = GetMaxBuzEndalter(Lebenprodukt, AktuellerBenutzer);
                        }
                    }
                }

                // A UR rider without any ability-to-work cover drops every occupation-based value
                // and falls back to the settings default.
                if (Lebenprodukt.HatUR(_person) && !Lebenprodukt.HatArbeitskraftAbsicherungen(_person))
                {
                    maxEndaler = GetMaxBuzEndalter(Lebenprodukt, AktuellerBenutzer);
                }
            }

            // When the junior protection letter is allowed, the result is capped at the provider's
            // end age. Example: 67 and 60 give 60. If either value is null, the result is left
            // unchanged.
            if (BT_LebenBasis.JuniorSchutzBriefErlaubt(_person, Lebenprodukt))
            {
                int? querysubmit = EndalterVersorger;
                if (maxEndaler != null && querysubmit != null) 
                {
                    maxEndaler = Math.Min((int)maxEndaler, (int)querysubmit);
                }              
               
            }

            return maxEndaler;
        }

        /// <summary>
        /// Gibt den maximalen Endalter der Versprechensperson aus den Berufsmerkmalen anhand des Berufes als EUZ zurück.
        /// </summary>
        /// <param name="_person">Partner.</param>
        /// <returns>Der maximale Endalter.</returns>
        public static int? BazMaxEndalterBeruf(BT_Person _person)
        {
            if (_person != null)
            {
                // Any missing link in the chain (person, occupation or criteria) gives null, so
                // callers keep their own default.
                var beruf = _person.GetBeruf();
                if (beruf != null)
                {
                    var berufkriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
                    // A stored value of 0 counts as "no limit given" and also returns null.
                    if (berufkriterien != null && berufkriterien.EuzMaxEndalter != 0)
                    {
                        return berufkriterien.EuzMaxEndalter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gibt den maximalen Endalter der Versprechensperson aus den Berufsmerkmalen anhand des Berufes als BUZ ohne Zusatz C zurück.
        /// </summary>
        /// <param name="_person">Partner.</param>
        /// <param name="_produkt">Aktuell selektiertes Produkt falls vorhanden.</param>
        /// <returns>Der maximale Endalter.</returns>
        public static int? BuzMaxEndalterBeruf(BT_Person _person, BT_Produkt _produkt = null)
        {
            if (_person != null)
            {
                var beruf = _person.GetBeruf();
                if (beruf != null)
                {
                    var berufkriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
                    // As in BazMaxEndalterBeruf, a zero BuzMaxEndalter counts as missing and gives
                    // null.
                    if (berufkriterien != null && berufkriterien.BuzMaxEndalter != 0)
                    {
                        // in diesem Fall sollen 62 zurückgegeben werden (62er-Regelung)
                        if (_produkt != null && _produkt.IstBasisRente())
                        {
                            // 62 rule: for a basic pension product, an occupation limit of exactly
                            // 55 is raised to 62. Any other value, such as 60, is returned
                            // unchanged.
                            if (berufkriterien.BuzMaxEndalter == GRENZE_55)
                            {
                                return GRENZE_62;
                            }
                        }

                        return berufkriterien.BuzMaxEndalter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gibt den maximalen Endalter der Versprechensperson aus den Berufsmerkmalen anhand des Berufes als BUZ mit Zusatz C zurück.
        /// </summary>
        /// <param name="_person">Partner.</param>
        /// <param name="_produkt">Aktuell selektiertes Produkt falls vorhanden.</param>
        /// <returns>Der maximale Endalter.</returns>
        public static int? BuzCMaxEndalterBeruf(BT_Person _person, BT_Produkt _produkt = null)
        {
            if (_person != null)
            {
                var beruf = _person.GetBeruf();
                if (beruf != null)
                {
                    var berufkriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
                    // Unlike the BUZ and EUZ variants, a zero BuzcMaxEndalter is not filtered out
                    // and is returned as it is.
                    if (berufkriterien != null)
                    {
                        // in diesem Fall sollen 62 zurückgegeben werden (62er-Regelung)
                        if (_produkt != null && _produkt.IstBasisRente())
                        {
                            // The same 62 rule applies here to the BUZ C value: 55 becomes 62 for
                            // basic pension products.
                            if (berufkriterien.BuzcMaxEndalter == GRENZE_55)
                            {
                                return GRENZE_62;
                            }
                        }

                        return berufkriterien.BuzcMaxEndalter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Holt das maximale Endalter für die BUZ aus den Einstellungen.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <param name="_aktuellerBenutzer">Benutzer</param>
        /// <returns>maximales Endalter</returns>
        public static int GetMaxBuzEndalter(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer = null)
        {
            // The base value is 62 + 5 = 67.
            var result = GRENZE_62 + 5; // 67 #29687 #43634

            // Extended technical limits depend on whether the product is a BAV and on the user.
            // When they apply, the result rises to 62 + 8 = 70.
            if (BT_Basis.ErweiterteTechnischeGrenzen(_lebenProdukt.IstBav(), _aktuellerBenutzer))
            {
                result = GRENZE_62 + 8; //70 // #43634
            }

            return result;
        }

        /// <summary>
        /// Grenzen für den einzelnen Prozessschritt initialisieren.
        /// </summary>
        private void Init()
        {
            // The order matters. InitMinWertR can copy MinWertBeitragsbefreiung, so the waiver
            // minimum must be set first.
            InitMinWertB();
            InitMaxWertB();
            InitMinWertR();
            InitMaxWertR();
        }

        /// <summary>
        /// Initialisiert die Minimum-Wert-Grenze für die Beitragsbefreiung.
        /// </summary>
        private void InitMinWertB()
        {
            // With the extended BAV right, the minimum is the larger of 14 and the age value from
            // the main insurance, plus one year, plus one more with dynamics. Example: 30 gives
            // 31, or 32 with dynamics.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
            {
                MinWertBeitragsbefreiung = 14;
                var dauerPerson = VP.GetEintrittsalterPerson(Lebenprodukt.GetHauptVersicherung());
                if (dauerPerson != null && dauerPerson.LaufzeitJahre != null)
                {
                    MinWertBeitragsbefreiung = Math.Max(MinWertBeitragsbefreiung, (int)dauerPerson.LaufzeitJahre);
                }

                MinWertBeitragsbefreiung++;
                if (LebenHv.HatDynamik())
                {
                    MinWertBeitragsbefreiung++;
                }
            }
            else
            {
                int wert = 0;
                // If the entry age is unknown, the calculation starts from 0, so the floors below
                // decide the result.
                if (EintrittsalterVP != null)
                {
                    wert = (int)EintrittsalterVP + 1;
                }

                if (LebenHv.HatDynamik())
                {
                    wert++;
                }

                // nicht für Verträge die es einmal gab und die noch bestehen #10928
                if (!Lebenprodukt.IstPensionszusage() && !Lebenprodukt.IstUnterstuetzungskasse())
                {
                    // 62 is the default floor. In the pension-outsourcing module with an
                    // outsourcing product it is set to 0, but an occupation limit of exactly 55
                    // sets it to 55 in either case.
                    int grenzeAbhBeruf = GRENZE_62;

                    if (Modul == Modul.WiAuslagerungspensionszusage && Lebenprodukt.IstAuslagerungPensionszusage())
                    {
                        grenzeAbhBeruf = 0;
                    }

                    var bk = BT_LebenBerufe.GetBerufkriterien(VP);
                    if (bk != null && bk.BuzMaxEndalter == GRENZE_55)
                    {
                        grenzeAbhBeruf = GRENZE_55;
                    }

                    // The result is the largest of the occupation floor, the entry age plus 1
                    // (plus 1 more with dynamics), and 50. Example: entry age 40 with dynamics
                    // gives 42, so the result is max(62, max(42, 50)) = 62, or 55 for a 55
                    // occupation.
                    MinWertBeitragsbefreiung = Math.Max(grenzeAbhBeruf, Math.Max(wert, MinEndalterBeitragsbefreiung));

                    if (LebenHv.IstBasisRente())
                    {
                        // For a basic pension, the minimum rises to the person's age at the end of
                        // premium payment, and is then capped at 62.
                        var dauer = VP.GetAlterPersonBeiBeitragzahlungsende(LebenHv);
                        if (dauer != null)
                        {
                            MinWertBeitragsbefreiung = Math.Max(MinWertBeitragsbefreiung, (int)dauer.LaufzeitJahre);
                        }

                        MinWertBeitragsbefreiung = Math.Min(MinWertBeitragsbefreiung, GRENZE_62);
                    }
                }
                else
                {
                    // Pension commitments and support funds skip all floors and use only the entry
                    // age plus 1 (plus 1 more with dynamics).
                    MinWertBeitragsbefreiung = wert;
                }
            }
        }

        /// <summary>
        /// Initialisiert die Minimum-Wert-Grenze für die Rente.
        /// </summary>
        private void InitMinWertR()
        {
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
            {
                // This mirrors the rights branch of InitMinWertB, but it reads the age value from
                // LebenHv instead of the product's main insurance.
                MinWertRente = 14;
                var dauerPerson = VP.GetEintrittsalterPerson(LebenHv);
                if (dauerPerson != null && dauerPerson.LaufzeitJahre != null)
                {
                    MinWertRente = Math.Max(MinWertRente, (int)dauerPerson.LaufzeitJahre);
                }

                MinWertRente++;
                if (LebenHv.HatDynamik())
                {
                    MinWertRente++;
                }
            }
            else
            {
                // nicht für Verträge die es einmal gab und die noch bestehen #10928
                if (!Lebenprodukt.IstPensionszusage() && !Lebenprodukt.IstUnterstuetzungskasse())
                {
                    var buzRa = Lebenprodukt.GetBuzRenteRa(VP);
                    if (buzRa != null)
                    {
                        // For an Ra pension, the minimum is the person's age at the Ra start plus
                        // 5, or 14 + 5 = 19 if that age is unknown. Example: age 35 at start gives
                        // 40.
                        var gebdat = VP.Lebensalter(buzRa.Beginn_DateTime);
                        int wert = gebdat ?? 14; 
                        MinWertRente = wert + 5;
                    }
                    else if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        MinWertRente = MinEndalterRente;
                    }
                    else
                    {
                        // With no Ra pension, the pension minimum takes the waiver minimum, which
                        // Init has already computed.
                        MinWertRente = MinWertBeitragsbefreiung;
                    }
                }
                else
                {
                    // For pension commitments and support funds, only the first non-main
                    // ability-to-work cover of type pension counts. Without one, MinWertRente is
                    // left unset.
                    var ra = Lebenprodukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                    if (ra == null)
                    {
                        return;
                    }

                    if (EintrittsalterVP != null)
                    {
                        int wert = (int)EintrittsalterVP;
                        // A different benefit duration adds 5 years to the entry age. Otherwise 1
                        // year is added, plus 1 more with dynamics. Example: entry age 40 gives
                        // 45, or 41/42.
                        if (ra.AbweichendeLeistungsdauer != null)
                        {
                            wert += 5;
                        }
                        else
                        {
                            wert++;
                            if (LebenHv.HatDynamik())
                            {
                                wert++;
                            }
                        }

                        MinWertRente = wert;
                    }
                }
            }
        }

        /// <summary>
        /// Initialisiert die Maximum-Wert-Grenze für die Beitragsbefreiung.
        /// </summary>
        private void InitMaxWertB()
        {
            int? endalter = null;
            // For every payment mode except Monatlich_8, the product's end age of premium payment
            // is used. For Monatlich_8, the main insurance's end age is used.
            if (LebenHv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
            {
                endalter = Lebenprodukt.GetEndalterBeitragszahlung();
            }
            else
            {
                endalter = LebenHv.Endalter;
            }

            if (LebenHv.IstInvestGarant() && LebenHv.HatAbrufphase())
            {
                // For InvestGarant with a withdrawal phase, the phase years come off the end age,
                // and the smaller value wins. A null on either side makes the comparison false, so
                // nothing changes.
                var endalterMitAbrufphase = LebenHv.Endalter - LebenHv.GetAbrufphaseJahre();
                if (endalterMitAbrufphase < endalter)
                {
                    endalter = endalterMitAbrufphase;
                }                
            }

            if (endalter == null)
            {
                // If no end age is known at all, 67 is used.
                endalter = GRENZE_62 + 5;
            }

            // The waiver may not go past the maximum rider end age. Example: payment end 65 and
            // rider maximum 67 give 65.
            MaxWertBeitragsbefreiung = Math.Min((int)endalter, (int)MaxBuzEndalterVp);

            // Users with the extended BAV right are further capped at the main insurance's end age
            // and at 70.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
            {
                if (LebenHv.Endalter != null)
                {
                    MaxWertBeitragsbefreiung = Math.Min(MaxWertBeitragsbefreiung, (int)LebenHv.Endalter);
                }

                MaxWertBeitragsbefreiung = Math.Min(MaxWertBeitragsbefreiung, GRENZE_62 + 8);
            }
        }

        /// <summary>
        /// Initialisiert die Maximum-Wert-Grenze für die Rente.
        /// </summary>
        private void InitMaxWertR()
        {
            var bb = Lebenprodukt.GetBeitragsbefreiung(VP);
            // The pension maximum is set only when there is no waiver, or when the waiver's type
            // is not EM_EM. Otherwise MaxWertRente keeps its previous value.
            if (bb == null || bb.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM)
            {
                // The occupation-based limit comes first. Without one, the rider maximum is used,
                // and 67 when that is null too.
                var maxEndalter = BT_LebenBerufe.GetBuzMaxEndalterAnhandBeruf(VP);
                if (maxEndalter != null)
                {
                    MaxWertRente = (int)maxEndalter;
                }
                else
                {
                    MaxWertRente = MaxBuzEndalterVp ?? GRENZE_62 + 5;
                }
            }
        }

        /// <summary>
        /// Überprüft die Enddauers der Beitragsbefreiung.
        /// </summary>
        /// <returns>Liste mit Meldungen falls der Endalter der Beitragsbefreiung sich außerhalb vom maximalen Endalters von der BUZ befindet.</returns>
        public List<IBT_Meldung> PruefeMaxEndalterBeitragsbefreiung()
        {
            List<IBT_Meldung> result = new List<IBT_Meldung>();
            // Messages are produced only when the waiver maximum sits below the rider maximum. A
            // null rider maximum makes this false and gives an empty list.
            if (MaxWertBeitragsbefreiung < MaxBuzEndalterVp)
            {
                var endalterBeitragszahlung = Lebenprodukt.GetEndalterBeitragszahlung();
                var abrufphasenJahre = LebenHv.GetAbrufphaseJahre() ?? 0;

                // Each cause that could have lowered the maximum in InitMaxWertB is reported on
                // its own, so both messages can appear together.
                if (endalterBeitragszahlung == MaxWertBeitragsbefreiung)
                {
                    result.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, BT_ST_Meldung.VR, string.Format("Darf höchstens gleich dem Endalter der Beitragszahlung ({0}) sein.", endalterBeitragszahlung)));
                }

                // Withdrawal years default to 0 when absent, so this only applies to InvestGarant
                // products that have a real withdrawal phase.
                if (abrufphasenJahre > 0 && LebenHv.IstInvestGarant())
                {
                    var endalterMitAbrufphase = LebenHv.Endalter - abrufphasenJahre;
                    if (endalterMitAbrufphase == MaxWertBeitragsbefreiung)
                    {
                        result.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, BT_ST_Meldung.VR, string.Format("Darf höchstens dem Alter zum Beginn des Abrufzeitraums ({0}) entsprechen.", endalterMitAbrufphase)));
                    }
                }
            }

            // The method never returns null. If nothing is wrong, the list is empty.
            return result;
        }

        /// <summary>
        /// Prüft das Endalter bei der Beitragsbefreiung.
        /// </summary>
        /// <returns>Eine Meldung, falls das Endalter nicht stimmt.</returns>
        public IBT_Meldung PruefeEndalterBeitragsbefreiung()
        {
            // Without a product or insured person, no check is made and no message is returned.
            if (Lebenprodukt == null || VP == null)
            {
                return null;
            }

            var bb = Lebenprodukt.GetBeitragsbefreiung(VP);
            var result = string.Empty;

            if (bb != null)
            {
                int? endalterBeitragZahlung = Lebenprodukt.GetEndalterBeitragszahlung();
                int? minEndalter = null;
                if (Lebenprodukt.IstPensionszusage())
                {
                    // For a pension commitment, the minimum is the premium-payment duration in
                    // years, plus 1 with dynamics. Other products take the minimum from a new
                    // main-insurance age check.
                    minEndalter = Lebenprodukt.GetBeitragszahlungsdauerInJahren();
                    if (LebenHv.HatDynamik())
                    {
                        minEndalter++;
                    }
                }
                else
                {
                    var vp = new BT_VersichertBisAlterHV(Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, Modul);
                    minEndalter = vp.MinVP;
                }

                if (endalterBeitragZahlung != null)
                {
                    // This lowers the stored MaxBuzEndalterVp itself, so the reduced value stays
                    // in effect for every check called later on this instance.
                    MaxBuzEndalterVp = Math.Min((int)MaxBuzEndalterVp, (int)endalterBeitragZahlung);
                }

                // The minimum is pulled down to the maximum so the two bounds cannot cross.
                // Example: minimum 62 and maximum 60 give a minimum of 60.
                if (MaxBuzEndalterVp < minEndalter)
                {
                    minEndalter = MaxBuzEndalterVp;
                }

                // If payment ends before the minimum age, a rider cannot be taken out. This
                // message ends with a line break so that a second message can be appended after
                // it.
                if (endalterBeitragZahlung < minEndalter)
                {
                    result = "Aufgrund der verkürzten Beitragszahlungsdauer ist kein Abschluss einer BUZ möglich.\n";
                }

                // Only one of the two bound messages is added: the lower bound is checked first,
                // and the upper bound only if the lower one passes.
                if (bb.Endalter < minEndalter)
                {
                    result += string.Format("Die Beitragsbefreiung muss mindestens bis Alter {0} versichert sein.", minEndalter);
                }
                else if (bb.Endalter > MaxBuzEndalterVp)
                {
                    result += string.Format("Die Beitragsbefreiung darf höchstens bis Alter {0} versichert sein.", MaxBuzEndalterVp);
                }
            }

            // An empty text means every check passed, so null is returned instead of a message.
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, result);
        }

        /// <summary>
        /// Prüft das Endalter bei der Rente.
        /// </summary>
        /// <returns>Eine Meldung, falls das Endalter nicht stimmt.</returns>
        public IBT_Meldung PruefeEndalterBuzRente()
        {
            if (Lebenprodukt == null || VP == null)
            {
                return null;
            }

            // Despite its name, this variable holds the premium waiver. It is used at the end to
            // keep the pension from outlasting the waiver.
            var ra = Lebenprodukt.GetBeitragsbefreiung(VP);
            var rRaRd = Lebenprodukt.GetBuzRenteROderRaOderRd(VP);

            if (rRaRd != null)
            {
                int? grenze = null;
                // Support funds have no lower bound, so grenze stays null. Every comparison with
                // null below is then false, and the minimum checks are skipped.
                if (!Lebenprodukt.IstUnterstuetzungskasse())
                {
                    grenze = GRENZE_62;
                }

                // The lower bound cannot exceed the rider maximum. Example: maximum 55 gives a
                // bound of 55.
                if (MaxBuzEndalterVp < grenze)
                {
                    grenze = MaxBuzEndalterVp;
                }

                if (rRaRd.IstBuzRenteRa())
                {
                    // For Ra pensions, only the gap between the different benefit duration and the
                    // contract duration is checked, and it must be at least 5 years.
                    var differenz = rRaRd.AbweichendeLeistungsdauer - rRaRd.Dauer;
                    if (differenz != null)
                    {
                        if (differenz.LaufzeitJahre < 5)
                        {
                            return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, "Die Differenz aus Leistungsendalter und Ra-Endalter muss mindestens 5 Jahre betragen.");
                        }
                    }
                }
                else if (!Lebenprodukt.IstPensionszusage() && !Lebenprodukt.IstLiquidationsversicherung())
                {
                    // A bound below 55 means the occupation allows only a premium waiver, so any
                    // pension rider is rejected.
                    if (grenze < GRENZE_55)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, "Für diesen Beruf kann nur eine BUZ-Beitragsbefreiung abgeschlossen werden.");
                    }

                    if (rRaRd.Endalter < grenze)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, string.Format("Die BUZ-Rente muss mindestens bis Alter {0} versichert sein.", grenze));
                    }
                }

                // The remaining checks apply to every pension variant. Only the first failing
                // check is returned.
                if (rRaRd.Endalter > MaxBuzEndalterVp)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, string.Format("Die BUZ-Rente darf höchstens bis Alter {0} versichert sein.", MaxBuzEndalterVp));
                }

                if (ra != null && rRaRd.Endalter > ra.Endalter)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, string.Format("Die BUZ-Rente darf höchstens so lange wie die Beitragsbefreiung ({0}) versichert sein.", ra.Endalter));
                }
            }

            return null;
        }

        /// <summary>
        /// Prüft bei einer Ra BUZ-Rente die Differenz von BB- und Renten Endalter.
        /// </summary>
        /// <returns>Eine Meldung, falls das Endalter nicht stimmt.</returns>
        public IBT_Meldung PruefeRaLeistungsendalter()
        {
            if (Lebenprodukt == null || VP == null)
            {
                return null;
            }

            var ra = Lebenprodukt.GetBuzRenteRa(VP);
            if (ra != null)
            {
                var differenz = ra.AbweichendeLeistungsdauer - ra.Dauer;
                // This applies only when the rider maximum is exactly 55. The gap may be at most
                // 84 months, that is 7 years, which with 55 gives the 62 named in the message. An
                // unknown month count is treated as 0.
                if (MaxBuzEndalterVp == GRENZE_55 && differenz != null)
                {
                    var differenzInMonaten = differenz.GetDauerInMonaten();
                    if ((differenzInMonaten ?? 0) > 84)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.F, null, "Das Leistungsendalter darf bei diesem Beruf nicht größer als 62 sein.");
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Prüft das Endalter bei der BU mit dem als Standard definierten Endalter.
        /// </summary>
        /// <returns>Eine Fehlermeldung, wenn das Endalter nicht stimmt.</returns>
        public IBT_Meldung PruefeEndalterBu()
        {
            // Only main insurances that are an ability-to-work cover are checked. For all others,
            // null is returned.
            if (LebenHv is BT_ArbeitskraftAbsicherung)
            {
                var inputMaxEndalterBuz = MaxBuzEndalterVp;

                // For BAV products, a rider maximum below 62 is reported with the BAV error,
                // before the end-age comparison is made.
                if (Lebenprodukt.IstBav() && inputMaxEndalterBuz < GRENZE_62)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(Properties.Resources.FehlerEndalterBavArbeitskraft);
                }

                // An end age above the occupation-based maximum is reported with that maximum.
                if (inputMaxEndalterBuz != null && LebenHv.Endalter > inputMaxEndalterBuz)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(string.Format(Properties.Resources.FehlerMaxEndalterBeruf, inputMaxEndalterBuz));
                }
            }

            return null;
        }

        /// <summary>
        /// Endalter bei der BU mit dem der Standardendalter falls das überschritten wird.
        /// </summary>
        /// <param name="_meldung">Hinweis.</param>
        /// <returns>Wahr falls das Endalter des BU-Produkts korrigiert wurde; falsch falls nicht..</returns>
        public bool KorrigiereEndalterHVderBu(out IBT_Meldung _meldung)
        {
            IBT_Meldung result = null;

            // This uses the same conditions as PruefeEndalterBu, but fixes the problem instead of
            // only reporting it.
            if (LebenHv is BT_ArbeitskraftAbsicherung)
            {
                int? inputMaxEndalterBuz = MaxBuzEndalterVp;
                // In the BAV case, nothing is corrected and no message is returned.
                // PruefeEndalterBu reports this case as an error.
                if (Lebenprodukt.IstBav() && inputMaxEndalterBuz < GRENZE_62)
                {
                    _meldung = result;
                    return false;
                }

                if (inputMaxEndalterBuz != null && LebenHv.Endalter > inputMaxEndalterBuz)
                {
                    LebenHv.Endalter = inputMaxEndalterBuz;

                    // The new duration is the maximum minus the entry age. Example: 67 - 30 = 37
                    // years. It is null if the entry age is unknown.
                    int? korrigierteDauerInJahren = inputMaxEndalterBuz - EintrittsalterVP;

                    // The duration is corrected first on the main insurance and then on the whole
                    // product, so both match the new end age.
                    BT_VersicherungsdauerHV.KorrigiereDauer(LebenHv, korrigierteDauerInJahren, 0, LebenHv.Beginn_DateTime, false);
                    BT_VersicherungsdauerHV.KorrigiereDauer(Lebenprodukt, korrigierteDauerInJahren, 0, Lebenprodukt.Beginn_DateTime, false);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(string.Format(Properties.Resources.FehlerMaxEndalterBeruf, inputMaxEndalterBuz));
                    return true;
                }
            }

            // Every path assigns the out parameter. It is null whenever nothing was changed.
            _meldung = result;
            return false;
        }
    }
}
