using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
namespace SYRIVO.Net.BL.Compass
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.Runtime.Serialization.DataContract(Name = "CaseObjectSubRelation")]
    public class CaseObjectSubRelation : CaseObjectRelation
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string subIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute]
        public string SubId
        {
            get
            {
                return this.subIdField;
            }
            set
            {
                this.subIdField = value;
            }
        }

        public CaseObjectSubRelation() { }
        public CaseObjectSubRelation(string _typeIdName, string _typeId, string _typeIdFrom, string _typeIdTo, string _subId)
        {
            TypeIdName = _typeIdName;
            TypeId = _typeId;
            TypeIdFrom = _typeIdFrom;
            TypeIdTo = _typeIdTo;
            SubId = _subId;
        }

        static CaseObjectSubRelation VP_hat_BindegewebserkrankungMakler
        {
            get { return new CaseObjectSubRelation("VP hat Bindegewebserkrankung", "200000151", "27", "8", "_1908"); }
        }
        static CaseObjectSubRelation VP_hat_Verdauungsorganerkrankungen
        {
            get { return new CaseObjectSubRelation("VP hat Verdauungsorganerkrankungen", "200000125", "27", "8", "_614"); }
        }
        static CaseObjectSubRelation VP_hat_VerdauungsorganerkrankungenMakler
        {
            get { return new CaseObjectSubRelation("VP hat Verdauungsorganerkrankungen", "200000125", "27", "8", "_1874"); }
        }

        static CaseObjectSubRelation VP_hat_Herzerkrankungen
        {
            get { return new CaseObjectSubRelation("VP hat Herzerkrankungen", "200000123", "27", "8", "_607"); }
        }
        static CaseObjectSubRelation VP_hat_Herzerkrankungen_Makler
        {
            get { return new CaseObjectSubRelation("VP hat Herzerkrankungen", "200000123", "27", "8", "_1878"); }
        }

        static CaseObjectSubRelation VP_hat_Atmungsorganerkrankung
        {
            get { return new CaseObjectSubRelation("VP hat Atmungsorganerkrankung", "200000124", "27", "8", "_612"); }
        }
        static CaseObjectSubRelation VP_hat_AtmungsorganerkrankungMakler
        {
            get { return new CaseObjectSubRelation("VP hat Atmungsorganerkrankung", "200000124", "27", "8", "_1876"); }
        }

        static CaseObjectSubRelation VP_hat_Harn_Geschlechtsorganerkrankungen
        {
            get { return new CaseObjectSubRelation("VP hat Harn-/Geschlechtsorganerkrankungen", "200000126", "27", "8", "_616"); }
        }
        static CaseObjectSubRelation VP_hat_Harn_GeschlechtsorganerkrankungenMakler
        {
            get { return new CaseObjectSubRelation("VP hat Harn-/Geschlechtsorganerkrankungen", "200000126", "27", "8", "_1936"); }
        }

        static CaseObjectSubRelation VP_hat_Stoffwechselerkrankungen
        {
            get { return new CaseObjectSubRelation("VP hat Stoffwechselerkrankungen", "200000128", "27", "8", "_618"); }
        }
        static CaseObjectSubRelation VP_hat_StoffwechselerkrankungenMakler
        {
            get { return new CaseObjectSubRelation("VP hat Stoffwechselerkrankungen", "200000128", "27", "8", "_1860"); }
        }

        static CaseObjectSubRelation VP_hat_Gehirn_Nervensystemerkrankungen
        {
            get { return new CaseObjectSubRelation("VP hat Gehirn-/Nervensystemerkrankungen", "200000129", "27", "8", "_622"); }
        }
        static CaseObjectSubRelation VP_hat_Gehirn_NervensystemerkrankungenMakler
        {
            get { return new CaseObjectSubRelation("VP hat Gehirn-/Nervensystemerkrankungen", "200000129", "27", "8", "_1904"); }
        }

        static CaseObjectSubRelation VP_hat_Bewegungsapparaterkrankungen
        {
            get { return new CaseObjectSubRelation("VP hat Bewegungsapparaterkrankungen", "200000130", "27", "8", "_624"); }
        }
        static CaseObjectSubRelation VP_hat_BewegungsapparaterkrankungenMakler
        {
            get { return new CaseObjectSubRelation("VP hat Bewegungsapparaterkrankungen", "200000130", "27", "8", "_1924"); }
        }

        static CaseObjectSubRelation VP_hat_Hoerstoerung_minderung
        {
            get { return new CaseObjectSubRelation("VP hat Hörstörung-/minderung ", "200000132", "27", "8", "_628"); }
        }
        static CaseObjectSubRelation VP_hat_Hoerstoerung_minderungMakler
        {
            get { return new CaseObjectSubRelation("VP hat Hörstörung-/minderung ", "200000132", "27", "8", "_1932"); }
        }

        static CaseObjectSubRelation VP_hat_Hauterkrankung_Allergie
        {
            get { return new CaseObjectSubRelation("VP hat Hauterkrankung oder Allergie", "200000133", "27", "8", "_632"); }
        }
        static CaseObjectSubRelation VP_hat_Hauterkrankung_AllergieMakler
        {
            get { return new CaseObjectSubRelation("VP hat Hauterkrankung oder Allergie", "200000133", "27", "8", "_1870"); }
        }

        static CaseObjectSubRelation VP_hat_gutartige_Tumorerkrankung
        {
            get { return new CaseObjectSubRelation("VP hat gutartige Tumorerkrankung", "200000134", "27", "8", "_634"); }
        }

        static CaseObjectSubRelation VP_hat_TumorerkrankungMakler
        {
            get { return new CaseObjectSubRelation("VP hat Tumorerkrankungen", "100000144", "27", "8", "_1912"); }
        }

        static CaseObjectSubRelation VP_hat_Infektions_Geschlechts_Tropenkrankheit
        {
            get { return new CaseObjectSubRelation("VP hat Infektions-/Geschlechts-/Tropenkrankheit", "200000135", "27", "8", "_636"); }
        }
        static CaseObjectSubRelation VP_hat_InfektionskrankheitMakler
        {
            get { return new CaseObjectSubRelation("VP hat Infektions-/Geschlechts-/Tropenkrankheit", "200000135", "27", "8", "_1916"); }
        }

        static CaseObjectSubRelation VP_hat_HIV_Infektion
        {
            get { return new CaseObjectSubRelation("VP hat HIV-Infektion", "100000136", "27", "8", "_1920"); }
        }

        static CaseObjectSubRelation VP_hat_Erkrankung_der_Psyche_oder_Suchterkrankung
        {
            get { return new CaseObjectSubRelation("VP hat Erkrankung der Psyche oder Suchterkrankung", "200000136", "27", "8", "_638"); }
        }

        static CaseObjectSubRelation VP_hat_boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_Infektion
        {
            get { return new CaseObjectSubRelation("VP hat bösartige Tumorerkrankung/Selbsttötungsversuch/HIV-Infektion", "200000137", "27", "8", "_646"); }
        }

        static CaseObjectSubRelation VP_hat_boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_InfektionNES
        {
            get { return new CaseObjectSubRelation("VP hat bösartige Tumorerkrankung/Selbsttötungsversuch/HIV-Infektion", "200000137", "27", "8", "_2025"); }
        }

        static CaseObjectSubRelation VP_hat_Erwerbsminderung_Schwerbehinderung
        {
            get { return new CaseObjectSubRelation("VP hat Erwerbsminderung/Schwerbehinderung", "200000138", "27", "8", "_644"); }
        }

        static CaseObjectSubRelation VP_hat_Erwerbsminderung_SchwerbehinderungNES
        {
            get { return new CaseObjectSubRelation("VP hat Erwerbsminderung/Schwerbehinderung", "200000138", "27", "8", "_2027"); }
        }

        static CaseObjectSubRelation VP_hat_Erwerbsminderung_SchwerbehinderungMakler
        {
            get { return new CaseObjectSubRelation("VP hat Erwerbsminderung/Schwerbehinderung", "200000138", "27", "8", "_1894"); }
        }

        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_Untersuchungen
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_648"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1a
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2096"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1b
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2076"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1c
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2080"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1d
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2100"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1e
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2104"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1f
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2108"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1g
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2112"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1h
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2118"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1i
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2122"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1j
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2126"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1k
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2084"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1l
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2130"); }
        }

        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1lneu
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2180"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1m
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2134"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1n
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2138"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1o
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2142"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1p
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2146"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1q
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2150"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1r
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2154"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1s
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2158"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1t
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2162"); }
        }

        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES2
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2072"); }
        }
        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES_Kind
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2026"); }
        }
        static CaseObjectSubRelation VP_nimmt_Drogen
        {
            get { return new CaseObjectSubRelation("VP nimmt Drogen", "100000146", "27", "8", "_1884"); }
        }
        static CaseObjectSubRelation VP_hat_Alkoholabhängigkeit
        {
            get { return new CaseObjectSubRelation("VP hat Alkoholabhängigkeit", "100000147", "27", "8", "_1882"); }
        }
        static CaseObjectSubRelation VP_hat_Operationen_Krankenhausaufenthalte_Unfall
        {
            get { return new CaseObjectSubRelation("VP hat Operationen, Krankenhausaufenthalte, Unfall", "200000140", "27", "8", "_650"); }
        }
        static CaseObjectSubRelation VP_hat_Operationen_Krankenhausaufenthalte_UnfallMakler
        {
            get { return new CaseObjectSubRelation("VP hat Operationen, Krankenhausaufenthalte, Unfall", "200000140", "27", "8", "_1890"); }
        }

        static CaseObjectSubRelation VP_hat_Fehlsichtigkeit_Augenerkrankung
        {
            get { return new CaseObjectSubRelation("VP hat Fehlsichtigkeit, Augenerkrankung", "200000131", "27", "8", "_626"); }
        }

        static CaseObjectSubRelation VP_hat_Fehlsichtigkeit_AugenerkrankungMakler
        {
            get { return new CaseObjectSubRelation("VP hat Fehlsichtigkeit, Augenerkrankung", "200000131", "27", "8", "_1928"); }
        }

        static CaseObjectSubRelation VP_hat_Behandlungen_Beratungen_UntersuchungenNES1Vorsorge
        {
            get { return new CaseObjectSubRelation("VP hat Behandlungen, Beratungen, Untersuchungen", "200000139", "27", "8", "_2166"); }
        }

        public List<CaseObjectSubRelation> Alle()
        {
            return new List<CaseObjectSubRelation>() {
                VP_hat_Verdauungsorganerkrankungen,
                VP_hat_Herzerkrankungen,
                VP_hat_Atmungsorganerkrankung,
                VP_hat_Harn_Geschlechtsorganerkrankungen,
                VP_hat_Stoffwechselerkrankungen,
                VP_hat_Gehirn_Nervensystemerkrankungen,
                VP_hat_Bewegungsapparaterkrankungen,
                VP_hat_Hoerstoerung_minderung,
                VP_hat_Hauterkrankung_Allergie,
                VP_hat_gutartige_Tumorerkrankung,
                VP_hat_Infektions_Geschlechts_Tropenkrankheit,
                VP_hat_Erkrankung_der_Psyche_oder_Suchterkrankung,
                VP_hat_boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_Infektion,
                VP_hat_Erwerbsminderung_Schwerbehinderung,
                VP_hat_Behandlungen_Beratungen_Untersuchungen,
                VP_hat_Operationen_Krankenhausaufenthalte_Unfall,
                VP_hat_Fehlsichtigkeit_Augenerkrankung,
                VP_hat_Herzerkrankungen_Makler,
                VP_hat_AtmungsorganerkrankungMakler,
                VP_hat_VerdauungsorganerkrankungenMakler,
                VP_hat_Harn_GeschlechtsorganerkrankungenMakler,
                VP_hat_StoffwechselerkrankungenMakler,
                VP_hat_Gehirn_NervensystemerkrankungenMakler,
                VP_hat_BindegewebserkrankungMakler,
                VP_hat_TumorerkrankungMakler,
                VP_hat_InfektionskrankheitMakler,
                VP_nimmt_Drogen,
                VP_hat_Alkoholabhängigkeit,
                VP_hat_HIV_Infektion,
                VP_hat_Erwerbsminderung_SchwerbehinderungMakler,
                VP_hat_BewegungsapparaterkrankungenMakler,
                VP_hat_Fehlsichtigkeit_AugenerkrankungMakler,
                VP_hat_Hoerstoerung_minderungMakler,
                VP_hat_Hauterkrankung_AllergieMakler,
                VP_hat_Operationen_Krankenhausaufenthalte_UnfallMakler,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1a,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1b,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1c,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1d,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1e,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1f,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1g,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1h,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1i,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1j,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1k,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1l,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1m,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1n,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1o,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1p,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1q,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1r,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1s,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1t,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES2,
                VP_hat_Erwerbsminderung_SchwerbehinderungNES,
                VP_hat_boesartige_Tumorerkrankung_Selbsttoetungsversuch_HIV_InfektionNES,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES_Kind,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1lneu,
                VP_hat_Behandlungen_Beratungen_UntersuchungenNES1Vorsorge
            };
        }

        public CaseObjectSubRelation LiefereCaseObjectSubRelation(string _subFixedId)
        {
            return Alle().Where(_l => _subFixedId.Contains(_l.SubId)).FirstOrDefault();
        }


    }
}
