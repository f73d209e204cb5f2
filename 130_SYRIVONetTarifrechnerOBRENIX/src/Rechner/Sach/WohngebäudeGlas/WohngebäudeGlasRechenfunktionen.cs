/*
 * Glass-specific calculation steps. Each one sets a group and a fixed element id on the shared
 * table-access data, then delegates the table lookup and rounding to standardRechenModul, which
 * comes from the base class AllgemeineRechenfunktionen. The group comes from the IGruppeFabrik
 * passed in.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.WohngebäudeGlas
{
    internal class WohngebäudeGlasRechenFunktionen : AllgemeineRechenfunktionen
    {
        internal Zwischenergebnis BerechneGrundbeitrag(decimal versicherungssumme, IGruppeFabrik gruppenFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsArt = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // The passed data object is changed in place: Gruppe and ElementId are overwritten, so
            // a caller reusing it sees the values set by the last call.
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.ElementId = 1001000;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(0, versicherungssumme, datenFürBeitragstabellenZugriff, rundungsArt);
        }
        internal Zwischenergebnis BerechneSonderkostenGlas(decimal versicherungssumme, IGruppeFabrik gruppenFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsArt = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // Same steps as BerechneGrundbeitrag with a different fixed element id. Rounding again
            // defaults to commercial rounding to two places.
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.ElementId = 5001000;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(0, versicherungssumme, datenFürBeitragstabellenZugriff, rundungsArt);
        }
    }
}
