/*
 * Models an existing contract as an abstract, XML- and DataContract-serializable product
 * component, holding a note, sum, contract number, a list of benefit components and flags. Setters
 * for the note and sum validate before storing, and the benefit list is created on first read. The
 * helper methods read and write the benefit list by supply type and payout mode: they sum values,
 * reconcile dates and create missing entries on demand. The insurer flag methods keep the flag
 * consistent with the insurer name held in Versicherungsunternehmen, which this class does not
 * declare.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
namespace SYRIVO.Net.DM.Bipro.Analyse
{
     #region Class BT_BestehenderVertrag
    /// <summary>
    /// Abstract, so only derived types are created; it is serialized under the XML type name
    /// BestehenderVertrag in the analysis namespace.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="BestehenderVertrag", Namespace="http://www.bipro.net/namespace/analyse")]
    public abstract class BT_BestehenderVertrag: SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produktbaustein
    {
        /// <summary>
        /// Every backing field is marked XmlIgnore, so XML output comes only from the public
        /// properties below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_BeiNuernbergerDranetra;
        [System.Xml.Serialization.XmlIgnore]
        private string m_Notiz;
        [System.Xml.Serialization.XmlIgnore]
        private decimal? m_Vertragssumme;
        [System.Xml.Serialization.XmlIgnore]
        private SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer m_Vertragsnummer;
        [System.Xml.Serialization.XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<BT_Leistungsbaustein> m_Leistung;
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_ErfassungDerLeistung;
        [System.Xml.Serialization.XmlIgnore]
        private int? m_NummerImVersicherungscheck;
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_TerminErinnerung? m_TerminErinnerung;

        /// <summary>
        /// Leaves every field null; XmlSerializer needs this parameterless constructor.
        /// </summary>
        public BT_BestehenderVertrag()
        { }

        /// <summary>
        /// The flag is passed to the base constructor first; with true, Initialize then overwrites
        /// this class's properties with sample values.
        /// </summary>
        public BT_BestehenderVertrag(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }
        
        #region BT_BestehenderVertrag Properties

        [DataMember()]
        [XmlElement(ElementName="BeiNuernbergerDranetra", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public bool? BeiEvradorDranetra
        {
            get { return m_BeiNuernbergerDranetra; }
            set { m_BeiNuernbergerDranetra = value; }
        }

        [DataMember()]
        [XmlElement(ElementName="Notiz", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
        public string Notiz
        {
            get { return m_Notiz; }
            // Validation runs only when the value changes and is not null; BT_ST_Text255.IsValid
            // rejects the value by throwing the exception it returns, so the old note stays. The
            // attribute declares length 0 to 255.
            set {if(m_Notiz != value){if(value != null){ SYRIVO.Net.Global.Meldung.BT_Exception _exception; if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out _exception)){ throw _exception; }} m_Notiz = value;} }
        }

        [DataMember()]
        [XmlElement(ElementName="Vertragssumme", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
        public decimal? Vertragssumme
        {
            get { return m_Vertragssumme; }
            // Same pattern as Notiz, checked by BT_ST_Betrag.IsValid; the attribute declares at
            // most two decimals and a maximum of 9999999999.99.
            set { if(m_Vertragssumme!=value){if (value != null) { SYRIVO.Net.Global.Meldung.BT_Exception _exception; if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out _exception)) { throw _exception; } } m_Vertragssumme = value; } }
        }

        [DataMember()]
        [XmlElement(ElementName="Vertragsnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer Vertragsnummer
        {
            get { return m_Vertragsnummer; }
            set { m_Vertragsnummer = value; }
        }

        [DataMember()]
        [XmlElement(ElementName="Leistung", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Basis.BT_List<BT_Leistungsbaustein> Leistung
        {
            // Creates the list on first read, so the getter does not return null even after a
            // setter assigned null; the helper methods rely on this.
            get
            {
                if (m_Leistung == null)
                    m_Leistung = new SYRIVO.Net.DM.Basis.BT_List<BT_Leistungsbaustein>();
                return m_Leistung;
            }
            set { m_Leistung = value; }
        }

        [DataMember()]
        [XmlElement(ElementName="ErfassungDerLeistung", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public bool? ErfassungDerLeistung
        {
            get { return m_ErfassungDerLeistung; }
            set { m_ErfassungDerLeistung = value; }
        }

        [DataMember()]
        [XmlElement(ElementName="NummerImVersicherungscheck", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public int? NummerImVersicherungscheck
        {
            get { return m_NummerImVersicherungscheck; }
            set { m_NummerImVersicherungscheck = value; }
        }

        [DataMember()]
        [XmlElement(ElementName="TerminErinnerung", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_ST_TerminErinnerung? TerminErinnerung
        {
            get { return m_TerminErinnerung; }
            set { m_TerminErinnerung = value; }
        }
        
        #endregion

        #region Methods

        #region Initialize

        /// <summary>
        /// Fills the properties with fixed sample values (sum 1.99, note "Test", number 1) and
        /// replaces the benefit list with one that holds a single initialized component.
        /// </summary>
        public override void Initialize()
        {
            #region Properties

            //Vertragssumme;
            Vertragssumme = 1.99M;

            //BeiNuernbergerDranetra;
            BeiEvradorDranetra = false;

            //Notiz;
            Notiz = "Test";

            //ErfassungDerLeistung;
            ErfassungDerLeistung = false;

            //NummerImVersicherungscheck
            NummerImVersicherungscheck = 1;

            //Leistung
            Leistung = new SYRIVO.Net.DM.Basis.BT_List<BT_Leistungsbaustein>();            
            Leistung.Add(new BT_Leistungsbaustein(true));

            //Vertragsnummer 
            Vertragsnummer = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer(true);
         
            #endregion
        }

        #endregion

        #region BT_BestehenderVertrag Methods

        /// <summary>
        /// Only the first character counts, case-insensitive: "Ja" gives true and "nein" gives
        /// false. Null or empty clears the flag, and any other text such as "x" leaves the current
        /// value unchanged.
        /// </summary>
        public void SetBeiNuernbergerDranetra(string _beiNuernbergerDranetra)
        {
            if (string.IsNullOrEmpty(_beiNuernbergerDranetra))
                BeiEvradorDranetra = null;
            else if (_beiNuernbergerDranetra[0] == 'j' || _beiNuernbergerDranetra[0] == 'J')
                BeiEvradorDranetra = true;
            else if (_beiNuernbergerDranetra[0] == 'n' || _beiNuernbergerDranetra[0] == 'N')
                BeiEvradorDranetra = false;
        }

        /// <summary>
        /// Beim Setzen von BeiNuernbergerDranetra wird der Wert für Versicherungsunternehmen.Name aktualisiert
        /// </summary>
        public void SetBeiNuernbergerDranetra(bool? _nbg)
        {
            bool yes = true;
            if (_nbg != null)
            {
                // With true, the insurer name is always overwritten with the fixed name, even if
                // another insurer was recorded.
                if (_nbg == yes)
                {
                    BeiEvradorDranetra = true;
                    // Setting true writes the insurer name, creating the insurer object when
                    // absent, so Gesellschaft() and IstBeiNuernbergerDranetra() agree.
                    if (Versicherungsunternehmen == null)
                        Versicherungsunternehmen = new Allgemein.BT_Versicherungsunternehmen();

                    Versicherungsunternehmen.Name = "NÜRNBERGER";
                }
                else
                {
                    // With false, the insurer name is cleared only when it contains the fixed
                    // name; other insurer names are kept. With null, the flag is cleared and the
                    // name is left as it is.
                    BeiEvradorDranetra = false;
                    if (Versicherungsunternehmen != null && !string.IsNullOrWhiteSpace(Versicherungsunternehmen.Name) && Versicherungsunternehmen.Name.Contains("NÜRNBERGER"))
                        Versicherungsunternehmen.Name = null;
                }
            }
            else
                BeiEvradorDranetra = null;
        }

        /// <summary>
        /// A true flag wins. Otherwise a non-blank insurer name decides, so flag false with a name
        /// containing the fixed name yields true. Without a name, the flag itself is returned,
        /// false or null.
        /// </summary>
        public bool? IstBeiNuernbergerDranetra()
        {
            if (BeiEvradorDranetra == true)
                return true;

            if (Versicherungsunternehmen != null && !string.IsNullOrWhiteSpace(Versicherungsunternehmen.Name))
                return Versicherungsunternehmen.Name.Contains("NÜRNBERGER");

            return BeiEvradorDranetra;
        }

        /// <summary>
        /// IstBeiNuernbergerDranetra hat bei uns Vorrang vor Versicherungsunternehmen.Name
        /// </summary>
        public string Gesellschaft()
        {
            // Unlike IstBeiNuernbergerDranetra, a false flag is not checked against the name; the
            // recorded insurer name, possibly null, is returned.
            if (BeiEvradorDranetra == true)
                return "NÜRNBERGER";

            if (Versicherungsunternehmen != null)
                return Versicherungsunternehmen.Name;
            return null;
        }

        /// <summary>
        /// Sums only positive possible monthly pensions of the given type and returns 0 when none
        /// match. Example for values 100, null and -5: result 100.
        /// </summary>
        public decimal MoeglicheMtlLeistung(BT_ST_Versorgungsart _art)
        {
            return Leistung.Where(leist => leist.ArtID == _art && (leist.MoeglicheMonatlicheRente ?? 0m) > 0).Sum(leist2 => (decimal)leist2.MoeglicheMonatlicheRente);
        }

        /// <summary>
        /// Entweder Wert oder null
        /// </summary>
        public decimal? GetLeistungWert(BT_ST_Versorgungsart _art, BT_ST_Zahlungsweise? _auszahlweise)
        {
            // The payout mode must match exactly, and a null mode matches only components with a
            // null mode. The result is null rather than 0 when no component has a value.
            var r = Leistung.Where(x => x.ArtID == _art && x.Auszahlungsweise == _auszahlweise && x.Wert != null);
            return !r.Any() ? (decimal?)null : r.Sum(x => (decimal)x.Wert);
        }

        /// <summary>
        /// Entweder Wert oder null
        /// </summary>
        public decimal? GetMoeglicheAltersRente()
        {
            // Unlike MoeglicheMtlLeistung, zero and negative values are included and no match
            // gives null. With 100, null and -5 the result is 95.
            var r = Leistung.Where(_leist => _leist.ArtID == BT_ST_Versorgungsart.Alter && _leist.MoeglicheMonatlicheRente != null);
            return !r.Any() ? (decimal?)null : r.Sum(_leist => (decimal)_leist.MoeglicheMonatlicheRente);
        }

        /// <summary>
        /// Wenn verschiedene Versorgungsarten verschiedene Termine haben wird null zurückgegeben
        /// Ansonsten der Termin des ersten Leistungsbausteins mit der angegebenen Versorgungsart
        /// </summary>
        public DateTime? GetLeistungTermin(BT_ST_Versorgungsart _art)
        {
            DateTime? ret = null;

            // The first date found is kept. A null date before it is replaced by the next one, and
            // null dates after it are ignored. Dates A, null, A give A; A, B give null; null, A
            // give A.
            foreach (var x in Leistung.Where(_leist => _leist.ArtID == _art))
            {
                if (ret == null)
                    ret = x.Termin_DateTime;
                else
                {
                    if (x.Termin_DateTime != null && ret != x.Termin_DateTime)
                        return null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Entweder Wert gesetzt oder wenn null dann auch der MoeglichenMtlLeistung null setzen
        /// </summary>
        public void SetLeistungWert(BT_ST_Versorgungsart _art, decimal? _wert)
        {
            // Takes the first component of the type whatever its payout mode. A new one, paid
            // monthly, is created only for a non-null value, so a null value with no component
            // changes nothing.
            var x = Leistung.FirstOrDefault(_x => _x.ArtID == _art);
            if (x == null && _wert != null)
            {
                x = new BT_Leistungsbaustein()
                {
                    ArtID = _art,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                };
                Leistung.Add(x);
            }

            if (x != null)
            {
                decimal? old = x.Wert;
                x.Wert = _wert;
                // Euro is filled in only when a value exists and no currency is set; an existing
                // currency is kept.
                if(x.Wert != null && x.Waehrung==null)
                    x.Waehrung=BT_ST_Waehrungsschluessel.Euro_EUR;
                // The stored possible monthly pension is cleared only when the value actually
                // changed, so setting the same amount again keeps it.
                if (old != _wert)
                    x.MoeglicheMonatlicheRente = null;
            }
        }

        /// <summary>
        /// Setzt das Termin-Feld von allen Leistungsbausteinen die die angegebenen Versorgungsart haben
        /// </summary>
        public void SetLeistungTermin(BT_ST_Versorgungsart _art, DateTime? _termin)
        {
            List<BT_Leistungsbaustein> _liste = Leistung.Where(_leist => _leist.ArtID == _art).ToList();
            if(_liste != null)
                if (_liste.Count == 0 && _termin != null)
                {
                    Leistung.Add(new BT_Leistungsbaustein(){ArtID = _art});
                    _liste = Leistung.Where(_leist => _leist.ArtID == _art).ToList();
                }

            // Every component of the type gets the same date, including null, which clears all of
            // them.
            foreach (var _leist in _liste)
                _leist.Termin_DateTime = _termin;
            
        }

        /// <summary>
        /// Bei _summe == null wird der Leistungsbaustein nicht entfernt, sondern nur dessen Wert.
        /// </summary>
        public void SetKapitalLeistung(BT_ST_Versorgungsart _versorgungsArt, decimal? _summe)
        {
            // The first component of the type is used even if it is paid monthly. A new one-time
            // component is created only for a sum above zero.
            var x2 = Leistung.Where(_leist => _leist.ArtID == _versorgungsArt).FirstOrDefault();
            if (x2 == null && (_summe??0m) > 0)
            {
                x2 = new BT_Leistungsbaustein()
                {
                    ArtID = _versorgungsArt,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6
                };
                Leistung.Add(x2);
            }

            if (x2 != null)
            {
                // The sum is stored as given, even null, zero or negative. Only a positive sum
                // also forces euro and one-time payout. For example, a monthly accident entry of
                // 500 set to 10000 becomes one-time, so GetUnfallRente no longer counts it.
                x2.Wert = _summe;
                if ((x2.Wert??0m) > 0)
                {
                    x2.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    x2.Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                }
            }

        }

        public decimal? GetArbeitgeberBeitrag()
        {
            // Reads the contribution list Beitrag, which this class does not declare. It sums the
            // amounts of employer contributions and returns null rather than 0 when none has an
            // amount.
            var x = Beitrag.Where(_btrg => _btrg.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag && _btrg.Betrag != null);
            if (x.Any())
                return x.Sum(_btrg => (decimal)_btrg.Betrag);
            return null;
        }

        public decimal GetUnfallGrundsumme()
        {
            // Sums positive one-time accident values and returns 0 when none match; monthly
            // accident entries are counted by GetUnfallRente instead.
            return Leistung.Where(_leist => _leist.ArtID == BT_ST_Versorgungsart.Unfall && _leist.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && (_leist.Wert ?? 0m) > 0).Sum(_leist => (decimal)_leist.Wert);
        }

        public decimal GetUnfallHoechstsumme()
        {
            // Same as GetUnfallGrundsumme, but for the UnfallHoechst type.
            return Leistung.Where(_leist => _leist.ArtID == BT_ST_Versorgungsart.UnfallHoechst && _leist.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && (_leist.Wert ?? 0m) > 0).Sum(_leist => (decimal)_leist.Wert);
        }

        public decimal GetUnfallRente()
        {
            // Same accident type as GetUnfallGrundsumme, but counts only monthly entries, so a
            // single component is never counted by both.
            return Leistung.Where(_leist => _leist.ArtID == BT_ST_Versorgungsart.Unfall && _leist.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && (_leist.Wert ?? 0m) > 0).Sum(_leist => (decimal)_leist.Wert);
        }

        public decimal GetUnfallTod()
        {
            // Sums positive one-time values of the UnfallTod type; 0 when none.
            return
                Leistung.Where(
                    _leist =>
                    _leist.ArtID == BT_ST_Versorgungsart.UnfallTod && _leist.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && (_leist.Wert ?? 0m) > 0).Sum(_leist => (decimal)_leist.Wert);
        }
        #endregion
        #endregion
    }
    #endregion
}
