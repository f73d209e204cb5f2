/*
 * Exposes the Leben settings as typed properties of a configuration element. Each property reads
 * and writes the base indexer under the same name as its ConfigurationProperty attribute. Only
 * BtPlusPfad is required.
 */
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using System.Configuration;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_LebenKonfiguration : BT_BasisKonfiguration
    {
        [ConfigurationProperty("BtPlusPfad", IsRequired = true)]
        public string BtPlusPfad
        {
            get { return (string)this["BtPlusPfad"]; }
            set { this["BtPlusPfad"] = value; }
        }

        [ConfigurationProperty("CompassHost", IsRequired = false)]
        public string CompassHost
        {
            get { return (string)this["CompassHost"]; }
            set { this["CompassHost"] = value; }
        }

        [ConfigurationProperty("CompassPort", IsRequired = false)]
        public short CompassPort
        {
            // Convert.ToInt16 accepts the stored value as text or number; text outside
            // -32768..32767 throws OverflowException, and non-numeric text throws FormatException.
            get { return System.Convert.ToInt16(this["CompassPort"]); }
            // The port is written back as text, which the getter converts to a number again on
            // each read.
            set { this["CompassPort"] = value.ToString(); }
        }

        [ConfigurationProperty("SystemID", IsRequired = false)]
        public string SystemID
        {
            get { return (string)this["SystemID"]; }
            set { this["SystemID"] = value; }
        }

        [ConfigurationProperty("CompassLoggingArea", IsRequired = false)]
        public string CompassLoggingArea
        {
            get { return (string)this["CompassLoggingArea"]; }
            set { this["CompassLoggingArea"] = value; }
        }
    }
}
