/*
 * Represents a named item with an integer ID and a list of Variable name-value pairs, and is held
 * in Druckstueck.Textbausteine. Implicit conversions let a plain string stand in for a
 * Textbaustein and convert it back, so a list can be filled with string literals.
 */
using System.Collections.Generic;

namespace SYRIVO.MELTENEX
{
    public class Textbaustein
    {
        private string m_tbbezeichnung;

        private int m_id;

        private List<Variable> m_variablen;

        public Textbaustein()
        {
        }

        public Textbaustein(string _bezeichnung)
        {
            this.m_tbbezeichnung = _bezeichnung;
        }

        /// <summary>
        /// Creates a new object each time, so converting the same string twice gives two separate
        /// instances. A null string yields an object with a null Bezeichnung, ID 0 and no
        /// variables.
        /// </summary>
        public static implicit operator Textbaustein(string _bezeichnung)
        {
            Textbaustein tb = new Textbaustein(_bezeichnung);

            return tb;
        }

        /// <summary>
        /// Returns Bezeichnung only, dropping ID and Variablen. Converting a null Textbaustein
        /// throws NullReferenceException.
        /// </summary>
        public static implicit operator string(Textbaustein _tb)
        {
            return _tb.Bezeichnung;
        }

        public string Bezeichnung
        {
            get
            {
                return this.m_tbbezeichnung;
            }
            set
            {
                this.m_tbbezeichnung = value;
            }
        }

        public int ID
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        /// <summary>
        /// Uses the same lazy creation as Druckstueck.Textbausteine: the first read makes an empty
        /// list with capacity 1.
        /// </summary>
        public List<Variable> Variablen
        {
            get
            {
                if (this.m_variablen == null)
                {
                    this.m_variablen = new List<Variable>(1);
                }

                return this.m_variablen;
            }
            set
            {
                this.m_variablen = value;
            }
        }

        /// <summary>
        /// This method overrides object.ToString. It returns an empty string when Bezeichnung is
        /// null.
        /// </summary>
        public override string ToString()
        {
            return this.Bezeichnung ?? string.Empty;
        }
    }
}
