// Stand-in for UnityEngine.Debug: log messages are written to standard output.
using System;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
