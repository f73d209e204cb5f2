/*
 * Holds the building risk factors of an insured property as a data contract serialised into the
 * sach XML namespace: floor areas, ownership, usage, building value and currency as nullable
 * scalars, plus lists of safeguards, prior claims and question sets. Each public property wraps a
 * private field that is itself excluded from XML, so element names come only from the property
 * attributes. The two decimal setters validate a changed, non-null value and throw before the
 * field changes. List getters create an empty list on first read. Nutzungsart is kept in the
 * extension object reached through the private GebaeudeEinflussfaktorenErweiterung property, not
 * in a field of its own.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Sach;
using SYRIVO.Net.DM.Zendelio.Sach;


namespace SYRIVO.Net.DM.Bipro.Sach
{
    /// <summary>
    /// GebaeudeEinflussfaktoren
    /// </summary>
    [DataContract, Serializable, System.Xml.Serialization.XmlType(TypeName = "GebaeudeEinflussfaktoren", Namespace = "http://www.bipro.net/namespace/sach")]
    public class BT_GebaeudeEinflussfaktoren : BT_ZusaetzlicheGegenstandsdaten
    {
        #region Felder
        /// <summary>
        /// Every backing field starts null, so a default-constructed object carries no values; for
        /// the nullable scalars, IsNullable = true makes a null value appear as a nil element
        /// rather than being left out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<BT_ST_RisikokennzifferWohngebaeude> m_Hausart = null;
        /// <summary>
        /// The area setters store any int, including zero or negative values; only the two decimal
        /// properties validate what they receive.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<int> m_Wohnflaeche = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<int> m_Nutzflaeche = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<int> m_WohnflaecheOberirdisch = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<int> m_GewerbeflaecheOberirdisch = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<int> m_WohnflaecheKeller = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<int> m_GewerbeflaecheKeller = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<BT_ST_Gebaeudeeigentum> m_Gebaeudeeigentum = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<BT_ST_Nutzung> m_Nutzung = null;
        /// <summary>
        /// The four list fields stay null until a list is assigned or their getter first runs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_EnumBetriebsartBasis> m_Betriebsart = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<decimal> m_AnteilGewerblicheNutzung = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<BT_ST_Gebaeudewertermittlung> m_Gebaeudewertermittlung = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<decimal> m_GebaeudewertAktuell = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<BT_ST_Waehrungsschluessel> m_GebaeudewertWaehrung = null;
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Sicherung> m_Sicherung = null;
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Vorschaden> m_Vorschaden = null;
        [System.Xml.Serialization.XmlIgnore]
        private BT_List<BT_Fragenkomplex> m_Fragenkomplex = null;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires; it leaves all fields null.
        /// </summary>
        public BT_GebaeudeEinflussfaktoren()
            : base()
        {
        }
        /// <summary>
        /// Initialize runs after the base constructor only when _initFlag is true, and then
        /// overwrites fields with sample values.
        /// </summary>
        public BT_GebaeudeEinflussfaktoren(bool _initFlag) : base(_initFlag)
        {
            // Flag gesetzt
            if (_initFlag == true)
                // Initialisieren
                Initialize();
        }
        #endregion
        #region Properties (BT_ST_RisikokennzifferWohngebaeude)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Hausart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<BT_ST_RisikokennzifferWohngebaeude> Hausart
        {
            get { return m_Hausart; }
            set { m_Hausart = value; }
        }
        #endregion
        #region Properties (Int32)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Wohnflaeche", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<int> Wohnflaeche
        {
            get { return m_Wohnflaeche; }
            set { m_Wohnflaeche = value; }
        }
        #endregion
        #region Properties (Int32)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Nutzflaeche", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<int> Nutzflaeche
        {
            get { return m_Nutzflaeche; }
            set { m_Nutzflaeche = value; }
        }
        #endregion
        #region Properties (Int32)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "WohnflaecheOberirdisch", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<int> WohnflaecheOberirdisch
        {
            get { return m_WohnflaecheOberirdisch; }
            set { m_WohnflaecheOberirdisch = value; }
        }
        #endregion
        #region Properties (Int32)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "GewerbeflaecheOberirdisch", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<int> GewerbeflaecheOberirdisch
        {
            get { return m_GewerbeflaecheOberirdisch; }
            set { m_GewerbeflaecheOberirdisch = value; }
        }
        #endregion
        #region Properties (Int32)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "WohnflaecheKeller", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<int> WohnflaecheKeller
        {
            get { return m_WohnflaecheKeller; }
            set { m_WohnflaecheKeller = value; }
        }
        #endregion
        #region Properties (Int32)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "GewerbeflaecheKeller", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<int> GewerbeflaecheKeller
        {
            get { return m_GewerbeflaecheKeller; }
            set { m_GewerbeflaecheKeller = value; }
        }
        #endregion
        #region Properties (BT_ST_Gebaeudeeigentum)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Gebaeudeeigentum", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<BT_ST_Gebaeudeeigentum> Gebaeudeeigentum
        {
            get { return m_Gebaeudeeigentum; }
            set { m_Gebaeudeeigentum = value; }
        }
        #endregion
        #region Properties (BT_ST_Nutzung)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Nutzung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<BT_ST_Nutzung> Nutzung
        {
            get { return m_Nutzung; }
            set { m_Nutzung = value; }
        }
        #endregion
        #region Properties (BT_EnumBetriebsart)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Betriebsart", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public BT_List<BT_EnumBetriebsartBasis> Betriebsart
        {
            // The getter never returns null: a missing list is created empty and stored, so
            // callers can Add without a check. Assigning null only makes the next read start a
            // fresh empty list, and with IsNullable = false an empty list writes no Betriebsart
            // element.
            get
            {
                if (m_Betriebsart == null)
                    m_Betriebsart = new BT_List<BT_EnumBetriebsartBasis>();
                return m_Betriebsart;
            }
            set { m_Betriebsart = value; }
        }
        #endregion
        #region Properties (Decimal)
        /// <summary>
        /// The BT_Valid attribute records a minimum of 0 for code that reads it; the setter does
        /// its own check through BT_ST_Prozent.
        /// </summary>
        [DataMember()]
        [BT_Valid(MinWert = "0")]
        [System.Xml.Serialization.XmlElement(ElementName = "AnteilGewerblicheNutzung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<decimal> AnteilGewerblicheNutzung
        {
            get { return m_AnteilGewerblicheNutzung; }
            set
            {
                // Aktuell und letzte Wert unterscheiden sich
                if ((m_AnteilGewerblicheNutzung != value) &&
                    // Übergabewert nicht null
                    (value != null))
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Prozent.IsValid(value, out objException) == false)
                        throw objException;
                }
                m_AnteilGewerblicheNutzung = value;
            }
        }
        #endregion
        #region Properties (BT_ST_Gebaeudewertermittlung)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Gebaeudewertermittlung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<BT_ST_Gebaeudewertermittlung> Gebaeudewertermittlung
        {
            get { return m_Gebaeudewertermittlung; }
            set { m_Gebaeudewertermittlung = value; }
        }
        #endregion
        #region Properties (Decimal)
        [DataMember()]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        [System.Xml.Serialization.XmlElement(ElementName = "GebaeudewertAktuell", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<decimal> GebaeudewertAktuell
        {
            get { return m_GebaeudewertAktuell; }
            set
            {
                // Aktuell und letzte Wert unterscheiden sich
                if ((m_GebaeudewertAktuell != value) &&
                    // Übergabewert nicht null
                    (value != null))
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Betrag.IsValid(value, out objException) == false)
                        throw objException;
                }
                m_GebaeudewertAktuell = value;
            }
        }
        #endregion
        #region Properties (BT_ST_Waehrungsschluessel)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "GebaeudewertWaehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<BT_ST_Waehrungsschluessel> GebaeudewertWaehrung
        {
            get { return m_GebaeudewertWaehrung; }
            set { m_GebaeudewertWaehrung = value; }
        }
        #endregion
        #region Properties (BT_Sicherung)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Sicherung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public BT_List<BT_Sicherung> Sicherung
        {
            get
            {
                // Same lazy creation as Betriebsart: the first read stores and returns an empty
                // list.
                if (m_Sicherung == null)
                    m_Sicherung = new BT_List<BT_Sicherung>();
                return m_Sicherung;
            }
            set { m_Sicherung = value; }
        }
        #endregion
        #region Properties (BT_Vorschaden)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Vorschaden", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public BT_List<BT_Vorschaden> Vorschaden
        {
            get
            {
                // Lazily created like Sicherung.
                if (m_Vorschaden == null)
                    m_Vorschaden = new BT_List<BT_Vorschaden>();
                return m_Vorschaden;
            }
            set { m_Vorschaden = value; }
        }
        #endregion
        #region Properties (BT_Fragenkomplex)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Fragenkomplex", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public BT_List<BT_Fragenkomplex> Fragenkomplex
        {
            get
            {
                // Lazily created like Sicherung.
                if (m_Fragenkomplex == null)
                    m_Fragenkomplex = new BT_List<BT_Fragenkomplex>();
                return m_Fragenkomplex;
            }
            set { m_Fragenkomplex = value; }
        }
        #endregion
        #region Zusatzeigenschaften Erweiterung
        /// <summary>
        /// Resolves the extension object that holds this class's extra properties. An empty
        /// Erweiterung is first filled with a new BT_GebaeudeEinflussfaktorenErweiterung. An
        /// extension already of that type is returned as is, and any other object is handed to
        /// ErweiterungUmwandeln. Reading it can therefore assign Erweiterung as a side effect, even
        /// from a getter.
        /// </summary>
        [XmlIgnore()]
        private BT_GebaeudeEinflussfaktorenErweiterung GebaeudeEinflussfaktorenErweiterung
        {
            get
            {
                if (Erweiterung == null)
                    Erweiterung = new BT_GebaeudeEinflussfaktorenErweiterung();

                var test = Erweiterung as BT_GebaeudeEinflussfaktorenErweiterung;
                if (test == null)
                {
                    test = ErweiterungUmwandeln<BT_GebaeudeEinflussfaktorenErweiterung>();
                }

                // Reached only when Clone returns null; the thrown message names the original
                // extension type, which a failed conversion leaves in place.
                if (test == null)
                {
                    BT_MeldungsFactory objBT_MeldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    string Meldungs = string.Format(global::SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(objBT_MeldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Meldungs));
                }

                return test;
            }
        }

        /// <summary>
        /// This property is ignored by XmlSerializer and has no DataMember, so it has no element of
        /// its own. Both get and set go through GebaeudeEinflussfaktorenErweiterung, which may
        /// first create or convert the extension and throws when the result is still not the
        /// expected type.
        /// </summary>
        [XmlIgnore()]
        public BT_ST_Benutzung? Nutzungsart
        {
            get
            {
                return GebaeudeEinflussfaktorenErweiterung.Nutzungsart;
            }
            set
            {
                GebaeudeEinflussfaktorenErweiterung.Nutzungsart = value;
            }
        }
        #endregion
        #region Methoden

        /// <summary>
        /// Fills the object with fixed sample data: every area becomes 1, both decimals become
        /// 1.99, and each of the three object lists is replaced by a list holding one element built
        /// with its own init flag. Hausart, Gebaeudeeigentum, Nutzung, Betriebsart,
        /// Gebaeudewertermittlung, GebaeudewertWaehrung and Nutzungsart are left as they were. The
        /// decimals pass through the validating setters.
        /// </summary>
        public override void Initialize()
        {
            Wohnflaeche = 1;
            Nutzflaeche = 1;
            WohnflaecheOberirdisch = 1;
            GewerbeflaecheOberirdisch = 1;
            WohnflaecheKeller = 1;
            GewerbeflaecheKeller = 1;
            // The Decimal(double) constructor rounds to 15 significant digits, so 1.99 arrives as
            // exactly 1.99m.
            AnteilGewerblicheNutzung = new Decimal(1.99);
            GebaeudewertAktuell = new Decimal(1.99);
            // Assigning a new list first discards earlier entries, so repeated calls still leave
            // exactly one Sicherung, one Vorschaden and one Fragenkomplex.
            Sicherung = new BT_List<BT_Sicherung>();
            Sicherung.Add(new BT_Sicherung(true));
            Vorschaden = new BT_List<BT_Vorschaden>();
            Vorschaden.Add(new BT_Vorschaden(true));
            Fragenkomplex = new BT_List<BT_Fragenkomplex>();
            Fragenkomplex.Add(new BT_Fragenkomplex(true));
            
        }
        #endregion
    }
}
