/*
 * Records provisional motor cover as additional application data: whether it is granted, for which
 * line, whether it starts on registration day, and when it starts. The start is one nullable
 * DateTime exposed three ways: as the Beginn string for serialization with date and minutes, as
 * Beginn_Datum in German day-first order, and directly as Beginn_DateTime, so all three views
 * refer to the same moment. The bool constructor sets default flags and a start through
 * Initialize.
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
    [XmlType(TypeName="VorlaeufigeDeckungKfz", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_VorlaeufigeDeckungKfz :
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_ZusaetzlicheAntragsdaten {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private Nullable<bool> m_VorlaeufigeDeckungGewaehrt;
        
        
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte> m_Sparte;
        
        
        [XmlIgnore()]
        private Nullable<bool> m_AbTagDerZulassung;
        
        
        [XmlIgnore()]
        private Nullable<DateTime> m_Beginn_DateTime;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_VorlaeufigeDeckungKfz() {
        }
    
        public BT_VorlaeufigeDeckungKfz(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        /// <summary>
        /// Vorläufige Deckung gewünscht
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="VorlaeufigeDeckungGewaehrt", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<bool> VorlaeufigeDeckungGewaehrt
        {
            get { return m_VorlaeufigeDeckungGewaehrt; }
            set { m_VorlaeufigeDeckungGewaehrt = value; }
        }
        
        
        /// <summary>
        /// Sparte (KFZ HP, KFZ Teilkasko, KFZ Vollkasko)
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Sparte", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte> Sparte
        {
            get { return m_Sparte; }
            set { m_Sparte = value; }
        }
        
        
        /// <summary>
        /// Ist das Kfz. noch nicht zugelassen und soll die vorläufige Deckung ab dem Tag der 
        /// Zulassung gelten so ist dieses Feld zu setzen.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="AbTagDerZulassung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<bool> AbTagDerZulassung
        {
            get { return m_AbTagDerZulassung; }
            set { m_AbTagDerZulassung = value; }
        }
        
        
        /// <summary>
        /// This DateTime view has no serialization attributes, so data contract and XML carry the
        /// start only as the Beginn string.
        /// </summary>
        [XmlIgnore()]
        public Nullable<DateTime> Beginn_DateTime
        {
            get { return m_Beginn_DateTime; }
            set { m_Beginn_DateTime = value; }
        }
        
        
        [DataMember()]
        [XmlElement(ElementName="Beginn", IsNullable=false, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public string Beginn
        {
            // Writes date and time to the minute with a literal T; for example, 2000-01-01 00:00
            // becomes "2000-01-01T00:00". Seconds are dropped, so writing the value out and
            // reading it back loses them. A missing start gives null, which IsNullable=false
            // leaves out of the XML.
            get
            {
                if (m_Beginn_DateTime != null)
                    return m_Beginn_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
                return null;
            }
            set
            {

                // A null value leaves the start unchanged instead of clearing it. Other text must
                // pass BT_ST_DatumZeit.IsValid, whose exception is rethrown, and is then parsed by
                // DateTime.TryParse with the current culture. If parsing fails,
                // FalschesDatumZeitFormat is thrown and the old start remains.
                if (value != null)
                {
                    BT_Exception exception;
                    if (!BT_ST_DatumZeit.IsValid(value, out exception))
                    {
                        throw exception;
                    }


                    DateTime tmp = new DateTime();
                    if (DateTime.TryParse(value, out tmp))
                    {
                        m_Beginn_DateTime = tmp;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            null,
                            Resources.FalschesDatumZeitFormat));
                }
            }
        }
        
        [XmlIgnore()]
        public string Beginn_Datum
        {
            get
            {
                // Gives, for example, "01.01.2000T00:00" for the start that Initialize sets.
                if (m_Beginn_DateTime != null)
                    return m_Beginn_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
                return null;
            }
            // The pattern checks only the date part, without anchors. Text that does not match is
            // ignored, and so is null. The getter's format includes "T", which
            // TryParse may reject, so the getter's output does not always set back.
            set
            {
                // Reads day-first text under the de-DE culture, so "01.02.2000 08:30" means the
                // first of February at 8:30 and sets the time as well. With only a date given, the
                // time becomes midnight. Text that fits the pattern but cannot be parsed throws
                // FalschesDatumZeitFormat.
                Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if (value != null && r.IsMatch(value))
                {
                    DateTime tmp = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmp))
                    {
                        m_Beginn_DateTime = tmp;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            null,
                            Resources.FalschesDatumZeitFormat));
                }
            }
        }
        
        #endregion
    
        /// <summary>
        /// Sets both flags to false and sets the start directly through the unchecked DateTime
        /// view, to midnight at the start of 2000. Sparte stays null.
        /// </summary>
        public override void Initialize() {
            this.VorlaeufigeDeckungGewaehrt = false;
            this.AbTagDerZulassung = false;
            this.Beginn_DateTime = new DateTime(2000, 1, 1, 0, 0, 0);
        }
    }
}
