/*
 * Holds a duration as separate year and month counts, plus a day count kept in the base class's
 * extension object instead of a field here. Months are validated on assignment, and
 * GetDauerInMonaten and SetDauerInMonaten convert the pair to and from a month total. The
 * comparison and subtraction operators treat a null operand and any null count as zero, and they
 * compare years before months.
 */
using System;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using global::SYRIVO.Net.Global.Meldung;
using global::SYRIVO.Net.Global.Serialisierung;
using global::SYRIVO.Net.Global;
using global::SYRIVO.Net.DB;
using global::SYRIVO.Net.DM.Schnittstelle;
using global::System.Data;

 

/// <summary>
/// SYRIVO Klasse Dauer
///					Die Componente BT_Dauer enhält alle Datenfelder, welche bei der Tarifierung abhängig
///					zur Versicherung sein können.
/// </summary>

using global::SYRIVO.Net.DM.Bipro.Datentypen;
using global::SYRIVO.Net.DM.Bipro.Allgemein;
using Nvg = SYRIVO.Net.DM.Zendelio;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Dauer", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public class BT_Dauer : BT_Objekt
    {

        

        #region Attribute

        [XmlIgnore]
        private Nullable<int> m_LaufzeitJahre;

        [XmlIgnore]
        private Nullable<int> m_LaufzeitMonate;


        #endregion Attribute



        #region Kontruktoren / Destruktoren 

        public BT_Dauer()
        {
        }

        /// <summary>
        /// Passing true also applies Initialize's default of 1 year and 1 month, while the
        /// parameterless constructor leaves both counts null.
        /// </summary>
        public BT_Dauer(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        #endregion Kontruktoren / Destruktoren

        #region Properties

        [DataMember()]
        [XmlElement(ElementName = "LaufzeitJahre", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public Nullable<int> LaufzeitJahre
        {
            get { return m_LaufzeitJahre; }
            set { m_LaufzeitJahre = value; }

        }


        [DataMember()]
        [XmlElement(ElementName = "LaufzeitMonate", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        [BT_Valid(MinWert = "0", MaxWert = "12")]
        public Nullable<int> LaufzeitMonate
        {
            get { return m_LaufzeitMonate; }
            

            // Validation runs only for a changed, non-null value, so null is always accepted. A
            // rejected value throws the BT_Exception returned by BT_ST_Monate.IsValid and keeps
            // the old value.
            set
            {
                BT_Exception ex;

                if (m_LaufzeitMonate != value
                    && value != null
                    && !BT_ST_Monate.IsValid(value, out ex))   throw ex;

                m_LaufzeitMonate = value;
                
            }
        }

        /// <summary>
        /// Returns the extension as BT_DauerErweiterung and creates one when none exists. An
        /// extension of another type is converted through ErweiterungUmwandeln, and if that gives
        /// null, a BT_Exception naming the actual extension type is thrown. Because this getter
        /// assigns Erweiterung when it is null, even reading LaufzeitTage can add an extension.
        /// </summary>
        [XmlIgnore]
        private Nvg.Tarifierung.BT_DauerErweiterung DauerErweiterung
        {
            get
            {
                if (Erweiterung == null) Erweiterung = new Nvg.Tarifierung.BT_DauerErweiterung();

                Nvg.Tarifierung.BT_DauerErweiterung ergbnv = Erweiterung as Nvg.Tarifierung.BT_DauerErweiterung;

                if (ergbnv == null)
                {
                    ergbnv = ErweiterungUmwandeln<Nvg.Tarifierung.BT_DauerErweiterung>();
                }

                if (ergbnv == null)
                {
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    string text = string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, text));
                }

                return ergbnv;

            }
        }

        /// <summary>
        /// Kept only in the extension, so it is not serialized as an element here, and Equals, the
        /// comparisons and subtraction all ignore it.
        /// </summary>
        [XmlIgnore]
        public Nullable<int> LaufzeitTage
        {
            get { return DauerErweiterung.LaufzeitTage; }
            set { DauerErweiterung.LaufzeitTage = value; }
        }

        #endregion Properties

        #region Methoden

        public override void Initialize()
        {
            LaufzeitJahre = 1;
            LaufzeitMonate = 1;
        }

        /// <summary>
        /// A null source leaves all counts null, and Initialize is not called. Copying LaufzeitTage
        /// goes through the extensions of both objects and creates them if absent.
        /// </summary>
        public BT_Dauer(BT_Dauer _dauer)
        {
            if (_dauer != null)
            {
                LaufzeitJahre = _dauer.LaufzeitJahre;
                LaufzeitMonate = _dauer.LaufzeitMonate;
                LaufzeitTage = _dauer.LaufzeitTage;        // Erweiterung
            } 
        } // ende Methode BT_Dauer()

        
        /// <summary>
        /// 2 years and 3 months give 27, 2 years alone give 24, months alone are returned as they
        /// are, and both null give null.
        /// </summary>
        public Nullable<int> GetDauerInMonaten()
        {
            if (LaufzeitJahre != null && LaufzeitMonate != null)
                return LaufzeitJahre * 12 + LaufzeitMonate;
            else if (LaufzeitJahre != null)
                return LaufzeitJahre * 12;
            else
                return LaufzeitMonate;
        } // ende Methode GetDauerInMonaten()

        /// <summary>
        /// Integer division splits 27 into 2 years and 3 months, and the months pass the validating
        /// setter. Null clears both counts, and the day count is left untouched.
        /// </summary>
        public void SetDauerInMonaten(Nullable<int> _dauerInMonaten)
        {
            if (_dauerInMonaten != null)
            {
                LaufzeitJahre = _dauerInMonaten / 12;
                LaufzeitMonate = _dauerInMonaten % 12;
            }
            else
            {
                LaufzeitJahre = null;
                LaufzeitMonate = null;
            }
            
        } // ende Methode SetDauerInMonaten()
        
        
        /// <summary>
        /// Declared with new, it hides the inherited Equals, so only calls through a BT_Dauer-typed
        /// reference reach it; collections and calls through object or a base type do not. Null
        /// counts compare as 0, so 1 year with null months equals 1 year and 0 months.
        /// </summary>
        public new bool Equals(object _dauer)
        {
            BT_Dauer dauer = _dauer as BT_Dauer;
            return dauer == null ? false : (dauer.LaufzeitJahre ?? 0) == (LaufzeitJahre ?? 0) && (dauer.LaufzeitMonate ?? 0) == (LaufzeitMonate ?? 0);
        }

        /// <summary>
        /// Months decide only when the years are equal, so 1 year 11 months is less than 2 years 0
        /// months. By the same rule, 0 years 12 months also counts as less than 1 year 0 months.
        /// </summary>
        public static bool operator <(BT_Dauer x, BT_Dauer y)
        {
            int xJ = x == null ? 0 : (x.LaufzeitJahre ?? 0);
            int xM = x == null ? 0 : (x.LaufzeitMonate ?? 0);

            int yJ = y == null ? 0 : (y.LaufzeitJahre ?? 0);
            int yM = y == null ? 0 : (y.LaufzeitMonate ?? 0);

            if (xJ < yJ)
            {
                return true;
            }
            else if (xJ == yJ)
            {
                if (xM < yM)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool operator >(BT_Dauer x, BT_Dauer y)
        {
            int xJ = x == null ? 0 : (x.LaufzeitJahre ?? 0);
            int xM = x == null ? 0 : (x.LaufzeitMonate ?? 0);

            int yJ = y == null ? 0 : (y.LaufzeitJahre ?? 0);
            int yM = y == null ? 0 : (y.LaufzeitMonate ?? 0);

            if (xJ > yJ)
            {
                return true;
            }
            else if (xJ == yJ)
            {
                if (xM > yM)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The month test is non-strict, so two null operands compare as equal and null &gt;= null
        /// is true.
        /// </summary>
        public static bool operator >=(BT_Dauer x, BT_Dauer y)
        {
            int xJ = x == null ? 0 : (x.LaufzeitJahre ?? 0);
            int xM = x == null ? 0 : (x.LaufzeitMonate ?? 0);

            int yJ = y == null ? 0 : (y.LaufzeitJahre ?? 0);
            int yM = y == null ? 0 : (y.LaufzeitMonate ?? 0);

            if (xJ > yJ)
            {
                return true;
            }
            else if (xJ == yJ)
            {
                if (xM >= yM)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool operator <=(BT_Dauer x, BT_Dauer y)
        {
            int xJ = x == null ? 0 : (x.LaufzeitJahre ?? 0);
            int xM = x == null ? 0 : (x.LaufzeitMonate ?? 0);

            int yJ = y == null ? 0 : (y.LaufzeitJahre ?? 0);
            int yM = y == null ? 0 : (y.LaufzeitMonate ?? 0);

            if (xJ < yJ)
            {
                return true;
            }
            else if (xJ == yJ)
            {
                if (xM <= yM)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Subtracts months with a borrow. For 2 years 1 month minus 0 years 3 months, the months
        /// give -2, which becomes 10 with one year borrowed, for a result of 1 year 10 months. A
        /// longer y yields a negative year count, and the result's months pass the validating
        /// setter.
        /// </summary>
        public static BT_Dauer operator -(BT_Dauer x, BT_Dauer y)
        {
            int xJ = x == null ? 0 : (x.LaufzeitJahre ?? 0);
            int xM = x == null ? 0 : (x.LaufzeitMonate ?? 0);

            int yJ = y == null ? 0 : (y.LaufzeitJahre ?? 0);
            int yM = y == null ? 0 : (y.LaufzeitMonate ?? 0);
            int d = 0;
            int monat = xM - yM;
            if (monat < 0)
            {
                monat = (monat + 12) % 12;
                d = 1;
            }
            int jahr = xJ - yJ - d;

            return new BT_Dauer { LaufzeitJahre = jahr, LaufzeitMonate = monat };
        }



        #endregion Methoden

    } // ende Klasse BT_Dauer {...

    

} // ende Namespace ... Bipro.Tarifierung
