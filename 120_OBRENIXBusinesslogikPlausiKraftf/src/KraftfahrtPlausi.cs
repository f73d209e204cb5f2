/*
 * Runs plausibility checks on a motor-vehicle insurance product and records each finding in a
 * shared message list. KraftfahrtPlausi.Validiere picks a factory from the product's package, and
 * the factory picks a checker from the type of the vehicle access object. ValidiereFahrzeug then
 * runs on that checker. The message list and the data-access object are passed in and shared by
 * the factories and checkers. PlausiPKWOASE first fills fixed and derived values into the product
 * and then validates it, and most of its checks add messages rather than throw. Unsupported
 * vehicle kinds fail with an exception, either when the checker is created or when it runs.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.Global.Meldung;
using BusinesslogikDAO;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt
{
    /// <summary>
    /// Entry point for the motor-vehicle checks. meldungsListe and businesslogikDao must be set
    /// before Validiere is called, because they are handed to the factories unchanged.
    /// </summary>
    public class KraftfahrtPlausi : IKraftfahrtPlausi
    {
        public BT_List<IBT_Meldung> meldungsListe { get; set; }
        public IBusinesslogikDao businesslogikDao { get; set; }

        /// <summary>
        /// Packages other than Torrania, OASE and FahrerPlus fall through to the OASE factory, so
        /// they are also checked as OASE cars. If the vehicle is not a car, that factory throws.
        /// </summary>
        public void Validiere(IBiPROZugriffProduktKFZ produktZugriffKFZ)
        {
            IPlausiFahrzeug plausiFahrzeug = null;
            if (BT_EnumPaketErweitert.Torrania == produktZugriffKFZ.GetPaket())
            {
                // Only a Torrania product inside an application object gets a check. The business
                // transaction then decides between the new-vehicle and the vehicle-change variant.
                var geamtPrivatantrag = produktZugriffKFZ.VerkaufsproduktZugriff.TaaZugriff as IBiPROZugriffAntrag;
                // A Torrania product whose TaaZugriff is not an application leaves plausiFahrzeug
                // null. The null-conditional call at the end then skips validation without adding
                // a message.
                if (geamtPrivatantrag != null)
                {
                    if (geamtPrivatantrag.GetGeschäftsvorfall() == BT_ST_Antragsart.Neuantrag_01)
                        plausiFahrzeug = new PlausiTorraniaFahrzeugFabrik().createPlausiNeuFahrzeug(produktZugriffKFZ, produktZugriffKFZ.FahrzeugZugriff, meldungsListe);
                    else
                        plausiFahrzeug = new PlausiTorraniaFahrzeugFabrik().createPlausiWechselFahrzeug(produktZugriffKFZ, produktZugriffKFZ.FahrzeugZugriff, meldungsListe);
                }
            }
            else if (BT_EnumPaketErweitert.OnlineAntragsStreckE_OASE == produktZugriffKFZ.GetPaket())
            {
                // The OASE factory receives the data-access object, which the car checker later
                // needs to look up engine power. The Torrania factories receive only the message
                // list.
                plausiFahrzeug = new PlausiOASEFahrzeugFabrik().createPlausiFahrzeug(produktZugriffKFZ, businesslogikDao, meldungsListe);
            }
            else if (BT_EnumPaketErweitert.FahrerPlus == produktZugriffKFZ.GetPaket())
            {
                plausiFahrzeug = new FahrerPlus.PlausiFahrerPlusFabrik().createPlausiFahrzeug(produktZugriffKFZ, businesslogikDao, meldungsListe);
            }
            else
            {
                plausiFahrzeug = new PlausiOASEFahrzeugFabrik().createPlausiFahrzeug(produktZugriffKFZ, businesslogikDao, meldungsListe);
            }
            // Any exception from the factories or the checker propagates to the caller. Messages
            // added before the throw remain in meldungsListe.
            plausiFahrzeug?.ValidiereFahrzeug();
        }
    }

    /// <summary>
    /// Factory for the OASE path. It replaces the base factory's type dispatch with one that
    /// accepts only cars.
    /// </summary>
    class PlausiOASEFahrzeugFabrik : PlausiFahrzeugFabrik
    {
        public override IPlausiFahrzeug createPlausiFahrzeug(IBiPROZugriffProduktKFZ produktZugriff, IBusinesslogikDao businesslogikDao, BT_List<IBT_Meldung> meldungsListe)
        {
            IBiPROZugriffFahrzeug fahrzeugZugriff = produktZugriff.FahrzeugZugriff;
            if (fahrzeugZugriff is IBiPROZugriffPKW)
            {
                // The data-access object is set through a property after construction because the
                // constructor takes only the product and the message list. Without it, the power
                // lookup in ErgänzeUndValidiereLeistungOASE has no DAO to call.
                var createPlausiFahrzeug = new PlausiPKWOASE(produktZugriff, meldungsListe);
                createPlausiFahrzeug.businesslogikDao = businesslogikDao;
                return createPlausiFahrzeug;
            }
            throw new System.NotImplementedException("OASE Plausi unterstützt nur PKW.");
        }
    }

    /// <summary>
    /// Car checker for the OASE path. It adds fixed defaults and OASE-specific rules around the
    /// general car checks of PlausiPKW.
    /// </summary>
    class PlausiPKWOASE : PlausiPKW
    {
        public PlausiPKWOASE(IBiPROZugriffProduktKFZ produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
        }

        /// <summary>
        /// The order matters. Defaults and derived values such as age class, tariff variant,
        /// payment method, vehicle type, usage, special equipment and deductibles are written
        /// first, so they are in place when base.ValidiereFahrzeug runs. The OASE type-class and
        /// power checks run after the base checks.
        /// </summary>
        public override void ValidiereFahrzeug()
        {
            ErgänzeFahrzeug();
            ErgänzeTarifvariante();
            SetTarifjahr();
            ErgänzeZahlweg();
            ErgänzeFahrzeugart();
            ErgänzeFahrzeugverwendung();
            ErgänzeSonderausstattung();
            ValidiereDeckungsart();
            PrüfeDeckungsartUndErgänzeSelbstbeteiligung();
            base.ValidiereFahrzeug();
            ValidiereTypklassenOASE();
            ErgänzeUndValidiereLeistungOASE();
        }

        /// <summary>
        /// Replaces the inherited payment-method check with one that always succeeds.
        /// ErgänzeZahlweg has already forced direct debit.
        /// </summary>
        protected override bool ValidiereZahlweg()
        {
            return true;
        }

        /// <summary>
        /// Each missing date adds its own message. Age class, risk code and further vehicle type
        /// are written only when both dates are present.
        /// </summary>
        private void ErgänzeFahrzeug()
        {
            System.DateTime? erstzulassung = PkwZugriff.GetErstzulassung();
            System.DateTime? ersteZulassungAufDenVNOderHalter = PkwZugriff.GetErsteZulassungAufDenVNOderHalter();

            if (!ersteZulassungAufDenVNOderHalter.HasValue) FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASEErstenZulassAufDenVnOderHalterNichtAngegeben);
            if (!erstzulassung.HasValue) FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASEErsteZulassungFehlerhaft);

            if (ersteZulassungAufDenVNOderHalter.HasValue && erstzulassung.HasValue)
            {
                // Example: the first registration on the policyholder or keeper is 2015-01-01 and
                // the vehicle's first registration is 2016-01-01. The earlier date adds a message,
                // and no age class is computed. The risk code and further vehicle type are still
                // written.
                if (ersteZulassungAufDenVNOderHalter.Value < erstzulassung.Value)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASEErstZulassungAufVnOderHalterDatumKleinerAlsErstzulassungFahrzeug);
                }
                else
                {
                    PkwZugriff.Altersklasse = BiPROEnumModell.Allgemein.AltersklasseHelper.GetAltersklasse("112", ersteZulassungAufDenVNOderHalter.Value, erstzulassung.Value);
                }
                PkwZugriff.Wagniskennziffer = "112";
                PkwZugriff.WeitereFahrzeugart = BT_ST_WeitereFahrzeugart.Pkw_PKW;
            }
        }

        /// <summary>
        /// Tariff variant, payment method, vehicle type, usage and special-equipment sum are set
        /// unconditionally. Any value supplied in the input is overwritten.
        /// </summary>
        private void ErgänzeTarifvariante()
        {
            ProduktZugriff.SetTarifVariante(BT_EnumVarianteErweitert.Grundtarif_0);
        }

        private void ErgänzeTarifjahr()
        {
            var tarifGeneration = ProduktZugriff.GetTarifgeneration();
            if (tarifGeneration.HasValue)
            {
                System.DateTime tarifgenerationAchtern = new System.DateTime(2016, 04, 15);
                if (tarifGeneration.Value.CompareTo(tarifgenerationAchtern) >= 0)
                {
                    ProduktZugriff.SetTarifJahr(201604);
                }
                else if (tarifGeneration.Value.CompareTo(tarifgenerationAchtern.AddYears(-1)) >= 0)
                {
                    ProduktZugriff.SetTarifJahr(201504);
                }
            }
        }

        private void ErgänzeZahlweg()
        {
            ProduktZugriff.SetZahlweg(BT_ST_Zahlungsart.Lastschrift_1);
        }

        private void ErgänzeFahrzeugart()
        {
            PkwZugriff.Fahrzeugart = BT_ST_Fahrzeugart.Personenkraftwagen_2;
        }

        private void ErgänzeFahrzeugverwendung()
        {
            PkwZugriff.SetFahrzeugverwendung(BT_ST_Fahrzeugverwendung.PersonenverkehrErlaubnispflichtig);
        }

        /// <summary>
        /// Stops at the first failed rule, so at most one message comes from this method. A missing
        /// first registration returns false without adding a message here.
        /// </summary>
        internal bool ValidiereDeckungsart()
        {
            var versicherungsbeginn = ProduktZugriff.GetVersicherungsBeginn();
            if (!versicherungsbeginn.HasValue)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASEVersicherungsbeginnFehlerhaft);
                return false;
            }

            System.DateTime vB = versicherungsbeginn.Value;
            System.DateTime? erstzulassungAngabe = KFZProduktZugriff.FahrzeugZugriff.GetErstzulassung();
            if (!erstzulassungAngabe.HasValue)
            {
                return false;
            }
            System.DateTime erstzulassung = erstzulassungAngabe.Value;

            // Example: insurance start 2020-03-01 gives a seven-year limit of 2013-03-01. A first
            // registration on or before that date counts as at least seven years old, and the
            // presence of a KV elementary product then fails the check.
            if (erstzulassung <= vB.AddYears(-7))
            {
                //DE/EW-Vertrag darf nicht kürzer als 7 Jahre sein
                if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASEDEEWVertragDarfNichtKuerzerAls7JahreSein);
                    return false;
                }
            }
            // With the same start date, the ten-year limit is 2010-03-01. Because the seven-year
            // rule returns first, a vehicle older than ten years that has both KV and KT reports
            // only the seven-year message.
            if (erstzulassung <= vB.AddYears(-10))
            {
                //Die Deckungsart TK darf nicht gewählt werden, wenn das Fahrzeug zum Versicherungsbeginn vor mehr als 10 Jahren erstmals zugelassen wurde.
                if (KFZProduktZugriff.ElementarproduktKfzKTZugriff != null)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASEDeckungsartTKNichtAZulaessig);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// For each kasko part present, the deductible is derived from the coverage type. A missing
        /// deductible is filled in with the derived value. An existing deductible that differs is
        /// reported with both values.
        /// </summary>
        private void PrüfeDeckungsartUndErgänzeSelbstbeteiligung()
        {
            if (KFZProduktZugriff.ElementarproduktKfzKTZugriff != null)
            {
                var deckungsartKT = KFZProduktZugriff.ElementarproduktKfzKTZugriff.GetDeckungsart();
                if (!deckungsartKT.HasValue)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileDeckungsartKasko);
                    // A missing or unknown KT coverage type returns from the whole method. The KV
                    // block below is then not checked in this call.
                    return;
                }
                BT_ST_DeckungsartKT dKT = deckungsartKT.Value;
                var selbstbeteiligungTK = BiPROEnumModell.Kraftfahrt.SelbstbeteiligungHelper.GetSelbstbeteiligung(dKT);
                if (selbstbeteiligungTK == null)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileUnbekannteDeckungsartKasko, dKT);
                    return;
                }
                var selbstbeteiligungelem = KFZProduktZugriff.ElementarproduktKfzKTZugriff.GetSelbstbeteiligungTK();
                if (selbstbeteiligungelem == null)
                {
                    KFZProduktZugriff.ElementarproduktKfzKTZugriff.SetSelbstbeteiligungTK(selbstbeteiligungTK);
                }
                else if (selbstbeteiligungelem != selbstbeteiligungTK)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiKaskodeckung, selbstbeteiligungelem, dKT);
                }
            }
            // Unlike the KT block, the KV block ends with if/else instead of early returns. Its
            // messages do not prevent anything else from running.
            if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null)
            {
                var deckungsart = KFZProduktZugriff.ElementarproduktKfzKVZugriff.GetDeckungsart();
                if (!deckungsart.HasValue)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileDeckungsartVollkasko);
                }
                else
                {
                    var dKV = deckungsart.Value;
                    var selbstbeteiligungKV = BiPROEnumModell.Kraftfahrt.SelbstbeteiligungHelper.GetSelbstbeteiligung(dKV);
                    if (selbstbeteiligungKV == null)
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileUnbekannteDeckungsartVollkasko, dKV);
                    }
                    else
                    {
                        var selbstbeteiligungelem = KFZProduktZugriff.ElementarproduktKfzKVZugriff.GetSelbstbeteiligungVK();
                        if (selbstbeteiligungelem == null)
                        {
                            KFZProduktZugriff.ElementarproduktKfzKVZugriff.SetSelbstbeteiligungVK(selbstbeteiligungKV);
                        }
                        else if (selbstbeteiligungelem != selbstbeteiligungKV)
                        {
                            FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileInkonsistenteSelbstbeteiligungBeiVollkasko, selbstbeteiligungelem, dKV);
                        }
                    }
                }
            }
        }

        private void ErgänzeSonderausstattung()
        {
            PkwZugriff.SetSummeDerZuschlagspflichtigenSonderausstattung(0);
        }

        private void ErgänzeWertgutachten()
        {
            KFZProduktZugriff.SetWertGutachtenAbschlagInProzent(0.0m);
        }

        /// <summary>
        /// A missing KT product counts as type class 0 and adds no message. Type class 31 adds only
        /// the first message, while 32 or higher adds both.
        /// </summary>
        private void ValidiereTypklassenOASE()
        {
            if ((KFZProduktZugriff.ElementarproduktKfzKTZugriff?.GetTypklasse() ?? 0) > 30)
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASETKNichtVersicherbarDaFahrzeugTypklasse);
            if ((KFZProduktZugriff.ElementarproduktKfzKTZugriff?.GetTypklasse() ?? 0) > 31)
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASETypklasseUeberschritten);
        }

        /// <summary>
        /// When no kW value is given, it is looked up by HSN and TSN through the data-access object
        /// and written back to the vehicle. If the lookup finds nothing, a message is added and the
        /// power limit is not checked.
        /// </summary>
        private void ErgänzeUndValidiereLeistungOASE()
        {
            var leistungKW = KFZProduktZugriff.FahrzeugZugriff.GetLeistungKW();
            if (!leistungKW.HasValue)
            {
                string sHSN = KFZProduktZugriff.FahrzeugZugriff.GetHSN();
                string sTSN = KFZProduktZugriff.FahrzeugZugriff.GetTSN();
                var bestimmeFahrzeugdaten = businesslogikDao.BestimmeFahrzeugdaten(sHSN, sTSN);
                if (bestimmeFahrzeugdaten == null)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.SHUKRSeMobileLeistungNichtAngegeben);
                    return;
                }
                leistungKW = bestimmeFahrzeugdaten.LeistungKW;
                KFZProduktZugriff.FahrzeugZugriff.SetLeistungKW((int)leistungKW);
            }
            // Example: 200 kW passes and 201 kW adds the no-acceptance message.
            if (leistungKW > 200)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.OASELeistungAeberschrittenKeineAnnahme);
                return;
            }
        }
    }

    /// <summary>
    /// Placeholder checker for trailers. It keeps the vehicle access object but throws as soon as
    /// validation is requested.
    /// </summary>
    class PlausiAnhaenger : IPlausiFahrzeug
    {
        private IBiPROZugriffFahrzeug fahrzeugZugriff;

        public PlausiAnhaenger(IBiPROZugriffFahrzeug fahrzeugZugriff)
        {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public void ValidiereFahrzeug()
        {
            throw new System.NotSupportedException("Plausibilisierung für Anhänger wird nicht unterstützt.");
        }
    }

    /// <summary>
    /// Placeholder checker for buses. Creating it succeeds, but ValidiereFahrzeug always throws.
    /// </summary>
    class PlausiBus : IPlausiFahrzeug
    {
        private IBiPROZugriffFahrzeug fahrzeugZugriff;

        public PlausiBus(IBiPROZugriffFahrzeug fahrzeugZugriff)
        {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public void ValidiereFahrzeug()
        {
            throw new System.NotSupportedException("Plausibilisierung für Busse wird nicht unterstützt.");
        }
    }

    /// <summary>
    /// Placeholder checker for camping vehicles. Creating it succeeds, but ValidiereFahrzeug always
    /// throws.
    /// </summary>
    class PlausiCampingKfz : IPlausiFahrzeug
    {
        private IBiPROZugriffFahrzeug fahrzeugZugriff;

        public PlausiCampingKfz(IBiPROZugriffFahrzeug fahrzeugZugriff)
        {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public void ValidiereFahrzeug()
        {
            throw new System.NotSupportedException("Plausibilisierung für Camping-Kfz wird nicht unterstützt.");
        }
    }

    /// <summary>
    /// Base factory that maps the vehicle access object's interface type to a checker. The checks
    /// run in order and the first matching interface wins.
    /// </summary>
    public class PlausiFahrzeugFabrik
    {
        public virtual IPlausiFahrzeug createPlausiFahrzeug(IBiPROZugriffProduktKFZ produktZugriff, IBusinesslogikDao businesslogikDao, BT_List<IBT_Meldung> meldungsListe)
        {
            IBiPROZugriffFahrzeug fahrzeugZugriff = produktZugriff.FahrzeugZugriff;
            if (fahrzeugZugriff is IBiPROZugriffAnhaenger)
            {
                return new PlausiAnhaenger(fahrzeugZugriff);
            }
            if (fahrzeugZugriff is IBiPROZugriffBus)
            {
                return new PlausiBus(fahrzeugZugriff);
            }
            if (fahrzeugZugriff is IBiPROZugriffCampingKfz)
            {
                return new PlausiCampingKfz(fahrzeugZugriff);
            }
            if (fahrzeugZugriff is IBiPROZugriffKradTrikeQuad)
            {
                return new PlausiKradTrikeQuad(fahrzeugZugriff);
            }
            if (fahrzeugZugriff is IBiPROZugriffLKWLeicht)
            {
                return new PlausiLKWLeicht(fahrzeugZugriff);
            }
            if (fahrzeugZugriff is IBiPROZugriffLKWSchwer)
            {
                return new PlausiLKWSchwer(fahrzeugZugriff);
            }
            // Only the car checker receives the product, the message list and the data-access
            // object. The other vehicle checkers get just the vehicle access object.
            if (fahrzeugZugriff is IBiPROZugriffPKW)
            {
                var createPlausiFahrzeug = new PlausiPKW(produktZugriff, meldungsListe);
                createPlausiFahrzeug.businesslogikDao = businesslogikDao;
                return createPlausiFahrzeug;
            }
            if (fahrzeugZugriff is IBiPROZugriffZugmaschine)
            {
                return new PlausiZugmaschine(fahrzeugZugriff);
            }
            // A vehicle access object that matches none of the listed interfaces ends in
            // NotImplementedException instead of a null checker.
            throw new System.NotImplementedException("Fahrzeug Zugriff wird nicht unterstützt.");
        }
    }
}
