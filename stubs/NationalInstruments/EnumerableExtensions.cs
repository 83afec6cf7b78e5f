// Stand-in for the host library: extension methods on sequences.
using System;
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Extension methods on <see cref="IEnumerable{T}"/>.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Calls the action for each item.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Returns the index of the first item equal to the given one, or -1 when there is none.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, T item)
        {
            int index = 0;
            foreach (T current in items)
            {
                if (EqualityComparer<T>.Default.Equals(current, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
