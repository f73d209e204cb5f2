namespace SYRIVO.Net.BL.MELTENEX
{
    using SYRIVO.MELTENEX;
    using SYRIVO.Net.BL.MELTENEX.Dictionaries.Finanzamt;
    using SYRIVO.Net.BL.MELTENEX.Dictionaries.Finanzsparte;
    using SYRIVO.Net.BL.MELTENEX.Dictionaries.Waeherung;
    using SYRIVO.Net.Global.Logger;
    using System.Xml.XPath;

    public class BT_MELTENEXGrundDatenBestuecker : BT_MELTENEXBestueckerBasis, IAVBBestuecker
    {

        /// <summary>
        /// Fills nothing; the package is left unchanged.
        /// </summary>
        public void Bestuecke(XPathNavigator _xpnQuelle, AnfrageDaten _daten)
        {

        }
    }
}
