// Stand-in for Catel.Core's collection helper (not served by the NuGet mirror): AddRange only.
using System.Collections.Generic;

namespace Catel.Collections
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }
    }
}
