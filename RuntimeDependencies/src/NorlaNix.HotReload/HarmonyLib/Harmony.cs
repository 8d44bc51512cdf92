namespace NorlaNix.HotReload.HarmonyLib
{
    // The part's renamed copy of Harmony: the names, carried by the Lib.Harmony package.
    internal class Harmony : global::HarmonyLib.Harmony
    {
        /// <summary>
        /// The id names the patch owner and is handed on unchanged.
        /// </summary>
        public Harmony(string id)
            : base(id)
        {
        }
    }

    internal class HarmonyAttribute : global::HarmonyLib.HarmonyAttribute
    {
    }
}
