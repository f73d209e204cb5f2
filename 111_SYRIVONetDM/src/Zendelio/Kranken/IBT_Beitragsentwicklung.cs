/*
 * Declares a premium development for one Tarifstring: a nullable Referenztarifentwicklung flag and
 * a list of premiums typed BT_Beitrag.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    public interface IBT_Beitragsentwicklung
    {
        bool? Referenztarifentwicklung
        {
            get;
            set;
        }

        string Tarifstring
        {
            get;
            set;
        }

        BT_List<BT_Beitrag> Beitrag
        {
            get;
            set;
        }
    }
}
