/*
 * LINQ-style helpers. MaxBy and MinBy find the element with the largest or smallest key in one
 * pass. FirstOrNew returns the first element of a collection, or the first of a given type, and
 * adds a new one when none is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.Basis
{
    public static class EnumerableExtensions
    {
        public static T MaxBy<T, U>(this IEnumerable<T> source, Func<T, U> selector)
            where U : IComparable<U>
        {
            if (source == null) throw new ArgumentNullException("source");
            // first stays true for an empty sequence, which is reported after the loop instead of
            // returning default values.
            bool first = true;
            T maxObj = default(T);
            U maxKey = default(U);
            foreach (var item in source)
            {
                if (first)
                {
                    maxObj = item;
                    maxKey = selector(maxObj);
                    first = false;
                }
                else
                {
                    U currentKey = selector(item);
                    // The strict comparison keeps the earliest element among equal keys: keys 3,
                    // 5, 5 return the second element. A null key of reference type from the
                    // selector throws here.
                    if (currentKey.CompareTo(maxKey) > 0)
                    {
                        maxKey = currentKey;
                        maxObj = item;
                    }
                }
            }
            if (first) throw new InvalidOperationException("Sequence is empty.");
            return maxObj;
        }

        public static T MinBy<T, U>(this IEnumerable<T> source, Func<T, U> selector)
            where U : IComparable<U>
        {
            if (source == null) throw new ArgumentNullException("source");
            bool first = true;
            T minObj = default(T);
            U minKey = default(U);
            foreach (var item in source)
            {
                if (first)
                {
                    minObj = item;
                    minKey = selector(minObj);
                    first = false;
                }
                else
                {
                    U currentKey = selector(item);
                    // Strict as well, so keys 4, 2, 2 return the second element.
                    if (currentKey.CompareTo(minKey) < 0)
                    {
                        minKey = currentKey;
                        minObj = item;
                    }
                }
            }
            if (first) throw new InvalidOperationException("Sequence is empty.");
            return minObj;
        }
        public static TSource FirstOrNew<TSource>(this ICollection<TSource> source)
          where TSource : new()
        {
            if (source == null)
                throw new ArgumentNullException("source");

            TSource value = source.FirstOrDefault();
            // For value types, FirstOrDefault never yields null, so an empty collection returns
            // default without adding anything. A reference-type collection whose first element is
            // null gets a new element appended, and the null stays in place.
            if (value == null)
            {
                value = new TSource();
                source.Add(value);
            }
            return value;
        }
        public static TResult FirstOrNew<TSource, TResult>(this ICollection<TSource> source)
           where TResult : TSource, new()
        {
            if (source == null)
                throw new ArgumentNullException("source");

            // Takes the first element of type TResult, skipping elements of other types and nulls.
            // If there is none, a new TResult is appended, so a list that holds only base-type
            // items gains a derived one.
            TResult value = source.OfType<TResult>().FirstOrDefault();
            if (value == null)
            {
                value = new TResult();
                source.Add(value);
            }
            return value;
        }

    }
}
