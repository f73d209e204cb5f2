using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Collections;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class RelationCollection : System.Collections.ArrayList
    {
        public Relation Add(Relation obj)
        {
            base.Add(obj);
            return obj;
        }

        public Relation Add()
        {
            return Add(new Relation());
        }

        public void Insert(int index, Relation obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(Relation obj)
        {
            base.Remove(obj);
        }

        public new Relation this[int index]
        {
            get
            {
                return (Relation)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
    }


    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class ObjectCollection : System.Collections.ArrayList
    {
        public Object Add(Object obj)
        {
            base.Add(obj);
            return obj;
        }

        public Object Add()
        {
            return Add(new Object());
        }

        public void Insert(int index, Object obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(Object obj)
        {
            base.Remove(obj);
        }

        public new Object this[int index]
        {
            get
            {
                return (Object)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
    }


    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class RefCollection : System.Collections.ArrayList
    {
        public Ref Add(Ref obj)
        {
            base.Add(obj);
            return obj;
        }

        public Ref Add()
        {
            return Add(new Ref());
        }

        public void Insert(int index, Ref obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(Ref obj)
        {
            base.Remove(obj);
        }

        public new Ref this[int index]
        {
            get
            {
                return (Ref)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
    }


    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class DCollection : System.Collections.ArrayList
    {
        public D Add(D obj)
        {
            base.Add(obj);
            return obj;
        }

        public D Add()
        {
            return Add(new D());
        }

        public void Insert(int index, D obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(D obj)
        {
            base.Remove(obj);
        }

        public new D this[int index]
        {
            get
            {
                return (D)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
    }


    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Data", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class Data
    {

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "N", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __N;

        [System.Xml.Serialization.XmlElementAttribute("Object", Type = typeof(Object), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Object __Object;

        [System.Xml.Serialization.XmlElementAttribute("Set", Type = typeof(Set), Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Set __Set;

        [System.Xml.Serialization.XmlElementAttribute("Date", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Date;

        [System.Xml.Serialization.XmlElementAttribute("Text", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Text;

        [System.Xml.Serialization.XmlElementAttribute("Number", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Number;

        [System.Xml.Serialization.XmlElementAttribute("Ref", Type = typeof(Ref), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Ref __Ref;

        [System.Xml.Serialization.XmlElementAttribute("SetOfRefs", Type = typeof(SetOfRefs), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public SetOfRefs __SetOfRefs;

        [System.Xml.Serialization.XmlElementAttribute("Relation", Type = typeof(Relation), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public RelationCollection __RelationCollection = null;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string N
        {
            get
            {
                return __N;
            }
            set
            {
                __N = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Object Object
        {
            get
            {
                if (__Object == null)
                {
                    __Object = new Object();
                }
                return __Object;
            }
            set
            {
                __Object = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Set Set
        {
            get
            {
                return __Set;
            }
            set
            {
                __Set = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Date
        {
            get
            {
                return __Date;
            }
            set
            {
                __Date = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Text
        {
            get
            {
                return __Text;
            }
            set
            {
                __Text = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Number
        {
            get
            {
                return __Number;
            }
            set
            {
                __Number = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Ref Ref
        {
            get
            {
                if (__Ref == null)
                {
                    __Ref = new Ref();
                }
                return __Ref;
            }
            set
            {
                __Ref = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SetOfRefs SetOfRefs
        {
            get
            {
                if (__SetOfRefs == null)
                {
                    __SetOfRefs = new SetOfRefs();
                }
                return __SetOfRefs;
            }
            set
            {
                __SetOfRefs = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RelationCollection RelationCollection
        {
            get
            {
                if (__RelationCollection == null)
                {
                    __RelationCollection = new RelationCollection();
                }
                return __RelationCollection;
            }
            set
            {
                __RelationCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
            this.Object.MakeSchemaCompliant();
            if (this.Set != null)
            {
                this.Set.MakeSchemaCompliant();
            }
            this.Ref.MakeSchemaCompliant();
            this.SetOfRefs.MakeSchemaCompliant();
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Relation", Namespace = "http://www.munichre.com/normrisk/request")]
    public class Relation
    {

        [System.Xml.Serialization.XmlElementAttribute("D", Type = typeof(D), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public DCollection __DCollection;

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {

            return this.DCollection.GetEnumerator();
        }

        public D Add(D obj)
        {

            return this.DCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public D this[int index]
        {
            get
            {
                return this.DCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.DCollection.Count;
            }
        }

        public void Clear()
        {
            this.DCollection.Clear();
        }

        public D Remove(int index)
        {

            D tempValue = this.DCollection[index];
            this.DCollection.Remove(tempValue);
            return tempValue;
        }

        public void Remove(object obj)
        {
            this.DCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DCollection DCollection
        {
            get
            {
                if (__DCollection == null)
                {
                    __DCollection = new DCollection();
                }
                return __DCollection;
            }
            set
            {
                __DCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Ref", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class Ref
    {

        [System.Xml.Serialization.XmlElementAttribute("D", Type = typeof(D), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public DCollection __DCollection;

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {

            return this.DCollection.GetEnumerator();
        }

        public D Add(D obj)
        {

            return this.DCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public D this[int index]
        {
            get
            {
                return this.DCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.DCollection.Count;
            }
        }

        public void Clear()
        {
            this.DCollection.Clear();
        }

        public D Remove(int index)
        {

            D tempValue = this.DCollection[index];
            this.DCollection.Remove(tempValue);
            return tempValue;
        }

        public void Remove(object obj)
        {
            this.DCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DCollection DCollection
        {
            get
            {
                if (__DCollection == null)
                {
                    __DCollection = new DCollection();
                }
                return __DCollection;
            }
            set
            {
                __DCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Set", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class Set
    {

        [System.Xml.Serialization.XmlElementAttribute("Object", Type = typeof(Object), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public ObjectCollection __ObjectCollection;

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {

            return this.ObjectCollection.GetEnumerator();
        }

        public Object Add(Object obj)
        {

            return this.ObjectCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Object this[int index]
        {
            get
            {
                return this.ObjectCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.ObjectCollection.Count;
            }
        }

        public void Clear()
        {
            this.ObjectCollection.Clear();
        }

        public Object Remove(int index)
        {

            Object tempValue = this.ObjectCollection[index];
            this.ObjectCollection.Remove(tempValue);
            return tempValue;
        }

        public void Remove(object obj)
        {
            this.ObjectCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ObjectCollection ObjectCollection
        {
            get
            {
                if (__ObjectCollection == null)
                {
                    __ObjectCollection = new ObjectCollection();
                }
                return __ObjectCollection;
            }
            set
            {
                __ObjectCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "SetOfRefs", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class SetOfRefs
    {

        [System.Xml.Serialization.XmlElementAttribute("Ref", Type = typeof(Ref), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public RefCollection __RefCollection;

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {

            return this.RefCollection.GetEnumerator();
        }

        public Ref Add(Ref obj)
        {

            return this.RefCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Ref this[int index]
        {
            get
            {
                return this.RefCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.RefCollection.Count;
            }
        }

        public void Clear()
        {
            this.RefCollection.Clear();
        }

        public Ref Remove(int index)
        {

            Ref tempValue = this.RefCollection[index];
            this.RefCollection.Remove(tempValue);
            return tempValue;
        }

        public void Remove(object obj)
        {
            this.RefCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RefCollection RefCollection
        {
            get
            {
                if (__RefCollection == null)
                {
                    __RefCollection = new RefCollection();
                }
                return __RefCollection;
            }
            set
            {
                __RefCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Object", Namespace = "http://www.munichre.com/normrisk/request")]
    public class Object
    {

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "I", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __I;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Name", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Name;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "NameLang", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __NameLang;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "NameType", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __NameType;

        [System.Xml.Serialization.XmlElementAttribute("Data", Type = typeof(Data), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public DataCollection __DataCollection;

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {

            return this.DataCollection.GetEnumerator();
        }

        public Data Add(Data obj)
        {

            return this.DataCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Data this[int index]
        {
            get
            {
                return this.DataCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.DataCollection.Count;
            }
        }

        public void Clear()
        {
            this.DataCollection.Clear();
        }

        public Data Remove(int index)
        {

            Data tempValue = this.DataCollection[index];
            this.DataCollection.Remove(tempValue);
            return tempValue;
        }

        public void Remove(object obj)
        {
            this.DataCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string I
        {
            get
            {
                return __I;
            }
            set
            {
                __I = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name
        {
            get
            {
                return __Name;
            }
            set
            {
                __Name = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string NameLang
        {
            get
            {
                return __NameLang;
            }
            set
            {
                __NameLang = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string NameType
        {
            get
            {
                return __NameType;
            }
            set
            {
                __NameType = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataCollection DataCollection
        {
            get
            {
                if (__DataCollection == null)
                {
                    __DataCollection = new DataCollection();
                }
                return __DataCollection;
            }
            set
            {
                __DataCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "D", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class D
    {

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "N", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __N;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "I", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __I;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string N
        {
            get
            {
                return __N;
            }
            set
            {
                __N = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string I
        {
            get
            {
                return __I;
            }
            set
            {
                __I = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Proposal", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class Proposal
    {

        [System.Xml.Serialization.XmlElementAttribute("Data", Type = typeof(Data), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public DataCollection __DataCollection;

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {

            return this.DataCollection.GetEnumerator();
        }

        public Data Add(Data obj)
        {

            return this.DataCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Data this[int index]
        {
            get
            {
                return this.DataCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.DataCollection.Count;
            }
        }

        public void Clear()
        {
            this.DataCollection.Clear();
        }

        public Data Remove(int index)
        {

            Data tempValue = this.DataCollection[index];
            this.DataCollection.Remove(tempValue);
            return tempValue;
        }

        public void Remove(object obj)
        {
            this.DataCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataCollection DataCollection
        {
            get
            {
                if (__DataCollection == null)
                {
                    __DataCollection = new DataCollection();
                }
                return __DataCollection;
            }
            set
            {
                __DataCollection = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Request", Namespace = "http://www.munichre.com/normrisk/request", IsNullable = false)]
    public class Request
    {

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Class", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Class;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Lang", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Lang;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Variant", DataType = "string")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public string __Variant;

        [System.Xml.Serialization.XmlElementAttribute("Data", Type = typeof(Data), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public DataCollection __DataCollection;

        [System.Xml.Serialization.XmlElementAttribute("Proposal", Type = typeof(Proposal), IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.munichre.com/normrisk/request")]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public Proposal __Proposal;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Class
        {
            get
            {
                return __Class;
            }
            set
            {
                __Class = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Lang
        {
            get
            {
                return __Lang;
            }
            set
            {
                __Lang = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Variant
        {
            get
            {
                return __Variant;
            }
            set
            {
                __Variant = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataCollection DataCollection
        {
            get
            {
                if (__DataCollection == null)
                {
                    __DataCollection = new DataCollection();
                }
                return __DataCollection;
            }
            set
            {
                __DataCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Proposal Proposal
        {
            get
            {
                if (__Proposal == null)
                {
                    __Proposal = new Proposal();
                }
                return __Proposal;
            }
            set
            {
                __Proposal = value;
            }
        }

        public void MakeSchemaCompliant()
        {
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = true)]
    public class MaxCategory
    {

        private string weightField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Assessment
    {

        private string promptField;

        private MaxCategory maxCategoryField;

        private AssessmentItemsResultSet[] resultSetField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Prompt
        {
            get
            {
                return this.promptField;
            }
            set
            {
                this.promptField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MaxCategory", IsNullable = true)]
        public MaxCategory MaxCategory
        {
            get
            {
                return this.maxCategoryField;
            }
            set
            {
                this.maxCategoryField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ResultSet", typeof(AssessmentItemsResultSet), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public AssessmentItemsResultSet[] Items
        {
            get
            {
                return this.resultSetField;
            }
            set
            {
                this.resultSetField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class AssessmentItemsResultSet
    {

        private string promptField;

        private AssessmentItemsResultSetAddrA[] addrField;

        private MaxCategory maxCategoryField;

        private ResultSetItemsResultLoading resultLoadingField;

        private ResultSetItemsResultClause resultClauseField;

        private string typeField;

        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Prompt
        {
            get
            {
                return this.promptField;
            }
            set
            {
                this.promptField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("A", typeof(AssessmentItemsResultSetAddrA), IsNullable = false)]
        public AssessmentItemsResultSetAddrA[] Addr
        {
            get
            {
                return this.addrField;
            }
            set
            {
                this.addrField = value;
            }
        }

        public MaxCategory MaxCategory
        {
            get
            {
                return this.maxCategoryField;
            }
            set
            {
                this.maxCategoryField = value;
            }
        }

        public ResultSetItemsResultLoading ResultLoading
        {
            get
            {
                return this.resultLoadingField;
            }
            set
            {
                this.resultLoadingField = value;
            }
        }

        public ResultSetItemsResultClause ResultClause
        {
            get
            {
                return this.resultClauseField;
            }
            set
            {
                this.resultClauseField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ResultSet", typeof(AssessmentItemsResultSet), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ResultText", typeof(ResultSetItemsResultText), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ResultClause", typeof(ResultSetItemsResultClause), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ResultLoading", typeof(ResultSetItemsResultLoading), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ResultDocSummary", typeof(ResultSetItemsResultDocSummary), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public object[] Items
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class AssessmentItemsResultSetAddrA
    {

        private string nField;

        private string iField;

        private string nameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string N
        {
            get
            {
                return this.nField;
            }
            set
            {
                this.nField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string I
        {
            get
            {
                return this.iField;
            }
            set
            {
                this.iField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class NewDataSet
    {

        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("Assessment", typeof(Assessment))]
        [System.Xml.Serialization.XmlElementAttribute("MaxCategory", typeof(MaxCategory), IsNullable = true)]
        public object[] Items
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
}
