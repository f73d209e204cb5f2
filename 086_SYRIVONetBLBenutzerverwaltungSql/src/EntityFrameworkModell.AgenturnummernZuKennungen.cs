/*
 * Maps the linking entity that pairs one Agenturnummern row with an FK_Kennung value, keyed by
 * both int columns together. Its two key setters follow the guarded change-notification pattern,
 * and the single Agenturnummern end is exposed twice: as the related object itself and as the
 * EntityReference that wraps it, both resolved through the relationship manager by association
 * name.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="AgenturnummernZuKennungen")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class AgenturnummernZuKennungen : EntityObject {
        /// <summary>
        /// Both arguments form the composite key, so two instances with the same pair carry the
        /// same key; no navigation is set, so the Agenturnummern reference stays empty until the
        /// entity is related or loaded.
        /// </summary>
        public static AgenturnummernZuKennungen CreateAgenturnummernZuKennungen(int fK_Agenturnummer, int fK_Kennung) {
            AgenturnummernZuKennungen agenturnummernZuKennungen = new AgenturnummernZuKennungen();
            agenturnummernZuKennungen.FK_Agenturnummer = fK_Agenturnummer;
            agenturnummernZuKennungen.FK_Kennung = fK_Kennung;
            return agenturnummernZuKennungen;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Agenturnummer {
            get {
                return _FK_Agenturnummer;
            }
            set {
                if (_FK_Agenturnummer != value) {
                    ReportPropertyChanging("FK_Agenturnummer");
                    _FK_Agenturnummer = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Agenturnummer");
                }
            }
        }
        private int _FK_Agenturnummer;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int FK_Kennung {
            get {
                return _FK_Kennung;
            }
            set {
                if (_FK_Kennung != value) {
                    ReportPropertyChanging("FK_Kennung");
                    _FK_Kennung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FK_Kennung");
                }
            }
        }
        private int _FK_Kennung;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "FK_AgenturnummernZuKennungen_Agenturnummern", "Agenturnummern")]
        public Agenturnummern Agenturnummern {
            get {
                // Reads Value from the reference, which is null when the related Agenturnummern is
                // not loaded and lazy loading cannot fetch it; assigning null through the setter
                // removes the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuKennungen_Agenturnummern", "Agenturnummern").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuKennungen_Agenturnummern", "Agenturnummern").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Agenturnummern> AgenturnummernReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuKennungen_Agenturnummern", "Agenturnummern");
            }
            set {
                // Null is ignored; a non-null reference is installed as this end of the
                // association.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Agenturnummern>("BenutzerverwaltungSqlCE.FK_AgenturnummernZuKennungen_Agenturnummern", "Agenturnummern", value);
                }
            }
        }
    }
}
