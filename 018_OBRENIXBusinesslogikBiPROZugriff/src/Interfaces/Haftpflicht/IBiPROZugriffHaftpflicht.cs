/*
 * Extends IBiPROZugriffSUHProdukt for liability products with two boolean checks, lookups of risk
 * kind and household size, and two ways to find a BT_Haftpflichtwagnis. One lookup takes a
 * coverage enum value, the other takes an IBiPROZugriffKompositDeckung access object.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Haftpflicht;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Haftpflicht
{
    public interface IBiPROZugriffHaftpflicht : IBiPROZugriffSUHProdukt
    {
        bool IstPrivatHaftpflicht();

        bool IstHundeHaftpflicht();

        BT_EnumWagnisartBasis GetHaftpflichtWagnisArt();

        BT_EnumHaushaltsartBasis GetHaushaltsgröße();

        BT_Haftpflichtwagnis GetWagnisMitArtId(BT_EnumDeckungBasis deckungsArt);

        BT_Haftpflichtwagnis GetWagnisFürDeckung(IBiPROZugriffKompositDeckung deckung);
    }
}
