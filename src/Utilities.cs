/*
 * Static helpers that parse a string into an enum value, compare two lists either as multisets or
 * position by position, and hash a list or one object with null mapped to 0. The list hash XORs
 * item hashes, so like the two-argument IsListEqual it ignores order.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
    public static class Utilities
    {
        /// <summary>
        /// Enum.Parse throws on a null, empty or unknown name, and matching is case-sensitive
        /// unless ignoreCase is true.
        /// </summary>
        public static T ParseEnum<T>(string enumValue, bool ignoreCase=false)
        {
            return (T)Enum.Parse(typeof(T), enumValue, ignoreCase);
        }

        /// <summary>
        /// Order is ignored by default.
        /// </summary>
        public static bool IsListEqual<T>(IList<T> obj1, IList<T> obj2)
        {
            return IsListEqual(obj1, obj2, true);
        }

        public static bool IsListEqual<T>(IList<T> obj1, IList<T> obj2, bool ignoreOrder)
        {
            if (obj1 == null && obj2 == null) return true;

            else if (obj1 == null || obj2 == null)
                return false;

            // Equal counts must be checked first, so that extra items left in obj2 after the
            // removal loop cannot make unequal lists compare equal.
            if (obj1.Count != obj2.Count)
                return false;

            if (ignoreOrder)
            {
                // Each item of obj1 takes one equal item, found through its Equals, out of a copy
                // of obj2, so [a, a, b] and [a, b, b] are not equal.
                List<T> remaining = new List<T>(obj2);
                foreach (T item in obj1)
                {
                    if (!remaining.Remove(item))
                        return false;
                }
            }
            else
            {
                for (int i = 0; i < obj1.Count; i++)
                {
                    if (!object.ReferenceEquals(obj1, obj2))
                    {
                        // Two nulls at a position match, but a null against a non-null does not.
                        if (obj1[i] == null)
                        {
                            if (obj2[i] != null)
                                return false;
                            continue;
                        }

                        if (!obj1[i].Equals(obj2[i]))
                            return false;                            
                    }
                }
            }
            return true;
        }

        public static int GetListHashCode<T>(IList<T> list)
        {
            if (list == null)
                return 0;

            int hashCode = 0;
            // XOR makes the hash independent of order, so [a, b] and [b, a] hash alike, and null
            // items leave it unchanged.
            foreach (T item in list)
            {
                if (item != null)
                    hashCode ^= item.GetHashCode();
                else
                    hashCode ^= 0;
            }
            return hashCode;
        }

        public static int GetObjectHashCode<T>(T obj) where T : class
        {
            return (obj == null) ? 0 : obj.GetHashCode();
        }
    }
}
