/*
 * Checks an FA-tablet pension accident offer for insured persons that the FA factory routes here
 * because their age is above 79. It runs the same order of steps as the other FA plausibilities,
 * with the age check and the pension-sum check defined locally. Messages accumulate in the shared
 * list and no step stops the run.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Unfall.FATablet
{
    internal class PlausiRente80PlusUnfallFA : PlausiUnfallFA, IUnfallPlausiFabrik
    {
        public PlausiRente80PlusUnfallFA(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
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
        /// A missing age and any age below 80 both give the missing-age message, so 79 fails and 80
        /// passes.
        /// </summary>
        private void ValidiereAlter()
        {
            int? AlterVSPerson = UnfallProduktZugriff.GetAlterDerVersichertenPerson();

            if (AlterVSPerson == null || AlterVSPerson < 80)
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
