using System.IO;
using System.Runtime.CompilerServices;
using NLog;

namespace DataLink.CrossCutting
{
    /// <summary>
    /// Hands out NLog loggers named after the calling source file.
    /// </summary>
    public static class NLogManager
    {
        public static ILogger GetLogger([CallerFilePath] string callerFilePath = "")
        {
            var name = Path.GetFileNameWithoutExtension(callerFilePath.Replace('\\', '/'));
            return LogManager.GetLogger(string.IsNullOrEmpty(name) ? "DataLink" : name);
        }
    }
}
