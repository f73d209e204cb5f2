using System;

namespace SYRIVO.Net.Global.Serialisierung
{
    /// <summary>
    /// Legt für eine Assembly ein Präfix (Alias) für einen XML-Namensraum fest, z.B.
    /// [assembly: BT_NamespaceAlias("bt", "http://www.bipro.net/namespace/allgemein")].
    /// Mehrere Dateien einer Assembly dürfen dieselbe Angabe tragen.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class BT_NamespaceAliasAttribute : Attribute
    {
        /// <summary>
        /// Das Präfix des Namensraums.
        /// </summary>
        public string Alias { get; private set; }

        /// <summary>
        /// Der XML-Namensraum.
        /// </summary>
        public string Namensraum { get; private set; }

        public BT_NamespaceAliasAttribute(string _alias, string _namensraum)
        {
            Alias = _alias;
            Namensraum = _namensraum;
        }
    }
}
