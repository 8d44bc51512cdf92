namespace NorlaNix.HotReload.Newtonsoft.Json
{
    // The part's renamed copy of Newtonsoft.Json: the one call it makes, handed on to the package.
    internal static class JsonConvert
    {
        /// <summary>
        /// Uses the package's default settings, so a null value gives the text null.
        /// </summary>
        public static string SerializeObject(object value)
        {
            return global::Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}
