namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    /// <summary>
    /// Versorgung
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",                              "SA1600:ElementsMustBeDocumented", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",                              "SA1670:DocumentationTextMustNotBeEmpty", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",                            "SA1402:FileMayOnlyContainASingleClass", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",                            "SA1401:FieldsMustBePrivate", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.NamingRules",                                     "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules",                                "SA1121:UseBuiltInTypeAlias", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.LayoutRules",                                     "SA1512:SingleLineCommentsMustNotBeFollowedByBlankLine", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.LayoutRules",                                     "SA1513:ClosingCurlyBracketMustBeFollowedByBlankLine", Justification = "Wird von codeX generiert.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",                            "SA1410:RemoveDelegateParenthesisWhenPossible", Justification = "Wird von codeX generiert.")]
    [DataContract]
    [XmlType(TypeName = "Versorgung", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [System.Serializable]
    public abstract class BT_Versorgung : BT_Objekt
    {
        // The fields are hidden from XmlSerializer, so serialization goes through the properties
        // and their validating setters.
        [XmlIgnore]
        private decimal? m_Ausfinanzierungsgrad;
        [XmlIgnore]
        private BT_ST_Zahlungsweise? m_Auszahlungsweise;
        [XmlIgnore]
        private decimal? m_Betrag;
        [XmlIgnore]
        private BT_Dynamik m_LeistungsErhoehung;
        [XmlIgnore]
        private BT_Steigerung m_Steigerung;
        [XmlIgnore]
        private decimal? m_RuckzudeckendeLeistung;
        [XmlIgnore]
        private BT_List<BT_VerlaufsEintrag> m_RenteAusKapital;
        [XmlIgnore]
        private int? m_Endalter;
        [XmlIgnore]
        private decimal? m_Prozentsatz;


        #region Public Methods
        /// <summary>
        /// Gibt die Anzahl der Steigerungen bis zum angegebenen Termin zurück.
        /// 
        /// <para>Folgende Bedingungen werden nicht validiert:</para>
        /// 
        /// <list type="bullet">
        /// <item>
        ///   <description>Endalter darf nicht größer sein, als Steigerung.Ende.</description>
        /// </item>
        /// 
        /// <item>
        ///   <description>Steigerung.Ende nicht größer, als Steigerung.Beginn + Steigerung.Monate.</description>
        /// </item>
        /// 
        /// </list>
        /// </summary>
        /// <param name="altersleistungsbeginn">Geplanter Termin - Altersleistungsbeginn.</param>
        public int GetAnzahlSteigerungenBisAltersLeistungsBeginn(BT_AltersleistungsBeginn altersleistungsbeginn)
        {
            // With no increase or no start date there is nothing to count, so the result is 0
            // rather than an exception. The Endalter and Ende limits listed above are not applied
            // here.
            if (this.Steigerung == null || !this.Steigerung.Beginn_DateTime.HasValue)
            {
                return 0;
            }

            return this.GetAnzahlSteigerungenBisAltersLeistungsBeginn(altersleistungsbeginn, this.Steigerung.Beginn_DateTime.Value);
        }
        /// <summary>
        /// Gibt die Anzahl der Steigerungen bis zum angegebenen Termin zurück.
        /// 
        /// <para>Folgende Bedingungen werden nicht validiert:</para>
        /// 
        /// <list type="bullet">
        /// <item>
        ///   <description>Endalter darf nicht größer sein, als Steigerung.Ende.</description>
        /// </item>
        /// 
        /// <item>
        ///   <description>Steigerung.Ende nicht größer, als Steigerung.Beginn + Steigerung.Monate.</description>
        /// </item>
        /// 
        /// </list>
        /// </summary>
        /// <param name="altersleistungsbeginn">Geplanter Termin - Altersleistungsbeginn.</param>
        public int GetAnzahlSteigerungenBisAltersLeistungsBeginn(BT_AltersleistungsBeginn altersleistungsbeginn, System.DateTime start)
        {
            // A missing pension start or missing date gives 0. The start argument is used as given
            // and is not compared with Steigerung.
            if (altersleistungsbeginn == null || !altersleistungsbeginn.Termin_DateTime.HasValue)
            {
                return 0;
            }

            var termin = altersleistungsbeginn.Termin_DateTime.Value;

            return this.GetAnzahlSteigerungenBisDatum(start, termin);
        }
        /// <summary>
        /// Gibt die Anzahl der Steigerungen bis zum angegebenen Termin zurück.
        /// 
        /// <para>Folgende Bedingungen werden nicht validiert:</para>
        /// 
        /// <list type="bullet">
        /// <item>
        ///   <description>Endalter darf nicht größer sein, als Steigerung.Ende.</description>
        /// </item>
        /// 
        /// <item>
        ///   <description>Steigerung.Ende nicht größer, als Steigerung.Beginn + Steigerung.Monate.</description>
        /// </item>
        /// 
        /// </list>
        /// </summary>
        /// <param name="produkt">Geplanter Termin - Versicherungsbeginn.</param>
        public int GetAnzahlSteigerungenBisVersicherungsbeginn(BT_Produkt produkt)
        {
            // The count runs from the increase start to the contract start. It is 0 if either the
            // product or its start date is missing.
            if (produkt == null || !produkt.Beginn_DateTime.HasValue)
            {
                return 0;
            }

            return this.GetAnzahlSteigerungenBisDatum(produkt.Beginn_DateTime.Value);
        }
        /// <summary>
        /// Gibt die Anzahl der Steigerungen bis zum angegebenen Termin zurück.
        /// 
        /// <para>Folgende Bedingungen werden nicht validiert:</para>
        /// 
        /// <list type="bullet">
        /// <item>
        ///   <description>Endalter darf nicht größer sein, als Steigerung.Ende.</description>
        /// </item>
        /// 
        /// <item>
        ///   <description>Steigerung.Ende nicht größer, als Steigerung.Beginn + Steigerung.Monate.</description>
        /// </item>
        /// 
        /// </list>
        /// </summary>
        public int GetAnzahlSteigerungenBisDatum(System.DateTime ende)
        {
            // This is the same guard as the other overload, so every public counting path returns
            // 0 rather than throwing when Steigerung or its start date is unset.
            if (this.Steigerung == null || !this.Steigerung.Beginn_DateTime.HasValue)
            {
                return 0;
            }

            return this.GetAnzahlSteigerungenBisDatum(this.Steigerung.Beginn_DateTime.Value, ende);
        }
        /// <summary>
        /// Gibt die Anzahl der Steigerungen bis zum angegebenen Termin zurück.
        /// 
        /// <para>Folgende Bedingungen werden nicht validiert:</para>
        /// 
        /// <list type="bullet">
        /// <item>
        ///   <description>Endalter darf nicht größer sein, als Steigerung.Ende.</description>
        /// </item>
        /// 
        /// <item>
        ///   <description>Steigerung.Ende nicht größer, als Steigerung.Beginn + Steigerung.Monate.</description>
        /// </item>
        /// 
        /// </list>
        /// </summary>
        public int GetAnzahlSteigerungenBisDatum(System.DateTime start, System.DateTime ende)
        {
            // Counts the anniversaries of start, including start itself, that fall on or before
            // ende. The year difference covers the whole years between them, and the check below
            // adds one when this year's anniversary has already arrived. For start 2020-03-15 and
            // ende 2025-03-14 the result is 5, because the anniversary in 2025 is one day later.
            // For ende 2025-03-15 the result is 6. For start equal to ende the result is 1.
            var offsetPhasen = ende.Year - start.Year;

            // Wenn der Tag und der Monat vorher auftretet, dannn ist es wenigstens eine Steigereung weiter
            var tag = System.Math.Min(start.Day, System.DateTime.DaysInMonth(ende.Year, start.Month));
            var dateJahrHalbserviert = new System.DateTime(ende.Year, start.Month, tag);
            // Only the dates are compared, so a time of day on either value never shifts the count
            // by one.
            if (dateJahrHalbserviert.Date <= ende.Date)
            {
                offsetPhasen++;
            }

            // An ende before start gives a negative year difference, which is clamped to 0. An
            // earlier date in the same year also gives 0, because that year's anniversary is still
            // in the future. The result is never negative.
            return System.Math.Max(0, offsetPhasen);
        }
        #endregion // Public Methods


        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="BT_Versorgung"/> class.
        /// </summary>
        public BT_Versorgung()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BT_Versorgung"/> class.
        /// </summary>
        /// <param name="_initFlag">If set to <c>true</c> the <see cref="BT_Objekt"/> is initialized with default values.</param>
        public BT_Versorgung(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize is called only when the flag is true. Without it all amounts and Endalter
            // stay null and Steigerung stays null, so the counting methods return 0.
            if (_initFlag)
            {
                #region Vorbelegung der Attribute mit Initialisierungswerten
                this.Initialize();
                #endregion
            }
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets or sets Ausfinanzierungsgrad.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ausfinanzierungsgrad", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        [BT_Valid(MinWert = "0")]
        public decimal? Ausfinanzierungsgrad
        {
            get
            {
                return this.m_Ausfinanzierungsgrad;
            }

            set
            {
                // Validation runs only when the value actually changes to a non-null value. Null
                // and re-assigning the current value are always accepted without a check. If
                // BT_ST_Prozent.IsValid rejects the value, the exception it supplies is thrown and
                // the field keeps its old value.
                if (this.m_Ausfinanzierungsgrad != value && value != null)
                {
                    BT_Exception fehler;
                    if (!BT_ST_Prozent.IsValid(value, out fehler))
                    {
                        throw fehler;
                    }
                }
                this.m_Ausfinanzierungsgrad = value;
            }
        }
        /// <summary>
        /// Gets or sets Auszahlungsweise.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Auszahlungsweise", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        public BT_ST_Zahlungsweise? Auszahlungsweise
        {
            get
            {
                return this.m_Auszahlungsweise;
            }

            set
            {
                this.m_Auszahlungsweise = value;
            }
        }
        /// <summary>
        /// Gets or sets Betrag.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        public decimal? Betrag
        {
            get
            {
                return this.m_Betrag;
            }

            set
            {
                this.m_Betrag = value;
            }
        }
        /// <summary>
        /// <para>Leistungserhöhung im Ablauf (z.B. Dynamik).</para>
        /// 
        /// <para>Für die Leistungserhöhung in der Beitragszahlungsphase ist
        /// das <see cref="BT_Steigerung"/>-Objekt zu verwenden!</para>
        /// 
        /// <para>Veränderungen der Leistung innerhalb von G-Rentenphasen sind mit Hilfe des neu
        /// anzulegenden Bausteins "veränderungen" durchzuführen.</para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "LeistungsErhoehung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_Dynamik LeistungsErhoehung
        {
            get
            {
                return this.m_LeistungsErhoehung;
            }

            set
            {
                this.m_LeistungsErhoehung = value;
            }
        }
        /// <summary>
        /// Gets or sets Steigerung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Steigerung", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_Steigerung Steigerung
        {
            get
            {
                return this.m_Steigerung;
            }

            set
            {
                this.m_Steigerung = value;
            }
        }
        /// <summary>
        /// Gets or sets RuckzudeckendeLeistung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "RuckzudeckendeLeistung", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        public decimal? RuckzudeckendeLeistung
        {
            get
            {
                return this.m_RuckzudeckendeLeistung;
            }

            set
            {
                this.m_RuckzudeckendeLeistung = value;
            }
        }
        /// <summary>
        /// Gets or sets RenteAusKapital.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "RenteAusKapital", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        [BT_NichtOeffentlich]
        public BT_List<BT_VerlaufsEintrag> RenteAusKapital
        {
            get
            {
                // The getter never returns null. Assigning null clears the field, and the next
                // read creates a new empty list.
                if (this.m_RenteAusKapital == null)
                {
                    this.m_RenteAusKapital = new BT_List<BT_VerlaufsEintrag>();
                }

                return this.m_RenteAusKapital;
            }

            set
            {
                this.m_RenteAusKapital = value;
            }
        }
        /// <summary>
        /// Gets or sets Endalter.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Endalter", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        public int? Endalter
        {
            get
            {
                return this.m_Endalter;
            }

            set
            {
                this.m_Endalter = value;
            }
        }
        /// <summary>
        /// Gets or sets Prozentsatz.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Prozentsatz", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
        [BT_Valid(MinWert = "0")]
        public decimal? Prozentsatz
        {
            get
            {
                return this.m_Prozentsatz;
            }

            set
            {
                // The same rule applies as for Ausfinanzierungsgrad: only a changed, non-null
                // value is checked against BT_ST_Prozent.IsValid, and a rejected value throws and
                // leaves the field unchanged.
                if (this.m_Prozentsatz != value && value != null)
                {
                    BT_Exception fehler;
                    if (!BT_ST_Prozent.IsValid(value, out fehler))
                    {
                        throw fehler;
                    }
                }
                this.m_Prozentsatz = value;
            }
        }
        #endregion


        #region Public Initialize()
        /// <summary>
        /// Setzt Attribute der Klasse auf vordefinierte Initialwerte.
        /// </summary>
        public override void Initialize()
        {
            // These assignments go through the validating setters. The values must satisfy
            // BT_ST_Prozent.IsValid, otherwise the initializing constructor throws.
            this.Ausfinanzierungsgrad = 1.99M;
            this.Betrag = 1.99M;
            this.RuckzudeckendeLeistung = 1.99M;
            this.Endalter = 1;
            this.Prozentsatz = 1.99M;
            #region Initialisierung der Member mit Multiplizität n
            // This replaces any existing list with one default entry. The parameterless
            // constructor leaves the list unset, and its getter then yields an empty list.
            this.RenteAusKapital = new BT_List<BT_VerlaufsEintrag>();
            this.RenteAusKapital.Add(new BT_VerlaufsEintrag(true));
            #endregion
            #region Initialisierung der Member mit Multiplizität 1 oder 0..1
            // Both objects are built through their initializing constructors, so after Initialize,
            // Steigerung is non-null. Whether the counting methods return more than 0 still
            // depends on Steigerung.Beginn_DateTime being set.
            this.LeistungsErhoehung = new BT_Dynamik(true);
            this.Steigerung = new BT_Steigerung(true);
            #endregion
        }
        #endregion
    }
}
