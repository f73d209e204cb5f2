/*
 * Declares one age band with a premium: optional AlterVon, AlterBis and Betrag; nothing here
 * orders the bounds or says whether they are inclusive.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    public interface IBT_BeitragNachAltersgruppe
    {
        int? AlterVon
        {
            get;
            set;
        }

        int? AlterBis
        {
            get;
            set;
        }

        decimal? Betrag
        {
            get;
            set;
        }
    }
}
