using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    // Answer of the NormRisk engine (namespace http://www.munichre.com/normrisk/result): dialog
    // forms with their input fields, search and selection lists, occupation and insured-person
    // assessments and group-contract partner data.

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = Declarations.ResultNamespace)]
    [XmlRoot(Namespace = Declarations.ResultNamespace, IsNullable = false)]
    public class Result
    {
        [XmlAttribute()]
        public string ErrCode { get; set; }

        [XmlAttribute()]
        public string ErrText { get; set; }

        public DialogForm DialogForm { get; set; }

        public DialogSelection DialogSelection { get; set; }

        public SearchResult SearchResult { get; set; }

        public ResultBeruf Beruf { get; set; }

        public ResultVPS VPS { get; set; }

        public VertragspartnerGV VERTRAGSPARTNER_GV { get; set; }
    }

    /// <summary>
    /// One step of an address path: the element name N, its index I and, for objects named by
    /// text, Name and NameType.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class AddressEntry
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
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class DialogForm
    {
        [XmlAttribute()]
        public string Title { get; set; }

        public string Datenbankversion { get; set; }

        public Fields Fields { get; set; }

        public ButtonSet ButtonSet { get; set; }
    }

    /// <summary>
    /// The input fields of a dialog form (or of a field group) in their order.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class Fields
    {
        [XmlElement("FieldNumber", typeof(FieldNumber))]
        [XmlElement("FieldDate", typeof(FieldDate))]
        [XmlElement("FieldText", typeof(FieldText))]
        [XmlElement("FieldEnum", typeof(FieldEnum))]
        [XmlElement("FieldObject", typeof(FieldObject))]
        [XmlElement("FieldTextDisplay", typeof(FieldTextDisplay))]
        public List<object> Items { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class BaseField
    {
        [XmlArray("Addr")]
        [XmlArrayItem("A", IsNullable = false)]
        public AddressEntry[] Addr { get; set; }

        public string Prompt { get; set; }

        [XmlAttribute()]
        public string Mandatory { get; set; }

        public Fields Fields { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class FieldNumber : BaseField
    {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class FieldDate : BaseField
    {
        /// <summary>Year, Month or Day.</summary>
        [XmlAttribute()]
        public string Precision { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class FieldText : BaseField
    {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class FieldEnum : BaseField
    {
        [XmlArray("PossibleValues")]
        [XmlArrayItem("Value", IsNullable = false)]
        public Value[] PossibleValues { get; set; }
    }

    /// <summary>One choice of an enumeration field: its key Id and its text.</summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class Value
    {
        [XmlAttribute()]
        public string Id { get; set; }

        [XmlText()]
        public string Value1 { get; set; }
    }

    /// <summary>
    /// A field that stands for a list of objects (diagnoses, examinations, medicaments ...).
    /// SelectForm names the selection dialog; ObjectEntries are the objects already entered.
    /// DataAddr is the address under which the entered data are kept.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class FieldObject : BaseField
    {
        [XmlAttribute()]
        public string SelectForm { get; set; }

        [XmlArray("ObjectEntries")]
        [XmlArrayItem("ObjectEntry", IsNullable = false)]
        public ObjectEntry[] ObjectEntries { get; set; }

        [XmlArray("DataAddr")]
        [XmlArrayItem("A", IsNullable = false)]
        public AddressEntry[] DataAddr { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class ObjectEntry
    {
        [XmlAttribute()]
        public string Form { get; set; }

        [XmlArray("Addr")]
        [XmlArrayItem("A", IsNullable = false)]
        public AddressEntry[] Addr { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class FieldTextDisplay : BaseField
    {
        public string Text { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class ButtonSet
    {
        public OpPrint OpPrint { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class OpPrint
    {
        public PrintData PrintData { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class PrintData
    {
        public string PrintContent { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class DialogSelection
    {
        [XmlArray("Modes")]
        [XmlArrayItem("Mode", IsNullable = false)]
        public Mode[] Modes { get; set; }
    }

    /// <summary>One way of selecting: the search request it belongs to and its starting list.</summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class Mode
    {
        [XmlAttribute()]
        public string SearchRequest { get; set; }

        public SearchResult InitialEntries { get; set; }
    }

    /// <summary>A list of rows (H), each with its column texts.</summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class SearchResult
    {
        [XmlElement("H")]
        public H[] Eintraege { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class H
    {
        [XmlElement("T")]
        public List<string> Texte { get; set; }
    }

    /// <summary>Insurability of an occupation, for single and for group insurance.</summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class ResultBeruf
    {
        public Versicherbarkeit Einzelversicherung { get; set; }

        public Versicherbarkeit Gruppenversicherung { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class Versicherbarkeit
    {
        /// <summary>"1" insurable, "0" not.</summary>
        public string Versicherbar { get; set; }
    }

    /// <summary>
    /// Assessment of an insured person (VPS): which daily-allowance tariffs are insurable and up
    /// to which rate.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class ResultVPS
    {
        public string HoechstsatzTS1TS4 { get; set; }

        public string HoechstsatzTS1TS6 { get; set; }

        public string HoechstsatzTF3TF6 { get; set; }

        public TarifeVersicherbar TarifeTSxVersicherbar { get; set; }

        public TarifeVersicherbar TarifeTFxVersicherbar { get; set; }

        public TarifeVersicherbar TarifeTAxVersicherbar { get; set; }

        public VertragspartnerGV VertragspartnerGV { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class TarifeVersicherbar
    {
        [XmlElement("Tarif")]
        public TarifVersicherbar[] Tarife { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class TarifVersicherbar
    {
        [XmlAttribute()]
        public string Name { get; set; }

        public string Versicherbar { get; set; }

        public string Hoechstsatz { get; set; }

        public string Mindestsatz { get; set; }
    }

    /// <summary>
    /// A group-contract partner: whether it is closed, and the tariffs (with their class names)
    /// it allows.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class VertragspartnerGV
    {
        public string Geschlossen { get; set; }

        [XmlElement("Tarif")]
        public VertragspartnerTarif[] Tarif { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace = Declarations.ResultNamespace)]
    public class VertragspartnerTarif
    {
        [XmlElement("ClassName")]
        public string[] ClassName { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = Declarations.ResultNamespace)]
    public class NavigationBarEntry
    {
        [XmlAttribute()]
        public NavigationBarEntryForm Form { get; set; }
    }

    /// <summary>A diagnosis, examination or laboratory value found by a search.</summary>
    public class DiagnoseUntersuchung
    {
        public string Bezeichnung { get; set; }

        public string Art { get; set; }

        public string ICD10 { get; set; }

        public string ICD9 { get; set; }
    }
}
