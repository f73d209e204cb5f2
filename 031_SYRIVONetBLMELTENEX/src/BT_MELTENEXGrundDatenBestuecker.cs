/*
 * Satisfies IAVBBestuecker on top of BT_MELTENEXBestueckerBasis, but Bestuecke writes nothing into
 * the package.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using SYRIVO.MELTENEX;
    using System.Xml.XPath;

    public class BT_MELTENEXGrundDatenBestuecker : BT_MELTENEXBestueckerBasis, IAVBBestuecker
    {

        public void Bestuecke(XPathNavigator _xpnQuelle, AnfrageDaten _daten)
        {

        }
    }
}
