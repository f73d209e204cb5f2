using System;


namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Implementiert ein einfaches Attribut für das Reflektionsobjekt, 
    /// stellt einen Kommentar zum Betreffenden Felde oder Assembly dar.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules",
        "SA1402:FileMayOnlyContainASingleClass", 
        Justification = "Hilfsklasse muss hier stehen sonst nicht zugreifbar")]
    public sealed class BT_CommentAttribute : Attribute
    {
        /// <summary>
        /// Element
        /// </summary>
        private string m_Item;
        /// <summary>
        /// Inhalt
        /// </summary>
        private string m_Content;

        /// <summary>
        /// Standardkonstruktor für das Attribute
        /// </summary>
        public BT_CommentAttribute()
        {
        }

        /// <summary>
        /// Das kommentierte Element
        /// </summary>
        public string Item
        {
            // Both properties are plain named arguments with no default; unset values stay null.
            get { return this.m_Item; }
            set { this.m_Item = value; }
        }

        /// <summary>
        /// Der Inhalt des Kommentars
        /// </summary>
        public string Content
        {
            // Free text only; nothing in this class reads or checks it.
            get { return this.m_Content; }
            set { this.m_Content = value; }
        }
    }
}
