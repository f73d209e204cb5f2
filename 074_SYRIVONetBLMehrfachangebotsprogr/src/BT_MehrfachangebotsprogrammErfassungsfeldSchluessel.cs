/*
 * Holds two string key constants, each set to its own name without the trailing Schluessel; as
 * const values they are compiled into callers, which must be rebuilt after a change.
 */
namespace SYRIVO.Net.BL.MehrfachangebotsprogrammOF
{
    public static class BT_MehrfachangebotsprogrammErfassungsfeldSchluessel
    {
        public const string BestandsaktionLebenAllgemeinGruppeProduktAuswahlSchluessel = "BestandsaktionLebenAllgemeinGruppeProduktAuswahl";
        public const string BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnungSchluessel = "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung";
    }
}
