/*
 * Adds a nullable flag to a value-list question that says whether more than one answer is allowed.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_FrageWertelisteErweiterung
    {
        Nullable<bool> MehrfachAntwortErlaubt { get; set; }
    }
}
