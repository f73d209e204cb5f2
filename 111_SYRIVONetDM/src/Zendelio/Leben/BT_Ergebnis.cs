/*
 * Carries two optional yes/no results as a serializable object for XML and data-contract
 * transport. A null property means no answer was set, and Initialize turns both into false when
 * the object is built with the init flag.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Xml;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "Ergebnis", Namespace="http://services.insurer.example/bipro/zendelio-leben")]
    public class BT_Ergebnis : BT_Objekt
    {
    /// <summary>
    /// Parameterloser Default-Konstruktor
    /// </summary>
    public BT_Ergebnis()
    {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_initFlag">Initialisierung durchführen?</param>
    public BT_Ergebnis(bool _initFlag)
        : base(_initFlag)
    {
            // The base constructor runs first with the same flag, and then Initialize fills this
            // class's defaults. The parameterless constructor skips both, so the two flags stay
            // null.
            if (_initFlag)
            {
                Initialize();
            }
    }


    #region Properties
    
        /// <summary>
        /// Backing fields are kept out of XML, and only the public properties below are serialized.
        /// Because IsNullable is set, a null value is written as an element marked xsi:nil rather
        /// than left out.
        /// </summary>
        [XmlIgnore]
        private Nullable<bool> m_MinTodesfallschutzErfuellt;
        /// <summary>
        /// (Nullable)
        /// Optionale Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "MinTodesfallschutzErfuellt", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = true)]
        [DataMember()]
        public Nullable<bool> MinTodesfallschutzErfuellt 
        { 
            get { return this.m_MinTodesfallschutzErfuellt; }
            set { this.m_MinTodesfallschutzErfuellt = value; }
        }
    
        [XmlIgnore]
        private Nullable<bool> m_BeitragUebersteigtLeistung;
        /// <summary>
        /// (Nullable)
        /// Optionale Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "BeitragUebersteigtLeistung", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = true)]
        [DataMember()]
        public Nullable<bool> BeitragUebersteigtLeistung 
        { 
            get { return this.m_BeitragUebersteigtLeistung; }
            set { this.m_BeitragUebersteigtLeistung = value; }
        }
    #endregion
	
    #region Methoden
    public override void Initialize()
    {
        this.MinTodesfallschutzErfuellt = false;
        this.BeitragUebersteigtLeistung = false;
    }
    #endregion
	}
}
