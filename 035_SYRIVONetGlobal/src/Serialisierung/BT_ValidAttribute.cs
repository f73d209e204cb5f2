using System;

namespace SYRIVO.Net.Global.Serialisierung {
    /// <summary>
    /// Wird verwendet um auf Property ebene die Eigenschaften anzugeben die für die Pruefung der Eigenschaft notwendig ist.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class BT_ValidAttribute : Attribute {
        /// <summary>
        /// Every rule is kept as a string so it can be set in an attribute declaration; any parsing
        /// into numbers is left to the reader of the rules.
        /// </summary>
        private string m_MaxLaenge = null;
        /// <summary>
        /// Null means the rule is unset; the reader also treats an empty string as unset.
        /// </summary>
        private string m_MinLaenge = null;
        private string m_MaxWert = null;
        private string m_MinWert = null;
        /// <summary>
        /// Holds the largest number of decimal places as text, for example "2" to allow 12.34 but
        /// not 12.345.
        /// </summary>
        private string m_MaxNachkommastellen = null;
        /// <summary>
        /// Holds a regular expression as given; it is not compiled or checked here.
        /// </summary>
        private string m_Pattern = null;
        /// <summary>
        /// Wird verwendet um auf Property ebene die Eigenschaften anzugeben die für die Pruefung der Eigenschaft notwendig ist.
        /// </summary>
        public BT_ValidAttribute() {
        }

        /// <summary>
        /// Die maximale Laenge der Eigenschaft.
        /// </summary>
        public string MaxLaenge {
            get { return m_MaxLaenge; }
            set { m_MaxLaenge = value; }
        }
        /// <summary>
        /// Die minimale Laenge der Eigenschaft.
        /// </summary>
        public string MinLaenge {
            get { return m_MinLaenge; }
            set { m_MinLaenge = value; }
        }

        /// <summary>
        /// Der maximale Wert der Eigenschaft.
        /// </summary>
        public string MaxWert {
            get { return m_MaxWert; }
            set { m_MaxWert = value; }
        }
        /// <summary>
        /// Der minimale Wert der Eigenschaft.
        /// </summary>
        public string MinWert {
            get { return m_MinWert; }
            set { m_MinWert = value; }
        }
        /// <summary>
        /// Die Anzahl der Nachkommastellen des Wertes der Eigenschaft.
        /// </summary>
        public string MaxNachkommastellen {
            get { return m_MaxNachkommastellen; }
            set { m_MaxNachkommastellen = value; }
        }
        /// <summary>
        /// Das Regex pattern des Wertes der Eigenschaft.
        /// </summary>
        public string Pattern {
            get { return m_Pattern; }
            set { m_Pattern = value; }
        }
    }
}
