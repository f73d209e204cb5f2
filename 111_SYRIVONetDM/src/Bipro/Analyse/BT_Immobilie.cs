/*
 * Describes a property or building for analysis data. It holds nullable fields, each written as an
 * XML element only when set. The setters for construction year, building sum and value run a BIPRO
 * type validator and throw on failure. The other setters store any value. Three Set methods turn
 * loose text from an input source into the typed fields. GetEigentumTypText then reads Eigentum
 * and Immobilientyp to build a short German phrase, so those two should be set first.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    [Serializable, DataContract, XmlType(TypeName = "Immobilie", Namespace = "http://www.bipro.net/namespace/analyse")]
    public class BT_Immobilie : BT_Gegenstand
    {
        #region Member Variables
        [XmlIgnore]
        private Nullable<Int32> m_Baujahr;
        [XmlIgnore]
        private Nullable<Decimal> m_Bausumme;
        [XmlIgnore]
        private Nullable<BT_ST_Gebaeudeeigentum> m_Eigentum;
        [XmlIgnore]
        private Nullable<Int32> m_FassungsvermoegenOeltank;
        [XmlIgnore]
        private Nullable<BT_ST_Immobilientyp> m_Immobilientyp;
        [XmlIgnore]
        private Nullable<Boolean> m_OeltankVorhanden;
        [XmlIgnore]
        private Nullable<BT_ST_Waehrungsschluessel> m_Waehrung;
        [XmlIgnore]
        private Nullable<Decimal> m_Wert;
        [XmlIgnore]
        private Nullable<BT_ST_Berechnungseinheit> m_Werteinheit;
        [XmlIgnore]
        private Nullable<Int32> m_Wohnflaeche;
        #endregion

        #region Constructors

        public BT_Immobilie()
        {
        }

        /// <summary>
        /// When _initFlag is true, Initialize runs after the base constructor. The parameterless
        /// constructor leaves every field null for deserialization.
        /// </summary>
        public BT_Immobilie(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag) Initialize();
        }
        #endregion

        #region Properties
        [XmlElement(ElementName = "Baujahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        [BT_Valid(MaxWert = "9999")]
        public Nullable<Int32> Baujahr
        {
            get
            {
                return m_Baujahr;
            }
            set
            {
                // Validation runs only when the value changes and is not null. Assigning null
                // clears the year without a check. A failing BT_ST_Jahr check throws the returned
                // BT_Exception before m_Baujahr is touched, so the old year is kept. The BT_Valid
                // attribute records an upper bound of 9999.
                if(m_Baujahr != value)
                {
                    if (value != null)
                    {
                        BT_Exception ex;

                        if (!BT_ST_Jahr.IsValid(value, out ex))
                        {
                            throw ex;
                        }
                    }
                }
                m_Baujahr = value;
            }
        }
        [XmlElement(ElementName = "Bausumme", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
        public Nullable<Decimal> Bausumme
        {
            get
            {
                return m_Bausumme;
            }
            set
            {
                // Same pattern as Baujahr, but checked with BT_ST_Betrag. The attribute records at
                // most 9999999999.99 with two decimal places.
                if(m_Bausumme != value)
                {
                    if (value != null)
                    {
                        BT_Exception ex;

                        if (!BT_ST_Betrag.IsValid(value, out ex))
                        {
                            throw ex;
                        }
                    }
                }
                m_Bausumme = value;
            }
        }
        /// <summary>
        /// No validator is applied here, so any BT_ST_Gebaeudeeigentum value, including an integer
        /// cast to the enum, is stored as given.
        /// </summary>
        [XmlElement(ElementName = "Eigentum", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<BT_ST_Gebaeudeeigentum> Eigentum
        {
            get
            {
                return m_Eigentum;
            }
            set
            {
                m_Eigentum = value;
            }
        }
        [XmlElement(ElementName = "FassungsvermoegenOeltank", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<Int32> FassungsvermoegenOeltank
        {
            get
            {
                return m_FassungsvermoegenOeltank;
            }
            set
            {
                m_FassungsvermoegenOeltank = value;
            }
        }
        [XmlElement(ElementName = "Immobilientyp", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<BT_ST_Immobilientyp> Immobilientyp
        {
            get
            {
                return m_Immobilientyp;
            }
            set
            {
                m_Immobilientyp = value;
            }
        }
        [XmlElement(ElementName = "OeltankVorhanden", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<Boolean> OeltankVorhanden
        {
            get
            {
                return m_OeltankVorhanden;
            }
            set
            {
                m_OeltankVorhanden = value;
            }
        }
        [XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<BT_ST_Waehrungsschluessel> Waehrung
        {
            get
            {
                return m_Waehrung;
            }
            set
            {
                m_Waehrung = value;
            }
        }
        [XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
        public Nullable<Decimal> Wert
        {
            get
            {
                return m_Wert;
            }
            set
            {
                // Uses the same BT_ST_Betrag check and limits as Bausumme. An exception leaves the
                // previous value in place.
                if(m_Wert != value)
                {
                    if (value != null)
                    {
                        BT_Exception ex;

                        if (!BT_ST_Betrag.IsValid(value, out ex))
                        {
                            throw ex;
                        }
                    }
                }
                m_Wert = value;
            }
        }
        [XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<BT_ST_Berechnungseinheit> Werteinheit
        {
            get
            {
                return m_Werteinheit;
            }
            set
            {
                m_Werteinheit = value;
            }
        }
        [XmlElement(ElementName = "Wohnflaeche", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse"), DataMember]
        public Nullable<Int32> Wohnflaeche
        {
            get
            {
                return m_Wohnflaeche;
            }
            set
            {
                m_Wohnflaeche = value;
            }
        }
        #endregion

		#region Public Funktionen
        /// <summary>
        /// Assigns through the properties, so Baujahr, Bausumme and Wert pass through their
        /// validators here too. Eigentum, Immobilientyp, Waehrung and Werteinheit stay untouched.
        /// </summary>
        public override void Initialize()
        {
            Baujahr = 1;
			Bausumme = 1.99M;
            Wert = 1.99M;
            Wohnflaeche = 1;
			OeltankVorhanden = false;
            FassungsvermoegenOeltank = 1;

        }

        /// <summary>
        /// Only the first character is examined. "ja" or "Jein" give true, "nein" gives false, and
        /// null or "" give null. Any other first letter, such as "x", leaves the current value
        /// unchanged.
        /// </summary>
        public void SetOeltankVorhanden( string _oeltankvorhanden)
        {
            if (String.IsNullOrEmpty(_oeltankvorhanden))
            {
                OeltankVorhanden = null;
            }
            else if (_oeltankvorhanden[0] == 'j' || _oeltankvorhanden[0] == 'J')
            {
                OeltankVorhanden = true;
            }
            else if (_oeltankvorhanden[0] == 'n' || _oeltankvorhanden[0] == 'N')
            {
                OeltankVorhanden = false;
            }
        }

        public void SetEigentum(String _eigentum)
        {
            // An exact, case-sensitive match against the enum member names is tried first, so
            // "Miete_04" parses directly. A null input fails this test and then reaches the null
            // branch.
            if (Enum.GetNames(typeof(BT_ST_Gebaeudeeigentum)).Contains(_eigentum))
            {
                Eigentum = (BT_ST_Gebaeudeeigentum)Enum.Parse(typeof(BT_ST_Gebaeudeeigentum), _eigentum);
            }
            else if(String.IsNullOrEmpty(_eigentum))
            {
                Eigentum = null;
            }
            else if (_eigentum.Contains("Gemeinschaft"))
            {
                Eigentum = BT_ST_Gebaeudeeigentum.Eigentumsgemeinschaft_03;
            }
            else if (_eigentum.Contains("Allein") || _eigentum.Contains("Eigentum"))
            {
                Eigentum = BT_ST_Gebaeudeeigentum.AlleinEigentum_01;
            }
            else if (_eigentum.Contains("Miete"))
            {
                Eigentum = BT_ST_Gebaeudeeigentum.Miete_04;
            }
            else if (_eigentum.Contains("Niess"))
            {
                Eigentum = BT_ST_Gebaeudeeigentum.Niessbrauch_05;
            }
            else if (_eigentum.Contains("Teil"))
            {
                Eigentum = BT_ST_Gebaeudeeigentum.TeilEigentum_02;
            }
        }

        public void SetImmobilientyp(String _immobilientyp)
        {
            // Exact enum names such as "Wohnung" parse directly. Null and "" then clear the field.
            if (Enum.GetNames(typeof(BT_ST_Immobilientyp)).Contains(_immobilientyp))
            {
                Immobilientyp = (BT_ST_Immobilientyp)Enum.Parse(typeof(BT_ST_Immobilientyp), _immobilientyp);
            }
            else if (String.IsNullOrEmpty(_immobilientyp))
            {
                Immobilientyp = null;
            }
            else if (_immobilientyp.Contains("Ein") || _immobilientyp.Contains("EFH"))
            {
                Immobilientyp = BT_ST_Immobilientyp.Einfamilienhaus;
            }
            else if (_immobilientyp.Contains("Zwei") || _immobilientyp.Contains("ZFH"))
            {
                Immobilientyp = BT_ST_Immobilientyp.Zweifamilienhaus;
            }
            else if (_immobilientyp.Contains("Wohnung"))
            {
                Immobilientyp = BT_ST_Immobilientyp.Wohnung;
            }
            else if (_immobilientyp.Contains("Mehr") || _immobilientyp.Contains("MFH"))
            {
                Immobilientyp = BT_ST_Immobilientyp.Mehrfamilienhaus;
            }
            else if (_immobilientyp.Contains("Gewerblich"))
            {
                Immobilientyp = BT_ST_Immobilientyp.GewerblichesObjekt;
            }
            else if (_immobilientyp.Contains("Grund"))
            {
                Immobilientyp = BT_ST_Immobilientyp.Grundstueck;
            }
        }

        public String GetEigentumTypText()
        {
            // The phrase is built in two parts: an adjective from Eigentum, then a noun from
            // Immobilientyp. If both are null, the result is "".
            StringBuilder builder = new StringBuilder();
            if (Eigentum != null)
            {
                // Only Miete_04 yields "vermietete". Every other ownership value yields
                // "selbstgenutzte".
                if (Eigentum.Value == BT_ST_Gebaeudeeigentum.Miete_04)
                {
                    builder.Append("vermietete");
                }
                else
                {
                    builder.Append("selbstgenutzte");
                }
            }

            if (Immobilientyp != null)
            {
                // The separator is added only when an adjective was written, so a null Eigentum
                // gives the bare noun. Einfamilienhaus gets a plain space, and all other types get
                // "s ". For example, Miete_04 with Mehrfamilienhaus produces "vermietetes
                // Mehrfamilienhaus".
                if(builder.Length > 0)
                {
                    if (Immobilientyp.Value == BT_ST_Immobilientyp.Einfamilienhaus)
                    {
                        builder.Append(" ");
                    }
                    else
                    {
                        builder.Append("s ");
                    }
                }
                if (Immobilientyp.Value == BT_ST_Immobilientyp.GewerblichesObjekt)
                {
                    builder.Append("gewerbliches Objekt");
                }
                else if (Immobilientyp.Value == BT_ST_Immobilientyp.Grundstueck)
                {
                    builder.Append("Grundstück");
                }
                else
                {
                    // The remaining types use their enum member name as text. For example,
                    // Zweifamilienhaus appears as "Zweifamilienhaus".
                    builder.Append(Immobilientyp.Value.ToString());
                }
            }
            return builder.ToString();
        }
        #endregion
    }
}
