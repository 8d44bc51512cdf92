/*
 * Holds constant strings under integer keys and returns them by key, cast to the type the caller
 * asks for. xa does the lookup and the cast; xb, xc, wy and wz each only call xa, so all five give
 * the same result for a key. Some strings are stored under two different keys.
 */
using System.Collections.Generic;

namespace NorlaNix.HotReload
{
    // The part's string table: the strings are stored under number keys.
    internal static class Module1
    {
        private static readonly Dictionary<int, object> Strings = new Dictionary<int, object>
        {
            { -2033148353, "NorlaNix.HotReload.EventDispatch" },
            { -598401459, "The class declares this method as an instance method, which the engine keeps calling: its hook is not removed." },
            { -175885139, "type" },
            { 984747348, "type" },
            { 170284001, "The type must be a class." },
            { -205721634, "first" },
            { 375694823, "second" },
            { -86168560, "isEditor" },
            { 199939439, "UnityEngine" },
            { 274041504, "UnityEngine.Application" },
            { -1746685637, "get_isEditor" },
            { -1305895879, "isPlaying" },
            { 1076664354, "UnityEngine" },
            { -5115021, "UnityEngine.Application" },
            { -794448220, "get_isPlaying" },
            { 527270847, "application/json" },
            { -919215308, ": " },
        };

        internal static T xa<T>(int key)
        {
            // An unknown key throws KeyNotFoundException, and a T that the stored object does not
            // match throws InvalidCastException.
            return (T)Strings[key];
        }

        internal static T xb<T>(int key)
        {
            return xa<T>(key);
        }

        internal static T xc<T>(int key)
        {
            return xa<T>(key);
        }

        internal static T wy<T>(int key)
        {
            return xa<T>(key);
        }

        internal static T wz<T>(int key)
        {
            return xa<T>(key);
        }
    }
}
