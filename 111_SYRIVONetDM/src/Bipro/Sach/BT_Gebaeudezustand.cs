/*
 * Records the condition of a building as a data contract in the sach XML namespace: three nullable
 * flags (Baumaengel, Durchnaessung, Dachmaengel), each paired with a description string. The flags
 * are stored without checks. Each description setter validates a changed, non-null text through
 * BT_ST_Text255 and throws that exception before storing. Initialize supplies fixed sample values.
 */
using System;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Sach;

namespace SYRIVO.Net.DM.Bipro.Sach
{
    /// <summary>
    /// Gebaeudezustand
    /// </summary>
    [DataContract, Serializable, System.Xml.Serialization.XmlType(TypeName = "Gebaeudezustand", Namespace = "http://www.bipro.net/namespace/sach")]
    public class BT_Gebaeudezustand : BT_ZusaetzlicheGegenstandsdaten
    {
        #region Felder
        /// <summary>
        /// All fields start null. A null flag is distinct from false, and with IsNullable = true it
        /// is written as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<Boolean> m_Baumaengel = null;
        /// <summary>
        /// Descriptions use IsNullable = false, so a null description produces no element at all
        /// rather than a nil one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_BaumaengelBeschreibung = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<Boolean> m_Durchnaessung = null;
        [System.Xml.Serialization.XmlIgnore]
        private string m_DurchnaessungBeschreibung = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<Boolean> m_Dachmaengel = null;
        [System.Xml.Serialization.XmlIgnore]
        private string m_DachmaengelBeschreibung = null;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires; it leaves every field null.
        /// </summary>
        public BT_Gebaeudezustand() : base()
        {
        }
        /// <summary>
        /// Initialize runs after the base constructor only when _initFlag is true.
        /// </summary>
        public BT_Gebaeudezustand(bool _initFlag) : base(_initFlag)
        {
            // Flag gesetzt
            if (_initFlag == true)
                // Initialisieren
                Initialize();
        }
        #endregion
        #region Properties (Boolean)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Baumaengel", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<Boolean> Baumaengel
        {
            get { return m_Baumaengel; }
            set { m_Baumaengel = value; }
        }
        #endregion
        #region Properties (String)
        /// <summary>
        /// The BT_Valid attribute records length limits of 0 to 255 for code that reads it; the
        /// setter does its own check through BT_ST_Text255.
        /// </summary>
        [DataMember()]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [System.Xml.Serialization.XmlElement(ElementName = "BaumaengelBeschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public string BaumaengelBeschreibung
        {
            get { return m_BaumaengelBeschreibung; }
            set
            {
                // Aktuell und letzte Wert unterscheiden sich
                if ((m_BaumaengelBeschreibung != value) &&
                    // Übergabewert nicht null
                    (value != null))
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Text255.IsValid(value, out objException) == false)
                        throw objException;
                }
                m_BaumaengelBeschreibung = value;
            }
        }
        #endregion
        #region Properties (Boolean)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Durchnaessung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<Boolean> Durchnaessung
        {
            get { return m_Durchnaessung; }
            set { m_Durchnaessung = value; }
        }
        #endregion
        #region Properties (String)
        [DataMember()]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [System.Xml.Serialization.XmlElement(ElementName = "DurchnaessungBeschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public string DurchnaessungBeschreibung
        {
            get { return m_DurchnaessungBeschreibung; }
            set
            {
                // Aktuell und letzte Wert unterscheiden sich
                if ((m_DurchnaessungBeschreibung != value) &&
                    // Übergabewert nicht null
                    (value != null))
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Text255.IsValid(value, out objException) == false)
                        throw objException;
                }
                m_DurchnaessungBeschreibung = value;
            }
        }
        #endregion
        #region Properties (Boolean)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Dachmaengel", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
        public Nullable<Boolean> Dachmaengel
        {
            get { return m_Dachmaengel; }
            set { m_Dachmaengel = value; }
        }
        #endregion
        #region Properties (String)
        [DataMember()]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [System.Xml.Serialization.XmlElement(ElementName = "DachmaengelBeschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
        public string DachmaengelBeschreibung
        {
            get { return m_DachmaengelBeschreibung; }
            set
            {
                // Aktuell und letzte Wert unterscheiden sich
                if ((m_DachmaengelBeschreibung != value) &&
                    // Übergabewert nicht null
                    (value != null))
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Text255.IsValid(value, out objException) == false)
                        throw objException;
                }
                m_DachmaengelBeschreibung = value;
            }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// Sets all three flags to false and each description to "Test". The texts go through the
        /// validating setters.
        /// </summary>
        public override void Initialize()
        {
            Baumaengel = false;
            BaumaengelBeschreibung="Test";
            Durchnaessung = false;
            DurchnaessungBeschreibung = "Test";
            Dachmaengel = false;
            DachmaengelBeschreibung = "Test";
        }
        #endregion
    }
}
