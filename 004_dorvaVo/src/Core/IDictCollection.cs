using System;
using System.Linq;

namespace dorvaVo.Core
{
    /// <summary>
    /// String-keyed collection of objects with dictionary-style access.
    /// </summary>
    public interface IDictCollection
    { 


        //
        // Summary:
        //     Removes all items from the collection.
        void Clear();

        //
        // Summary:
        //     Returns the number of items in the collection.
        int Count { get; }

        /// <summary>
        /// Tests for a key without the ArgumentException the indexer raises for a missing key.
        /// </summary>
        bool ContainsKey(string key);

        //
        // Summary:
        //     Removes the item from the collection that corresponds with the specified key.
        //
        // Parameters:
        //   key:
        //     A string expression that specifies the key for the item to be removed from the
        //     collection. Nothing is returned.
        void Remove(string key);

        /// <summary>
        /// Reads a value without the ArgumentException the indexer raises for a missing key.
        /// </summary>
        bool TryGetValue(string key, out object value);

        //
        // Summary:
        //     Retrieves the object with the specified key.
        //
        // Parameters:
        //   key:
        //     Any reference that can contain a valid key for the collection.
        //
        // Returns:
        //     An Object containing the retrieved value.
        //
        // Exceptions:
        //   T:System.ArgumentException:
        //     key refers to a nonexistent key value.
        object this[string key] { get; set; }
    }
}
