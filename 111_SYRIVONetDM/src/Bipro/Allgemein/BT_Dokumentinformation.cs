/*
 * Models a BiPRO document information entry with a document type, a file ID, a label, an
 * explanation and an availability deadline, serialized by XmlSerializer and DataContract through
 * public properties over XML-ignored fields. The deadline is kept once as a nullable DateTime. It
 * is exposed both as a machine-format string used for serialization and as a German-format string
 * that is never serialized. The ID and label setters validate changed non-null values and throw
 * the validator's BT_Exception, and Initialize fills placeholder values when the init flag is set.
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

[assembly:SYRIVO.Net.Global.Serialisierung.BT_NamespaceAlias("bt", "http://www.bipro.net/namespace/allgemein")]

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Dokumentinformation (E51)
    /// </summary>
    [Serializable]
    [DataContract()]
    [XmlTypeAttribute(TypeName="Dokumentinformation", Namespace="http://www.bipro.net/namespace/allgemein")]
    public class BT_Dokumentinformation : BT_Objekt
    {
        [XmlIgnoreAttribute()]
		private BT_ST_DokumentartID? m_DokumentartID;
        [XmlIgnoreAttribute()] 
        private string m_DateiID;
        [XmlIgnoreAttribute()] 
        private string m_Bezeichnung;
        [XmlIgnoreAttribute()] 
        private string m_Erlaeuterung;
        [XmlIgnore()]
        private DateTime? m_BereitstellungBis_DateTime;


        /// <summary>
        /// Initialisierung der Klasse.
        /// </summary>
        public BT_Dokumentinformation() : base() {}

        /// <summary>
        /// Initialisierung der Klasse.
        /// </summary>
        /// <param name="_initFlag">Gibt an, ob die Instanzvariablen im Konstruktor initialisiert werden sollen.</param>
        public BT_Dokumentinformation(bool _initFlag) : base(_initFlag)
        {
            // Only the flagged constructor runs Initialize, while the parameterless one leaves
            // every field at its default for deserialization.
            if (_initFlag) Initialize();
        }
        #region Properties

        #region DokumentartID
		[DataMember()]
        [XmlElementAttribute(ElementName="DokumentartID", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_DokumentartID? DokumentartID
        {
            get { return m_DokumentartID; }
            set { m_DokumentartID = value; }
        }
        #endregion

        #region DateiID
		[DataMember()]
        [XmlElementAttribute(ElementName="DateiID", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MinLaenge="1")]
        public string DateiID
        {
            get { return m_DateiID; }
            set
            {
                // Validates only changed non-null values, so null clears the ID without a check
                // and a failed check throws before the assignment.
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
        
        #region Bezeichnung
		[DataMember()]
        [XmlElementAttribute(ElementName="Bezeichnung", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        [BT_Valid(MaxLaenge="255", MinLaenge="0")]
        public string Bezeichnung
        {
            get { return m_Bezeichnung; }
            set
            {
                // Checked by BT_ST_Text255, in line with the declared length of 0 to 255
                // characters.
                if (this.m_Bezeichnung != value && value != null)
                {
                    #region Validierung
                    BT_Exception ex;
                    if (!BT_ST_Text255.IsValid(value, out ex)) throw ex;
                    #endregion
                }

                this.m_Bezeichnung = value;
            }
        }
        #endregion

        #region Erlaueterung
		[DataMember()]
        [XmlElementAttribute(ElementName="Erlaeuterung", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Erlaeuterung
        {
            // Stored as given, with no length or format check.
            get { return m_Erlaeuterung; }
            set { m_Erlaeuterung = value; }
        }
        #endregion


        #region BereitstellenBis
        /// <summary>
        /// The typed deadline, which XML reads and writes only through BereitstellungBis.
        /// </summary>
        [XmlIgnore()]
        public DateTime? BereitstellungBis_DateTime
        {
            get { return m_BereitstellungBis_DateTime; }
            set { m_BereitstellungBis_DateTime = value; }
        }
		[DataMember()]
		[XmlElementAttribute(ElementName="BereitstellungBis", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
		public string BereitstellungBis
		{
			get {
				if (m_BereitstellungBis_DateTime != null)
				{
					// Year-month-day, a literal T and 24-hour time to whole seconds, with no
					// fraction or offset.
					return m_BereitstellungBis_DateTime.Value.ToString("yyyy-MM-ddTHH:mm:ss");
				}
				return null;
			}
			set
			{
				// Null is skipped, so it never clears a stored deadline.
				if (value != null)
				{
					#region Validierung
					BT_Exception ex;
					if (!BT_ST_Zeitstempel.IsValid(value, out ex)) throw ex;
					#endregion
					
					DateTime o = new DateTime();
					// After the BT_ST_Zeitstempel check, the text is parsed with the current
					// culture, and a parse failure throws a BT_Exception with the
					// FalschesDatumZeitFormat message.
					if (DateTime.TryParse(value, out o))
					{
						m_BereitstellungBis_DateTime = o;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
        [XmlIgnore()]
        public string BereitstellungBis_Datum
        {
            get {
                if (m_BereitstellungBis_DateTime != null)
                {
                    // Day, month and year separated by dots, then a literal T and the time; this
                    // form is never serialized.
                    return m_BereitstellungBis_DateTime.Value.ToString("dd.MM.yyyyTHH:mm:ss");
                }
                return null;
            }
            set
            {				
				// The dots match any character, and the unanchored pattern needs only to appear
				// somewhere in the value; null or non-matching input is ignored without an error.
				Regex ruleExpression = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if(value != null && ruleExpression.IsMatch(value))
				{
					DateTime o = new DateTime();
					// Parsed with the de-DE culture, so the day is read before the month whatever
					// the machine culture.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out o))
					{
						m_BereitstellungBis_DateTime = o;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
					}
				}
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Test
        /// </summary>
        public override void Initialize() 
        {
            DateiID = "Test";
            Bezeichnung = "Test";
            Erlaeuterung = "Test";
            // Goes through the string setter in the serialized format, so the placeholder deadline
            // passes validation and parsing and drops its fraction of a second. The value is local
            // time taken at the call.
            BereitstellungBis = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        }

    }

}
