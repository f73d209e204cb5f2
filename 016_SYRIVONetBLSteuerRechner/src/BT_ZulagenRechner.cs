/*
 * Computes the yearly subsidies (Zulagen) for a customer and, optionally, the spouse or partner on
 * a life product flagged as Riesterrente, and stores them as yearly entries in net histories
 * (BT_NettoVerlauf) in the business case's analysis data. The three-argument-plus BerechneZulagen
 * collects the annual contributions, builds one BT_ZulagenRechnerDaten per person and year, and
 * passes them to BerechneZulage. BerechneZulage derives the basic allowance, the starter bonus and
 * the child allowances, scales them by how much of the required contribution is paid, and uses
 * MaxKinderZulagenListe and ZulagenProKind for the per-child amounts. Child lists and eligibility
 * values on the shared subsidy data are changed for the duration of a calculation and put back
 * afterwards. The BeitragFuerMax… methods work backwards to the contribution per payment that
 * earns full subsidy or the largest tax deduction, and GetZulagenWerte sums the stored results for
 * one product.
 */
namespace SYRIVO.Net.BL.SteuerRechner
{
    #region using

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.Global;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    #endregion

    /// <summary>
    /// Derives from BT_Basis, which supplies the customer and partner persons, the partner list,
    /// the analysis data and the exception helpers used throughout. Several methods change the
    /// subsidy data passed in, so callers share state with the calculator while it runs.
    /// </summary>
    public class BT_ZulagenRechner : BT_Basis
    {
        public BT_ZulagenRechner(BT_Geschaeftsvorgang _geschaeft)
            : base(_geschaeft)
        {
            // The customer is cached once here; the list, sum and eligibility helpers reload it
            // when it is still null, and the tax and marginal-rate paths compare persons against
            // this cached instance by reference.
            this.m_kunde = this.KundeAlsPerson;

            // With this default, a child whose funding end year lies before the calculated year is
            // still listed by MaxKinderZulagenListe but flagged AlsEigenbeitrag, so its amount is
            // treated as own contribution instead of subsidy.
            this.KinderzulagenErhoehenEigenbeitrag = true;
        }

        private BT_Person m_kunde;

        /// <summary>
        /// Only the value true suppresses the starter bonus in BerechneZulage, because the check
        /// there is "!= true". BeitragFuerMaxZulageMaxSteuer sets true for its inner calculation
        /// when the value is null and restores the caller's value afterwards.
        /// </summary>
        public bool? KeinBonus { get; set; }
        public bool KinderzulagenErhoehenEigenbeitrag { get; set; }

        #region Zulagenberechtigung
        /// <summary>
        /// Sets eligibility on the partner's product. Passing the partner as the person and the
        /// customer as the other side lets the shared logic look first at the partner's own job and
        /// then at the customer's. Both persons are required here.
        /// </summary>
        public void BelegeZulagenberechtigungPartner(BT_ZulagenRente _zulagenRentePartner)
        {
            if (_zulagenRentePartner == null)
            {
                throw this.ExceptionArgumentNullAnalyse("_zulagenRentePartner", "BelegeZulagenberechtigungPartner benötigt eine Zulagen-Rente des Partners!");
            }
            var kunde = this.KundeAlsPerson;
            var partner = this.EhegatteBzwLebenspartner;
            if (kunde == null)
            {
                throw this.ExceptionNullReferenceAnalyse("BelegeZulagenberechtigungPartner benötigt einen Kunden!");
            }
            if (partner == null)
            {
                throw this.ExceptionNullReferenceAnalyse("BelegeZulagenberechtigungPartner benötigt einen Partner!");
            }

            this.BelegeZulagenberechtigung(_zulagenRentePartner, partner, kunde);
        }

        /// <summary>
        /// Customer-side counterpart: the partner may be missing, in which case the shared method
        /// can only choose between own eligibility and none.
        /// </summary>
        public void BelegeZulagenberechtigungKunde(BT_ZulagenRente _zulagenRenteKunde)
        {
            if (_zulagenRenteKunde == null)
            {
                throw this.ExceptionArgumentNullAnalyse("_zulagenRentePartner", "BelegeZulagenberechtigungPartner benötigt eine Zulagen-Rente des Partners!");
            }
            var kunde = this.KundeAlsPerson;
            var partner = this.EhegatteBzwLebenspartner;
            if (kunde == null)
            {
                throw this.ExceptionNullReferenceAnalyse("BelegeZulagenberechtigungKunde benötigt einen Kunden!");
            }

            this.BelegeZulagenberechtigung(_zulagenRenteKunde, kunde, partner);
        }

        /// <summary>
        /// The code stores `partner` for a person who qualifies through their own job and `selbst`
        /// for one who only qualifies through the other spouse. BerechneZulage and the contribution
        /// helpers read the values the same way. Missing ZulagenDaten is created so the value
        /// always has a place to go.
        /// </summary>
        public void BelegeZulagenberechtigung(BT_ZulagenRente zulagenRente, BT_Person person, BT_Person partner)
        {
            if (zulagenRente == null)
            {
                throw this.ExceptionArgumentNullAnalyse("_zulagenRente", "BelegeZulagenberechtigungPartner benötigt gültige BiPRO-Zulagen-Rente");
            }

            if (person == null)
            {
                throw this.ExceptionNullReferenceAnalyse("BelegeZulagenberechtigungPartner benötigt einen Kunden!");
            }

            if (zulagenRente.ZulagenDaten == null)
            {
                zulagenRente.ZulagenDaten = new BT_ZulagenDaten();
            }

            // The start year of the pension is passed to the mini-job checks; with no start date
            // the year stays null and those checks get no year.
            int? jahr = null;
            if (zulagenRente.Beginn_DateTime.HasValue)
            {
                jahr = zulagenRente.Beginn_DateTime.Value.Year;
            }

            // `&&` binds tighter than `||`, so this reads as employed but not mini-job, or civil
            // servant, or self-employed with statutory pension duty. The partner branch only runs
            // when the person fails all three tests.
            if (person.IstAngestellt() && !person.IstMiniJob(jahr) || person.IstBeamter() || person.IstSelbststaendigGrvPflichtig())
            {
                zulagenRente.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.partner;
            }
            else if (partner != null && (partner.IstAngestellt() && !partner.IstMiniJob(jahr) || partner.IstBeamter() || partner.IstSelbststaendigGrvPflichtig()))
            {
                zulagenRente.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.selbst;
            }
            else
            {
                zulagenRente.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.keine;
            }
        }
        #endregion

        #region Vorbelegungen
        /// <summary>
        /// Fills defaults a tax calculation needs. A person with no job position becomes an
        /// employee. A person without private health insurance becomes statutorily insured when
        /// employed, or is marked as not statutorily insured when a civil servant without salary
        /// data. The tax year is only set when one is given.
        /// </summary>
        public static void VorbelegungFuerSteuer(int? steuerJahr, BT_Person person)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "interner Fehler: VorbelegungFürSteuer benötigt gültige BiPRO-Person");
            }

            // This must come before the insurance checks below, because IstAngestellt and
            // IstBeamter read the job position that is set here.
            if (person.Berufstaetigkeit == null || person.Berufstaetigkeit.StellungImBeruf == null)
            {
                person.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);
            }

            if (!person.IstPrivatKrankenVersichert())
            {
                if (person.IstAngestellt())
                {
                    person.SetGesetzlichKrankenVersichert(true);
                    // The default additional contribution is only filled when none is present, so
                    // a value already entered is kept; the unit is set together with it so the two
                    // stay consistent.
                    if (!person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.HasValue)
                    {
                        person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault;
                        person.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit = BT_ST_Berechnungseinheit.Prozent_10;
                    }
                }
                else if (person.IstBeamter() && person.Berufstaetigkeit.Besoldungsdaten == null)
                {
                    // The additional-contribution fields are cleared only when the statutory
                    // insurance object exists, since setting the flag to false may leave it null.
                    person.SetGesetzlichKrankenVersichert(false);
                    if (person.GesetzlicheKrankenversicherung != null)
                    {
                        person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = null;
                        person.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit = null;
                    }
                }
            }

            // A null year leaves any tax year already set on the person untouched.
            if (steuerJahr.HasValue)
            {
                person.SetSteuerJahr(steuerJahr);
            }
        }

        /// <summary>
        /// The first person must be non-null, while later null entries are skipped. For example,
        /// (2020, kunde, null) fills only kunde, but (2020, null, partner) throws.
        /// </summary>
        public static void VorbelegungFuerSteuer(int? _steuerJahr, params BT_Person[] _personen)
        {
            if (_personen == null || _personen.FirstOrDefault() == null )
            {
                throw new ArgumentException("interner Fehler: VorbelegungFürSteuer benötigt gültige erste BiPRO-Person", "_personen");
            }

            foreach (BT_Person person in _personen)
            {
                if (person != null)
                {
                    VorbelegungFuerSteuer(_steuerJahr, person);
                }
            }
        }
        #endregion

        #region MaxZulagen, MaxKinderzulagen
        /// <summary>
        /// Returns only the summed child allowance and discards the per-child list that
        /// MaxKinderZulagenListe builds.
        /// </summary>
        public decimal MaxKinderZulagen(int _jahr, BT_ST_Zahlungsweise _zw, string _partnerID, BT_ZulagenDaten _zulagenDaten)
        {
            decimal ergMaxKindeZulage;
            this.MaxKinderZulagenListe(_jahr, _zw, _partnerID, _zulagenDaten, out ergMaxKindeZulage);
            return ergMaxKindeZulage;
        }

        /// <summary>
        /// Returns an empty list instead of failing when no customer can be found, so callers can
        /// enumerate the result without a null check.
        /// </summary>
        public IEnumerable<BT_KinderZulage> MaxKinderZulagenListeKunde(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten)
        {
            if (this.m_kunde == null)
            {
                this.m_kunde = this.KundeAlsPerson;
            }

            decimal ergMaxKindeZulage;
            if (this.m_kunde != null)
            {
                return this.MaxKinderZulagenListe(_jahr, _zw, this.m_kunde.PartnerID, _zulagenDaten, out ergMaxKindeZulage);
            }

            IEnumerable<BT_KinderZulage> ergEmpty = new List<BT_KinderZulage>();
            return ergEmpty;
        }

        /// <summary>
        /// Partner counterpart; the partner is read fresh on each call and is not cached, unlike
        /// the customer.
        /// </summary>
        public IEnumerable<BT_KinderZulage> MaxKinderZulagenListePartner(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten)
        {
            BT_Person partner = this.EhegatteBzwLebenspartner;
            decimal ergMaxKindeZulage;
            if (partner != null)
            {
                return this.MaxKinderZulagenListe(_jahr, _zw, partner.PartnerID, _zulagenDaten, out ergMaxKindeZulage);
            }

            IEnumerable<BT_KinderZulage> ergEmpty = new List<BT_KinderZulage>();
            return ergEmpty;
        }

        /// <summary>
        /// Builds one BT_KinderZulage per child at the maximum amount for the year and payment
        /// frequency, and returns the sum through the out parameter. Without subsidy data, the
        /// children come from the person's tax children as of 1 January. With subsidy data, they
        /// come from the Kinder entries assigned to partnerID. Flagged own-contribution amounts are
        /// still included in the sum.
        /// </summary>
        public IEnumerable<BT_KinderZulage> MaxKinderZulagenListe(int jahr, BT_ST_Zahlungsweise zw, string partnerID, BT_ZulagenDaten zulagenDaten, out decimal ergMaxKindeZulage)
        {
            // Only the year of this date is used in the comparisons below; as the reference date
            // it selects the tax children living on 1 January of that year.
            DateTime vomDate = new DateTime(jahr, 1, 1);

            List<BT_KinderZulage> ergListe = new List<BT_KinderZulage>();
            ergMaxKindeZulage = 0;
            if (zulagenDaten == null)
            {
                // Children without a birth date are left out here, since the maximum per child
                // depends on it; this lets the cast below rely on a value being present.
                IList<BT_Person> kinderPersonen = this.GetSteuerlicheKinderZuPerson(vomDate, partnerID, true, false).Where(kind => kind.Geburtsdatum_DateTime.HasValue).ToList();
                foreach (BT_Person kind in kinderPersonen)
                {
                    BT_KinderZulage kindZu = new BT_KinderZulage
                    {
                        PartnerID = kind.PartnerID,
                        Betrag = BT_ZulagenGroessen.MaxZulageProKind(jahr, (DateTime)kind.Geburtsdatum_DateTime, zw)
                    };
                    ergListe.Add(kindZu);

                    ergMaxKindeZulage += kindZu.Betrag.Value;
                }
            }
            else
            {
                // Children without an assignment are ignored, and only those assigned to the given
                // person are counted. The entry uses the child's own PartnerID, not the parent's.
                foreach (BT_Kind kind in zulagenDaten.Kinder.Where(kind => kind.Zuordnung != null && kind.Zuordnung.PartnerID == partnerID))
                {
                    // Each child's end year and its birth date for subsidy purposes are resolved
                    // through the partner list, so a child missing from that list depends on how
                    // those BT_Kind methods handle it.
                    int foerderEndJahr = kind.FoerderungEndJahr(this.PartnerListe);
                    DateTime vomKind = kind.GetGebDatKindFuerZulage(this.PartnerListe);

                    BT_KinderZulage kindZu = new BT_KinderZulage
                    {
                        PartnerID = kind.PartnerID,
                        Betrag = BT_ZulagenGroessen.MaxZulageProKind(jahr, vomKind, zw)
                    };
                    // Example: funding ends in 2020 and the year is 2021, so the child is flagged
                    // AlsEigenbeitrag. Its amount is still added to the sum and the list, and
                    // ZulagenProKind later moves it from subsidy to own contribution.
                    if (vomDate.Year > foerderEndJahr && this.KinderzulagenErhoehenEigenbeitrag)
                    {
                        kindZu.AlsEigenbeitrag = true;
                    }
                    ergMaxKindeZulage += kindZu.Betrag.Value;
                    ergListe.Add(kindZu);
                }
            }

            return ergListe;
        }

        /// <summary>
        /// Yields zero when no customer exists; otherwise the sum for the customer's own children
        /// in the given subsidy data.
        /// </summary>
        public decimal MaxKinderZulagenKunde(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten)
        {
            if (this.m_kunde == null)
            {
                this.m_kunde = this.KundeAlsPerson;
            }

            if (this.m_kunde != null)
            {
                return this.MaxKinderZulagen(_jahr, _zw, this.m_kunde.PartnerID, _zulagenDaten);
            }

            return 0;
        }

        /// <summary>
        /// Yields zero when there is no spouse or partner.
        /// </summary>
        public decimal MaxKinderZulagenPartner(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten)
        {
            BT_Person partner = this.EhegatteBzwLebenspartner;
            if (partner != null)
            {
                return this.MaxKinderZulagen(_jahr, _zw, partner.PartnerID, _zulagenDaten);
            }

            return 0;
        }
        #endregion

        #region Berechnung
        /// <summary>
        /// Runs the calculation for the customer's product alone, with extra payments handled as in
        /// the two-product version.
        /// </summary>
        public void BerechneZulagenOhnePartner(BT_Produkt _produkt)
        {
            this.BerechneZulagen(_produkt, null);
        }

        /// <summary>
        /// When either product has extra payments, the calculation runs twice. The first run,
        /// without extra payments, records the allowance per year for customer and partner. The
        /// second run, with extra payments, overwrites the same history entries, and for each year
        /// the extra allowance compared with the first run is written to DavonAusZuzahlung.
        /// Example: 100 without and 175 with extra payments gives 75.
        /// </summary>
        public void BerechneZulagen(BT_Produkt _produkt, BT_Produkt _partnerProdukt, params String[] _weitereProduktIDs)
        {
            if (_produkt.HatZuzahlungen() || (_partnerProdukt != null && _partnerProdukt.HatZuzahlungen()))
            {
                {
                    // Each tuple holds the year, the customer's annual allowance and the partner's
                    // annual allowance from the run without extra payments.
                    List<Tuple<int, decimal, decimal>> based = new List<Tuple<int, decimal, decimal>>();
                    foreach (BT_Verlaufseintrag item in this.BerechneZulagen(_produkt, _partnerProdukt, false, _weitereProduktIDs).Verlaufseintrag.Where(_eintrag => _eintrag.Jahr.HasValue))
                    {
                        decimal minKunde = item.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                        decimal minPartner = item.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);

                        based.Add(new Tuple<int, decimal, decimal>(item.Jahr.Value, minKunde, minPartner));
                    }

                    // The second run replaces the stored entries year by year, so after this loop
                    // the history holds the values that include extra payments.
                    foreach (BT_Verlaufseintrag einkommenMitZulage in this.BerechneZulagen(_produkt, _partnerProdukt, true, _weitereProduktIDs).Verlaufseintrag.Where(_eintrag => _eintrag.Jahr.HasValue))
                    {
                        decimal zulageProduktKunde = einkommenMitZulage.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                        decimal zulageProduktPartner = einkommenMitZulage.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);
                        Tuple<int, decimal, decimal> found = null;

                        // Years with no allowance for either person skip the lookup, and their
                        // DavonAusZuzahlung stays unset.
                        if (zulageProduktKunde > 0M || zulageProduktPartner > 0M)
                        {
                            found = based.FirstOrDefault(_eintrag => _eintrag.Item1 == einkommenMitZulage.Jahr);
                        }
                        if (found != null)
                        {
                            // Only an increase is written; when the allowance with extra payments
                            // is equal or lower, the field keeps whatever the new entry already
                            // had.
                            if (zulageProduktKunde > found.Item2)
                            {
                                einkommenMitZulage.Zulage.DavonAusZuzahlung = zulageProduktKunde - found.Item2;     // negative Werte kann es bei Zusatzkosten/Vertragsänderung etc. geben
                            }
                            if (zulageProduktPartner > found.Item3)
                            {
                                einkommenMitZulage.PartnerZulage.DavonAusZuzahlung = zulageProduktPartner - found.Item3;
                            }
                        }
                    }
                }
            }
            else
            {
                // Without extra payments a single run is enough, and its history entries stay in
                // the analysis data.
                this.BerechneZulagen(_produkt, _partnerProdukt, false, _weitereProduktIDs);
            }
        }

        /// <remarks>
        /// aufjedenfall fängt es im Jahr der Abschlusses an und endet im Jahr des Ablaufs des Produktes
        /// die Beiträge können aber abweichen - im 1. Jahr und im letzten können die Beiträge nur anteilig fließen
        /// </remarks>
        public BT_NettoVerlauf BerechneZulagen(BT_Produkt lebenProdukt, BT_Produkt lebenProduktPartner, bool mitZuzahlungen)
        {
            // Forwards an empty array of extra product IDs, so the history is keyed only by the
            // product and, if given, the partner product.
            return this.BerechneZulagen(lebenProdukt, lebenProduktPartner, mitZuzahlungen, new String[0]);
        }

        /// <summary>
        /// The checks run in this order: product present, start date, main insurance is a
        /// BT_ZulagenRente, Riesterrente attribute, payment frequency. The first one that fails
        /// throws, before any analysis data is changed.
        /// </summary>
        public BT_NettoVerlauf BerechneZulagen(BT_Produkt lebenProdukt, BT_Produkt lebenProduktPartner, bool mitZuzahlungen, params String[] weitereProduktIDs)
        {
            if (lebenProdukt == null)
            {
                throw new ArgumentNullException("lebenProdukt", "BerechneZulagen benötigt gültiges BiPRO-Leben-Produkt");
            }

            if (!lebenProdukt.Beginn_DateTime.HasValue)
            {
                throw new NullReferenceException("BerechneZulagen benötigt BiPRO-Leben-Produkt mit gültigem Beginn-Datum");
            }

            BT_ZulagenRente zulagenHV1 = lebenProdukt.GetHauptVersicherung() as BT_ZulagenRente;
            if (zulagenHV1 == null)
            {
                throw new NullReferenceException("BerechneZulagen benötig gültigen HV-Tarif");
            }

            if (!zulagenHV1.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20))
            {
                throw new System.IO.InvalidDataException("BerechneZulagen benötigt HV-Tarif mit Kennzeichen 'Riesterrente'");
            }

            BT_ST_Zahlungsweise? zw = lebenProdukt.GetZahlweise();

            if (zw == null)
            {
                throw new NullReferenceException("BerechneZulagen benötigt BiPRO-Leben-Produkt mit gültiger Zahlweise");
            }

            // With Verrechnungsmodell true the annual amount is treated as a gross contribution
            // that already contains the subsidies; otherwise it is the own contribution alone.
            BT_BeitragEnum verrechnungsmodelP1 = BT_BeitragEnum.EigenBeitrag;
            if (zulagenHV1.ZulagenDaten != null && zulagenHV1.ZulagenDaten.Verrechnungsmodell == true)
            {
                verrechnungsmodelP1 = BT_BeitragEnum.GesBeitrag;
            }

            // Missing IDs are filled with a fresh GUID, because the net history is looked up and
            // keyed by product ID; the product is changed by this call.
            if (string.IsNullOrWhiteSpace(lebenProdukt.ID))
            {
                lebenProdukt.ID = Guid.NewGuid().ToString();
            }
            if (lebenProduktPartner != null && string.IsNullOrWhiteSpace(lebenProduktPartner.ID))
            {
                lebenProduktPartner.ID = Guid.NewGuid().ToString();
            }


            var analyseDaten = this.AnalyseDaten;

            var produktIDs = new List<String>() { lebenProdukt.ID };
            if (lebenProduktPartner != null)
            {
                produktIDs.Add(lebenProduktPartner.ID);
            }
            if (weitereProduktIDs != null && weitereProduktIDs.Any())
            {
                produktIDs.AddRange(weitereProduktIDs);
            }
            // With exactly two IDs, either product plus partner product or product plus one extra
            // ID, any history stored for either ID on its own is removed, so that only the
            // combined history below holds the result.
            if (produktIDs.Count == 2)
            {
                var verlaufErstesProdukt = analyseDaten.GetNettoVerlauf(produktIDs[0]);
                var verlaufZweitesProdukt = analyseDaten.GetNettoVerlauf(produktIDs[1]);
                if (verlaufErstesProdukt != null)
                {
                    analyseDaten.NettoVerlauf.Remove(verlaufErstesProdukt);
                }
                if (verlaufZweitesProdukt != null)
                {
                    analyseDaten.NettoVerlauf.Remove(verlaufZweitesProdukt);
                }
            }

            // An existing combined history is reused and its year entries are replaced one by one;
            // otherwise a new one keyed by all IDs is added to the analysis data.
            var nettoVerlauf = analyseDaten.GetNettoVerlauf(produktIDs, null);
            if (nettoVerlauf == null)
            {
                nettoVerlauf = new BT_NettoVerlauf();
                nettoVerlauf.ProduktID.AddRange(produktIDs);
                analyseDaten.NettoVerlauf.Add(nettoVerlauf);
            }

            // Kind-Daten kopieren, da unter Umständen die Datenstruktur verändert wird
            List<BT_Kind> kinderKunde = null;
            List<BT_Kind> kinderPartner = null;

            // Und nochmal da die Personen - die pro Vertrag angepasst werden - ggf. gleich sind
            BT_ZulagenRente zulagenHV1Partner = null;

            // hole die Beiträge pro Jahr und prüfe das Min/Max
            List<BT_TerminWert> beitraegeLebenProduktAnno = lebenProdukt.BeitraegeAnno(BT_TerminWert.BT_Zeitraum.Kalenderjahr, mitZuzahlungen);
            // The year range comes from the annual contributions, so BeitraegeAnno must return at
            // least one entry, since Min and Max throw on an empty sequence.
            int min = beitraegeLebenProduktAnno.Min(beitragAnno => beitragAnno.Termin.Year);
            int max = beitraegeLebenProduktAnno.Max(beitragAnno => beitragAnno.Termin.Year);

            List<BT_TerminWert> beitragLebenProduktPartnerAnno = new List<BT_TerminWert>();
            if (lebenProduktPartner != null)
            {
                beitragLebenProduktPartnerAnno = lebenProduktPartner.BeitraegeAnno(BT_TerminWert.BT_Zeitraum.Kalenderjahr, mitZuzahlungen);
                int minPartner = beitragLebenProduktPartnerAnno.Min(beitragAnno => beitragAnno.Termin.Year);
                int maxPartner = beitragLebenProduktPartnerAnno.Max(beitragAnno => beitragAnno.Termin.Year);

                // The range is the union of both products. Example: customer 2020–2050 and partner
                // 2019–2045 give the loop 2019–2050.
                if (minPartner < min)
                {
                    min = minPartner;
                }
                if (maxPartner > max)
                {
                    max = maxPartner;
                }
            }
            // Years in the range without a contribution entry are computed with a contribution of
            // 0.
            for (int jahr = min; jahr <= max; jahr++)
            {
                decimal beitragLebenProduktAnno = beitraegeLebenProduktAnno.FirstOrDefault(beitragAnno => beitragAnno.Termin.Year == jahr)?.Wert ?? 0M;
                decimal beitragLebenProduktPartnerJahr = beitragLebenProduktPartnerAnno.FirstOrDefault(beitragAnno => beitragAnno.Termin.Year == jahr)?.Wert ?? 0M;
                // Only in the first year: the child list is copied, each child person is marked as
                // belonging to its assigned parent, and NurZulagenKinder removes children whose
                // funding ended before that year. The copy is used to restore the list after the
                // loop.
                if (jahr == min && zulagenHV1.ZulagenDaten != null && zulagenHV1.ZulagenDaten.Kinder.Any())
                {
                    kinderKunde = new List<BT_Kind>();
                    BT_ZulagenDaten zulagenDatenKunde = zulagenHV1.ZulagenDaten;
                    kinderKunde.AddRange(zulagenDatenKunde.Kinder);   // kopieren

                    foreach (BT_Kind kind in kinderKunde)
                    {
                        BT_Person person2 = this.TAA.GetPartner(kind.PartnerID) as BT_Person;
                        if (person2 != null && kind.Zuordnung != null)
                        {
                            person2.SetRiesterKind(kind.Zuordnung.PartnerID);
                        }
                    }

                    this.NurZulagenKinder(zulagenDatenKunde, jahr);
                }

                // New data objects are built for every year, since the January recalculation below
                // changes their amounts and start dates.
                BT_BeitragEnum verrechnungsmodell = verrechnungsmodelP1;
                BT_ZulagenRechnerDaten persAndVerKunde = new BT_ZulagenRechnerDaten();
                persAndVerKunde.BeitragAnno = beitragLebenProduktAnno;
                persAndVerKunde.BeitragEnum = verrechnungsmodell;
                persAndVerKunde.Beginn = lebenProdukt.Beginn_DateTime.Value;
                persAndVerKunde.ZulagenDaten = zulagenHV1.ZulagenDaten;
                persAndVerKunde.Person = this.KundeAlsPerson;

                BT_ZulagenRechnerDaten persAndVerKundePartner = null;
                if (lebenProduktPartner != null)
                {
                    // The partner's main insurance is read again each year; if it is not a
                    // BT_ZulagenRente, no partner data is built and the customer is calculated
                    // alone.
                    zulagenHV1Partner = lebenProduktPartner.GetHauptVersicherung() as BT_ZulagenRente;
                    if (zulagenHV1Partner != null)
                    {
                        verrechnungsmodell = BT_BeitragEnum.EigenBeitrag;
                        if (zulagenHV1Partner.ZulagenDaten != null && zulagenHV1Partner.ZulagenDaten.Verrechnungsmodell == true)
                        {
                            verrechnungsmodell = BT_BeitragEnum.GesBeitrag;
                        }

                        // Partner data exists only up to the partner product's expiry year; a
                        // partner product without an expiry date never adds partner data.
                        if (lebenProduktPartner.Ablauf_DateTime.HasValue && jahr <= ((DateTime)lebenProduktPartner.Ablauf_DateTime).Year)
                        {
                            persAndVerKundePartner = new BT_ZulagenRechnerDaten();
                            persAndVerKundePartner.BeitragAnno = beitragLebenProduktPartnerJahr;
                            persAndVerKundePartner.BeitragEnum = verrechnungsmodell;
                            persAndVerKundePartner.Beginn = lebenProduktPartner.Beginn_DateTime.Value;
                            persAndVerKundePartner.ZulagenDaten = zulagenHV1Partner.ZulagenDaten;
                            persAndVerKundePartner.Person = this.EhegatteBzwLebenspartner;
                        }


                        // Same child copy, marking and trimming as for the customer, on the
                        // partner's own subsidy data and again only in the first year.
                        if (jahr == min && zulagenHV1Partner.ZulagenDaten != null && zulagenHV1Partner.ZulagenDaten.Kinder.Any())
                        {
                            kinderPartner = new List<BT_Kind>();
                            BT_ZulagenDaten zulagenDatenPartner = zulagenHV1Partner.ZulagenDaten;
                            kinderPartner.AddRange(zulagenDatenPartner.Kinder);   // kopieren

                            foreach (BT_Kind kind in kinderPartner)
                            {
                                BT_Person person2 = this.TAA.GetPartner(kind.PartnerID) as BT_Person;
                                if (person2 != null && kind.Zuordnung != null)
                                {
                                    person2.SetRiesterKind(kind.Zuordnung.PartnerID);
                                }
                            }

                            this.NurZulagenKinder(zulagenDatenPartner, jahr);
                        }
                    }
                }

                // Zulagenberechtigung der Person:
                BT_ST_Foerderungsberechtigung? fbKundeOld = null;
                // In a parental-leave year, a customer not already eligible in their own right is
                // treated as such for this year only. The previous value is kept and written back
                // at the end of the loop body. With null ZulagenDaten the first test is true, but
                // InElternzeit then returns false, so nothing is dereferenced.
                if (persAndVerKunde.ZulagenDaten?.Foerderungsberechtigung != BT_ST_Foerderungsberechtigung.partner && InElternzeit(jahr, persAndVerKunde.Person, this.PartnerListe, persAndVerKunde.ZulagenDaten))
                {
                    fbKundeOld = persAndVerKunde.ZulagenDaten.Foerderungsberechtigung;
                    persAndVerKunde.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.partner;
                }

                BT_ST_Foerderungsberechtigung? fbPartnerOld = null;
                if (persAndVerKundePartner != null && persAndVerKundePartner.ZulagenDaten?.Foerderungsberechtigung != BT_ST_Foerderungsberechtigung.partner && InElternzeit(jahr, persAndVerKundePartner.Person, this.PartnerListe, persAndVerKundePartner.ZulagenDaten))
                {
                    fbPartnerOld = persAndVerKundePartner.ZulagenDaten.Foerderungsberechtigung;
                    persAndVerKundePartner.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.partner;
                }

                // The entry for this year is computed from the data built above, including any
                // temporary eligibility change.
                var tmpZulage = this.BerechneZulage(persAndVerKunde, persAndVerKundePartner, jahr);

                // An entry already stored for this year is replaced, so repeated runs over the
                // same history do not duplicate years.
                var tmpEintrag = nettoVerlauf.Verlaufseintrag.FirstOrDefault(item => item.Jahr == tmpZulage.Jahr);
                if (tmpEintrag != null)
                {
                    nettoVerlauf.Verlaufseintrag.Remove(tmpEintrag);
                }
                nettoVerlauf.Verlaufseintrag.Add(tmpZulage);



                // Monatszulagen
                if (jahr == min)
                {
                    // der Januar
                    if (lebenProdukt.Beginn_DateTime.Value.Month == 1)
                    {
                        // A product starting in January covers the whole first year, so the
                        // January values are copies of the annual allowances rather than a second
                        // calculation.
                        tmpZulage.ZulageJanuar = tmpZulage.Zulage == null ? null : tmpZulage.Zulage.Clone() as BT_Zulage;
                        tmpZulage.PartnerZulageJanuar = tmpZulage.PartnerZulage == null ? null : tmpZulage.PartnerZulage.Clone() as BT_Zulage;
                    }
                    else
                    {
                        // hole die Betraege
                        int zahlweisenFaktorJahr = BT_DatenAllgemein.IntZahlweise((BT_ST_Zahlungsweise)zw);
                        // For a later start month, the first year is recalculated as if the
                        // contract had run from 1 January, with the net premium multiplied by the
                        // factor IntZahlweise gives for the payment frequency. Only the January
                        // fields take this result; the annual entry already stored keeps the
                        // part-year values.
                        decimal brutoProduktSumme = lebenProdukt.NettoBeitrag(this.Daten);
                        decimal partnerProduktSumme = lebenProduktPartner == null ? 0 : lebenProduktPartner.NettoBeitrag(this.Daten);
                        persAndVerKunde.BeitragAnno = brutoProduktSumme * zahlweisenFaktorJahr;
                        persAndVerKunde.Beginn = new DateTime(lebenProdukt.Beginn_DateTime.Value.Year, 1, 1);

                        if (persAndVerKundePartner != null)
                        {
                            persAndVerKundePartner.BeitragAnno = partnerProduktSumme * zahlweisenFaktorJahr;
                            persAndVerKundePartner.Beginn = new DateTime(lebenProduktPartner.Beginn_DateTime.Value.Year, 1, 1);
                        }

                        // This extra entry is not added to the history; only its allowances are
                        // copied onto the stored entry.
                        BT_Verlaufseintrag einkommen = this.BerechneZulage(persAndVerKunde, persAndVerKundePartner, jahr);

                        tmpZulage.ZulageJanuar = einkommen.Zulage;
                        tmpZulage.PartnerZulageJanuar = einkommen.PartnerZulage;
                    }
                }

                // Ggf. Korrektur Elternzeit
                if (fbKundeOld.HasValue)
                {
                    // The eligibility changed for parental leave is written back, so the next year
                    // and later callers see the stored value again.
                    persAndVerKunde.ZulagenDaten.Foerderungsberechtigung = fbKundeOld;
                }
                if (fbPartnerOld.HasValue)
                {
                    persAndVerKundePartner.ZulagenDaten.Foerderungsberechtigung = fbPartnerOld;
                }
            }

            // Entries were added in loop order but may have replaced older ones, so the list is
            // sorted using BT_Verlaufseintrag's own ordering.
            nettoVerlauf.Verlaufseintrag.Sort();

            if (kinderKunde != null)
            {
                // The trimmed child lists are filled again from the copies taken in the first
                // year, so the product's subsidy data leaves this method with every child.
                zulagenHV1.ZulagenDaten.Kinder.Clear();
                zulagenHV1.ZulagenDaten.Kinder.AddRange(kinderKunde);
            }
            if (kinderPartner != null && zulagenHV1Partner != null)
            {
                zulagenHV1Partner.ZulagenDaten.Kinder.Clear();
                zulagenHV1Partner.ZulagenDaten.Kinder.AddRange(kinderPartner);
            }

            // nur für Max-Steuer-Kalkulation
            if (this.m_kunde.Einkommenssteuer != null && lebenProdukt.Ablauf_DateTime.HasValue && (this.m_kunde.Einkommenssteuer.NaeherungsrechnungDurchZVE == true || (this.m_kunde.Einkommenssteuer.Betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1 && this.m_kunde.Einkommenssteuer.Veranlagung != null)))
            {
                // This branch runs when the customer has income-tax data, the product has an
                // expiry date, and either the taxable-income approximation is on or a yearly view
                // with an assessment is set. It then runs social-security and tax calculations for
                // a baseline history and for the product history.
                BT_SteuerRechner stRechner = new BT_SteuerRechner(this.Daten);
                if (this.m_kunde.Einkommenssteuer.NaeherungsrechnungDurchZVE == true)
                {
                    // The tax year is set to the first year of the range before the taxable income
                    // is calculated.
                    this.m_kunde.Einkommenssteuer.SteuerJahr = min;

                    // berechne ZvE:
                    if (this.m_kunde.Einkommenssteuer.ZuVersteuerndesEinkommen == null)
                    {
                        // With no taxable income entered, it is calculated and stored directly.
                        stRechner.CalcZve(this.m_kunde);
                    }
                    else
                    {
                        // With taxable income already entered, it is recalculated, the entered
                        // value is put back, and the difference goes into the allowance. Example:
                        // entered 40,000, calculated 42,000, allowance 1,000: taxable income stays
                        // 40,000 and the allowance becomes 3,000.
                        decimal bisher = this.m_kunde.Einkommenssteuer.ZuVersteuerndesEinkommen.Value;
                        stRechner.CalcZve(this.m_kunde);
                        if (this.m_kunde.Einkommenssteuer.ZuVersteuerndesEinkommen.HasValue)
                        {
                            decimal neu = this.m_kunde.Einkommenssteuer.ZuVersteuerndesEinkommen.Value;
                            this.m_kunde.Einkommenssteuer.ZuVersteuerndesEinkommen = bisher;
                            decimal freibetrag = this.m_kunde.Einkommenssteuer.Freibetrag ?? 0M;
                            this.m_kunde.Einkommenssteuer.Freibetrag = freibetrag + neu - bisher;
                        }
                    }
                }

                // The baseline history is the one with no product IDs; it is created if missing,
                // and gets a yearly entry for every year the product history covers before its
                // taxes are calculated.
                BT_NettoVerlauf new_analie = analyseDaten.NettoVerlauf.FirstOrDefault(item => item.ProduktID.Count == 0);
                if (new_analie == null)
                {
                    new_analie = new BT_NettoVerlauf();
                    analyseDaten.NettoVerlauf.Add(new_analie);
                }
                var kundenVerlauf = nettoVerlauf.Verlaufseintrag;
                var partnerZurPerson = stRechner.GetPartnerZurPerson(this.m_kunde);
                foreach (BT_Verlaufseintrag einkommen in kundenVerlauf.Where(item => item.Jahr.HasValue))
                {
                    BT_Verlaufseintrag tmp = new_analie.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, einkommen.Jahr.Value);
                    if (tmp == null)
                    {
                        tmp = new BT_Verlaufseintrag() { Zeitraum = BT_ST_Zahlungsweise.Jaehrlich_1, Jahr = einkommen.Jahr.Value };
                        new_analie.Verlaufseintrag.Add(tmp);
                    }

                    // The partner's social-security figures are only calculated when the partner
                    // has at least one income entry; the last flag marks the call as the
                    // partner's.
                    stRechner.CalcSozVers(this.m_kunde.PartnerID, new_analie, 1, einkommen.Jahr.Value, einkommen.Jahr.Value, BT_ST_Zahlungsweise.Jaehrlich_1, false);
                    if (partnerZurPerson != null && partnerZurPerson.Einkommen.Any())
                    {
                        stRechner.CalcSozVers(partnerZurPerson.PartnerID, new_analie, 1, einkommen.Jahr.Value, einkommen.Jahr.Value, BT_ST_Zahlungsweise.Jaehrlich_1, true);
                    }
                    stRechner.CalcSteuer(this.m_kunde.PartnerID, new_analie, 1, einkommen.Jahr.Value, einkommen.Jahr.Value, BT_ST_Zahlungsweise.Jaehrlich_1);
                }
                // The product history is calculated over the whole year range in one call per
                // step, after the baseline years are complete.
                stRechner.CalcSozVers(this.m_kunde.PartnerID, nettoVerlauf, 1, min, max, BT_ST_Zahlungsweise.Jaehrlich_1, false);
                if (partnerZurPerson != null && partnerZurPerson.Einkommen.Any())
                {
                    stRechner.CalcSozVers(partnerZurPerson.PartnerID, nettoVerlauf, 1, min, max, BT_ST_Zahlungsweise.Jaehrlich_1, true);
                }
                stRechner.CalcSteuer(this.m_kunde.PartnerID, nettoVerlauf, 1, min, max, BT_ST_Zahlungsweise.Jaehrlich_1);
            }
            // unter Umständen ausradieren:
            else if (this.m_kunde.Einkommenssteuer != null && this.m_kunde.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true && (this.m_kunde.Einkommenssteuer.Grenzsteuersatz ?? 0M) > 0)
            {
                // With the marginal-rate approximation, BerechneZulage writes the tax effect
                // directly into each entry, so the baseline history without the product is deleted
                // here.
                analyseDaten.LoescheNettoVerlaufOhneVersorgung();
            }

            return nettoVerlauf;
        }

        /// <summary>
        /// True only for a female person with children in the subsidy data when one of the
        /// children's three-year periods reaches into the given year. Children not found in the
        /// partner list or without a birth date add no period.
        /// </summary>
        public static bool InElternzeit(int _jahr, BT_Person _person, IList<BT_Partner> _partnerListe, BT_ZulagenDaten _zulagenDaten)
        {
            if (_person == null || _person.Geschlecht != BT_ST_Geschlecht.Weiblich_2)
            {
                return false;
            }

            if (_zulagenDaten == null || !_zulagenDaten.Kinder.Any())
            {
                return false;
            }

            // Jahr abzüglich des Zeitpunkts, vor dem die Beiträge für das Kind als eigene geleistet anerkannt werden, plus Unterjährigkeit
            List<Tuple<DateTime, DateTime>> zeitraeumeElternzeitDefault = new List<Tuple<DateTime, DateTime>>();
            foreach (BT_Kind kind in _zulagenDaten.Kinder)
            {
                BT_Person personKindTAA = BT_Geschaeftsvorgang.GetPartner(_partnerListe, kind.PartnerID) as BT_Person;
                if (personKindTAA != null)
                {
                    DateTime? gebDatKind = personKindTAA.Geburtsdatum_DateTime;
                    if (gebDatKind.HasValue)
                    {
                        // The period runs from the birth date to the day before the third
                        // birthday. Example: born 2019-05-10 gives 2019-05-10 to 2022-05-09, so
                        // the years 2019 to 2022 return true.
                        zeitraeumeElternzeitDefault.Add(new Tuple<DateTime, DateTime>(gebDatKind.Value, gebDatKind.Value.AddYears(3).AddDays(-1)));
                    }
                }
            }

            if (zeitraeumeElternzeitDefault.Count > 1)
            {
                // Periods are sorted by start so each one only needs to be compared with the one
                // before it.
                zeitraeumeElternzeitDefault = zeitraeumeElternzeitDefault.OrderBy(_zeitraum => _zeitraum.Item1).ToList();

                // für überlappende Zeiträume 
                for (int i = 1; i < zeitraeumeElternzeitDefault.Count; i++)
                {
                    DateTime? vomZeitraumVoriger = zeitraeumeElternzeitDefault[i - 1].Item2; // Ende des vorigen Zeitraums
                    DateTime? vomZeitraumAktuell = zeitraeumeElternzeitDefault[i].Item1;    // GebDatum des Kindes

                    // A period that starts on or before the end of the previous one is moved to
                    // start the day after that end, and runs three years from there. Example: a
                    // first child's period ends 2022-05-09 and a second child is born 2020-08-01;
                    // the second period becomes 2022-05-10 to 2025-05-10, and later children chain
                    // on after it.
                    if (vomZeitraumVoriger >= vomZeitraumAktuell)
                    {
                        DateTime neuerVom = vomZeitraumVoriger.Value.AddDays(1);
                        // Neuanlage um einen Tag gepuscht:
                        zeitraeumeElternzeitDefault[i] = new Tuple<DateTime, DateTime>(neuerVom, neuerVom.AddYears(3));
                    }
                }
            }
            // A period counts if it overlaps any day of the calendar year, so one that ends on 2
            // January still marks the whole year.
            if (zeitraeumeElternzeitDefault.Any(_zeit => _zeit.Item1 <= new DateTime(_jahr, 12, 31) && _zeit.Item2 >= new DateTime(_jahr, 1, 1)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes from the subsidy data the children whose funding end year lies before the given
        /// year, and for every child with a birth date sets the date until which child benefit
        /// runs. This changes both the list and the child persons, so callers take a copy first and
        /// restore it afterwards.
        /// </summary>
        private void NurZulagenKinder(BT_ZulagenDaten _zulagenDaten, int _jahr)
        {
            // The loop runs backwards so that removing the current child does not shift the
            // children still to be visited.
            for (int i = (_zulagenDaten.Kinder.Count - 1); i >= 0; i--)
            {
                BT_Kind kind = _zulagenDaten.Kinder[i];

                BT_Person personTAA = this.TAA.GetPartner(kind.PartnerID) as BT_Person;
                if (personTAA != null)
                {
                    DateTime? gebDatum = personTAA.Geburtsdatum_DateTime;
                    if (gebDatum.HasValue)
                    {
                        int ende = kind.FoerderungEndJahr(this.PartnerListe);
                        // A removed child is still processed below, so its benefit end date is set
                        // even though it no longer counts for the subsidy.
                        if (ende < _jahr)
                        {
                            _zulagenDaten.Kinder.Remove(kind);
                        }

                        // Missing tax-child details are created and attached to the person, so the
                        // date below always has a place to go.
                        BT_SteuerlichesKind details = personTAA.GetSteuerlichesKind();
                        if (details == null)
                        {
                            details = new BT_SteuerlichesKind();
                            personTAA.ZusaetzlichePartnerdaten.Add(details);
                        }

                        // Examples with end year 2030: born 1 January gives 2030-12-01; born
                        // another January day gives 2029-12-01; born 15 July gives 2030-06-01, the
                        // first of the month before the birth month.
                        if (personTAA.Geburtsdatum_DateTime.Value.DayOfYear == 1)
                        {
                            details.KindergeldBis_DateTime = new DateTime(ende, 12, 01);
                        }
                        else if (personTAA.Geburtsdatum_DateTime.Value.Month == 1)
                        {
                            details.KindergeldBis_DateTime = new DateTime(ende - 1, 12, 01);
                        }
                        else
                        {
                            details.KindergeldBis_DateTime = new DateTime(ende, personTAA.Geburtsdatum_DateTime.Value.Month - 1, 01);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Customer side of the minimum-contribution calculation, aimed at full subsidy.
        /// </summary>
        public decimal BeitragFuerMaxZulageKunde(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten)
        {
            return this.BeitragFuerMaxZulage(_jahr, _zw, _zulagenDaten, false);
        }

        /// <summary>
        /// Partner side: the partner is treated as the main person and the customer as the other
        /// spouse.
        /// </summary>
        public decimal BeitragFuerMaxZulagePartner(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten)
        {
            return this.BeitragFuerMaxZulage(_jahr, _zw, _zulagenDaten, true);
        }

        /// <summary>
        /// Fixes the mode to subsidy-optimised, with no fixed partner contribution.
        /// </summary>
        public decimal BeitragFuerMaxZulage(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten, bool _partner)
        {
            return this.BeitragFuerMaxZulageMaxSteuer(_jahr, _zw, _zulagenDaten, _partner, BT_ST_Eigenbeitragsart.min, null);
        }

        /// <summary>
        /// Works out the contribution per payment for the chosen goal. It finds a gross annual
        /// target, sets up the other spouse when that spouse qualifies only through this person,
        /// runs BerechneZulage for the year, and divides the resulting own contribution, plus the
        /// subsidy when Verrechnungsmodell is on, by the frequency factor, rounding up to the cent.
        /// </summary>
        public decimal BeitragFuerMaxZulageMaxSteuer(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten, bool _partner, BT_ST_Eigenbeitragsart _zulageOderSteuer, decimal? _beitragAnnoPartner)
        {
            BT_Person person;
            BT_Person otherPartner;
            if (_partner)
            {
                person = this.EhegatteBzwLebenspartner;
                otherPartner = this.KundeAlsPerson;
            }
            else
            {
                person = this.KundeAlsPerson;
                otherPartner = this.EhegatteBzwLebenspartner;
            }

            if (person == null)
            {
                throw new NullReferenceException(_partner ? "BeitragFuerMaxZulage benötigt gültigen BiPRO-Partner" : "BeitragFuerMaxZulage benötigt gültigen BiPRO-Kunden");
            }

            if (_zulagenDaten == null)
            {
                throw new ArgumentNullException("_zulagenDaten", "BeitragFürMaxZulage benötigt gültige BiPRO-Zulagen-Daten");
            }

            // A person who qualifies only through the spouse gets the minimum own contribution for
            // the requested frequency straight away, and income plays no part.
            decimal beitragAnno = BT_ZulagenGroessen.MinEigenBeitrag(_zw);
            if (_zulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst)
            {
                return beitragAnno;
            }
            // Brutto für den Partner:
            decimal bruttoAnno = GetBruttoAnno(person);

            decimal beitragMaxZulage;
            // Min mode asks for the gross amount that earns full subsidy on the person's income.
            // Max mode asks for the gross amount with the largest tax deduction, for a couple when
            // the spouse qualifies only through this person. Any other mode throws.
            switch (_zulageOderSteuer)
            {
                case BT_ST_Eigenbeitragsart.min:
                    beitragMaxZulage = BT_ZulagenGroessen.GesBeitragFuerMaxZulage(_jahr, bruttoAnno, BT_ST_Zahlungsweise.Jaehrlich_1);
                    break;
                case BT_ST_Eigenbeitragsart.max:
                    BT_ST_Foerderungsberechtigung? fb = null;
                    if (_zulagenDaten.PartnerIstUnmittelbarFoerderberechtigt == false && _zulagenDaten.ZulagePartnerBeruecksichtigen != false)
                    {
                        fb = BT_ST_Foerderungsberechtigung.selbst;
                    }
                    beitragMaxZulage = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(_jahr, BT_ST_Zahlungsweise.Jaehrlich_1, fb);
                    break;
                default:
                    throw new ArgumentException("BeitragFürMaxZulageMaxSteuer benötigt Eigenbeitragsart-Min (zulagenoptimiert) oder Eigenbeitragsart-Max (steuerorientiert)", "_zulageOderSteuer");
            }

            // The children are copied and trimmed to those still funded in the year; the copy is
            // used to restore the list before returning.
            List<BT_Kind> kinderKunde = null;
            if (_zulagenDaten.Kinder.Any())
            {
                kinderKunde = new List<BT_Kind>();
                kinderKunde.AddRange(_zulagenDaten.Kinder);   // kopieren
                this.NurZulagenKinder(_zulagenDaten, _jahr);
            }

            int zahlweisenFaktorJahr = BT_DatenAllgemein.IntZahlweise(_zw);

            // The customer's target is handled as a gross contribution that includes the
            // subsidies, starting on 1 January so the whole year counts.
            BT_ZulagenRechnerDaten zulKunde = new BT_ZulagenRechnerDaten();
            zulKunde.BeitragAnno = beitragMaxZulage;
            zulKunde.BeitragEnum = BT_BeitragEnum.GesBeitrag;
            zulKunde.Beginn = new DateTime(_jahr, 1, 1);
            zulKunde.Person = person;
            zulKunde.ZulagenDaten = _zulagenDaten;
            BT_ZulagenRechnerDaten zulPartner = null;
            // The spouse is added when not directly eligible and not excluded. A missing spouse is
            // only accepted when the business case has no further contract files; if TAA is null,
            // a missing spouse throws.
            if (_zulagenDaten.PartnerIstUnmittelbarFoerderberechtigt == false && _zulagenDaten.ZulagePartnerBeruecksichtigen != false)
            {
                bool isOneContract = false;
                if(this.TAA != null && !this.TAA.WeitereTAAs.Any())
                {
                    isOneContract = true;
                }

                if (otherPartner == null && !isOneContract)
                {
                    throw new NullReferenceException("GetAutoZulagenRechnerDatenPartner benötigt gültigen BiPRO-Partner, da Partner mittelbar zulagenberechtigt und Partner-Zulagen berücksichtigt werden sollen");
                }

                decimal defMinEigenbeitrag = BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1);
                decimal beitragAnnoPartner = _beitragAnnoPartner ?? defMinEigenbeitrag;
                zulPartner = new BT_ZulagenRechnerDaten();
                zulPartner.BeitragAnno = beitragAnnoPartner;
                zulPartner.BeitragEnum = BT_BeitragEnum.EigenBeitrag;
                zulPartner.Beginn = new DateTime(_jahr, 1, 1);
                zulPartner.Person = otherPartner;
                // The spouse's data shares the customer's child list object rather than a copy, so
                // any change made through it also shows in the customer's data.
                zulPartner.ZulagenDaten = new BT_ZulagenDaten() { Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.selbst, Kinder = _zulagenDaten.Kinder };

                // In max mode the spouse's own contribution is taken from the couple's amount, but
                // the customer's part never drops below the amount for full subsidy. Example:
                // 2,100 minus 60 gives 2,040, and with a full-subsidy amount of 1,500 this stays
                // 2,040.
                if (_zulageOderSteuer == BT_ST_Eigenbeitragsart.max)
                {
                    zulKunde.BeitragAnno -= zulPartner.BeitragAnno;
                    decimal beitragMaxZulageDuchPerson = BT_ZulagenGroessen.GesBeitragFuerMaxZulage(_jahr, bruttoAnno, BT_ST_Zahlungsweise.Jaehrlich_1);
                    if (zulKunde.BeitragAnno < beitragMaxZulageDuchPerson)
                    {
                        zulKunde.BeitragAnno = beitragMaxZulageDuchPerson;
                    }
                }

                // When the target is still below the full-subsidy amount, it is at least raised to
                // the minimum own contribution.
                if (zulKunde.BeitragAnno < BT_ZulagenGroessen.GesBeitragFuerMaxZulage(_jahr, bruttoAnno, BT_ST_Zahlungsweise.Jaehrlich_1))
                {
                    if (zulKunde.BeitragAnno < defMinEigenbeitrag)
                    {
                        zulKunde.BeitragAnno = defMinEigenbeitrag;
                    }
                }
            }

            // The starter bonus is left out unless the caller set KeinBonus explicitly, and the
            // caller's value is restored right after the call.
            bool? oldKeinBonus = this.KeinBonus;
            if (!this.KeinBonus.HasValue)
            {
                this.KeinBonus = true;
            }
            var einkommen = this.BerechneZulage(zulKunde, zulPartner, _jahr);
            this.KeinBonus = oldKeinBonus;

            // If the resulting own contribution is below the minimum, the year is recalculated
            // with the minimum as own contribution, so the answer never falls below it.
            decimal gesBeitrag = einkommen.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.ZulagenRente);
            if (gesBeitrag < BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1))
            {
                zulKunde.BeitragAnno = BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1);
                zulKunde.BeitragEnum = BT_BeitragEnum.EigenBeitrag;
                einkommen = this.BerechneZulage(zulKunde, zulPartner, _jahr);
                gesBeitrag = einkommen.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.ZulagenRente);
            }

            // ggf. Kinder korrigieren
            if (kinderKunde != null)
            {
                _zulagenDaten.Kinder.Clear();
                _zulagenDaten.Kinder.AddRange(kinderKunde);
            }

            // Example: own contribution 1,000, subsidy 175, factor 12: 1,175 / 12 = 97.9166…,
            // which the ceiling on cents turns into 97.92.
            decimal result;
            if (_zulagenDaten.Verrechnungsmodell == true)
            {
                // Rundung:
                result = Math.Ceiling((gesBeitrag + einkommen.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1)) / zahlweisenFaktorJahr * 100) * 0.01M;
            }
            else
            {
                // Example: own contribution 1,000, factor 12: 83.333… rounds up to 83.34, so the
                // paid amount is never below the target.
                result = Math.Ceiling(gesBeitrag / zahlweisenFaktorJahr * 100) * 0.01M;
            }

            return result;
        }

        /// <summary>
        /// Max-tax mode with an optional fixed annual contribution for the spouse; null means the
        /// minimum own contribution.
        /// </summary>
        public decimal BeitragFuerMaxSteuer(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten, bool _partner, decimal? _beitragAnnoPartner)
        {
            return this.BeitragFuerMaxZulageMaxSteuer(_jahr, _zw, _zulagenDaten, _partner, BT_ST_Eigenbeitragsart.max, _beitragAnnoPartner);
        }

        /// <summary>
        /// Chooses the mode from the subsidy data. Min mode, or a person who qualifies only through
        /// the spouse, gets the subsidy-optimised amount; max mode gets the tax-oriented one; any
        /// other value throws.
        /// </summary>
        public decimal BeitragFuerMaxZulageMaxSteuer(int _jahr, BT_ST_Zahlungsweise _zw, BT_ZulagenDaten _zulagenDaten, bool _partner, decimal? _beitragAnnoPartner)
        {
            if (_zulagenDaten == null)
            {
                throw new ArgumentNullException("_zulagenDaten", "BeitragFürMaxZulageMaxSteuer benötigt gültige BiPRO-Zulagen-Daten");
            }

            if (_zulagenDaten.Eigenbeitragsart == BT_ST_Eigenbeitragsart.min || _zulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst)
            {
                return this.BeitragFuerMaxZulageMaxSteuer(_jahr, _zw, _zulagenDaten, _partner, BT_ST_Eigenbeitragsart.min, _beitragAnnoPartner);
            }

            if (_zulagenDaten.Eigenbeitragsart == BT_ST_Eigenbeitragsart.max)
            {
                return this.BeitragFuerMaxZulageMaxSteuer(_jahr, _zw, _zulagenDaten, _partner, BT_ST_Eigenbeitragsart.max, _beitragAnnoPartner);
            }

            throw new System.IO.InvalidDataException("BeitragFürMaxZulageMaxSteuer benötigt Eigenbeitragsart-Min (zulagenoptimiert) oder Eigenbeitragsart-Max (steuerorientiert)");
        }

        /// <remarks>
        /// hierhin kommen bisher nur Kunde, Partner (unmittelbar) und Kind(er) hinein
        /// -> ggf. Kind-Beiträge nicht hinzurechnen, da sie bis zum Finanzamt-OK (vmtl.) noch nicht bearbeitet werden
        /// </remarks>
        public BT_Verlaufseintrag BerechneZulage(BT_ZulagenRechnerDaten datenKunde, BT_ZulagenRechnerDaten datenPartner, int jahr)
        {
            // Builds one annual BT_Verlaufseintrag for the year, holding the contribution entries,
            // the customer and partner allowances and, in the marginal-rate case, a negative
            // Steuer. Callers pass data for the customer and optionally the spouse; the method may
            // call itself for swapped roles or for a spouse who is eligible in their own right.
            if (datenKunde == null)
            {
                throw this.ExceptionArgumentNullAnalyse("datenKunde", "BerechneZulage benötigt Zulagen-Rechner-Daten für den Kunden");
            }

            // When the customer qualifies only through the spouse and the spouse qualifies in
            // their own right, the year is computed with the roles swapped, then the allowances
            // and the partner flags on the pension contributions are swapped back. The inner call
            // cannot swap again, because its first argument now has `partner`.
            if (datenKunde.ZulagenDaten != null && datenKunde.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst && datenPartner != null && datenPartner.ZulagenDaten != null && datenPartner.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.partner)
            {
                BT_Verlaufseintrag tmp = this.BerechneZulage(datenPartner, datenKunde, jahr);
                var zulagePartner = tmp.PartnerZulage;
                var zulagePartnerJan = tmp.PartnerZulageJanuar;

                tmp.PartnerZulage = tmp.Zulage;
                tmp.PartnerZulageJanuar = tmp.ZulageJanuar;
                tmp.Zulage = zulagePartner;
                tmp.ZulageJanuar = zulagePartnerJan;

                foreach (BT_Versorgungsbeitrag vers in tmp.Versorgungsbeitrag.Where(vers => vers.ArtID == BT_ST_RechtlicheGestaltung.ZulagenRente))
                {
                    if ( vers.BeitragDesPartners == true )
                    {
                        vers.BeitragDesPartners = false;
                    }
                    else
                    {
                        vers.BeitragDesPartners = true;
                    }
                }
                return tmp;
            }

            // Subsidies are only computed up to this year, the year the person turns 67, which is
            // taken from the birth date when one is known.
            var zuJahr = DateTime.Today.Year + 67;    // eigentlich: Jahr des Erreichens von 67
            DateTime? gebDatumKunde = null;
            if (datenKunde.Person != null)
            {
                DateTime? gebDat = datenKunde.Person.Geburtsdatum_DateTime;
                if (gebDat.HasValue)
                {
                    gebDatumKunde = datenKunde.Person.Geburtsdatum_DateTime;
                    zuJahr = ((DateTime)datenKunde.Person.Geburtsdatum_DateTime).Year + 67;
                }
            }

            BT_Verlaufseintrag einkommen = new BT_Verlaufseintrag();
            einkommen.Jahr = jahr;
            einkommen.Zeitraum = BT_ST_Zahlungsweise.Jaehrlich_1;

            // ein Beitrag mit Werten
            BT_Versorgungsbeitrag vb1 = new BT_Versorgungsbeitrag();
            vb1.ArtID = BT_ST_RechtlicheGestaltung.ZulagenRente;
            vb1.Zahlungsweise = BT_ST_Zahlungsweise.nicht_in_Arrays_enthalten_4;   // scheinbar wird da mit einem Beitrag, der als Basis fungiert, gerechnet

            // Beiträge, die hier verwurstet werden, fliessen auch aggregierend in den Steuerverlauf
            einkommen.Versorgungsbeitrag.Add(vb1);
            // In the start year the contribution begins in the start month, otherwise in January.
            // Either way there is one contribution per year, and Betrag holds the annual amount.
            if (jahr == datenKunde.Beginn.Year)
            {
                vb1.BeginnMonat = BT_DatenAllgemein.MonatAusInt(datenKunde.Beginn.Month);
                vb1.AnzahlBeitraegeImJahr = 1;
            }
            else
            {
                vb1.BeginnMonat = BT_ST_Monat.Januar_01;
                vb1.AnzahlBeitraegeImJahr = 1;
            }

            // When the customer qualifies only through the spouse and the spouse does not qualify
            // in their own right, the entry is returned with its contribution line but no amount
            // and no allowances.
            if (datenKunde.ZulagenDaten != null && datenKunde.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst && datenPartner != null && datenPartner.ZulagenDaten != null && datenPartner.ZulagenDaten.Foerderungsberechtigung != BT_ST_Foerderungsberechtigung.partner)
            {
                return einkommen;
            }

            // Reference values: the gross amount for full subsidy on the person's income, and the
            // full basic allowance for the year.
            decimal brutto = GetBruttoAnno(datenKunde.Person);
            decimal beitrag = BT_ZulagenGroessen.GesBeitragFuerMaxZulage(jahr, brutto, BT_ST_Zahlungsweise.Jaehrlich_1);
            decimal grundzulageAnno = BT_ZulagenGroessen.MaxGrundZulage(jahr, BT_ST_Zahlungsweise.Jaehrlich_1);

            // Without a stored value the customer counts as eligible in their own right, which
            // matters for the starter bonus.
            BT_ST_Foerderungsberechtigung fbKunde = BT_ST_Foerderungsberechtigung.partner;
            if (datenKunde.ZulagenDaten != null && datenKunde.ZulagenDaten.Foerderungsberechtigung != null)
            {
                fbKunde = (BT_ST_Foerderungsberechtigung)datenKunde.ZulagenDaten.Foerderungsberechtigung;
            }

            // The bonus needs a known birth date and is skipped when KeinBonus is true; the helper
            // receives the start year and the eligibility.
            decimal bonusAnno = 0;
            if (gebDatumKunde != null && (this.KeinBonus != true))
            {
                bonusAnno = BT_ZulagenGroessen.MaxBerufsEinsteigerBonus(jahr, datenKunde.Beginn.Year, (DateTime)gebDatumKunde, fbKunde, BT_ST_Zahlungsweise.Jaehrlich_1);
            }

            // Customer's children from their own subsidy data; the customer person must be set,
            // since its PartnerID is read here.
            IEnumerable<BT_KinderZulage> kinderZulagenAnnoKunde = this.MaxKinderZulagenListe(jahr, BT_ST_Zahlungsweise.Jaehrlich_1, datenKunde.Person.PartnerID, datenKunde.ZulagenDaten, out var ergMaxKinderZulageKunde);

            decimal grundzulageAnnoPartner = 0;
            decimal ergMaxKinderZulagePartner = 0;
            IEnumerable<BT_KinderZulage> kinderZulagenAnnoPartner = new List<BT_KinderZulage>();
            BT_Versorgungsbeitrag vb1Partner = null;

            // A spouse who qualifies through the customer gets a contribution line and, when
            // eligible, a basic allowance and child allowances of their own. A spouse with no
            // eligibility adds flagged children to the customer and is then dropped. A spouse
            // eligible in their own right is handled further down.
            if (datenPartner != null && datenPartner.ZulagenDaten != null)
            {
                // Partner unmittelbar Förderberechtig:
                if (datenPartner.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst)
                {
                    vb1Partner = (BT_Versorgungsbeitrag)vb1.Clone();
                    einkommen.Versorgungsbeitrag.Add(vb1Partner);
                    vb1Partner.BeitragDesPartners = true;
                    vb1Partner.Betrag = datenPartner.BeitragAnno;

                    int zuPartnerJahr = DateTime.Today.Year + 67;    // eigentlich: Jahr des Erreichens von 67
                    if (datenPartner.Person != null)
                    {
                        DateTime? gebDat = datenPartner.Person.Geburtsdatum_DateTime;
                        if (gebDat.HasValue)
                        {
                            zuPartnerJahr = ((DateTime)datenPartner.Person.Geburtsdatum_DateTime).Year + 67;
                        }
                    }

                    // The spouse only gets allowances up to their own age-67 year, and from 2012
                    // only when their own contribution reaches the minimum.
                    if (jahr <= zuPartnerJahr && (jahr < 2012 || datenPartner.BeitragAnno >= BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1)))
                    {
                        grundzulageAnnoPartner = BT_ZulagenGroessen.MaxGrundZulage(jahr, BT_ST_Zahlungsweise.Jaehrlich_1);
                        kinderZulagenAnnoPartner = this.MaxKinderZulagenListe(jahr, BT_ST_Zahlungsweise.Jaehrlich_1, (datenPartner.Person == null ? null : datenPartner.Person.PartnerID), datenPartner.ZulagenDaten, out ergMaxKinderZulagePartner);
                    }
                }
                // Partner nicht förderberechtigt
                else if (datenPartner.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.keine)
                {
                    // The whole child sum of the spouse moves to the customer, but only the
                    // flagged children join the customer's list. With datenPartner set to null,
                    // the later spouse steps are skipped.
                    kinderZulagenAnnoPartner = this.MaxKinderZulagenListe(jahr, BT_ST_Zahlungsweise.Jaehrlich_1, (datenPartner.Person == null ? null : datenPartner.Person.PartnerID), datenPartner.ZulagenDaten, out ergMaxKinderZulagePartner);
                    kinderZulagenAnnoKunde = kinderZulagenAnnoKunde.Concat(kinderZulagenAnnoPartner.Where(kindZulPartner => kindZulPartner.AlsEigenbeitrag == true));
                    kinderZulagenAnnoPartner = null;
                    ergMaxKinderZulageKunde += ergMaxKinderZulagePartner;
                    ergMaxKinderZulagePartner = 0;
                    datenPartner = null;
                }
            }

            // Past the age-67 year no allowance is computed, and the paid amount is stored
            // unchanged as contribution.
            if (jahr <= zuJahr)
            {
                decimal zulageMax = grundzulageAnno + ergMaxKinderZulageKunde + bonusAnno;
                decimal zulageMaxPartner = grundzulageAnnoPartner + ergMaxKinderZulagePartner;

                // For a gross contribution the required amount shrinks by the subsidies it
                // contains, and it never drops below the minimum own contribution. Example: 2,100
                // required, 175 subsidy gives 1,925.
                decimal beitrag2 = beitrag;
                if (datenKunde.BeitragEnum != BT_BeitragEnum.EigenBeitrag)
                {
                    beitrag2 = beitrag2 - zulageMax;
                }
                if (datenPartner != null && datenPartner.BeitragEnum != BT_BeitragEnum.EigenBeitrag)
                {
                    beitrag2 = beitrag2 - zulageMaxPartner;
                }
                if (beitrag2 < BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1))
                {
                    beitrag2 = BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1);
                }

                // The earned subsidy is nothing below the minimum contribution, full at or above
                // the required amount, and proportional in between. Example: 1,000 required, 500
                // paid, 175 maximum gives 87.50.
                decimal faktor;
                if (datenKunde.BeitragAnno < BT_ZulagenGroessen.MinEigenBeitrag(BT_ST_Zahlungsweise.Jaehrlich_1))
                {
                    faktor = 0;
                }
                else if (datenKunde.BeitragAnno >= beitrag2)
                {
                    faktor = zulageMax + zulageMaxPartner;
                }
                else
                {
                    faktor = datenKunde.BeitragAnno / beitrag2 * (zulageMax + zulageMaxPartner);
                }

                // The cap for child amounts counted as own contribution is the full-subsidy gross
                // amount in min mode, and otherwise the maximum tax-deductible amount.
                decimal gesMaxBeitragAnno = beitrag;
                if (datenKunde.ZulagenDaten != null && datenKunde.ZulagenDaten.Eigenbeitragsart != BT_ST_Eigenbeitragsart.min)
                {
                    BT_ST_Foerderungsberechtigung? fb = null;
                    if (datenKunde.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt == false && datenKunde.ZulagenDaten.ZulagePartnerBeruecksichtigen != false)
                    {
                        fb = BT_ST_Foerderungsberechtigung.selbst;
                    }
                    gesMaxBeitragAnno = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(jahr, BT_ST_Zahlungsweise.Jaehrlich_1, fb);
                }

                if (datenPartner != null && datenPartner.ZulagenDaten != null && datenPartner.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst)
                {
                    // The share earned is spread over both spouses' allowances and capped at 1.
                    // Example: 87.50 earned of 175 gives 0.5, so a basic allowance of 175 becomes
                    // 87.50.
                    decimal verhältnis = faktor / (zulageMax + zulageMaxPartner);
                    verhältnis = Math.Min(verhältnis, 1.0M);

                    einkommen.Zulage = new BT_Zulage()
                    {
                        Grundzulage = Math.Round(grundzulageAnno * verhältnis, 2),
                        BerufseinsteigerBonus = Math.Round(bonusAnno * verhältnis, 2),
                        Kinderzulage = Math.Round(ergMaxKinderZulageKunde * verhältnis, 2)
                    };

                    if (kinderZulagenAnnoKunde != null)
                    {
                        // The per-child amounts use the same share; the total passed for the cap
                        // is the paid amount plus both maximum subsidies.
                        this.ZulagenProKind(datenKunde, einkommen, kinderZulagenAnnoKunde, verhältnis, datenKunde.BeitragAnno + zulageMax + zulageMaxPartner, gesMaxBeitragAnno);
                    }
                    einkommen.PartnerZulage = new BT_Zulage()
                    {
                        Grundzulage = Math.Round(grundzulageAnnoPartner * verhältnis, 2),
                        Kinderzulage = Math.Round(ergMaxKinderZulagePartner * verhältnis, 2)
                    };
                    if (kinderZulagenAnnoPartner != null)
                    {
                        this.ZulagenProKind(datenPartner, einkommen, kinderZulagenAnnoPartner, verhältnis, datenKunde.BeitragAnno + zulageMax + zulageMaxPartner, gesMaxBeitragAnno);
                    }
                }
                else
                {
                    // Without a spouse who qualifies through the customer, only the customer's
                    // maximum allowances form the base of the share.
                    decimal verhältnis = faktor / (grundzulageAnno + bonusAnno + ergMaxKinderZulageKunde);
                    verhältnis = Math.Min(verhältnis, 1.0M);

                    einkommen.Zulage = new BT_Zulage()
                    {
                        Grundzulage = Math.Round(grundzulageAnno * verhältnis, 2),
                        BerufseinsteigerBonus = Math.Round(bonusAnno * verhältnis, 2),
                        Kinderzulage = Math.Round(ergMaxKinderZulageKunde * verhältnis, 2)
                    };

                    if (kinderZulagenAnnoKunde != null)
                    {
                        this.ZulagenProKind(datenKunde, einkommen, kinderZulagenAnnoKunde, verhältnis, datenKunde.BeitragAnno + zulageMax, gesMaxBeitragAnno);
                    }
                }

                // The contribution line holds the paid amount for an own-contribution product.
                // When the subsidies are offset, it holds the paid amount minus the subsidies of
                // the customer, and of the spouse when the spouse qualifies through the customer.
                // Flagged child amounts are then added as own contribution.
                if ((datenKunde.ZulagenDaten == null || datenKunde.ZulagenDaten.Verrechnungsmodell != true) && datenKunde.BeitragEnum == BT_BeitragEnum.EigenBeitrag)
                {
                    vb1.Betrag = datenKunde.BeitragAnno;
                }
                else if (datenPartner != null && datenPartner.ZulagenDaten != null && datenPartner.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst)
                {
                    vb1.Betrag = datenKunde.BeitragAnno - einkommen.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1) - einkommen.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);
                }
                else
                {
                    vb1.Betrag = datenKunde.BeitragAnno - einkommen.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                }

                if (einkommen.Zulage.KinderzulageAlsEigenbeitrag > 0M)
                {
                    vb1.Betrag += einkommen.Zulage.KinderzulageAlsEigenbeitrag;
                }
            }
            else
            {
                vb1.Betrag = datenKunde.BeitragAnno;
            }

            // A spouse eligible in their own right who pays something is computed alone; their
            // allowance and contribution lines are copied here with the partner flag set.
            if (datenPartner != null && datenPartner.BeitragAnno > 0)
            {
                // rückwärts - sprich wir fügen dem Einkommen die Versorgungbeiträge des Partners hinzu:
                if (datenPartner.ZulagenDaten?.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.partner)
                {
                    BT_Verlaufseintrag einkommenPartner = this.BerechneZulage(datenPartner, null, jahr);

                    if (einkommenPartner.Zulage != null)
                    {
                        einkommen.PartnerZulage = einkommenPartner.Zulage;
                    }
                    if (einkommenPartner.ZulageJanuar != null)
                    {
                        einkommen.PartnerZulageJanuar = einkommenPartner.ZulageJanuar;
                    }

                    foreach (BT_Versorgungsbeitrag tmpvb in einkommenPartner.Versorgungsbeitrag)
                    {
                        tmpvb.BeitragDesPartners = true;
                        einkommen.Versorgungsbeitrag.Add(tmpvb);
                    }
                }
            }

            // Only for the cached customer with a positive marginal rate: the saved tax is the
            // capped total contribution times the rate percent, minus the subsidies. Example:
            // 1,925 plus 175 is 2,100 at the cap, at 42 % gives 882, minus 175 gives a Steuer of
            // -707.
            if (datenKunde.Person == this.m_kunde && this.m_kunde.Einkommenssteuer != null && this.m_kunde.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true && (this.m_kunde.Einkommenssteuer.Grenzsteuersatz ?? 0M) > 0)
            {
                decimal inAnspruchKunde = einkommen.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                if (inAnspruchKunde > 0M)
                {
                    int tmpJahr = einkommen.Jahr ?? 2010;
                    BT_ST_Foerderungsberechtigung? fbPartner = null;
                    if (datenPartner != null && datenPartner.ZulagenDaten != null)
                    {
                        fbPartner = datenPartner.ZulagenDaten.Foerderungsberechtigung;
                    }

                    // The cap depends on the spouse's eligibility and is applied to each spouse's
                    // total separately before the two are added.
                    decimal maxBeitragAnno = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(tmpJahr, BT_ST_Zahlungsweise.Jaehrlich_1, fbPartner);
                    decimal gesBeitragAnno = vb1.BeitragAnno() + inAnspruchKunde;
                    if (einkommen.Zulage != null && einkommen.Zulage.KinderzulageAlsEigenbeitrag > 0M)
                    {
                        gesBeitragAnno += (decimal)einkommen.Zulage.KinderzulageAlsEigenbeitrag;
                    }

                    if (gesBeitragAnno > maxBeitragAnno)
                    {
                        gesBeitragAnno = maxBeitragAnno;
                    }
                    if (vb1Partner != null)
                    {
                        gesBeitragAnno += Math.Min(vb1Partner.BeitragAnno() + einkommen.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1), maxBeitragAnno);
                    }
                    decimal maxZahlungWert = gesBeitragAnno * (decimal)this.m_kunde.Einkommenssteuer.Grenzsteuersatz;   // Wert wären dann die fiktiven ersparten Steuern
                    decimal negZahlungAnno = Math.Round(maxZahlungWert * 0.01M, 2) - inAnspruchKunde;
                    if (vb1Partner != null)
                    {
                        negZahlungAnno -= einkommen.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);
                    }

                    // A saving that does not exceed the subsidies is stored as zero tax, not as a
                    // positive tax.
                    if (negZahlungAnno > 0M)
                    {
                        einkommen.Steuer = -negZahlungAnno;
                    }
                    else
                    {
                        einkommen.Steuer = 0M;
                    }
                }
                else
                {
                    einkommen.Steuer = 0M;
                }
            }

            return einkommen;
        }

        /// <summary>
        /// Scales each child's maximum amount by the share and adds the child to the matching
        /// allowance. A flagged child's amount is taken off the child allowance and, unless
        /// subsidies are offset, counted as own contribution, limited so the total contribution
        /// stays within the cap.
        /// </summary>
        private void ZulagenProKind(BT_ZulagenRechnerDaten zulagenRechnerDaten, BT_Verlaufseintrag verlaufsEintrag, IEnumerable<BT_KinderZulage> kinderZulagenAnno, decimal faktor, decimal? gesBeitragAnno, decimal? gesMaxBeitragAnno)
        {
            if (verlaufsEintrag == null)
            {
                throw new ArgumentNullException("verlaufsEintrag");
            }

            if (kinderZulagenAnno == null)
            {
                throw new ArgumentNullException("kinderZulagenAnno", "ZulagenProKind benötigt gültige Kinder-Zulagen-Liste");
            }

            // An empty list leaves the entry unchanged; a null list throws.
            if (!kinderZulagenAnno.Any())
            {
                return;
            }

            BT_Zulage zulage;
            BT_Zulage zulageErsteller;
            // Without subsidy data, or when the person is eligible in their own right, the
            // children belong to the customer allowance. Otherwise they go to the partner
            // allowance, and for a person who qualifies through the spouse the own-contribution
            // total is kept on the customer allowance.
            if (zulagenRechnerDaten.ZulagenDaten == null || zulagenRechnerDaten.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.partner)
            {
                zulage = zulageErsteller = verlaufsEintrag.Zulage;

                if (zulage == null)
                {
                    throw this.ExceptionNullReferenceAnalyse("ZulagenProKind benötigt Zulage-Klasse für den Kunden (selbst förderberechtigt)");
                }
            }
            else
            {
                zulage = verlaufsEintrag.PartnerZulage;
                zulageErsteller = zulagenRechnerDaten.ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.selbst ? verlaufsEintrag.Zulage : zulage;

                if (zulage == null)
                {
                    throw this.ExceptionNullReferenceAnalyse("ZulagenProKind benötigt Zulage-Klasse für Partner (nicht selbst förderberechtigt)");
                }
            }

            foreach (BT_KinderZulage kindZulAnno in kinderZulagenAnno)
            {
                zulage.ZulageProKind.Add(kindZulAnno);

                // Children with no amount are still listed but are not scaled or flagged.
                if ((kindZulAnno.Betrag ?? 0M) != 0M)
                {
                    kindZulAnno.Betrag = Math.Round((decimal)kindZulAnno.Betrag * faktor, 2);

                    if (kindZulAnno.AlsEigenbeitrag == true)
                    {
                        zulage.Kinderzulage -= kindZulAnno.Betrag;
                        if (zulage.Kinderzulage < 0)
                        {
                            zulage.Kinderzulage = 0;
                        }

                        // Example with cap 2,100 and total 2,200: a 185 child amount leaves 2,015,
                        // so it is cut by 100 to 85; a 50 amount leaves 2,150, above the cap, so
                        // it is dropped and its flag cleared.
                        if (zulagenRechnerDaten.ZulagenDaten.Verrechnungsmodell != true)
                        {
                            decimal betragAnno = (decimal)kindZulAnno.Betrag;
                            if (gesBeitragAnno != null && gesMaxBeitragAnno != null)
                            {
                                decimal gesBeitrag = (decimal)gesBeitragAnno - betragAnno;
                                if (gesBeitrag > gesMaxBeitragAnno)
                                {
                                    betragAnno = 0M;
                                    kindZulAnno.Betrag = 0M;
                                    kindZulAnno.AlsEigenbeitrag = null;
                                }
                                else
                                {
                                    if (gesBeitragAnno > gesMaxBeitragAnno)
                                    {
                                        gesBeitrag = (decimal)gesBeitragAnno - betragAnno;
                                        if (gesBeitrag < gesMaxBeitragAnno)
                                        {
                                            betragAnno -= (gesBeitragAnno.Value - gesMaxBeitragAnno.Value);
                                            kindZulAnno.Betrag = betragAnno;
                                        }
                                    }
                                }
                                // Under 1 counts as nothing toward own contribution, while the
                                // child's listed amount keeps its value.
                                if (betragAnno < 1)
                                {
                                    betragAnno = 0;
                                }
                            }

                            if (zulageErsteller.KinderzulageAlsEigenbeitrag.HasValue)
                            {
                                zulageErsteller.KinderzulageAlsEigenbeitrag += betragAnno;
                            }
                            else
                            {
                                zulageErsteller.KinderzulageAlsEigenbeitrag = betragAnno;
                            }
                        }
                    }
                }
            }
        }

        /// <remarks>
        /// alles hier ist angenommen
        /// </remarks>
        private static decimal GetBruttoAnno(BT_Person _person)
        {
            // Only the first income entry counts: its annual gross, or else monthly gross times
            // salaries per year (12 when not set), rounded to cents. Example: 3,000 a month with
            // 13 salaries gives 39,000; no usable figure gives 0.
            if (_person == null || !_person.Einkommen.Any())
            {
                return 0M;
            }

            decimal brutto;

            if (_person.Einkommen[0].Bruttojahreseinkommen != null)
            {
                brutto = (decimal)_person.Einkommen[0].Bruttojahreseinkommen;
            }
            else if (_person.Einkommen[0].Bruttomonatseinkommen != null && _person.Einkommen[0].Bruttomonatseinkommen > 0M)
            {
                decimal jahreseinkommen = 12M;
                if (_person.Einkommen[0].AnzahlGehaelterProJahr != null)
                {
                    jahreseinkommen = (decimal)_person.Einkommen[0].AnzahlGehaelterProJahr;
                }

                brutto = Math.Round((decimal)_person.Einkommen[0].Bruttomonatseinkommen * jahreseinkommen, 2);
            }
            else
            {
                return 0M;
            }

            return brutto;
        }

        /// <summary>
        /// Eligible in their own right when employed or a civil servant; unlike
        /// BelegeZulagenberechtigung, mini-job and self-employment status are not checked.
        /// </summary>
        public static bool IstPersonUnmittelbarZulagenFaehig(BT_Person _person)
        {
            return _person != null && (_person.IstAngestellt() || _person.IstBeamter());
        }

        /// <summary>
        /// A person counts as eligible if either test is true.
        /// </summary>
        public bool IstPersonZulagenFaehig(BT_Person _person)
        {
            return (IstPersonUnmittelbarZulagenFaehig(_person) || this.IstPersonMittelbarZulagenFaehig(_person));
        }

        /// <remarks>
        /// ausgang ist die TAA-Datei -> wenn Kunde von Partner verbeitragt wird, dann ist der Partner eher mittelbar
        /// ... und umgekehrt :-)
        /// </remarks>
        public bool IstPersonMittelbarZulagenFaehig(BT_Person _person)
        {
            // True only when the person is not eligible in their own right, the other spouse is,
            // and a stored history entry contains contributions with allowances for the other
            // side. The person is matched by reference against the cached customer and the current
            // partner.
            BT_Person partner = this.EhegatteBzwLebenspartner;
            if (this.m_kunde == null)
            {
                this.m_kunde = this.KundeAlsPerson;
            }

            if (this.m_kunde != null && partner != null && !IstPersonUnmittelbarZulagenFaehig(_person))
            {
                bool wirKunde = (_person == this.m_kunde);
                bool istPartner = (_person == partner);

                if ((wirKunde && IstPersonUnmittelbarZulagenFaehig(partner)) || (istPartner && IstPersonUnmittelbarZulagenFaehig(this.KundeAlsPerson)))
                {
                    BT_AnalyseDaten analie = this.AnalyseDaten;
                    if (analie != null)
                    {
                        foreach (BT_Verlaufseintrag eintragMitZulagenRente in analie.NettoVerlauf.SelectMany(_verlauf => _verlauf.Verlaufseintrag))
                        {
                            if (wirKunde && eintragMitZulagenRente.VersorgungsBeitraegeMitPartnerZulagen().Count > 0)
                            {
                                return true;
                            }

                            if (istPartner && eintragMitZulagenRente.VersorgungsBeitraegeMitKundenZulagen().Count > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <remarks>
        /// gibt das letzte gefundene Ergebnis zu je einem produkt zurück (und nicht zwei, also nicht die Summe!)
        /// </remarks>
        public void GetZulagenWerte(int? _jahr, string _produktId, out decimal _zulageKunde, out decimal _zulagePartner, out decimal _eigenbeitragKunde, out decimal _eigenbeitragPartner, out decimal? _steuerSpar, out decimal? _foerderProzent)
        {
            // Sums, for one product and one or all years, the allowances and own contributions of
            // both spouses and the tax saving, then the subsidy percentage. Everything starts at
            // zero, and the saving and percentage at null, so a missing history returns these
            // values.
            _eigenbeitragKunde = _eigenbeitragPartner = 0M;

            decimal nullWert = _eigenbeitragKunde = _eigenbeitragPartner;
            _zulageKunde = _zulagePartner = nullWert;

            _steuerSpar = _foerderProzent = null;

            var analyseDaten = this.AnalyseDaten;
            BT_NettoVerlauf mitZulagenRente = analyseDaten.GetNettoVerlauf(_produktId);
            BT_NettoVerlauf ohneZulagenRente = analyseDaten.GetNettoVerlaufOhneVersorgung();
            if (mitZulagenRente == null)
            {
                return;
            }

            foreach (BT_Verlaufseintrag eintragMitZulagenRente in mitZulagenRente.Verlaufseintrag)
            {
                if (_jahr.HasValue && eintragMitZulagenRente.Jahr != _jahr)
                {
                    continue;
                }

                _zulageKunde += eintragMitZulagenRente.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                _zulagePartner += eintragMitZulagenRente.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);

                _eigenbeitragKunde += eintragMitZulagenRente.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.ZulagenRente);
                _eigenbeitragPartner += eintragMitZulagenRente.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.ZulagenRente);

                // With a baseline history the saving is baseline tax minus product tax for the
                // same year; years without a baseline entry add nothing.
                if (ohneZulagenRente != null)
                {
                    BT_Verlaufseintrag eintragOhneZulagenRente = ohneZulagenRente.Verlaufseintrag.FirstOrDefault(_eintrag => _eintrag.Jahr == eintragMitZulagenRente.Jahr);
                    if (eintragOhneZulagenRente != null)
                    {
                        decimal steuerMitZulage = eintragMitZulagenRente.GesamteSteuer();
                        decimal steuerOhneZulage = eintragOhneZulagenRente.GesamteSteuer();
                        if (_steuerSpar.HasValue)
                        {
                            _steuerSpar += steuerOhneZulage - steuerMitZulage;
                        }
                        else
                        {
                            _steuerSpar = steuerOhneZulage - steuerMitZulage;
                        }
                    }
                }
                else
                {
                    // Without a baseline, the entry's tax from the marginal-rate path is
                    // subtracted, so a negative tax counts as a positive saving.
                    if (eintragMitZulagenRente.Steuer != null)
                    {
                        if (_steuerSpar.HasValue)
                        {
                            _steuerSpar -= eintragMitZulagenRente.GesamteSteuer();
                        }
                        else
                        {
                            _steuerSpar = -eintragMitZulagenRente.GesamteSteuer();
                        }
                    }
                }
            }

            // Example: contributions 1,000, subsidy 175, saving 300: (175 + 300) / (1,000 - 300) ×
            // 100 ≈ 67.86.
            decimal gesamtBeitrag = _eigenbeitragKunde + _eigenbeitragPartner;
            decimal abschlussFoerderung = gesamtBeitrag - (_steuerSpar ?? 0M);
            decimal produktFoerderung = _zulageKunde + _zulagePartner;
            decimal anlageFoerderung = produktFoerderung + (_steuerSpar ?? 0M);

            // The percentage stays null when contributions minus saving are not positive, which
            // also avoids dividing by zero.
            if (abschlussFoerderung > 0M)
            {
                _foerderProzent = (anlageFoerderung / abschlussFoerderung) * 100;
            }
        }
        #endregion
    }
}
