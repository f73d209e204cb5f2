/*
 * Maps the StandardDepots entity onto an Entity Framework EntityObject with a single-column key
 * PK_StandardDepots, a required 64-bit Depotnummer and an optional Beschreibung. Each setter
 * reports the change to the tracker before and after validating the value through
 * StructuralObject.SetValidValue. The type has no navigation properties.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="StandardDepots")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class StandardDepots : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues StandardDepots-Objekt.
        /// </summary>
        /// <param name="pK_StandardDepots">Initialisierter Wert der PK_StandardDepots-Eigenschaft.</param>
        /// <param name="depotnummer">Initialisierter Wert der Depotnummer-Eigenschaft.</param>
        public static StandardDepots CreateStandardDepots(global::System.Int32 pK_StandardDepots, global::System.Int64 depotnummer)
        {
            // The factory leaves Beschreibung null, which its nullable setter allows.
            StandardDepots standardDepots = new StandardDepots();
            standardDepots.PK_StandardDepots = pK_StandardDepots;
            standardDepots.Depotnummer = depotnummer;
            return standardDepots;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// PK_StandardDepots is the only key member. The equality check in the setter means an
        /// unchanged key produces no change notification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_StandardDepots
        {
            get
            {
                return _PK_StandardDepots;
            }
            set
            {
                if (_PK_StandardDepots != value)
                {
                    OnPK_StandardDepotsChanging(value);
                    ReportPropertyChanging("PK_StandardDepots");
                    _PK_StandardDepots = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_StandardDepots");
                    OnPK_StandardDepotsChanged();
                }
            }
        }
        private global::System.Int32 _PK_StandardDepots;
        partial void OnPK_StandardDepotsChanging(global::System.Int32 value);
        partial void OnPK_StandardDepotsChanged();
    
        /// <summary>
        /// Depotnummer is Int64, so a value such as 3000000000, beyond the Int32 range of the key,
        /// still fits.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 Depotnummer
        {
            get
            {
                return _Depotnummer;
            }
            set
            {
                // There is no equality check, so assigning the current number still raises both
                // notifications.
                OnDepotnummerChanging(value);
                ReportPropertyChanging("Depotnummer");
                _Depotnummer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Depotnummer");
                OnDepotnummerChanged();
            }
        }
        private global::System.Int64 _Depotnummer;
        partial void OnDepotnummerChanging(global::System.Int64 value);
        partial void OnDepotnummerChanged();
    
        /// <summary>
        /// IsNullable=true here matches the true passed to SetValidValue below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                OnBeschreibungChanging(value);
                ReportPropertyChanging("Beschreibung");
                // true lets null through, and an empty string is stored as given.
                _Beschreibung = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Beschreibung");
                OnBeschreibungChanged();
            }
        }
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();

        #endregion
    }
}
