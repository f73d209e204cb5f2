/*
 * A tree node with a name (Bezeichnung), an integer Key and an optional Eintrag of named XPath
 * expressions. AddChild creates the child list on first use. The two indexers look only at direct
 * children and throw when nothing fits, while Suche searches the whole subtree and returns null
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.MELTENEX
{
    public class XPathTreeMap
    {
        private List<XPathTreeMap> m_children;
        public XPathTreeMap()
        {
        }

        /// <summary>
        /// Returns this node if its own key matches, else the first direct child with that key.
        /// Grandchildren are not searched, so on the XPathMap root [2] finds Verkaufsprodukt but
        /// [9] throws.
        /// </summary>
        public XPathTreeMap this[int _key]
        {
            get
            {
                if (Key == _key)
                {
                    return this;
                }
                if (m_children == null)
                {
                    throw new InvalidOperationException("Keine Kinder vorhanden");
                }

                IEnumerable<XPathTreeMap> _trees = m_children.Where(kind => kind.Key == _key);
                if (_trees.Count() == 0)
                {
                    throw new InvalidOperationException("Nicht gefunden");
                }
                return _trees.First();
            }
        }

        public override string ToString()
        {
            return this.Bezeichnung;
        }

        /// <summary>
        /// Depth first: each child is checked, then its subtree, before the next sibling, so with
        /// duplicate keys the first node in that order wins.
        /// </summary>
        public XPathTreeMap Suche(int _key)
        {
            if (Key == _key) return this;
            if (Children == null) return null;

            return SucheRek( _key, Children);
        }

        protected XPathTreeMap SucheRek(int _key, IList<XPathTreeMap> _abMap)
        {
            foreach (XPathTreeMap _wMap in _abMap)
            {
                if (_wMap.Key == _key) return _wMap;
                if (_wMap.Children != null)
                {
                    XPathTreeMap _gefMap = SucheRek(_key, _wMap.Children);
                    if (_gefMap != null) return _gefMap;
                }
            }
            return null;
        }

        /// <summary>
        /// First throws InvalidOperationException when no direct child has the name; when several
        /// do, the first added is returned.
        /// </summary>
        public XPathTreeMap this[string _bezeichnung]
        {
            get
            {
                if (m_children == null)
                {
                    throw new InvalidOperationException("Keine Kinder vorhanden");
                }

                return m_children.Where(kind => kind.Bezeichnung == _bezeichnung).First();
            }
        }



        /// <summary>
        /// Null until the first AddChild; the list itself is returned, so changes to it change the
        /// tree.
        /// </summary>
        public IList<XPathTreeMap> Children
        {
            get
            {
                return m_children;
            }
        }

        public void AddChild(XPathTreeMap _eintrag)
        {
            if (Children == null)
            {
                this.m_children = new List<XPathTreeMap>();
            }
            Children.Add(_eintrag);
        }


        public XPathTreeMapEintrag Eintrag
        {
            get;
            set;
        }
        public string Bezeichnung
        {
            get;
            set;
        }
        public int Key
        {
            get;
            set;
        }
    }
}
