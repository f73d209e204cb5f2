/*
 * Holds one commitment record for XML and data-contract serialization. It has optional sub-objects
 * (age-benefit start, three present-value parameter sets, tariff optimization, outsourcing, a
 * reserve entry and a balance) and three lists that are created lazily: benefit entries, previous
 * cover entries and present-value results. Typed lookup helpers return the first list entry of a
 * given subtype or calculation kind and append a blank one when asked to. Predicates answer from
 * TarifOptimierung or the Versorgung list. The chained readers
 * GetRzdTodAbAltersleistungsbeginnAusTopVorgabe and GetAltersrentenbarwert fall back to null or 0
 * when any link is missing. Leistungssteigerung validates values in its setter, and Initialize
 * fills sample data when the constructor gets true.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[Serializable]
    #region SerialisierungsAttribute
    [DataContract]
    [XmlType(TypeName = "Zusage", Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
    #endregion
    public class BT_Zusage : BT_Objekt
	{
        #region private Member
        [XmlIgnore]
        private BT_AltersleistungsBeginn m_AltersleistungsBeginn;
        /// <summary>
        /// Barwert, BarwertFirma and BarwertGgf share one type and differ only in their property
        /// and element names.
        /// </summary>
        [XmlIgnore]
        private BT_BarwertParameter m_Barwert;
        [XmlIgnore]
        private BT_BarwertParameter m_BarwertFirma;
        [XmlIgnore]
        private BT_TarifOptimierung m_TarifOptimierung;
        [XmlIgnore]
        private BT_List<BT_Versorgung> m_Versorgung;
        [XmlIgnore]
        private BT_List<BT_Versorgung> m_BisherigeRueckdeckung;
        [XmlIgnore]
        private BT_BarwertParameter m_BarwertGgf;
        [XmlIgnore]
        private Boolean? m_Gehaltsabhaengig;
        [XmlIgnore]
        private Decimal? m_Leistungssteigerung;
        [XmlIgnore]
        private BT_List<BT_BarwertErgebnis> m_BarwertErgebnis;
        [XmlIgnore]
        private BT_ST_Zusagekuerzung? m_KuerzungBeiAusscheiden;
        [XmlIgnore]
        private BT_Auslagerung m_Auslagerung;
        /// <summary>
        /// Written with its full namespace because SYRIVO.Net.DM.Bipro.Leben is not among this
        /// file's using directives.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag m_Rueckstellung;
        [XmlIgnore]
        private BT_Bilanz m_BilanzBisherigeRueckdeckung;
        #endregion
        #region Ableitungen

        /// <summary>
        /// Creates an empty TarifOptimierung with the parameterless constructor only when
        /// neuAnlegen is true and none exists. With the default false the method may return null.
        /// The new object gets no sample data.
        /// </summary>
        public BT_TarifOptimierung GetTarifOptimierung(Boolean neuAnlegen = false)
        {
            if (neuAnlegen && TarifOptimierung == null)
            {
                TarifOptimierung = new BT_TarifOptimierung();
            }
            return TarifOptimierung;
        }
        /// <summary>
        /// Same get-or-create pattern as GetTarifOptimierung, but neuAnlegen has no default, so
        /// every caller must pass it.
        /// </summary>
        public BT_Auslagerung GetAuslagerung(Boolean neuAnlegen)
        {
            if (neuAnlegen && Auslagerung == null)
            {
                Auslagerung = new BT_Auslagerung();
            }
            return Auslagerung;
        }
        /// <summary>
        /// Takes the first BarwertErgebnis entry whose BerechnungsArt matches. If the list holds
        /// several entries of one kind, only the first is ever returned. With neuAnlegen a missing
        /// entry is appended, so a later call for the same kind finds it instead of creating a
        /// second one.
        /// </summary>
        public BT_BarwertErgebnis GetBarwertErgebnis(BT_ST_TopArt berechnungsart, Boolean neuAnlegen)
        {
            BT_BarwertErgebnis ergebnis = (from x in this.BarwertErgebnis
                                           where x.BerechnungsArt == berechnungsart
                                           select x).FirstOrDefault();
            if (ergebnis == null && neuAnlegen)
            {
                ergebnis = new BT_BarwertErgebnis() { BerechnungsArt = berechnungsart };
                BarwertErgebnis.Add(ergebnis);
            }
            return ergebnis;
        }
        public DateTime? GetDatumAltersleistungsbeginn() {
            // Drops the time part, so a term with a time of day becomes midnight of the same day.
            // This lets the Verlaufseintrag search below compare whole days. It returns null when
            // there is no start object or its term is unset.
            return this.AltersleistungsBeginn != null && this.AltersleistungsBeginn.Termin_DateTime.HasValue ? this.AltersleistungsBeginn.Termin_DateTime.Value.Date : default(DateTime?);
        }
        public Boolean IstTarifoptimierung() {
            return TarifOptimierung != null;
        }
        /// <summary>
        /// Has three results: null without TarifOptimierung, true when ArtID is Barwert6a or
        /// Barwert253, and false for any other ArtID.
        /// </summary>
        public Boolean? IstTopBarwert() {
            if (TarifOptimierung == null) {
                return null;
            }
            if (TarifOptimierung.ArtID == BT_ST_TopArt.Barwert6a
                || TarifOptimierung.ArtID == BT_ST_TopArt.Barwert253) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only an explicit true counts; a missing TarifOptimierung, or a flag that is false or
        /// unset, gives false.
        /// </summary>
        public bool IstVerrentungKostenreduziert()
        {
            if (TarifOptimierung != null)
            {
                if (TarifOptimierung.VerrentungKostenreduziert == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Rente bedeutet, dass Versorgung vorhanden ist und es sich
        /// dabei um Rente handelt (Gegensatz ist resultierendes Kapitals aus
        /// Abfindung (Abfindungsbeträge werden muss analog gesucht, hier 
        /// wird nur die Altersversorgung betrachtet.
        /// </summary>
        public bool IstHauptleistungRente() {
            // Looks only at the first BT_AltersVersorgung entry and never creates one. Any
            // Auszahlungsweise other than Einmalig_6 counts as an annuity. Without an old-age
            // entry both this method and IstHauptleistungKapital return false, so the two are not
            // negations of each other.
            BT_AltersVersorgung zusageAV = this.GetVersorgung<BT_AltersVersorgung>(false);
            if (zusageAV != null) {
                if (zusageAV.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Mirror of IstHauptleistungRente: returns true only when the first old-age entry pays out
        /// once (Einmalig_6).
        /// </summary>
        public bool IstHauptleistungKapital() {
            BT_AltersVersorgung zusageAV = this.GetVersorgung<BT_AltersVersorgung>(false);
            if (zusageAV != null) {
                if (zusageAV.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Die Funktion prüft, ob in der Zusage eine AV angegeben wurde, d.h. Versorgung enthält den Typen BT_AltersVersorgung.
        /// Da nicht überprüft werden kann, ob z.B. ein bestimmter Wert angegeben wurde, muss von der aufrufenen Funktion selbst geprüft werden,
        /// ob dieser Wert gesetzt wurde.
        /// </summary>
        public bool HatAltersversorgung() {
            // The is test also matches subclasses of BT_AltersVersorgung. The Versorgung getter
            // never yields null, so this check and the ones below can enumerate the list without a
            // guard.
            if (this.Versorgung.Any(x => x is BT_AltersVersorgung)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Die Funktion prüft, ob in der Zusage eine IV angegeben wurde, d.h. Versorgung enthält den Typen BT_InvalidenVersorgung
        /// Da nicht überprüft werden kann, ob z.B. ein bestimmter Wert angegeben wurde, muss von der aufrufenen Funktion selbst geprüft werden,
        /// ob dieser Wert gesetzt wurde.
        /// </summary>
        public bool HatInvalidenversorgung() {
            if (this.Versorgung.Any(x => x is BT_InvalidenVersorgung)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Die Funktion prüft, ob in der Zusage eine WV angegeben wurde, d.h. Versorgung enthält den Typen BT_WitwenVersorgung.
        /// Da nicht überprüft werde kann, ob z.B. ein bestimmter Wert angegeben wurde, muss von der aufrufenen Funktion selbst geprüft werden,
        /// ob dieser Wert gesetzt wurde.
        /// </summary>
        public bool HatWitwenversorgung() {
            if (this.Versorgung.Any(x => x is BT_WitwenVersorgung)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Die Funktion prüft, ob in der Zusage eine Waisenversorgung angegeben wurde, d.h. Versorgung enthält den Typen BT_WaisenVersorgung.
        /// Da nicht überprüft werde kann, ob z.B. ein bestimmter Wert angegeben wurde, muss von der aufrufenen Funktion selbst geprüft werden,
        /// ob dieser Wert gesetzt wurde.
        /// </summary>
        public bool HatWaisenversorgung() {
            if (this.Versorgung.Any(x => x is BT_WaisenVersorgung)) {
                return true;
            }
            return false;
        }

        public bool HatBilanzBisherigeRueckdeckung() {
            return BilanzBisherigeRueckdeckung != null;
        }

        /// <summary>
        /// OfType&lt;T&gt; matches T and its subclasses, so the first entry assignable to T is
        /// returned. The new() constraint lets the method append a blank T when neuAnlegen is set
        /// and nothing matches.
        /// </summary>
        public T GetBisherigeRueckdeckung<T>(Boolean neuAnlegen = false)
            where T : BT_Versorgung, new() {
            T retVal = BisherigeRueckdeckung.OfType<T>().FirstOrDefault();
            if (neuAnlegen && retVal == null) {
                retVal = new T();
                this.BisherigeRueckdeckung.Add(retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Same lookup on Versorgung. IstHauptleistungRente and IstHauptleistungKapital pass false,
        /// so those checks never add entries.
        /// </summary>
        public T GetVersorgung<T>(Boolean neuAnlegen = false)
            where T : BT_Versorgung, new() {
            T retVal = Versorgung.OfType<T>().FirstOrDefault();
            if (neuAnlegen && retVal == null) {
                retVal = new T();
                this.Versorgung.Add(retVal);
            }
            return retVal;
        }

        public Decimal? GetRzdTodAbAltersleistungsbeginnAusTopVorgabe() {
            // Returns null early when there is no tariff optimization or its Vorgabe list is
            // empty.
            if (this.TarifOptimierung == null || this.TarifOptimierung.Vorgabe.Count == 0) {
                return null;
            }
            Decimal? retVal = null;
            // Uses only the first preset whose ArtID is Tod; any later presets of that kind are
            // ignored.
            var vorgabe = TarifOptimierung.Vorgabe.FirstOrDefault(x => x.ArtID == SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.Tod);
            if (vorgabe != null) {
                var altersleistungsbeginn = this.GetDatumAltersleistungsbeginn();
                // Without an age-benefit start date the result is null, even when a death preset
                // exists.
                if (altersleistungsbeginn.HasValue) {
                    SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag tmp;
                    // A single history entry is taken whatever its date. With two or more entries,
                    // the method picks the first one dated on the start day, comparing dates only.
                    // For example, with entries on the start day and a year later, the first
                    // entry's Betrag is returned. With zero entries the search finds nothing and
                    // the result stays null.
                    if (vorgabe.Verlaufseintrag.Count == 1) {
                        tmp = vorgabe.Verlaufseintrag.FirstOrDefault();
                    }
                    else {
                        tmp = vorgabe.Verlaufseintrag.FirstOrDefault(x => x.Termin_DateTime.HasValue && x.Termin_DateTime.Value.Date == altersleistungsbeginn.Value.Date);
                    }
                    if (tmp != null) {
                        retVal = tmp.Betrag;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Clears the list in place rather than replacing it, so anyone holding the list reference
        /// sees it empty. Setting the balance to null makes HatBilanzBisherigeRueckdeckung return
        /// false afterwards.
        /// </summary>
        public void LoescheBisherigeRueckdeckung() {
            BisherigeRueckdeckung.Clear();
            BilanzBisherigeRueckdeckung = null;
        }

        /// <summary>
        /// Walks four links: the result for the calculation kind, then its first Barwert of kind
        /// Alter, then that entry's first Wert, then its Betrag. Any missing link returns 0, so a
        /// real 0 and absent data look the same to callers. Passing false means no result entry is
        /// ever added here.
        /// </summary>
        public decimal GetAltersrentenbarwert(BT_ST_TopArt berechnungsart) {
            var barwertE = this.GetBarwertErgebnis(berechnungsart, false);
            if (barwertE == null) {
                return 0;
            }
            var barwert = barwertE.Barwert.FirstOrDefault(x => x.ArtID == SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.Alter);
            if (barwert == null) {
                return 0;
            }
            var wert = barwert.Wert.FirstOrDefault();
            if (wert == null) {
                return 0;
            }
            var ret = wert.Betrag;
            if (!ret.HasValue) {
                return 0;
            }
            return ret.Value;
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It leaves every reference null,
        /// while the list getters still create their lists on demand.
        /// </summary>
        public BT_Zusage()
            : base() { }

        public BT_Zusage(Boolean _initFlag)
            : base(_initFlag)
        {
            // Sample data is filled in only after base(_initFlag) has returned; with false nothing
            // is filled in.
            if (_initFlag)
                Initialize();
        }
        #endregion

        #region Properties
        /// <summary>
        /// With IsNullable false, XmlSerializer leaves the element out when the value is null
        /// instead of writing xsi:nil. The nullable value properties further down use true instead.
        /// </summary>
        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "AltersleistungsBeginn", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_AltersleistungsBeginn AltersleistungsBeginn
        {
            get
            {
                return this.m_AltersleistungsBeginn;
            }
            set
            {
                this.m_AltersleistungsBeginn = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Barwert", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_BarwertParameter Barwert
        {
            get
            {
                return this.m_Barwert;
            }
            set
            {
                this.m_Barwert = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "BarwertFirma", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_BarwertParameter BarwertFirma
        {
            get
            {
                return this.m_BarwertFirma;
            }
            set
            {
                this.m_BarwertFirma = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "TarifOptimierung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_TarifOptimierung TarifOptimierung
        {
            get
            {
                return this.m_TarifOptimierung;
            }
            set
            {
                this.m_TarifOptimierung = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Versorgung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_List<BT_Versorgung> Versorgung
        {
            get
            {
                // Lazy creation guarantees a non-null list for GetVersorgung and the Hat checks,
                // so even a read allocates an empty list.
                if (this.m_Versorgung == null)
                    this.m_Versorgung = new BT_List<BT_Versorgung>();
                return this.m_Versorgung;
            }
            set
            {
                this.m_Versorgung = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "BisherigeRueckdeckung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_List<BT_Versorgung> BisherigeRueckdeckung
        {
            get
            {
                // Lazy creation guarantees a non-null list, so GetBisherigeRueckdeckung and
                // LoescheBisherigeRueckdeckung never see null.
                if (this.m_BisherigeRueckdeckung == null)
                    this.m_BisherigeRueckdeckung = new BT_List<BT_Versorgung>();
                return this.m_BisherigeRueckdeckung;
            }
            set
            {
                this.m_BisherigeRueckdeckung = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "BarwertGgf", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_BarwertParameter BarwertGgf
        {
            get
            {
                return this.m_BarwertGgf;
            }
            set
            {
                this.m_BarwertGgf = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Gehaltsabhaengig", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        #endregion
        public Boolean? Gehaltsabhaengig
        {
            get
            {
                return this.m_Gehaltsabhaengig;
            }
            set
            {
                this.m_Gehaltsabhaengig = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Leistungssteigerung", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_ValidAttribute(MinWert = "0")]
        #endregion
        public decimal? Leistungssteigerung
        {
            get
            {
                return this.m_Leistungssteigerung;
            }
            set
            {
                BT_Exception meldung;
                // Validation runs only when a non-null value differs from the current one, so
                // assigning null or the same value again skips it. BT_ST_Prozent.IsValid supplies
                // the exception through meldung. That exception is thrown before the field is
                // written, so an invalid value leaves the old one in place.
                if (this.m_Leistungssteigerung != value && value != null && !BT_ST_Prozent.IsValid(value, out meldung))
                    throw meldung;
                this.m_Leistungssteigerung = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "BarwertErgebnis", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_List<BT_BarwertErgebnis> BarwertErgebnis
        {
            get
            {
                // Lazy creation means GetBarwertErgebnis can query and append without checking for
                // null.
                if (this.m_BarwertErgebnis == null)
                    this.m_BarwertErgebnis = new BT_List<BT_BarwertErgebnis>();
                return this.m_BarwertErgebnis;
            }
            set
            {
                this.m_BarwertErgebnis = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "KuerzungBeiAusscheiden", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        #endregion
        public BT_ST_Zusagekuerzung? KuerzungBeiAusscheiden
        {
            get
            {
                return this.m_KuerzungBeiAusscheiden;
            }
            set
            {
                this.m_KuerzungBeiAusscheiden = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Auslagerung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_Auslagerung Auslagerung
        {
            get
            {
                return this.m_Auslagerung;
            }
            set
            {
                this.m_Auslagerung = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "Rueckstellung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag Rueckstellung
        {
            get
            {
                return this.m_Rueckstellung;
            }
            set
            {
                this.m_Rueckstellung = value;
            }
        }

        [DataMember()]
        #region SerialisierungsAttribute
        [XmlElement(ElementName = "BilanzBisherigeRueckdeckung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/kunde-leben")]
        [BT_NichtOeffentlich()]
        #endregion
        public BT_Bilanz BilanzBisherigeRueckdeckung
        {
            get
            {
                return this.m_BilanzBisherigeRueckdeckung;
            }
            set
            {
                this.m_BilanzBisherigeRueckdeckung = value;
            }
        }

        #endregion
        #region Methoden

        /// <summary>
        /// Initialisiert die Boolschen Attribute mit false und die Decimal? Felder mit 1.99;
        /// die Liste BarwertErgebnis wird mit einem Element gefüllt.
        /// Die einzelnen Referenzen werden auf ein Objekt (ungleich null) verweisen.
        /// </summary>
        public override void Initialize()
        {
            // Leistungssteigerung is assigned through the property, so the sample 1.99 goes
            // through the percent check in the setter. The sub-objects are built with true so that
            // they fill themselves with sample data too.
            this.Gehaltsabhaengig = false;
            this.Leistungssteigerung = 1.99m;
            this.TarifOptimierung = new BT_TarifOptimierung(true);
            this.Rueckstellung = new SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag(true);
            this.AltersleistungsBeginn = new BT_AltersleistungsBeginn(true);
            this.Auslagerung = new BT_Auslagerung(true);
            // The list is replaced rather than appended to, so BarwertErgebnis ends with exactly
            // one sample entry. Versorgung and BisherigeRueckdeckung are left untouched and stay
            // empty unless they already held entries.
            this.BarwertErgebnis = new BT_List<BT_BarwertErgebnis>();
            this.BarwertErgebnis.Add(new BT_BarwertErgebnis(true));
            this.Barwert = new BT_BarwertParameter(true);
            this.BarwertFirma = new BT_BarwertParameter(true);
            this.BarwertGgf = new BT_BarwertParameter(true);
            this.BilanzBisherigeRueckdeckung = new BT_Bilanz(true);
        }
        #endregion
	}
}
