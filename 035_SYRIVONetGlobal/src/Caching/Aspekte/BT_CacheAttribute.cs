/*
 * A serializable class whose constructor only creates an empty private dictionary mapping strings
 * to objects.
 */
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.Global.Caching.Aspekte
{
	[Serializable]
	public class BT_CacheAttribute
	{
		private  Dictionary<string, object> m_Cache;

		public BT_CacheAttribute()
		  : base()
		{
			m_Cache = new Dictionary<string, object>();
		}
	}
}
