/*
 * Creates a legal-protection insured object with the given id, appends its data object to the
 * product's insurance list and returns the wrapper.
 */
namespace BiPROModellFabrik.Fabrik.Rechtsschutz
{
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
    using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
    using OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz;

    public class BiPROZugriffVersichertesObjektRechtsschutzFabrik
    {
        public static IBiPROZugriffVersichertesObjektRechtsschutz ErzeugeVersichertesObjektRechtsschutz(
            IBiPROZugriffRechtsschutz zugriffRSProdukt,
            string gegenstandId)
        {
            BT_VersichertesObjekt vo = new BT_VersichertesObjekt();
            vo.GegenstandID = gegenstandId;
            IBiPROZugriffVersichertesObjektRechtsschutz result = new BiPROZugriffVersichertesObjektRechtsschutz(vo);

            // The list gets whatever the wrapper exposes as VersichertesObjektRechtsschutz, not vo
            // directly.
            zugriffRSProdukt.Rechtsschutzversicherung.VersichertesObjekt.Add(result.VersichertesObjektRechtsschutz);

            return result;
        }
    }
}
