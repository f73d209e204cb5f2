/*
 * Holds one record of form data as properties that a bound view can watch: prefixed string groups
 * followed by a long run of boolean switches that all start as true. A view learns of edits
 * through PropertyChanged, which firePropery raises for the properties that notify. Several name
 * setters cap the text length and then announce the shortened value so the view redraws it.
 * ToString turns the whole object into XML with XmlSerializer, and loadbydata turns such XML back
 * into an instance; both return null instead of throwing when the conversion fails.
 * Deserialization starts from a fresh instance, so field initializers supply the value for any
 * element the XML lacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.IO;
using System.Linq;


namespace SYRIVO.Net.XAP.Controls
{
    /// <summary>
    /// The public read/write properties define the XML shape. XmlSerializer writes each of them and
    /// skips the get-only IsValid and A2_03_Name3_Enable, as well as the private dictionary and
    /// getIt.
    /// </summary>
    public class BenutzerverwaltungData : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store used only by getIt, keyed by the property name that getIt derives from the
        /// call stack. It starts empty, and because it is private it takes no part in the XML.
        /// </summary>
        Dictionary<string, string> _dt = new Dictionary<string, string>();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for pName only when a handler is attached. During deserialization
        /// the instance is new and has no subscribers, so calls made from setters then do nothing.
        /// </summary>
        private void firePropery(string pName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(pName));
            }
        }
        /// <summary>
        /// Stores values under the name of the public property that called it, so a property body
        /// can read and write through getIt without a field of its own. The name comes from walking
        /// the current stack trace to the first frame whose method is public and dropping its first
        /// four characters: a call from the accessor get_Xyz or set_Xyz yields Xyz. getIt's own
        /// accessors are private, so the walk passes over them.
        /// </summary>
        private string getIt
        {
            get   {string name = new StackTrace().GetFrames().Select(x => x.GetMethod()).First(x => x.IsPublic == true).Name.Substring(4);
                // Reading a name that was never written first inserts it with null, so the getter
                // returns null and the key exists afterwards.
                if (!_dt.ContainsKey(name))
                {
                    _dt[name] = null;
                }
                return _dt[name];
            }
            set
            {
                // This uses the same name lookup as the getter, so a value written through one
                // accessor is found again by the other.
                string name = new StackTrace().GetFrames().Select(x => x.GetMethod()).First(x => x.IsPublic == true).Name.Substring(4);
                // old stays null when the key is absent, so a first write of a non-null value
                // counts as a change.
                string old = null;
                if (_dt.ContainsKey(name))
                {
                    old = _dt[name];
                }
                _dt[name] = value;

                if (PropertyChanged != null)
                {
                    // The value is already stored at this point, and the event follows only on a
                    // real change, compared without dereferencing null. Null to "a" raises. "a" to
                    // null raises because "a".Equals(null) is false. "a" to "a" and null to null
                    // stay silent.
                    if (old == null && value != null || old != null && !old.Equals(value))
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(name));

                    }
                }
            }
        }
        /// <summary>
        /// Serializes with GetType() rather than the declared type, so a derived instance is
        /// written with its own properties; the XML text is then read out of the StringWriter's
        /// buffer. Any exception is swallowed and null is returned, so callers must test for null
        /// rather than catch. Anything that formats this object as a string receives this full XML.
        /// </summary>
        public override string ToString()
        {
            try
            {


                XmlSerializer ser = new XmlSerializer(GetType());
                StringWriter sb = new StringWriter();
                ser.Serialize(sb, this);
                return sb.GetStringBuilder().ToString();

            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// The record counts as valid once A1_01_Bezeichnung holds a non-whitespace character;
        /// null, empty and spaces-only all give false. It is get-only, so it is absent from the
        /// XML, and no change is raised for it when A1_01_Bezeichnung is set.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return !string.IsNullOrWhiteSpace(A1_01_Bezeichnung);
            }
        }

        /// <summary>
        /// Reverses ToString by feeding xml to an XmlSerializer for this exact type. It returns
        /// null when the text is malformed or its root element does not match, because that
        /// exception is swallowed. The StringReader is built before the try, so a null xml throws
        /// ArgumentNullException to the caller instead of giving null.
        /// </summary>
        public static BenutzerverwaltungData loadbydata(string xml)
        {
            XmlSerializer ser = new XmlSerializer(typeof(BenutzerverwaltungData));
            StringReader sb = new StringReader(xml);
            try
            {
                // The serializer builds a new instance through the parameterless constructor and
                // then calls the setter for each element found. Length caps in the setters
                // therefore apply to loaded text, and missing elements keep their field
                // initializers, such as true for every m switch.
                return ser.Deserialize(sb) as BenutzerverwaltungData;
            }
            catch { }
            return null;
        }


        //Administration
        private string _A1_01_Bezeichnung = "";
        /// <summary>
        /// This property raises no PropertyChanged, and its value decides IsValid. It starts empty,
        /// so a new record is invalid until this is set.
        /// </summary>
        public string A1_01_Bezeichnung
        {
            get { return _A1_01_Bezeichnung; }
            set { _A1_01_Bezeichnung = value; }
        }

        private string _A2_01_Name1 = "";
        /// <summary>
        /// Text limited to 60 characters: the setter keeps only the first 60, so a 75-character
        /// input is stored as characters 0 to 59, and the getter applies the same cut again. A null
        /// value throws when its Length is read, since the setter has no null check.
        /// </summary>
        public string A2_01_Name1
        {
            get
            {
                if (_A2_01_Name1.Length <= 60) return _A2_01_Name1;
                return _A2_01_Name1.Substring(0, 60);
            }
            set
            {
                // PropertyChanged for A2_01_Name1 is raised only in the shortening branch, after
                // the cut, so a bound control replaces the longer text the user typed with the
                // stored 60 characters. Assignments within the limit raise nothing for this
                // property.
                if (value.Length > 60)
                {
                    _A2_01_Name1 = value.Substring(0, 60);
                    firePropery("A2_01_Name1");
                }
                else
                {
                    _A2_01_Name1 = value;
                }
                // Raised on every assignment, shortened or not, so views bound to
                // A2_03_Name3_Enable re-read it each time A2_01_Name1 is set.
                firePropery("A2_03_Name3_Enable");
            }
        }
        /// <summary>
        /// Constant true and get-only, so it is never serialized. Re-reading it after the event
        /// from A2_01_Name1 always yields the same value.
        /// </summary>
        public bool A2_03_Name3_Enable
        {
            get { return true; }
        }

        private string _A2_02_Name2 = "";
        /// <summary>
        /// Follows the A2_01_Name1 pattern with a limit of 30: a 45-character value becomes its
        /// first 30 characters, and only then is a change raised for A2_02_Name2. Null input throws
        /// on Length.
        /// </summary>
        public string A2_02_Name2
        {
            get
            {
                if (_A2_02_Name2.Length <= 30) return _A2_02_Name2;
                return _A2_02_Name2.Substring(0, 30);
            }
            set
            {
                if (value.Length > 30)
                {
                    _A2_02_Name2 = value.Substring(0, 30);
                    firePropery("A2_02_Name2");
                }
                else
                {
                    _A2_02_Name2 = value;
                }
            }
        }

        private string _A2_03_Name3 = "";
        /// <summary>
        /// Capped at 30 like A2_02_Name2. Unlike A2_01_Name1, its setter raises no event for any
        /// other property.
        /// </summary>
        public string A2_03_Name3
        {
            get
            {
                if (_A2_03_Name3.Length <= 30) return _A2_03_Name3;
                return _A2_03_Name3.Substring(0, 30);
            }
            set
            {
                if (value.Length > 30)
                {
                    _A2_03_Name3 = value.Substring(0, 30);
                    firePropery("A2_03_Name3");
                }
                else
                {
                    _A2_03_Name3 = value;
                }
            }
        }

        /// <summary>
        /// Initialized to empty so the getter's Length check cannot fail on a new instance;
        /// assigning null still throws in the setter.
        /// </summary>
        private string _A2_03_Ansprechpartner = "";

        /// <summary>
        /// Limit of 30, with the same rule of notifying only when the value had to be shortened.
        /// </summary>
        public string A2_03_Ansprechpartner
        {
            get
            {
                if (_A2_03_Ansprechpartner.Length <= 30) return _A2_03_Ansprechpartner;
                return _A2_03_Ansprechpartner.Substring(0, 30);
            }
            set
            {
                if (value.Length > 30)
                {
                    _A2_03_Ansprechpartner = value.Substring(0, 30);
                    firePropery("A2_03_Ansprechpartner");
                }
                else
                {
                    _A2_03_Ansprechpartner = value;
                }
            }
        }

        /// <summary>
        /// From here to A2_10_Mail the fields start as null rather than empty, and their properties
        /// neither limit length nor notify. XmlSerializer leaves out a null string property when
        /// writing, so after a round trip such a value is null again, and readers must allow for
        /// null.
        /// </summary>
        private string _A2_03_Strasse;

        public string A2_03_Strasse
        {
            get { return _A2_03_Strasse; }
            set { _A2_03_Strasse = value; }
        }
        private string _A2_04_Hausnummer;

        public string A2_04_Hausnummer
        {
            get { return _A2_04_Hausnummer; }
            set { _A2_04_Hausnummer = value; }
        }
        private string _A2_05_PLZ;

        /// <summary>
        /// Held as text, so leading zeros and whatever format was entered are kept exactly as
        /// given.
        /// </summary>
        public string A2_05_PLZ
        {
            get { return _A2_05_PLZ; }
            set { _A2_05_PLZ = value; }
        }
        private string _A2_06_Ort;

        public string A2_06_Ort
        {
            get { return _A2_06_Ort; }
            set { _A2_06_Ort = value; }
            
        }
        private string _A2_07_Tel1;

        /// <summary>
        /// A2_07_Tel1 and A2_07_TelT1 share the number 07 but are separate values; setting one
        /// never touches the other.
        /// </summary>
        public string A2_07_Tel1
        {
            get { return _A2_07_Tel1; }
            set { _A2_07_Tel1 = value; }
        }
        private string _A2_07_TelT1;

        public string A2_07_TelT1
        {
            get { return _A2_07_TelT1; }
            set { _A2_07_TelT1 = value; }
        }
        private string _A2_08_Tel2;

        public string A2_08_Tel2
        {
            get { return _A2_08_Tel2; }
            set { _A2_08_Tel2 = value; }
        }
        private string _A2_08_TelT2;

        public string A2_08_TelT2
        {
            get { return _A2_08_TelT2; }
            set { _A2_08_TelT2 = value; }
        }
        private string _A2_09_Fax;

        public string A2_09_Fax
        {
            get { return _A2_09_Fax; }
            set { _A2_09_Fax = value; }
        }
        private string _A2_10_Mail;

        public string A2_10_Mail
        {
            get { return _A2_10_Mail; }
            set { _A2_10_Mail = value; }
        }






        



        /// <summary>
        /// Notifying setter. C# string inequality compares contents, so assigning an equal string
        /// raises nothing; only a different value is stored and announced. There is no length limit
        /// or null check, so null is stored like any other value.
        /// </summary>
        private string _A3_01_Vermittlernr = "";
        public string A3_01_Vermittlernr
        {
            get { return _A3_01_Vermittlernr; }
            set
            {
                if (_A3_01_Vermittlernr != value)
                {
                    _A3_01_Vermittlernr = value;
                    firePropery("A3_01_Vermittlernr");
                }
            }
        }

        private string _A3_02_Inkasso = "";
        /// <summary>
        /// Same store-and-notify-only-on-change rule as A3_01_Vermittlernr.
        /// </summary>
        public string A3_02_Inkasso
        {
            get { return _A3_02_Inkasso; }
            set
            {
                if (_A3_02_Inkasso != value)
                {
                    _A3_02_Inkasso = value;
                    firePropery("A3_02_Inkasso");
                }
            }
        }
        private string _A3_03_Betreuung = "";
        /// <summary>
        /// Same change-only notification as A3_01_Vermittlernr; it starts empty, so the first
        /// non-empty assignment raises.
        /// </summary>
        public string A3_03_Betreuung
        {
            get { return _A3_03_Betreuung; }
            set
            {
                if (_A3_03_Betreuung != value)
                {
                    _A3_03_Betreuung = value;
                    firePropery("A3_03_Betreuung");
                }
            }
        }
        /// <summary>
        /// A3_04_Auswerter, A3_05_MitBurNr and A3_12_VermittlerStatus start as null and raise no
        /// change events, unlike the first three A3 properties.
        /// </summary>
        private string _A3_04_Auswerter;
        public string A3_04_Auswerter
        {
            get { return _A3_04_Auswerter; }
            set { _A3_04_Auswerter = value; }
        }

        private string _A3_05_MitBurNr;
        public string A3_05_MitBurNr
        {
            get { return _A3_05_MitBurNr; }
            set { _A3_05_MitBurNr = value; }
        }

        /// <summary>
        /// Starts empty and never notifies, so a view bound to it does not see later assignments
        /// made in code until it reads the property again.
        /// </summary>
        private string _A3_06_Kennung = "";
        public string A3_06_Kennung
        {
            get { return _A3_06_Kennung; }
            set { _A3_06_Kennung = value; }
        }

        private string _A3_12_VermittlerStatus;

        public string A3_12_VermittlerStatus
        {
            get { return _A3_12_VermittlerStatus; }
            set { _A3_12_VermittlerStatus = value; }
        }

        
        /// <summary>
        /// The A4 properties are plain strings that start as null and do not notify. Each is stored
        /// exactly as given, and null values are omitted from the XML.
        /// </summary>
        private string _A4_01_0;
        public string A4_01_0
        {
            get {  return _A4_01_0; }
            set { _A4_01_0 = value; }
        }
        private string _A4_02_2;

        public string A4_02_2
        {
            get { return _A4_02_2; }
            set { _A4_02_2 = value; }
        }
        private string _A4_03_3;

        public string A4_03_3
        {
            get { return _A4_03_3; }
            set { _A4_03_3 = value; }
        }
        private string _A4_04_4;
        public string A4_04_4
        {
            get { return _A4_04_4; }
            set { _A4_04_4 = value; }
        }
        private string _A4_05_5;

        public string A4_05_5
        {
            get { return _A4_05_5; }
            set { _A4_05_5 = value; }
        }
        private string _A4_06_6;
        public string A4_06_6
        {
            get { return _A4_06_6; }
            set { _A4_06_6 = value; }
        }
        private string _A4_07_8_BD;
        public string A4_07_8_BD
        {
            get { return _A4_07_8_BD; }
            set { _A4_07_8_BD = value; }
        }
        private string _A4_08_9_VD;
        public string A4_08_9_VD
        {
            get { return _A4_08_9_VD; }
            set { _A4_08_9_VD = value; }
        }
        /// <summary>
        /// Starts empty and never notifies. Of the three A5 properties, only A5_02_FileName raises
        /// change events.
        /// </summary>
        private string _A5_01_FileType = "";

        public string A5_01_FileType
        {
            get { return _A5_01_FileType; }
            set { _A5_01_FileType = value; }
        }

        private string _A5_02_FileName = "";

        /// <summary>
        /// Raises PropertyChanged only when the new name differs from the stored one, so assigning
        /// the same name again does not re-trigger bound handlers.
        /// </summary>
        public string A5_02_FileName
        {
            get { return _A5_02_FileName; }
            set
            {
                if (_A5_02_FileName != value)
                {
                    _A5_02_FileName = value;
                    firePropery("A5_02_FileName");
                }
            }
        }
        private string _A5_03_FileRef = "";

        /// <summary>
        /// Plain string starting empty; nothing here relates it to A5_02_FileName or checks the two
        /// against each other.
        /// </summary>
        public string A5_03_FileRef
        {
            get { return _A5_03_FileRef; }
            set { _A5_03_FileRef = value; }
        }

        //Koop
        private string _Koop_01_Name = "";
        /// <summary>
        /// The Koop_01 and Koop_02 properties form two parallel sets of the same five fields. All
        /// start empty rather than null, so XmlSerializer writes them as empty elements instead of
        /// leaving them out, and none raises change events.
        /// </summary>
        public string Koop_01_Name
        {
            get { return _Koop_01_Name; }
            set { _Koop_01_Name = value; }
        }
        private string _Koop_01_Strasse = "";
        public string Koop_01_Strasse
        {
            get { return _Koop_01_Strasse; }
            set { _Koop_01_Strasse = value; }
        }
        private string _Koop_01_Hausnummer = "";
        public string Koop_01_Hausnummer
        {
            get { return _Koop_01_Hausnummer; }
            set { _Koop_01_Hausnummer = value; }
        }
        private string _Koop_01_PLZ = "";
        /// <summary>
        /// Kept as text, so its format is not checked and any leading zero survives the round trip
        /// through XML.
        /// </summary>
        public string Koop_01_PLZ
        {
            get { return _Koop_01_PLZ; }
            set { _Koop_01_PLZ = value; }
        }
        private string _Koop_01_Ort = "";
        public string Koop_01_Ort
        {
            get { return _Koop_01_Ort; }
            set { _Koop_01_Ort = value; }
        }

        private string _Koop_02_Name = "";
        /// <summary>
        /// Nothing here keeps Koop_02 in step with Koop_01; each field of each set is read and
        /// written on its own.
        /// </summary>
        public string Koop_02_Name
        {
            get { return _Koop_02_Name; }
            set { _Koop_02_Name = value; }
        }
        private string _Koop_02_Strasse = "";
        public string Koop_02_Strasse
        {
            get { return _Koop_02_Strasse; }
            set { _Koop_02_Strasse = value; }
        }
        private string _Koop_02_Hausnummer = "";
        public string Koop_02_Hausnummer
        {
            get { return _Koop_02_Hausnummer; }
            set { _Koop_02_Hausnummer = value; }
        }
        private string _Koop_02_PLZ = "";
        public string Koop_02_PLZ
        {
            get { return _Koop_02_PLZ; }
            set { _Koop_02_PLZ = value; }
        }
        private string _Koop_02_Ort = "";
        public string Koop_02_Ort
        {
            get { return _Koop_02_Ort; }
            set { _Koop_02_Ort = value; }
        }

        private string _G00_NameDirektion = "";
        /// <summary>
        /// G00 to G08 come in threes of name, GpNummer and Provision for Direktion, OrgaLeiter and
        /// Kfm. All are plain strings starting empty.
        /// </summary>
        public string G00_NameDirektion
        {
            get { return _G00_NameDirektion; }
            set { _G00_NameDirektion = value; }
        }

        private string _G01_GpNummerDirektion = "";
        public string G01_GpNummerDirektion
        {
            get { return _G01_GpNummerDirektion; }
            set { _G01_GpNummerDirektion = value; }
        }

        private string _G02_ProvisionDirektion = "";
        /// <summary>
        /// The Provision values are text, so no number format or range is enforced; an empty string
        /// is a valid stored value.
        /// </summary>
        public string G02_ProvisionDirektion
        {
            get { return _G02_ProvisionDirektion; }
            set { _G02_ProvisionDirektion = value; }
        }


        private string _G03_NameOrgaLeiter = "";
        /// <summary>
        /// Second triple, laid out like the Direktion one and independent of it.
        /// </summary>
        public string G03_NameOrgaLeiter
        {
            get { return _G03_NameOrgaLeiter; }
            set { _G03_NameOrgaLeiter = value; }
        }
        private string _G04_GpNummerOrgaLeiter = "";
        public string G04_GpNummerOrgaLeiter
        {
            get { return _G04_GpNummerOrgaLeiter; }
            set { _G04_GpNummerOrgaLeiter = value; }
        }
        private string _G05_ProvisionOrgaLeiter = "";
        public string G05_ProvisionOrgaLeiter
        {
            get { return _G05_ProvisionOrgaLeiter; }
            set { _G05_ProvisionOrgaLeiter = value; }
        }



        private string _G06_NameKfm = "";
        /// <summary>
        /// Third triple. G08_ProvisionKfm, like the other Provision fields, accepts any text.
        /// </summary>
        public string G06_NameKfm
        {
            get { return _G06_NameKfm; }
            set { _G06_NameKfm = value; }
        }
        private string _G07_GpNummerKfm = "";
        public string G07_GpNummerKfm
        {
            get { return _G07_GpNummerKfm; }
            set { _G07_GpNummerKfm = value; }
        }
        private string _G08_ProvisionKfm = "";

        public string G08_ProvisionKfm
        {
            get { return _G08_ProvisionKfm; }
            set { _G08_ProvisionKfm = value; }
        }


        private string _Antragsbegleitschein_02_NameDirektion = "";
        /// <summary>
        /// A further triple for Direktion, Orgaleiter and Finanzkfm under the
        /// Antragsbegleitschein_02 prefix. These are separate fields from G00 to G08, and no code
        /// here copies values between the two groups.
        /// </summary>
        public string Antragsbegleitschein_02_NameDirektion
        {
            get { return _Antragsbegleitschein_02_NameDirektion; }
            set { _Antragsbegleitschein_02_NameDirektion = value; }
        }
        private string _Antragsbegleitschein_02_GpNrDirektion = "";
        public string Antragsbegleitschein_02_GpNrDirektion
        {
            get { return _Antragsbegleitschein_02_GpNrDirektion; }
            set { _Antragsbegleitschein_02_GpNrDirektion = value; }
        }
        private string _Antragsbegleitschein_02_ProvisionDirektion = "";
        public string Antragsbegleitschein_02_ProvisionDirektion
        {
            get { return _Antragsbegleitschein_02_ProvisionDirektion; }
            set { _Antragsbegleitschein_02_ProvisionDirektion = value; }
        }
        private string _Antragsbegleitschein_02_NameOrgaleiter = "";
        /// <summary>
        /// Orgaleiter triple of the Antragsbegleitschein_02 group: plain, non-notifying strings
        /// starting empty.
        /// </summary>
        public string Antragsbegleitschein_02_NameOrgaleiter
        {
            get { return _Antragsbegleitschein_02_NameOrgaleiter; }
            set { _Antragsbegleitschein_02_NameOrgaleiter = value; }
        }
        private string _Antragsbegleitschein_02_GpNrOrgaleiter = "";
        public string Antragsbegleitschein_02_GpNrOrgaleiter
        {
            get { return _Antragsbegleitschein_02_GpNrOrgaleiter; }
            set { _Antragsbegleitschein_02_GpNrOrgaleiter = value; }
        }
        private string _Antragsbegleitschein_02_ProvisionOrgaleiter = "";
        public string Antragsbegleitschein_02_ProvisionOrgaleiter
        {
            get { return _Antragsbegleitschein_02_ProvisionOrgaleiter; }
            set { _Antragsbegleitschein_02_ProvisionOrgaleiter = value; }
        }
        private string _Antragsbegleitschein_02_NameFinanzkfm = "";
        /// <summary>
        /// Finanzkfm triple closing the Antragsbegleitschein_02 group. As text, its Provision value
        /// is never validated here.
        /// </summary>
        public string Antragsbegleitschein_02_NameFinanzkfm
        {
            get { return _Antragsbegleitschein_02_NameFinanzkfm; }
            set { _Antragsbegleitschein_02_NameFinanzkfm = value; }
        }
        private string _Antragsbegleitschein_02_GpNrFinanzkfm = "";
        public string Antragsbegleitschein_02_GpNrFinanzkfm
        {
            get { return _Antragsbegleitschein_02_GpNrFinanzkfm; }
            set { _Antragsbegleitschein_02_GpNrFinanzkfm = value; }
        }
        private string _Antragsbegleitschein_02_ProvisionFinanzkfm = "";
        public string Antragsbegleitschein_02_ProvisionFinanzkfm
        {
            get { return _Antragsbegleitschein_02_ProvisionFinanzkfm; }
            set { _Antragsbegleitschein_02_ProvisionFinanzkfm = value; }
        }
        




        /// <summary>
        /// First of the boolean switches that run through mFastViewer. Each starts true, so a new
        /// record, or one loaded from XML lacking that element, has the switch on. Each setter
        /// stores and raises PropertyChanged only when the value actually flips.
        /// </summary>
        private bool _mDOKnet = true;
        public bool mDOKnet
        {
            get { return _mDOKnet; }
            set
            {
                if (_mDOKnet != value)
                {
                    _mDOKnet = value;
                    firePropery("mDOKnet");
                }
            }
        }

        private bool _mNews = true;
        /// <summary>
        /// Same true default and flip-only notification as mDOKnet; setting it to its current value
        /// raises nothing.
        /// </summary>
        public bool mNews
        {
            get { return _mNews; }
            set
            {
                if (_mNews != value)
                {
                    _mNews = value;
                    firePropery("mNews");
                }
            }
        }

        private bool _mVideos = true;
        public bool mVideos
        {
            get { return _mVideos; }
            set
            {
                if (_mVideos != value)
                {
                    _mVideos = value;
                    firePropery("mVideos");
                }
            }
        }

        private bool _mSupport = true;
        public bool mSupport
        {
            get { return _mSupport; }
            set
            {
                if (_mSupport != value)
                {
                    _mSupport = value;
                    firePropery("mSupport");
                }
            }
        }

        private bool _mPhone = true;
        /// <summary>
        /// Like every switch in this run, it is written to the XML as true or false and read back
        /// through this setter.
        /// </summary>
        public bool mPhone
        {
            get { return _mPhone; }
            set
            {
                if (_mPhone != value)
                {
                    _mPhone = value;
                    firePropery("mPhone");
                }
            }
        }
        /// <summary>
        /// LeBjalveNex (exkl. bu)
        /// </summary>
        private bool _mVorsorge = true;
        /// <summary>
        /// Module switch for LeBjalveNex, excluding BU, which has its own switch, mBU.
        /// </summary>
        public bool mVorsorge
        {
            get { return _mVorsorge; }
            set
            {
                if (_mVorsorge != value)
                {
                    _mVorsorge = value;
                    firePropery("mVorsorge");
                }
            }
        }
        private bool _mKomAKraft = true;
        /// <summary>
        /// Independent of mKomAVorsorge below; no setter in this class changes a second switch.
        /// </summary>
        public bool mKomAKraft
        {
            get { return _mKomAKraft; }
            set
            {
                if (_mKomAKraft != value)
                {
                    _mKomAKraft = value;
                    firePropery("mKomAKraft");
                }
            }
        }

        private bool _mKomAVorsorge = true;
        public bool mKomAVorsorge
        {
            get { return _mKomAVorsorge; }
            set
            {
                if (_mKomAVorsorge != value)
                {
                    _mKomAVorsorge = value;
                    firePropery("mKomAVorsorge");
                }
            }
        }

        private bool _mPflegeKompass = true;
        public bool mPflegeKompass
        {
            get { return _mPflegeKompass; }
            set
            {
                if (_mPflegeKompass != value)
                {
                    _mPflegeKompass = value;
                    firePropery("mPflegeKompass");
                }
            }
        }

        private bool _mAbgelt = true;
        /// <summary>
        /// Setting false when it is already false raises nothing, so handlers see one event per
        /// real change.
        /// </summary>
        public bool mAbgelt
        {
            get { return _mAbgelt; }
            set
            {
                if (_mAbgelt != value)
                {
                    _mAbgelt = value;
                    firePropery("mAbgelt");
                }
            }
        }

        private bool _mLebensplaner = true;
        public bool mLebensplaner
        {
            get { return _mLebensplaner; }
            set
            {
                if (_mLebensplaner != value)
                {
                    _mLebensplaner = value;
                    firePropery("mLebensplaner");
                }
            }
        }

        private bool _mWieAltWerdenSie = true;
        public bool mWieAltWerdenSie
        {
            get { return _mWieAltWerdenSie; }
            set
            {
                if (_mWieAltWerdenSie != value)
                {
                    _mWieAltWerdenSie = value;
                    firePropery("mWieAltWerdenSie");
                }
            }
        }

        private bool _mProduktsuche = true;
        /// <summary>
        /// Defaults to true like the rest, so clearing it is the only way to turn it off.
        /// </summary>
        public bool mProduktsuche
        {
            get { return _mProduktsuche; }
            set
            {
                if (_mProduktsuche != value)
                {
                    _mProduktsuche = value;
                    firePropery("mProduktsuche");
                }
            }
        }

        private bool _mBU = true;
        /// <summary>
        /// LeBeBU
        /// </summary>
        public bool mBU
        {
            get { return _mBU; }
            set
            {
                if (_mBU != value)
                {
                    _mBU = value;
                    firePropery("mBU");
                }
            }
        }

        private bool _mDreadDisease = true;
        /// <summary>
        /// LeDreadDis
        /// </summary>
        public bool mDreadDisease
        {
            get { return _mDreadDisease; }
            set
            {
                if (_mDreadDisease != value)
                {
                    _mDreadDisease = value;
                    firePropery("mDreadDisease");
                }
            }
        }

        private bool _mPrivatRente = true;
        /// <summary>
        /// Flip-only notification, as for the other switches.
        /// </summary>
        public bool mPrivatRente
        {
            get { return _mPrivatRente; }
            set
            {
                if (_mPrivatRente != value)
                {
                    _mPrivatRente = value;
                    firePropery("mPrivatRente");
                }
            }
        }

        private bool _mVorabanfrage = true;
        public bool mVorabanfrage
        {
            get { return _mVorabanfrage; }
            set
            {
                if (_mVorabanfrage != value)
                {
                    _mVorabanfrage = value;
                    firePropery("mVorabanfrage");
                }
            }
        }

        private bool _mZulagenRente = true;
        public bool mZulagenRente
        {
            get { return _mZulagenRente; }
            set
            {
                if (_mZulagenRente != value)
                {
                    _mZulagenRente = value;
                    firePropery("mZulagenRente");
                }
            }
        }

        private bool _mBasisRente = true;
        /// <summary>
        /// No dependency links the rente switches; each keeps its own value.
        /// </summary>
        public bool mBasisRente
        {
            get { return _mBasisRente; }
            set
            {
                if (_mBasisRente != value)
                {
                    _mBasisRente = value;
                    firePropery("mBasisRente");
                }
            }
        }

        private bool _mKinderVorsorge = true;
        /// <summary>
        /// LeKi
        /// </summary>
        public bool mKinderVorsorge
        {
            get { return _mKinderVorsorge; }
            set
            {
                if (_mKinderVorsorge != value)
                {
                    _mKinderVorsorge = value;
                    firePropery("mKinderVorsorge");
                }
            }
        }

        private bool _mRisiko = true;
        public bool mRisiko
        {
            get { return _mRisiko; }
            set
            {
                if (_mRisiko != value)
                {
                    _mRisiko = value;
                    firePropery("mRisiko");
                }
            }
        }

        private bool _mLebenKapital = true;
        /// <summary>
        /// Independent of mKapital further down, though both names mention capital; each has its
        /// own field and event.
        /// </summary>
        public bool mLebenKapital
        {
            get { return _mLebenKapital; }
            set
            {
                if (_mLebenKapital != value)
                {
                    _mLebenKapital = value;
                    firePropery("mLebenKapital");
                }
            }
        }

        private bool _mPflegeRente = true;
        /// <summary>
        /// LePfleRente
        /// </summary>
        public bool mPflegeRente
        {
            get { return _mPflegeRente; }
            set
            {
                if (_mPflegeRente != value)
                {
                    _mPflegeRente = value;
                    firePropery("mPflegeRente");
                }
            }
        }

        private bool _mBestattung = true;
        public bool mBestattung
        {
            get { return _mBestattung; }
            set
            {
                if (_mBestattung != value)
                {
                    _mBestattung = value;
                    firePropery("mBestattung");
                }
            }
        }

        private bool _mKapital = true;
        public bool mKapital
        {
            get { return _mKapital; }
            set
            {
                if (_mKapital != value)
                {
                    _mKapital = value;
                    firePropery("mKapital");
                }
            }
        }

        private bool _mWertkonto = true;
        public bool mWertkonto
        {
            get { return _mWertkonto; }
            set
            {
                if (_mWertkonto != value)
                {
                    _mWertkonto = value;
                    firePropery("mWertkonto");
                }
            }
        }

        private bool _mAktionenLV = true;
        public bool mAktionenLV
        {
            get { return _mAktionenLV; }
            set
            {
                if (_mAktionenLV != value)
                {
                    _mAktionenLV = value;
                    firePropery("mAktionenLV");
                }
            }
        }

        private bool _mSerienangeboteLV = true;
        public bool mSerienangeboteLV
        {
            get { return _mSerienangeboteLV; }
            set
            {
                if (_mSerienangeboteLV != value)
                {
                    _mSerienangeboteLV = value;
                    firePropery("mSerienangeboteLV");
                }
            }
        }

        private bool _mKVVoll = true;
        /// <summary>
        /// mKVVoll and mKVZusatz are separate switches, each with its own field and event name.
        /// </summary>
        public bool mKVVoll
        {
            get { return _mKVVoll; }
            set
            {
                if (_mKVVoll != value)
                {
                    _mKVVoll = value;
                    firePropery("mKVVoll");
                }
            }
        }

        private bool _mKVZusatz = true;
        public bool mKVZusatz
        {
            get { return _mKVZusatz; }
            set
            {
                if (_mKVZusatz != value)
                {
                    _mKVZusatz = value;
                    firePropery("mKVZusatz");
                }
            }
        }

        private bool _mZusatzKompakt = true;
        /// <summary>
        /// KomAVolleVersion
        /// </summary>
        public bool mZusatzKompakt
        {
            get { return _mZusatzKompakt; }
            set
            {
                if (_mZusatzKompakt != value)
                {
                    _mZusatzKompakt = value;
                    firePropery("mZusatzKompakt");
                }
            }
        }

        private bool _mBeihilfe = true;
        public bool mBeihilfe
        {
            get { return _mBeihilfe; }
            set
            {
                if (_mBeihilfe != value)
                {
                    _mBeihilfe = value;
                    firePropery("mBeihilfe");
                }
            }
        }

        private bool _mPflege = true;
        public bool mPflege
        {
            get { return _mPflege; }
            set
            {
                if (_mPflege != value)
                {
                    _mPflege = value;
                    firePropery("mPflege");
                }
            }
        }

        private bool _mAusland = true;
        public bool mAusland
        {
            get { return _mAusland; }
            set
            {
                if (_mAusland != value)
                {
                    _mAusland = value;
                    firePropery("mAusland");
                }
            }
        }

        private bool _mAktionenKV = true;
        public bool mAktionenKV
        {
            get { return _mAktionenKV; }
            set
            {
                if (_mAktionenKV != value)
                {
                    _mAktionenKV = value;
                    firePropery("mAktionenKV");
                }
            }
        }

        private bool _mBausparen = true;
        /// <summary>
        /// Plain flip-only switch; deserialization sets it through this setter before any handler
        /// can be attached.
        /// </summary>
        public bool mBausparen
        {
            get { return _mBausparen; }
            set
            {
                if (_mBausparen != value)
                {
                    _mBausparen = value;
                    firePropery("mBausparen");
                }
            }
        }

        private bool _mBeamtendarlehen = true;
        public bool mBeamtendarlehen
        {
            get { return _mBeamtendarlehen; }
            set
            {
                if (_mBeamtendarlehen != value)
                {
                    _mBeamtendarlehen = value;
                    firePropery("mBeamtendarlehen");
                }
            }
        }
        private bool _mKundendaten = true;
        /// <summary>
        /// mKundendaten and mFirmendaten are independent; clearing one leaves the other true.
        /// </summary>
        public bool mKundendaten
        {
            get { return _mKundendaten; }
            set
            {
                if (_mKundendaten != value)
                {
                    _mKundendaten = value;
                    firePropery("mKundendaten");
                }
            }
        }

        private bool _mFirmendaten = true;
        public bool mFirmendaten
        {
            get { return _mFirmendaten; }
            set
            {
                if (_mFirmendaten != value)
                {
                    _mFirmendaten = value;
                    firePropery("mFirmendaten");
                }
            }
        }

        private bool _mSteuerSV = true;
        public bool mSteuerSV
        {
            get { return _mSteuerSV; }
            set
            {
                if (_mSteuerSV != value)
                {
                    _mSteuerSV = value;
                    firePropery("mSteuerSV");
                }
            }
        }

        private bool _mDirekt = true;
        /// <summary>
        /// Betreuung
        /// </summary>
        public bool mDirekt
        {
            get { return _mDirekt; }
            set
            {
                if (_mDirekt != value)
                {
                    _mDirekt = value;
                    firePropery("mDirekt");
                }
            }
        }


        private bool _mPensionskasse = true;
        /// <summary>
        /// Same default and notification rule; it has no link to mUKasse or the Pensionszusage
        /// switches.
        /// </summary>
        public bool mPensionskasse
        {
            get { return _mPensionskasse; }
            set
            {
                if (_mPensionskasse != value)
                {
                    _mPensionskasse = value;
                    firePropery("mPensionskasse");
                }
            }
        }

        private bool _mUKasse = true;
        public bool mUKasse
        {
            get { return _mUKasse; }
            set
            {
                if (_mUKasse != value)
                {
                    _mUKasse = value;
                    firePropery("mUKasse");
                }
            }
        }

        private bool _mPensionszusage = true;
        /// <summary>
        /// PKFDZusage
        /// </summary>
        public bool mPensionszusage
        {
            get { return _mPensionszusage; }
            set
            {
                if (_mPensionszusage != value)
                {
                    _mPensionszusage = value;
                    firePropery("mPensionszusage");
                }
            }
        }

        private bool _mPensionszusageAus = true;
        /// <summary>
        /// PKFDZusageAus
        /// </summary>
        public bool mPensionszusageAus
        {
            get { return _mPensionszusageAus; }
            set
            {
                if (_mPensionszusageAus != value)
                {
                    _mPensionszusageAus = value;
                    firePropery("mPensionszusageAus");
                }
            }
        }



        private bool _mGruppenangebotBav = true;
        /// <summary>
        /// BAVGruppenangebote
        /// </summary>
        public bool mGruppenangebotBav
        {
            get { return _mGruppenangebotBav; }
            set
            {
                if (_mGruppenangebotBav != value)
                {
                    _mGruppenangebotBav = value;
                    firePropery("mGruppenangebotBav");
                }
            }
        }

        private bool _mAntragsversand = true;
        public bool mAntragsversand
        {
            get { return _mAntragsversand; }
            set
            {
                if (_mAntragsversand != value)
                {
                    _mAntragsversand = value;
                    firePropery("mAntragsversand");
                }
            }
        }

        private bool _mMathRechner = true;


        public bool mMathRechner
        {
            get { return _mMathRechner; }
            set
            {
                if (_mMathRechner != value)
                {
                    _mMathRechner = value;
                    firePropery("mMathRechner");
                }
            }
        }

        private bool _mKundenrechnerAuslandsreise = true;
        /// <summary>
        /// mKundenrechnerAuslandsreise and mKundenrechnerPflege are separate from mAusland and
        /// mPflege; each pair is stored and announced on its own.
        /// </summary>
        public bool mKundenrechnerAuslandsreise
        {
            get { return _mKundenrechnerAuslandsreise; }
            set
            {
                if (_mKundenrechnerAuslandsreise != value)
                {
                    _mKundenrechnerAuslandsreise = value;
                    firePropery("mKundenrechnerAuslandsreise");
                }
            }
        }
        private bool _mKundenrechnerPflege = true;

        public bool mKundenrechnerPflege
        {
            get { return _mKundenrechnerPflege; }
            set
            {
                if (_mKundenrechnerPflege != value)
                {
                    _mKundenrechnerPflege = value;
                    firePropery("mKundenrechnerPflege");
                }
            }
        }

        private bool _mBasisAktionen = true;
        public bool mBasisAktionen
        {
            get { return _mBasisAktionen; }
            set
            {
                if (_mBasisAktionen != value)
                {
                    _mBasisAktionen = value;
                    firePropery("mBasisAktionen");
                }
            }
        }

        private bool _mFastViewer = true;
        /// <summary>
        /// Last switch in the record; it follows the same true default and flip-only
        /// PropertyChanged rule as mDOKnet.
        /// </summary>
        public bool mFastViewer
        {
            get { return _mFastViewer; }
            set
            {
                if (_mFastViewer != value)
                {
                    _mFastViewer = value;
                    firePropery("mFastViewer");
                }
            }
        }
    }
}
