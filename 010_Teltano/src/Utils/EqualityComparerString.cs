using System;
using System.Collections.Generic;

namespace Teltano.Utils
{
    /// <summary>
    /// Groups records by a key of three names (client, farm, field), ignoring case and surrounding blanks.
    /// </summary>
    public static class EqualityComparerString
    {
        public class GroupKey
        {
            public string Key1 { get; }
            public string Key2 { get; }
            public string Key3 { get; }

            public GroupKey(string key1, string key2, string key3)
            {
                Key1 = key1;
                Key2 = key2;
                Key3 = key3;
            }
        }

        public class KeyComparer : IEqualityComparer<GroupKey>
        {
            private static string Norm(string s)
            {
                // Null counts as empty and blanks at either end are dropped. So null, "" and "  "
                // match, as do " North" and "north".
                return (s ?? string.Empty).Trim().ToUpperInvariant();
            }

            public bool Equals(GroupKey x, GroupKey y)
            {
                return Norm(x.Key1) == Norm(y.Key1) && Norm(x.Key2) == Norm(y.Key2) && Norm(x.Key3) == Norm(y.Key3);
            }

            public int GetHashCode(GroupKey key)
            {
                return (Norm(key.Key1) + "\u0001" + Norm(key.Key2) + "\u0001" + Norm(key.Key3)).GetHashCode();
            }
        }
    }
}
