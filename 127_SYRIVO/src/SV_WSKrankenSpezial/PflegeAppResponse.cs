using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace SV_WSKrankenSpezial
{
    /// <summary>
    /// Definiert die Ausgabedaten
    /// </summary>
    [DataContract()]
    public class PflegeAppResponse : IPflegeApp
    {
        #region IPflegeApp

        /// <summary>
        /// Beitrag zur Leistungsqualität PP
        /// </summary>
        [DataMember()]
        public double Beitrag { get; set; }

        /// <summary>
        /// Beitrag PTF
        /// </summary>
        [DataMember()]
        public double BeitragPTF { get; set; }

        /// <summary>
        /// Beitrag PTS
        /// </summary>
        [DataMember()]
        public double BeitragPTS { get; set; }

        /// <summary>
        /// Beitrag NPV
        /// </summary>
        [DataMember()]
        public double BeitragNPV { get; set; }

        /// <summary>
        /// Leistungsniveau 1 max.
        /// </summary>
        [DataMember()]
        public int Leist1Max { get; set; }

        /// <summary>
        /// Leistungsniveau 2 max.
        /// </summary>
        [DataMember()]
        public int Leist2Max { get; set; }

        /// <summary>
        /// Leistungsniveau 3 max.
        /// </summary>
        [DataMember()]
        public int Leist3Max { get; set; }

        /// <summary>
        /// Leistungsniveau im Heim max.
        /// </summary>
        [DataMember()]
        public int LeistHeim { get; set; }

        /// <summary>
        /// Leistungslücke 1
        /// </summary>
        [DataMember()]
        public int Luecke1 { get; set; }

        /// <summary>
        /// Leistungslücke 2
        /// </summary>
        [DataMember()]
        public int Luecke2 { get; set; }

        /// <summary>
        /// Leistungslücke 3
        /// </summary>
        [DataMember()]
        public int Luecke3 { get; set; }

        /// <summary>
        /// Heim Stufe 1
        /// </summary>
        [DataMember()]
        public int Heim1 { get; set; }

        /// <summary>
        /// Heim Stufe 2
        /// </summary>
        [DataMember()]
        public int Heim2 { get; set; }

        /// <summary>
        /// Heim Stufe 3
        /// </summary>
        [DataMember()]
        public int Heim3 { get; set; }

        /// <summary>
        /// Haus Stufe 1
        /// </summary>
        [DataMember()]
        public int Haus1 { get; set; }

        /// <summary>
        /// Haus Stufe 2
        /// </summary>
        [DataMember()]
        public int Haus2 { get; set; }

        /// <summary>
        /// Haus Stufe 3
        /// </summary>
        [DataMember()]
        public int Haus3 { get; set; }

        /// <summary>
        /// Pflegetagegeld 1
        /// </summary>
        [DataMember()]
        public int PTF1 { get; set; }

        /// <summary>
        /// Pflegetagegeld 2
        /// </summary>
        [DataMember()]
        public int PTF2 { get; set; }

        /// <summary>
        /// Pflegetagegeld 3
        /// </summary>
        [DataMember()]
        public int PTF3 { get; set; }

        /// <summary>
        /// Pflegetagegeld bei Sterbefall
        /// </summary>
        [DataMember()]
        public int PTS { get; set; }

        /// <summary>
        /// Neues Pflegegeld
        /// </summary>
        [DataMember()]
        public int NPV { get; set; }

        /// <summary>
        /// Impliziter Beitrag 1
        /// </summary>
        [DataMember()]
        public double TableGesetzlich1 { get; set; }

        /// <summary>
        /// Impliziter Beitrag 2
        /// </summary>
        [DataMember()]
        public double TableGesetzlich2 { get; set; }

        /// <summary>
        /// Impliziter Beitrag 3
        /// </summary>
        [DataMember()]
        public double TableGesetzlich3 { get; set; }

        #endregion
    }
}
