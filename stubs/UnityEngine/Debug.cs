// Stand-in of the game engine's UnityEngine assembly, which can't be had here. It holds only what
// the library calls: Debug.LogError, which writes to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
