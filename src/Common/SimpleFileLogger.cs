using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// Appends time stamped lines to a text file; usable from a worker thread
    /// </summary>
    public class SimpleFileLogger : ILogger, IDisposable
    {
        private readonly StreamWriter writer;

        public SimpleFileLogger(string path)
        {
            this.writer = new StreamWriter(path, true);
            this.writer.AutoFlush = true;
        }

        public void LogMessage(string message)
        {
            lock (this.writer)
            {
                this.writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message);
            }
        }

        public void Dispose()
        {
            lock (this.writer)
            {
                this.writer.Dispose();
            }
        }
    }
}
