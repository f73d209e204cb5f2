using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
    /// <summary>
    /// Health insurance product in the BiPRO kranken namespace. Most properties are not serialized
    /// directly but forwarded to a BT_KrankenProduktErweiterung held in Erweiterung. Booked tariffs
    /// are the BT_Tarif entries in Elementarprodukt and are identified by their TarifID string.
    /// </summary>
    [System.Serializable()]
    [DataContract()]
    [XmlType(TypeName = "KrankenProdukt", Namespace = "http://www.bipro.net/namespace/kranken")]
    public class BT_KrankenProdukt : BT_Produkt
    {
        [XmlIgnore]
        private BT_List<BT_VersichertePerson> m_VersichertePerson;

        #region Konstruktoren
        public BT_KrankenProdukt()
        {
        }

        /// <summary>
        /// With _initFlag false the object is left empty, for example for deserialization. With
        /// true it is filled with one default insured person.
        /// </summary>
        public BT_KrankenProdukt(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }
        #endregion Konstruktoren
        #region XML-Elemente
        /// <summary> 
        /// Versicherte Person
        /// </summary> 
        [DataMember()]
        [XmlElement(ElementName = "VersichertePerson", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
        public BT_List<BT_VersichertePerson> VersichertePerson
        {
            // The list is created on first read, so callers never see null from this getter.
            // Assigning null is allowed; the next read replaces it with an empty list.
            get
            {
                if (m_VersichertePerson == null)
                {
                    m_VersichertePerson = new BT_List<BT_VersichertePerson>();
                }

                return m_VersichertePerson;
            }
            set
            {
                m_VersichertePerson = value;
            }
        }
        #endregion XML-Elemente


        #region Properties
        // In der Methode 'KrankenProduktErweiterung', deren Ergebnis im Erweiterungsobjekt von BT_KrankenProdukt ('KrankenProduktErweiterung') landet
        // wird sichergestellt, dass das Ergebnis eine 'KrankenProduktErweiterung' ist. 
        // Das kann die unverzichtbare Alternative sein, wenn das Objekt aus dem Key-Value-Store erzeugt wird (Clone) 
        [XmlIgnore]
        private BT_KrankenProduktErweiterung KrankenProduktErweiterung
        {
            // This getter never returns null. A missing extension is created on first access, so
            // every property that forwards to it can be read on a fresh object.
            get
            {
                if (Erweiterung == null)
                    Erweiterung = new BT_KrankenProduktErweiterung();

                // An extension of another type, such as one rebuilt from the key-value store, is
                // converted with Clone into a BT_KrankenProduktErweiterung and stored back. Later
                // reads then hit the fast path.
                var krankenProduktErweiterung = Erweiterung as BT_KrankenProduktErweiterung;
                if (krankenProduktErweiterung == null)
                {
                    krankenProduktErweiterung = ErweiterungUmwandeln<BT_KrankenProduktErweiterung>();
                }
                // Reached only if Clone gives no usable object; the message names the type of the
                // extension that is present.
                if (krankenProduktErweiterung == null)
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                                   null,
                                                                                                   string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name)));

                return krankenProduktErweiterung;
            }
        }

        [XmlIgnore]
        public bool? ErgaenzungAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.ErgaenzungAusVoreinstellungen; }
            set { KrankenProduktErweiterung.ErgaenzungAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? StationaerAusVoreinstellungen

        {
            get { return KrankenProduktErweiterung.StationaerAusVoreinstellungen; }
            set { KrankenProduktErweiterung.StationaerAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public BT_ST_KVEinzelFamilie? Versichertengruppe
        {
            get { return KrankenProduktErweiterung.Versichertengruppe; }
            set { KrankenProduktErweiterung.Versichertengruppe = value; }
        }

        [XmlIgnore]
        public BT_ST_KVVersicherungart? Versicherungsart
        {
            get { return KrankenProduktErweiterung.Versicherungsart; }
            set { KrankenProduktErweiterung.Versicherungsart = value; }
        }

        [XmlIgnore]
        public BT_List<BT_ST_KVVollProduktattribut> VollProduktattribut
        {
            get { return KrankenProduktErweiterung.VollProduktattribut; }
            set { KrankenProduktErweiterung.VollProduktattribut = value; }
        }

        [XmlIgnore]
        public BT_EnumVorgabeBerechnungBasis VorgabeArt
        {
            get { return KrankenProduktErweiterung.VorgabeArt; }
            set { KrankenProduktErweiterung.VorgabeArt = value; }
        }

        [XmlIgnore]
        public bool? VorsorgeAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.VorsorgeAusVoreinstellungen; }
            set { KrankenProduktErweiterung.VorsorgeAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? ZahnergaenzungAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.ZahnergaenzungAusVoreinstellungen; }
            set { KrankenProduktErweiterung.ZahnergaenzungAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? ZahnzusatzAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.ZahnzusatzAusVoreinstellungen; }
            set { KrankenProduktErweiterung.ZahnzusatzAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public BT_List<BT_ST_KVZusatzProduktattribut> ZusatzProduktattribut
        {
            get { return KrankenProduktErweiterung.ZusatzProduktattribut; }
            set { KrankenProduktErweiterung.ZusatzProduktattribut = value; }
        }

        [XmlIgnore]
        public bool? TagegeldTaAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.TagegeldTaAusVoreinstellungen; }
            set { KrankenProduktErweiterung.TagegeldTaAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? TagegeldTsAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.TagegeldTsAusVoreinstellungen; }
            set { KrankenProduktErweiterung.TagegeldTsAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? TagegeldTfAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.TagegeldTfAusVoreinstellungen; }
            set { KrankenProduktErweiterung.TagegeldTfAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? TagegeldKhtAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.TagegeldKhtAusVoreinstellungen; }
            set { KrankenProduktErweiterung.TagegeldKhtAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public bool? OptionAusVoreinstellungen
        {
            get { return KrankenProduktErweiterung.OptionAusVoreinstellungen; }
            set { KrankenProduktErweiterung.OptionAusVoreinstellungen = value; }
        }

        [XmlIgnore]
        public BT_ST_Berechnungsgrundlage? Berechnungsgrundlage
        {
            get { return KrankenProduktErweiterung.Berechnungsgrundlage; }
            set { KrankenProduktErweiterung.Berechnungsgrundlage = value; }
        }

        [XmlIgnore]
        public string Produktvariante
        {
            get { return KrankenProduktErweiterung.Produktvariante; }
            set { KrankenProduktErweiterung.Produktvariante = value; }
        }

        [XmlIgnore]
        public string AntragsnummerJeTarif
        {
            get { return KrankenProduktErweiterung.AntragsnummerJeTarif; }
            set { KrankenProduktErweiterung.AntragsnummerJeTarif = value; }
        }

        [XmlIgnore]
        public BT_ST_WeitereBerechnungsgrundlage? WeitereBerechnungsgrundlage
        {
            get { return KrankenProduktErweiterung.WeitereBerechnungsgrundlage; }
            set { KrankenProduktErweiterung.WeitereBerechnungsgrundlage = value; }
        }

        [XmlIgnore]
        public BT_List<BT_Beitragsentwicklung> Beitragsentwicklung
        {
            get { return KrankenProduktErweiterung.Beitragsentwicklung; }
            set { KrankenProduktErweiterung.Beitragsentwicklung = value; }
        }

        [XmlIgnore]
        public BT_VersichertePersonenGruppe VersichertePersonenGruppe
        {
            get { return KrankenProduktErweiterung.VersichertePersonenGruppe; }
            set { KrankenProduktErweiterung.VersichertePersonenGruppe = value; }
        }
        #endregion Properties

        #region berechnete Properties

        #region Tarif-Methoden

        /// <summary>
        /// Replaces any existing insured persons with exactly one new default person.
        /// </summary>
        public override void Initialize()
        {
            // stellt sicher, dass immer mindestens einer da ist. und so der IBaseLogic immer mindestens ein IBaseViewDataItem zeigt
            VersichertePerson = new BT_List<BT_VersichertePerson>();
            VersichertePerson.Add(new BT_VersichertePerson(true));
        }

        /// <summary>
        /// Prüft ob der Tarif angesetzt ist
        /// </summary>
        /// <param name="_tar">Tarifkürzel</param>
        /// <returns></returns>
        public bool HatTarif(string _tar)
        {
            // TarifID is compared exactly and is case-sensitive, for example "npv" does not match
            // NPV. A product without tariffs gives false.
            return Elementarprodukt.OfType<BT_Tarif>().Any(_elp => _elp.TarifID == _tar);
        }

        /// <summary>
        /// True as soon as any one of the listed IDs is booked. An empty list gives false.
        /// </summary>
        public bool HatTarife(List<string> _tarife)
        {
            foreach (string tar in _tarife)
            {
                if (Elementarprodukt.OfType<BT_Tarif>().Any(_elp => _elp.TarifID == tar))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prüft ob der Tarif angesetzt ist
        /// </summary>
        /// <param name="_tar">Enum Tarifkürzel</param>
        /// <returns></returns>
        public bool HatTarif(BT_Tarif.KV_TARIFE _tar)
        {
            // The enum member's name is used as the TarifID, so renaming a KV_TARIFE member
            // changes which tariffs match.
            return HatTarif(_tar.ToString());
        }

        /// <summary>
        /// Prüft ob der Tarif NPV angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatNPV()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.NPV);
        }

        /// <summary>
        /// Prüft ob der Tarif BET angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBET()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BET);
        }

        /// <summary>
        /// Prüft ob der Tarif PTS angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPTS()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PTS);
        }

        /// <summary>
        /// Prüft ob der Tarif PTF1 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPTF1()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PTF1);
        }

        /// <summary>
        /// Prüft ob der Tarif PTF2 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPTF2()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PTF2);
        }

        /// <summary>
        /// Prüft ob der Tarif PTF3 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPTF3()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PTF3);
        }

        /// <summary>
        /// Prüft ob der Tarif PTF angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPTF()
        {
            // True if any of PTF1, PTF2 or PTF3 is booked.
            return HatPTF1() || HatPTF2() || HatPTF3();
        }

        /// <summary>
        /// Prüft ob ein Pflege Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPflege()
        {
            // Counts PTF1-3, NPV and PTS as care tariffs. PVB and PVN are not included here.
            return HatPTF() || HatNPV() || HatPTS();
        }

        /// <summary>
        /// Prüft ob der Tarif ZV alleine angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatZvAlleine()
        {
            // ZV counts as alone when FIT, ZEP80, ZR and PEG are all absent. Other tariffs booked
            // next to ZV do not affect the result.
            return HatTarif(BT_Tarif.KV_TARIFE.ZV) &&
                !HatTarif(BT_Tarif.KV_TARIFE.FIT) &&
                !HatTarif(BT_Tarif.KV_TARIFE.ZEP80) &&
                !HatTarif(BT_Tarif.KV_TARIFE.ZR) &&
                !HatTarif(BT_Tarif.KV_TARIFE.PEG);
        }

        /// <summary>
        /// Prüft ob ausschließlich Pflege Tarife vorhanden sind
        /// TS ist kein Pflegetarif, weswegen wir diese Funktion nutzen um die Elemente ins KBG zu nehmen
        /// </summary>
        /// <returns></returns>
        public bool HatNurPflegeTarife()
        {
            // All returns true for an empty sequence, so a product without any tariff also counts
            // as having only care tariffs.
            return Elementarprodukt.OfType<BT_Tarif>().All(_tarif => _tarif.IstPflegeTarif());
        }

        /// <summary>
        /// Prüft ob der Tarif TS angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTS()
        {
            // TS covers TS2, TS3, TS4 and TS6.
            return HatTS2() || HatTS3() || HatTS4() || HatTS6();
        }

        /// <summary>
        /// Prüft ob der Tarif TF angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTF()
        {
            // TF covers TF3 and TF6.
            return HatTF3() || HatTF6();
        }

        /// <summary>
        /// Prüft ob der Tarif TS2 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTS2()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TS2);
        }

        /// <summary>
        /// Prüft ob der Tarif TS3 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTS3()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TS3);
        }

        /// <summary>
        /// Prüft ob der Tarif TS4 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTS4()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TS4);
        }

        /// <summary>
        /// Prüft ob der Tarif TF3 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTF3()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TF3);
        }

        /// <summary>
        /// Prüft ob der Tarif TF6 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTF6()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TF6);
        }

        /// <summary>
        /// Prüft ob der Tarif TS6 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTS6()
        {

            return HatTarif(BT_Tarif.KV_TARIFE.TS6);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK()
        {
            // Covers BAK00 to BAK50 and the H variants.
            return HatBAK00() || HatBAK20() || HatBAK30() || HatBAK35() || HatBAK40() || HatBAK45() || HatBAK50() ||
                   HatBAK30H() || HatBAK35H() || HatBAK40H() || HatBAK45H() || HatBAK50H();
        }

        /// <summary>
        /// Prüft ob der Tarif BAK20 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK20()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK20);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK30 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK30()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK30);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK35 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK35()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK35);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK40 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK40()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK40);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK45 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK45()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK45);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK50 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK50()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK50);
        }

        public bool HatBAK30H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK30H);
        }

        public bool HatBAK35H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK35H);
        }

        public bool HatBAK40H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK40H);
        }

        public bool HatBAK45H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK45H);
        }

        public bool HatBAK50H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK50H);
        }

        /// <summary>
        /// Prüft ob der Tarif BAK00 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAK00()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAK00);
        }

        /// <summary>
        /// Prüft ob der Tarif BK20 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK20()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK20);
        }

        /// <summary>
        /// Prüft ob der Tarif BK21 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK21()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK21);
        }

        /// <summary>
        /// Prüft ob der Tarif BK30 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK30()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK30);
        }

        /// <summary>
        /// Prüft ob der Tarif BK35 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK35()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK35);
        }

        /// <summary>
        /// Prüft ob der Tarif BK40 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK40()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK40);
        }

        /// <summary>
        /// Prüft ob der Tarif BK45 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK45()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK45);
        }

        /// <summary>
        /// Prüft ob der Tarif BK50 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBK50()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK50);
        }

        public bool HatBK30H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK30H);
        }

        public bool HatBK35H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK35H);
        }

        public bool HatBK40H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK40H);
        }

        public bool HatBK45H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK45H);
        }

        public bool HatBK50H()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BK50H);
        }

        /// <summary>
        /// Prüft ob die Tarife BK20, 21, 30, 35, 40, 45, 50 angesetzt sind
        /// </summary>
        /// <returns></returns>
        public bool HatBK()
        {
            // Covers BK20 to BK50 and the H variants.
            return HatBK20() || HatBK21() || HatBK30() || HatBK35() || HatBK40() || HatBK45() || HatBK50() ||
                   HatBK30H() || HatBK35H() || HatBK40H() || HatBK45H() || HatBK50H();
        }

        /// <summary>
        /// Prüft ob der Tarif BAS200 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAS200()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAS200);
        }

        /// <summary>
        /// Prüft ob der Tarif BAS220 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAS220()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAS220);
        }

        /// <summary>
        /// Prüft ob der Tarif BAS230 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAS230()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAS230);
        }

        /// <summary>
        /// Prüft ob der Tarif BAS250 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAS250()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAS250);
        }

        /// <summary>
        /// Prüft ob einer der Tarife BAS200, 220, 230, 250 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAS()
        {
            return HatBAS200() || HatBAS220() || HatBAS230() || HatBAS250();
        }

        /// <summary>
        /// Prüft ob der Tarif BS220 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBS220()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BS220);
        }

        /// <summary>
        /// Prüft ob der Tarif BS221 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBS221()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BS221);
        }

        /// <summary>
        /// Prüft ob der Tarif BS230 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBS230()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BS230);
        }

        /// <summary>
        /// Prüft ob der Tarif BS250 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBS250()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BS250);
        }

        /// <summary>
        /// Prüft ob einer der Tarife BS220, 221, 230, 250 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBS()
        {
            return HatBS220() || HatBS221() || HatBS230() || HatBS250();
        }

        /// <summary>
        /// Prüft ob der Tarif BE angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBE()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BE);
        }

        /// <summary>
        /// Prüft ob der Tarif BAE angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBAE()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BAE);
        }

        public bool HatPVB()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PVB);
        }

        /// <summary>
        /// Prüft ob ein TA Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTA()
        {
            // TA covers TA6, TA13, TA26 and TA52.
            return HatTA6() || HatTA13() || HatTA26() || HatTA52();
        }

        /// <summary>
        /// Prüft ob der Tarif TA6 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTA6()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TA6);
        }

        /// <summary>
        /// Prüft ob der Tarif TA13 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTA13()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TA13);
        }

        /// <summary>
        /// Prüft ob der Tarif TA26 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTA26()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TA26);
        }

        /// <summary>
        /// Prüft ob der Tarif TA52 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTA52()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TA52);
        }

        /// <summary>
        /// Prüft ob der Tarif A-KE angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatAKE()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.AKE);
        }

        /// <summary>
        /// Prüft ob der Tarif A-KF angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatAKF()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.AKF);
        }

        /// <summary>
        /// Prüft ob der Tarif KHT angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatKHT()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.KHT);
        }

        /// <summary>
        /// Prüft ob der Tarif TG6 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTG6()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TG6);
        }

        /// <summary>
        /// Prüft ob der Tarif OPT angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatOPT()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.OPT);
        }

        /// <summary>
        /// Prüft ob der Tarif PVN angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPVN()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PVN);
        }

        /// <summary>
        /// Prüft ob der Tarif SUH angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatSUH()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.SUH);
        }

        /// <summary>
        /// Prüft ob der Tarif AMED angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatAMED()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.AMED);
        }

        /// <summary>
        /// Prüft ob der Tarif VORS angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatVORS()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.VORS);
        }

        /// <summary>
        /// Prüft ob der Tarif PEG angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatPEG()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.PEG);
        }

        /// <summary>
        /// Prüft ob der Tarif FTBKV angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatFTBKV()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.FTBKV);
        }

        /// <summary>
        /// Prüft ob der Tarif KOMP angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatKOMP()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.KOMP);
        }

        /// <summary>
        /// Prüft ob der Tarif KOMPZ angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatKOMPZ()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.KOMPZ);
        }

        /// <summary>
        /// Prüft ob der Tarif BV angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatBV()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.BV);
        }

        /// <summary>
        /// Prüft ob ein Elementartarif mit Anwartschaft auf Altersrückstellung vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatTarifMitAnwartschaft()
        {
            // Whether a tariff has an Anwartschaft is decided by BT_Tarif.HatAnwartschaft.
            return Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.HatAnwartschaft());
        }

        /// <summary>
        /// Prüft ob ein Elementartarif mit Risikozuschlagswert vorhanden ist
        /// </summary>
        /// <returns></returns>
        public bool HatTarifMitRiskozuschlag()
        {
            // Only a surcharge strictly above 0 counts.
            return Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.RisikoZuschlag() > 0);
        }

        /// <summary>
        /// Prüft ob der Tarif HAT angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatHAT()
        {
            // Checks HAT6, the same test as HatHAT6.
            return HatTarif(BT_Tarif.KV_TARIFE.HAT6);
        }

        /// <summary>
        /// Prüft ob der Tarif HAT6 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatHAT6()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.HAT6);
        }

        /// <summary>
        /// Prüft ob der Tarif SG1 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatSG1()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.SG1);
        }

        /// <summary>
        /// Prüft ob der Tarif SG2 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatSG2()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.SG2);
        }

        /// <summary>
        /// Prüft ob der Tarif SG2A angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatSG2A()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.SG2A);
        }

        /// <summary>
        /// Prüft ob einer der Tarif SG1, SG2 oder SG2A angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatSG()
        {
            return HatSG1() || HatSG2() || HatSG2A();
        }

        /// <summary>
        /// Prüft ob der Tarif SZU angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatSZU()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.SZU);
        }

        /// <summary>
        /// Prüft ob der Tarif S1 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatS1()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.S1);
        }

        /// <summary>
        /// Prüft ob der Tarif S2 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatS2()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.S2);
        }

        /// <summary>
        /// Prüft ob ein Service Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatS()
        {
            return HatS1() || HatS2();
        }

        /// <summary>
        /// Prüft ob ein Top3 Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTop3()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TOP3);
        }

        /// <summary>
        /// Prüft ob ein Top3Plus Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTop3Plus()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TOP3PLUS);
        }

        /// <summary>
        /// Prüft ob ein Top6 Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTop6()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TOP6);
        }

        /// <summary>
        /// Prüft ob ein Top6Plus Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTop6Plus()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.TOP6PLUS);
        }

        /// <summary>
        /// Prüft ob ein TopTarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatTopTarif()
        {
            return HatTop3() || HatTop3Plus() || HatTop6() || HatTop6Plus();
        }

        /// <summary>
        /// Prüft ob ein ZE Tarif angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatZE()
        {
            // ZE covers ZE30, ZE40 and ZE50.
            return HatTarif(BT_Tarif.KV_TARIFE.ZE30) || HatTarif(BT_Tarif.KV_TARIFE.ZE40) || HatTarif(BT_Tarif.KV_TARIFE.ZE50);
        }

        /// <summary>
        /// Prüft ob der Tarif ZR angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatZR()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.ZR);
        }

        /// <summary>
        /// Prüft ob der Tarif ZEP80 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatZEP80()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.ZEP80);
        }

        /// <summary>
        /// Prüft ob der Tarif ZV angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatZV()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.ZV);
        }

        /// <summary>
        /// Prüft ob der Tarif ZZ20 angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatZZ20()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.ZZ20);
        }

        /// <summary>
        /// Prüft ob der Tarif FIT angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatFit()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.FIT);
        }

        /// <summary>
        /// Prüft ob der Tarif CARE angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatCare()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.CARE);
        }

        /// <summary>
        /// Prüft ob der Tarif INFORM angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatInform()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.INFORM);
        }




        /// <summary>
        /// Prüft ob der Tarif AUGEF angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatAUGEF()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.AUGEF);
        }

        /// <summary>
        /// Prüft ob der Tarif AMEDF angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatAMEDF()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.AMEDF);
        }

        /// <summary>
        /// Prüft ob der Tarif VORSF angesetzt ist
        /// </summary>
        /// <returns></returns>
        public bool HatVORSF()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.VORSF);
        }

        public bool HatZAHNF()
        {
            return HatTarif(BT_Tarif.KV_TARIFE.ZAHNF);
        }
        #endregion

        #region Erweiterungs-Methoden

        public bool IstGoP()
        {
            // GoP is identified only by WeitereBerechnungsgrundlage Netto_3 at product level; the
            // tariffs' own values are not checked.
            return WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.Netto_3;
        }

        public bool IstAuslandsreise()
        {
            // Decided by the additional-product attribute, not by a booked tariff.
            return ZusatzProduktattribut.Contains(BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung);
        }

        public bool IstPflegeTagegeld()
        {
            return VollProduktattribut.Contains(BT_ST_KVVollProduktattribut.Pflegetagegeld);
        }

        public bool IstPflegeversicherung()
        {
            return Versicherungsart == BT_ST_KVVersicherungart.Pflegeversicherung;
        }

        public bool IstVollversicherung()
        {
            return Versicherungsart == BT_ST_KVVersicherungart.Vollversicherung;
        }

        public bool IstZusatzversicherung()
        {
            // A travel health product is also a Zusatzversicherung by type but is deliberately
            // excluded here.
            return Versicherungsart == BT_ST_KVVersicherungart.Zusatzversicherung && !IstAuslandsreise();
        }

        public bool IstBeihilfe()
        {
            return Versicherungsart == BT_ST_KVVersicherungart.Beihilfe;
        }
        public bool IstBrillenversicherung()
        {
            // Decided by whether tariff BV is booked, not by Versicherungsart.
            return HatBV();
        }
        #endregion

        public override bool PersonIstErsteVP(string _partnerID)
        {
            var vp = VersichertePerson.FirstOrDefault();
            // Only the first insured person is compared. The same partner in a later position
            // gives false.
            return vp != null && vp.PartnerID == _partnerID;
        }

        /// <summary>
        /// Die Methode gibt die Tarifobjekte im Bipro Produkt zurück mit der übergebenen ID.
        /// </summary>
        /// <param name="_tar">Der Tarifschlüssel</param>
        /// <returns>Null oder Tarif objekt</returns>
        [Obsolete("Bitte nicht mehr verwenden. Statt dessen HoleTarif(BT_Tarif.KV_Tarife) verwenden.", false)]
        public IEnumerable<BT_Tarif> HoleTarife(string _tar)
        {
            // Returns every match, so duplicate tariffs are all included. The sequence is lazy and
            // reflects Elementarprodukt at the time it is enumerated.
            return Elementarprodukt.OfType<BT_Tarif>().Where(_ep => _ep.TarifID == _tar);
        }


        /// <summary>
        /// Die Methode gibt den Tarif zurück mit der übergebenen ID.
        /// </summary>
        /// <param name="_tar">Der Tarifschlüssel</param>
        /// <returns>Das Tarifobjekt</returns>
        public IEnumerable<BT_Tarif> HoleTarife(BT_Tarif.KV_TARIFE _tar)
        {
            return Elementarprodukt.OfType<BT_Tarif>().Where(_ep => _ep.TarifID == _tar.ToString());
        }

        /// <summary>
        /// Die Methode gibt die Liste der Tarife zurück.
        /// </summary>
        /// <returns>Liste der Tarife</returns>
        public IEnumerable<BT_Tarif> HoleTarife(List<BT_Tarif.KV_TARIFE> _tarifeListe)
        {
            // Results follow the order in Elementarprodukt, not the order of _tarifeListe. An
            // empty list gives no tariffs.
            return Elementarprodukt.OfType<BT_Tarif>().Where(_ep => _tarifeListe.Any(_eintrag => _eintrag.ToString() == _ep.TarifID));
        }


        /// <summary>
        /// Die Methode gibt den Tarif zurück mit der übergebenen ID.
        /// </summary>
        /// <param name="_tar">Der Tarifschlüssel</param>
        /// <returns>Das Tarifobjekt</returns>
        public BT_Tarif HoleTarif(string _tar)
        {
            // With duplicate IDs only the first tariff in Elementarprodukt order is returned; null
            // if none matches.
            return Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == _tar);
        }

        /// <summary>
        /// Die Methode gibt den Tarif mit der übergebenen ID zurück.
        /// </summary>
        /// <param name="_tar">Der Tarifschlüssel</param>
        /// <returns>Das Tarifobjekt</returns>
        public BT_Tarif HoleTarif(BT_Tarif.KV_TARIFE _tar)
        {
            return Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == _tar.ToString());
        }

        /// <summary>
        /// Die Methode gibt die Tarifobjekte der TS Tarife im Bipro Produkt zurück.
        /// </summary>
        /// <returns>Liste der Tarifobjekte</returns>
        public IEnumerable<BT_Tarif> HoleTSTarife()
        {
            return Elementarprodukt.OfType<BT_Tarif>().Where(_tar => _tar.IstTS());
        }

        /// <summary>
        /// Die Methode gibt die Tarifobjekte der TF Tarife im Bipro Produkt zurück.
        /// </summary>
        /// <returns>Liste der Tarifobjekte</returns>
        public IEnumerable<BT_Tarif> HoleTFTarife()
        {
            return Elementarprodukt.OfType<BT_Tarif>().Where(_tar => _tar.IstTF());
        }



        /// <summary>
        /// Setze Berechnungsgrundlage für das Produkt und alle Tarife
        /// </summary>
        /// <param name="_berechnungsGrundlage">Berechnungsgrundlage</param>
        public void SetzeBerechnungsgrundlage(object _berechnungsGrundlage)
        {
            // Without elementary products there are no tariffs to update, and the product-level
            // value is left unchanged too.
            if (Elementarprodukt == null)
                return;

            // Null only clears both bases on the tariffs. The product-level Berechnungsgrundlage
            // and WeitereBerechnungsgrundlage keep their current values.
            if (_berechnungsGrundlage == null)
            {
                foreach (BT_Tarif tarif in Elementarprodukt.OfType<BT_Tarif>())
                {
                    tarif.Berechnungsgrundlage = null;
                    tarif.WeitereBerechnungsgrundlage = null;
                }
                return;
            }

            // The type is matched exactly. A value of any other type sets nothing, neither on the
            // product nor on the tariffs, and the call has no effect. Each type only overwrites
            // its own field, so setting one kind of base keeps the other.
            if (_berechnungsGrundlage.GetType() == typeof(BT_ST_Berechnungsgrundlage))
                Berechnungsgrundlage = (BT_ST_Berechnungsgrundlage)_berechnungsGrundlage;
            if (_berechnungsGrundlage.GetType() == typeof(BT_ST_WeitereBerechnungsgrundlage))
                WeitereBerechnungsgrundlage = (BT_ST_WeitereBerechnungsgrundlage)_berechnungsGrundlage;

            foreach (BT_Tarif tarif in Elementarprodukt.OfType<BT_Tarif>())
            {
                if (_berechnungsGrundlage.GetType() == typeof(BT_ST_Berechnungsgrundlage))
                    tarif.Berechnungsgrundlage = (BT_ST_Berechnungsgrundlage)_berechnungsGrundlage;
                if (_berechnungsGrundlage.GetType() == typeof(BT_ST_WeitereBerechnungsgrundlage))
                    tarif.WeitereBerechnungsgrundlage = (BT_ST_WeitereBerechnungsgrundlage)_berechnungsGrundlage;
            }
        }

        /// <summary>
        /// Hole RabattGrundlage
        /// </summary>
        /// <returns>RabattGrundlage</returns>
        public object GetRabatt()
        {
            // Returns the first base found in tariff order. Within one tariff,
            // Berechnungsgrundlage wins over WeitereBerechnungsgrundlage. The product-level values
            // are never read here.
            if (Elementarprodukt == null)
                throw new System.NullReferenceException("getRabatt: Das KrankenProdukt hat kein gültiges Elementarprodukt!");

            foreach (BT_Tarif tarif in Elementarprodukt.OfType<BT_Tarif>())
            {
                if (tarif.Berechnungsgrundlage != null)
                    return tarif.Berechnungsgrundlage;
                if (tarif.WeitereBerechnungsgrundlage != null)
                    return tarif.WeitereBerechnungsgrundlage;
            }

            // No tariff carries either base, or there are no tariffs at all.
            return null;
        }

        public void SetzeOderLoescheTarif(string _tar, bool? _setzen)
        {
            // Only true adds a tariff. Both false and null take the removal branch. Adding does
            // not check for an existing tariff with the same ID, so calling this twice with true
            // creates duplicates; SetzeTarif guards against that.
            if (_setzen == true)
                Elementarprodukt.Add(new BT_Tarif
                {
                    TarifID = _tar,
                    ID = System.Guid.NewGuid().ToString(),
                    Beginn_DateTime = Beginn_DateTime
                });
            else
                Elementarprodukt.RemoveAll(_tarif => _tarif is BT_Tarif && ((BT_Tarif)_tarif).TarifID == _tar);
        }

        public void SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE _tar, bool? _setzen)
        {
            SetzeOderLoescheTarif(_tar.ToString(), _setzen);
        }

        public void SetzeOderLoescheTagegeld(int? _wert, string _tar)
        {
            BT_Tarif dasTarifObjekt = Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_elp => _elp.TarifID == _tar);

            // A daily rate of 0 counts as no value, so setting 0 removes the tariff just like
            // setting null.
            if (_wert.HasValue && _wert.Value == 0)
                _wert = null;

            // The tariff exists and no value is wanted, so every tariff with this ID is removed,
            // including duplicates, not just the first match. ToList takes a snapshot first
            // because the loop changes Elementarprodukt while it runs.
            if (dasTarifObjekt != null && !_wert.HasValue)
            {
                foreach (BT_Tarif tarif in Elementarprodukt.OfType<BT_Tarif>().Where(_ep => _ep.TarifID == _tar).ToList())
                {
                    Elementarprodukt.Remove(tarif);
                }
                return;
            }
            else if (dasTarifObjekt == null && _wert.HasValue)
            {
                // A value is wanted but the tariff is missing, so it is created first. It is then
                // looked up again because SetzeOderLoescheTarif does not return the new object.
                SetzeOderLoescheTarif(_tar, true);
                dasTarifObjekt = Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == _tar);
            }

            // Only reached with no tariff and no value, so there is nothing to set or remove.
            if (dasTarifObjekt == null)
                return;

            // All existing amounts are cleared before the new pair is written, so repeated calls
            // replace the daily and monthly values instead of stacking them. Any other amounts on
            // this tariff are lost too.
            dasTarifObjekt.VersicherungssummeOderLeistung.Clear();

            // Only positive values write entries. A negative value leaves the tariff booked with
            // an empty amount list, which HoleTagegeld then reports as null.
            if (_wert > 0)
            {
                // The daily entry carries no Auszahlungsweise. HoleTagegeld tells it apart from
                // the monthly entry by exactly that absence of Monatlich_8.
                var tagegeld = new BT_VersicherungssummeOderLeistung
                {
                    ArtID = ArtIdAusTarif(_tar),
                    Wert = _wert,
                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                };
                dasTarifObjekt.VersicherungssummeOderLeistung.Add(tagegeld);

                // The monthly entry is always 30 times the daily rate, for example 50 EUR a day
                // gives 1500 EUR a month. It is marked Monatlich_8 so that HoleTagegeldImMonat can
                // find it.
                var tagegeldMonat = new BT_VersicherungssummeOderLeistung
                {
                    ArtID = ArtIdAusTarif(_tar),
                    Wert = _wert * 30,
                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                };
                dasTarifObjekt.VersicherungssummeOderLeistung.Add(tagegeldMonat);
            }
        }



        /// <summary>
        /// Löscht alle TA Tarife
        /// </summary>
        public void LoescheTA()
        {
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TA6, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TA13, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TA26, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TA52, false);
        }

        /// <summary>
        /// Löscht alle TS Tarife
        /// </summary>
        public void LoescheTS()
        {
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS2, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS3, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS4, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TS6, false);
        }

        /// <summary>
        /// Löscht alle TF Tarife
        /// </summary>
        public void LoescheTF()
        {
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TF3, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.TF6, false);
        }

        /// <summary>
        /// Löscht alle PT Tarife
        /// </summary>
        public void LoeschePT()
        {
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF1, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF2, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTF3, false);
            SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTS, false);
        }

        protected BT_EnumVersicherungssummeOderLeistungBasis ArtIdAusTarif(string _tar)
        {
            // Maps a tariff ID to the kind of amount it insures. IDs not listed return null, and
            // amounts for them are then stored without an ArtID.
            switch (_tar)
            {
                case "NPV":
                case "PTF1":
                case "PTF2":
                case "PTF3":
                case "PTS":
                case "PVB":
                    return BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld;

                case "TG6":
                case "TA6":
                case "TA13":
                case "TA26":
                case "TA52":
                case "TS2":
                case "TS3":
                case "TS4":
                case "TS6":
                case "TF3":
                case "TF6":
                    return BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld;

                case "KHT":
                    return BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Gib den Tagessatz zurück - wenn er angesetzt ist
        /// </summary>
        /// <param name="_tar">Der Tarifschlüssel</param>
        /// <returns>Tagessatz</returns>
        public int? HoleTagegeld(string _tar)
        {
            BT_Tarif tarif = Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_elp => _elp.TarifID == _tar);

            // The daily entry is the first Tagegeld entry whose payout mode is not monthly.
            // Returns null when the tariff is missing or has no such entry.
            if (tarif == null || !tarif.VersicherungssummeOderLeistung.Any(_vol => _vol.IstTagegeld() && _vol.Auszahlungsweise != BT_ST_Zahlungsweise.Monatlich_8))
                return null;

            var tagegeldtarif = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vol => _vol.IstTagegeld() && _vol.Auszahlungsweise != BT_ST_Zahlungsweise.Monatlich_8);
            if (tagegeldtarif == null)
                return null;

            if (tagegeldtarif.Wert == null)
                return null;

            return (int)tagegeldtarif.Wert.Value;
        }

        /// <summary>
        /// Gib den Tagessatz (*30) zurück - wenn es angesetzt ist
        /// </summary>
        /// <param name="_tar">Der Tarifschlüssel</param>
        /// <returns>Tagessatz im Monat</returns>
        public int? HoleTagegeldImMonat(string _tar)
        {
            BT_Tarif tarif = Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_el => _el.TarifID == _tar);
            // The mirror of HoleTagegeld: only the Tagegeld entry marked Monatlich_8 counts here,
            // which is the one SetzeOderLoescheTagegeld writes as 30 times the daily rate.
            if (tarif == null || !tarif.VersicherungssummeOderLeistung.Any(_vs => _vs.IstTagegeld() && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8))
                return null;

            var tagegeldTarif = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.IstTagegeld() && _vs.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
            if (tagegeldTarif == null)
                return null;

            if (tagegeldTarif.Wert == null)
                return null;

            return (int)tagegeldTarif.Wert.Value;
        }

        /// <summary>
        /// Gibt die Person zur ersten versicherten Person dieses Produktes zurück.
        /// </summary>
        /// <param name="_partnerListe">Liste der Partner des Geschäftsvorfalls</param>
        /// <returns>gefundene Person oder Null, wenn keine drin ist</returns>
        public BT_Person GetVersichertePerson(List<BT_Partner> _partnerListe)
        {
            // Only the first insured person is looked at; the others are ignored.
            if (VersichertePerson == null || VersichertePerson.Count == 0)
                return null;

            var vp = VersichertePerson.FirstOrDefault();
            if (vp == null || vp.PartnerID == null)
                return null;

            // The partner is found by PartnerID in the list of the business case. A partner that
            // is not a BT_Person also gives null.
            BT_Partner person = _partnerListe.FirstOrDefault(_partner => _partner.PartnerID == vp.PartnerID);
            if (person == null)
                return null;

            return person as BT_Person;
        }

        /// <summary>
        /// Eintrittsalter versicherte Person
        /// </summary>
        /// <param name="_partnerListe">Liste der zum GV gehörenden Partner</param>
        /// <returns>das Alter in Jahren</returns>
        public int? Eintrittsalter(List<BT_Partner> _partnerListe)
        {
            // Entry age is the first insured person's age on the product's begin date.
            BT_Person vp = GetVersichertePerson(_partnerListe);

            if (vp == null)
                return null;

            // Without a begin date there is no reference day, so no age can be given.
            if (!Beginn_DateTime.HasValue)
                return null;

            return vp.Lebensalter(Beginn_DateTime.Value);
        }

        /// <summary>
        /// Setze oder lösche Tagessatz. Im Monat wird immer der 30fache Wert gesetzt
        /// </summary>
        /// <param name="_tar">TarifID des Tariftypen</param>
        /// <param name="_wert">Tagessatz in Euro</param>
        /// <param name="_schrittweite">Nicht mehr verwendet</param>
        public void SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE _tar, int? _wert, int _schrittweite = 1)
        {
            // This overload only changes a tariff that is already booked, so unlike the string
            // overload it never adds a new tariff. If the tariff is missing, the call does
            // nothing. The _schrittweite parameter is not read.
            if (HatTarif(_tar))
                SetzeOderLoescheTagegeld(_wert, _tar.ToString());
        }

        /// <summary>
        /// Setze einen Tarif, sofern er nicht bereits gesetzt ist
        /// </summary>
        /// <param name="_tar"></param>
        public void SetzeTarif(BT_Tarif.KV_TARIFE _tar)
        {
            // Guards against the duplicates that SetzeOderLoescheTarif would create on a second
            // add.
            if (!HatTarif(_tar))
                SetzeOderLoescheTarif(_tar.ToString(), true);
        }


        public int? HoleTagegeld(BT_Tarif.KV_TARIFE _tar)
        {
            // Returns null straight away for a tariff that is not booked.
            if (HatTarif(_tar))
                return HoleTagegeld(_tar.ToString());

            return null;
        }

        /// <summary>
        /// Berechnet Tagessatz für die PTFx Tarife. Die Rundung sollte in der Abfrage vorgenommen werden
        /// </summary>
        /// <param name="_tar">TarifID</param>
        /// <returns></returns>
        public int? BerechneTagessatzPTF(BT_Tarif.KV_TARIFE _tar)
        {
            // The split uses the product-level amounts, not the tariff's own, so with no product
            // amount no daily rate can be derived and the result is null.
            if (VersicherungssummeOderLeistung == null || VersicherungssummeOderLeistung.Count == 0)
                return null;

            if (_tar == BT_Tarif.KV_TARIFE.PTF1 ||
                _tar == BT_Tarif.KV_TARIFE.PTF3)
            {
                // PTF1 and PTF3 each get 30 percent of the first product-level amount, rounded
                // half away from zero. For example, 101 gives 30.3, which rounds to 30, and 45
                // gives 13.5, which rounds to 14. Only entry [0] is read; any further entries in
                // the list do not count.
                return Convert.ToInt32(Math.Round(Convert.ToDouble(VersicherungssummeOderLeistung[0].Wert) * 0.3, MidpointRounding.AwayFromZero));
            }

            if (_tar == BT_Tarif.KV_TARIFE.PTF2)
            {
                // PTF2 gets what is left after the PTF1 and PTF3 shares, using the same rounding,
                // so the three shares add back up to the total. For example, 101 gives 101 - 2*30
                // = 41 (30 + 41 + 30 = 101), and 45 gives 45 - 2*14 = 17 (14 + 17 + 14 = 45). If
                // PTF2 were rounded on its own, the sum could drift from the total.
                return Convert.ToInt32(VersicherungssummeOderLeistung[0].Wert) -
                       2 * Convert.ToInt32(Math.Round(Convert.ToDouble(VersicherungssummeOderLeistung[0].Wert) * 0.3, MidpointRounding.AwayFromZero));
            }

            // Any tariff other than PTF1, PTF2 or PTF3 has no defined split and returns null.
            return null;
        }

        public int? HoleTagegeldImMonat(BT_Tarif.KV_TARIFE _tar)
        {
            if (HatTarif(_tar))
                return HoleTagegeldImMonat(_tar.ToString());

            return null;
        }

        public IEnumerable<BT_Tarif> HoleTagegeldTarife()
        {
            // Only TA, TF and TS tariffs count here. KHT, TG6 and care daily allowances are left
            // out.
            return Elementarprodukt.OfType<BT_Tarif>().Where(_tar => _tar.IstTA() || _tar.IstTF() || _tar.IstTS());
        }



        public override string GetWerbename()
        {
            // The order of the checks decides the name. Travel health wins over everything else,
            // including Versicherungsart.
            if (IstAuslandsreise()) return "Auslandsreise";

            var tarif = Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault();
            // Count includes elementary products that are not tariffs, so NPV is named
            // Pflegjalvenex only when it is the single elementary product of any kind.
            if (tarif != null && Elementarprodukt.Count == 1 && Elementarprodukt.OfType<BT_Tarif>().Any())
            {
                if (tarif.TarifID == "NPV") return "Pflegjalvenex";
            }

            if (IstPflegeversicherung())
            {
                // A care product without any of these tariffs does not stop here and falls through
                // to the checks below, ending as Kranken-Zusatzversicherung unless another type
                // matches.
                if (HatTarif("PTS") || HatTarif("PTF1") || HatTarif("PTF2") || HatTarif("PTF3") || HatTarif("NPV"))
                    return "Pflegeversicherung";
            }

            if (IstVollversicherung())
                return "Vollversicherung";

            if (IstBeihilfe())
                return "Beihilfeversicherung";

            // Default for Zusatzversicherung, for an unset Versicherungsart, and for care products
            // without a care tariff.
            return "Kranken-Zusatzversicherung";
        }
        #endregion berechnete Properties

        /// <summary>
        /// PartnerID der (ersten) versicherten Person des Produkts; null ohne versicherte Person.
        /// </summary>
        [XmlIgnore]
        public string PersonID
        {
            get { return VersichertePerson.FirstOrDefault()?.PartnerID; }
        }

        /// <summary>
        /// Krankentagegeldtarife, die mit dem Krankentagegeld des Produkts kollidieren: hat das
        /// Produkt schon einen Krankentagegeldtarif (TA, TS, TF, TG6), kollidiert jeder andere
        /// Krankentagegeldtarif damit; ohne Krankentagegeld ist die Liste leer.
        /// </summary>
        public List<BT_Tarif.KV_TARIFE> getKrankentagegeldkollidierend()
        {
            List<string> vorhanden = Elementarprodukt.OfType<BT_Tarif>().Where(_tarif => _tarif.IstKrankentagegeld()).Select(_tarif => _tarif.TarifID).ToList();
            if (!vorhanden.Any())
            {
                return new List<BT_Tarif.KV_TARIFE>();
            }
            // Namen, die länger sind als eine TarifID sein darf, können keine Tarife sein.
            return Enum.GetValues(typeof(BT_Tarif.KV_TARIFE)).Cast<BT_Tarif.KV_TARIFE>()
                       .Where(_tarif => !vorhanden.Contains(_tarif.ToString()) && BT_ST_KVTarifID.IsValid(_tarif.ToString(), out BT_Exception _keineTarifID)
                                        && new BT_Tarif { TarifID = _tarif.ToString() }.IstKrankentagegeld())
                       .Distinct()
                       .ToList();
        }
    }
}
