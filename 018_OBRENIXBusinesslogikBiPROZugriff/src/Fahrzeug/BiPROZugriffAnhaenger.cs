/*
 * Gives the generic vehicle access base class a view of a trailer. Each overridden getter reads
 * the matching field of the wrapped BT_Anhaenger directly, with nothing computed, cached or
 * checked for null.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
     public class BiPROZugriffAnhaenger : BiPROZugriffFahrzeug<BT_AnhaengerNutzung>, Interfaces.Fahrzeug.IBiPROZugriffAnhaenger
     {
          private BT_Anhaenger Anhaenger;

          /// <summary>
          /// The same trailer object goes to the base class and is also kept here under its
          /// concrete type, so the overrides can reach fields that exist only on trailers without
          /// casting.
          /// </summary>
          public BiPROZugriffAnhaenger(BT_Anhaenger anhaenger, IBiPROZugriffTAA taaZugriff) : base(anhaenger, taaZugriff)
          {
               Anhaenger = anhaenger;
          }

          public override BT_AnhaengerNutzung GetNutzung()
          {
               return Anhaenger.AnhaengerNutzung;
          }

          public override BT_EnumAufbautenBasis GetAufbauArt()
          {
               return Anhaenger.Aufbauten;
          }

          public override int? GetGewichtsKlasse()
          {
               return Anhaenger.GewichtsKlasse;
          }

          public override decimal? GetNutzlast()
          {
               return this.Anhaenger.Nutzlast;
          }

          public override decimal? GetZulässigesGesamtgewicht()
          {
               return Anhaenger.ZulaessigesGesamtgewicht;
          }
     }
}
