namespace Xamarin.CommunityToolkit.Initializer
{
    /// <summary>
    /// Used by Xamarin Community Toolkit Initializer Nuget. To initialize the Xamarin Community Toolkit for all client project code shake types to be used.
    /// Do not use directly.
    /// </summary>
    internal sealed class XCTInitCaller
    {
        /// <summary>
        /// Used by Xamarin Community Toolkit Initializer Nuget. To initialize the Xamarin Community Toolkit for all client project code shake types to be used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CallInit()
        {
        }

        /// <summary>
        /// NoInlining keeps this empty constructor a separate method, so a call to it is not folded
        /// into the caller; constructing an instance does nothing else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XCTInitCaller()
        {
        }
    }
}
