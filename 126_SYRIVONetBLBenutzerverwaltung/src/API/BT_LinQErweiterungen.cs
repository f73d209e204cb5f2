/*
 * Adds an ArgMax extension that sorts the sequence by the selected key, largest first, and returns
 * the first element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    public static class BT_LinQErweiterungen
    {
        public static T ArgMax<T, TValue>(this IEnumerable<T> _input, Func<T, TValue> _function) where TValue : IComparable
        {
            // Empty input yields default(T), and on equal keys the earliest element wins because
            // OrderByDescending keeps input order for ties.
            return _input.OrderByDescending(_function).FirstOrDefault();
        }
    }
}
