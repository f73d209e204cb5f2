/*
 * Runs the plausibility checks for Sach products on the FA path. PlausiSachFabrikFA picks a
 * checker by the runtime type of the product access: Hausrat or Wohngebäude-Glas. Each checker's
 * ValidiereSach then runs a fixed sequence, with fill-in steps first and checks after. Fill-in
 * steps such as ErgänzeTarifJahr write values back into the product access before the checks read
 * them. The checks shown never return early on a finding; each problem goes as a message ID into
 * the meldungsListe handed in at construction, so one run can report many problems.
 */
using System;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;

namespace OBRENIX.Businesslogik.Plausi.Sach.FATablet
{
    internal class PlausiSachFabrikFA
    {
        /// <summary>
        /// Tests the interfaces in order, so an access that implements both IBiPROZugriffHausrat
        /// and IBiPROZugriffWohngebäudeGlas gets the Hausrat checker. Every other access, including
        /// null (both is-tests fail), ends in NotImplementedException.
        /// </summary>
        internal ISachPlausiFabrik createPlausi(IBiPROZugriffSach produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            if (produktZugriff is IBiPROZugriffHausrat)
            {
                return new PlausiHausratSachFA((IBiPROZugriffHausrat) produktZugriff, meldungsListe);
            }
            else if (produktZugriff is IBiPROZugriffWohngebäudeGlas)
            {
                return new PlausiHaushaltGlasSachFA((IBiPROZugriffWohngebäudeGlas) produktZugriff, meldungsListe);
            }

            throw new NotImplementedException("Produkt wird nicht unterstützt.");
        }

      
    }

    /// <summary>
    /// Common base of the two FA checkers. It holds the tarif year fill-in and the tarif date and
    /// year checks. The Sparte rules and the product-specific rules live in the subclasses.
    /// </summary>
    internal abstract class PlausiSachFA : PlausiAllgemeinSach
    {

        public PlausiSachFA(IBiPROZugriffSach produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {

        }

        /// <summary>
        /// Sets the tarif year to 201501 when the insurance begin is on or after 2015-01-01, e.g.
        /// 2015-03-01. A missing begin, or one such as 2014-12-31, leaves the stored year
        /// unchanged, and ValidiereTarifjahr may then still report it. The method is virtual so the
        /// Hausrat checker can supply its own rule.
        /// </summary>
        protected virtual void ErgänzeTarifJahr()
        {

            DateTime? versicherungsBeginn = this.ProduktZugriff.GetVersicherungsBeginn();

            if (versicherungsBeginn != null && versicherungsBeginn >= new DateTime(2015, 1, 1))
            {

                this.ProduktZugriff.SetTarifJahr(201501);

            }
        }

        /// <summary>
        /// Reports FehlerTarifdatumUngültig when the tarif generation date is missing or earlier
        /// than 2015-01-01. The date 2015-01-01 itself passes.
        /// </summary>
        protected void ValidiereTarifdatum()
        {

            DateTime? tarifgeneration = this.SachProduktZugriff.GetTarifgeneration();

            if (tarifgeneration == null || tarifgeneration < new DateTime(2015, 1, 1))
            {

                base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifdatumUngültig);
            }
        }

        /// <summary>
        /// A missing year is reported. Otherwise, whenever the system clock (DateTime.Now) is on or
        /// after 2015-01-01, any year other than 201501 is reported: 201501 passes and 201701
        /// fails. Both branches add the same message ID. The outcome depends on the clock, not only
        /// on the product data.
        /// </summary>
        protected void ValidiereTarifjahr()
        {

            int? tarifjahr = this.SachProduktZugriff.GetTarifJahr();

            if (tarifjahr == null)
            {
                base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifjahrUngültig);
            }
            else if (DateTime.Now >= new DateTime(2015, 1, 1) && tarifjahr != 201501 || tarifjahr == null)
            {

                base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifjahrUngültig);
            }

        }
    }

    /// <summary>
    /// Checker for the glass product. It requires Sparte Glasversicherung_110, a valid glass risk
    /// type and at least one of two glazing coverages, in addition to the shared tarif checks.
    /// </summary>
    internal class PlausiHaushaltGlasSachFA : PlausiSachFA, ISachPlausiFabrik
    {

        /// <summary>
        /// The same object the constructor passes to the base classes, kept under its glass
        /// interface so that GetGlasrisikoArtID can be called without a cast.
        /// </summary>
        protected IBiPROZugriffWohngebäudeGlas HaushaltGlasProduktZugriff { get; }

        public PlausiHaushaltGlasSachFA(IBiPROZugriffWohngebäudeGlas produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
            this.HaushaltGlasProduktZugriff = produktZugriff;
        }

        /// <summary>
        /// The fill-in steps come first, so ValidiereTarifjahr reads the year only after
        /// ErgänzeTarifJahr has had the chance to set it. No step here looks at earlier findings,
        /// so one call can add several messages.
        /// </summary>
        public void ValidiereSach()
        {

            base.ErgänzeBeitragUndSteuerelement();
            base.ErgänzeTarifJahr();
            base.ValidiereLaufzeitJahre();
            this.ValidiereSparte();
            base.ValidiereSteuersatz();
            this.ValidiereTarifdatum();
            this.ValidiereTarifjahr();
            base.ValidiereSonderZuAbschlag();
            this.ValidiereGlasrisiko();
        }

        /// <summary>
        /// Any Sparte other than Glasversicherung_110 adds FehlerSparteFehlt, and so does a missing
        /// one.
        /// </summary>
        protected void ValidiereSparte()
        {

            BT_ST_Sparte? sparte = this.ProduktZugriff.GetSparte();

            if (sparte != BT_ST_Sparte.Glasversicherung_110 || sparte == null)
            {

                this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSparteFehlt);


            }

        }

        /// <summary>
        /// A missing risk type stops here with FehlerGlasrisikoFehlt. An invalid type (anything but
        /// WohnglasKnapp_0 or GewerblichesRisiko_2) is reported, but the coverage check still runs,
        /// so this method can add two messages at once.
        /// </summary>
        private void ValidiereGlasrisiko()
        {

            BT_ST_Glasrisiko? glasrisikoArt = this.HaushaltGlasProduktZugriff.GetGlasrisikoArtID();

            if (glasrisikoArt == null)
            {

                base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerGlasrisikoFehlt);


            }
            else
            {
                if (glasrisikoArt != BT_ST_Glasrisiko.WohnglasKnapp_0 && glasrisikoArt != BT_ST_Glasrisiko.GewerblichesRisiko_2)
                {

                    base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerGlasrisikoUngueltig);

                }

                bool mobiliarverglasung = this.ProduktZugriff
                    .IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Mobiliarverglasung_1102);

                bool mobiliarUndGebärdüeverglasung = this.ProduktZugriff
                    .IstDeckungMitArtIdVorhanden(
                        BT_EnumDeckungBasis.MobiliarUndGebaeudeverglasung_1104);

                // Passes if either coverage exists. The message is added only when both 1102 and
                // 1104 are absent.
                if (mobiliarverglasung == false && mobiliarUndGebärdüeverglasung == false)
                {

                    base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerMobiliarverglasungUndMobiliarUndGebaeudeverglasungFehlt);

                }
            }
        }
    }


    /// <summary>
    /// Checker for household contents. Besides the shared tarif checks, it requires Sparte
    /// VerbundeneHausrat_130 and a sum insured. For each optional coverage that is present, it
    /// checks the related zone or sum values.
    /// </summary>
    internal class PlausiHausratSachFA : PlausiSachFA, ISachPlausiFabrik
    {

        protected IBiPROZugriffHausrat HausratProduktZugriff { get; }

        public PlausiHausratSachFA(IBiPROZugriffHausrat produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
            this.HausratProduktZugriff = produktZugriff;
        }

        /// <summary>
        /// this.ErgänzeTarifJahr resolves to the override below. The sum check follows the tarif
        /// checks, and the coverage checks run last. Each check adds its own messages without
        /// regard to the others' findings.
        /// </summary>
        public void ValidiereSach()
        {

            base.ErgänzeBeitragUndSteuerelement();
            this.ErgänzeTarifJahr();
            base.ValidiereLaufzeitJahre();
            this.ValidiereSparte();
            base.ValidiereSteuersatz();
            this.ValidiereTarifdatum();
            this.ValidiereTarifjahr();
            this.ValidiereVersicherungssumme();
            base.ValidiereSonderZuAbschlag();
            this.ValidiereBasisSchutz();
            this.ValidiereKomplettSchutz();
            this.ValidiereFahrradSchutz();
            this.ValidiereRückstauSchutz();
            this.ValidiereÜberspannungsSchutz();
        }

        /// <summary>
        /// Sets 201501 for a begin on or after 2015-01-01, e.g. 2015-03-01. A missing begin, or one
        /// before that date, leaves the stored year as it was.
        /// </summary>
        protected override void ErgänzeTarifJahr()
        {

            DateTime? versicherungsBeginn = this.ProduktZugriff.GetVersicherungsBeginn();

            if (versicherungsBeginn != null)
            {

                if (versicherungsBeginn >= new DateTime(2015, 1, 1))
                {

                    this.ProduktZugriff.SetTarifJahr(201501);
                }
                else if (versicherungsBeginn >= new DateTime(2017, 1, 1))
                {

                    this.ProduktZugriff.SetTarifJahr(201701);
                }
            }
        }

        /// <summary>
        /// Any Sparte other than VerbundeneHausrat_130, including a missing one, adds
        /// FehlerSparteFehlt.
        /// </summary>
        private void ValidiereSparte()
        {

            BT_ST_Sparte? sparte = this.ProduktZugriff.GetSparte();

            if (sparte != BT_ST_Sparte.VerbundeneHausrat_130 || sparte == null)
            {

                this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSparteFehlt);


            }

        }

        /// <summary>
        /// Works in two levels. With no sum at all, FehlerVersicherungssummeFehlt is added and the
        /// value is never read. With a sum whose value is missing or exactly 0,
        /// FehlerVersicherungssummeWertFehlt is added instead.
        /// </summary>
        private void ValidiereVersicherungssumme()
        {
            bool existiertVersicherungssumme = this.HausratProduktZugriff.ExistiertVersicherungssumme();

            if (existiertVersicherungssumme == false)
            {

                base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerVersicherungssummeFehlt);


            }
            else
            {

                decimal? versicherungsSumme = this.HausratProduktZugriff.GetVersicherungssumme();

                if (versicherungsSumme == null || versicherungsSumme == 0)
                {

                    base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerVersicherungssummeWertFehlt);
                }
                
            }
        }

        /// <summary>
        /// Checks only when the BasisSchutz coverage exists, and treats a null existence flag the
        /// same as false. The zone value passes only if it equals 1, 4-2, 4-1 or 4, that is 1, 2, 3
        /// or 4. A value such as 2.5 or 0 fails with FehlerBasisSchutzGefahrenzoneWertUngueltig.
        /// </summary>
        private void ValidiereBasisSchutz()
        {

            int basisschutzGefahrenzonenWertMin = 1;
            int basisschutzGefahrenzonenWertMax = 4;

            bool hatBasisschutzDeckung = this.ProduktZugriff.IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.BasisSchutz);

            if (hatBasisschutzDeckung)
            {

                bool? existiertBasisSchutzGefahrenzone = this.HausratProduktZugriff.ExistiertBasisSchutzGefahrenzone();

                if (existiertBasisSchutzGefahrenzone == null || existiertBasisSchutzGefahrenzone == false)
                {

                    base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBasisSchutzGefahrenzoneFehlt);
                }
                else
                {

                    decimal? basisSchutzGefahrenzone = this.HausratProduktZugriff
                        .GetBasisSchutzGefahrenzoneWert();

                    if (basisSchutzGefahrenzone == null)
                    {

                        base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBasisSchutzGefahrenzoneWertFehlt);

                    }
                    else if (basisSchutzGefahrenzone != basisschutzGefahrenzonenWertMin 
                        && basisSchutzGefahrenzone != basisschutzGefahrenzonenWertMax - 2 
                        && basisSchutzGefahrenzone != basisschutzGefahrenzonenWertMax - 1 
                        && basisSchutzGefahrenzone != basisschutzGefahrenzonenWertMax)
                    {

                        base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBasisSchutzGefahrenzoneWertUngueltig);

                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ValidiereBasisSchutz, but for coverage KomplettSchutz_1317
        /// with its own zone getter and message IDs. Again, only the whole numbers 1 to 4 are
        /// accepted as the zone value.
        /// </summary>
        private void ValidiereKomplettSchutz()
        {

            int basisschutzGefahrenzonenWertMin = 1;
            int basisschutzGefahrenzonenWertMax = 4;

            bool hatBasisschutzDeckung = this.ProduktZugriff.IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.KomplettSchutz_1317);

            if (hatBasisschutzDeckung)
            {

                bool? existiertKomplettSchutzGefahrenzone = this.HausratProduktZugriff.ExistiertKomplettSchutzGefahrenzone();

                if (existiertKomplettSchutzGefahrenzone == null || existiertKomplettSchutzGefahrenzone == false)
                {

                    base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerKomplettSchutzGefahrenzoneFehlt);
                }
                else
                {

                    decimal? komplettSchutzGefahrenzone = this.HausratProduktZugriff
                        .GetKomplettSchutzGefahrenzoneWert();

                    if (komplettSchutzGefahrenzone == null)
                    {

                        base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerKomplettSchutzGefahrenzoneWertFehlt);

                    }
                    else if (komplettSchutzGefahrenzone != basisschutzGefahrenzonenWertMin 
                        && komplettSchutzGefahrenzone != basisschutzGefahrenzonenWertMax - 2 
                        && komplettSchutzGefahrenzone != basisschutzGefahrenzonenWertMax - 1 
                        && komplettSchutzGefahrenzone != basisschutzGefahrenzonenWertMax)
                    {

                        base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerKomplettSchutzGefahrenzoneWertUngueltig);

                    }
                }
            }
        }

        /// <summary>
        /// Skips the whole check unless coverage HausratFahrraddiebstahl_1302 exists and the bike
        /// count is set and non-zero. With the coverage but a count of 0, nothing is reported. A
        /// missing sum reuses the general FehlerVersicherungssummeFehlt ID.
        /// </summary>
        private void ValidiereFahrradSchutz()
        {

            decimal? anzahlFahrraeder = this.HausratProduktZugriff.GetAnzahlDerVersichertenFahrräder();

            bool hatFahrradschutzDeckung = this.ProduktZugriff.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302);

            const int ErlaubteAnzahlFahrraederMin = 1;
            const int ErlaubteAnzahlFahrraederMax = 9;

            if (hatFahrradschutzDeckung == true && anzahlFahrraeder != null &&
                anzahlFahrraeder != 0.0m)
            {

                bool? hatVersicherungssummeMitFahrrädern = this.HausratProduktZugriff
                    .ExistiertFahrradSchutzVersicherungssumme();

                if (hatVersicherungssummeMitFahrrädern == null || hatVersicherungssummeMitFahrrädern == false)
                {

                    base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerVersicherungssummeFehlt);
                }
                else
                {

                    // A missing unit and a unit other than WaehrungGemWaehrungsschluessel_20 give
                    // different messages. Neither stops the value check below, so unit and value
                    // findings can both be added.
                    BT_ST_Werteinheit? fahrraderWerteinheit =
                        this.HausratProduktZugriff.GetFahrradSchutzVersicherungssummeWerteinheit();

                    if (fahrraderWerteinheit == null)
                    {

                        base.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWerteinheitFehlt);

                    }
                    else if (fahrraderWerteinheit != BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                    {
                        
                        this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWerteinheitUngueltig);

                    }

                    // The sum value must lie within 1 to 9 inclusive, compared as decimals. For
                    // example, 9 passes, while 9.5 and 0.5 fail with
                    // FehlerFahrradSchutzVersicherungssummeWertUngueltig.
                    decimal? fahrradSchutzFahrraeder = this.HausratProduktZugriff
                        .GetFahrradSchutzVersicherungssummeWert();

                    if (fahrradSchutzFahrraeder == null)
                    {

                        this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWertFehlt);

                    }
                    else if (fahrradSchutzFahrraeder < ErlaubteAnzahlFahrraederMin
                             || fahrradSchutzFahrraeder > ErlaubteAnzahlFahrraederMax)
                    {

                        this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerFahrradSchutzVersicherungssummeWertUngueltig);

                    }
                }
            }
        }

        /// <summary>
        /// Checks only with Elementar_1201 coverage. In that case a missing or false backflow flag
        /// adds FehlerRückstauSchutzGefahrFehlt; without the coverage, nothing is checked.
        /// </summary>
        private void ValidiereRückstauSchutz()
        {

            bool hatElementarDeckung = this.ProduktZugriff.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Elementar_1201);

            if (hatElementarDeckung)
            {

                bool? existiertRückstauSchutzGefahr = this.HausratProduktZugriff.ExistiertRückstauSchutzGefahr();

                if (existiertRückstauSchutzGefahr == null 
                    || existiertRückstauSchutzGefahr == false)
                {

                    this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerRückstauSchutzGefahrFehlt);

                }
            }

        }

        /// <summary>
        /// Checks only with coverage HausratUeberspannungsschaeden_1306. Unlike the zone checks
        /// above, the value must equal one of the two bounds exactly, 5 or 10. A value in between,
        /// such as 7, is reported as invalid, and a missing value is reported under its own ID.
        /// </summary>
        private void ValidiereÜberspannungsSchutz()
        {

            int überspannungsSchutzGefahrenzonenWertMin = 5;
            int überspannungsSchutzGefahrenzonenWertMax = 10;

            bool hatÜberspannungsSchutzDeckung = this.ProduktZugriff.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306);

            if (hatÜberspannungsSchutzDeckung)
            {

                bool? existiertÜberspannungsSchutzVersicherungssumme = this.HausratProduktZugriff
                    .ExistiertÜberspannungsSchutzVersicherungssumme();

                if (existiertÜberspannungsSchutzVersicherungssumme == null || 
                    existiertÜberspannungsSchutzVersicherungssumme == false)
                {

                    this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerÜberspannungsVersicherungssummeFehlt);
                }
                else
                {

                    decimal? überspannungsSchutzÜberspannungsSchutzGefahrenzone = this.HausratProduktZugriff
                        .GetÜberspannungsSchutzVersicherungssummeWert();

                    if (überspannungsSchutzÜberspannungsSchutzGefahrenzone == null)
                    {

                        this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerÜberspannungsVersicherungssummeWertFehlt);

                    }
                    else if (überspannungsSchutzÜberspannungsSchutzGefahrenzone != überspannungsSchutzGefahrenzonenWertMin 
                        && überspannungsSchutzÜberspannungsSchutzGefahrenzone != überspannungsSchutzGefahrenzonenWertMax)
                    {

                        this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerÜberspannungsVersicherungssummeWertUngueltig);

                    }
                }
            }
        }

    }
}
