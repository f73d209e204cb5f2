/*
 * Models an increase of contribution or benefit that starts on a given date, with its kind, a
 * count, a value and a flag for running until retirement begins. The start date is held once as a
 * nullable DateTime and exposed three ways: Beginn_DateTime directly, Beginn as the serialized
 * string in yyyy-MM-ddTHH:mm form, and Beginn_Datum as a day-first German string. Both string
 * setters parse into the same field, so a write through either one changes what the other two
 * return. Constructing with true runs Initialize, which fills every field except Art.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Properties;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Steigerung ist eine Steigerung des Beitrag oder der Leistung mit Beginndatum.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Steigerung", Namespace = "http://services.evrador.de/bipro/nvg-leben")]
    public class BT_Steigerung : BT_Objekt
    {
        #region Konstruktoren
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Steigerung() : base()


        {

        }


        public BT_Steigerung(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag){Initialize();}
        }


        #endregion



        /// <summary>
        /// (Berechnungsart)
        /// </summary>
        [XmlIgnore]
        private BT_ST_SteigerungArt? m_Art;
        [DataMember()]
        [XmlElement(ElementName = "Art", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public BT_ST_SteigerungArt? Art
        {
          get 
            {
              return m_Art;
            }
          set
            {
              m_Art = value;
            }
        }

        [XmlIgnore]
        private DateTime? m_Beginn_DateTime;
        /// <summary>
        /// XmlIgnore keeps the DateTime itself out of the XML; only its string form Beginn is
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public DateTime? Beginn_DateTime
        {
          get 
            {

              return m_Beginn_DateTime;
            }
          set
            {
              m_Beginn_DateTime = value;
            }
        }
        [DataMember()]
        [XmlElement(ElementName = "Beginn", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = false)]
        public string Beginn
        {
          // For 1 January 2000 at midnight this getter yields "2000-01-01T00:00"; seconds and
          // offset are dropped, so a round trip loses any seconds.
          get 
            {
                if (m_Beginn_DateTime != null)
                {
                    DateTime a = m_Beginn_DateTime.Value;
                    String ret = m_Beginn_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
                    return ret;
                }
                else
                {
                    // Because IsNullable is false, a null here means the Beginn element is left
                    // out of the XML instead of being written as nil.
                    return null;
                }
            }
          set
            {
              // A null value returns without touching the field, so a date that is already set
              // cannot be cleared through this setter; Beginn_DateTime can clear it.
              if (  value != null )
              {
                  BT_Exception validationException;
                  // The format check runs first and its exception is thrown as is; only strings
                  // that pass it reach the parse.
                  if (! BT_ST_DatumZeit.IsValid(value, out validationException))
                      throw validationException;
                  DateTime newVal = new DateTime();
                  // This overload parses with the current thread culture, unlike Beginn_Datum,
                  // which fixes de-DE.
                  if (DateTime.TryParse(value, out newVal))
                      m_Beginn_DateTime = newVal;
                  else
                  {
                      throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
                  }
              }
            }
        }
        [XmlIgnore]
        public String Beginn_Datum
        {
            get
            {
                if (m_Beginn_DateTime != null)
                {
                    DateTime a = m_Beginn_DateTime.Value;
                    // For example, 1 January 2000 at midnight becomes "01.01.2000T00:00".
                    String ret = m_Beginn_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
                    return ret;
                }
                else
                {
                    return null;
                }
            }
            set
            {                
                // The pattern is not anchored and its dots match any character, so it only
                // requires a date-like substring; input without one, or null, is ignored silently
                // and does not throw.
                Regex regDate = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if ((value != null) && regDate.IsMatch(value))
                {
                    // TryParse overwrites newVal, so its initial value never reaches the field.
                    DateTime newVal = new DateTime();
                    // TryParse uses a day-first culture, so "dd.MM.yyyy" parses independently of
                    // the thread culture; a failure throws BT_Exception.
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out newVal))
                        m_Beginn_DateTime = newVal;
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
                    }
                }
            }
        }

        /// <summary>
        /// (z.B. 3 Jahre)
        /// </summary>
        [XmlIgnore]
        private int? m_Anzahl;
        /// <summary>
        /// There is no range check, so zero or negative counts are stored unchanged.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Anzahl", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public int? Anzahl
        {
          get 
            {
              return m_Anzahl;
            }
          set
            {
              m_Anzahl = value;
            }
        }

        /// <summary>
        /// (z.B. 10% oder 10 EUR pro Monat)
        /// </summary>
        [XmlIgnore]
        private decimal? m_Wert;
        [DataMember()]
        [XmlElement(ElementName = "Wert", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public decimal? Wert
        {
          get 
            {
              return m_Wert;
            }
          set
            {
              m_Wert = value;
            }
        }

        [XmlIgnore]
        private bool? m_BisAltersleistungsbeginn;
        [DataMember()]
        [XmlElement(ElementName = "BisAltersleistungsbeginn", Namespace = "http://services.evrador.de/bipro/nvg-leben", IsNullable = true)]
        public bool? BisAltersleistungsbeginn
        {
          get 
            {
              return m_BisAltersleistungsbeginn;
            }
          set
            {
              m_BisAltersleistungsbeginn = value;
            }
        }



        #region Methoden

        /// <summary>
        /// Initialisierungsmethode. 
        /// </summary>
        public override void Initialize()
        {

            // The date is set only through Beginn_DateTime, which bypasses both string parsers;
            // Art is not set and stays null.
            this.Beginn_DateTime = new DateTime(2000,1,1);

            this.Anzahl = 1;

            this.Wert = 1.99M;

            this.BisAltersleistungsbeginn = false;

        }

        #endregion

    }
}
