/*
 * Holds client settings: a user and password pair for writing, another for reading, and a Uri in
 * StsAdresse. Each property only reads or writes its value by key through the base class indexer
 * and has no logic of its own.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using SYRIVO.Net.Global.Konfiguration;
using System.Security;
using SYRIVO.Security.Configuration;

namespace SYRIVO.DateiAblage.Client
{
    [BT_ConfigurationProperty(DefaultName = "DateiAblageClient")]
    public class DateiAblageClientKonfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// Each indexer key repeats its attribute name, so the two strings must stay identical.
        /// </summary>
        [ConfigurationProperty("SchreibeBenutzer")]
        public string SchreibeBenutzer
        {
            get { return (string)this["SchreibeBenutzer"]; }
            set { this["SchreibeBenutzer"] = value; }
        }
        /// <summary>
        /// Values here go through the converter named here, and LesePasswort uses the same one.
        /// </summary>
        [ConfigurationProperty("SchreibePasswort")]
        [TypeConverter(typeof(SYRIVO.Security.Configuration.SecuredStringConverter))]
        public string SchreibePasswort
        {
            get { return (string)this["SchreibePasswort"]; }
            set { this["SchreibePasswort"] = value; }
        }
        [ConfigurationProperty("LeseBenutzer")]
        public string LeseBenutzer
        {
            get { return (string)this["LeseBenutzer"]; }
            set { this["LeseBenutzer"] = value; }
        }
        [ConfigurationProperty("LesePasswort")]
        [TypeConverter(typeof(SYRIVO.Security.Configuration.SecuredStringConverter))]
        public string LesePasswort
        {
            get { return (string)this["LesePasswort"]; }
            set { this["LesePasswort"] = value; }
        }
        [ConfigurationProperty("StsAdresse")]
        public Uri StsAdresse
        {
            // The cast expects a stored Uri; null passes through as null.
            get { return (Uri)this["StsAdresse"]; }
            set { this["StsAdresse"] = value; }
        }
    }
}
