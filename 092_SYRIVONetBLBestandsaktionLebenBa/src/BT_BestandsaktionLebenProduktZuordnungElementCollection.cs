using System;
using System.Configuration;

using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Konfigurationselementsammlung für Produktzuordnungen
    /// </summary>
    public class BT_BestandsaktionLebenProduktZuordnungElementCollection : ConfigurationElementCollection
    {
        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_BestandsaktionLebenProduktZuordnungElementCollection()
            : base()
        {
        }

        #endregion Konstruktor

        #region Getter/Setter

        /// <summary>
        /// Getter/Setter für AddElementName
        /// </summary>
        public new String AddElementName
        {
            get
            {
                return base.AddElementName;
            }
            set
            {
                base.AddElementName = value;
            }
        }

        /// <summary>
        /// Getter/Setter für ClearElementName
        /// </summary>
        public new String ClearElementName
        {
            get
            {
                return base.ClearElementName;
            }
            set
            {
                base.ClearElementName = value;
            }
        }

        /// <summary>
        /// Getter/Setter für RemoveElementName
        /// </summary>
        public new String RemoveElementName
        {
            get
            {
                return base.RemoveElementName;
            }
        }

        /// <summary>
        /// Anzahl der Elemente in der Liste
        /// </summary>
        public new Int32 Count
        {
            get
            {
                return base.Count;
            }
        }

        /// <summary>
        /// Getter für das Element an Position Index
        /// </summary>
        /// <param name="index">Position des Elements</param>
        /// <returns>Element an der Stelle Index</returns>
        public BT_BestandsaktionLebenProduktZuordnungElement this[Int32 index]
        {
            get
            {
                return (BT_BestandsaktionLebenProduktZuordnungElement)this.BaseGet(index);
            }
            // Replacing at an index removes the old entry first so that the new one is inserted at
            // the same position.
            set
            {
                if (this.BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Getter für das Element mit dem Namen Name
        /// </summary>
        /// <param name="name">Name des gesuchten Elements</param>
        /// <returns>Element mit bestimmtem Namen</returns>
        public new BT_BestandsaktionLebenProduktZuordnungElement this[String name]
        {
            // Lookup by key, which is the element's Name; it returns null when no element has that
            // name.
            get
            {
                return (BT_BestandsaktionLebenProduktZuordnungElement)this.BaseGet(name);
            }
        }

        /// <summary>
        /// Collectiontyp dieser Sammlung
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // AddRemoveClearMap accepts add, remove and clear entries in the file, so
                // inherited entries can be removed or cleared.
                return ConfigurationElementCollectionType.AddRemoveClearMap;
            }
        }

        #endregion Getter/Setter

        #region Methoden

        /// <summary>
        /// Anlage eines neuen Elements
        /// </summary>
        /// <returns>Neues Element</returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new BT_BestandsaktionLebenProduktZuordnungElement();
        }

        /// <summary>
        /// Anlage eines neuen Elements
        /// </summary>
        /// <param name="elementName">Name des neue Elements</param>
        /// <returns>Neues Element</returns>
        protected override ConfigurationElement CreateNewElement(String elementName)
        {
            return new BT_BestandsaktionLebenProduktZuordnungElement();
        }

        /// <summary>
        /// Fügt ein Element zum Container
        /// </summary>
        /// <param name="element">Element</param>
        protected override void BaseAdd(ConfigurationElement element)
        {
            // With false, a duplicate key raises an exception instead of silently replacing the
            // existing entry.
            BaseAdd(element, false);
        }

        /// <summary>
        /// Ermittelt den Schlüssel eines Elements
        /// </summary>
        /// <param name="element">Element</param>
        /// <returns>Schlüssel</returns>
        protected override System.Object GetElementKey(ConfigurationElement element)
        {
            // The key is Name, so two entries with the same Name collide when added.
            return ((BT_BestandsaktionLebenProduktZuordnungElement)element).Name;
        }

        /// <summary>
        /// Ermittelt den Index vom übergebenen Element
        /// </summary>
        /// <param name="url">Element</param>
        /// <returns>Index</returns>
        public Int32 IndexOf(BT_BestandsaktionLebenProduktZuordnungElement url)
        {
            return BaseIndexOf(url);
        }

        /// <summary>
        /// Fügt ein Element zum Container hinzu
        /// </summary>
        /// <param name="url">Element</param>
        public void Add(BT_BestandsaktionLebenProduktZuordnungElement url)
        {
            BaseAdd(url);
        }

        /// <summary>
        /// Entfernt ein Element aus dem Container
        /// </summary>
        /// <param name="url">Element</param>
        public void Remove(BT_BestandsaktionLebenProduktZuordnungElement url)
        {
            // The element is removed by its Name key only when it is itself in the collection; an
            // unknown element is ignored.
            if (BaseIndexOf(url) >= 0)
            {
                BaseRemove(url.Name);
            }
        }

        /// <summary>
        /// Entfernt ein Element aus dem Container
        /// </summary>
        /// <param name="index">Index</param>
        public void RemoveAt(Int32 index)
        {
            BaseRemoveAt(index);
        }

        /// <summary>
        /// Entfernt ein Element aus dem Container
        /// </summary>
        /// <param name="name">Name</param>
        public void Remove(String name)
        {
            BaseRemove(name);
        }

        /// <summary>
        /// Löscht alle Elemente im Container
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }

        #endregion Methoden
    }
}
