/*
 * Plausibility checks for the FahrerPlus car product. ValidiereFahrzeug first fixes the tariff
 * year on the product access, then checks tariff generation, insurance start, the keeper's birth
 * date and the group of drivers. Each failed check adds a message to the shared message list. A
 * failed check doesn't stop the later ones, so one run collects every message. The start date
 * found by the start check is handed on to the driver check.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Kraftfahrt;
using System;
using System.Linq;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.FahrerPlus
{
    /// <summary>
    /// Plausiprüfung Fahrerplus
    /// </summary>
    class PlausiPKWFahrerPlus : PlausiPKW
    {
        public PlausiPKWFahrerPlus(IBiPROZugriffProduktKFZ produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
        }

        public override void ValidiereFahrzeug()
        {
            // The tariff year is fixed for every call, whatever the input, and is set before any
            // check reads the product.
            ProduktZugriff.SetTarifJahr(201304);

            ValidiereTarifgeneration();
            DateTime? beginn = ValidiereVersicherungsBeginn();
            ValidiereGeburtsdatum();
            ValidiereFahrzeugNutzer(beginn);
        }

        public override DateTime? ValidiereVersicherungsBeginn()
        {
            DateTime? beginn = ProduktZugriff.GetVersicherungsBeginn();

            // A missing start yields a message and null, and null is what is passed on to
            // ValidiereFahrzeugNutzer.
            if (beginn == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VersicherungsbeginnIstNichtGesetzt);
                return null;
            }
            else if (beginn < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
            {
                // The lower bound is today's midnight, so any time today still passes while
                // yesterday fails.
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VersicherungsbeginnIstNichtHeute);
                return null;
            }
            else if (beginn > DateTime.Now.AddDays(21))
            {
                // The upper bound is the current time plus 21 days, time of day included: at 10:00
                // now, a start 21 days ahead at 00:00 passes but one at 11:00 fails.
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VersicherungsbeginnTarifgenerationIsteSpäterAlsDreiWochenInDerZukunft);
                return null;
            }
            return beginn;
        }

        private void ValidiereGeburtsdatum()
        {
            // A missing person with the id "Halter" and a missing birth date both end in the same
            // not-filled message.
            DateTime? geburtsdatum = KFZProduktZugriff.TaaZugriff.GetPersonMitId("Halter")?.Geburtsdatum_DateTime;
            if (geburtsdatum == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.HalterDatumIstNichtflllt);
            }
            else if (geburtsdatum > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0))
            {
                // Only dates after today's midnight count as future, so a birth date of today at
                // 00:00 passes.
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.HalterAlterKannNichtInDerZukunftLiegen);
            }
        }

        protected bool ValidiereFahrzeugNutzer(DateTime? beginn)
        {
            // Casting to the nullable type makes an empty list give null instead of the enum's
            // default value, so a missing group of drivers is reported rather than treated as a
            // real value.
            BT_ST_Nutzerkreis? nutzerKreis = KFZProduktZugriff.FahrzeugZugriff.GetNutzerkreis().Cast<BT_ST_Nutzerkreis?>().FirstOrDefault();
            if (nutzerKreis == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NutzerkreisIstNichtGesetzt);
                return false;
            }
            switch (nutzerKreis)
            {
                case BT_ST_Nutzerkreis.NurEigenerNutzer:
                    // Only NurEigenerNutzer has an age rule; every other group of drivers passes.
                    // The helper returns true when the age is out of range, hence the negation.
                    return !NutzerNichtZwischen17Und81(beginn);
            }
            return true;
        }

        private bool NutzerNichtZwischen17Und81(DateTime? beginn)
        {
            // A missing youngest age counts as 0 and is reported as under 17. Ages from 17 to 80
            // pass: 16 fails, 17 passes.
            if ((KFZProduktZugriff.FahrzeugZugriff.GetAlterJüngsterNutzer() ?? 0) < 17)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NutzerIstUnter17Jahre);
                return true;
            }
            else if ((KFZProduktZugriff.FahrzeugZugriff.GetAlterJüngsterNutzer() ?? 100) >= 81)
            {
                // 80 still passes; 81 and above fail.
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NutzerIstÜber80Jahre);
                return true;
            }

            return false;

        }
    }
}
