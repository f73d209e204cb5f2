/*
 * Allowances granted for one Jahr, with Grundzulage and Kinderzulage, listed by
 * IBT_ZulagenDatenErweiterung.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_ZulagenGewaehrt
    {
        [DataMember]
        int? Jahr { get; set; }

        [DataMember]
        decimal? Grundzulage { get; set; }

        [DataMember]
        decimal? Kinderzulage { get; set; }
    }
}
