using System;

namespace AlmeNix
{
    /// <summary>
    /// The program's start. Here: whether this is a demo copy. It is not, and nothing makes it one, so the licence
    /// check in GlavniForm always applies.
    /// </summary>
    static partial class Program
    {
        /// <summary>A demo copy would skip the licence and run until datumDemoStatic. Always false.</summary>
        public static readonly bool demo = false;

        /// <summary>The last day a demo copy runs; already past, so even a demo copy would stop.</summary>
        public static readonly DateTime datumDemoStatic = DateTime.MinValue;
    }
}
