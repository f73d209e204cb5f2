/*
 * Holds one fund share of a tariff calculation (an optional guarantee-fund flag, an ISIN and an
 * optional percentage) and serialises it to the tarifierung namespace through both DataContract
 * and XmlSerializer attributes. The ISIN and Prozentsatz setters check new values with
 * BT_ST_ISIN.IsValid and BT_ST_Prozent.IsValid. A failed check throws the BT_Exception those
 * methods hand back instead of storing the value. Passing true to the constructor fills the fields
 * by calling Initialize, which the partial class defines separately.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "FondsAnteil", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public partial class BT_FondsAnteil : BT_Objekt
    {
        [XmlIgnore]
        private bool? m_Garantiefonds;
        [XmlIgnore]
        private decimal? m_Prozentsatz;
        /// <summary>
        /// Starts non-null, so an instance built without Initialize still has an ISIN to serialise.
        /// </summary>
        [XmlIgnore]
        private string m_ISIN = "BTDUMMY99999";

        public BT_FondsAnteil()
        {
        }

        public BT_FondsAnteil(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                // Initialize runs after the base constructor, so its values are assigned on top of
                // whatever the base set up.
                Initialize();
            }
        }

        /// <summary>
        /// Entspricht: xsd:element Datentyp:xsd:boolean Min/Max: 0 .. 1 Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm]
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Garantiefonds", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public bool? Garantiefonds
        {
            get { return m_Garantiefonds; }
            set { this.m_Garantiefonds = value; }
        }
        /// <summary>
        /// Entspricht: xsd:element Datentyp:ISINType Min/Max: 1 .. 1 Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm]
        /// xsd:pattern ISIN: [A-Z]{2}[A-Za-z0-9]{9}\d{1}
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ISIN", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        [BT_ValidAttribute(Pattern = @"[A-Z]{2}[A-Za-z0-9]{9}\d{1}")]
        public string ISIN
        {
            get { return m_ISIN; }
            set
            {
                SYRIVO.Net.Global.Meldung.BT_Exception _fehler;
                // The check is skipped when the new value equals the stored one or is null, so
                // null is always accepted and re-assigning the current ISIN never reaches IsValid.
                if (m_ISIN != value && value != null && !BT_ST_ISIN.IsValid(value, out _fehler))
                {
                    // Nothing is stored on failure; m_ISIN keeps its previous value.
                    throw _fehler;
                }
                this.m_ISIN = value;
            }
        }
        /// <summary>
        /// Entspricht: xsd:element Datentyp:SYRIVO-ST-Prozent Min/Max: 0 .. 1 Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm]
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Prozentsatz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        [BT_ValidAttribute(MinWert = "0")]
        public decimal? Prozentsatz
        {
            get { return m_Prozentsatz; }
            set
            {
                SYRIVO.Net.Global.Meldung.BT_Exception _fehler;
                // Same rule as ISIN: null (HasValue false) and an unchanged value bypass
                // BT_ST_Prozent.IsValid, e.g. assigning 1.99m while m_Prozentsatz is 1.99 does not
                // validate.
                if (m_Prozentsatz != value && value.HasValue && !BT_ST_Prozent.IsValid(value, out _fehler))
                {
                    throw _fehler;
                }
                this.m_Prozentsatz = value;
            }
        }
    }
}
