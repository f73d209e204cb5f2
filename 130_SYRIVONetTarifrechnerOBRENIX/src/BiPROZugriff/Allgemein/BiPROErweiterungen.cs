using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein
{
    /// <summary>
    /// Erweiterungsmethoden auf BiPRO-Objekten, die die statischen Zugriffe des
    /// <see cref="BiPROZugriffProduktbaustein"/> direkt am Objekt anbieten.
    /// </summary>
    internal static class BiPROErweiterungen
    {
        /// <summary>
        /// Wert der Kondition mit Art und Werteinheit in der Liste (wie
        /// <see cref="BiPROZugriffProduktbaustein.GetWertEinerKondition(IList{BT_Kondition}, BT_EnumKonditionBasis, BT_ST_Werteinheit?)"/>).
        /// </summary>
        internal static decimal? GetWertEinerKondition(this IList<BT_Kondition> konditionsliste, BT_EnumKonditionBasis artIdKondition, BT_ST_Werteinheit? werteinheit)
        {
            return BiPROZugriffProduktbaustein.GetWertEinerKondition(konditionsliste, artIdKondition, werteinheit);
        }

        /// <summary>
        /// Setzt den Wert der Kondition mit Art und Werteinheit; fehlt sie, wird sie angelegt.
        /// </summary>
        internal static void SetWertEinerKondition(this IList<BT_Kondition> konditionsliste, decimal? wert, BT_EnumKonditionBasis artIdKondition, BT_ST_Werteinheit werteinheit)
        {
            BiPROZugriffProduktbaustein.SetWertEinerKondition(konditionsliste, wert, artIdKondition, werteinheit);
        }

        /// <summary>
        /// Schreibt den jährlichen Nettobeitrag (zu zahlender Beitrag) an die Deckung.
        /// </summary>
        internal static void SetNettoBeitrag(this BT_Deckung deckung, decimal? beitrag)
        {
            BiPROZugriffProduktbaustein.SetBeitrag(deckung, beitrag, BT_ST_Zahlungsweise.Jaehrlich_1, BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }
    }
}
