namespace SYRIVO.Net.DM.Properties
{
    /// <summary>
    /// Stark typisierte Ressourcenklasse zu Resources.resx (Meldungstexte des Datenmodells).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Runtime.CompilerServices.CompilerGenerated]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("SYRIVO.Net.DM.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Der Enumerationswert '{0}' wurde nicht gefunden.</summary>
        public static string EnummemberNichtGefunden { get { return ResourceManager.GetString("EnummemberNichtGefunden", resourceCulture); } }

        /// <summary>Die Erweiterung hat den falschen Typ '{0}'.</summary>
        public static string FalscheErweiterung { get { return ResourceManager.GetString("FalscheErweiterung", resourceCulture); } }

        /// <summary>Das Datum hat ein falsches Format (erwartet: JJJJ-MM-TT).</summary>
        public static string FalschesDatumsFormat { get { return ResourceManager.GetString("FalschesDatumsFormat", resourceCulture); } }

        /// <summary>Datum und Uhrzeit haben ein falsches Format (erwartet: JJJJ-MM-TTThh:mm:ss).</summary>
        public static string FalschesDatumZeitFormat { get { return ResourceManager.GetString("FalschesDatumZeitFormat", resourceCulture); } }

        /// <summary>Die Version hat ein falsches Format (erwartet: n.n.n.n.n).</summary>
        public static string FalschesVersionsFormat { get { return ResourceManager.GetString("FalschesVersionsFormat", resourceCulture); } }

        /// <summary>Der Zeitstempel hat ein falsches Format (erwartet: JJJJ-MM-TTThh:mm:ss).</summary>
        public static string FalschesZeitstempelFormat { get { return ResourceManager.GetString("FalschesZeitstempelFormat", resourceCulture); } }

        /// <summary>Der Wert hat ein falsches Format.</summary>
        public static string FormatFalsch { get { return ResourceManager.GetString("FormatFalsch", resourceCulture); } }

        /// <summary>Der Wert hat zu viele Nachkommastellen.</summary>
        public static string NachkommstellenZuGross { get { return ResourceManager.GetString("NachkommstellenZuGross", resourceCulture); } }

        /// <summary>Der Text ist zu kurz.</summary>
        public static string TextZuKurz { get { return ResourceManager.GetString("TextZuKurz", resourceCulture); } }

        /// <summary>Der Text ist zu lang.</summary>
        public static string TextZuLang { get { return ResourceManager.GetString("TextZuLang", resourceCulture); } }

        /// <summary>Der Wert ist zu groß.</summary>
        public static string WertZuGross { get { return ResourceManager.GetString("WertZuGross", resourceCulture); } }

        /// <summary>Der Wert ist zu klein.</summary>
        public static string WertZuKlein { get { return ResourceManager.GetString("WertZuKlein", resourceCulture); } }
    }
}
