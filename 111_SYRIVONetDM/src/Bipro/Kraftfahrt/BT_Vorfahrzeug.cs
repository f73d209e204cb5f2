/*
 * Holds data on a previous vehicle as additional application data: plate number, what became of
 * the vehicle, the sale date and which insurance it applies to. The sale date is stored once as a
 * nullable DateTime and exposed three ways. VerkauftAm gives an ISO date string for serialization,
 * VerkauftAm_Datum gives a German day-first string, and VerkauftAm_DateTime gives the value
 * directly, so setting any one view changes what the others return. The plate and both string
 * setters validate input and throw BT_Exception when they reject it.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Serialisierung;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Properties;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="Vorfahrzeug", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_Vorfahrzeug :
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_ZusaetzlicheAntragsdaten {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private string m_AmtlichesKennzeichen;
        
        
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Verbleib> m_Verbleib;
        
        
        [XmlIgnore()]
        private Nullable<DateTime> m_VerkauftAm_DateTime;
        
        
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VorfahrzeugVersichertFuer> m_VorfahrzeugVersichertFuer;

        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_Vorfahrzeug() {
        }
    
        public BT_Vorfahrzeug(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        /// <summary>
        /// Thema Verkehrsrecht
        /// Amtliches Kennzeichen (KFZ) - wie auf der Zulassungsbescheinigung oder im Fahrzeugschein angegeben
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="AmtlichesKennzeichen", IsNullable=false, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        [BT_Valid(MaxLaenge="12", MinLaenge="0")]
        public string AmtlichesKennzeichen
        {
            get { return m_AmtlichesKennzeichen; }
            set
            {
                // Validation runs only for a new plate that is not null. Null is stored without a
                // check, and assigning the same text again skips the check. A plate rejected by
                // BT_ST_AmtlichesKennzeichen.IsValid raises that call's exception, and the old
                // value stays.
                if (m_AmtlichesKennzeichen != value &&
                    value != null)
                {
                    BT_Exception exception;
                    if (!BT_ST_AmtlichesKennzeichen.IsValid(value, out exception))
                    {
                        throw exception;
                    }
                }
                m_AmtlichesKennzeichen = value;
            }
        }
        
        
        /// <summary>
        /// Dieses Element gibt den Verbleib des bereits bearbeiteten Fahrzeugs an.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Verbleib", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Verbleib> Verbleib
        {
            get { return m_Verbleib; }
            set { m_Verbleib = value; }
        }
        
        
        /// <summary>
        /// This DateTime view has no serialization attributes, so both data contract and XML carry
        /// the sale date only as the VerkauftAm string.
        /// </summary>
        [XmlIgnore()]
        public Nullable<DateTime> VerkauftAm_DateTime
        {
            get { return m_VerkauftAm_DateTime; }
            set { m_VerkauftAm_DateTime = value; }
        }
        
        
        [DataMember()]
        [XmlElement(ElementName="VerkauftAm", IsNullable=false, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public string VerkauftAm
        {
            // Formats only the date part; for example, midnight on 2000-01-01 becomes "2000-01-01"
            // and any time of day is dropped. A missing date returns null, which IsNullable=false
            // leaves out of the XML.
            get
            {
                if (m_VerkauftAm_DateTime != null)
                    return m_VerkauftAm_DateTime.Value.ToString("yyyy-MM-dd");
                return null;
            }
            set
            {

                // A null value is ignored rather than clearing the date, so this setter never
                // resets the date to null. Other text must first pass BT_ST_DatumZeit's date
                // counterpart, BT_ST_Datum.IsValid, whose exception is rethrown. The text is then
                // parsed with the current culture, and a parse failure throws FalschesDatumsFormat
                // and keeps the old date.
                if (value != null)
                {
                    BT_Exception exception;
                    if (!BT_ST_Datum.IsValid(value, out exception))
                    {
                        throw exception;
                    }


                    DateTime tmp = new DateTime();
                    if (DateTime.TryParse(value, out tmp))
                    {
                        m_VerkauftAm_DateTime = tmp;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            null,
                            Resources.FalschesDatumsFormat));
                }
            }
        }
        
        [XmlIgnore()]
        public string VerkauftAm_Datum
        {
            // Returns the same date in German order; for example, 2000-01-01 gives "01.01.2000".
            get
            {
                if (m_VerkauftAm_DateTime != null)
                    return m_VerkauftAm_DateTime.Value.ToString("dd.MM.yyyy");
                return null;
            }
            // A value that does not match the pattern is ignored and the date stays as it was, as
            // with a null value. The regex is not
            // anchored and "." matches any character, so extra text around a match passes through
            // to TryParse.
            set
            {
                // Parsing uses the de-DE culture whatever the current culture is, so "01.02.2000"
                // is read as the first of February. A string that fits the pattern but is not a
                // real date, such as "31.02.2000", reaches TryParse and throws
                // FalschesDatumsFormat.
                Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && r.IsMatch(value))
                {
                    DateTime tmp = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmp))
                    {
                        m_VerkauftAm_DateTime = tmp;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            null,
                            Resources.FalschesDatumsFormat));
                }
            }
        }
        
        
        /// <summary>
        /// Für welche Versicherung gilt das Vorfahrzeug? Bei Mitgeschichte.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="VorfahrzeugVersichertFuer", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VorfahrzeugVersichertFuer> VorfahrzeugVersichertFuer
        {
            get { return m_VorfahrzeugVersichertFuer; }
            set { m_VorfahrzeugVersichertFuer = value; }
        }
        
        #endregion
    
        /// <summary>
        /// Sets fixed starting values. The plate goes through its validating setter, so it must
        /// pass BT_ST_AmtlichesKennzeichen.IsValid. The sale date is set through the DateTime view
        /// without any check. Verbleib and VorfahrzeugVersichertFuer stay null.
        /// </summary>
        public override void Initialize() {
            this.AmtlichesKennzeichen = "Test";
            this.VerkauftAm_DateTime = new DateTime(2000, 1, 1, 0, 0, 0);
        }
    }
}
