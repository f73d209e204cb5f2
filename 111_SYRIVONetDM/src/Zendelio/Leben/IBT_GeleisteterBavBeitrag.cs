using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Anlageform BAV mit Bilanz
    /// </summary>
    public interface IBT_GeleisteterBavBeitrag
    {
        /// <summary>
        /// One contribution paid for a year; Jahr is the calendar year.
        /// </summary>
        [DataMember]
        int? Jahr { get; set; }

        [DataMember]
        decimal? Betrag { get; set; }
    }
}
