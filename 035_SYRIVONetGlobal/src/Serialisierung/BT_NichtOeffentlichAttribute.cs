using System;

namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Implementiert ein SYRIVO Attribut zur kennzeichnung
    /// von Elementen, die nicht in einer
    /// öffentlichen Schnittstelle auftauchen dürfen.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public sealed class BT_NichtOeffentlichAttribute : Attribute
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_NichtOeffentlichAttribute()
            : base()
        {
        }
    }
}
