/*
 * Specialises IBiPROZugriffTAA for a BT_Angebot. It repeats the inherited add methods for
 * partners, sales products and objects, and one public implementation satisfies both declarations.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffAngebot : IBiPROZugriffTAA
    {
        /// <summary>
        /// Get the Angebot with its children
        /// </summary>
        BT_Angebot Angebotsdaten { get; }

        void AddPartner(IBiPROZugriffPerson partner);

        void AddVerkaufsprodukt(IBiPROZugriffVerkaufsprodukt verkaufsprodukt);

        void AddGegenstand(IBiPROZugriffGegenstand gegenstand);

        /// <summary>
        /// Overloads the inherited SetVersicherungsnehmer, which takes BT_Versicherungsnehmer, with
        /// a version taking the access interface instead.
        /// </summary>
        void SetVersicherungsnehmer(IBiPROZugriffVersicherungsnehmer versicherungsnehmer);
    }
}
