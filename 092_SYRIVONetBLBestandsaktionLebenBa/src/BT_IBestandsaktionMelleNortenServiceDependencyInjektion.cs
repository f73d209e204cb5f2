/*
 * Lets a class expose a settable BT_IBestandsaktionMelleNortenService so that one can be injected.
 */
namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    public interface BT_IBestandsaktionMelleNortenServiceDependencyInjektion
    {
        BT_IBestandsaktionMelleNortenService DatenService { get; set; }
    }
}
