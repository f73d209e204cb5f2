/*
 * Holds the two text fields of a form check result, a reason and its classification, on top of
 * BT_Datei, and checks each text through a BT_ST type in its setter before storing it. The flag
 * constructor runs Initialize after the base constructor. Initialize sets both fields through
 * those setters, so the defaults pass the same check.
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
    [XmlType(TypeName = "FormularPruefergebnis", Namespace="http://services.insurer.example/bipro/zendelio-leben")]
    public class BT_FormularPruefergebnis : BT_Datei
    {
    /// <summary>
    /// Parameterloser Default-Konstruktor
    /// </summary>
    public BT_FormularPruefergebnis()
    {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_initFlag">Initialisierung durchführen?</param>
    public BT_FormularPruefergebnis(bool _initFlag)
        : base(_initFlag)
    {
            if (_initFlag)
            {
                Initialize();
            }
    }


    #region Properties
    
        [XmlIgnore]
        private string m_Grund;
        /// <summary>
        /// (Nicht- Nullable)
        /// Nicht- Nullable Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "Grund", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = false)]
        [DataMember()]
        [BT_ValidAttribute(MaxLaenge="255",MinLaenge="0")]
        public string Grund 
        { 
            get { return this.m_Grund; }
            set
            {
                // Validation runs only when the new value differs from the stored one and is not
                // null. Assigning the same string again, or assigning null, stores the value
                // without any check.
                if (m_Grund != value)
                {
                    if(value != null)
                    {
                        BT_Exception BT_ValidierungsFehler;
                        // IsValid reports failure through its out parameter. Throwing it here
                        // leaves m_Grund unchanged, because the assignment below is reached only
                        // when the check passes or is skipped. The attribute above declares a
                        // length range of 0 to 255.
                        if (!BT_ST_Text255.IsValid(value, out BT_ValidierungsFehler))
                        {
                            throw BT_ValidierungsFehler;
                        }
                    }

                }
                this.m_Grund = value;
            }
        }
    
        [XmlIgnore]
        private string m_KlassifizierungGrund;
        /// <summary>
        /// (Nicht- Nullable)
        /// Nicht- Nullable Eigenschaft
        /// </summary>
        [XmlElement(ElementName = "KlassifizierungGrund", Namespace="http://services.insurer.example/bipro/zendelio-leben", IsNullable = false)]
        [DataMember()]
        [BT_ValidAttribute(MaxLaenge="100",MinLaenge="0")]
        public string KlassifizierungGrund 
        { 
            get { return this.m_KlassifizierungGrund; }
            set
            {
                if (m_KlassifizierungGrund != value)
                {
                    if(value != null)
                    {
                        BT_Exception BT_ValidierungsFehler;
                        // Follows the same pattern as Grund, but the check is done by
                        // BT_ST_Text100, in line with the declared length range of 0 to 100.
                        if (!BT_ST_Text100.IsValid(value, out BT_ValidierungsFehler))
                        {
                            throw BT_ValidierungsFehler;
                        }
                    }

                }
                this.m_KlassifizierungGrund = value;
            }
        }
    #endregion
	
    #region Methoden
    public override void Initialize()
    {
        this.Grund = "Test";
        this.KlassifizierungGrund = "Test";
    }
    #endregion
	}
}
