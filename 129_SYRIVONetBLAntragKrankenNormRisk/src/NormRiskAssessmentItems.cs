using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    // Entries of an assessment result set (see Assessment / AssessmentItemsResultSet): loadings,
    // clauses, result texts and the documents the engine asks for, with their follow-up questions.

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ResultSetItemsResultLoading
    {
        /// <summary>"Total" for the whole loading of a product.</summary>
        [XmlAttribute()]
        public string Type { get; set; }

        /// <summary>The loading in percent.</summary>
        [XmlText()]
        public string Value { get; set; }

        [XmlElement("Category")]
        public MaxCategory[] Category { get; set; }

        [XmlElement("RiskType")]
        public ItemsResultDocumentRiskType[] RiskType { get; set; }

        public string LongText { get; set; }

        [XmlElement("DueTo")]
        public ItemsResultTextDueTo[] DueTo { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ResultSetItemsResultClause
    {
        [XmlText()]
        public string Value { get; set; }

        [XmlElement("Category")]
        public MaxCategory[] Category { get; set; }

        [XmlElement("RiskType")]
        public ItemsResultDocumentRiskType[] RiskType { get; set; }

        public string LongText { get; set; }

        [XmlElement("DueTo")]
        public ItemsResultTextDueTo[] DueTo { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ResultSetItemsResultText
    {
        public string ShortText { get; set; }

        [XmlElement("Category")]
        public MaxCategory[] Category { get; set; }

        [XmlElement("RiskType")]
        public ItemsResultDocumentRiskType[] RiskType { get; set; }

        public string LongText { get; set; }

        [XmlElement("DueTo")]
        public ItemsResultTextDueTo[] DueTo { get; set; }
    }

    /// <summary>A document the engine asks for (Key, Name), its weight and its reasons.</summary>
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ResultSetItemsResultDocSummary
    {
        [XmlAttribute()]
        public string Key { get; set; }

        [XmlAttribute()]
        public string Name { get; set; }

        [XmlElement("Category")]
        public MaxCategory[] Category { get; set; }

        [XmlArray("Documents")]
        [XmlArrayItem("ResultDocument", typeof(ItemsResultDocument), IsNullable = false)]
        public object[] Documents { get; set; }

        public Questions Questions { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ItemsResultDocument
    {
        [XmlAttribute()]
        public string Key { get; set; }

        [XmlAttribute()]
        public string Name { get; set; }

        public string ShortText { get; set; }

        [XmlElement("Category")]
        public MaxCategory[] Category { get; set; }

        [XmlElement("RiskType")]
        public ItemsResultDocumentRiskType[] RiskType { get; set; }

        [XmlElement("Product")]
        public ItemsResultTextProduct[] Product { get; set; }

        [XmlElement("DueTo")]
        public ItemsResultTextDueTo[] DueTo { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ItemsResultDocumentRiskType
    {
        [XmlAttribute()]
        public string Name { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ItemsResultTextProduct
    {
        [XmlAttribute()]
        public string Name { get; set; }
    }

    /// <summary>The reason of a result: its name, its classification (ICD) and its address.</summary>
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class ItemsResultTextDueTo
    {
        [XmlAttribute()]
        public string Name { get; set; }

        [XmlAttribute()]
        public string Classification { get; set; }

        [XmlArray("Addr")]
        [XmlArrayItem("A", IsNullable = false)]
        public AssessmentItemsResultSetAddrA[] Addr { get; set; }
    }

    /// <summary>Follow-up questions of a document.</summary>
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class Questions
    {
        [XmlElement("FieldNumber", typeof(QuestionsFieldNumber))]
        [XmlElement("FieldDate", typeof(QuestionsFieldDate))]
        [XmlElement("FieldText", typeof(QuestionsFieldText))]
        [XmlElement("FieldEnum", typeof(QuestionsFieldEnum))]
        public List<object> Items { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsBaseField
    {
        [XmlArray("Addr")]
        [XmlArrayItem("A", IsNullable = false)]
        public QuestionsA[] Addr { get; set; }

        public string Prompt { get; set; }

        [XmlAttribute()]
        public string Mandatory { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsFieldNumber : QuestionsBaseField
    {
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsFieldDate : QuestionsBaseField
    {
        [XmlAttribute()]
        public string Precision { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsFieldText : QuestionsBaseField
    {
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsFieldEnum : QuestionsBaseField
    {
        [XmlArray("PossibleValues")]
        [XmlArrayItem("Value", IsNullable = false)]
        public QuestionsValue[] PossibleValues { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsA
    {
        [XmlAttribute()]
        public string N { get; set; }

        [XmlAttribute()]
        public string I { get; set; }

        [XmlAttribute()]
        public string Name { get; set; }

        [XmlAttribute()]
        public string NameType { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    public class QuestionsValue
    {
        [XmlAttribute()]
        public string Id { get; set; }

        [XmlText()]
        public string Value1 { get; set; }
    }
}
