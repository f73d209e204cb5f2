/*
 * Carries the same IAgenturnummer and IFremdschluessel types as IRequest, leaving out ZebraRolle
 * and Kennung, and adds a RechteListe of IRecht entries.
 */
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts.RequestResponse
{
    public interface IResponse
    {
        Contracts.RequestResponse.IAgenturnummer Agenturnummer { get; set; }

        Contracts.RequestResponse.IFremdschluessel Fremdschluessel { get; set; }

        List<IRecht> RechteListe { get; set; }

    }
}
