/*
 * Models a file in the BiPRO general namespace as an object that both XmlSerializer and
 * DataContract serialize. Private backing fields are hidden from XML, and the public properties
 * carry the element names and nullability. The ID and name setters run type validators and throw
 * the BT_Exception those validators return. The creation date is held once as a nullable DateTime
 * and shown both as a machine-format string for serialization and as a German-format string for
 * input and display. Identity for CompareTo, Equals, GetHashCode and the == and != operators rests
 * on DateiID alone, and the init-flag constructor fills placeholder values through Initialize.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Net.Security;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.MsmqIntegration;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Security;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Serialization.Advanced;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Text.RegularExpressions;
using System.Globalization;

[assembly:SYRIVO.Net.Global.Serialisierung.BT_NamespaceAlias("bt", "http://www.bipro.net/namespace/allgemein")]

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Datei
    /// </summary>
    [Serializable]
    [DataContract()]
    [XmlTypeAttribute(TypeName="Datei", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_Datei : BT_Objekt, IComparable
    {
        /// <summary>
        /// Every backing field is excluded from XML, so only the public properties, with their
        /// element names and namespace, reach the serialized form.
        /// </summary>
        [XmlIgnoreAttribute()]
        private string m_DateiID;
        [XmlIgnoreAttribute()]
        private string m_Dateiname;
        [XmlIgnoreAttribute()]
        private BT_ST_Dateityp? m_Dateityp;
        [XmlIgnoreAttribute()]
        private byte[] m_Daten;
        [XmlIgnoreAttribute()]
        private string m_Datenlink;
        [XmlIgnoreAttribute()]
        private BT_ST_Komprimierungstyp? m_Komprimierungstyp;
        [XmlIgnore()]
        private DateTime? m_Erstelldatum_DateTime;
        [XmlIgnore()]
        private BT_List< BT_ST_DokumentartID> m_DokumentartID;
        [XmlIgnoreAttribute()]
        private BT_Pruefsumme m_Pruefsumme;

        /// <summary>
        /// Initialisierung der Klasse.
        /// </summary>
        public BT_Datei() : base() {}

        /// <summary>
        /// Initialisierung der Klasse.
        /// </summary>
        /// <param name="_initFlag">Gibt an, ob die Instanzvariablen im Konstruktor initialisiert werden sollen.</param>
        public BT_Datei(bool _initFlag) : base(_initFlag)
        {
            // Initialize runs only when asked for, while the parameterless constructor, which
            // XmlSerializer needs, leaves every field at its default.
            if (_initFlag) Initialize();
        }
        #region Properties

        #region DateiID
		[DataMember()]
        [XmlElementAttribute(ElementName="DateiID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MinLaenge="1")]
        public string DateiID
        {
            get { return m_DateiID; }
            set
            {
                // Validation runs only for a non-null value that differs from the stored one, so
                // null clears the field unchecked and assigning the current value again skips the
                // check. A failed check throws before the assignment, which leaves the old value
                // in place.
                if (this.m_DateiID != value && value != null)
                {
                    #region Validierung
                    BT_Exception ex;
                    if (!BT_ST_ID.IsValid(value, out ex)) throw ex;
                    #endregion
                }

                this.m_DateiID = value;
            }
        }
        #endregion

        #region Dateiname
		[DataMember()]
        [XmlElementAttribute(ElementName="Dateiname", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge="255", MinLaenge="0")]
        public string Dateiname
        {
            get { return m_Dateiname; }
            set
            {
                // Same rule as DateiID, but the check is done by BT_ST_Text255, in line with the
                // declared length of 0 to 255 characters.
                if (this.m_Dateiname != value && value != null)
                {
                    #region Validierung
                    BT_Exception ex;
                    if (!BT_ST_Text255.IsValid(value, out ex)) throw ex;
                    #endregion
                }

                this.m_Dateiname = value;
            }
        }
        #endregion

        #region Dateityp
		/// <summary>
		/// IsNullable=true, so an unset type is written as an explicit nil element rather than left
		/// out.
		/// </summary>
		[DataMember()]
        [XmlElementAttribute(ElementName="Dateityp", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Dateityp? Dateityp
        {
            get { return m_Dateityp; }
            set { m_Dateityp = value; }
        }
        #endregion

        #region Daten
		/// <summary>
		/// Stored and returned as the same array with no check, and XmlSerializer writes a byte
		/// array as base64 text.
		/// </summary>
		[DataMember()]
        [XmlElementAttribute(ElementName="Daten", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public byte[] Daten
        {
            get { return m_Daten; }
            set { m_Daten = value; }
        }
        #endregion

        #region Datenlink
		[DataMember()]
        [XmlElementAttribute(ElementName="Datenlink", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Datenlink
        {
            get { return m_Datenlink; }
            set { m_Datenlink = value; }
        }
        #endregion

        #region Komprimierungstyp
		[DataMember()]
        [XmlElementAttribute(ElementName="Komprimierungstyp", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Komprimierungstyp? Komprimierungstyp
        {
            get { return m_Komprimierungstyp; }
            set { m_Komprimierungstyp = value; }
        }
        #endregion

        #region Erstelldatum
        /// <summary>
        /// Typed access to the creation date, which XML never sees directly; XML reads and writes
        /// it only through the Erstelldatum string.
        /// </summary>
        [XmlIgnore()]
        public DateTime? Erstelldatum_DateTime
        {
            get { return m_Erstelldatum_DateTime; }
            set { m_Erstelldatum_DateTime = value; }
        }
		[DataMember()]
		[XmlElementAttribute(ElementName="Erstelldatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
		public string Erstelldatum
		{
			get {
				if (m_Erstelldatum_DateTime != null)
				{
					// Writes year-month-day, a literal T and 24-hour time to whole seconds, with
					// no fraction or offset, so milliseconds and the DateTimeKind do not survive a
					// round trip through this string.
					return m_Erstelldatum_DateTime.Value.ToString("yyyy-MM-ddTHH:mm:ss");
				}
				return null;
			}
			set
			{
				// A null value is skipped, so it never clears a date that is already stored.
				if (value != null)
				{
					#region Validierung
					BT_Exception ex;
					// The BT_ST_Zeitstempel format check comes first, and its own exception is
					// thrown unchanged.
					if (!BT_ST_Zeitstempel.IsValid(value, out ex)) throw ex;
					#endregion
					
					DateTime o = new DateTime();
					// Parsed with the current culture, and text that passed the format check but
					// still cannot be parsed raises a BT_Exception with the
					// FalschesDatumZeitFormat resource message.
					if (DateTime.TryParse(value, out o))
					{
						m_Erstelldatum_DateTime = o;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
        /// <summary>
        /// A German-style view of the same date, never serialized.
        /// </summary>
        [XmlIgnore()]
        public string Erstelldatum_Datum
        {
            get {
                if (m_Erstelldatum_DateTime != null)
                {
                    // Day, month and year separated by dots, then the same literal T and time to
                    // whole seconds.
                    return m_Erstelldatum_DateTime.Value.ToString("dd.MM.yyyyTHH:mm:ss");
                }
                return null;
            }
            set
            {				
				// The pattern is unanchored and each dot matches any character, so it needs only
				// two digits, any character, two digits, any character and four digits somewhere
				// in the text. For example, 39x19x0000 matches, then fails parsing and throws.
				Regex ruleExpression = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// A null or non-matching value is ignored and the stored date stays as it was.
				if(value != null && ruleExpression.IsMatch(value))
				{
					DateTime o = new DateTime();
					// Parsed with the de-DE culture regardless of the machine culture, so the day
					// is read before the month.
					if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out o))
					{
						m_Erstelldatum_DateTime = o;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
					}
				}
            }
        }
        #endregion
		
        #region DokumentartID
		[DataMember()]
        [XmlElementAttribute(ElementName="DokumentartID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_List< BT_ST_DokumentartID> DokumentartID
        {       
            get 
            {
                // The list is created on demand, so this getter never returns null, even after
                // null was assigned through the setter.
                if (m_DokumentartID == null)
                {
                    m_DokumentartID = new BT_List< BT_ST_DokumentartID>();
                }
                return m_DokumentartID; 
            }
            set { m_DokumentartID = value; }
        }
        #endregion
        #region Pruefsumme
		[DataMember()]
        [XmlElementAttribute(ElementName="Pruefsumme", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_Pruefsumme Pruefsumme
        {
            get { return m_Pruefsumme; }
            set { m_Pruefsumme = value; }
        }
        #endregion
        

        #endregion

        /// <summary>
        /// Test
        /// </summary>
        public override void Initialize() 
        {
            // Placeholder values go through the validating setters, and the creation date is the
            // local time at the moment of the call.
            DateiID = "Test";
            Dateiname = "Test";
            Erstelldatum_DateTime = DateTime.Now;
            Pruefsumme = new BT_Pruefsumme(true);
        }

		/// <summary>
		/// Vergleicht das aktuelle Objekt mit einem anderen Objekt.
		/// </summary>
		/// <param name="obj">Das zu vergleichende Objekt.</param>
		public int CompareTo(object obj)
		{
			// Null and objects of another type throw instead of producing a comparison result.
			if (obj == null) throw new System.ArgumentNullException("obj");
			if (!(obj is BT_Datei)) throw new System.ArgumentException("obj muss vom Type BT_Datei sein", "obj");
			
			// Only DateiID is compared, using ordinal, case-sensitive string equality, so IDs that
			// differ only in letter case do not match.
			BT_Datei temp = obj as BT_Datei;
			
			// A null DateiID compares equal only to another null DateiID.
			if (string.Equals(this.DateiID, temp.DateiID))
			{
				return 0;
			}
			
			// Any difference returns 1 and never a negative value, so the result tells equal from
			// unequal but gives no ordering.
			return 1;
		}
		
		/// <summary>
		/// Vergleicht das aktuelle Objekt mit einem anderen Objekt.
		/// </summary>
        /// <param name="obj">Das zu vergleichende Objekt.</param>
		public override bool Equals(object obj)
		{						
			// Null or an object of another type throws here rather than returning false, while the
			// == operator handles null before it would reach this call.
			if (obj == null) throw new System.ArgumentNullException("obj");
			if (!(obj is BT_Datei)) throw new System.ArgumentException("obj muss vom Type BT_Datei sein", "obj");
			
			return this.CompareTo(obj) == 0;
		}
		
		/// <summary>
		/// Bestimmt einen Hashwert für das aktuelle Objekt.
		/// </summary>
		/// <returns>Der Hashwert des Objektes.</returns>
		public override int GetHashCode()
		{
			// Hashes the same DateiID that Equals compares, so equal files hash alike, and a null
			// DateiID hashes to 0.
			return this.DateiID == null ? 0 : this.DateiID.GetHashCode();
		}

		#region Operatoren
		
		#region "=="

		/// <summary>
		/// Prüft die Gleichheit von zwei Objekten.
		/// </summary>
		/// <param name="a">erstes zu prüfendes Objekt.</param>
		/// <param name="b">zweites zu prüfendes Objekt.</param>
		public static bool operator ==(BT_Datei a, BT_Datei b)
		{
			// Identical references, including two nulls, count as equal without calling Equals.
			if (System.Object.ReferenceEquals(a, b))
			{
				return true;
			}
			// Exactly one null side gives false here, so Equals is never reached with null and
			// cannot throw from this operator. The casts to object keep this check from calling
			// the operator recursively.
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			return a.Equals(b);
		}
		
		#endregion
		#region "!="
		
		/// <summary>
		/// Prüft die Ungleichheit von zwei Objekten.
		/// </summary>
		/// <param name="a">erstes zu prüfendes Objekt.</param>
		/// <param name="b">zweites zu prüfendes Objekt.</param>
		public static bool operator !=(BT_Datei a, BT_Datei b)
		{
			// Mirrors ==, so a != b is always the negation of a == b.
			if (System.Object.ReferenceEquals(a, b))
			{
				return false;
			}
			if ((object)a == null || (object)b == null)
			{
				return true;
			}
			return !a.Equals(b);
		}
		
		#endregion
		#endregion
    }
	
}
