/*
 * Declares the numeric result values of the care cost calculation that PflegeAppResponse
 * implements and serializes as data members, so any change here must be mirrored there.
 */
using System.ServiceModel;

namespace SV_WSKrankenSpezial
{
    public interface IPflegeApp
    {
        /// <summary>
        /// The four contributions are doubles, unlike the whole-number levels and amounts below.
        /// </summary>
        double Beitrag { get; set; }
        double BeitragPTF { get; set; }
        double BeitragPTS { get; set; }
        double BeitragNPV { get; set; }

        int Leist1Max { get; set; }
        int Leist2Max { get; set; }
        int Leist3Max { get; set; }
        int LeistHeim { get; set; }
        int Luecke1 { get; set; }
        int Luecke2 { get; set; }
        int Luecke3 { get; set; }
        int Heim1 { get; set; }
        int Heim2 { get; set; }
        int Heim3 { get; set; }
        int Haus1 { get; set; }
        int Haus2 { get; set; }
        int Haus3 { get; set; }

        int PTF1 { get; set; }
        int PTF2 { get; set; }
        int PTF3 { get; set; }
        int PTS { get; set; }
        int NPV { get; set; }

        /// <summary>
        /// The three table values are doubles and pair with the three tiers above.
        /// </summary>
        double TableGesetzlich1 { get; set; }
        double TableGesetzlich2 { get; set; }
        double TableGesetzlich3 { get; set; }
    }
}
