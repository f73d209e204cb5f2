namespace SYRIVO.Net.BL.Compass
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true)]
    [XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseObjectRelation")]
    public class CaseObjectRelation : EntityBase<CaseObjectRelation>
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdFromField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdToField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string fromField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string toField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdNameField;
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeIdFrom
        {
            get { return this.typeIdFromField; }
            set { this.typeIdFromField = value; }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeIdTo
        {
            get { return this.typeIdToField; }
            set { this.typeIdToField = value; }
        }

        public CaseObjectRelation() { }
        public CaseObjectRelation(string _typeIdName, string _typeId, string _typeIdFrom, string _typeIdTo)
        {
            TypeIdName = _typeIdName;
            TypeId = _typeId;
            TypeIdFrom = _typeIdFrom;
            TypeIdTo = _typeIdTo;
        }
        
        public static CaseObjectRelation Erkrankung_hat_Praezisierung {
            get {
                return new CaseObjectRelation("Erkrankung hat Präzisierung", "88", "8", "8");
            }
        }
        
        public static CaseObjectRelation VP_hat_Versorgung {
            get {
                return new CaseObjectRelation("VP hat Versorgung", "82", "27", "49");
            }
        }
        
        public static CaseObjectRelation VP_hat_vereinbarte_Aerztl_Untersuchung {
            get {
                return new CaseObjectRelation("Vp hat vereinbarte Ärztl. Untersuchung", "73", "27", "48");
            }
        }
        
        public static CaseObjectRelation VP_hat_Rauchangabe_in_Vergangenheit {
            get {
                return new CaseObjectRelation("VP hat Rauchangabe in Verhgangenheit", "70", "27", "46");
            }
        }
        
        public static CaseObjectRelation VP_hat_aktuelle_Rauchangabe {
            get {
                return new CaseObjectRelation("VP hat aktuelle Rauchangabe", "69", "27", "45");
            }
        }
        
        public static CaseObjectRelation VP_hat_aktuelle_Trinkangabe {
            get {
                return new CaseObjectRelation("VP hat aktuelle Trinkangabe", "68", "27", "42");
            }
        }
        
        public static CaseObjectRelation Trinkangabe_in_Vergangenheit {
            get {
                return new CaseObjectRelation("Trinkangabe in Vergangenheit", "86", "8", "8");
            }
        }
        
        public static CaseObjectRelation Sonderwagnismeldung_hat_Bereich_SW {
            get {
                return new CaseObjectRelation("Sonderwagnismeldung hat Bereich SW", "66", "38", "39");
            }
        }
        
        public static CaseObjectRelation VP_hat_Sonderwagnismeldung {
            get {
                return new CaseObjectRelation("VP hat Sonderwagnismeldung", "65", "27", "38");
            }
        }
        
        public static CaseObjectRelation VP_hat_Vorversicherung_Antrag {
            get {
                return new CaseObjectRelation("VP hat Vorversicherung Antrag", "4", "27", "3");
            }
        }
        
        public static CaseObjectRelation VP_nimmt_Medikament {
            get {
                return new CaseObjectRelation("VP nimmt Medikament", "64", "27", "37");
            }
        }
        
        public static CaseObjectRelation DD_Leistung_hat_Umfang {
            get {
                return new CaseObjectRelation("DD-Leistung hat Umfang", "62", "1", "34");
            }
        }
        
        public static CaseObjectRelation VP_hat_Auslandsreise {
            get {
                return new CaseObjectRelation("VP hat Auslandsreise", "25", "27", "31");
            }
        }
        
        public static CaseObjectRelation Sport_wird_ausgeübt_in_Land {
            get {
                return new CaseObjectRelation("Sport wird ausgeübt in Land", "64", "26", "31");
            }
        }
        
        public static CaseObjectRelation Land_hat_Präzisierung {
            get {
                return new CaseObjectRelation("Land hat Präzisierung", "87", "31", "31");
            }
        }
        
        public static CaseObjectRelation Antrag_hat_VN {
            get {
                return new CaseObjectRelation("Antrag hat VN", "50", "25", "28");
            }
        }
        
        public static CaseObjectRelation beantragte_Versicherungsleistung_hat_VP {
            get {
                return new CaseObjectRelation("beantragte Versicherungsleistung hat VP", "20", "1", "27");
            }
        }
        
        public static CaseObjectRelation Antrag_hat_VP {
            get {
                return new CaseObjectRelation("Antrag hat VP", "49", "25", "27");
            }
        }
        
        public static CaseObjectRelation Antrag_hat_Tarifangabe {
            get {
                return new CaseObjectRelation("Antrag hat Tarifangabe", "43", "25", "0");
            }
        }
        
        public static CaseObjectRelation Tarif_hat_beantragte_Versicherungsleistung {
            get {
                return new CaseObjectRelation("Tarif hat beantragte Versicherungsleistung", "47", "0", "1");
            }
        }
        
        public static CaseObjectRelation BeantragteVersicherungsleistung_hat_Beitragszahlung {
            get {
                return new CaseObjectRelation("Beantragte Versicherungsleistung hat Beitragszahlung", "53", "1", "0");
            }
        }
        
        public static CaseObjectRelation Unterlage_hat_Person {
            get {
                return new CaseObjectRelation("Unterlage hat Person", "34", "10", "27");
            }
        }
        
        public static CaseObjectRelation VP_hat_Sport_Hobby_Angabe {
            get {
                return new CaseObjectRelation("VP hat Sport-Hobby-Angabe", "48", "27", "26");
            }
        }
        
        public static CaseObjectRelation Sport_hat_Kombinationssport {
            get {
                return new CaseObjectRelation("Sport hat Kombinationssport", "85", "26", "26");
            }
        }
        
        public static CaseObjectRelation VP_hat_Hausarzt {
            get {
                return new CaseObjectRelation("VP hat Hausarzt", "15", "27", "24");
            }
        }
        
        public static CaseObjectRelation Erkrankung_hat_behandelnen_Arzt {
            get {
                return new CaseObjectRelation("Erkrankung hat behandelnen Arzt", "31", "8", "24");
            }
        }
        
        public static CaseObjectRelation Erkrankung_hat_weitere_behandelnde_Ärzte {
            get {
                return new CaseObjectRelation("Erkrankung hat weitere behandelnde Ärzte", "86", "8", "8");
            }
        }
        
        public static CaseObjectRelation Beruf_hat_berufliche_Gefahr {
            get {
                return new CaseObjectRelation("Beruf hat berufliche Gefahr", "21", "12", "20");
            }
        }
        
        public static CaseObjectRelation Antrag_hat_besondere_Vereinbarung {
            get {
                return new CaseObjectRelation("Antrag hat besondere Vereinbarung", "18", "25", "17");
            }
        }
        
        public static CaseObjectRelation Beitragszahlung_hat_akzeptierte_Erschwerung {
            get {
                return new CaseObjectRelation("Beitragszahlung hat akzeptierte Erschwerung", "23", "0", "15");
            }
        }
        
        public static CaseObjectRelation VP_hat_Vorversicherungen_Bestand {
            get {
                return new CaseObjectRelation("VP hat Vorversicherungen Bestand", "22", "27", "14");
            }
        }
        
        public static CaseObjectRelation VP_nimmt_Art_von_Medikamenten {
            get {
                return new CaseObjectRelation("VP nimmt Art von Medikamenten", "42", "27", "13");
            }
        }
        
        public static CaseObjectRelation Vertragsperson_hat_Beruf {
            get {
                return new CaseObjectRelation("Vertragsperson hat Beruf", "14", "35", "12");
            }
        }
        
        public static CaseObjectRelation VP_hat_Beruf {
            get {
                return new CaseObjectRelation("Vertragsperson hat Beruf", "14", "27", "12");
            }
        }
        
        public static CaseObjectRelation VN_hat_Beruf {
            get {
                return new CaseObjectRelation("Vertragsperson hat Beruf", "14", "28", "12");
            }
        }
        
        public static CaseObjectRelation VP_hat_DD_in_Familie {
            get {
                return new CaseObjectRelation("VP hat DD in Familie", "37", "27", "11");
            }
        }
        
        public static CaseObjectRelation Antrag_hat_beiliegende_Unterlage {
            get {
                return new CaseObjectRelation("Antrag hat beiliegende Unterlage", "33", "25", "10");
            }
        }
        
        public static CaseObjectRelation Antrag_hat_Unterlage_im_Bestand {
            get {
                return new CaseObjectRelation("Antrag hat Unterlage im Bestand", "72", "25", "10");
            }
        }
        
        public static CaseObjectRelation Erkrankung_hat_Präzisierung {
            get {
                return new CaseObjectRelation("Erkrankung hat Präzisierung", "88", "8", "8");
            }
        }
        
        public static CaseObjectRelation VP_hat_Erkrankung {
            get {
                return new CaseObjectRelation("VP hat Erkrankung", "38", "27", "8");
            }
        }
        
        public static CaseObjectRelation Sport_hat_Verletzung {
            get {
                return new CaseObjectRelation("Sport hat Verletzung", "83", "26", "8");
            }
        }
        
        public static CaseObjectRelation Erkrankung_hat_Begleiterkrankung {
            get {
                return new CaseObjectRelation("Erkrankung hat Begleiterkrankung", "86", "8", "8");
            }
        }
        
        public List<CaseObjectRelation> Alle() {
            return new List<CaseObjectRelation>() {
            VP_hat_Erkrankung, Sport_hat_Verletzung, VP_hat_Versorgung, VP_hat_vereinbarte_Aerztl_Untersuchung, VP_hat_Rauchangabe_in_Vergangenheit,
            VP_hat_aktuelle_Rauchangabe, VP_hat_aktuelle_Trinkangabe, Trinkangabe_in_Vergangenheit, Sonderwagnismeldung_hat_Bereich_SW,
            VP_hat_Sonderwagnismeldung, VP_nimmt_Medikament, DD_Leistung_hat_Umfang, VP_hat_Auslandsreise, Sport_wird_ausgeübt_in_Land,
            Land_hat_Präzisierung, Antrag_hat_VN, Antrag_hat_Tarifangabe, Unterlage_hat_Person, beantragte_Versicherungsleistung_hat_VP, 
            Antrag_hat_VP, Tarif_hat_beantragte_Versicherungsleistung, BeantragteVersicherungsleistung_hat_Beitragszahlung, VP_hat_Sport_Hobby_Angabe, Sport_hat_Kombinationssport, VP_hat_Hausarzt, Erkrankung_hat_behandelnen_Arzt,
            Erkrankung_hat_weitere_behandelnde_Ärzte, Beruf_hat_berufliche_Gefahr, Antrag_hat_besondere_Vereinbarung, Beitragszahlung_hat_akzeptierte_Erschwerung,
            VP_hat_Vorversicherungen_Bestand, VP_nimmt_Art_von_Medikamenten, Vertragsperson_hat_Beruf, VP_hat_Beruf, VN_hat_Beruf,
            VP_hat_DD_in_Familie, Antrag_hat_beiliegende_Unterlage, Antrag_hat_Unterlage_im_Bestand, Erkrankung_hat_Begleiterkrankung, Erkrankung_hat_Praezisierung,
            VP_hat_Vorversicherung_Antrag
            };
        }

        public CaseObjectRelation LiefereCaseObjectRelation(string _typeIdFrom, string _typeIdTo)
        {
            return Alle().Where(_l => _l.TypeIdTo == _typeIdTo && _l.TypeIdFrom == _typeIdFrom).FirstOrDefault();
        }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string From
        {
            get { return this.fromField; }
            set { this.fromField = value; }
        }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string To
        {
            get { return this.toField; }
            set { this.toField = value; }
        }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeId
        {
            get { return this.typeIdField; }
            set { this.typeIdField = value; }
        }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeIdName
        {
            get { return this.typeIdNameField; }
            set { this.typeIdNameField = value; }
        }
    }
}
