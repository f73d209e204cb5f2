/*
 * Wraps one tree node's name-to-XPath dictionary and creates it on first access, so callers can
 * Add without a null check.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    public class XPathTreeMapEintrag
    {
        private XPathDicEintrag m_XPathes;

        public XPathDicEintrag XPathes
        {
            get
            {
                if (m_XPathes == null)
                {
                    m_XPathes = new XPathDicEintrag();
                }
                return m_XPathes;
            }
            set
            {
                m_XPathes = value;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name not in the dictionary.
        /// </summary>
        public string this[string _index]
        {
            get
            {
                return XPathes[_index];
            }
        }

        public XPathTreeMapEintrag()
        {
        }
    }
}
