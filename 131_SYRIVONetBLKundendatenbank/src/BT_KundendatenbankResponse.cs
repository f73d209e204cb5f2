/*
 * Carries a Datensatz string together with a BT_Antrag, as two settable properties that are null
 * until assigned.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.Kundendatenbank
{
    public class BT_KundendatenbankResponse
    {
        public string Datensatz { get; set; }
        public BT_Antrag Geschaeftsvorgang { get; set; }
    }
}
