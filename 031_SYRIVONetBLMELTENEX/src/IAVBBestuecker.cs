using System.Xml.XPath;
using SYRIVO.MELTENEX;

namespace SYRIVO.Net.BL.MELTENEX
{
    /// <summary>
    /// A filler that carries data from the source document into the MELTENEX request data.
    /// </summary>
    public interface IAVBBestuecker
    {
        void Bestuecke(XPathNavigator _xpnQuelle, AnfrageDaten _daten);
    }
}
