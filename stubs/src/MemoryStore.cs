// Stand-in: the in-memory store of the stand-in data service, one table per entity type, shared
// by all its services so that relations hold across them.
using System;
using System.Collections.Generic;

namespace GarreLix.RDB.Data.AspNetMember.StandIn
{
    public class MemoryStore
    {
        readonly Dictionary<Type, object> _tables = new Dictionary<Type, object>();
        readonly Dictionary<Type, long> _lastIds = new Dictionary<Type, long>();

        /// <summary>
        /// The rows of one entity type, in key order.
        /// </summary>
        public SortedDictionary<object, T> Table<T>()
        {
            object table;
            if (!_tables.TryGetValue(typeof(T), out table))
                _tables[typeof(T)] = table = new SortedDictionary<object, T>();
            return (SortedDictionary<object, T>)table;
        }

        /// <summary>
        /// A new key for a row of type T whose numeric key is not set, above every key given out
        /// or stored so far.
        /// </summary>
        public long NextId<T>(long highestStored)
        {
            long last;
            _lastIds.TryGetValue(typeof(T), out last);
            _lastIds[typeof(T)] = last = Math.Max(last, highestStored) + 1;
            return last;
        }
    }
}
