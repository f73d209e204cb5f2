/*
 * Wraps an offer record so the shared logic in the base class works on it, while keeping the offer
 * under its concrete type. SetVersicherungsnehmer reads the policyholder from another wrapper and
 * writes it into the offer.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffAngebot : BiPROZugriffTAA, IBiPROZugriffAngebot
    {
        public BT_Angebot Angebotsdaten { get; private set; }

        public BiPROZugriffAngebot(BT_Angebot angebotsdaten) 
            : base (angebotsdaten)
        {
            Angebotsdaten = angebotsdaten;
        }

        /// <summary>
        /// Übernimmt den Versicherungsnehmer des übergebenen Zugriffs in das Angebot.
        /// </summary>
        public void SetVersicherungsnehmer(IBiPROZugriffVersicherungsnehmer zugriff)
        {
            // Overwrites any holder already set; a null holder from the source clears the offer's
            // holder.
            Angebotsdaten.Versicherungsnehmer = zugriff.Versicherungsnehmer;
        }
    }
}
