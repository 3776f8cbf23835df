using System;
using Sounds.FormsPlugin.Abstractions;

namespace Sounds.FormsPlugin.iOS
{
    /// <summary>
    /// Cross sound manager for playing various sounds.
    /// </summary>
    public class CrossSoundManager
    {
        static bool initialized;

        static Lazy<ISoundManager> Implementation;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CrossSoundManager() { }

        /// <summary>
        /// Should be used for explicity setup such as dependency injection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Init() { IsInitialized = true; }

        /// <summary>
        /// Gets if the DependencyService has already been initialized.
        /// </summary>
        public static bool IsInitialized { 
            get { return initialized; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { initialized = value; }
        }

        /// <summary>
        /// Playback manager for playing sounds.
        /// </summary>
        public static ISoundManager Current
        {
            // Current does not depend on Init or IsInitialized; its first read builds the player.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Implementation.Value; }
        }

        /// <summary>
        /// PublicationOnly lets racing first reads each build a SoundsImplementation, but all get
        /// the one published; a throwing constructor is not cached, so a later read retries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static CrossSoundManager() { Implementation = new Lazy<ISoundManager>(() => new SoundsImplementation(), System.Threading.LazyThreadSafetyMode.PublicationOnly); }
    }
}
