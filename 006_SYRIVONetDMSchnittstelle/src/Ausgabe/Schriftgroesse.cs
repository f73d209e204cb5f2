/*
 * BT_Wort size, default Mittel. Fussnote = 3 follows Groß, and Small gets 4.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum Schriftgroesse
    {
        Klein,
        Mittel,
        Groß,
        Fussnote = 3,
        Small,
    }
}
