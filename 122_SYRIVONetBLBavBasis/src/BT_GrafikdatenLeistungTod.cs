/*
 * Plain settable data with no logic for a death-benefit chart: capital-display flags, the previous
 * death benefit, start and end years, and the widow's age and sex.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.BL.BavBasis
{
    public class BT_GrafikdatenLeistungTod
        {
        public bool ZusageAlsKapital
        { get; set; }

        public bool DarstellungAlsKapital
        { get; set; }

        public bool AlteTodLeistungAlsKapital
        { get; set; }

        public bool NeueTodLeistungAlsKapital
        { get; set; }

        public decimal AlteLeistungTod
        { get; set; }

        public int BeginnJahr
        { get; set; }

        public int EndeJahr
        { get; set; }

        public int AlterWitwe
        { get; set; }

        /// <summary>
        /// Nullable, so the widow's sex stays null until a caller sets it.
        /// </summary>
        public BT_ST_Geschlecht? GeschlechtWitwe
        { get; set; }
        }

    }
