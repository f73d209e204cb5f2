/*
 * Represents a contribution amount with its kind, currency and payment interval for serialization
 * in the tarifierung XML namespace, and converts from the DM contribution type. The DM constructor
 * sets Betrag through its validating setter. It then maps the three enumerations separately: ArtID
 * member by member, and currency and payment interval by enum name. Among the shown properties
 * only Betrag checks its input; the others store any value they are given.
 */
namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung {
    using System.Runtime.Serialization;
    using System;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
    

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Beitrag", Namespace="http://www.bipro.net/namespace/tarifierung")]
    [DataContract]
    public class BT_Beitrag : CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_Objekt {
        
        [XmlIgnore]
        private CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumBeitragBasis m_ArtID;
        
        [XmlIgnore]
        private System.Nullable<decimal> m_Betrag;

        [XmlIgnore]
        private System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel> m_Waehrung;
        
        [XmlIgnore]
        private System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise> m_Zahlungsweise;
        
        /// <remarks/>
        public BT_Beitrag() {
        }

        public BT_Beitrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _beitragDM)
        {
            // Betrag is assigned through the property, so a DM amount rejected by BT_ST_Betrag
            // throws here and stops the conversion.
            this.Betrag = _beitragDM.Betrag;
            // Five named members are mapped one to one. Any other DM value leaves ArtID at its
            // default, the enum value zero.
            if ((_beitragDM.ArtID != null))
            {
                if (_beitragDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)
                {
                    this.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                }
                else if (_beitragDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)
                {
                    this.ArtID = BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02;
                }
                else if (_beitragDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04)
                {
                    this.ArtID = BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04;
                }
                else if (_beitragDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.BeiFondsgebundenenDerGem_05)
                {
                    this.ArtID = BT_EnumBeitragBasis.BeiFondsgebundenenDerGem_05;
                }
                else if (_beitragDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06)
                {
                    this.ArtID = BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06;
                }
            }
            // The currency is mapped by name, by parsing the DM value's name into the local
            // enumeration. A name that does not exist there leaves Waehrung null. A DM value
            // without a name turns into its number through ToString, and Enum.TryParse also
            // accepts that number, so the number is carried over.
            if (_beitragDM.Waehrung.HasValue)
            {
                CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel tempWaehrung;
                if (Enum.TryParse(_beitragDM.Waehrung.Value.ToString(), out tempWaehrung))
                {
                    this.Waehrung = tempWaehrung;
                }
            }
            // Uses the same name-based mapping as the currency; a name with no match leaves
            // Zahlungsweise null.
            if (_beitragDM.Zahlungsweise.HasValue)
            {
                CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise tempZahlungsweise;
                if (Enum.TryParse(_beitragDM.Zahlungsweise.Value.ToString(), out tempZahlungsweise))
                {
                    this.Zahlungsweise = tempZahlungsweise;
                }
            }
        }

        /// <remarks/>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumBeitragBasis ArtID {
            get {
                return this.m_ArtID;
            }
            set {
                this.m_ArtID = value;
            }
        }
        
        /// <remarks/>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Betrag", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public System.Nullable<decimal> Betrag {
            get {
                return this.m_Betrag;
            }
            set {
                // Validation runs only for a changed, non-null amount, so setting null or the
                // current value skips it. The BT_Valid attribute states at most two decimal places
                // and a maximum of 9999999999.99, but BT_ST_Betrag.IsValid decides whether a value
                // passes, and its exception is rethrown.
                if ((this.m_Betrag != value)
                            && (value.HasValue))
                {
                    BT_Exception ex;
                    if (!BT_ST_Betrag.IsValid(value, out ex)) throw ex;
                }
                this.m_Betrag = value;
            }
        }
        
        /// <remarks/>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Waehrung", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung {
            get {
                return this.m_Waehrung;
            }
            set {
                this.m_Waehrung = value;
            }
        }
        
        /// <remarks/>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Zahlungsweise", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise> Zahlungsweise {
            get {
                return this.m_Zahlungsweise;
            }
            set {
                this.m_Zahlungsweise = value;
            }
        }
    }
}
