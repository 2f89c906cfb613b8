/*
 * Wraps a sequence so that the first GetEnumerator call copies the source into a list, and later
 * enumerations iterate that cached list instead of the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class SinglePassEnumerable<T> : IEnumerable<T>
    {
        private readonly IEnumerable<T> _baseEnumerable;
        private IList<T> _enumeratedStream;

        public SinglePassEnumerable(IEnumerable<T> baseEnumerable)
        {
            _baseEnumerable = baseEnumerable;
        }

        private readonly Object _threadLock = new object();

        public IEnumerator<T> GetEnumerator()
        {
            if (_enumeratedStream == null)
            {
                // The second null check inside the lock stops two threads that both saw null from
                // each copying the source.
                lock (_threadLock)
                {
                    if (_enumeratedStream == null)
                    {
                        // Changes made to the source after this copy are not seen, and an empty
                        // source caches an empty list.
                        _enumeratedStream = _baseEnumerable.ToList();
                    }
                }
            }

            return _enumeratedStream.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// Creating the wrapper does not enumerate the source; the copy waits until the first
        /// enumeration.
        /// </summary>
        public static SinglePassEnumerable<T> AsSinglePassEnumerable<T>(this IEnumerable<T> baseEnumerable)
        {
            return new SinglePassEnumerable<T>(baseEnumerable);
        }
    }
}
