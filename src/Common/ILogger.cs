/*
 * Declares a one-method contract for writing a log message; SimpleFileLogger implements it.
 */
namespace Common
{
    public interface ILogger
    {
        void LogMessage(string message);
    }
}
