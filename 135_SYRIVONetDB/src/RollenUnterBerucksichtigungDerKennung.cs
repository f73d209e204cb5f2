/*
 * Maps the RollenUnterBerucksichtigungDerKennung entity of SYRIVO.NET.DBModel_Bnv onto an Entity
 * Framework EntityObject. Its key is made of four columns: Agenturnummer, PK_Rolle, Name and
 * Beschreibung. Fremdnummer is the only non-key value and the only nullable one. Each setter runs
 * the same sequence: partial Changing hook, ReportPropertyChanging,
 * StructuralObject.SetValidValue, ReportPropertyChanged, then the partial Changed hook, so the
 * change tracker is told before and after the field is stored. The factory method fills the four
 * key members through those setters, so their null checks already apply when an instance is
 * created.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DB
{
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.DBModel_Bnv", Name="RollenUnterBerucksichtigungDerKennung")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RollenUnterBerucksichtigungDerKennung : EntityObject
    {
        #region Factorymethode
        /// <summary>
        /// Erstellen Sie ein neues RollenUnterBerucksichtigungDerKennung-Objekt.
        /// </summary>
        /// <param name="agenturnummer">Initialisierter Wert der Agenturnummer-Eigenschaft.</param>
        /// <param name="pK_Rolle">Initialisierter Wert der PK_Rolle-Eigenschaft.</param>
        /// <param name="name">Initialisierter Wert der Name-Eigenschaft.</param>
        /// <param name="beschreibung">Initialisierter Wert der Beschreibung-Eigenschaft.</param>
        public static RollenUnterBerucksichtigungDerKennung CreateRollenUnterBerucksichtigungDerKennung(global::System.String agenturnummer, global::System.Int32 pK_Rolle, global::System.String name, global::System.String beschreibung)
        {
            // The values go through the public setters rather than the fields, so a null
            // agenturnummer, name or beschreibung throws a ConstraintException here. Fremdnummer
            // is left null.
            RollenUnterBerucksichtigungDerKennung rollenUnterBerucksichtigungDerKennung = new RollenUnterBerucksichtigungDerKennung();
            rollenUnterBerucksichtigungDerKennung.Agenturnummer = agenturnummer;
            // If pK_Rolle is 0, the setter's equality check skips the assignment; nothing is lost
            // because a new instance already holds 0.
            rollenUnterBerucksichtigungDerKennung.PK_Rolle = pK_Rolle;
            rollenUnterBerucksichtigungDerKennung.Name = name;
            rollenUnterBerucksichtigungDerKennung.Beschreibung = beschreibung;
            return rollenUnterBerucksichtigungDerKennung;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        /// <summary>
        /// Agenturnummer is part of the four-column entity key. Two instances that differ only in
        /// Fremdnummer have the same key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Agenturnummer
        {
            get
            {
                return _Agenturnummer;
            }
            set
            {
                // Reassigning the current key value raises no notifications. This matters because
                // Entity Framework rejects a key change on a tracked entity that is not newly
                // added.
                if (_Agenturnummer != value)
                {
                    OnAgenturnummerChanging(value);
                    // The string must match the property name, because the change tracker looks
                    // the member up by that name.
                    ReportPropertyChanging("Agenturnummer");
                    // false marks the value as non-nullable, so null raises a ConstraintException
                    // before the field changes. An empty string passes; only null is rejected.
                    _Agenturnummer = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Agenturnummer");
                    OnAgenturnummerChanged();
                }
            }
        }
        private global::System.String _Agenturnummer;
        /// <summary>
        /// These partial hooks do nothing unless another part of this partial class implements
        /// them.
        /// </summary>
        partial void OnAgenturnummerChanging(global::System.String value);
        partial void OnAgenturnummerChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Fremdnummer
        {
            get
            {
                return _Fremdnummer;
            }
            set
            {
                // Unlike the key setters, there is no equality check, so assigning the same
                // Fremdnummer still raises both notifications and calls both hooks.
                OnFremdnummerChanging(value);
                ReportPropertyChanging("Fremdnummer");
                // true allows null, matching IsNullable=true on the attribute above.
                _Fremdnummer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Fremdnummer");
                OnFremdnummerChanged();
            }
        }
        private global::System.String _Fremdnummer;
        partial void OnFremdnummerChanging(global::System.String value);
        partial void OnFremdnummerChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PK_Rolle
        {
            get
            {
                return _PK_Rolle;
            }
            set
            {
                if (_PK_Rolle != value)
                {
                    OnPK_RolleChanging(value);
                    ReportPropertyChanging("PK_Rolle");
                    // The Int32 overload of SetValidValue has no null case and returns the value
                    // as given.
                    _PK_Rolle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PK_Rolle");
                    OnPK_RolleChanged();
                }
            }
        }
        private global::System.Int32 _PK_Rolle;
        partial void OnPK_RolleChanging(global::System.Int32 value);
        partial void OnPK_RolleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    OnNameChanging(value);
                    ReportPropertyChanging("Name");
                    _Name = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Name");
                    OnNameChanged();
                }
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                if (_Beschreibung != value)
                {
                    OnBeschreibungChanging(value);
                    ReportPropertyChanging("Beschreibung");
                    // Beschreibung is a key member in this type, so null is rejected, while
                    // StandardDepots and ZebraRollen treat a property of the same name as an
                    // optional column.
                    _Beschreibung = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Beschreibung");
                    OnBeschreibungChanged();
                }
            }
        }
        private global::System.String _Beschreibung;
        partial void OnBeschreibungChanging(global::System.String value);
        partial void OnBeschreibungChanged();

        #endregion
    }
}
