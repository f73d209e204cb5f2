using System;
using System.Xml.Serialization;
using System.ServiceModel;
using SYRIVO.Net.BL.Basis;

namespace CalneDex.AgenturWS
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/common/2014/07")]
    public class BerufstaetigkeitType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string _Beruf;
        private string _Berufsschluessel;
        private string _StellungImBeruf;
        private int? _Mitarbeiteranzahl;
        private bool _MitarbeiteranzahlSpecified;
        private string _Besoldungsgruppe;
        private System.DateTime? _SelbststaendigSeit;
        private bool _SelbststaendigSeitSpecified;
        private System.DateTime? _ArbeitsvertragBefristetBis;
        private bool _ArbeitsvertragBefristetBisSpecified;
        private System.DateTime? _Betriebseintritt;
        private bool _BetriebseintrittSpecified;
        private decimal? _KoerperlichTaetig;
        private bool _KoerperlichTaetigSpecified;
        private string _Branche;
        private bool? _OeffentlicherDienst;
        private bool _OeffentlicherDienstSpecified;
        private decimal? _AnteilAussendienst;
        private bool _AnteilAussendienstSpecified;
        private bool? _Aufsichtsfuehrend;
        private bool _AufsichtsfuehrendSpecified;
        private bool? _Mitarbeitend;
        private bool _MitarbeitendSpecified;
        private decimal? _NichtKoerperlichTaetig;
        private bool _NichtKoerperlichTaetigSpecified;
        private bool? _Gewerbesteuerpflichtig;
        private bool _GewerbesteuerpflichtigSpecified;
        private PraxisformType? _Praxisform;
        private bool _PraxisformSpecified;
        private System.DateTime? _StellungImBerufSeit;
        private bool _StellungImBerufSeitSpecified;
        private string _Berufsschluesselverzeichnis;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 0)]
        public string Beruf
        {
            get
            {
                return this._Beruf;
            }
            set
            {
                this._Beruf = value;
                this.RaisePropertyChanged("Beruf");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 1)]
        public string Berufsschluessel
        {
            get
            {
                return this._Berufsschluessel;
            }
            set
            {
                this._Berufsschluessel = value;
                this.RaisePropertyChanged("Berufsschluessel");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 2)]
        public string StellungImBeruf
        {
            get
            {
                return this._StellungImBeruf;
            }
            set
            {
                this._StellungImBeruf = value;
                this.RaisePropertyChanged("StellungImBeruf");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 3)]
        public int? Mitarbeiteranzahl
        {
            get
            {
                return this._Mitarbeiteranzahl;
            }
            set
            {
                this._Mitarbeiteranzahl = value;
                this.RaisePropertyChanged("Mitarbeiteranzahl");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MitarbeiteranzahlSpecified
        {
            get
            {
                return this._MitarbeiteranzahlSpecified;
            }
            set
            {
                this._MitarbeiteranzahlSpecified = value;
                this.RaisePropertyChanged("MitarbeiteranzahlSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 4)]
        public string Besoldungsgruppe
        {
            get
            {
                return this._Besoldungsgruppe;
            }
            set
            {
                this._Besoldungsgruppe = value;
                this.RaisePropertyChanged("Besoldungsgruppe");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", IsNullable = true, Order = 5)]
        public System.DateTime? SelbststaendigSeit
        {
            get
            {
                return this._SelbststaendigSeit;
            }
            set
            {
                this._SelbststaendigSeit = value;
                this.RaisePropertyChanged("SelbststaendigSeit");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SelbststaendigSeitSpecified
        {
            get
            {
                return this._SelbststaendigSeitSpecified;
            }
            set
            {
                this._SelbststaendigSeitSpecified = value;
                this.RaisePropertyChanged("SelbststaendigSeitSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", IsNullable = true, Order = 6)]
        public System.DateTime? ArbeitsvertragBefristetBis
        {
            get
            {
                return this._ArbeitsvertragBefristetBis;
            }
            set
            {
                this._ArbeitsvertragBefristetBis = value;
                this.RaisePropertyChanged("ArbeitsvertragBefristetBis");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArbeitsvertragBefristetBisSpecified
        {
            get
            {
                return this._ArbeitsvertragBefristetBisSpecified;
            }
            set
            {
                this._ArbeitsvertragBefristetBisSpecified = value;
                this.RaisePropertyChanged("ArbeitsvertragBefristetBisSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", IsNullable = true, Order = 7)]
        public System.DateTime? Betriebseintritt
        {
            get
            {
                return this._Betriebseintritt;
            }
            set
            {
                this._Betriebseintritt = value;
                this.RaisePropertyChanged("Betriebseintritt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BetriebseintrittSpecified
        {
            get
            {
                return this._BetriebseintrittSpecified;
            }
            set
            {
                this._BetriebseintrittSpecified = value;
                this.RaisePropertyChanged("BetriebseintrittSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 8)]
        public decimal? KoerperlichTaetig
        {
            get
            {
                return this._KoerperlichTaetig;
            }
            set
            {
                this._KoerperlichTaetig = value;
                this.RaisePropertyChanged("KoerperlichTaetig");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KoerperlichTaetigSpecified
        {
            get
            {
                return this._KoerperlichTaetigSpecified;
            }
            set
            {
                this._KoerperlichTaetigSpecified = value;
                this.RaisePropertyChanged("KoerperlichTaetigSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 9)]
        public string Branche
        {
            get
            {
                return this._Branche;
            }
            set
            {
                this._Branche = value;
                this.RaisePropertyChanged("Branche");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 10)]
        public bool? OeffentlicherDienst
        {
            get
            {
                return this._OeffentlicherDienst;
            }
            set
            {
                this._OeffentlicherDienst = value;
                this.RaisePropertyChanged("OeffentlicherDienst");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OeffentlicherDienstSpecified
        {
            get
            {
                return this._OeffentlicherDienstSpecified;
            }
            set
            {
                this._OeffentlicherDienstSpecified = value;
                this.RaisePropertyChanged("OeffentlicherDienstSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 11)]
        public decimal? AnteilAussendienst
        {
            get
            {
                return this._AnteilAussendienst;
            }
            set
            {
                this._AnteilAussendienst = value;
                this.RaisePropertyChanged("AnteilAussendienst");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnteilAussendienstSpecified
        {
            get
            {
                return this._AnteilAussendienstSpecified;
            }
            set
            {
                this._AnteilAussendienstSpecified = value;
                this.RaisePropertyChanged("AnteilAussendienstSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 12)]
        public bool? Aufsichtsfuehrend
        {
            get
            {
                return this._Aufsichtsfuehrend;
            }
            set
            {
                this._Aufsichtsfuehrend = value;
                this.RaisePropertyChanged("Aufsichtsfuehrend");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AufsichtsfuehrendSpecified
        {
            get
            {
                return this._AufsichtsfuehrendSpecified;
            }
            set
            {
                this._AufsichtsfuehrendSpecified = value;
                this.RaisePropertyChanged("AufsichtsfuehrendSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 13)]
        public bool? Mitarbeitend
        {
            get
            {
                return this._Mitarbeitend;
            }
            set
            {
                this._Mitarbeitend = value;
                this.RaisePropertyChanged("Mitarbeitend");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MitarbeitendSpecified
        {
            get
            {
                return this._MitarbeitendSpecified;
            }
            set
            {
                this._MitarbeitendSpecified = value;
                this.RaisePropertyChanged("MitarbeitendSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 14)]
        public decimal? NichtKoerperlichTaetig
        {
            get
            {
                return this._NichtKoerperlichTaetig;
            }
            set
            {
                this._NichtKoerperlichTaetig = value;
                this.RaisePropertyChanged("NichtKoerperlichTaetig");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NichtKoerperlichTaetigSpecified
        {
            get
            {
                return this._NichtKoerperlichTaetigSpecified;
            }
            set
            {
                this._NichtKoerperlichTaetigSpecified = value;
                this.RaisePropertyChanged("NichtKoerperlichTaetigSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 15)]
        public bool? Gewerbesteuerpflichtig
        {
            get
            {
                return this._Gewerbesteuerpflichtig;
            }
            set
            {
                this._Gewerbesteuerpflichtig = value;
                this.RaisePropertyChanged("Gewerbesteuerpflichtig");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GewerbesteuerpflichtigSpecified
        {
            get
            {
                return this._GewerbesteuerpflichtigSpecified;
            }
            set
            {
                this._GewerbesteuerpflichtigSpecified = value;
                this.RaisePropertyChanged("GewerbesteuerpflichtigSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 16)]
        public PraxisformType? Praxisform
        {
            get
            {
                return this._Praxisform;
            }
            set
            {
                this._Praxisform = value;
                this.RaisePropertyChanged("Praxisform");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PraxisformSpecified
        {
            get
            {
                return this._PraxisformSpecified;
            }
            set
            {
                this._PraxisformSpecified = value;
                this.RaisePropertyChanged("PraxisformSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", IsNullable = true, Order = 17)]
        public System.DateTime? StellungImBerufSeit
        {
            get
            {
                return this._StellungImBerufSeit;
            }
            set
            {
                this._StellungImBerufSeit = value;
                this.RaisePropertyChanged("StellungImBerufSeit");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StellungImBerufSeitSpecified
        {
            get
            {
                return this._StellungImBerufSeitSpecified;
            }
            set
            {
                this._StellungImBerufSeitSpecified = value;
                this.RaisePropertyChanged("StellungImBerufSeitSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 18)]
        public string Berufsschluesselverzeichnis
        {
            get
            {
                return this._Berufsschluesselverzeichnis;
            }
            set
            {
                this._Berufsschluesselverzeichnis = value;
                this.RaisePropertyChanged("Berufsschluesselverzeichnis");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class CoCDatenType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private CoCAdressType[] _CoCAdressDaten;
        private HandelsRegisterType _HandelsRegister;
        private RechtsformType _Rechtsform;
        private VermittlerRegisterType[] _VermittlerRegister;
        private string _Umsatzsteuernummer;

        [System.Xml.Serialization.XmlElementAttribute("CoCAdressDaten", Order = 0)]
        public CoCAdressType[] CoCAdressDaten
        {
            get
            {
                return this._CoCAdressDaten;
            }
            set
            {
                this._CoCAdressDaten = value;
                this.RaisePropertyChanged("CoCAdressDaten");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public HandelsRegisterType HandelsRegister
        {
            get
            {
                return this._HandelsRegister;
            }
            set
            {
                this._HandelsRegister = value;
                this.RaisePropertyChanged("HandelsRegister");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public RechtsformType Rechtsform
        {
            get
            {
                return this._Rechtsform;
            }
            set
            {
                this._Rechtsform = value;
                this.RaisePropertyChanged("Rechtsform");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VermittlerRegister", Order = 3)]
        public VermittlerRegisterType[] VermittlerRegister
        {
            get
            {
                return this._VermittlerRegister;
            }
            set
            {
                this._VermittlerRegister = value;
                this.RaisePropertyChanged("VermittlerRegister");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string Umsatzsteuernummer
        {
            get
            {
                return this._Umsatzsteuernummer;
            }
            set
            {
                this._Umsatzsteuernummer = value;
                this.RaisePropertyChanged("Umsatzsteuernummer");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class getCoCDatenResponseType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private ProcessStateType _ErgebnisMeldung;
        private CoCDatenType _CoCDaten;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ProcessStateType ErgebnisMeldung
        {
            get
            {
                return this._ErgebnisMeldung;
            }
            set
            {
                this._ErgebnisMeldung = value;
                this.RaisePropertyChanged("ErgebnisMeldung");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public CoCDatenType CoCDaten
        {
            get
            {
                return this._CoCDaten;
            }
            set
            {
                this._CoCDaten = value;
                this.RaisePropertyChanged("CoCDaten");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class getCoCDatenRequestType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string _Item;
        private ItemChoiceType _ItemElementName;

        [System.Xml.Serialization.XmlElementAttribute("Homepage", typeof(string), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("VermittlerNummer", typeof(string), Order = 0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item
        {
            get
            {
                return this._Item;
            }
            set
            {
                this._Item = value;
                this.RaisePropertyChanged("Item");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName
        {
            get
            {
                return this._ItemElementName;
            }
            set
            {
                this._ItemElementName = value;
                this.RaisePropertyChanged("ItemElementName");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class AuswerterRCType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string _ReasonCode;
        private string _Message;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ReasonCode
        {
            get
            {
                return this._ReasonCode;
            }
            set
            {
                this._ReasonCode = value;
                this.RaisePropertyChanged("ReasonCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
                this.RaisePropertyChanged("Message");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class AntragPruefungRCType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string _VermittlerNummer;
        private TypDerAgenturType _TypDerAgentur;
        private string _ReasonCode;
        private string _Message;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string VermittlerNummer
        {
            get
            {
                return this._VermittlerNummer;
            }
            set
            {
                this._VermittlerNummer = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public TypDerAgenturType TypDerAgentur
        {
            get
            {
                return this._TypDerAgentur;
            }
            set
            {
                this._TypDerAgentur = value;
                this.RaisePropertyChanged("TypDerAgentur");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string ReasonCode
        {
            get
            {
                return this._ReasonCode;
            }
            set
            {
                this._ReasonCode = value;
                this.RaisePropertyChanged("ReasonCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
                this.RaisePropertyChanged("Message");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class AgenturNeuantragResponseType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private int _ReturnCode;
        private string _Message;
        private AntragPruefungRCType[] _AntragPruefungRC;
        private AuswerterRCType _AuswerterRC;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public int ReturnCode
        {
            get
            {
                return this._ReturnCode;
            }
            set
            {
                this._ReturnCode = value;
                this.RaisePropertyChanged("ReturnCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
                this.RaisePropertyChanged("Message");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AntragPruefungRC", Order = 2)]
        public AntragPruefungRCType[] AntragPruefungRC
        {
            get
            {
                return this._AntragPruefungRC;
            }
            set
            {
                this._AntragPruefungRC = value;
                this.RaisePropertyChanged("AntragPruefungRC");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public AuswerterRCType AuswerterRC
        {
            get
            {
                return this._AuswerterRC;
            }
            set
            {
                this._AuswerterRC = value;
                this.RaisePropertyChanged("AuswerterRC");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class AuswerterType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string _FunktionCode;
        private string _AuswerterNummer;
        private string _AuswerterSchluessel;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string FunktionCode
        {
            get
            {
                return this._FunktionCode;
            }
            set
            {
                this._FunktionCode = value;
                this.RaisePropertyChanged("FunktionCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string AuswerterNummer
        {
            get
            {
                return this._AuswerterNummer;
            }
            set
            {
                this._AuswerterNummer = value;
                this.RaisePropertyChanged("AuswerterNummer");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string AuswerterSchluessel
        {
            get
            {
                return this._AuswerterSchluessel;
            }
            set
            {
                this._AuswerterSchluessel = value;
                this.RaisePropertyChanged("AuswerterSchluessel");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class AntragPruefungAGTType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private string _VermittlerNummer;
        private TypDerAgenturType _TypDerAgentur;
        private UmfangType _Umfang;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string VermittlerNummer
        {
            get
            {
                return this._VermittlerNummer;
            }
            set
            {
                this._VermittlerNummer = value;
                this.RaisePropertyChanged("VermittlerNummer");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public TypDerAgenturType TypDerAgentur
        {
            get
            {
                return this._TypDerAgentur;
            }
            set
            {
                this._TypDerAgentur = value;
                this.RaisePropertyChanged("TypDerAgentur");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public UmfangType Umfang
        {
            get
            {
                return this._Umfang;
            }
            set
            {
                this._Umfang = value;
                this.RaisePropertyChanged("Umfang");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class AgenturNeuantragRequestType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private int _PruefAntragsNummer;
        private string _BA;
        private string _KG;
        private System.DateTime _AntragsDatum;
        private AntragPruefungAGTType[] _AntragPruefungAGT;
        private string _Zahlweg;
        private int _Tarif;
        private bool _TarifSpecified;
        private bool _InkassoErlaubt;
        private bool _InkassoErlaubtSpecified;
        private AuswerterType _AuswerterTyp;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public int PruefAntragsNummer
        {
            get
            {
                return this._PruefAntragsNummer;
            }
            set
            {
                this._PruefAntragsNummer = value;
                this.RaisePropertyChanged("PruefAntragsNummer");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string BA
        {
            get
            {
                return this._BA;
            }
            set
            {
                this._BA = value;
                this.RaisePropertyChanged("BA");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string KG
        {
            get
            {
                return this._KG;
            }
            set
            {
                this._KG = value;
                this.RaisePropertyChanged("KG");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 3)]
        public System.DateTime AntragsDatum
        {
            get
            {
                return this._AntragsDatum;
            }
            set
            {
                this._AntragsDatum = value;
                this.RaisePropertyChanged("AntragsDatum");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AntragPruefungAGT", Order = 4)]
        public AntragPruefungAGTType[] AntragPruefungAGT
        {
            get
            {
                return this._AntragPruefungAGT;
            }
            set
            {
                this._AntragPruefungAGT = value;
                this.RaisePropertyChanged("AntragPruefungAGT");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string Zahlweg
        {
            get
            {
                return this._Zahlweg;
            }
            set
            {
                this._Zahlweg = value;
                this.RaisePropertyChanged("Zahlweg");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public int Tarif
        {
            get
            {
                return this._Tarif;
            }
            set
            {
                this._Tarif = value;
                this.RaisePropertyChanged("Tarif");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TarifSpecified
        {
            get
            {
                return this._TarifSpecified;
            }
            set
            {
                this._TarifSpecified = value;
                this.RaisePropertyChanged("TarifSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public bool InkassoErlaubt
        {
            get
            {
                return this._InkassoErlaubt;
            }
            set
            {
                this._InkassoErlaubt = value;
                this.RaisePropertyChanged("InkassoErlaubt");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InkassoErlaubtSpecified
        {
            get
            {
                return this._InkassoErlaubtSpecified;
            }
            set
            {
                this._InkassoErlaubtSpecified = value;
                this.RaisePropertyChanged("InkassoErlaubtSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public AuswerterType AuswerterTyp
        {
            get
            {
                return this._AuswerterTyp;
            }
            set
            {
                this._AuswerterTyp = value;
                this.RaisePropertyChanged("AuswerterTyp");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.insurer.example/sales/AgenturService/14/06/")]
    public class updFremdNummerAntragResponseType : object, System.ComponentModel.INotifyPropertyChanged
    {
        private ProcessStateType _ErgebnisMeldung;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ProcessStateType ErgebnisMeldung
        {
            get
            {
                return this._ErgebnisMeldung;
            }
            set
            {
                this._ErgebnisMeldung = value;
                this.RaisePropertyChanged("ErgebnisMeldung");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
