using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Basis
{
    /// <summary>
    /// Item, das Informationen über Enums enthaelt
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    public abstract class BT_EnumItem : ICloneable
    {
        #region Member Variables
        /// <summary>
        /// Enum-Zugehoerige Wert
        /// </summary>
        protected Enum m_Wert;
        /// <summary>
        /// Entsprechender Enumtyp
        /// </summary>
        private Type m_EnumTyp;
        #endregion Member Variables

        #region Properties
        /// <summary>
        /// Wert des Enums, der hinterher im ua vorkommt
        /// </summary>
        public Enum Wert
        {
            get { return m_Wert; }
            internal set { m_Wert = value; }
        }

        /// <summary>
        /// entsprechender Enum-Typ
        /// </summary>
        public Type EnumTyp
        {
            get { return m_EnumTyp; }
            internal set { m_EnumTyp = value; }
        }
        #endregion Properties

        #region Member Functions
        /// <summary>
        /// Diese Methoden vereinfacht darin zu prüfen, ob 2 Objekte in ihren Properties gleich sind.
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns>true, wenn beide in ihren Properties gleich sind, ansonsten false</returns>
        public bool Equals(BT_EnumItem enumItem)
        {
            if (ReferenceEquals(enumItem, null))
            {
                return false;
            }
            if (ReferenceEquals(this, enumItem))
            {
                return true;
            }
            // Two items are equal when both the value and the enum type are equal. Items of
            // different subclasses can compare equal here, unlike in Equals(object).
            return Equals(enumItem.m_Wert, m_Wert) && Equals(enumItem.m_EnumTyp, m_EnumTyp);
        }
        #endregion Member Functions

        #region Override of Object
        /// <summary>
		/// Operator, der 2 Objekte anhand der Properties mitienander vergleicht.
		/// </summary>
        /// <param name="enumItem1"></param>
        /// <param name="enumItem2"></param>
        /// <returns>true, wenn beide in ihren Properties gleich sind, ansonsten false</returns>
        public static bool operator ==(BT_EnumItem enumItem1, BT_EnumItem enumItem2)
        {
            // Also covers the case where both sides are null.
            if (ReferenceEquals(enumItem1, enumItem2))
                return true;

            if (ReferenceEquals(enumItem1, null))
                return false;
            if (ReferenceEquals(enumItem2, null))
                return false;

            // and compare:
            return Equals(enumItem1.m_Wert, enumItem2.m_Wert) && Equals(enumItem1.m_EnumTyp, enumItem2.m_EnumTyp);
        }

        public static bool operator !=(BT_EnumItem enumItem1, BT_EnumItem enumItem2)
        {
            return !(enumItem1 == enumItem2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false; // only null is equal to null. Any other compare returns false
            if (ReferenceEquals(this, obj))
                return true;

            // Requires exactly the same runtime type, so subclasses never compare equal through
            // this overload.
            if (obj.GetType() != GetType())
                return false;
            return Equals((BT_EnumItem)obj);
        }

        public override int GetHashCode()
        {
            // Uses the same two members as equality, so equal items produce equal hashes. A null
            // member counts as 0.
            return ((m_Wert != null ? m_Wert.GetHashCode() : 0) * 397) ^ ((m_EnumTyp != null) ? m_EnumTyp.GetHashCode() : 0);
        }
        #endregion Override of Object

        #region Implementation of interfaces
        public object Clone()
        {
            // Needs a public parameterless constructor on the concrete subclass. Wert and EnumTyp
            // are copied as references, which works for enum values and types.
            var clone = (BT_EnumItem)GetType().GetConstructor(new Type[] {}).Invoke(new object[] {});
            clone.m_EnumTyp = m_EnumTyp;
            clone.m_Wert = m_Wert;
            return clone;
        }
        #endregion Implementation of interfaces

        /// <summary>
        /// Gibt einen Anzeige-Text für den Debugger zurück
        /// </summary>
        /// <returns>Anzeige-Text für den Debugger</returns>
        private string GetDebuggerDisplay()
        {
            // Uses the comment text, prefixed by the EnumMember name, when the field has a
            // BT_CommentAttribute. Otherwise it uses the enum name.
            var result = string.Empty;

            // Namen vom Wert holen
            var name = Enum.GetName(EnumTyp, Wert);

            // Requires EnumTyp and Wert to be set and Wert to be a defined member. Otherwise name
            // or field is null.
            FieldInfo field = EnumTyp.GetField(name);

            var attr = (BT_CommentAttribute)field.GetCustomAttributes(typeof(BT_CommentAttribute), false).SingleOrDefault();

            // BT_CommentAttribut gesetzt?
            if (attr != null)
            {
                // Nach EnumMemberAttribut suchen
                var emAttr = (EnumMemberAttribute)field.GetCustomAttributes(typeof(EnumMemberAttribute), false).SingleOrDefault();

                // EnumMemberAttribut gesetzt?
                if (emAttr != null)
                {
                    // Fuege den Namen hinter dem Anzeigetext noch mit hinzu, falls ein Namen vergeben ist
                    result += "(" + emAttr.Value + ") ";
                }

                // Anzeige-Text an den Rueckgabewert anhaengen
                result += attr.Content;
            }
            // Kein BT_CommentAttribut gesetzt
            else
            {
                // Anzeige-Text des Enums anhaengen
                result += name;
            }

            return result;
        }
    }
}
