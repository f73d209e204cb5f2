/*
 * Extends a partner relationship with a free-text description of another kind of relationship and
 * the date since which the relationship has existed. The date is stored once as a nullable
 * DateTime and exposed in three forms: the raw value, a yyyy-MM-dd string that is what gets
 * serialized, and a German dd.MM.yyyy string. The string setters validate and parse but cannot
 * clear the date; only the DateTime property can. Constructing with true lets the base class
 * handle the flag and then fills sample values.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System;
    using System.Text.RegularExpressions;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Properties;
    
    /// <summary>
    /// Eine Partnerbeziehung im Sinne des Gesamtmodells.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="PartnerbeziehungErweiterung", Namespace="http://services.evrador.de/bipro/zendelio-partner")]
    public class BT_PartnerbeziehungErweiterung : BT_Erweiterung
    {
        /// <summary>
        /// Backing field for SonstigePartnerbeziehung; the setter checks it as length-limited text.
        /// </summary>
        [XmlIgnore()]
        private string m_SonstigePartnerbeziehung;
        
        /// <summary>
        /// The one store behind BeziehungBestehtSeit_DateTime, BeziehungBestehtSeit and
        /// BeziehungBestehtSeit_Datum.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.DateTime> m_BeziehungBestehtSeit_DateTime;
        
        /// <summary>
        /// Standardkonstruktor der BT_PartnerbeziehungErweiterung-Klasse.
        /// </summary>
        public BT_PartnerbeziehungErweiterung()
        {
        }
        
        /// <summary>
        /// Standardkonstruktor der BT_PartnerbeziehungErweiterung-Klasse.
        /// </summary>
        public BT_PartnerbeziehungErweiterung(bool _initFlag) : 
                base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable=false means a null text is omitted from the XML rather than written as nil.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="SonstigePartnerbeziehung", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        [BT_ValidAttribute(MaxLaenge="50", MinLaenge="0")]
        public string SonstigePartnerbeziehung
        {
            get
            {
                return this.m_SonstigePartnerbeziehung;
            }
            set
            {
                // Only a changed non-null value is checked with BT_ST_Text050.IsValid, and null is
                // always stored. A failed check throws before the assignment, so the old text is
                // kept.
                if (((this.m_SonstigePartnerbeziehung != value) 
                            && (value != null)))
                {
                    BT_Exception exception;
                    if ((BT_ST_Text050.IsValid(value, out exception) == false))
                    {
                        throw exception;
                    }
                }
                this.m_SonstigePartnerbeziehung = value;
            }
        }
        
        /// <summary>
        /// Gives unchecked raw access, and setting null here is the only way to remove the date.
        /// This property is not serialized itself.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<System.DateTime> BeziehungBestehtSeit_DateTime
        {
            get
            {
                return this.m_BeziehungBestehtSeit_DateTime;
            }
            set
            {
                this.m_BeziehungBestehtSeit_DateTime = value;
            }
        }
        
        [DataMember()]
        [XmlElement(ElementName="BeziehungBestehtSeit", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-partner")]
        public string BeziehungBestehtSeit
        {
            get
            {
                // A stored 5 July 2010 serializes as "2010-07-05". When no date is stored the
                // getter returns null, so the element is left out.
                if ((this.m_BeziehungBestehtSeit_DateTime.HasValue == true))
                {
                    return this.m_BeziehungBestehtSeit_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null value, such as one from a missing element, leaves any stored date as it
                // is.
                if ((value != null))
                {
                    BT_Exception exception;
                    if ((BT_ST_Datum.IsValid(value, out exception) == false))
                    {
                        throw exception;
                    }
                    DateTime datum;
                    datum = new DateTime();
                    // Parses with the current culture only after BT_ST_Datum.IsValid has passed. A
                    // failure throws the FalschesDatumsFormat BT_Exception and keeps the old date.
                    if (DateTime.TryParse(value, out datum))
                    {
                        this.m_BeziehungBestehtSeit_DateTime = new System.Nullable<System.DateTime>(datum);
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [XmlIgnore()]
        public string BeziehungBestehtSeit_Datum
        {
            get
            {
                if ((this.m_BeziehungBestehtSeit_DateTime.HasValue == true))
                {
                    return this.m_BeziehungBestehtSeit_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The pattern is unanchored and its dots match any character. Text that fails it,
                // such as "2010-07-05", is dropped without an error.
                Regex datumsMuster = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value is ignored as well.
                if ((value != null) && datumsMuster.IsMatch(value))
                {
                    DateTime datum;
                    datum = new DateTime();
                    // Always reads the text as de-DE, so "05.07.2010" stores 5 July 2010, which
                    // BeziehungBestehtSeit returns as "2010-07-05".
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out datum))
                    {
                        this.m_BeziehungBestehtSeit_DateTime = new System.Nullable<System.DateTime>(datum);
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets "Test" through the validating setter, then sets the date to 1 January 2000 through
        /// the unchecked DateTime property, so it serializes as "2000-01-01".
        /// </summary>
        public override void Initialize()
        {
            this.SonstigePartnerbeziehung = "Test";
            this.BeziehungBestehtSeit_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1));
        }
    }
}
