using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Reserved for use by a compiler for tracking metadata.
    /// This class should not be used by developers in source code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Event |
                    AttributeTargets.Field |
                    AttributeTargets.GenericParameter |
                    AttributeTargets.Parameter |
                    AttributeTargets.Property |
                    AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Constructors keep no state, since only the attribute and its arguments in metadata
        /// matter. One overload takes a single flag, the other an array of flags.
        /// </summary>
        public NullableAttribute(byte a) { }
        public NullableAttribute(byte[] a) { }
    }
}
