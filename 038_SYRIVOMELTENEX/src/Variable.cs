/*
 * Holds a name and a value as two strings. Both are null when the object is made with the
 * parameterless constructor.
 */
using System.Xml.Serialization;

namespace SYRIVO.MELTENEX
{
    public class Variable
    {
        private string m_bezeichnung;

        private string m_wert;

        public Variable()
        {
        }

        /// <summary>
        /// Takes the name first and the value second. Both parameters are strings, so swapped
        /// arguments compile and are stored swapped.
        /// </summary>
        public Variable(string _bezeichnung, string _wert)
        {
            this.m_wert = _wert;
            this.m_bezeichnung = _bezeichnung;
        }

        public string Bezeichnung
        {
            get
            {
                return this.m_bezeichnung;
            }
            set
            {
                this.m_bezeichnung = value;
            }
        }

        public string Wert
        {
            get
            {
                return this.m_wert;
            }
            set
            {
                this.m_wert = value;
            }
        }
    }
}
