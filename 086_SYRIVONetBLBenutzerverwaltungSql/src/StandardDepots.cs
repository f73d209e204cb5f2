/*
 * Defines an Entity Framework entity for a row with an integer key, a long Depotnummer and an
 * optional description, with no navigation to other entities. Each setter reports the change to
 * the context's tracker around a SetValidValue call. Only the key setter returns early when the
 * value is unchanged.
 */
namespace SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell {
    
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="BenutzerverwaltungSqlCE", Name="StandardDepots")]
    public class StandardDepots : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int PK_StandardDepots
        {
            get
            {
                return _PK_StandardDepots;
            }
            set
            {
                // The early return stops re-assigning the current key from raising notifications,
                // which Entity Framework refuses for a key of an attached entity.
                if (_PK_StandardDepots != value)
                {
                    ReportPropertyChanging("PK_StandardDepots");
                    _PK_StandardDepots = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_StandardDepots");
                }
            }
        }
        private int _PK_StandardDepots;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public long Depotnummer
        {
            get
            {
                return _Depotnummer;
            }
            set
            {
                // There is no equality check, so each assignment reports a change even when the
                // number stays the same.
                ReportPropertyChanging("Depotnummer");
                _Depotnummer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Depotnummer");
            }
        }
        private long _Depotnummer;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                ReportPropertyChanging("Beschreibung");
                // Passing true accepts null, matching IsNullable=true on the attribute.
                _Beschreibung = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
            }
        }
        private string _Beschreibung;
    
        /// <summary>
        /// Beschreibung is not a parameter and starts as null.
        /// </summary>
        public static StandardDepots CreateStandardDepots(int pK_StandardDepots, long depotnummer)
        {
            StandardDepots standardDepots = new StandardDepots();
            standardDepots.PK_StandardDepots = pK_StandardDepots;
            standardDepots.Depotnummer = depotnummer;
            return standardDepots;
        }
    }
}
