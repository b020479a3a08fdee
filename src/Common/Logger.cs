using System;

namespace Common
{
    /// <summary>
    /// The program's own log: errors go to the standard error stream
    /// </summary>
    public class Logger
    {
        public static readonly Logger Instance = new Logger();

        public void Error(string text)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} ERROR {1}", DateTime.Now, text);
        }
    }
}
