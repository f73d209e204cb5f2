/*
 * Gives the generic vehicle access base class a view of a camping vehicle. The ages and the
 * mileage class come from the vehicle's usage object, reached through GetNutzung, while the
 * permissible total weight is read from the vehicle itself.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
     public class BiPROZugriffCampingKfz : BiPROZugriffFahrzeug<BT_CampingKfzNutzung>, Interfaces.Fahrzeug.IBiPROZugriffCampingKfz
     {
          private BT_CampingKfz CampingKfz;

          public BiPROZugriffCampingKfz(BT_CampingKfz campingKfz, Interfaces.IBiPROZugriffTAA taaZugriff) : base(campingKfz, taaZugriff)
          {
               CampingKfz = campingKfz;
          }

          public override BT_CampingKfzNutzung GetNutzung()
          {
               return CampingKfz.CampingKfzNutzung;
          }

          /// <summary>
          /// GetNutzung is called again on every access, so these getters always reflect the usage
          /// object currently set on the wrapped vehicle.
          /// </summary>
          public override int? GetAlterÄltesterNutzer()
          {
               return GetNutzung().AlterAeltesterNutzer;
          }

          public override int? GetAlterJüngsterNutzer()
          {
               // The youngest male and youngest female user ages both go to the base helper
               // KleinersAlterZurück, and the result is whatever that helper returns for the pair.
               return KleinersAlterZurück(GetNutzung().AlterJuengsterMaennlicherNutzer, GetNutzung().AlterJuengsterWeiblicherNutzer);
          }

          public override int? GetKilometerklasse()
          {
               return GetNutzung().JahresfahrleistungKlasse;
          }

          public override decimal? GetZulässigesGesamtgewicht()
          {
               return CampingKfz.ZulaessigesGesamtgewicht;
          }
     }
}
