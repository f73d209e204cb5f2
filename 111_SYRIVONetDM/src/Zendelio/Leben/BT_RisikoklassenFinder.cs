/*
 * Holds a list of BT_Fragenkomplex entries in a data object that supports both DataContract and
 * XML serialization and extends BT_ZusaetzlichePartnerdaten. The list is reached only through a
 * property that creates it on first read. The bool constructor first passes its flag to the base
 * constructor. When the flag is true, it then calls Initialize, which puts in one default entry.
 * GetErstenFragekomplex reads through that same property, so it works even when no list was ever
 * assigned.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;

    /// <summary>
    /// RisikoklassenFinder
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",                            "SA1402:FileMayOnlyContainASingleClass", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",                            "SA1401:FieldsMustBePrivate", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.NamingRules",                                     "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules",                                "SA1121:UseBuiltInTypeAlias", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.LayoutRules",                                     "SA1512:SingleLineCommentsMustNotBeFollowedByBlankLine", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.LayoutRules",                                     "SA1513:ClosingCurlyBracketMustBeFollowedByBlankLine", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",                              "SA1600:ElementsMustBeDocumented", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",                            "SA1410:RemoveDelegateParenthesisWhenPossible", Justification = "Wird von codeX generiert.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.DocumentationRules", "SA1658", Justification = "<Ausstehend>")]
    [DataContract]
    [XmlType(TypeName = "RisikoklassenFinder", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [System.Serializable]
    public class BT_RisikoklassenFinder : BT_ZusaetzlichePartnerdaten
    {
        // XmlIgnore keeps the backing field out of XML output, because the public property carries
        // the element mapping instead. The field stays null until the property is first read or
        // assigned.
        [XmlIgnore]
        private BT_List<BT_Fragenkomplex> m_Fragenkomplex;

        #region Access methods for aggregations with multiplicity 0..*
        /// <summary>
        /// Gets the first associated instance of BT_Fragenkomplex.
        /// </summary>
        public BT_Fragenkomplex GetErstenFragekomplex()
        {
            // Reading through the property swaps a null field for an empty list first.
            // FirstOrDefault then returns null when there are no entries, so callers must check
            // the result for null.
            return this.Fragenkomplex.FirstOrDefault();
        }
        #endregion


        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="BT_RisikoklassenFinder"/> class.
        /// </summary>
        public BT_RisikoklassenFinder()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BT_RisikoklassenFinder"/> class.
        /// </summary>
        /// <param name="_initFlag">If set to <c>true</c> the <see cref="BT_Objekt"/> is initialized with default values.</param>
        public BT_RisikoklassenFinder(bool _initFlag)
            : base(_initFlag)
        {
            // Defaults are set only when the flag is true. The parameterless constructor leaves
            // the field null until the property is first read.
            if (_initFlag)
            {
                #region Vorbelegung der Attribute mit Initialisierungswerten
                // This runs after base(_initFlag) has finished, so the default list set here
                // replaces whatever the field held at that point.
                this.Initialize();
                #endregion
            }
        }
        #endregion


        #region Aggregations with multiplicity 0..*
        /// <summary>
        /// Gets or sets Fragenkomplex.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Fragenkomplex", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_Fragenkomplex> Fragenkomplex
        {
            get
            {
                // Because of this check the getter never returns null. Even after null is
                // assigned, the next read stores and returns a fresh empty list.
                if (this.m_Fragenkomplex == null)
                {
                    this.m_Fragenkomplex = new BT_List<BT_Fragenkomplex>();
                }

                return this.m_Fragenkomplex;
            }

            set
            {
                // The given reference is stored as it is, so the caller and this object share the
                // same list instance and later changes through either are seen by both.
                this.m_Fragenkomplex = value;
            }
        }
        #endregion


        #region Public Initialize()
        /// <summary>
        /// Setzt Attribute der Klasse auf vordefinierte Initialwerte.
        /// </summary>
        public override void Initialize()
        {
            #region Initialisierung der Member mit Multiplizität n
            // A new list is assigned before adding, so existing entries are dropped rather than
            // added to. For example, a list holding 3 entries ends with exactly 1.
            this.Fragenkomplex = new BT_List<BT_Fragenkomplex>();
            // The entry is built with true, so its own Initialize fills it with defaults too.
            this.Fragenkomplex.Add(new BT_Fragenkomplex(true));
            #endregion
        }
        #endregion
    }
}
