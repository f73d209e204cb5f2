/*
 * Gives an insurer its group company both as free text and as a nullable BT_ST_Konzerngesellschaft
 * code.
 */
using System;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    public interface IBT_VersicherungsunternehmenErweiterung
    {
        String KonzerngesellschaftText { get; set; }
        
        Nullable<BT_ST_Konzerngesellschaft> Konzerngesellschaft { get; set; }
    }
}
