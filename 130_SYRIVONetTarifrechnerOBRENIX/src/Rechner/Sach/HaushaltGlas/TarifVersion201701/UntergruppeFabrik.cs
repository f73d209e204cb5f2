using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas.TarifVersion201701
{
    /// <summary>
    /// Each instance maps exactly one set of product data to a subgroup number. The inputs are read
    /// once, in the constructor.
    /// </summary>
    class UntergruppeFabrik : IUntergruppeFabrik
    {
        /// <summary>
        /// Hält die Gebäudeeinheit aus der BiPRO-Nachricht.
        /// </summary>
        private BT_ST_Gebaeudeeinheit? gebäudeeinheit;
        /// <summary>
        /// Hält den Wert der Nutzungsart aus der BiPRO-Nachricht.
        /// </summary>
        private BT_ST_Benutzung nutzungsart;

        /// <summary>
        /// Initialisiert ein neu Instanz von <see cref="UntergruppeFabrik"/> und gleicht damit die für alle Untergruppenarten beötigten Daten ab.
        /// </summary>        
        /// <param name="produktDaten">Die an den Rechner übergebenen Produktdaten.</param>
        public UntergruppeFabrik(BiPROZugriffProduktHausrat produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }
            // The existence check has to run before .Value on the next line, so a missing
            // Nutzungsart is reported as a calculator error message and not as an
            // InvalidOperationException.
            Allgemein.AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetNutzungsart(), SachSpezifischeMeldungsTexte.Nutzungsart);
            this.nutzungsart = produktDaten.GetNutzungsart().Value;
            // The dwelling type is stored even when it is missing, because only
            // BestimmeUnterGruppeStändigBewohnt needs it and checks it there.
            this.gebäudeeinheit = produktDaten.GetArtDerWohnung();
        }

        /// <summary>
        /// Bestimmt die Untergruppe anhand der Nutzungsart.
        /// </summary>
        /// <exception cref="BiPROVersicherungsrechnerFehlermeldung">
        /// Wenn <i>Nutzungsart</i> keine gültige Angabe enthält.
        /// </exception>
        public int BestimmeUntergruppe()
        {
            // Subgroups 2 and 4 depend only on the usage type. Subgroups 1 and 3 come from the
            // dwelling type and only apply to permanently occupied homes (N001).
            switch (nutzungsart)
            {
                case BT_ST_Benutzung.N001:
                    return BestimmeUnterGruppeStändigBewohnt();
                case BT_ST_Benutzung.N002:
                    return 4;
                case BT_ST_Benutzung.N003:
                    return 2;
                default:
                    // Both values go into the message even though only the usage type failed here,
                    // so the error text can show both inputs.
                    throw Allgemein.AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaushaltGlasSpezifischeMeldungsTexte.KeineUntergruppeAnhandNutzungsartUndGebäudeeinheit,
                        nutzungsart, 
                        gebäudeeinheit);
            }
        }

        /// <summary>
        /// Bestimmt die Untergruppe für ständig bewohnte Objekte anhand der Gebäudeeinheit.
        /// </summary>
        /// <exception cref="BiPROVersicherungsrechnerFehlermeldung">
        /// Wenn <i>Gebäudeeinheit</i> fehlt oder keine gültige Angabe enthält.
        /// </exception>
        private int BestimmeUnterGruppeStändigBewohnt()
        {
            // Only the permanently occupied path checks the dwelling type, so a missing
            // Gebäudeeinheit fails only when Nutzungsart is N001. The check has to come before
            // .Value, which would otherwise throw InvalidOperationException on null.
            Allgemein.AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(gebäudeeinheit, SachSpezifischeMeldungsTexte.Gebäudeteil);
            switch (gebäudeeinheit.Value)
            {
                case BT_ST_Gebaeudeeinheit.N001:
                    return 1;
                case BT_ST_Gebaeudeeinheit.N002:
                    return 3;
                default:
                    throw Allgemein.AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaushaltGlasSpezifischeMeldungsTexte.KeineUntergruppeAnhandNutzungsartUndGebäudeeinheit,
                        nutzungsart, 
                        gebäudeeinheit);
            }
        }        
    }
}
