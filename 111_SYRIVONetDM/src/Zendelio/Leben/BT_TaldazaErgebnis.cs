/*
 * Holds premium figures of a result as a serializable object: a list of gross premiums, an initial
 * premium and a total valuation sum. Only the total is checked in its setter, and the list is
 * created on demand. The flag constructor calls Initialize after the base constructor, and
 * Initialize fills all three with fixed values.
 */
using System;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Xml.Serialization;
using System.Xml;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "TaldazaErgebnis", Namespace="http://services.insurer.example/bipro/zendelio-leben")]
    public class BT_TaldazaErgebnis : BT_Objekt
    {
    /// <summary>
    /// Parameterloser Default-Konstruktor
    /// </summary>
    public BT_TaldazaErgebnis()
    {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_initFlag">Initialisierung durchführen?</param>
    public BT_TaldazaErgebnis(bool _initFlag)
        : base(_initFlag)
    {
            if (_initFlag)
            {
                Initialize();
            }
    }


    #region Properties
    
        [XmlIgnore]
        private BT_List<Nullable<decimal>> m_Bruttobeitrag;
        /// <summary>
        /// (Nullable)
        /// Optionale Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "Bruttobeitrag", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = true)]
        [DataMember()]
        public BT_List<Nullable<decimal>> Bruttobeitrag 
        { 
            get
            {
                // The getter never returns null. A missing list, including one set to null through
                // the setter, is replaced by a new empty list on the next read, so callers can Add
                // without a null check.
                if(this.m_Bruttobeitrag == null)
                    this.m_Bruttobeitrag = new BT_List<Nullable<decimal>>();
                return this.m_Bruttobeitrag;
            }
            set { this.m_Bruttobeitrag = value; }
        }
    
        [XmlIgnore]
        private Nullable<decimal> m_Einloesebeitrag;
        /// <summary>
        /// (Nullable)
        /// Optionale Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "Einloesebeitrag", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = true)]
        [DataMember()]
        public Nullable<decimal> Einloesebeitrag 
        { 
            get { return this.m_Einloesebeitrag; }
            set { this.m_Einloesebeitrag = value; }
        }
    
        [XmlIgnore]
        private Nullable<decimal> m_Gesamtbewertungssumme;
        /// <summary>
        /// (Nullable)
        /// Optionale Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "Gesamtbewertungssumme", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = true)]
        [DataMember()]
        [BT_ValidAttribute(MaxNachkommastellen="2",MaxWert="9999999999.99")]
        public Nullable<decimal> Gesamtbewertungssumme 
        { 
            get { return this.m_Gesamtbewertungssumme; }
            set
            {
                // Nullable Equals treats two nulls as equal and compares decimals by value.
                // Setting 1.990m over a stored 1.99m therefore skips validation, yet the line
                // below still stores 1.990m with its new scale. Null is always stored unchecked.
                if (!m_Gesamtbewertungssumme.Equals(value))
                {
                    if(value != null)
                    {
                        BT_Exception BT_ValidierungsFehler;
        // BT_ST_Betrag.IsValid decides whether the amount is accepted. The attribute above
        // declares at most two decimals and a maximum of 9999999999.99. On failure the thrown
        // error leaves the old value in place.
        if (!BT_ST_Betrag.IsValid(value, out BT_ValidierungsFehler))
                        {
                            throw BT_ValidierungsFehler;
                        }
                    }

                }
                this.m_Gesamtbewertungssumme = value;
            }
        }
    #endregion
	
    #region Methoden
    public override void Initialize()
    {
        // The list is replaced rather than cleared, so any earlier list is dropped. After these
        // lines Bruttobeitrag holds exactly one entry, 1.99, and the total passes through its
        // validating setter.
        this.Bruttobeitrag = new BT_List<decimal?>();
        this.Bruttobeitrag.Add(1.99m);
        this.Einloesebeitrag = 1.99m;
        this.Gesamtbewertungssumme = 1.99m;
    }
    #endregion
	}
}
