/*
 * Three cover levels: liability only, or liability with partial or full cover.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania
{
    public enum Versicherungsumfang
    {
        Kfz_Haftpflicht_KH,
        KH_mit_Teilkasko_inkl_Schutzbrief,
        KH_mit_Vollkasko_inkl_Schutzbrief
    }
}
