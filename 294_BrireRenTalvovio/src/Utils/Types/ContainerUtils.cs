using System.Collections.Generic;

namespace BrireRen.Talvovio.Utils.Types
{
    /// <summary>
    /// Provides a number of utility methods to simplify working with collection types
    /// such as List
    /// </summary>
    internal static class ContainerUtils
    {
        /// <summary>
        /// Iterates of the collection of type T eliminating all elements that
        /// match the condition specified in <paramref name="predicate"/>. Does not require
        /// the list to be sorted.
        /// </summary>
        /// <typeparam name="T">The type of the elements in <paramref name="list"/></typeparam>
        /// <param name="list">The list to be updated by having its element removed</param>
        /// <param name="predicate">An instance of delegate that is used to check whether
        /// the element needs to be removed</param>
        /// <returns>Number of matching elements removed from the list</returns>
        public static int RemoveAll<T>(IList<T> list,
            System.Predicate<T> predicate)
        {
            int noOfRemoved = 0;
            // Walks from the end so RemoveAt shifts only already visited elements; e.g. removing b
            // from [a, b, b] visits indexes 2, 1, 0 and returns 2. An empty list returns 0 without
            // calling the predicate.
            for (int index = list.Count - 1; index >= 0; index--)
            {
                if (predicate(list[index]))
                {
                    list.RemoveAt(index);
                    noOfRemoved++;
                }
            }
            return noOfRemoved;
        }
    }
}
