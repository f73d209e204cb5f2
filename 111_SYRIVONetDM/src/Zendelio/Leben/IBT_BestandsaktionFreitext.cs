/*
 * A free-text line of a Bestandsaktion, with a nullable Position marked [DataMember] and a Text
 * without it.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_BestandsaktionFreitext
    {
        //
        // Attribute
        // 
        [DataMember]
        int? Position { get; set; }

        //
        // Assoziationen
        //
        string Text { get; set; }
    }
}
