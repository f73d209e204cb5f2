/*
 * Describes one erroneous row: a list of single error values plus the row's running number, name
 * and first name. All of them are settable and serializable through public properties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    [Serializable]
    public class BT_BestandsaktionLebenFehlerZeile
    {
        /// <summary>
        /// Liste des Einzelfehler Elements
        /// </summary>
        private List<BT_BestandsaktionLebenFehlerWert> m_EinzelFehlerdaten;
        /// <summary>
        /// String Fehlerelement
        /// </summary>
        private string m_Beschreibung;
        private string lfdNr;
        private string name;
        private string vorname;


        public BT_BestandsaktionLebenFehlerZeile()
        {

        }

        /// <summary>
        /// The getter creates an empty list on first read, so it never returns null. Assigning null
        /// only makes the next read create a new empty list. Items added to a list read earlier are
        /// then no longer reachable through this property.
        /// </summary>
        public List<BT_BestandsaktionLebenFehlerWert> EinzelFehlerdaten
        {
            get
            {
                if (this.m_EinzelFehlerdaten == null)
                {
                    m_EinzelFehlerdaten = new List<BT_BestandsaktionLebenFehlerWert>();
                }
                return this.m_EinzelFehlerdaten;
            }
            set
            {
                this.m_EinzelFehlerdaten = value;
            }

        }
        public string Vorname
        {
            get
            {
                return this.vorname;
            }
            set
            {
                this.vorname = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public string LfdNr
        {
            get
            {
                return this.lfdNr;
            }
            set
            {
                this.lfdNr = value;
            }
        }

    }
}
