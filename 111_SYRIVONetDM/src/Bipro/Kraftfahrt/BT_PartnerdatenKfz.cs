/*
 * Carries motor-specific partner data: tariff group, relation to the policyholder, register entry,
 * safety training and the first year of the policyholder's compulsory liability cover. All five
 * elements use IsNullable=true, so a null value is written as a nil element. Only
 * ErsterVersicherungsbeginnVN checks its input, through BT_ST_Jahr. The bool constructor sets
 * defaults through the same setters, so that check also applies to the starting year.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Properties;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="PartnerdatenKfz", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_PartnerdatenKfz :
        SYRIVO.Net.DM.Bipro.Partner.BT_ZusaetzlichePartnerdaten {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumTarifgruppeBasis m_Tarifgruppe;
        
        
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BezugZuVN> m_BezugZuVN;
        
        
        [XmlIgnore()]
        private Nullable<bool> m_EintragVerkehrszentralregister;
        
        
        [XmlIgnore()]
        private Nullable<bool> m_Sicherheitstraining;
        
        
        [XmlIgnore()]
        private Nullable<int> m_ErsterVersicherungsbeginnVN;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_PartnerdatenKfz() {
        }
    
        public BT_PartnerdatenKfz(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        [DataMember()]
        [XmlElement(ElementName="Tarifgruppe", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumTarifgruppeBasis Tarifgruppe
        {
            get { return m_Tarifgruppe; }
            set { m_Tarifgruppe = value; }
        }
        
        
        /// <summary>
        /// Dieses Element gibt die Verwandtschaft des aktuellen Vertragsnehmers (VN2) zum bestehenden, letzten Vertragsnehmer (VN1) an. 
        /// Etwaige Übertragungen finden im Kraftfahrtversicherungsschein keine Erwähnung. 
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="BezugZuVN", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BezugZuVN> BezugZuVN
        {
            get { return m_BezugZuVN; }
            set { m_BezugZuVN = value; }
        }
        
        
        /// <summary>
        /// Stellt dar ob ein Eintrag im Verkehrszentralregister  vorliegt.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="EintragVerkehrszentralregister", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<bool> EintragVerkehrszentralregister
        {
            get { return m_EintragVerkehrszentralregister; }
            set { m_EintragVerkehrszentralregister = value; }
        }
        
        
        /// <summary>
        /// Hinweis ob Nachweis über Sicherheitstraining gewünscht wird. DEFAULT = false
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Sicherheitstraining", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<bool> Sicherheitstraining
        {
            get { return m_Sicherheitstraining; }
            set { m_Sicherheitstraining = value; }
        }
        
        
        /// <summary>
        /// Dieses Element gibt den ersten Jahrgang des Beginns der Pflicht-KFZ-Haftpflicht-Versicherung 
        /// des Vertragsnehmers als durchnummeriertes Kalenderjahr an. Diese Angabe fließt in die Tarifierung ein.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="ErsterVersicherungsbeginnVN", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        [BT_Valid(MaxWert="9999")]
        public Nullable<int> ErsterVersicherungsbeginnVN
        {
            get { return m_ErsterVersicherungsbeginnVN; }
            set
            {
                // The check runs only when the value actually changes and is not null. Assigning
                // null clears the year without validation, and assigning the current year again
                // skips the check. For a new year such as 1998 set over null, BT_ST_Jahr.IsValid
                // decides. Its exception is rethrown before the assignment, so a rejected year
                // leaves the old value in place.
                if (m_ErsterVersicherungsbeginnVN != value &&
                    value != null)
                {
                    BT_Exception exception;
                    if (!BT_ST_Jahr.IsValid(value, out exception))
                    {
                        throw exception;
                    }
                }
                m_ErsterVersicherungsbeginnVN = value;
            }
        }
        
        #endregion
    
        /// <summary>
        /// Sets the register entry and safety training flags to false and the first year to 1, and
        /// leaves Tarifgruppe and BezugZuVN unset. The year goes through the validating setter.
        /// Because the field starts as null, 1 counts as a change and is passed to
        /// BT_ST_Jahr.IsValid, so a rejection would surface as an exception from the bool
        /// constructor.
        /// </summary>
        public override void Initialize() {
            this.EintragVerkehrszentralregister = false;
            this.Sicherheitstraining = false;
            this.ErsterVersicherungsbeginnVN = 1;
        }
    }
}
