/*
 * Implements the vehicle plausibility interface for one vehicle kind and keeps the vehicle access
 * object passed to its constructor in a private field.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt {
    using System;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;

    internal class PlausiZugmaschine : IPlausiFahrzeug {

        private IBiPROZugriffFahrzeug fahrzeugZugriff;

        public PlausiZugmaschine(IBiPROZugriffFahrzeug fahrzeugZugriff) {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public void ValidiereFahrzeug() {
            throw new NotImplementedException();
        }
    }
}
