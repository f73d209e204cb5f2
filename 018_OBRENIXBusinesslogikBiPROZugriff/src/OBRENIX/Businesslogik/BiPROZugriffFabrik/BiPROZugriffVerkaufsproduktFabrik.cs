/*
 * Finds one sales product of an application by its description.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using System.Linq;
namespace OBRENIX.Businesslogik.BiPROZugriffFabrik
{
    /// <summary>
    /// Fabrik für die Erzeugung von BiPROZugriffen auf Verkaufsprodukte
    /// </summary>
    public class BiPROZugriffVerkaufsproduktFabrik
    {
        public static IBiPROZugriffVerkaufsprodukt ErzeugeVerkaufsproduktZugriff(IBiPROZugriffAntrag antragsZugriff, string vpBezeichnung)
        {
            // Builds wrappers for all sales products, then returns the first whose description
            // equals vpBezeichnung exactly and case-sensitively, or null if none does.
            IBiPROZugriffVerkaufsprodukt vp = antragsZugriff.GetAlleVerkaufsprodukte().Where(eachVPZ => eachVPZ.GetBezeichnung() == vpBezeichnung).FirstOrDefault();

            return vp;
        }
    }
}
