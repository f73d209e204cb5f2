namespace SYRIVO.Net.BL.Suche
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    [EdmEntityTypeAttribute(NamespaceName="SYRIVO.NET.BL.Suche", Name="sBlz")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class sBlz : EntityObject
    {
        public static sBlz CreatesBlz(string bLZ, string bezeichnung, string ort)
        {
            sBlz sBlz = new sBlz();
            sBlz.BLZ = bLZ;
            sBlz.Bezeichnung = bezeichnung;
            sBlz.Ort = ort;
            return sBlz;
        }
        private string _BLZ;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string BLZ
        {
            get
            {
                return _BLZ;
            }
            set
            {
                if (_BLZ != value)
                {
                    ReportPropertyChanging("BLZ");
                    _BLZ = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("BLZ");
                }
            }
        }
        private string _Bezeichnung;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }
            set
            {
                if (_Bezeichnung != value)
                {
                    ReportPropertyChanging("Bezeichnung");
                    _Bezeichnung = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Bezeichnung");
                }
            }
        }
        private string _Ort;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Ort
        {
            get
            {
                return _Ort;
            }
            set
            {
                if (_Ort != value)
                {
                    ReportPropertyChanging("Ort");
                    _Ort = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Ort");
                }
            }
        }
    }
}
