using NorlaNix.HotReload.System.Runtime.Versioning;

namespace NorlaNix.HotReload.CompilerServices
{
    // The part's own copy of System.Runtime.CompilerServices.Unsafe: hands on to the package.
    internal static class Unsafe
    {
        /// <summary>
        /// There is no type or size check, so both types must share one layout.
        /// </summary>
        [NonVersionable]
        public static ref TTo As<TFrom, TTo>(ref TFrom source)
        {
            return ref global::System.Runtime.CompilerServices.Unsafe.As<TFrom, TTo>(ref source);
        }
    }
}
