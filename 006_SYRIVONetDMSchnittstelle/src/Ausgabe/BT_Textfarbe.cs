/*
 * Optional colour of a BT_Wort; null there means none chosen.
 */
namespace SYRIVO.Net.DM.Schnittstelle.Ausgabe
{
    public enum BT_Textfarbe
    {
        Rot,
        Gelb,
        Gruen,
        Orange

    }
}
