/*
 * A control-table row tying year, group, set, vehicle type and vehicle use to the optional values
 * WKZ, WKZ_GRUNDBEITRAG, UNTERGRUPPE_KIU and TYP_BERECHNUNG_GB.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System;
    
    public partial class KFZ_STEUERUNGSTABELLE
    {
        public int TARIFJAHR { get; set; }
        public int GRUPPE { get; set; }
        public int BTRSET { get; set; }
        public string FAHRZEUGART { get; set; }
        public string FAHRZEUGVERWENDUNG { get; set; }
        /// <summary>
        /// These four are nullable, so a row may leave any of them without a value.
        /// </summary>
        public Nullable<int> WKZ { get; set; }
        public Nullable<int> WKZ_GRUNDBEITRAG { get; set; }
        public Nullable<int> UNTERGRUPPE_KIU { get; set; }
        public Nullable<int> TYP_BERECHNUNG_GB { get; set; }
    
        public virtual BEITRAGSSET BEITRAGSSET { get; set; }
        public virtual TARIFJAHR TARIFJAHR1 { get; set; }
    }
}
