/*
 * Checks an FA-tablet invalidity-protection accident offer and writes each failed check as a
 * message into the list shared with the base classes. ValidiereUnfall runs a fixed sequence: the
 * supplementing step first, then the general checks on term, line of business, tax, tariff date
 * and year and surcharges, then the age check and the per-benefit sum checks. No check stops the
 * sequence, so one call can add several messages.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Unfall.FATablet
{
    internal class PlausiInvaliditätsschutzUnfallFA : PlausiUnfallFA, IUnfallPlausiFabrik
    {
        public PlausiInvaliditätsschutzUnfallFA(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
        }

        public void ValidiereUnfall()
        {
            ErgänzeBeitragUndSteuerelement();
            ValidiereLaufzeitJahre();
            ValidiereSparte();
            ValidiereSteuersatz();
            ValidiereTarifdatum();
            ValidiereTarifjahr();
            ValidiereSonderZuAbschlag();
            ValidiereAlter();
            ValidiereInvaliditätsleistung();
            ValidiereTodesfallleistung();
            ValidiereÜbergangsleistung();
            ValidiereUnfallTagegeld();
            ValidiereKrankenhaustagegeld();
            ValidiereKosmetischeOperationen();
            ValidiereAktivSchadenhilfe();
            ValidiereKinderInvaliditätsschutzBeiKrankheit();
            ValidiereRehaPlus();
            ValidiereSofortServiceUnfall();
            ValidiereFamilienSchutzbrief();
            ValidiereKomplettSchutz();
        }

        /// <summary>
        /// Age only has to be present and not negative; unlike the two pension variants, there is
        /// no upper bound here.
        /// </summary>
        private void ValidiereAlter()
        {
            int? AlterVSPerson = UnfallProduktZugriff.GetAlterDerVersichertenPerson();
            if (AlterVSPerson == null || AlterVSPerson < 0)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerAlterFehlt);
            }
        }

        /// <summary>
        /// The sum is checked only when the benefit exists. A present benefit with a null or zero
        /// sum gives the missing-sum message, so 0.00 fails and 0.01 passes.
        /// </summary>
        private void ValidiereInvaliditätsleistung()
        {
            if (UnfallProduktZugriff.ExistiertInvaliditätsleistung())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetInvaliditätsleistungVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerInvaliditätsleistungVersicherungssummeFehlt);
                }
            }
        }
    }
}
