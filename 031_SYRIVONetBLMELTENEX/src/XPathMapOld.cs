/*
 * Builds the same kind of XPath tree as XPathMap, but from database rows read through
 * BT_AVBXPathesDataProvider when the class is first used. Each row with a key above 1 becomes a
 * node holding its XPath rows as name and expression pairs. The node is attached below the node
 * whose key equals the row's parent key.
 */
using System.Linq;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.BL.MELTENEX
{
    public static class XPathMapOld
    {
        static XPathMapOld()
        {
            Init_UebersTab();
        }

        public static XPathTreeMap Map
        {
            get;
            private set;
        }



        public static void Init_UebersTab()
        {
            Map = new XPathTreeMap();
            Map.Key = 1;
            using (BT_AVBXPathesDataProvider _bt = new BT_AVBXPathesDataProvider())
            {
                // Rows are ordered by parent key. A parent must already be in the tree when its
                // children arrive, or Suche returns null and the AddChild call fails.
                var ueb = from xpath in _bt.MapperEntities.XPathMap.Include("XPathMapParent").Include("XPath")
                          orderby xpath.XPathMapParent.PK_XPathMap
                          where xpath.PK_XPathMap > 1
                          select xpath;
                long old = ueb.First().XPathMapParent.PK_XPathMap;

                XPathTreeMap checkAB = Map;
                foreach (var _eintr in ueb)
                {
                    XPathTreeMap tMap = new XPathTreeMap();
                    tMap.Bezeichnung = _eintr.Bezeichnung;
                    tMap.Key = _eintr.PK_XPathMap;
                    if (_eintr.XPath.Count > 0)
                    {
                        tMap.Eintrag = new XPathTreeMapEintrag();
                        foreach (var _xpath in _eintr.XPath)
                        {
                            tMap.Eintrag.XPathes.Add(_xpath.Bezeichnung, _xpath.XPathExpression);
                        }
                    }
                    // The first row goes straight under the root; later rows are placed by
                    // searching the whole tree for their parent key.
                    if (Map.Children != null)
                    {
                        checkAB.Suche(_eintr.XPathMapParent.PK_XPathMap).AddChild(tMap);
                    }
                    else
                    {
                        checkAB.AddChild(tMap);
                    }
                }
            }
        }
    }
}
