using System;
using System.Configuration;
using System.Reflection;
using System.Xml;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Die Service-Elemente des Logging-Abschnitts. Für jedes Element wird die Klasse der
    /// Konfiguration vom Logging-Ziel bestimmt: hat der Typ des Ziels eine statische Eigenschaft
    /// ConfigurationType, wird deren Klasse gelesen, sonst BT_LogServiceKonfigurationBasis.
    /// </summary>
    public class BT_LogServiceKonfigurationCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Name der Elemente eines Ziels.
        /// </summary>
        private const string c_ElementName = "Service";

        protected override ConfigurationElement CreateNewElement()
        {
            return new BT_LogServiceKonfigurationBasis();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((BT_LogServiceKonfigurationBasis)element).Name;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        /// <summary>
        /// Ein Service-Element wird in der Konfigurationsklasse seines Ziels gelesen.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            if (elementName == c_ElementName || elementName == AddElementName)
            {
                BT_LogServiceKonfigurationBasis element = erzeugeKonfiguration(reader.GetAttribute("type"));
                element.LeseElement(reader);
                BaseAdd(element);
                return true;
            }
            return base.OnDeserializeUnrecognizedElement(elementName, reader);
        }

        /// <summary>
        /// Erzeugt die Konfiguration passend zum Typ des Ziels.
        /// </summary>
        private static BT_LogServiceKonfigurationBasis erzeugeKonfiguration(string _serviceTyp)
        {
            if (!String.IsNullOrEmpty(_serviceTyp) && _serviceTyp.Contains(","))
            {
                Type typ;
                try
                {
                    typ = new BT_AssemblyLoader(_serviceTyp).Type;
                }
                catch (BT_AssemblyLoader.AssemblyLoaderException err)
                {
                    throw new ConfigurationErrorsException(err.Message, err);
                }
                if (typ != null)
                {
                    PropertyInfo konfigurationsTyp = typ.GetProperty("ConfigurationType", BindingFlags.Public | BindingFlags.Static);
                    if (konfigurationsTyp != null)
                    {
                        var klasse = konfigurationsTyp.GetValue(null, null) as Type;
                        if (klasse != null && typeof(BT_LogServiceKonfigurationBasis).IsAssignableFrom(klasse))
                        {
                            return (BT_LogServiceKonfigurationBasis)Activator.CreateInstance(klasse);
                        }
                    }
                }
            }
            return new BT_LogServiceKonfigurationBasis();
        }

        /// <summary>
        /// Das Ziel an der Position.
        /// </summary>
        public BT_LogServiceKonfigurationBasis this[int index]
        {
            get { return (BT_LogServiceKonfigurationBasis)BaseGet(index); }
        }
    }
}
