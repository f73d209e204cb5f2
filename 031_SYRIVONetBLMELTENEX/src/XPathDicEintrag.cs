/*
 * Maps a display name to an XPath expression; each tree node's entry fills one through Add.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SYRIVO.Net.BL.MELTENEX
{
    [Serializable]
    public class XPathDicEintrag:Dictionary<String,String>
    {
        public XPathDicEintrag()
        {
        }

        public XPathDicEintrag(String bez, String xpath)
        {
            this.Add(bez, xpath);
        }

        /// <summary>
        /// Lets a serialized instance be deserialized.
        /// </summary>
        protected XPathDicEintrag(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
