using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Grundbeitrag bei Kfz Haftpflicht/Kasko wird beim abgeleiteten Trafiferrechner im Datensatz zum Erstellen des Steuerungsdatensatzes vom Datenbankzugriff gebraucht.
    /// Neben dem Ergebnis ist ein Text mit der Bezeichnung des Rechenschritts vorgesehen, das ist ein Grundmerkmal zur Dokumentation.
    /// Das Ergebnis ist ein erster Ansatzwert für den in einem nachfolgenden Rechenschritt durch schrittweise Bildung von Zu- und Abschlägen angestrebten Größe Maximalbeitrag.
    /// </summary>
    internal class GrundbeitragKfzHaftpflichtKaskoFabrik : IGrundbeitragFabrik
    {
        private byte beitragsset;
        private string fahrzeugart;
        private string fahrzeugverwendung;
        private int gruppe;
        private BiPROZugriffProduktKFZ produktDatenKFZ;
        private int tarifjahr;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="GrundbeitragKfzHaftpflichtKaskoFabrik"/> Klasse.
        /// </summary>
        /// <param name="produktDaten">Die Produktsdaten aus dem der Grundbeitrag ermittelt wird.</param>
        /// <exception cref="System.ArgumentNullException">Tritt auf wenn das Argument product null ist.</exception>
        public GrundbeitragKfzHaftpflichtKaskoFabrik(BiPROZugriffProdukt produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException(nameof(produktDaten));
            }

            // The tariff year is checked before anything else. The sub-factories below read more
            // product fields and throw their own errors if those are missing.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);

            produktDatenKFZ = new BiPROZugriffProduktKFZ(produktDaten);
            tarifjahr = produktDatenKFZ.GetTarifjahr().Value;

            // All control-table keys are resolved in the constructor, so a product with missing or
            // unsupported data fails when this object is created, not later during the
            // calculation.
            IGruppeFabrik gruppenFabrik = new GruppeFabrik(produktDatenKFZ);
            gruppe = gruppenFabrik.BestimmeGruppe();

            IBeitragssetFabrik beitragssetFabrik = new BeitragsSetFabrik(produktDaten);
            beitragsset = beitragssetFabrik.BestimmeBeitragsSet();

            IFahrzeugartFabrik fahrzeugartFabrik = new FahrzeugartFabrik(produktDatenKFZ);
            fahrzeugart = fahrzeugartFabrik.BestimmeFahrzeugart();

            IFahrzeugverwendungFabrik fahrzeugverwendungFabrik = new FahrzeugverwendungFabrik(produktDatenKFZ);
            fahrzeugverwendung = fahrzeugverwendungFabrik.BestimmeFahrzeugverwendung();
        }

        /// <summary>
        /// Ermittelt für die Haftpflicht oder die Kasko Sparten den Grundbeitrag.
        /// </summary>
        /// <returns>Liefert einen Grundbeitrag mit einer Beschreibung.</returns>
        public Zwischenergebnis BerechneGrundbeitragKfzHaftpflichtKasko()
        {
            DatenFürSteuerungstabellenZugriff datenFürSteuerungstabellenZugriff = new DatenFürSteuerungstabellenZugriff();
            datenFürSteuerungstabellenZugriff.Tarifjahr = tarifjahr;
            datenFürSteuerungstabellenZugriff.Gruppe = gruppe;
            datenFürSteuerungstabellenZugriff.Beitragsset = beitragsset;
            datenFürSteuerungstabellenZugriff.Fahrzeugart = fahrzeugart;
            datenFürSteuerungstabellenZugriff.Fahrzeugverwendung = fahrzeugverwendung;

            // The control-table access is disposed once the row has been read. The base premium
            // lookup opens its own table access inside
            // ErmittleGrundbeitragAusGrundbeitragstabelle.
            using (Steuerungstabelle steuerungsTabelle = new Steuerungstabelle())
            {
                DatenAusSteuerungstabelle datenAusSteuertabelle = steuerungsTabelle.GreifeAufSteuerungstabelleZu(datenFürSteuerungstabellenZugriff);
                KFZGrundbeitragsermittlung rechnungsmethode = new KFZGrundbeitragsermittlung();

                Zwischenergebnis zwischenergebnis = new Zwischenergebnis
                {
                    Ergebnis = rechnungsmethode.ErmittleGrundbeitragAusGrundbeitragstabelle(produktDatenKFZ, datenAusSteuertabelle),
                    Text = KFZRechenFunktionsNamen.Grundbeitrag
                };

                return zwischenergebnis;
            }
        }
    }
}
