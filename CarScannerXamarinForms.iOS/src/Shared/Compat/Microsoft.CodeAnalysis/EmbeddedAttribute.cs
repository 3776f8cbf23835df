using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Reserved for use by a compiler for tracking metadata.
    /// This class should not be used by developers in source code.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute { }
}
