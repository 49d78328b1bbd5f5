// Stand-in for the Unity engine: Debug logging (to standard error) and the LogType of a message.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            Console.Error.WriteLine("[" + type + "] " + (message ?? "Null"));
        }

        public static void Log(object message) { Write(LogType.Log, message); }

        /// <summary>
        /// The context is dropped; in Unity it only links the console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }

        public static void LogWarning(object message) { Write(LogType.Warning, message); }

        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }

        public static void LogError(object message) { Write(LogType.Error, message); }

        public static void LogError(object message, Object context) { Write(LogType.Error, message); }

        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
    }
}
