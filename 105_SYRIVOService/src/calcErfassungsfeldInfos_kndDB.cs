/*
 * Extends the calcReturn result type with two settable string properties and adds no logic of its
 * own.
 */
using System;

using SYRIVO.Net;
using SYRIVO.Net.Service;
using SYRIVO.Net.Service.Leben;
namespace SYRIVO.Service
{
    public class calcErfassungsfeldInfos_kndDB : SYRIVO.Net.Service.Leben.calcReturn
    {
        #region Properties
        /// <summary>
        /// Misc-String des Datensatzladeereignisses
        /// </summary>
        public string loadDBSet { get; set; }

        /// <summary>
        /// Misc-String des Datensatzexportierereignisses
        /// </summary>
        public string expoDBSet { get; set; }
        #endregion

        /// <summary>
        /// Only chains to the base constructor, so loadDBSet and expoDBSet stay null until a caller
        /// assigns them.
        /// </summary>
        public calcErfassungsfeldInfos_kndDB() : base()
        {
        }
    }
}
