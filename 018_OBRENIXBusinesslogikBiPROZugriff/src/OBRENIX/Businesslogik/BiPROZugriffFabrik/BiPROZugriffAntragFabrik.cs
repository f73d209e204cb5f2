using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
namespace OBRENIX.Businesslogik.BiPROZugriffFabrik
{
    /// <summary>
    /// Fabrik für die Erzeugung von BiPROZugriffen auf den Antrag
    /// </summary>
    public class BiPROZugriffAntragFabrik
    {

        /// <summary>
        /// Always builds a new access object on the given application without any null check.
        /// </summary>
        public static IBiPROZugriffAntrag ErzeugeAntragsZugriff(BT_Antrag antrag)
        {
            return new BiPROZugriffAntrag(antrag);
        }
    }
}
