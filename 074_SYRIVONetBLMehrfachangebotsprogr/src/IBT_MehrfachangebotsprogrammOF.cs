/*
 * Declares one parameterless operation that returns nothing, so any effect it has stays inside the
 * implementing object.
 */
namespace SYRIVO.Net.BL.MehrfachangebotsprogrammOF
{
    public interface IBT_MehrfachangebotsprogrammOF
    {
        void BestueckeDatenFuerAngebotserstellung();
    }
}
