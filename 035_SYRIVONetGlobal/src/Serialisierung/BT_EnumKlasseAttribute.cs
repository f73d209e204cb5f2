using System;

namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Setzt die Eigenschaften für eine Schnittstellenklasse,
    /// die intern eine Enum für Enummember repräsentiert.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BT_EnumKlasseAttribute : Attribute
    {
        /// <summary>
        /// Allgemeiner Konstruktor für BT_EnumKlasseAttribute
        /// </summary>
        public BT_EnumKlasseAttribute()
        {
        }
    }
}
