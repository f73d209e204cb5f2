using System;
namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// für die Implementierung von BoolFelder muss zur Laufzeit überprüft werden, ob das Feld belegt wurde.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class BT_FeldErforderlichAttribute : Attribute
    {
    }
}
