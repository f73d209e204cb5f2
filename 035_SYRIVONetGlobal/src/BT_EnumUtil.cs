/*
 * Returns every value of an enum type as an array sorted by underlying value, and rejects type
 * arguments that are not enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.Global
{
    ///<summary>
	/// Zusatzmethoden für enums
	///</summary>
	public static class BT_EnumUtil
    {
        ///<summary>
		/// EnumArray liefern  (Sortiert)
		///</summary>
        public static TEnum[] EnumToArray<TEnum>()
        {
            Type typ = typeof(TEnum);

            // Only enum types have System.Enum as their direct base type, so any other TEnum, such
            // as int, throws here.
            if (typ.BaseType != typeof(Enum))
            {
            	throw new ArgumentException("TEnum muss vom Typ System.Enum sein");
            }

            TEnum[] liste = (Enum.GetValues(typ) as IEnumerable<TEnum>).ToArray();

            Array.Sort(liste);

            return liste;
        }
    }
}
