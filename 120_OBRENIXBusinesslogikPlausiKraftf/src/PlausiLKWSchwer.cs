namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt {
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

    /// <summary>
    /// Fahrzeugprüfung für schwere LKW in der allgemeinen Fahrzeugfabrik. Wie bei Anhänger, Bus und
    /// Camping-Kfz gibt es hier keine Plausibilisierung; ein Aufruf wirft, statt eine Meldung zu
    /// liefern. Geprüfte Varianten (z.B. Torrania) erzeugen ihre eigenen Prüfklassen.
    /// </summary>
    internal class PlausiLKWSchwer : IPlausiFahrzeug {

        private IBiPROZugriffFahrzeug fahrzeugZugriff;

        public PlausiLKWSchwer(IBiPROZugriffFahrzeug fahrzeugZugriff) {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public void ValidiereFahrzeug() {
            throw new System.NotSupportedException("Plausibilisierung für schwere LKW wird nicht unterstützt.");
        }
    }
}
