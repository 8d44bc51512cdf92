namespace NorlaNix.HotReload.System.Runtime.Versioning {
    // Summary:
    //     This attribute, when applied to a method or constructor in the core framework,
    //     is a promise to never change the implementation in any future releases. Code
    //     may be directly inlined into user code and/or constant-folded across NGen images.
    [global::System.AttributeUsage(global::System.AttributeTargets.Method | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal sealed class NonVersionableAttribute : global::System.Attribute {
        /// <summary>
        /// Carries no data and only its presence counts. It can appear once per target at most, and
        /// derived types do not inherit it.
        /// </summary>
        public NonVersionableAttribute() { }
    }
}
