namespace SYRIVO.Net.BL.Compass
{
    using System;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseAttribute")]
    public class CaseAttribute: EntityBase<CaseAttribute>
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<CaseAttributeValue> caseAttributeValueField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdField;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string typeIdNameField;
        
        public CaseAttribute() { }
        public CaseAttribute(string _typeIdName, string _typeId, string _source, string _wert)
        {
            this.TypeId = _typeId;
            this.TypeIdName = _typeIdName;
            this.CaseAttributeValue = new List<CaseAttributeValue>();
            CaseAttributeValue lCaseAttributeValue = new CaseAttributeValue();
            if (_source.Length > 0) { lCaseAttributeValue.Source = _source; }
            StringValue lStringValue = new StringValue();
            lStringValue.Value = _wert;
            lCaseAttributeValue.Item = lStringValue;
            this.CaseAttributeValue.Add(lCaseAttributeValue);
        }
        public CaseAttribute(string _typeIdName, string _typeId, string _source, double _wert, string _unit, string _unitId)
        {
            this.TypeId = _typeId;
            this.TypeIdName = _typeIdName;
            this.CaseAttributeValue = new List<CaseAttributeValue>();
            CaseAttributeValue lCaseAttributeValue = new CaseAttributeValue();
            if (_source.Length > 0) { lCaseAttributeValue.Source = _source; }
            SingleValue lSingleValue = new SingleValue();
            lSingleValue.Value = System.Math.Round(_wert,0).ToString().Replace(",",".");
            lSingleValue.UnitName = _unit;
            lSingleValue.Unit = _unitId;
            lCaseAttributeValue.Item = lSingleValue;
            this.CaseAttributeValue.Add(lCaseAttributeValue);
        }
        public CaseAttribute(string _typeIdName, string _typeId, string _source, bool? _wert)
        {
            this.TypeId = _typeId;
            this.TypeIdName = _typeIdName;
            this.CaseAttributeValue = new List<CaseAttributeValue>();
            CaseAttributeValue lCaseAttributeValue = new CaseAttributeValue();
            if (_source.Length > 0) { lCaseAttributeValue.Source = _source; }
            DBRefValue lDBRefValue = new DBRefValue();
            if (_wert.HasValue && _wert == true)
            {
                lDBRefValue.Name = "ja";
                lDBRefValue.Id = "1";
            }
            else
            {
                lDBRefValue.Name = "nein";
                lDBRefValue.Id = "0";
            }
            lCaseAttributeValue.Item = lDBRefValue;
            this.CaseAttributeValue.Add(lCaseAttributeValue);
        }        
        public CaseAttribute(string _typeIdName, string _typeId, string _source, string _dbRefValueName, string _dbRefValueId, string _dbRefValueKey, bool _ohnedIdmoeglich)
        {
            fuelleDbRefValue(_typeIdName, _typeId, _source, _dbRefValueName, _dbRefValueId, _dbRefValueKey, _ohnedIdmoeglich);
        }
        protected void fuelleDbRefValue(string _typeIdName, string _typeId, string _source, string _dbRefValueName, string _dbRefValueId, string _dbRefValueKey, bool _ohnedIdmoeglich)
        {
            this.TypeId = _typeId;
            this.TypeIdName = _typeIdName;
            this.CaseAttributeValue = new List<CaseAttributeValue>();
            CaseAttributeValue lCaseAttributeValue = new CaseAttributeValue();
            if (_source.Length > 0) { lCaseAttributeValue.Source = _source; }
            if (_dbRefValueId != "" | _ohnedIdmoeglich)
            {
                DBRefValue lDBRefValue = new DBRefValue();
                lDBRefValue.Name = _dbRefValueName;
                if (_dbRefValueId != "") { lDBRefValue.Id = _dbRefValueId; }
                if (_dbRefValueKey != "") { lDBRefValue.Key = _dbRefValueKey; }
                lCaseAttributeValue.Item = lDBRefValue;
            }
            this.CaseAttributeValue.Add(lCaseAttributeValue);
        }
        public CaseAttribute(string _typeIdName, string _typeId, string _source, string _dbRefValueName, string _dbRefValueId, string _dbRefValueKey)
        {
            fuelleDbRefValue(_typeIdName, _typeId, _source, _dbRefValueName, _dbRefValueId, _dbRefValueKey,false);
        }
        public CaseAttribute(string _typeIdName, string _typeId, string _source, System.DateTime? _wert)
        {
            this.TypeId = _typeId;
            this.TypeIdName = _typeIdName;
            this.CaseAttributeValue = new List<CaseAttributeValue>();
            CaseAttributeValue lCaseAttributeValue = new CaseAttributeValue();
            if (_source.Length > 0) { lCaseAttributeValue.Source = _source; }
            DateValue lDateValue = new DateValue();
            if (_wert.HasValue)
            { 
                lDateValue.Day = _wert.Value.Day.ToString();
                lDateValue.Month = _wert.Value.Month.ToString();
                lDateValue.Year = _wert.Value.Year.ToString();
            }
            lCaseAttributeValue.Item = lDateValue;
            this.CaseAttributeValue.Add(lCaseAttributeValue);
        }

        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeId
        {
            get
            {
                return this.typeIdField;
            }
            set
            {
                this.typeIdField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeIdName
        {
            get
            {
                return this.typeIdNameField;
            }
            set
            {
                this.typeIdNameField = value;
            }
        }
        
        [XmlElementAttribute("CaseAttributeValue", Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<CaseAttributeValue> CaseAttributeValue
        {
            get
            {
                return this.caseAttributeValueField;
            }
            set
            {
                this.caseAttributeValueField = value;
            }
        }
    }
}
