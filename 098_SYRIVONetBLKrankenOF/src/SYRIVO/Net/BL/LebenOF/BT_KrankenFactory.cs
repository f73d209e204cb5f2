/*
 * Declares a public class with no fields or methods, holding no state, only a parameterless
 * constructor.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle;
namespace SYRIVO.Net.BL.LebenOF
{
    public class BT_KrankenFactory
    {
        public BT_KrankenFactory()
        {
        }
    }
}
