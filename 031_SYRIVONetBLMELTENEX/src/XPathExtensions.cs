/*
 * Extension methods for reading and writing an XML document through an XPathNavigator, using
 * namespace-prefixed XPath. GetWert, GetWerte, GetCount, Exists and GetNodes resolve prefixes
 * through the static Nspm, so Nspm must be set first, by SetNspm or the setter. InsertUpdate
 * instead takes its namespace manager as a parameter. It walks an absolute path step by step,
 * creating missing elements and replacing the leaf, and ElternKnoten picks where each new element
 * goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace SYRIVO.Net.BL.MELTENEX
{
    public static class XPathExtensions
    {
        /// <summary>
        /// Shared by every navigator in the process; setting it for one document changes prefix
        /// resolution for all later reads.
        /// </summary>
        public static XmlNamespaceManager Nspm
        {
            get;
            set;
        }

        public static void SetNspm(this XPathNavigator _navi, XmlNamespaceManager _nspm)
        {
            Nspm = _nspm;
        }

        /// <summary>
        /// Expects a path like "/a/b/c", with one slash per step and none inside predicates, since
        /// it splits on every "/". Trace: start 0 gives "/a" and tag "a"; start 2 gives "/a/b";
        /// start 4 finds no further slash, so "/a/b/c" is the leaf and carries the value; start
        /// then becomes -1 and the loop ends. The navigator passed in is moved to the root and must
        /// be editable.
        /// </summary>
        public static Boolean InsertUpdate(this XPathNavigator _navi, String _xpath, String _value, XmlNamespaceManager m_nspm)
        {
            Boolean _ret = true;
            _navi.MoveToRoot();
            int start = 0;
            string vorPfad = "";
            string voll = "";
            while (start >= 0)
            {
                string tag = "";
                string rumpf = "";
                int nextTag = _xpath.IndexOf("/", start + 1);
                if (nextTag > 0)
                {
                    voll = _xpath.Substring(0, nextTag);
                    tag = _xpath.Substring(start + 1, nextTag - start - 1);
                    rumpf = "<" + tag + "/>";
                }
                else
                {
                    voll = _xpath;
                    tag = _xpath.Substring(start + 1);
                    // The value is escaped, so characters such as "<" or "&" in it stay text.
                    rumpf = "<" + tag + ">" + System.Security.SecurityElement.Escape(_value) + "</" + tag + ">";
                }
                // A step with no match is created under the first node of the previous path, as an
                // empty element, or with the value when it is the leaf.
                if (_navi.Select(voll, m_nspm).Count == 0)
                {
                    ElternKnoten(_navi, vorPfad, m_nspm).AppendChild(rumpf);
                }
                else if (nextTag < 0)
                {
                    XPathNodeIterator iter = null;
                    iter = _navi.Select(voll, m_nspm);
                    Boolean found = false;
                    List<XPathNavigator> treffer = new List<XPathNavigator>();
                    // Matches that are empty or already hold the value are collected first and
                    // deleted after the loop, so nodes are not removed while the iterator runs.
                    while (iter.MoveNext())
                    {
                        XPathNavigator navi = iter.Current.Clone();
                        string wert = navi.Value;
                        if (wert.Trim() == "" || wert.Trim() == _value)
                        {
                            treffer.Add(navi);
                        }
                    }
                    foreach (XPathNavigator navi in treffer)
                    {
                        navi.DeleteSelf();
                    }
                    if (!found)
                    {
                        // The new leaf goes under the first parent match, after any leaves that
                        // held a different value and so were kept.
                        ElternKnoten(_navi, vorPfad, m_nspm).AppendChild(rumpf);
                    }
                }

                vorPfad = (string)voll.Clone();
                start = nextTag;
            }

            return _ret;
        }

        /// <summary>
        /// Relative paths are evaluated from the navigator's current node. Returns the string value
        /// of the first match, which for an element is all its descendant text joined, or "" when
        /// nothing matches.
        /// </summary>
        public static String GetWert(this XPathNavigator _navi, String _pfad)
        {
            XPathNodeIterator iter = _navi.Select(_pfad, Nspm);
            String _ret = "";
            if (iter.MoveNext())
            {
                _ret = iter.Current.Value;
            }
            return _ret;
        }

        /// <summary>
        /// The node a new child goes under. An empty vorPfad means the first step, so it is the
        /// document root; when several nodes match the parent path, it is the first of them.
        /// </summary>
        private static XPathNavigator ElternKnoten(XPathNavigator _navi, String _vorPfad, XmlNamespaceManager m_nspm)
        {
            if (_vorPfad == "")
            {
                _navi.MoveToRoot();
                return _navi.Clone();
            }
            XPathNodeIterator iter = _navi.Select(_vorPfad, m_nspm);
            iter.MoveNext();
            return iter.Current;
        }

        /// <returns>"false", wenn es ein Problem mit der Umwandlung vom String zum Boolean gibt.</returns>
        public static Boolean GetWertAlsBool(this XPathNavigator _navi, String _pfad)
        {
            // Boolean.TryParse accepts "true" or "false" in any case; "1", "" or a missing node
            // all give false.
            String wert = GetWert(_navi, _pfad);
            Boolean ret = false;
            Boolean.TryParse(wert, out ret);

            return ret;
        }

        /// <summary>
        /// Collects the string value of every match in document order; the result is empty, not
        /// null, when nothing matches.
        /// </summary>
        public static IEnumerable<String> GetWerte(this XPathNavigator _navi, String _pfad)
        {
            XPathNodeIterator iter = _navi.Select(_pfad, Nspm);
            String val = "";
            List<String> _wValues = new List<string>(iter.Count);
            while (iter.MoveNext())
            {
                val = iter.Current.Value;

                _wValues.Add(val);
            }

            return _wValues;
        }

        public static Int32 GetCount(this XPathNavigator navi, String pfad)
        {
            Int32 _ret = 0;

            IEnumerable<String> _values = navi.GetWerte(pfad);
            if (_values != null)
            {
                _ret = _values.Count();
            }

            return _ret;
        }

        public static Boolean Exists(this XPathNavigator _navi, String _pfad)
        {
            return _navi.Select(_pfad, Nspm).MoveNext();
        }

        public static XPathNodeIterator GetNodes(this XPathNavigator _xpn, string _pfad)
        {
            return _xpn.Select(_pfad, Nspm);
        }
    }
}
