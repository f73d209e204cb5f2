/*
 * Base for host record classes that write property values into a fixed-length EBCDIC byte buffer.
 * Each field is located by a BT_ValidAttribute: MinWert and MaxWert are its first and last 1-based
 * positions, and MaxLaenge and MaxNachkommastellen give digits and decimals for numbers. Strings
 * are encoded as Windows-1252, converted to EBCDIC and copied. Doubles go through
 * double_to_ebcdic_fixed and are copied unchanged. Arrays are written element by element, with
 * every position shifted by the element width. A value shorter than its field leaves the remaining
 * bytes as they were, and a longer one is cut at the field end.
 */
using System;
using System.Linq;
using System.Text;
using SYRIVO.Net.Global.Serialisierung;
using System.Collections.Generic;
using System.Reflection;
using SYRIVO.Net.BL.Basis;

namespace BT_LebenToHost
{
    /// <summary>
    /// Implementierung der Basisklasse für alle Hostdaten.
    /// </summary>
    public class BT_LebenHostdatenBasis : BT_HostdatenBasis
    {
        /// <summary>
        /// Set only by the sized constructor. The parameterless one leaves it 0 and m_daten null.
        /// </summary>
        protected int m_laenge;
        protected byte[] m_daten;
        protected string m_segmentart;
        /// <summary>
        /// Liefert das Hostdaten-Array.
        /// Set nur über die Kalkulation!
        /// </summary>
        public byte[] Daten { get { return m_daten; } }
        /// <summary>
        /// Ermittelt die Länge der Hostdaten.
        /// </summary>
        public int Laenge { get { return m_laenge; } }

        [BT_ValidAttribute(MinWert = "1", MaxWert = "4")]
        public string Segmentart { get { return m_segmentart; } }

        /// <summary>
        /// This only resets property values. No buffer exists yet, so a derived class has to supply
        /// m_daten before any Schreibe call.
        /// </summary>
        public BT_LebenHostdatenBasis()
        {
            Initialisierung();
        }

        private void Initialisierung()
        {
            InitialisierungObjekt(this);
        }

        /// <summary>
        /// Gives every writable string property that has an attribute a run of spaces as wide as
        /// its field, e.g. 12 for positions 337 to 348, and every writable double the value 0.
        /// Read-only properties such as Segmentart, and other property types such as arrays, keep
        /// their values. If the first attribute is not a BT_ValidAttribute, the width is 0 and the
        /// string becomes empty.
        /// </summary>
        private void InitialisierungObjekt(object _zuintilialisierendbjekt)
        {
            foreach (System.Reflection.PropertyInfo item in _zuintilialisierendbjekt.GetType().GetProperties())
            {
                Type typeProperty = item.PropertyType;
                object[] customAttribute = item.GetCustomAttributes(false);
                if (customAttribute != null && customAttribute.Count() > 0)
                {
                    Int32 laenge = 0;
                    BT_ValidAttribute val = customAttribute[0] as BT_ValidAttribute;
                    if (val != null)
                    {
                        Int32 maxwert = Convert.ToInt32(val.MaxWert);
                        Int32 minwert = Convert.ToInt32(val.MinWert);
                        laenge = maxwert - minwert + 1;
                    }
                    String init = "";
                    for (int i = 0; i < laenge; i++)
                    {
                        init += " ";
                    }
                    if (typeProperty == typeof(string) && item.CanWrite)
                        item.SetValue(_zuintilialisierendbjekt, init, null);
                    else if (typeProperty == typeof(double) && item.CanWrite)
                        item.SetValue(_zuintilialisierendbjekt, (double)0, null);
                }
            }
        }
        /// <summary>
        /// The order matters. The buffer is sized and every byte set to an EBCDIC space before
        /// Segmentart is written into positions 1 to 4. Only then are the property values reset,
        /// which changes the properties and not the buffer.
        /// </summary>
        public BT_LebenHostdatenBasis(int ArrayLaenge, string Segmentart)
        {
            m_laenge = ArrayLaenge;
            m_daten = new byte[Laenge];
            m_segmentart = Segmentart;
            for (int i = 0; i < Laenge; i++)
            {
                m_daten[i] = BT_DatenKonvertieren.ascii_to_ebcdic(
                     Encoding.ASCII.GetBytes(new char[] { ' ' }), 1)[0];
            }
            SchreibeSegmentart();

            Initialisierung();
        }

        protected byte[] StringToByteArray(string _wert)
        {
            // Windows-1252 uses one byte per character, so the byte count equals the string length
            // before truncation.
            return Encoding.GetEncoding("Windows-1252").GetBytes(_wert);
        }

        /// <summary>
        /// Returns the inclusive field width: VPs with 302 to 336 gives 336 - 301 = 35. A missing
        /// dictionary entry or a non-numeric value throws out of here.
        /// </summary>
        private Int32 getLaenge(string _name)
        {
            Dictionary<BT_ValidAttributEnum, string> dic = BT_ValidAttributReader.HoleValidAttributInfos(_name,
                this.GetType());
            try
            {
                Int32 start = Convert.ToInt32(dic[BT_ValidAttributEnum.MinWert]) - 1;
                Int32 max = Convert.ToInt32(dic[BT_ValidAttributEnum.MaxWert]);
                return max - start;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private Int32 getLaenge(BT_ValidAttribute _attribute)
        {
            Int32 start = Convert.ToInt32(_attribute.MinWert) - 1;
            Int32 max = Convert.ToInt32(_attribute.MaxWert);
            return max - start;
        }

        /// <summary>
        /// For an array property this is the element count that SchreibeArray and
        /// SchreibeArrayString divide by.
        /// </summary>
        private Int32 getMaxLaenge(string _name)
        {
            Dictionary<BT_ValidAttributEnum, string> dic = BT_ValidAttributReader.HoleValidAttributInfos(_name,
                this.GetType());
            try
            {
                return Convert.ToInt32(dic[BT_ValidAttributEnum.MaxLaenge]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Returns the 1-based first position; callers subtract 1 themselves.
        /// </summary>
        private Int32 GetStartPosition(string _name)
        {
            Dictionary<BT_ValidAttributEnum, string> dic = BT_ValidAttributReader.HoleValidAttributInfos(_name,
                this.GetType());
            try
            {
                return Convert.ToInt32(dic[BT_ValidAttributEnum.MinWert]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        private Int32 getMaxLaenge(BT_ValidAttribute _attribute)
        {
            return Convert.ToInt32(_attribute.MaxLaenge);
        }

        /// <summary>
        /// _start is 0-based. Copies at most the source length, so a short value overwrites only
        /// its own bytes. Only the first _laenge bytes are passed to ascii_to_ebcdic.
        /// </summary>
        private void SchreibeBuffer(byte[] _buffer, Int32 _start, Int32 _laenge)
        {
            _laenge = _laenge > _buffer.Count() ? _buffer.Count() : _laenge;
            Buffer.BlockCopy(BT_DatenKonvertieren.ascii_to_ebcdic(_buffer, _laenge), 0, m_daten, _start, _laenge);
        }

        /// <summary>
        /// Used for the output of double_to_ebcdic_fixed, which is copied as is.
        /// </summary>
        private void SchreibeBufferohneConvert(byte[] _buffer, Int32 _start, Int32 _laenge)
        {
            _laenge = _laenge > _buffer.Count() ? _buffer.Count() : _laenge;
            Buffer.BlockCopy(_buffer, 0, m_daten, _start, _laenge);
        }

        /// <summary>
        /// Reads the named property of this object and writes it with its first attribute.
        /// Properties of any type other than string or double are not written.
        /// </summary>
        protected void SchreibeWert(string _propertyname)
        {
            System.Reflection.PropertyInfo pi = this.GetType().GetProperty(_propertyname);
            if (pi.PropertyType == typeof(string))
                SchreibeString(pi.GetValue(this, null) as string, pi.GetCustomAttributes(false)[0]
                    as BT_ValidAttribute);
            else if (pi.PropertyType == typeof(Double))
                SchreibeNummer((double)pi.GetValue(this, null), pi.GetCustomAttributes(false)[0] as
                    BT_ValidAttribute);
        }

        /// <summary>
        /// Writes one property of an array element. Its attribute describes element 0, so both
        /// bounds move by _laenge times _arrayIndex: Groesse at 305 to 306, with width 7 and index
        /// 2, goes to 319 to 320. A missing property or attribute is skipped silently.
        /// </summary>
        protected void SchreibeWert(string _propertyname, object _obj, int _arrayIndex, int _laenge)
        {
            System.Reflection.PropertyInfo pi = _obj.GetType().GetProperty(_propertyname);
            if (pi == null)
                return;
            BT_ValidAttribute attribute = pi.GetCustomAttributes(false).FirstOrDefault() as BT_ValidAttribute;
            if (attribute == null)
                return;
            attribute.MinWert = (Convert.ToInt32(attribute.MinWert) + _laenge * _arrayIndex).ToString();
            attribute.MaxWert = (Convert.ToInt32(attribute.MaxWert) + _laenge * _arrayIndex).ToString();
            if (pi.PropertyType == typeof(string))
                SchreibeString(pi.GetValue(_obj, null) as string, attribute);
            else if (pi.PropertyType == typeof(Double))
                SchreibeNummer((double)pi.GetValue(_obj, null), attribute);
        }

        /// <summary>
        /// Turns the 1-based MinWert into a 0-based start and keeps the inclusive width:
        /// Folgepostnummer 337 to 348 gives start 336 and width 12.
        /// </summary>
        protected void SchreibeString(String _wert, String _name)
        {
            Dictionary<BT_ValidAttributEnum, string> dic = BT_ValidAttributReader.HoleValidAttributInfos(_name,
                this.GetType());
            try
            {
                Int32 start = Convert.ToInt32(dic[BT_ValidAttributEnum.MinWert]) - 1;
                Int32 max = Convert.ToInt32(dic[BT_ValidAttributEnum.MaxWert]);
                Int32 laenge = max - start;
                SchreibeStringmitPosition(_wert, start, laenge);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same arithmetic with an attribute at hand, as SchreibeWert passes attributes already
        /// shifted for an array element.
        /// </summary>
        public void SchreibeString(String _wert, BT_ValidAttribute _attribute)
        {
            try
            {
                Int32 start = Convert.ToInt32(_attribute.MinWert) - 1;
                Int32 max = Convert.ToInt32(_attribute.MaxWert);
                Int32 laenge = max - start;
                SchreibeStringmitPosition(_wert, start, laenge);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void SchreibeStringmitPosition(String _wert, Int32 _start, Int32 _laenge)
        {
            // A null value writes nothing, leaving the bytes already in the field.
            if (_wert != null)
            {
                byte[] wert = StringToByteArray(_wert);
                SchreibeBuffer(wert, _start, _laenge);
            }
        }

        /// <summary>
        /// MaxLaenge and MaxNachkommastellen must both be present. The converted bytes are cut to
        /// the field width, so Gewicht at 307 to 308 gets at most 2 bytes even though 3 digits are
        /// requested.
        /// </summary>
        protected void SchreibeNummer(Double _wert, String _name)
        {
            Dictionary<BT_ValidAttributEnum, string> dic = BT_ValidAttributReader.HoleValidAttributInfos(_name, this.GetType());
            try
            {
                Int32 start = Convert.ToInt32(dic[BT_ValidAttributEnum.MinWert]) - 1;
                Int32 max = Convert.ToInt32(dic[BT_ValidAttributEnum.MaxWert]);
                Int32 laenge = max - start;
                Int32 maxlaenge = Convert.ToInt32(dic[BT_ValidAttributEnum.MaxLaenge]);
                Int32 maxnachkomma = Convert.ToInt32(dic[BT_ValidAttributEnum.MaxNachkommastellen]);
                Byte[] sBuf = BT_DatenKonvertieren.double_to_ebcdic_fixed(_wert, maxlaenge, maxnachkomma);
                SchreibeBufferohneConvert(sBuf, start, laenge);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void SchreibeNummer(Double _wert, BT_ValidAttribute _attribute)
        {
            try
            {
                Int32 start = Convert.ToInt32(_attribute.MinWert) - 1;
                Int32 max = Convert.ToInt32(_attribute.MaxWert);
                Int32 laenge = max - start;
                Int32 maxlaenge = Convert.ToInt32(_attribute.MaxLaenge);
                Int32 maxnachkomma = Convert.ToInt32(_attribute.MaxNachkommastellen);
                Byte[] sBuf = BT_DatenKonvertieren.double_to_ebcdic_fixed(_wert, maxlaenge, maxnachkomma);
                SchreibeBufferohneConvert(sBuf, start, laenge);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// A null array writes nothing. For VPs the element width is 35 / 5 = 7 by integer
        /// division, so element 1's Satznr goes to 309 to 310.
        /// </summary>
        protected void SchreibeArray(object[] _array, String _name)
        {
            if (_array != null)
            {
                for (Int32 i = 0; i < _array.Count(); i++)
                {
                    object item = _array[i];
                    foreach (PropertyInfo sub in item.GetType().GetProperties())
                    {
                        Int32 laenge = getLaenge(_name) / getMaxLaenge(_name);
                        SchreibeWert(sub.Name, item, i, laenge);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each element's ToString text into its slot. The offset is 0-based: first position
        /// 302, width 7 and index 1 give offset 308, which is position 309.
        /// </summary>
        public void SchreibeArrayString(object[] _array, String _name)
        {
            if (_array != null)
            {
                for (Int32 i = 0; i < _array.Count(); i++)
                {
                    object item = _array[i];
                    Int32 laenge = getLaenge(_name) / getMaxLaenge(_name);
                    this.GetType();
                    SchreibeStringmitPosition(item.ToString(), GetStartPosition(_name) + laenge * i - 1, laenge);
                }
            }
        }

        /// <summary>
        /// Segmentart has no setter, so only the sized constructor gives it a value. Otherwise it
        /// stays null and nothing is written.
        /// </summary>
        public void SchreibeSegmentart()
        {
            SchreibeString(Segmentart, "Segmentart");
        }
    }
}
