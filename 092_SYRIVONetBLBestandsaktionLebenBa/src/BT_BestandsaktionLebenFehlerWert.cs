/*
 * Holds one error text as a serializable value. The parameterless constructor leaves StringWert
 * null.
 */
using System;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    [Serializable]
    public class BT_BestandsaktionLebenFehlerWert
    {
        /// <summary>
        /// Einzleler String
        /// </summary>
        private string m_StringWert;

        public BT_BestandsaktionLebenFehlerWert()
        {

        }


        /// <summary>
        /// Stores the text as given, including null.
        /// </summary>
        public BT_BestandsaktionLebenFehlerWert(string fehler)
        {
            this.StringWert = fehler;
        }



        public string StringWert
        {
            get
            {
                return this.m_StringWert;
            }
            set
            {
                this.m_StringWert = value;
            }
        }


    }
}
