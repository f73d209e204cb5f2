namespace SYRIVO.Net.BL.Compass
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;



    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    [XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseObject")]
    public class CaseObject : EntityBase<CaseObject>
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string schluesselAttributNameField;
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string schluesselAttributIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string datatypeField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string databaseField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<CaseAttribute> caseAttributeField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string idField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdNameField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string identifiesField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string localeField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string addedByPOSRequestField;

        public static CaseObject Erkrankung { get { return new CaseObject("Erkrankung", "8", "Erkrankungs-ID", "115", "DB Reference type", "Erkrankungs-DB"); } }
        public static CaseObject Versorgung { get { return new CaseObject("Versorgung", "49", "Versorgungsart", "165", "DB Reference type", "Versorgungs-DB"); } }
        public static CaseObject Vereinbarte_Aerztliche_Untersuchung { get { return new CaseObject("vereinbarte Ärztliche Untersuchung", "48", "Unterlagen-DB", "86", "DB Reference type", "Unterlagen-DB"); } }
        public static CaseObject Rauchangabe_in_Vergangenheit { get { return new CaseObject("Rauchangabe in Vergangenheit", "46", "Rauchen Sorte", "22", "DB Reference type", "Rauchwaren-DB"); } }
        public static CaseObject Rauchangabe_aktuell { get { return new CaseObject("Rauchangabe aktuell", "45", "Rauchen Sorte", "22", "DB Reference type", "Racuhwaren-DB"); } }
        public static CaseObject Trinkangabe_aktuell { get { return new CaseObject("Trinkangabe aktuell", "42", "Getränkeart", "225", "DB Reference type", "Getränkeart-DB"); } }
        public static CaseObject Trinkangabe_in_Vergangenheit { get { return new CaseObject("Trinkangabe in Vergangenheit", "41", "Getränkeart", "225", "DB Reference type", "Getränkeart-DB"); } }
        public static CaseObject Bereich_Sonderwagnis { get { return new CaseObject("Bereich Sonderwagnis", "39", "Bereich SW ID", "363", "DB Reference type", "Bereich-SW-DB"); } }
        public static CaseObject Arzneimittel { get { return new CaseObject("Arzneimittel", "37", "Medokament-ID", "352", "DB Reference type", "Medikamente-DB"); } }
        public static CaseObject Leistungsumfang_DD { get { return new CaseObject("Leistungsumfang DD", "34", "Leistung DD ID", "350", "DB Reference type", "DD-Deckungs-DB"); } }
        public static CaseObject Auslandsreise { get { return new CaseObject("Auslandsreise", "31", "Auslands-ID", "45", "DB Reference type", "Land-DB"); } }
        public static CaseObject VN { get { return new CaseObject("VN", "28", "Person-ID", "307", "String type", "string_20"); } }
        public static CaseObject VP { get { return new CaseObject("VP", "27", "Person-ID", "307", "String type", "string_20"); } }
        public static CaseObject Sport { get { return new CaseObject("Sport", "26", "Sport-ID", "163", "DB Reference type", "Sport-DB"); } }
        public static CaseObject Antrag { get { return new CaseObject("Antrag", "25", "Antrags-ID", "0", "String type", "string_20"); } }
        public static CaseObject Arzt { get { return new CaseObject("Arzt", "24", "Name", "44", "String type", "string_60"); } }
        public static CaseObject berufliche_Gefahr { get { return new CaseObject("berufliche Gefahr", "20", "berufliche Gefahr-ID", "19", "DB Reference type", "Berufliche-Gefahren-DB"); } }
        public static CaseObject besondere_Vereinbarung { get { return new CaseObject("besondere Vereinbarung", "17", "besondere Vereinbarungs-ID", "234", "DB Reference type", "Besondere-Vereinbarungs-DB"); } }
        public static CaseObject akzeptierte_Erschwerung { get { return new CaseObject("akzeptierte Erschwerung (z.B. Klausel)", "15", "Klausel-ID", "197", "DB Reference type", "Klausel-DB"); } }
        public static CaseObject Vorversicherung_Bestand { get { return new CaseObject("Vorversicherung Bestand", "14", "Ereignis-Typ", "161", "DB Reference type", "Ereignistyp-DB"); } }
        public static CaseObject Medikamente_Drogen { get { return new CaseObject("Medikamente/Drogen", "13", "Medikamente/Drogen-ID", "26", "DB Reference type", "Medikamente/Drogen-DB"); } }
        public static CaseObject Beruf { get { return new CaseObject("Beruf", "12", "Berufs-ID", "209", "DB Reference type", "Berufe-DB"); } }
        public static CaseObject DD_in_Familie { get { return new CaseObject("DD in Familie", "11", "DD-Krankheit", "263", "DB Reference type", "Erkrankungs-DB"); } }
        public static CaseObject Unterlage { get { return new CaseObject("Unterlage", "10", "Unterlagen-ID", "86", "DB Reference type", "Unterlagen-DB"); } }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchluesselAttributName { get { return this.schluesselAttributNameField; }
            set { this.schluesselAttributNameField = value; } }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchluesselAttributId
        {
            get { return this.schluesselAttributIdField; }
            set { this.schluesselAttributIdField = value; } }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Datatype
        {
            get { return this.datatypeField; }
            set { this.datatypeField = value; }
        }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Database
        {
            get { return this.databaseField; }
            set { this.databaseField = value; }
        }


        
        public CaseObject(){}
        public CaseObject(string _name, string _id, string _schluesselAttributName, string _schluesselAttributId, string _datatype, string _database)
        {
            TypeIdName = _name;
            TypeId = _id;
            SchluesselAttributName = _schluesselAttributName;
            SchluesselAttributId = _schluesselAttributId;
            Datatype = _datatype;
            Database = _database;
        }

        public List<CaseObject> Alle()
        {
            return new List<CaseObject>() { Erkrankung, Versorgung, Vereinbarte_Aerztliche_Untersuchung, Rauchangabe_in_Vergangenheit,
                Rauchangabe_aktuell, Trinkangabe_aktuell, Trinkangabe_in_Vergangenheit, Bereich_Sonderwagnis, Arzneimittel,
                Leistungsumfang_DD, Auslandsreise,
                VN, VP, Sport, Antrag, Arzt, berufliche_Gefahr, besondere_Vereinbarung, akzeptierte_Erschwerung, Vorversicherung_Bestand,
                Medikamente_Drogen, Beruf, DD_in_Familie, Unterlage};
        }

        public CaseObject LiefereCaseObjectMitSchluesselAttributId(string _schluesselAttributId)
        {
            return Alle().Where(_l => _l.SchluesselAttributId == _schluesselAttributId).FirstOrDefault();
        }

        public CaseObject LiefereCaseObjectMitTypeId(string _typeId)
        {
            return Alle().Where(_l => _l.TypeId == _typeId).FirstOrDefault();
        }


        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeId {
            get {
                return this.typeIdField;
            }
            set {
                this.typeIdField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeIdName {
            get {
                return this.typeIdNameField;
            }
            set {
                this.typeIdNameField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifies {
            get {
                return this.identifiesField;
            }
            set {
                this.identifiesField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Locale {
            get {
                return this.localeField;
            }
            set {
                this.localeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddedByPOSRequest {
            get {
                return this.addedByPOSRequestField;
            }
            set {
                this.addedByPOSRequestField = value;
            }
        }
        
        [XmlElementAttribute("CaseAttribute", Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CaseAttribute> CaseAttribute {
            get {
                return this.caseAttributeField;
            }
            set {
                this.caseAttributeField = value;
            }
        }
    }
}
