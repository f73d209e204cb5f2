/*
 * Holds a string and an array of BeitragsentwicklungTabelleBaustein entries, serialized as a named
 * XML type in a namespace that differs from the Spez classes.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace SYRIVO.MELTENEX
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.evrador.de/namespace/intern")]
    public class BeitragsentwicklungTabelle
    {

        private string tarifkombinationField;

        /// <summary>
        /// Has no XmlElementAttribute, so its element takes the property name Tarifkombination.
        /// </summary>
        public string Tarifkombination
        {
            get
            {
                return this.tarifkombinationField;
            }
            set
            {
                this.tarifkombinationField = value;
            }
        }

        /// <summary>
        /// With XmlElementAttribute on an array, each entry is written as its own BeitragsJahr
        /// element directly inside the parent, with no wrapping element. A null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BeitragsJahr")]
        public BeitragsentwicklungTabelleBaustein[] BeitragsJahr
        {
            get
            {
                return this.beitragsJahrField;
            }
            set
            {
                this.beitragsJahrField = value;
            }
        }
        private BeitragsentwicklungTabelleBaustein[] beitragsJahrField;
    }
}
