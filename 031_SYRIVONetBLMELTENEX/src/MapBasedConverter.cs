/*
 * Looks values up in two static tables, one per direction. A value without an entry yields the
 * type's default, null for reference types and 0 for numbers, instead of an exception.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System;
    using System.Collections.Concurrent;

    public abstract class MapBasedConverter<FromType, ToType> : ConverterBase<FromType, ToType>
    {
        /// <summary>
        /// Static fields of a generic type exist once per closed type, so every subclass over the
        /// same type pair, such as ProduktAttributConverter over string and string, fills and reads
        /// these same two tables.
        /// </summary>
        protected static ConcurrentDictionary<FromType, ToType> _map = new ConcurrentDictionary<FromType, ToType>();
        protected static ConcurrentDictionary<ToType, FromType> _mapBack = new ConcurrentDictionary<ToType, FromType>();

        /// <summary>
        /// A null fromValue makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public override ToType Convert(FromType fromValue)
        {
            ToType result = default(ToType);
            if (_map.ContainsKey(fromValue))
            {
                result = _map[fromValue];
            }

            return result;
        }

        public override FromType ConvertBack(ToType toValue)
        {
            FromType result = default(FromType);

            if (_mapBack.ContainsKey(toValue))
            {
                result = _mapBack[toValue];
            }

            return result;
        }

        protected MapBasedConverter()
        {
        }
    }
}
