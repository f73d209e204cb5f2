/*
 * Holds small helper types: an equality comparer for h.Ei based on A alone, plain property
 * containers for FA interface results and their detail rows, and a message record whose date and
 * time strings combine into an optional timestamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;


namespace CalneDex.SV
{
    /// <summary>
    /// Both methods look only at A, so items that compare equal always share a hash code, as
    /// hash-based collections require.
    /// </summary>
    public class EIC : IEqualityComparer<h.Ei> {
        public bool Equals(h.Ei x, h.Ei y)
        {
            return x.A == y.A;
        }

        public int GetHashCode(h.Ei obj)
        {
            return obj.A.GetHashCode();
        }
    }

    /// <summary>
    /// FA-Interface
    /// </summary>
    public class FA_Interface_Result
    {
        public bool p1 { get; set; }
        public string p2 { get; set; }
        public FA_Interface_Details[] p3 { get; set; }
        public string p4 { get; set; }
    }
    public class FA_Interface_Details
    {
        public string p1 { get; set; }
        public string p2 { get; set; }
        public double p3 { get; set; }
    }


    /// <summary>
    ///  Web Client
    /// </summary>
    public class SyM
    {

        public string m { get; set; }   //message 

        public string d { get; set; }   //date

        public string t { get; set; }   //time

        /// <summary>
        /// Recomputed on each read by parsing d and t joined by a space under the current culture;
        /// any parse failure yields null instead of throwing.
        /// </summary>
        public DateTime? ts
        {       
            get {
                try {

                    return DateTime.Parse(this.d + " " + this.t);
                } catch { }

                return null;
            }
        }
    }
}
