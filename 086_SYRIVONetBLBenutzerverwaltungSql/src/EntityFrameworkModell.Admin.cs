/*
 * Maps the Admin entity of the BenutzerverwaltungSqlCE model onto an EntityObject that the
 * Entities context tracks. CreateAdmin fills both required scalar values, and each setter reports
 * the edit to the change tracker before and after storing it. The Berechtigungsstufen collection
 * is kept by the relationship manager rather than a field, so its contents follow what the context
 * has loaded or attached.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="Admin")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Admin : EntityObject {
        /// <summary>
        /// Builds a detached Admin with its key and its required Admin_Bnummer set; a null
        /// admin_Bnummer is rejected by the non-nullable check in that setter.
        /// </summary>
        public static Admin CreateAdmin(int pK_Admin, string admin_Bnummer) {
            Admin admin = new Admin();
            admin.PK_Admin = pK_Admin;
            admin.Admin_Bnummer = admin_Bnummer;
            return admin;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_Admin {
            get {
                return _PK_Admin;
            }
            set {
                // The equality guard makes assigning the current key a no-op, so no change
                // notification is raised for a key that did not change.
                if (_PK_Admin != value) {
                    ReportPropertyChanging("PK_Admin");
                    _PK_Admin = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Admin");
                }
            }
        }
        private int _PK_Admin;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Admin_Bnummer {
            get {
                return _Admin_Bnummer;
            }
            set {
                ReportPropertyChanging("Admin_Bnummer");
                // Passing false makes SetValidValue reject null, matching IsNullable=false on the
                // attribute.
                _Admin_Bnummer = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Admin_Bnummer");
            }
        }
        private string _Admin_Bnummer;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("BenutzerverwaltungSqlCE", "AdminZuBerechtigungsstufen", "Berechtigungsstufen")]
        public EntityCollection<Berechtigungsstufen> Berechtigungsstufen {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Berechtigungsstufen>("BenutzerverwaltungSqlCE.AdminZuBerechtigungsstufen", "Berechtigungsstufen");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Berechtigungsstufen>("BenutzerverwaltungSqlCE.AdminZuBerechtigungsstufen", "Berechtigungsstufen", value);
                }
            }
        }
    }
}
