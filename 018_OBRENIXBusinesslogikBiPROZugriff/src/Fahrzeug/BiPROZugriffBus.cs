/*
 * Gives the generic vehicle access base class a view of a bus. The usage object and the seat count
 * are read directly from the wrapped BT_Bus.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
     public class BiPROZugriffBus : BiPROZugriffFahrzeug<BT_BusNutzung>, Interfaces.Fahrzeug.IBiPROZugriffBus
     {
          private BT_Bus Bus;

          /// <summary>
          /// The bus is passed to the base class and also kept as BT_Bus, so the overrides can read
          /// bus-only fields.
          /// </summary>
          public BiPROZugriffBus(BT_Bus bus, Interfaces.IBiPROZugriffTAA taaZugriff) : base(bus, taaZugriff)
          {
               Bus = bus;
          }

          public override BT_BusNutzung GetNutzung()
          {
               return Bus.BusNutzung;
          }

          public override int? GetAnzahlPlätze()
          {
               return Bus.AnzahlPlaetze;
          }
     }
}
