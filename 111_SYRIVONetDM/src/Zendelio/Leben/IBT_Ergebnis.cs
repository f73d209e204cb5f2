/*
 * Two optional result flags, which the comment on IBT_ProduktErweiterung.Ergebnis ties to the
 * tariff optimizer.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Ergebnis
    {
        [DataMember]
        bool? MinTodesfallschutzErfuellt { get; set; }

        [DataMember]
        bool? BeitragUebersteigtLeistung { get; set; }
    }
}
