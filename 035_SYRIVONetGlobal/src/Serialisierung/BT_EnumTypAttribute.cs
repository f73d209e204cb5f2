using System;

namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Setzt die Eigenschaften für ein Enummember einer Schnittstellenklasse.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
	public sealed class BT_EnumTypAttribute : Attribute
	{
        /// <summary>
        /// backing field
        /// </summary>
        private string m_Typ;

        /// <summary>
        /// backing field
        /// </summary>
        private string m_Namensraum;

        /// <summary>
        /// Allgemeiner Konstruktor für BT_EnumTypAttribute
        /// </summary>
        public BT_EnumTypAttribute()
        {
        }

        /// <summary>
        /// Der XML-Typname für das Enummember (nur bei BiPro).
        /// </summary>
        public string Typ
        {
            // Both values are left null unless given as named arguments on the field.
            get { return this.m_Typ; }
            set { this.m_Typ = value; }
        }

        /// <summary>
        /// Der Umgebungsnamensraum für das Enummember.
        /// </summary>
        public string Namensraum
        {
            // Namespace for the member; stored as given without a check.
            get { return this.m_Namensraum; }
            set { this.m_Namensraum = value; }
        }
	}
}
