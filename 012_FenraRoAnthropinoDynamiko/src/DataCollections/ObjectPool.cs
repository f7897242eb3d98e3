/*
 * Keeps at most one lazily built instance per Type. TryAdd only registers a constructor. The first
 * Get for that type runs the constructor and caches the result, and later calls return the same
 * object. Dispose disposes each created instance that is IDisposable and then drops all
 * registrations.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.DataCollections
{
    public class ObjectPool : IDisposable
    {
        internal class PoolItem
        {
            internal PoolItem(Func<object> constructor, object instance)
            {
                Constructor = constructor;
                Instance = instance;
            }

            public Func<object> Constructor;
            public object Instance;
        }

        private readonly Dictionary<Type, PoolItem> pool;

        public ObjectPool()
        {
            pool = new Dictionary<Type, PoolItem>();
        }

        public IEnumerable<Type> Keys()
        {
            // The keys are copied when enumeration starts, so registering types during the loop
            // does not break the enumerator.
            List<Type> list = new List<Type>(pool.Keys);

            foreach (Type key in list)
            {
                yield return key;
            }
            yield break;
        }

        public bool ContainsKey(Type key)
        {
            return pool.ContainsKey(key);
        }

        public bool TryAdd(Type key, Func<object> constructor)
        {
            if (!pool.ContainsKey(key))
            {
                pool.Add(key, new PoolItem(constructor, null));
                return true;
            }
            // A second registration for a type is ignored, and the first constructor is kept.
            return false;
        }

        public object Get(Type key)
        {
            if (!pool.TryGetValue(key, out PoolItem item))
            {
                return null;
            }
            if (item.Instance == null)
            {
                // If the constructor returns null, nothing is cached, and the next Get runs the
                // constructor again.
                item.Instance = item.Constructor();
            }
            return item.Instance;
        }

        public TKey GetAs<TKey>() where TKey : class
        {
            // A registered instance that is not a TKey comes back as null instead of throwing.
            return Get(typeof(TKey)) as TKey;
        }

        public void Dispose()
        {
            foreach (var p in pool)
            {
                if (p.Value.Instance is IDisposable)
                    ((IDisposable)p.Value.Instance).Dispose();
            }

            pool.Clear();
        }
    }
}
