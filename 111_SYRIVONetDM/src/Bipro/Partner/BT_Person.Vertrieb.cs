using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    public partial class BT_Person
    {
        /// <summary>
        /// Ob die Rolle der Person ein versichertes Risiko trägt (die Person ist zu versichern);
        /// null, solange das nicht festgelegt ist.
        /// </summary>
        [XmlIgnore]
        public bool? PersonenrolleMitRisiko { get; set; }

        /// <summary>
        /// Kennungen der Vertriebswege, über die die Person vernetzt ist; leer: die Person ist an
        /// keinen Vertriebsweg gebunden.
        /// </summary>
        [XmlIgnore]
        public List<string> Vernetzungskennungen { get; set; } = new List<string>();

        /// <summary>
        /// Kennung des Vertriebswegs, über den die Person betreut werden möchte.
        /// </summary>
        [XmlIgnore]
        public string GewuenschterVertriebsweg { get; set; }

        /// <summary>
        /// Ist die Vernetzungskennung die des gewünschten Vertriebswegs der Person?
        /// </summary>
        public bool IstGewuenschtenVertriebsweg(string _kennung)
        {
            return !string.IsNullOrEmpty(GewuenschterVertriebsweg)
                && string.Equals(_kennung, GewuenschterVertriebsweg, StringComparison.OrdinalIgnoreCase);
        }
    }
}
