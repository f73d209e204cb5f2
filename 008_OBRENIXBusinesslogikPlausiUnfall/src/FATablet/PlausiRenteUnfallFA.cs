/*
 * Checks an FA-tablet pension accident offer for insured persons aged up to 79, the counterpart of
 * the 80-plus class. It runs the same order of steps, with a local age check that has an upper
 * bound and a local pension-sum check. Every failed check adds its message to the shared list, and
 * no step stops the run.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Unfall.FATablet
{
    internal class PlausiRenteUnfallFA : PlausiUnfallFA, IUnfallPlausiFabrik
    {
        public PlausiRenteUnfallFA(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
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
            ValidiereRente();
            ValidiereTodesfallleistung();
            ValidiereKrankenhaustagegeld();
            ValidiereUnfallTagegeld();
            ValidiereKosmetischeOperationen();
            ValidiereÜbergangsleistung();
            ValidiereRehaPlus();
            ValidiereSofortServiceUnfall();
            ValidiereAktivSchadenhilfe();
            ValidiereFamilienSchutzbrief();
            ValidiereKinderInvaliditätsschutzBeiKrankheit();
        }

        /// <summary>
        /// Only ages 0 to 79 inclusive pass: 79 passes, while 80 and -1 fail with the missing-age
        /// message. Together with the 80-plus check, this splits ages at the factory's &gt;79 test.
        /// </summary>
        private void ValidiereAlter()
        {
            int? AlterVSPerson = UnfallProduktZugriff.GetAlterDerVersichertenPerson();

            if (AlterVSPerson == null || AlterVSPerson < 0 || AlterVSPerson > 79)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerAlterFehlt);
            }
        }

        /// <summary>
        /// Checked only when a pension benefit exists; a null or zero sum adds the pension
        /// missing-sum message.
        /// </summary>
        private void ValidiereRente()
        {
            if (UnfallProduktZugriff.ExistiertRente())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetRenteVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerRenteVersicherungssummeFehlt);
                }
            }
        }
    }
}
