using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    /// <summary>
    /// Methoden die speziell für die Oase sind
    /// </summary>
    public class BiPROZugriffKfzVersicherungOase : IBiPROZugriffKfzVersicherungOase
    {
        #region Properties

        public BT_KfzVersicherung KfzVersicherung { get; }

        #endregion Properties

        public BiPROZugriffKfzVersicherungOase(BT_KfzVersicherung kfzVersicherung)
        {
            KfzVersicherung = kfzVersicherung;
        }

        /// <summary>
        /// The second argument is accepted but not stored, so both constructors leave the object in
        /// the same state.
        /// </summary>
        public BiPROZugriffKfzVersicherungOase(BT_KfzVersicherung kfzVersicherung, Interfaces.IBiPROZugriffAntrag antragsZugriff)
        {
            KfzVersicherung = kfzVersicherung;
        }

        /// <summary>
        /// Holt die Beitraege
        /// </summary>
        /// <returns>Liste der Beiträge die zurück gegeben wird</returns>
        public BT_List<BT_Beitrag> GetBeitraege()
        {
            // Returns the list held by the insurance itself, so changes made by the caller show up
            // in the insurance.
            return KfzVersicherung.Beitrag;
        }
    }
}
