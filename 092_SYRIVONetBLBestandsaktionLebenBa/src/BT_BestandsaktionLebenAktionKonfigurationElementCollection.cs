using System;
using System.Configuration;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Konfigurationselementsammlung für Bestandsaktionen
    /// </summary>
    public class BT_BestandsaktionLebenAktionKonfigurationElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Collectiontyp dieser Sammlung
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.AddRemoveClearMap;
            }
        }

        /// <summary>
        /// Anlage eines neuen Elements
        /// </summary>
        /// <returns>Neues Element</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new BT_BestandsaktionLebenAktionKonfigurationElement();
        }

        /// <summary>
        /// Ermittelt den Schlüssel eines Elements (Name der Bestandsaktion)
        /// </summary>
        /// <param name="element">Element</param>
        /// <returns>Schlüssel</returns>
        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((BT_BestandsaktionLebenAktionKonfigurationElement)element).Name;
        }
    }
}
