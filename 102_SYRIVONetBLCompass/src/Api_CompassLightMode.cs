namespace SYRIVO.Net.BL.Compass
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    // Requests and screen elements of the Compass LightMode/Search socket API (the XML that
    // BT_BLCompassSocket.SendeAnfrage sends and receives). Scalar values travel as XML attributes,
    // nested parts as elements, as in answer/value.

    [XmlRoot(Namespace = "", IsNullable = false)]
    public class request : EntityBase<request>
    {
        [XmlElement("operation", typeof(operation))]
        [XmlElement("userAction", typeof(userAction))]
        public object Item { get; set; }
    }

    [XmlRoot(Namespace = "", IsNullable = false)]
    public class searchRequest : EntityBase<searchRequest>
    {
        [XmlElement("search", typeof(search))]
        public object Item { get; set; }
    }

    public class userAction : EntityBase<userAction>
    {
        [XmlAttribute] public string screenID { get; set; }
        [XmlAttribute] public string screenCommand { get; set; }
    }

    public class operation : EntityBase<operation>
    {
        [XmlElement("assess", typeof(assess))]
        [XmlElement("capture", typeof(capture))]
        [XmlElement("transferCase", typeof(transferCase))]
        public object Item { get; set; }
    }

    public class assess : EntityBase<assess>
    {
        [XmlAttribute] public string language { get; set; }
        [XmlAttribute] public string loggingArea { get; set; }
        [XmlAttribute] public assessCheckCaseData checkCaseData { get; set; }
        public caseSourceReference caseSourceReference { get; set; }
        public resultDestinationReference resultDestinationReference { get; set; }
    }

    public class capture : EntityBase<capture>
    {
        [XmlAttribute] public string language { get; set; }
        [XmlAttribute] public string sourceType { get; set; }
        [XmlAttribute] public string loggingArea { get; set; }
        [XmlAttribute] public captureCheckCaseData checkCaseData { get; set; }
        public caseSourceReference caseSourceReference { get; set; }
        public caseDestinationReference caseDestinationReference { get; set; }
    }

    public class search : EntityBase<search>
    {
        [XmlAttribute] public string systemId { get; set; }
        [XmlAttribute] public string language { get; set; }
        [XmlAttribute] public string groupId { get; set; }
        [XmlAttribute] public searchFilter filter { get; set; }
        [XmlAttribute] public searchIdentityMatch identityMatch { get; set; }
        [XmlAttribute] public string searchString { get; set; }
        [XmlAttribute] public string maxResults { get; set; }
        [XmlAttribute] public string minQuality { get; set; }
        [XmlAttribute] public string logLevel { get; set; }
    }

    public class navigation : EntityBase<navigation>
    {
        [XmlElement("item")] public List<item> item { get; set; }
    }

    public class item : EntityBase<item>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string fixedID { get; set; }
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public string group { get; set; }
        [XmlAttribute] public string caseObj { get; set; }
        [XmlAttribute] public string consistent { get; set; }
        [XmlAttribute] public string personName { get; set; }
        [XmlAttribute] public string order { get; set; }
        [XmlAttribute] public string current { get; set; }
        [XmlAttribute] public string objekt { get; set; }
        [XmlElement("question")] public List<question> question { get; set; }
        [XmlElement("relation")] public List<relation> relation { get; set; }
        [XmlElement("item")] public List<item> item1 { get; set; }
    }

    public class person : EntityBase<person>
    {
        [XmlAttribute] public string personName { get; set; }
        [XmlElement("item")] public List<item> item { get; set; }
    }

    public class group : EntityBase<group>
    {
        [XmlElement("question", typeof(question))]
        [XmlElement("relation", typeof(relation))]
        [XmlElement("text", typeof(text))]
        public List<object> Items { get; set; }
    }

    public class text : EntityBase<text>
    {
        [XmlAttribute("text")] public string text1 { get; set; }
    }

    public class layout : EntityBase<layout>
    {
        public appearance appearance { get; set; }
    }

    public class appearance : EntityBase<appearance>
    {
        [XmlAttribute] public string toolTip { get; set; }
        [XmlAttribute] public string backgroundColor { get; set; }
    }

    public class question : EntityBase<question>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public string order { get; set; }
        [XmlAttribute] public string catyID { get; set; }
        [XmlAttribute] public string cotyID { get; set; }
        public text text { get; set; }
        public layout layout { get; set; }
        [XmlElement("dateInput", typeof(dateInput))]
        [XmlElement("numberInput", typeof(numberInput))]
        [XmlElement("selection", typeof(selection))]
        [XmlElement("textInput", typeof(textInput))]
        public List<object> Items { get; set; }
    }

    public class relation : EntityBase<relation>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string order { get; set; }
        [XmlAttribute] public string addCommand { get; set; }
        public text text { get; set; }
        public textInput textInput { get; set; }
        [XmlElement("selection")] public selection Selection { get; set; }
        [XmlElement("relationElement")] public List<relationElement> RelationElement { get; set; }
    }

    public class relationElement : EntityBase<relationElement>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string value { get; set; }
        public text text { get; set; }
        [XmlElement("question")] public List<question> question { get; set; }
    }

    public class selection : EntityBase<selection>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public mandatory mandatory { get; set; }
        [XmlAttribute] public selectionEditable editable { get; set; }
        [XmlAttribute] public selectionError error { get; set; }
        [XmlAttribute] public selectionMultiple multiple { get; set; }
        [XmlAttribute] public selectionRenderingHint renderingHint { get; set; }
        [XmlElement("value")] public List<value> value { get; set; }
    }

    public class textInput : EntityBase<textInput>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string columns { get; set; }
        [XmlAttribute] public string maxLength { get; set; }
        [XmlAttribute] public mandatory mandatory { get; set; }
        [XmlAttribute] public textInputError error { get; set; }
        public value value { get; set; }
    }

    public class numberInput : EntityBase<numberInput>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public mandatory mandatory { get; set; }
        [XmlAttribute] public numberInputError error { get; set; }
        public value value { get; set; }
        [XmlElement("unit")] public List<unit> unit { get; set; }
    }

    public class dateInput : EntityBase<dateInput>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public mandatory mandatory { get; set; }
        [XmlAttribute] public dateInputError error { get; set; }
        public value value { get; set; }
        [XmlElement("unit")] public List<unit> unit { get; set; }
    }

    public class unit : EntityBase<unit>
    {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string name { get; set; }
    }
}
