using System;
using System.IO;

namespace SPAInternal
{
    /// <summary>
    /// How much a log line matters. A line is written when its type is at or below the log's
    /// Level: Error first, Full last.
    /// </summary>
    public enum LogType
    {
        Error,
        Info,
        Debug,
        Verbose,
        Full
    }

    /// <summary>
    /// Writes log lines, with the time and type, to a file.
    /// </summary>
    public class Log
    {
        private readonly object sync = new object();

        public Log(string fileName)
        {
            FileName = fileName;
            Level = LogType.Info;
        }

        public string FileName { get; set; }

        public LogType Level { get; set; }

        public void WriteLogLine(LogType type, string message)
        {
            if (type > Level || string.IsNullOrEmpty(FileName))
            {
                return;
            }

            lock (sync)
            {
                File.AppendAllText(FileName, DateTime.Now.ToString("s") + " " + type + ": " + message + Environment.NewLine);
            }
        }
    }

    public static class Globals
    {
        /// <summary>
        /// The program's log, in the temporary folder.
        /// </summary>
        public static readonly Log Log = new Log(Path.Combine(Path.GetTempPath(), "SPA.log"));
    }
}
