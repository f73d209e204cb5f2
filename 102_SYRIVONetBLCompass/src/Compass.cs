using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Helper.Common;


namespace SYRIVO.Net.BL.Compass
{
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "CORefValue")]
	public class CORefValue : EntityBase<CORefValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string valueField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Value 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "DBRefValue")]
	public class DBRefValue : EntityBase<DBRefValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string nameField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string idField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string keyField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string localeField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Name 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Id 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Key 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Locale 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "DateValue")]
	public class DateValue : EntityBase<DateValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string yearField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string monthField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string dayField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Year 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Month 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Day 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "DualValue")]
	public class DualValue : EntityBase<DualValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string value1Field;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string value2Field;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string unitField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string unitNameField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Value1 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Value2 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Unit 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string UnitName 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "ListValue")]
	public class ListValue : EntityBase<ListValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private System.Collections.Generic.List<object> itemsField; 
		[XmlElement("AggregateValue", typeof(AggregateValue), Order=0)]
		[XmlElement("BoolValue", typeof(BoolValue), Order=0)]
		[XmlElement("CORefValue", typeof(CORefValue), Order=0)]
		[XmlElement("DBRefValue", typeof(DBRefValue), Order=0)]
		[XmlElement("DateValue", typeof(DateValue), Order=0)]
		[XmlElement("DualValue", typeof(DualValue), Order=0)]
		[XmlElement("ListValue", typeof(ListValue), Order=0)]
		[XmlElement("PeriodValue", typeof(PeriodValue), Order=0)]
		[XmlElement("SetValue", typeof(SetValue), Order=0)]
		[XmlElement("SingleValue", typeof(SingleValue), Order=0)]
		[XmlElement("StringValue", typeof(StringValue), Order=0)]
		[XmlElement("TimeValue", typeof(TimeValue), Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public System.Collections.Generic.List<object> Items 
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "PeriodValue")]
	public class PeriodValue : EntityBase<PeriodValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private DateFrom dateFromField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private DateTo dateToField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private Duration durationField; 
		[XmlElement(Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  DateFrom DateFrom 
		{
			get
			{
				return this.dateFromField;
			}
			set 
			{
				this.dateFromField = value;
			}
		}
	
		[XmlElement(Order=1)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  DateTo DateTo 
		{
			get
			{
				return this.dateToField;
			}
			set 
			{
				this.dateToField = value;
			}
		}
	
		[XmlElement(Order=2)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  Duration Duration 
		{
			get
			{
				return this.durationField;
			}
			set 
			{
				this.durationField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "DateFrom")]
	public class DateFrom : EntityBase<DateFrom>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private DateValue dateValueField; 
		[XmlElement(Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  DateValue DateValue 
		{
			get
			{
				return this.dateValueField;
			}
			set 
			{
				this.dateValueField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "DateTo")]
	public class DateTo : EntityBase<DateTo>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private DateValue dateValueField; 
		[XmlElement(Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  DateValue DateValue 
		{
			get
			{
				return this.dateValueField;
			}
			set 
			{
				this.dateValueField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "Duration")]
	public class Duration : EntityBase<Duration>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private SingleValue singleValueField; 
		[XmlElement(Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  SingleValue SingleValue 
		{
			get
			{
				return this.singleValueField;
			}
			set 
			{
				this.singleValueField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "SingleValue")]
	public class SingleValue : EntityBase<SingleValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string valueField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string unitField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string unitNameField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Value 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Unit 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string UnitName 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "SetValue")]
	public class SetValue : EntityBase<SetValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private System.Collections.Generic.List<object> itemsField; 
		[XmlElement("AggregateValue", typeof(AggregateValue), Order=0)]
		[XmlElement("BoolValue", typeof(BoolValue), Order=0)]
		[XmlElement("CORefValue", typeof(CORefValue), Order=0)]
		[XmlElement("DBRefValue", typeof(DBRefValue), Order=0)]
		[XmlElement("DateValue", typeof(DateValue), Order=0)]
		[XmlElement("DualValue", typeof(DualValue), Order=0)]
		[XmlElement("ListValue", typeof(ListValue), Order=0)]
		[XmlElement("PeriodValue", typeof(PeriodValue), Order=0)]
		[XmlElement("SetValue", typeof(SetValue), Order=0)]
		[XmlElement("SingleValue", typeof(SingleValue), Order=0)]
		[XmlElement("StringValue", typeof(StringValue), Order=0)]
		[XmlElement("TimeValue", typeof(TimeValue), Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public System.Collections.Generic.List<object> Items 
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "StringValue")]
	public class StringValue : EntityBase<StringValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string valueField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Value 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "TimeValue")]
	public class TimeValue : EntityBase<TimeValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string hourField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string minuteField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string secondField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Hour 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Minute 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Second 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "Benefit")]
	public class Benefit : EntityBase<Benefit>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private System.Collections.Generic.List<CaseAttribute> caseAttributeField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string idField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string typeIdField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string typeIdNameField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string identifiesField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string localeField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string addedByPOSRequestField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Id 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string TypeId 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string TypeIdName 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Identifies 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Locale 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string AddedByPOSRequest 
		{
			get;
			set; 
		}
	
		[XmlElement("CaseAttribute", Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  System.Collections.Generic.List<CaseAttribute> CaseAttribute 
		{
			get
			{
				return this.caseAttributeField;
			}
			set 
			{
				this.caseAttributeField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "CaseAttributeValue")]
	public class CaseAttributeValue : EntityBase<CaseAttributeValue>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private object itemField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string sourceField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string temporalDescriptionField; 
		[XmlElement("AggregateValue", typeof(AggregateValue), Order=0)]
		[XmlElement("BoolValue", typeof(BoolValue), Order=0)]
		[XmlElement("CORefValue", typeof(CORefValue), Order=0)]
		[XmlElement("DBRefValue", typeof(DBRefValue), Order=0)]
		[XmlElement("DateValue", typeof(DateValue), Order=0)]
		[XmlElement("DualValue", typeof(DualValue), Order=0)]
		[XmlElement("ListValue", typeof(ListValue), Order=0)]
		[XmlElement("PeriodValue", typeof(PeriodValue), Order=0)]
		[XmlElement("SetValue", typeof(SetValue), Order=0)]
		[XmlElement("SingleValue", typeof(SingleValue), Order=0)]
		[XmlElement("StringValue", typeof(StringValue), Order=0)]
		[XmlElement("TimeValue", typeof(TimeValue), Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  object Item 
		{
			get
			{
				return this.itemField;
			}
			set 
			{
				this.itemField = value;
			}
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  string Source 
		{
			get
			{
				return this.sourceField;
			}
			set 
			{
				this.sourceField = value;
			}
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string TemporalDescription 
		{
			get;
			set; 
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	 [System.Runtime.Serialization.DataContractAttribute(Name = "Source")]
	public class Source : EntityBase<Source>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string idField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string typeIdField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string typeIdNameField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string relatedCaseObjectField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private bool defaultSourceFieldSpecified;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private bool completeFieldSpecified;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private SourceComplete completeField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private SourceDefaultSource defaultSourceField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Id 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string TypeId 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string TypeIdName 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string RelatedCaseObject 
		{
			get;
			set; 
		}
	
		[XmlIgnore]
		[System.Runtime.Serialization.DataMemberAttribute]
		public bool DefaultSourceSpecified 
		{
			get;
			set; 
		}
	
		[XmlIgnore]
		[System.Runtime.Serialization.DataMemberAttribute]
		public bool CompleteSpecified 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public SourceDefaultSource DefaultSource 
		{
			get
			{
				return this.defaultSourceField;
			}
			set 
			{
				this.defaultSourceField = value;
			}
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  SourceComplete Complete 
		{
			get
			{
				return this.completeField;
			}
			set 
			{
				this.completeField = value;
			}
		}
	
			
	}
	
	 
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.233")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(AnonymousType=true)]
	[XmlRoot(Namespace="", IsNullable=false)]
	[System.Runtime.Serialization.DataContractAttribute(Name = "PosRequest")]
	public class PosRequest : EntityBase<PosRequest>
	{	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private IdBeforeTermChange idBeforeTermChangeField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string idField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string moduleIdField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string moduleNameField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string generatedInSourceField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string relatedCaseObjectField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string suppressedByAskedOnceField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private bool suppressedByResultFieldSpecified;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string cancelledAtNodeField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private string generatedByModuleChangeField;
	
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
 private PosRequestSuppressedByResult suppressedByResultField; 
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string Id 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string ModuleId 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string ModuleName 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string GeneratedInSource 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string RelatedCaseObject 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string SuppressedByAskedOnce 
		{
			get;
			set; 
		}
	
		[XmlIgnore]
		[System.Runtime.Serialization.DataMemberAttribute]
		public bool SuppressedByResultSpecified 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string CancelledAtNode 
		{
			get;
			set; 
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public string GeneratedByModuleChange 
		{
			get;
			set; 
		}
	
		[XmlElement(Order=0)]
		[System.Runtime.Serialization.DataMemberAttribute]
		public  IdBeforeTermChange IdBeforeTermChange 
		{
			get
			{
				return this.idBeforeTermChangeField;
			}
			set 
			{
				this.idBeforeTermChangeField = value;
			}
		}
	
		[XmlAttribute]
		[System.Runtime.Serialization.DataMemberAttribute]
		public PosRequestSuppressedByResult SuppressedByResult 
		{
			get
			{
				return this.suppressedByResultField;
			}
			set 
			{
				this.suppressedByResultField = value;
			}
		}
	
			
	}
}
