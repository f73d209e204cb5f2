namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt {
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

    /// <summary>
    /// Fahrzeugprüfung für leichte LKW in der allgemeinen Fahrzeugfabrik. Wie bei Anhänger, Bus und
    /// Camping-Kfz gibt es hier keine Plausibilisierung; ein Aufruf wirft, statt eine Meldung zu
    /// liefern. Geprüfte Varianten (z.B. Torrania) erzeugen ihre eigenen Prüfklassen.
    /// </summary>
    internal class PlausiLKWLeicht : IPlausiFahrzeug {

        private IBiPROZugriffFahrzeug fahrzeugZugriff;

        public PlausiLKWLeicht(IBiPROZugriffFahrzeug fahrzeugZugriff) {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public void ValidiereFahrzeug() {
            throw new System.NotSupportedException("Plausibilisierung für leichte LKW wird nicht unterstützt.");
        }
    }
}
