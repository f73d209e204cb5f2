/*
 * Holds one calculated pension result as a serializable data object: ages in years and months,
 * pension and pensionable-salary amounts, pension rate, pension deduction, a pension-type value
 * and a minimum-pension flag. Every value is a nullable field behind a property that XmlSerializer
 * and the DataContract serializer write under the zendelio-partner namespace, with a null written
 * as an xsi:nil element. Only the two amount setters validate their input; the other setters store
 * any value. Constructing with true runs the base constructor and then Initialize, which fills
 * sample values through the same setters.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System;
    using System.Collections.Generic;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Properties;
    
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="BrainForceErgebnis", Namespace="http://services.evrador.de/bipro/zendelio-partner")]
    public class BT_BrainForceErgebnis : BT_Objekt
    {
        /// <summary>
        /// Das Alter in Jahren.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Int32> m_AlterJahre;
        
        /// <summary>
        /// Das Alter in Monate.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Int32> m_AlterMonate;
        
        /// <summary>
        /// Backing field for Pension; it stays null until set, and only the setter guards it.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Decimal> m_Pension;
        
        /// <summary>
        /// Backing field for RuhegehaltfaehigeDienstbezuege, guarded the same way as m_Pension.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Decimal> m_RuhegehaltfaehigeDienstbezuege;
        
        /// <summary>
        /// Der Ruhegehaltssatz.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Decimal> m_Ruhegehaltssatz;
        
        /// <summary>
        /// Der Versorgungsabschlag.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Decimal> m_Versorgungsabschlag;
        
        /// <summary>
        /// Backing field for Art; Initialize never sets it, so even an initialised object carries
        /// no pension type.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<BT_ST_Versorgungsart> m_Art;
        
        /// <summary>
        /// Backing field for IstMindestversorgung; null means "not stated", which is kept apart
        /// from false.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.Boolean> m_IstMindestversorgung;
        
        /// <summary>
        /// Standardkonstruktor der BT_BrainForceErgebnis-Klasse.
        /// </summary>
        public BT_BrainForceErgebnis()
        {
        }
        
        /// <summary>
        /// Standardkonstruktor der BT_BrainForceErgebnis-Klasse.
        /// </summary>
        public BT_BrainForceErgebnis(bool _initFlag) : 
                base(_initFlag)
        {
            // The base constructor has already run with the same flag, so Initialize works on an
            // object whose base part is set up.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// Das Alter in Jahren.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="AlterJahre", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<System.Int32> AlterJahre
        {
            get
            {
                return this.m_AlterJahre;
            }
            set
            {
                this.m_AlterJahre = value;
            }
        }
        
        /// <summary>
        /// Das Alter in Monate.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="AlterMonate", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<System.Int32> AlterMonate
        {
            get
            {
                return this.m_AlterMonate;
            }
            set
            {
                this.m_AlterMonate = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="Pension", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        [BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public System.Nullable<System.Decimal> Pension
        {
            get
            {
                return this.m_Pension;
            }
            set
            {
                System.Nullable<System.Decimal> oldValue = this.m_Pension;
                System.Nullable<System.Decimal> newValue = value;
                // Detects a real change. Equal default values alone are not enough, because null
                // and 0 both give 0. For example, old null and new 0 differ in HasValue and count
                // as a change, while assigning 5.00 over 5.00 skips validation.
                if ((((oldValue.GetValueOrDefault() == newValue.GetValueOrDefault())
                            && (oldValue.HasValue == newValue.HasValue)) 
                            == false))
                {
                    // Clearing to null is always accepted; only a non-null new value goes to the
                    // amount check.
                    if ((value.HasValue == true))
                    {
                        BT_Exception exception;
                        // BT_ST_Betrag.IsValid decides and supplies the exception. On failure that
                        // exception is thrown and the field keeps its old value, because the
                        // assignment below is never reached. The BT_ValidAttribute on the property
                        // declares the limits of two decimal places and 9999999999.99.
                        if ((BT_ST_Betrag.IsValid(value, out exception) == false))
                        {
                            throw exception;
                        }
                    }
                }
                this.m_Pension = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="RuhegehaltfaehigeDienstbezuege", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        [BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public System.Nullable<System.Decimal> RuhegehaltfaehigeDienstbezuege
        {
            get
            {
                return this.m_RuhegehaltfaehigeDienstbezuege;
            }
            set
            {
                System.Nullable<System.Decimal> oldValue = this.m_RuhegehaltfaehigeDienstbezuege;
                System.Nullable<System.Decimal> newValue = value;
                // This uses the same change test as Pension, so the check runs only when the value
                // or its presence differs from the stored one.
                if ((((oldValue.GetValueOrDefault() == newValue.GetValueOrDefault())
                            && (oldValue.HasValue == newValue.HasValue)) 
                            == false))
                {
                    if ((value.HasValue == true))
                    {
                        BT_Exception exception;
                        // A rejected amount throws before the assignment, leaving the previous
                        // value in place.
                        if ((BT_ST_Betrag.IsValid(value, out exception) == false))
                        {
                            throw exception;
                        }
                    }
                }
                this.m_RuhegehaltfaehigeDienstbezuege = value;
            }
        }
        
        /// <summary>
        /// Der Ruhegehaltssatz.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Ruhegehaltssatz", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<System.Decimal> Ruhegehaltssatz
        {
            get
            {
                return this.m_Ruhegehaltssatz;
            }
            set
            {
                // Unlike the amount properties, this has no range check, so any decimal, including
                // a negative one, is stored.
                this.m_Ruhegehaltssatz = value;
            }
        }
        
        /// <summary>
        /// Der Versorgungsabschlag.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Versorgungsabschlag", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<System.Decimal> Versorgungsabschlag
        {
            get
            {
                return this.m_Versorgungsabschlag;
            }
            set
            {
                // Stored without validation, like Ruhegehaltssatz.
                this.m_Versorgungsabschlag = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="Art", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<BT_ST_Versorgungsart> Art
        {
            get
            {
                return this.m_Art;
            }
            set
            {
                this.m_Art = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="IstMindestversorgung", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public System.Nullable<System.Boolean> IstMindestversorgung
        {
            get
            {
                return this.m_IstMindestversorgung;
            }
            set
            {
                this.m_IstMindestversorgung = value;
            }
        }
        
        /// <summary>
        /// Sets sample values on every property except Art. It goes through the setters, so Pension
        /// and RuhegehaltfaehigeDienstbezuege are passed to BT_ST_Betrag.IsValid when they change
        /// to 1.99. The raw setters of the other properties store their values directly.
        /// </summary>
        public override void Initialize()
        {
            this.AlterJahre = new System.Nullable<int>(1);
            this.AlterMonate = new System.Nullable<int>(1);
            this.Pension = new System.Nullable<decimal>(1.99m);
            this.RuhegehaltfaehigeDienstbezuege = new System.Nullable<decimal>(1.99m);
            this.Ruhegehaltssatz = new System.Nullable<decimal>(1.99m);
            this.Versorgungsabschlag = new System.Nullable<decimal>(1.99m);
            // An explicit false makes an initialised object serialize this flag as a value rather
            // than as nil.
            this.IstMindestversorgung = new System.Nullable<bool>(false);
        }
    }
}
