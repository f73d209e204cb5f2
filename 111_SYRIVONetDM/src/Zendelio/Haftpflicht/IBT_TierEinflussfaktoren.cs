/*
 * Adds a nullable Reitbeteiligung flag to the Tier factors, where null leaves it unset.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Haftpflicht
{
    public interface IBT_TierEinflussfaktoren
    {
        Nullable<bool> Reitbeteiligung { get; set; }
    }
}
