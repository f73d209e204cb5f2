using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Invalidenversorgung unterscheidet nicht 
    /// Hier sind Attribute des KindBUZ abgelegt.
    /// </summary>
    public interface IBT_InvalidenVersorgung
    {
        /// <summary>
        /// Invalidenversorgung Lebenslang
        /// </summary>
        [DataMember]
        bool? Lebenslang { get; set; }
    }
}
