/*
 * Holds nullable program switches for one BT_Geschaeftsvorgang, where null means not set. Only
 * BeratungsbogenJN combines two sources: it reads the tab setting, but a true value on the
 * business process overrides it.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.Basis
{
    public class BT_Programmeinstellung
    {
        BT_Geschaeftsvorgang daten;

        public bool? EinstiegAngebotPlus { get; set; }
        public bool? BeratungsbogenJN_TabAllgemein { get; set; }
        public bool? BeratungsbogenJN
        {
            get
            {
                // A null tab setting gives null even if daten says true. Otherwise a true
                // BeratungsbogenJN on daten wins, and anything else falls back to the tab value.
                // Tab false with daten true gives true; tab false with daten null gives false.
                if (BeratungsbogenJN_TabAllgemein == null) { return null; }
                else 
                {
                    if (daten != null)
                    {
                        var x = daten.BeratungsbogenJN;
                        if (x == true) { return true; }
                    }
                    return BeratungsbogenJN_TabAllgemein.Value;
                }
            }
            // The setter writes only the tab value, so reading back may give true right after
            // setting false.
            set { BeratungsbogenJN_TabAllgemein = value; }
        }
        public bool? ScanAntrag { get; set; }
        public bool? ManuellerRisikozuschlag { get; set; }
        public bool? RisikoklassenUndFondsfinderJN { get; set; }
     
        public bool? Inflationsbetrachtung { get; set; }
        public bool? CloudAntragUebermittelnJN { get; set; }
        public bool? HinweisCloudAntragAnzeigenJN { get; set; }
        public bool? SteuerlicheAnalyseMitBestehenderBav { get; set; }
        public bool? SteuerlicheAnalyseErfassungDetailliert { get; set; }
        public bool? SteuerlicheAnalyseDetailliert { get; set; }

        public BT_Programmeinstellung(BT_Geschaeftsvorgang daten)
        { this.daten = daten; }
    }
}
