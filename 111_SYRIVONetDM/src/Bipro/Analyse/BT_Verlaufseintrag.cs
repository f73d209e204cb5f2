/*
 * Holds one entry of a course over time, derived from BT_Nettoeinkommen, with a year, an optional
 * date, a gross income and a list of BT_Versorgungsbeitrag contributions. The Jahr and
 * Bruttoeinkommen setters pass new non-null values to a validator and throw the exception it
 * returns if it rejects them. The calculation methods filter the contribution list by legal kind
 * and by whether BeitragDesPartners is set, then sum annual amounts or raw Betrag values. Where a
 * sum depends on the inherited Zeitraum, that value chooses between annual and monthly amounts.
 * CompareTo orders entries by Jahr.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Klasse:  Verlaufseintrag
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Verlaufseintrag", Namespace = "http://www.bipro.net/namespace/analyse")]
    public class BT_Verlaufseintrag : BT_Nettoeinkommen, IComparable
    {
        /// <summary>
        /// member variable for the Jahr property
        /// </summary>	
        [XmlIgnore]
        private Int32? m_Jahr;

        /// <summary>
        /// member variable for the Versorgungsbeitrag property
        /// </summary>	
        [XmlIgnore]
        private BT_List<BT_Versorgungsbeitrag> m_Versorgungsbeitrag;

        /// <summary>
        /// member variable for the Bruttoeinkommen property
        /// </summary>	
        [XmlIgnore]
        private Decimal? m_Bruttoeinkommen;

        /// <summary>
        /// member variable for the Termin_DateTime property
        /// </summary>	
        [XmlIgnore]
        private DateTime? m_Termin_DateTime;

        /// <summary>
        /// Ctor
        /// </summary>
        public BT_Verlaufseintrag()
            : base()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="_initFlag">Objekt mit Default-Werten initialisiern</param>
        public BT_Verlaufseintrag(bool _initFlag)
            : base(_initFlag)
        {
            // The base constructor has already run with the same flag; Initialize then overwrites
            // this class's members with fixed sample values.
            if (_initFlag == true)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Stichtag des Eintrags im Verlauf (Monatsverlauf); null, wenn der Verlauf den Eintrag
        /// nur mit dem Jahr führt.
        /// </summary>
        [DataMember()]
        [XmlIgnore]
        public DateTime? Termin_DateTime
        {
            // Marked XmlIgnore but also DataMember, so data-contract serialization keeps the date
            // while XML serialization leaves it out.
            get { return m_Termin_DateTime; }
            set { m_Termin_DateTime = value; }
        }

        /// <summary>
        /// Gets or sets the Jahr property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Jahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxWert = "9999")]
        public Int32? Jahr
        {
            get
            {
                return m_Jahr;
            }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Validation and assignment happen only when the value changes; null is stored
                // without validation, and a rejected year leaves the old value in place.
                if (m_Jahr != value)
                {
                    if (value.HasValue)
                    {
                        if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Jahr.IsValid(value, out exc))
                        {
                            throw exc; // throws BT_Exception
                        }
                    }
                    m_Jahr = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Versorgungsbeitrag property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Versorgungsbeitrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Versorgungsbeitrag> Versorgungsbeitrag
        {
            get
            {
                // Created lazily, so the getter and every LINQ query below never see null; a null
                // stored through the setter is replaced by an empty list on the next read.
                if (m_Versorgungsbeitrag == null)
                    m_Versorgungsbeitrag = new BT_List<BT_Versorgungsbeitrag>();
                return m_Versorgungsbeitrag;
            }
            set
            {
                m_Versorgungsbeitrag = value;
            }
        }

        /// <summary>
        /// Gets or sets the Bruttoeinkommen property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Bruttoeinkommen", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? Bruttoeinkommen
        {
            get
            {
                return m_Bruttoeinkommen;
            }
            set
            {
                Global.Meldung.BT_Exception exc;
                if (m_Bruttoeinkommen != value)
                {
                    if (value.HasValue)
                    {
                        if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exc))
                        {
                            throw exc; // throws BT_Exception
                        }
                    }
                    m_Bruttoeinkommen = value;
                }
            }
        }

        /// <summary>
        /// Setup der Member (Zwingend erforderlich!)
        /// </summary>
        public override void Initialize()
        {
            // Assigning through the properties runs their validators, and a fresh list replaces
            // any existing contributions, leaving exactly one default contribution.
            Jahr = 1;
            Bruttoeinkommen = 1.99m;
            Versorgungsbeitrag = new BT_List<BT_Versorgungsbeitrag>();
            Versorgungsbeitrag.Add(new BT_Versorgungsbeitrag(true));
        }

        public List<BT_Versorgungsbeitrag> VersorgungsBeitraegeMitKundenZulagen()
        {
            // Customer selection keeps only allowance-pension contributions that are positive and
            // not flagged as the partner's; the partner variant below flips only the last
            // condition.
            return Versorgungsbeitrag.Where(beitrag => (beitrag.IstZulagenRente() && beitrag.IstBeitragPositiv() && !beitrag.IstBeitragDesPartners()))
                .ToList();
        }

        public List<BT_Versorgungsbeitrag> VersorgungsBeitraegeMitPartnerZulagen()
        {
            return Versorgungsbeitrag.Where(beitrag => (beitrag.IstZulagenRente() && beitrag.IstBeitragPositiv() && beitrag.IstBeitragDesPartners()))
                .ToList();
        }

        public decimal VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung _recht)
        {
            // The customer side takes every contribution whose BeitragDesPartners is not true, so
            // null counts as the customer's; the partner side takes only true. Example: flags
            // true, false, null with BeitragAnno 100, 200, 300 give 500 for the customer and 100
            // for the partner. An empty list gives 0.
            return Versorgungsbeitrag.Where(_versBtrg => (_versBtrg.ArtID == _recht && (_versBtrg.BeitragDesPartners != true))).Sum(_versBtrg => _versBtrg.BeitragAnno());
        }

        public decimal VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung _recht)
        {
            return Versorgungsbeitrag.Where(_versBtrg => (_versBtrg.ArtID == _recht && (_versBtrg.BeitragDesPartners == true))).Sum(_versBtrg => _versBtrg.BeitragAnno());
        }

        public decimal FiktiverZulagenBeitragProJahrKunde(bool _verrechnungsmodellJN)
        {
            decimal temp = Versorgungsbeitrag.Where(_versBtrg => (_versBtrg.ArtID == BT_ST_RechtlicheGestaltung.ZulagenRente && (_versBtrg.BeitragDesPartners != true)))
                .Sum(_versBtrg => _versBtrg.FiktiverBeitragVollesJahr());
            // With the offsetting model the annual allowance is subtracted once, taken from
            // ZulageJanuar if present, else from Zulage, else nothing. Example: fictitious sum
            // 2000 and an annual allowance of 175 give 1825. The result is not clamped and can
            // drop below zero.
            if (_verrechnungsmodellJN)
            {
                if (ZulageJanuar != null)
                {
                    temp = temp - ZulageJanuar.GesZulage(BT_ST_Zahlungsweise.Jaehrlich_1);
                }
                else if (Zulage != null)
                {
                    temp = temp - Zulage.GesZulage(BT_ST_Zahlungsweise.Jaehrlich_1);
                }
            }
            return (temp);
        }

        public decimal FiktiverZulagenBeitragProJahrPartner(bool _verrechnungsmodellJN)
        {
            decimal temp = Versorgungsbeitrag.Where(_versBtrg => (_versBtrg.ArtID == BT_ST_RechtlicheGestaltung.ZulagenRente && (_versBtrg.BeitragDesPartners == true)))
                .Sum(_versBtrg => _versBtrg.FiktiverBeitragVollesJahr());
            if (_verrechnungsmodellJN)
            {
                if (PartnerZulageJanuar != null)
                {
                    temp = temp - PartnerZulageJanuar.GesZulage(BT_ST_Zahlungsweise.Jaehrlich_1);
                }
                else if (PartnerZulage != null)
                {
                    temp = temp - PartnerZulage.GesZulage(BT_ST_Zahlungsweise.Jaehrlich_1);
                }
            }
            return (temp);
        }

        public decimal VersorgungsBeitragSumme()
        {
            // Annual periods sum BeitragAnno, monthly periods sum the raw Betrag with null as 0,
            // and any other Zeitraum value yields 0.
            switch (Zeitraum)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    return (Versorgungsbeitrag.Sum(_beitrag => _beitrag.BeitragAnno()));
                case BT_ST_Zahlungsweise.Monatlich_8:
                    return (Versorgungsbeitrag.Sum(_beitrag => (_beitrag.Betrag ?? 0m)));
                default:
                    return (0m);
            }
        }

        public decimal VersorgungsBeitragSummeBav()
        {
            switch (Zeitraum)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    // The same three-way filter (IstDvPkPf, IstUkPzu or ArtID Wertkonto) selects
                    // the contributions in this method and in VersorgungsBeitragSummeBavAn.
                    return (Versorgungsbeitrag.Where(beitrag => (beitrag.IstDvPkPf() || beitrag.IstUkPzu() || (beitrag.ArtID == BT_ST_RechtlicheGestaltung.Wertkonto)))
                        .Sum(beitrag => beitrag.BeitragAnno()));
                case BT_ST_Zahlungsweise.Monatlich_8:
                    return (Versorgungsbeitrag.Where(beitrag => (beitrag.IstDvPkPf() || beitrag.IstUkPzu() || (beitrag.ArtID == BT_ST_RechtlicheGestaltung.Wertkonto)))
                        .Sum(beitrag => (beitrag.Betrag ?? 0m)));
                default:
                    return (0m);
            }
        }

        public decimal VersorgungsBeitragSummeBavAn()
        {
            decimal temp = 0m;
            // Each matching contribution adds its total minus its employer part. Example, monthly:
            // Betrag 200 and AGBetrag 80 add 120. For a Zeitraum other than annual or monthly
            // nothing is added, so the result is 0.
            foreach (BT_Versorgungsbeitrag beitrag in Versorgungsbeitrag.Where(beitrag => (beitrag.IstDvPkPf() || beitrag.IstUkPzu() || (beitrag.ArtID == BT_ST_RechtlicheGestaltung.Wertkonto))))
            {
                switch (Zeitraum)
                {
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        temp += beitrag.BeitragAnno();
                        temp -= beitrag.BeitragAgAnno();  // Wird fuer die Lohnsteueranalyse als AnBetrag verwendet!
                        break;
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        temp += beitrag.Betrag ?? 0m;
                        temp -= beitrag.AGBetrag ?? 0m;  // Wird fuer die Lohnsteueranalyse als AnBetrag verwendet!
                        break;
                }
            }
            return (temp);
        }

        public int CompareTo(object _eintrag)
        {
            // An argument that is not a BT_Verlaufseintrag is treated like one without a year. A
            // missing Jahr sorts before any year, and two missing years compare equal. Example:
            // years 2020, null and 2019 sort as null, 2019, 2020.
            BT_Verlaufseintrag eintrag = _eintrag as BT_Verlaufseintrag;
            if (Jahr == null)
                return ((eintrag == null) || (eintrag.Jahr == null)) ? 0 : -1;
            if ((eintrag == null) || (eintrag.Jahr == null))
                return 1;
            return Jahr.Value.CompareTo(eintrag.Jahr.Value);
        }
    }
}
