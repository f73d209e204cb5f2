using System;

namespace SYRIVO.Net.Global.Logging.Aspekte
{
    /// <summary>
    /// Kennzeichnet Klassen und Methoden, die vom Tracing ausgenommen sind (z.B. weil sie selbst
    /// vom Logging benutzt werden und sonst eine Rekursion entstünde).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property,
        AllowMultiple = false, Inherited = true)]
    public sealed class BT_NoTraceAttribute : Attribute
    {
    }
}
