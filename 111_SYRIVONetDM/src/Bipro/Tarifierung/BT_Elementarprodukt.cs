using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    /// <summary>
    /// Wrapper-Klasse für Eigenschaften mit maxOccurs größer 1
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Elementarprodukt", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public abstract class BT_Elementarprodukt : BT_Produktbaustein
    {
        /// <summary>
        /// The parameterless constructor leaves every list unset; each list getter then creates an
        /// empty list on first access, so serializers can fill the object without running
        /// Initialize.
        /// </summary>
        public BT_Elementarprodukt()
        {
        }

        /// <summary>
        /// With _initFlag true, the base constructor runs first and Initialize then fills each list
        /// with one initialized element; with false the lists stay empty until first read.
        /// </summary>
        public BT_Elementarprodukt(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Entspricht: xsd:element Datentyp:FondsPortfolio Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_FondsPortfolio> m_FondsPortfolio;
        /// <summary>
        /// Entspricht: xsd:element Datentyp:FondsPortfolio Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FondsPortfolio", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_FondsPortfolio> FondsPortfolio
        {
            get
            {
                // Lazy creation means this getter never returns null on its own. A caller who
                // assigns null through the setter gets a fresh empty list on the next read, not
                // null.
                if (m_FondsPortfolio == null)
                {
                    // Instanz existiert noch nicht, also erstellen:
                    m_FondsPortfolio = new SYRIVO.Net.DM.Basis.BT_List<BT_FondsPortfolio>();
                }
                return m_FondsPortfolio;
            }
            // The setter keeps the given instance as it is, so later changes through the caller's
            // reference show up here.
            set { this.m_FondsPortfolio = value; }
        }
        /// <summary>
        /// Entspricht: xsd:element Datentyp:Leistungsausschluss Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Leistungsausschluss> m_Leistungsausschluss;
        /// <summary>
        /// Entspricht: xsd:element Datentyp:Leistungsausschluss Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Leistungsausschluss", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_Leistungsausschluss> Leistungsausschluss
        {
            get
            {
                // Same lazy creation as FondsPortfolio: reading the property always yields a list,
                // empty if nothing was set or deserialized.
                if (m_Leistungsausschluss == null)
                {
                    // Instanz existiert noch nicht, also erstellen:
                    m_Leistungsausschluss = new SYRIVO.Net.DM.Basis.BT_List<BT_Leistungsausschluss>();
                }
                return m_Leistungsausschluss;
            }
            set { this.m_Leistungsausschluss = value; }
        }
        /// <summary>
        /// Entspricht: xsd:element Datentyp:VersicherungssummeOderLeistung Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_VersicherungssummeOderLeistung> m_VersicherungssummeOderLeistung;
        /// <summary>
        /// Entspricht: xsd:element Datentyp:VersicherungssummeOderLeistung Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VersicherungssummeOderLeistung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung
        {
            get
            {
                // Every lookup method below reads this property, so on a fresh object they search
                // an empty list instead of failing on null.
                if (m_VersicherungssummeOderLeistung == null)
                {
                    // Instanz existiert noch nicht, also erstellen:
                    m_VersicherungssummeOderLeistung = new SYRIVO.Net.DM.Basis.BT_List<BT_VersicherungssummeOderLeistung>();
                }
                return m_VersicherungssummeOderLeistung;
            }
            set { this.m_VersicherungssummeOderLeistung = value; }
        }
        /// <summary>
        /// Entspricht: xsd:element Datentyp:Dynamik Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [XmlIgnore]
        private BT_List<BT_Dynamik> m_Dynamik;
        /// <summary>
        /// Entspricht: xsd:element Datentyp:Dynamik Schema: BIPROrv_3.0.1_2015-11-01.xsd Dokumentation: File:BIPRO_Version_2.0.1/BIPROrv_2.0.1_2012-02-02_BASIS_XSD.htm] Wurde in diesem Objekt deserialisiert, ist es in der Regel einmalig vorhanden.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Dynamik", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_Dynamik> Dynamik
        {
            get
            {
                // Same lazy creation as the other lists; reading Dynamik on an object built
                // without Initialize gives an empty list.
                if (m_Dynamik == null)
                {
                    // Instanz existiert noch nicht, also erstellen:
                    m_Dynamik = new SYRIVO.Net.DM.Basis.BT_List<BT_Dynamik>();
                }
                return m_Dynamik;
            }
            set { this.m_Dynamik = value; }
        }
        /// <summary>
        /// Each list is replaced, not appended to, so calling Initialize again drops any earlier
        /// entries and leaves exactly one initialized element per list.
        /// </summary>
        public override void Initialize()
        {
            // Pflichtfelder mit Initialwert belegen
            this.FondsPortfolio = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio>();
            // The added element is built with _initFlag true, so its own required fields are
            // filled as well.
            this.FondsPortfolio.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio(true));
            this.Leistungsausschluss = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Leistungsausschluss>();
            this.Leistungsausschluss.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Leistungsausschluss(true));
            this.VersicherungssummeOderLeistung = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung>();
            this.VersicherungssummeOderLeistung.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung(true));
            this.Dynamik = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik>();
            this.Dynamik.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik(true));
        }
        /// <summary>
        /// Gibt ein bestimmtes VSOL-Objekt aus der VSOL-Liste zurück
        /// </summary>
        /// <param name="_typ">Gesuchter VSOL-Typ</param>
        /// <param name="_auszahlungsweise">Gesuchte Auszahlungsweise, wenn null wird diese nicht geprüft</param>
        public SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis _typ, BT_ST_Zahlungsweise? _auszahlungsweise)
        {
            IEnumerable<BT_VersicherungssummeOderLeistung> _liste;

            // A null _auszahlungsweise widens the search to every payout mode. A given value must
            // match Auszahlungsweise exactly, so entries whose Auszahlungsweise is null are then
            // never found.
            if (_auszahlungsweise == null)
            {
                _liste = this.VersicherungssummeOderLeistung.Where((_wert) =>
                {
                    // Only entries with a value and the unit WaehrungGemWaehrungsschluessel_20
                    // qualify. Entries of the right type in any other unit are skipped, not
                    // converted.
                    return _wert.ArtID == _typ && _wert.Wert != null && _wert.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                });
            }
            else
            {
                _liste = this.VersicherungssummeOderLeistung.Where((_wert) =>
                {
                    return _wert.ArtID == _typ && _wert.Auszahlungsweise == _auszahlungsweise && _wert.Wert != null && _wert.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                });
            }

            // Where is lazy, so Any and FirstOrDefault each run the filter. The result is the
            // first match in list order; later duplicates of the same type are ignored.
            if (_liste.Any())
            {
                return _liste.FirstOrDefault();
            }
            else
            {
                // Null means no entry of this type with a value in the required unit; it does not
                // mean the type is absent from the list.
                return null;
            }
        }

        /// <summary>
        /// Gibt ein bestimmtes VSOL-Objekt aus der VSOL-Liste zurück
        /// </summary>
        /// <param name="_typ">Gesuchter VSOL-Typ</param>
        public SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis _typ)
        {
            IEnumerable<BT_VersicherungssummeOderLeistung> _liste;

            // Unlike the overload with a payout mode, this one ignores both Auszahlungsweise and
            // Werteinheit. The first entry of the type with a value wins, whatever its unit.
            _liste = this.VersicherungssummeOderLeistung.Where((_wert) =>
            {
                return _wert.ArtID == _typ && _wert.Wert != null;
            });

            if (_liste.Any())
            {
                return _liste.FirstOrDefault();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Gibt eine bestimmte Liste von VSOL-Objekten aus der VSOL-Liste zurück
        /// </summary>
        /// <param name="_typ">Gesuchter VSOL-Typ</param>
        /// <returns>Liste der Suchergebnisse mit entsprechendem VSOL-Typ</returns>
        public List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> GetVersicherungssummeOderLeistungListe(BT_EnumVersicherungssummeOderLeistungBasis _typ)
        {
            IEnumerable<BT_VersicherungssummeOderLeistung> _liste;

            // Matching is the same as the single-entry lookup: type and a non-null value, any unit
            // and any payout mode.
            _liste = this.VersicherungssummeOderLeistung.Where((_wert) =>
            {
                return _wert.ArtID == _typ && _wert.Wert != null;
            });

            // No match returns null rather than an empty list, so callers must check for null
            // before iterating.
            if (_liste.Any())
            {
                return _liste.ToList();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gibt einen bestimmten Wert eines VSOL-Objektes aus der VSOL-Liste zurück
        /// </summary>
        /// <param name="_typ">Gesuchter VSOL-Typ</param>
        /// <param name="_auszahlungsweise">Gesuchte Auszahlungsweise</param>
        public decimal GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis _typ, BT_ST_Zahlungsweise? _auszahlungsweise)
        {
            // Payout mode is required here and must match exactly. Unit is restricted to
            // WaehrungGemWaehrungsschluessel_20.
            IEnumerable<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> _liste = this.VersicherungssummeOderLeistung.Where((_wert) =>
            {
                return _wert.ArtID == _typ && _wert.Auszahlungsweise == _auszahlungsweise && _wert.Wert != null && _wert.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            });

            if (_liste.Any())
            {
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung _value = _liste.FirstOrDefault();
                if (_value != null)
                {
                    // The filter already excludes entries without a value, so this check only
                    // guards the read of Wert.Value.
                    if (_value.Wert != null)
                    {
                        return _value.Wert.Value;
                    }
                }
            }
            // 0 stands both for "no matching entry" and for an actual stored value of 0; callers
            // cannot tell these apart from the result.
            return 0m;
        }

        /// <summary>
        /// Gibt einen bestimmten Wert eines VSOL-Objektes aus der VSOL-Liste zurück
        /// </summary>
        /// <param name="_typ">Gesuchter VSOL-Typ</param>
        public decimal GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis _typ)
        {
            IEnumerable<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> _liste = this.VersicherungssummeOderLeistung.Where((_wert) =>
            {
                // No unit or payout-mode check: a matching entry in any unit yields its number.
                // For example, a value of 5 in a non-currency unit is returned as 5.
                return _wert.ArtID == _typ && _wert.Wert != null;
            });

            if (_liste.Any())
            {
                decimal? _value = _liste.FirstOrDefault().Wert;
                if (_value != null)
                {
                    return _value.Value;
                }
            }
            // As with the other overload, a missing entry and a stored 0 both give 0.
            return 0m;
        }

        /// <summary>
        /// Premium lookup by type: the first entry with a non-null Betrag is used, and 0 is
        /// returned when none matches. The Beitrag list comes from the base class.
        /// </summary>
        public decimal GetBeitragWert(BT_EnumBeitragBasis _typ)
        {
            IEnumerable<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> _liste = this.Beitrag.Where((_wert) =>
            {
                return _wert.ArtID == _typ && _wert.Betrag != null;
            });

            if (_liste.Any())
            {
                decimal? _value = _liste.FirstOrDefault().Betrag;
                if (_value != null)
                {
                    return _value.Value;
                }
            }
            return 0m;
        }

        public decimal GetGarantierteRenteMonatlich()
        {
            // Shortcut for the guaranteed pension with monthly payout in the currency unit; 0 if
            // no such entry exists.
            return this.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
        }

        /// <summary>
        /// Gibt alle Objekte des entsprechenden VSOL-Typs zurück
        /// </summary>
        /// <param name="_vsolEnum">VSOL-Typ nach dem gesucht wird</param>
        public List<BT_VersicherungssummeOderLeistung> GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis _vsolEnum)
        {
            // Unlike the other lookups, entries without a value are included. No match gives an
            // empty list, not null.
            return this.VersicherungssummeOderLeistung.Where(_vsol => _vsol.ArtID == _vsolEnum).ToList();
        }

        /// <summary>
        /// Gibt alle Objekte anhand einer Liste mit VSOL-Typen zurück
        /// </summary>
        /// <param name="_vsolEnumListe">VSOL-Typen nach denen gesucht wird</param>
        public List<BT_VersicherungssummeOderLeistung> GetVersicherungssummeOderLeistungObjekte(IEnumerable<BT_EnumVersicherungssummeOderLeistungBasis> _vsolEnumListe)
        {
            // Contains runs over the given sequence for each entry, so a lazily built sequence is
            // enumerated once per list element. Duplicate types in the argument do not duplicate
            // results.
            return this.VersicherungssummeOderLeistung.Where(_vs => _vsolEnumListe.Contains(_vs.ArtID)).ToList();
        }


    }
}
