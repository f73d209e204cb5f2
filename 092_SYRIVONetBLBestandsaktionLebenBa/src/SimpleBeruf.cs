/*
 * Pairs an occupation ID with its designation. Both start as empty strings and are set through the
 * only constructor.
 */
using System;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    public class SimpleBeruf
    {
        private String berufeId = String.Empty;
        private String berufsbezeichnung = String.Empty;

        /// <summary>
        /// Null arguments are stored as null and replace those empty defaults.
        /// </summary>
        public SimpleBeruf(string berufeId, string berufsbezeichnung)
        {
            this.BerufeId = berufeId;
            this.Berufsbezeichnung = berufsbezeichnung;
        }

        public String Berufsbezeichnung
        {
            get
            {
                return this.berufsbezeichnung;
            }
            set
            {
                this.berufsbezeichnung = value;
            }
        }

        public String BerufeId
        {
            get
            {
                return this.berufeId;
            }
            set
            {
                this.berufeId = value;
            }
        }
    }
}
