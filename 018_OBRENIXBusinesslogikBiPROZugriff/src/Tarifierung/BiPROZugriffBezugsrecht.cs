/*
 * Wraps one BT_Bezugsrecht and writes the index-beneficiary and individual-deduction values
 * directly into that object, so every change lands in the wrapped instance itself.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Tarifierung
{
    public class BiPROZugriffBezugsrecht : IBiPROZugriffBezugsrecht
    {
        public BT_Bezugsrecht Bezugsrecht
        {
            get;
        }

        /// <summary>
        /// There is no null check here, so with a null argument each setter later throws
        /// NullReferenceException.
        /// </summary>
        public BiPROZugriffBezugsrecht(BT_Bezugsrecht bezugsrecht)
        {
            Bezugsrecht = bezugsrecht;
        }

        public void SetIndexBerechtigter(BT_ST_Bezugsrecht indexBerechtigter)
        {
            Bezugsrecht.IndexBerechtigter = indexBerechtigter;
        }

        public void SetIndividualabzug(string individualabzug)
        {
            Bezugsrecht.Individualabzug = individualabzug;
        }
    }
}
